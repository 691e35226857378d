/*
 * Lets the user pick and maintain the server locations held in ServerLocationCache.Instance. The
 * list box holds the cache's own ServerLocation objects, and the fields on the right show the one
 * tracked in shown. Changing the selection first writes the fields back into the previously shown
 * location with Save and then loads the new one; OK runs Save once more before closing. Edits,
 * additions and removals go straight into the cache objects, so Cancel does not undo changes
 * already saved by switching locations, nor any Add or Remove.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MelnoTia.LiveProject.UI;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Chooses the LiveProject server to connect to from the server locations this computer
    /// knows, and adds, edits and removes locations. The default location can be chosen but not
    /// changed or removed. OK gives the chosen location in SelectedServerLocation.
    /// </summary>
    public class SelectServerDialog : Form
    {
        private ListBox locationsListBox = new ListBox();
        private TextBox nameTextBox = new TextBox();
        private TextBox serverUrlTextBox = new TextBox();
        private TextBox entranceUrlTextBox = new TextBox();
        private CheckBox credentialsCheckBox = new CheckBox();
        private TextBox usernameTextBox = new TextBox();
        private TextBox passwordTextBox = new TextBox();
        private Button removeButton = new Button();
        /// <summary>
        /// The location whose values the fields show; Save writes into it, and null means nothing
        /// is shown or it was just removed.
        /// </summary>
        private ServerLocation shown;

        public SelectServerDialog()
        {
            this.Icon = ApplicationIcons.favicon;
            this.Text = strings.ApplicationName + " Server Connection";
            this.ClientSize = new Size(560, 262);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            locationsListBox.SetBounds(12, 12, 170, 200);
            // Attached before the items are added, so the selection made at the end of the
            // constructor fills the fields through this handler.
            locationsListBox.SelectedIndexChanged += new EventHandler(locationsListBox_SelectedIndexChanged);
            Add("Name:", nameTextBox, 12);
            Add("Server URL:", serverUrlTextBox, 40);
            Add("Registration URL:", entranceUrlTextBox, 68);
            credentialsCheckBox.Text = "Needs a user name and password";
            credentialsCheckBox.SetBounds(300, 96, 250, 20);
            // Re-enables or disables the user name and password boxes as the box is ticked or
            // cleared.
            credentialsCheckBox.CheckedChanged += delegate { UpdateState(); };
            Add("User name:", usernameTextBox, 122);
            Add("Password:", passwordTextBox, 150);
            passwordTextBox.UseSystemPasswordChar = true;

            Button addButton = new Button();
            addButton.Text = "Add";
            addButton.SetBounds(12, 222, 80, 23);
            addButton.Click += new EventHandler(addButton_Click);
            removeButton.Text = "Remove";
            removeButton.SetBounds(102, 222, 80, 23);
            removeButton.Click += new EventHandler(removeButton_Click);
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(392, 222, 75, 23);
            // Click runs before the OK DialogResult closes the form, so the fields of the shown
            // location are saved first.
            okButton.Click += delegate { Save(); };
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(473, 222, 75, 23);
            this.Controls.AddRange(new Control[] { locationsListBox, credentialsCheckBox, addButton, removeButton, okButton, cancelButton });
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;

            foreach (ServerLocation location in ServerLocationCache.Instance.ServerLocations)
                locationsListBox.Items.Add(location);
            locationsListBox.SelectedItem = ServerLocationCache.Instance.SelectedServerLocation;
            // If the cache's selected location is not among the items, nothing is selected and the
            // first location is taken instead.
            if (locationsListBox.SelectedIndex < 0 && locationsListBox.Items.Count > 0)
                locationsListBox.SelectedIndex = 0;
        }

        private void Add(string label, TextBox box, int top)
        {
            Label l = new Label();
            l.Text = label;
            // Labels sit at x 192 and boxes at x 300, with each label 3 pixels lower than its box;
            // the Name row, for example, has the box at 12 and the label at 15.
            l.SetBounds(192, top + 3, 105, 17);
            box.SetBounds(300, top, 248, 20);
            this.Controls.Add(l);
            this.Controls.Add(box);
        }

        /// <summary>
        /// The location chosen when the dialog was closed with OK.
        /// </summary>
        public ServerLocation SelectedServerLocation
        {
            get { return locationsListBox.SelectedItem as ServerLocation; }
        }

        /// <summary>
        /// Keeps the edits of the location shown before another one is shown.
        /// </summary>
        private void Save()
        {
            // Non-editable locations, such as the default, are never written to.
            if (shown == null || !shown.isEditable)
                return;
            shown.Name = nameTextBox.Text.Trim();
            shown.LiveProjectServerURL = serverUrlTextBox.Text.Trim();
            shown.LiveProjectServiceEntranceURL = entranceUrlTextBox.Text.Trim();
            shown.CredentialsNeeded = credentialsCheckBox.Checked;
            shown.Username = usernameTextBox.Text;
            shown.Password = passwordTextBox.Text;
            // Putting the object back into its own slot makes the list box redraw the row, so a
            // renamed location shows its new name.
            int index = locationsListBox.Items.IndexOf(shown);
            if (index >= 0)
                locationsListBox.Items[index] = shown;
        }

        private void locationsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ServerLocation location = SelectedServerLocation;
            // Skips reselecting the location already shown, which also keeps Save from running
            // twice for it.
            if (location == shown)
                return;
            Save();
            shown = location;
            if (location == null)
                return;
            nameTextBox.Text = location.Name;
            serverUrlTextBox.Text = location.LiveProjectServerURL;
            entranceUrlTextBox.Text = location.LiveProjectServiceEntranceURL;
            credentialsCheckBox.Checked = location.CredentialsNeeded;
            // User name and password appear only for editable locations; others show empty boxes,
            // and Save never writes them back.
            usernameTextBox.Text = location.isEditable ? location.Username : string.Empty;
            passwordTextBox.Text = location.isEditable ? location.Password : string.Empty;
            UpdateState();
        }

        private void UpdateState()
        {
            bool editable = shown != null && shown.isEditable;
            nameTextBox.Enabled = serverUrlTextBox.Enabled = entranceUrlTextBox.Enabled = credentialsCheckBox.Enabled = editable;
            // The credential boxes need both an editable location and the check box ticked.
            usernameTextBox.Enabled = passwordTextBox.Enabled = editable && credentialsCheckBox.Checked;
            // Remove depends on AllowDeletion alone, not on isEditable.
            removeButton.Enabled = shown != null && shown.AllowDeletion;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            ServerLocation location = new ServerLocation();
            location.Name = "New Server";
            // The new location enters the cache at once; selecting it saves the previous location
            // and shows this one, with its name ready in the Name box.
            ServerLocationCache.Instance.ServerLocations.Add(location);
            locationsListBox.Items.Add(location);
            locationsListBox.SelectedItem = location;
            nameTextBox.Focus();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            ServerLocation location = SelectedServerLocation;
            if (location == null || !location.AllowDeletion)
                return;
            if (MessageBoxPlus.Show(this, "Remove the server location '" + location.Name + "'?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Cleared first so the selection change that follows the removal does not save the
            // fields into the location being removed.
            shown = null;
            ServerLocationCache.Instance.ServerLocations.Remove(location);
            locationsListBox.Items.Remove(location);
            // With locations left, the first is shown; with none, nothing is selected and shown
            // stays null.
            if (locationsListBox.Items.Count > 0)
                locationsListBox.SelectedIndex = 0;
        }
    }
}
