/*
 * A fixed-size modal notice with no click handlers. Each button's DialogResult closes the form
 * (Try again gives OK, Cancel gives Cancel), and the caller branches on that result.
 */
using System;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Shown by AccountLogin after too many refused logins. OK goes back to the login dialog for
    /// another try; Cancel gives up the login.
    /// </summary>
    public class ForgotPasswordDialog : Form
    {
        private Label messageLabel;
        private Button tryAgainButton;
        private Button cancelButton;

        public ForgotPasswordDialog()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            this.Text = strings.ApplicationName;
            // The number in the message comes from the MaxLoginAttempts setting, not from a
            // counter kept here, so it always shows the configured limit; for example, a setting
            // of 3 reads "not accepted 3 times".
            this.messageLabel.Text = String.Format(
                "Your e-mail address or password was not accepted {0} times." + Environment.NewLine + Environment.NewLine +
                "Passwords are case-sensitive; check that Caps Lock is off." + Environment.NewLine + Environment.NewLine +
                "If you have forgotten your password, ask the administrator of your LiveProject account to reset it " +
                "(Users tab, Reset password). The new password is sent to your e-mail address.",
                DashBoard.Properties.Settings.Default.MaxLoginAttempts);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Enter and Esc reach the buttons through AcceptButton and CancelButton, so the keyboard
        /// returns the same results as a click.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.tryAgainButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(360, 110);
            this.messageLabel.TabIndex = 0;
            // 
            // tryAgainButton
            // 
            this.tryAgainButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.tryAgainButton.Location = new System.Drawing.Point(206, 130);
            this.tryAgainButton.Name = "tryAgainButton";
            this.tryAgainButton.Size = new System.Drawing.Size(80, 23);
            this.tryAgainButton.TabIndex = 1;
            this.tryAgainButton.Text = "Try again";
            this.tryAgainButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(292, 130);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ForgotPasswordDialog
            // 
            this.AcceptButton = this.tryAgainButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 165);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.tryAgainButton);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ForgotPasswordDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
