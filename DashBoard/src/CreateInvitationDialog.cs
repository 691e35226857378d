/*
 * Builds a fixed-size invitation form in code, reads the addresses typed into it, and on Invite
 * sends them all in one server call. The same licence, write-access and administrator choice is
 * repeated for every address. The starting state of the two check boxes comes from the server
 * cache. An empty address list only shows a prompt. The form closes with OK only when the server
 * call reports success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GlobalConstants;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    /// <summary>
    /// Invites people to the LiveProject server account: one e-mail address per line, all with
    /// the chosen licence, write access and administrator rights. The server mails each of them a
    /// password. OK means the invitations were sent.
    /// </summary>
    public class CreateInvitationDialog : Form
    {
        private TextBox emailsTextBox = new TextBox();
        private ComboBox licenseComboBox = new ComboBox();
        private CheckBox writeAccessCheckBox = new CheckBox();
        private CheckBox administratorCheckBox = new CheckBox();

        public CreateInvitationDialog()
        {
            this.Icon = ApplicationIcons.favicon;
            this.Text = "Invite Users";
            this.ClientSize = new Size(400, 290);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            Label emailsLabel = new Label();
            emailsLabel.Text = "E-mail addresses (one per line):";
            emailsLabel.SetBounds(12, 9, 370, 17);
            emailsTextBox.Multiline = true;
            emailsTextBox.ScrollBars = ScrollBars.Vertical;
            emailsTextBox.SetBounds(12, 29, 376, 130);
            Label licenseLabel = new Label();
            licenseLabel.Text = "License:";
            licenseLabel.SetBounds(12, 172, 80, 17);
            licenseComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            licenseComboBox.Items.AddRange(new object[] { "Team", "Collaboration" });
            // Index 1 preselects "Collaboration". okButton_Click maps index 0 to TEAM and every
            // other index to COLLABORATION, so the item order here must match that mapping.
            licenseComboBox.SelectedIndex = 1;
            licenseComboBox.SetBounds(100, 169, 150, 21);
            ServerDataCache cache = UserAccountServer.Cache;
            writeAccessCheckBox.Text = "May change the shared files";
            // Stays unchecked when there is no cache or no account loaded; otherwise it starts
            // from the account's default for write access.
            writeAccessCheckBox.Checked = cache != null && cache.Account != null && cache.Account.account_data.allow_write_access_by_default;
            writeAccessCheckBox.SetBounds(100, 198, 280, 20);
            administratorCheckBox.Text = "Administrator of the account";
            administratorCheckBox.SetBounds(100, 222, 280, 20);
            // Enabled only when the cache reports root. The box starts unchecked and a disabled
            // box cannot be ticked, so every other user sends false for every address.
            administratorCheckBox.Enabled = cache != null && cache.IsRoot();

            Button okButton = new Button();
            okButton.Text = "Invite";
            okButton.SetBounds(232, 256, 75, 23);
            // The Invite button has no DialogResult of its own, so the form stays open unless
            // okButton_Click sets DialogResult after a successful call.
            okButton.Click += new EventHandler(okButton_Click);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(313, 256, 75, 23);
            this.Controls.AddRange(new Control[] { emailsLabel, emailsTextBox, licenseLabel, licenseComboBox, writeAccessCheckBox, administratorCheckBox, okButton, cancelButton });
            this.CancelButton = cancelButton;
        }

        /// <summary>
        /// The addresses entered, one per line, blank lines left out.
        /// </summary>
        public List<string> Emails
        {
            get
            {
                List<string> emails = new List<string>();
                foreach (string line in emailsTextBox.Lines)
                {
                    if (line.Trim().Length > 0)
                        emails.Add(line.Trim());
                }
                return emails;
            }
            set { emailsTextBox.Lines = value.ToArray(); }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<string> emails = Emails;
            if (emails.Count == 0)
            {
                MessageBoxPlus.Show(this, "Please enter the e-mail addresses of the users to invite.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The check box values are read once per address below, so all entries get identical
            // settings.
            uint license = (uint)(licenseComboBox.SelectedIndex == 0 ? LPConstants.USER_LICENSE_TYPE.TEAM : LPConstants.USER_LICENSE_TYPE.COLLABORATION);
            List<uint> licenses = new List<uint>();
            List<bool> writeAccess = new List<bool>();
            List<bool> administrators = new List<bool>();
            // The four arrays are parallel: entry i of each belongs to emails[i]. Three addresses
            // give three equal licences, three write flags and three administrator flags.
            foreach (string email in emails)
            {
                licenses.Add(license);
                writeAccess.Add(writeAccessCheckBox.Checked);
                administrators.Add(administratorCheckBox.Checked);
            }
            // The call runs on the UI thread, so the wait cursor is the only feedback while it
            // blocks.
            this.UseWaitCursor = true;
            LPSReturnStatus result = new LiveProjectServer().InviteUsers(emails.ToArray(), licenses.ToArray(), writeAccess.ToArray(), administrators.ToArray());
            this.UseWaitCursor = false;
            result.ShowErrorMessage(false, false);
            // On failure DialogResult is left unset, so the dialog stays open with the addresses
            // intact for another try.
            if (result.Success)
                this.DialogResult = DialogResult.OK;
        }
    }
}
