/*
 * Tells the user why a feature is refused and offers a way to get it: logging in, a trial or
 * sign-up, or the purchase page. The constructor picks the message and the visible buttons from
 * the feature type, then adds a second paragraph for the subscribe type. Each action closes the
 * dialog, and the trial and purchase actions are tagged with a campaign string derived from the
 * feature.
 */
using System;
using System.Windows.Forms;
using DashBoard.Properties;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Shown by FeatureController when the licence in force does not include a feature: offers to
    /// log in (when nobody is), a trial, or the purchase page. The feature stays refused either way.
    /// </summary>
    public class PleaseSubscribeDialog : Form
    {
        /// <summary>
        /// UPGRADE hides the login button; LOGIN_OR_SUBSCRIBE keeps it.
        /// </summary>
        public enum SubscribeType
        {
            UPGRADE,
            LOGIN_OR_SUBSCRIBE
        }

        private Label messageLabel;
        private Button loginButton;
        private Button trialButton;
        private Button buyButton;
        private Button closeButton;

        private FeatureController.FeatureType feature;

        internal PleaseSubscribeDialog(SubscribeType subscribeType, FeatureController.FeatureType feature)
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            this.Text = strings.ApplicationName;
            this.feature = feature;

            switch (feature)
            {
                case FeatureController.FeatureType.PREMIUM_FEATURE:
                    this.messageLabel.Text = "This feature is part of the LiveProject Premium Viewer.";
                    this.trialButton.Text = "Free trial...";
                    // The premium trial is offered only when it has not been used and the licence
                    // is not the basic viewer.
                    this.trialButton.Visible = !Settings.Default.PremiumViewerTrialUsed && !LicenseController.IsBasicViewer();
                    break;
                case FeatureController.FeatureType.MANAGER_FEATURE:
                    this.messageLabel.Text = "This feature is for account managers of LiveProject Server.";
                    this.trialButton.Visible = false;
                    break;
                default:
                    // Any other feature type keeps the trial button, labelled for sign-up.
                    this.messageLabel.Text = "This feature needs a LiveProject Collaboration account.";
                    this.trialButton.Text = "Sign up...";
                    break;
            }
            if (subscribeType == SubscribeType.LOGIN_OR_SUBSCRIBE)
            {
                this.messageLabel.Text += Environment.NewLine + Environment.NewLine + "Log in with your account, or subscribe to use it.";
            }
            else
            {
                this.messageLabel.Text += Environment.NewLine + Environment.NewLine + "Upgrade your licence to use it.";
                this.loginButton.Visible = false;
            }
        }

        private string Campaign
        {
            // For example, PREMIUM_FEATURE gives "subscribe_premium_feature".
            get { return "subscribe_" + feature.ToString().ToLower(); }
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            // The dialog is closed first, then the login runs.
            this.Close();
            AccountLogin.Login(false);
        }

        private void trialButton_Click(object sender, EventArgs e)
        {
            // A premium trial goes through the trial request dialog. Other features start a trial
            // through the licence controller and log in only when that returns true. The dialog
            // closes in every case.
            if (feature == FeatureController.FeatureType.PREMIUM_FEATURE)
            {
                using (RequestTrialLicenseDialog dialog = new RequestTrialLicenseDialog())
                {
                    dialog.Source = Campaign;
                    dialog.ShowDialog(this);
                }
            }
            else if (LicenseController.Trial(this))
            {
                AccountLogin.Login(false);
            }
            this.Close();
        }

        private void buyButton_Click(object sender, EventArgs e)
        {
            LicenseController.Purchase(Campaign);
            this.Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.loginButton = new System.Windows.Forms.Button();
            this.trialButton = new System.Windows.Forms.Button();
            this.buyButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(360, 60);
            this.messageLabel.TabIndex = 0;
            // 
            // loginButton
            // 
            this.loginButton.Location = new System.Drawing.Point(40, 82);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(80, 23);
            this.loginButton.TabIndex = 1;
            this.loginButton.Text = "Log in...";
            this.loginButton.UseVisualStyleBackColor = true;
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // trialButton
            // 
            this.trialButton.Location = new System.Drawing.Point(126, 82);
            this.trialButton.Name = "trialButton";
            this.trialButton.Size = new System.Drawing.Size(80, 23);
            this.trialButton.TabIndex = 2;
            this.trialButton.UseVisualStyleBackColor = true;
            this.trialButton.Click += new System.EventHandler(this.trialButton_Click);
            // 
            // buyButton
            // 
            this.buyButton.Location = new System.Drawing.Point(212, 82);
            this.buyButton.Name = "buyButton";
            this.buyButton.Size = new System.Drawing.Size(80, 23);
            this.buyButton.TabIndex = 3;
            this.buyButton.Text = "Buy now...";
            this.buyButton.UseVisualStyleBackColor = true;
            this.buyButton.Click += new System.EventHandler(this.buyButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(298, 82);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(74, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // PleaseSubscribeDialog
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(384, 117);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.buyButton);
            this.Controls.Add(this.trialButton);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PleaseSubscribeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
