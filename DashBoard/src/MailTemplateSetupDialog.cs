/*
 * Copies the given templates into Templates, so edits leave the caller's objects alone until the
 * caller reads Templates back. The list box matches Templates index for index. RefreshList
 * rebuilds the list, and every edit in a text box writes all four fields straight into the
 * selected template. The loading flag breaks the loop between SelectedIndexChanged and TextChanged
 * while the code itself sets text. The fields offered for insertion come from GetProperties on a
 * blank task, resource and project.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Edits the mail templates: name, To, subject and body of each, with the fields of tasks,
    /// resources and projects to insert. It works on copies; Templates holds the result after OK.
    /// </summary>
    public class MailTemplateSetupDialog : Form
    {
        private ListBox templatesListBox;
        private TextBox nameTextBox;
        private TextBox toTextBox;
        private TextBox subjectTextBox;
        private TextBox bodyTextBox;
        private ComboBox fieldsComboBox;
        private Button insertButton;
        private Button addButton;
        private Button removeButton;
        private Button upButton;
        private Button okButton;
        private Button cancelButton;
        /// <summary>
        /// The text box that last got focus; Insert falls back to the body when no box has been
        /// entered yet.
        /// </summary>
        private TextBox lastTextBox;
        /// <summary>
        /// True while the code fills the list or the boxes, so the change handlers ignore the
        /// events this raises.
        /// </summary>
        private bool loading;

        public List<MailOrganizer.MailTemplate> Templates = new List<MailOrganizer.MailTemplate>();

        public MailTemplateSetupDialog(List<MailOrganizer.MailTemplate> templates)
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            foreach (MailOrganizer.MailTemplate t in templates)
            {
                MailOrganizer.MailTemplate copy = new MailOrganizer.MailTemplate();
                copy.Name = t.Name;
                copy.To = t.To;
                copy.Subject = t.Subject;
                copy.Body = t.Body;
                Templates.Add(copy);
            }
            // Each property name is wrapped in brackets, so a property "Name" is offered as
            // "[Name]".
            foreach (IMailTemplateObject prototype in new IMailTemplateObject[] { new DMPTask(), new DMPResource(), new DMPProject() })
            {
                List<string> properties = prototype.GetProperties();
                if (properties != null)
                    foreach (string property in properties)
                        fieldsComboBox.Items.Add("[" + property + "]");
            }
            if (fieldsComboBox.Items.Count > 0)
                fieldsComboBox.SelectedIndex = 0;
            // Selects the first template, or -1 when there are none, which clears and disables the
            // editors.
            RefreshList(Templates.Count > 0 ? 0 : -1);
        }

        private void InitializeComponent()
        {
            templatesListBox = new ListBox();
            nameTextBox = new TextBox();
            toTextBox = new TextBox();
            subjectTextBox = new TextBox();
            bodyTextBox = new TextBox();
            fieldsComboBox = new ComboBox();
            insertButton = new Button();
            addButton = new Button();
            removeButton = new Button();
            upButton = new Button();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();

            templatesListBox.Location = new Point(12, 28);
            templatesListBox.Size = new Size(160, 290);
            templatesListBox.SelectedIndexChanged += new EventHandler(templatesListBox_SelectedIndexChanged);
            Label listLabel = new Label();
            listLabel.AutoSize = true;
            listLabel.Location = new Point(12, 10);
            listLabel.Text = "Templates (the first is used):";
            Controls.Add(listLabel);

            string[] labels = { "Name:", "To:", "Subject:", "Body:" };
            TextBox[] boxes = { nameTextBox, toTextBox, subjectTextBox, bodyTextBox };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Text = labels[i];
                label.Location = new Point(184, 12 + i * 40);
                Controls.Add(label);
                boxes[i].Location = new Point(184, 28 + i * 40);
                boxes[i].Size = new Size(420, 20);
                boxes[i].TextChanged += new EventHandler(field_TextChanged);
                boxes[i].Enter += new EventHandler(field_Enter);
                Controls.Add(boxes[i]);
            }
            bodyTextBox.Multiline = true;
            bodyTextBox.ScrollBars = ScrollBars.Vertical;
            bodyTextBox.AcceptsReturn = true;
            bodyTextBox.Size = new Size(420, 150);

            fieldsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            fieldsComboBox.Location = new Point(184, 298);
            fieldsComboBox.Size = new Size(320, 21);
            insertButton.Text = "&Insert field";
            insertButton.Location = new Point(514, 296);
            insertButton.Size = new Size(90, 23);
            insertButton.Click += new EventHandler(insertButton_Click);

            addButton.Text = "&Add";
            addButton.Location = new Point(12, 326);
            addButton.Size = new Size(50, 23);
            addButton.Click += new EventHandler(addButton_Click);
            removeButton.Text = "&Remove";
            removeButton.Location = new Point(66, 326);
            removeButton.Size = new Size(60, 23);
            removeButton.Click += new EventHandler(removeButton_Click);
            upButton.Text = "&Up";
            upButton.Location = new Point(130, 326);
            upButton.Size = new Size(42, 23);
            upButton.Click += new EventHandler(upButton_Click);
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(448, 326);
            okButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(529, 326);
            cancelButton.Size = new Size(75, 23);

            Controls.AddRange(new Control[] { templatesListBox, fieldsComboBox, insertButton, addButton, removeButton, upButton, okButton, cancelButton });
            CancelButton = cancelButton;
            ClientSize = new Size(616, 361);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MailTemplateSetupDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Mail templates";
            ResumeLayout(false);
            PerformLayout();
        }

        private MailOrganizer.MailTemplate Selected
        {
            get { return templatesListBox.SelectedIndex >= 0 ? Templates[templatesListBox.SelectedIndex] : null; }
        }

        private void RefreshList(int selectedIndex)
        {
            // Clearing and refilling the list raises selection events; loading stops them from
            // reloading the boxes halfway through.
            loading = true;
            templatesListBox.Items.Clear();
            foreach (MailOrganizer.MailTemplate t in Templates)
                templatesListBox.Items.Add(t.Name);
            loading = false;
            templatesListBox.SelectedIndex = selectedIndex;
            // The handler is called directly so that with no selection the boxes are still cleared
            // and disabled even if no change event fires.
            if (selectedIndex < 0)
                templatesListBox_SelectedIndexChanged(templatesListBox, EventArgs.Empty);
        }

        private void templatesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            MailOrganizer.MailTemplate t = Selected;
            // Without this, setting nameTextBox would fire field_TextChanged and copy the previous
            // template's To, Subject and Body, still in the other boxes, into t.
            loading = true;
            nameTextBox.Text = t == null ? string.Empty : t.Name;
            toTextBox.Text = t == null ? string.Empty : t.To;
            subjectTextBox.Text = t == null ? string.Empty : t.Subject;
            bodyTextBox.Text = t == null ? string.Empty : t.Body;
            loading = false;
            // With no template selected, the four editors and the Insert and Remove buttons are
            // disabled.
            nameTextBox.Enabled = toTextBox.Enabled = subjectTextBox.Enabled = bodyTextBox.Enabled = insertButton.Enabled = removeButton.Enabled = t != null;
        }

        private void field_TextChanged(object sender, EventArgs e)
        {
            MailOrganizer.MailTemplate t = Selected;
            if (loading || t == null)
                return;
            // All four fields are written, not just the sender's, so the template always equals
            // the boxes.
            t.Name = nameTextBox.Text;
            t.To = toTextBox.Text;
            t.Subject = subjectTextBox.Text;
            t.Body = bodyTextBox.Text;
            if (sender == nameTextBox)
            {
                // Renames the list entry in place so the list follows the Name box; loading keeps
                // any selection event this raises from reloading the boxes.
                loading = true;
                templatesListBox.Items[templatesListBox.SelectedIndex] = t.Name;
                loading = false;
            }
        }

        private void field_Enter(object sender, EventArgs e)
        {
            lastTextBox = (TextBox)sender;
        }

        private void insertButton_Click(object sender, EventArgs e)
        {
            // Inserts at the caret, replacing any selected text, in the last box entered or else
            // in the body.
            TextBox box = lastTextBox ?? bodyTextBox;
            if (fieldsComboBox.SelectedItem == null)
                return;
            box.SelectedText = fieldsComboBox.SelectedItem.ToString();
            box.Focus();
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            MailOrganizer.MailTemplate t = new MailOrganizer.MailTemplate();
            t.Name = "New template";
            // A new template's recipient defaults to the resource e-mail field placeholder.
            t.To = "[R:Email Address]";
            Templates.Add(t);
            RefreshList(Templates.Count - 1);
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            int index = templatesListBox.SelectedIndex;
            // At least one template always remains: Remove does nothing on the last one.
            if (index < 0 || Templates.Count == 1)
                return;
            Templates.RemoveAt(index);
            // Selection stays at the same position, or moves to the new last item; removing index
            // 2 of 3 selects index 1.
            RefreshList(Math.Min(index, Templates.Count - 1));
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            int index = templatesListBox.SelectedIndex;
            // The first item, or no selection, cannot move up. Moving a template to index 0 makes
            // it the one used.
            if (index <= 0)
                return;
            MailOrganizer.MailTemplate t = Templates[index];
            Templates.RemoveAt(index);
            Templates.Insert(index - 1, t);
            RefreshList(index - 1);
        }
    }
}
