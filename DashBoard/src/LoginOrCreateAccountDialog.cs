/*
 * A fixed-size dialog that shows a message set by the caller and reports the user's choice through
 * the standard DialogResult: OK from Create account, Retry from Log in, Cancel from Cancel. The
 * offer line under the message stays hidden until LimitedTimeOffer is set to true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Shown when a suggestion needs the server but nobody is logged in: OK signs up for a trial
    /// account, Retry logs in, Cancel gives up.
    /// </summary>
    public class LoginOrCreateAccountDialog : Form
    {
        private readonly Label messageLabel = new Label();
        private readonly Label offerLabel = new Label();

        public LoginOrCreateAccountDialog()
        {
            Text = strings.ApplicationName;
            Icon = ApplicationIcons.favicon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 170);
            messageLabel.SetBounds(12, 12, 376, 90);
            offerLabel.SetBounds(12, 104, 376, 20);
            offerLabel.ForeColor = Color.DarkRed;
            offerLabel.Text = "Limited time offer: create your account now.";
            // Hidden by default; the LimitedTimeOffer property reads and writes this visibility
            // directly and has no state of its own.
            offerLabel.Visible = false;
            Button create = new Button { Text = "Create account", DialogResult = DialogResult.OK, Bounds = new Rectangle(94, 136, 110, 23) };
            Button login = new Button { Text = "Log in", DialogResult = DialogResult.Retry, Bounds = new Rectangle(210, 136, 86, 23) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(302, 136, 86, 23) };
            Controls.AddRange(new Control[] { messageLabel, offerLabel, create, login, cancel });
            // Enter presses Log in rather than Create account, and Escape closes the dialog with
            // Cancel.
            AcceptButton = login;
            CancelButton = cancel;
        }

        public string Message
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        public bool LimitedTimeOffer
        {
            get { return offerLabel.Visible; }
            set { offerLabel.Visible = value; }
        }
    }
}
