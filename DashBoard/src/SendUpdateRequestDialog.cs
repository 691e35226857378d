/*
 * Collects recipients, subject and message, checks that the To box is not blank, and passes all
 * three, percent-encoded, to CommonFunctions.SendMail before closing with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Asks people by e-mail to send their updates to the plan: the request is written into a new
    /// mail (mailto) to the addresses given. OK when the mail was started.
    /// </summary>
    public class SendUpdateRequestDialog : Form
    {
        private readonly TextBox toTextBox = new TextBox();
        private readonly TextBox subjectTextBox = new TextBox();
        private readonly TextBox messageTextBox = new TextBox();

        public SendUpdateRequestDialog()
        {
            Text = "Request update";
            Icon = ApplicationIcons.favicon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 250);
            Controls.Add(new Label { Text = "To:", Bounds = new Rectangle(12, 15, 60, 20) });
            toTextBox.SetBounds(76, 12, 312, 20);
            Controls.Add(new Label { Text = "Subject:", Bounds = new Rectangle(12, 41, 60, 20) });
            subjectTextBox.SetBounds(76, 38, 312, 20);
            subjectTextBox.Text = "Please send your project updates";
            messageTextBox.SetBounds(12, 66, 376, 140);
            messageTextBox.Multiline = true;
            messageTextBox.Text = "Please update your tasks' progress in " + strings.ApplicationName + " and send your changes.";
            Button send = new Button { Text = "Send", Bounds = new Rectangle(226, 216, 78, 23) };
            send.Click += delegate
            {
                // Only blank To input is refused; the addresses themselves are not checked, and
                // the dialog stays open after the notice.
                if (toTextBox.Text.Trim().Length == 0)
                {
                    MessageBox.Show(this, "Please enter at least one e-mail address.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Each part is escaped with Uri.EscapeDataString so spaces, line breaks and
                // reserved characters survive in the mail link; "Please send", for example,
                // becomes "Please%20send". Only the To text is trimmed.
                CommonFunctions.SendMail(Uri.EscapeDataString(toTextBox.Text.Trim()), Uri.EscapeDataString(subjectTextBox.Text), Uri.EscapeDataString(messageTextBox.Text));
                // OK is set as soon as SendMail returns, which closes a modal dialog.
                DialogResult = DialogResult.OK;
            };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(310, 216, 78, 23) };
            Controls.AddRange(new Control[] { toTextBox, subjectTextBox, messageTextBox, send, cancel });
            // Escape closes through Cancel; there is no AcceptButton, so sending always takes the
            // Send button.
            CancelButton = cancel;
        }
    }
}
