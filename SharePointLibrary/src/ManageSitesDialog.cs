/*
 * Edits a list of SharePoint sites on copies of the sites it is given, and hands them back through
 * Sites only when every site passes validation. The list box and the four text boxes are two views
 * of the same Sites list: selecting an entry fills the boxes from that site, and typing in any box
 * writes all four boxes back into it. The shared loading flag keeps these two directions from
 * triggering each other while either side is being filled in code. Add and Remove change Sites
 * first and then rebuild the list box through RefreshList, which also chooses the entry to select.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SharePointLibrary
{
    /// <summary>
    /// The list of SharePoint sites with the name, address and account of the selected one.
    /// It works on copies; Sites holds the edited list once the user pressed OK.
    /// </summary>
    public class ManageSitesDialog : Form
    {
        private ListBox sitesListBox;
        private TextBox nameTextBox;
        private TextBox urlTextBox;
        private TextBox userTextBox;
        private TextBox passwordTextBox;
        private Button addButton;
        private Button removeButton;
        private Button okButton;
        private Button cancelButton;
        /// <summary>
        /// While true, code is filling the list box or the text boxes, so selection and text events
        /// coming from that code are ignored and do not write partial values back into a site.
        /// </summary>
        private bool loading;

        public List<SharePointSite> Sites = new List<SharePointSite>();

        public ManageSitesDialog(List<SharePointSite> sites)
        {
            InitializeComponent();
            if (ConfigurationSettings.Icon != null)
                Icon = ConfigurationSettings.Icon;
            // Each site is rebuilt from its name, address, user name and password, so edits go to
            // new SharePointSite objects rather than to the ones passed in.
            foreach (SharePointSite site in sites)
                Sites.Add(new SharePointSite(site.Root.Name, site.Root.Url, site.UserName, site.Password));
            RefreshList(Sites.Count > 0 ? 0 : -1);
        }

        private void InitializeComponent()
        {
            sitesListBox = new ListBox();
            nameTextBox = new TextBox();
            urlTextBox = new TextBox();
            userTextBox = new TextBox();
            passwordTextBox = new TextBox();
            addButton = new Button();
            removeButton = new Button();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();

            sitesListBox.Location = new Point(12, 12);
            sitesListBox.Size = new Size(180, 186);
            sitesListBox.Name = "sitesListBox";
            sitesListBox.SelectedIndexChanged += new EventHandler(sitesListBox_SelectedIndexChanged);

            string[] labels = { "Name:", "Site address (URL):", "User name (empty: your network login):", "Password:" };
            TextBox[] boxes = { nameTextBox, urlTextBox, userTextBox, passwordTextBox };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Text = labels[i];
                label.Location = new Point(204, 12 + i * 44);
                Controls.Add(label);
                boxes[i].Location = new Point(204, 28 + i * 44);
                boxes[i].Size = new Size(300, 20);
                boxes[i].TextChanged += new EventHandler(field_TextChanged);
                Controls.Add(boxes[i]);
            }
            nameTextBox.Name = "nameTextBox";
            urlTextBox.Name = "urlTextBox";
            userTextBox.Name = "userTextBox";
            passwordTextBox.Name = "passwordTextBox";
            passwordTextBox.UseSystemPasswordChar = true;

            addButton.Text = "&Add";
            addButton.Location = new Point(12, 206);
            addButton.Size = new Size(86, 23);
            addButton.Click += new EventHandler(addButton_Click);
            removeButton.Text = "&Remove";
            removeButton.Location = new Point(106, 206);
            removeButton.Size = new Size(86, 23);
            removeButton.Click += new EventHandler(removeButton_Click);
            okButton.Text = "OK";
            okButton.Location = new Point(348, 206);
            okButton.Size = new Size(75, 23);
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(429, 206);
            cancelButton.Size = new Size(75, 23);

            Controls.Add(sitesListBox);
            Controls.Add(addButton);
            Controls.Add(removeButton);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(516, 241);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ManageSitesDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "SharePoint sites";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The list box index is used directly as an index into Sites, which holds because
        /// RefreshList adds one item per site in the same order.
        /// </summary>
        private SharePointSite SelectedSite
        {
            get { return sitesListBox.SelectedIndex >= 0 ? Sites[sitesListBox.SelectedIndex] : null; }
        }

        private void RefreshList(int selectedIndex)
        {
            // Clearing and refilling the list raises selection changes that would read sites by
            // stale indexes, so they are ignored here.
            loading = true;
            sitesListBox.Items.Clear();
            foreach (SharePointSite site in Sites)
                sitesListBox.Items.Add(site.Root.Name ?? string.Empty);
            loading = false;
            sitesListBox.SelectedIndex = selectedIndex;
            // After Clear the index is already -1, so setting it to -1 raises no event; the
            // handler is called directly to empty and disable the boxes.
            if (selectedIndex < 0)
                sitesListBox_SelectedIndexChanged(sitesListBox, EventArgs.Empty);
        }

        private void sitesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            SharePointSite site = SelectedSite;
            // Setting each box's Text raises field_TextChanged, which would write half-filled
            // values into the site without this flag.
            loading = true;
            nameTextBox.Text = site == null ? string.Empty : site.Root.Name;
            urlTextBox.Text = site == null ? string.Empty : site.Root.Url;
            userTextBox.Text = site == null ? string.Empty : site.UserName;
            passwordTextBox.Text = site == null ? string.Empty : site.Password;
            loading = false;
            nameTextBox.Enabled = urlTextBox.Enabled = userTextBox.Enabled = passwordTextBox.Enabled = removeButton.Enabled = site != null;
        }

        /// <summary>
        /// Any change in any box copies all four boxes into the selected site, so the site always
        /// matches what is shown.
        /// </summary>
        private void field_TextChanged(object sender, EventArgs e)
        {
            SharePointSite site = SelectedSite;
            if (loading || site == null)
                return;
            site.Root.Name = nameTextBox.Text;
            site.Root.Url = urlTextBox.Text.Trim().TrimEnd('/');
            site.UserName = userTextBox.Text;
            site.Password = passwordTextBox.Text;
            if (sender == nameTextBox)
            {
                // Replacing the list item can change the selection, and that event must not refill
                // the boxes while the user is typing.
                loading = true;
                sitesListBox.Items[sitesListBox.SelectedIndex] = site.Root.Name;
                loading = false;
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            Sites.Add(new SharePointSite("New site", "http://", string.Empty, string.Empty));
            // The new site is the last one in Sites, so Count - 1 selects it and fills the boxes
            // with its placeholder values.
            RefreshList(Sites.Count - 1);
            urlTextBox.Focus();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            int index = sitesListBox.SelectedIndex;
            if (index < 0)
                return;
            Sites.RemoveAt(index);
            // Selects the entry that moved into the removed one's place, or the new last one:
            // removing index 2 of 3 sites selects index 1, and removing the only site gives -1,
            // which empties the boxes.
            RefreshList(Math.Min(index, Sites.Count - 1));
        }

        /// <summary>
        /// Every site needs a name and an http or https address.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Sites.Count; i++)
            {
                Uri uri;
                if (string.IsNullOrEmpty(Sites[i].Root.Name) || !Uri.TryCreate(Sites[i].Root.Url, UriKind.Absolute, out uri) ||
                    (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    // Selecting the first invalid site shows its values so the user can correct
                    // them; returning without setting DialogResult keeps the dialog open.
                    sitesListBox.SelectedIndex = i;
                    MessageBox.Show(this, "Please enter a name and the http:// or https:// address of the site.", "SharePoint sites", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // Setting DialogResult closes the modal dialog with OK, so the caller can then read
            // the edited Sites.
            DialogResult = DialogResult.OK;
        }
    }
}
