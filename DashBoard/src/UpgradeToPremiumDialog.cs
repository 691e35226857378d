/*
 * A fixed-size upgrade prompt that lets the user continue personal use, purchase, activate the
 * premium viewer, request a trial or log in. The NagType given to the constructor picks the
 * background image and which buttons show. Campaign derives a tag from that same type, and it is
 * passed to both the purchase and the trial request. Each button handler performs its action and
 * then closes the dialog; three of them first increment a statistics counter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ObraRo;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    public class UpgradeToPremiumDialog : Form
    {
        public enum NagType
        {
            CONTINUE_PERSONAL_USE,
            PREMIUM_TRIAL_EXPIRED,
            SHUTDOWN
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button personalUseButton;
        private System.Windows.Forms.Button PurchaseButton;
        private System.Windows.Forms.Button activatePremiumButton;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button requestTrialButton;

        /// <summary>
        /// The parameterless constructor leaves this default, so Campaign then has no suffix.
        /// </summary>
        private NagType nagType = NagType.CONTINUE_PERSONAL_USE;


        #region Ctors
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.personalUseButton = new System.Windows.Forms.Button();
            this.PurchaseButton = new System.Windows.Forms.Button();
            this.activatePremiumButton = new System.Windows.Forms.Button();
            this.loginButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.requestTrialButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // personalUseButton
            // 
            this.personalUseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.personalUseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.personalUseButton.Location = new System.Drawing.Point(12, 476);
            this.personalUseButton.Name = "personalUseButton";
            this.personalUseButton.Size = new System.Drawing.Size(235, 23);
            this.personalUseButton.TabIndex = 3;
            this.personalUseButton.Text = "Continue personal use";
            this.toolTip1.SetToolTip(this.personalUseButton, "Continue personal, student or non-profit use of LiveProject Free Viewer.");
            this.personalUseButton.UseVisualStyleBackColor = true;
            this.personalUseButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // PurchaseButton
            // 
            this.PurchaseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PurchaseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.PurchaseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PurchaseButton.Location = new System.Drawing.Point(253, 476);
            this.PurchaseButton.Name = "PurchaseButton";
            this.PurchaseButton.Size = new System.Drawing.Size(235, 23);
            this.PurchaseButton.TabIndex = 0;
            this.PurchaseButton.Text = "I want to upgrade now";
            this.toolTip1.SetToolTip(this.PurchaseButton, "I\'m ready to upgrade. Take me to the purchase page.");
            this.PurchaseButton.UseVisualStyleBackColor = true;
            this.PurchaseButton.Click += new System.EventHandler(this.PurchaseButton_Click);
            // 
            // activatePremiumButton
            // 
            this.activatePremiumButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.activatePremiumButton.Location = new System.Drawing.Point(253, 447);
            this.activatePremiumButton.Name = "activatePremiumButton";
            this.activatePremiumButton.Size = new System.Drawing.Size(235, 23);
            this.activatePremiumButton.TabIndex = 2;
            this.activatePremiumButton.Text = "Activate Premium Viewer";
            this.toolTip1.SetToolTip(this.activatePremiumButton, "Activate your LiveProject Premium Viewer using your registration code.\r\nIf you don" +
        "\'t have a registration code yet, you can purchase one from our\r\nwebsite by clic" +
        "king on \'I want to upgrade now\'.");
            this.activatePremiumButton.UseVisualStyleBackColor = true;
            this.activatePremiumButton.Click += new System.EventHandler(this.activatePremiumButton_Click);
            // 
            // loginButton
            // 
            this.loginButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.loginButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.loginButton.Location = new System.Drawing.Point(12, 447);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(235, 23);
            this.loginButton.TabIndex = 7;
            this.loginButton.Text = "Login (Existing User)";
            this.toolTip1.SetToolTip(this.loginButton, "Click here to login to your LiveProject Team Viewer or Collaboration account.");
            this.loginButton.UseVisualStyleBackColor = true;
            this.loginButton.Visible = false;
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // requestTrialButton
            // 
            this.requestTrialButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.requestTrialButton.Location = new System.Drawing.Point(12, 447);
            this.requestTrialButton.Name = "requestTrialButton";
            this.requestTrialButton.Size = new System.Drawing.Size(235, 23);
            this.requestTrialButton.TabIndex = 1;
            this.requestTrialButton.Text = "Sign up for 7-day Premium Viewer Trial";
            this.requestTrialButton.UseVisualStyleBackColor = true;
            this.requestTrialButton.Visible = false;
            this.requestTrialButton.Click += new System.EventHandler(this.requestTrialButton_Click);
            // 
            // UpgradeToPremiumDialog
            // 
            this.AcceptButton = this.PurchaseButton;
            this.BackColor = System.Drawing.Color.YellowGreen;
            this.BackgroundImage = global::DashBoard.Properties.Resources.Show_at_startup_and_shutdown;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CancelButton = this.personalUseButton;
            this.ClientSize = new System.Drawing.Size(500, 511);
            this.Controls.Add(this.requestTrialButton);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.activatePremiumButton);
            this.Controls.Add(this.personalUseButton);
            this.Controls.Add(this.PurchaseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeToPremiumDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrade Your LiveProject";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        /// <summary>
        /// Appends a suffix for two of the types. For example, SHUTDOWN gives
        /// "upgradetopremiumdialog_shutdown", while CONTINUE_PERSONAL_USE gives
        /// "upgradetopremiumdialog" unchanged.
        /// </summary>
        private string Campaign
        {
            get
            {
                StringBuilder sb = new StringBuilder("upgradetopremiumdialog");

                switch (nagType)
                {
                    case NagType.PREMIUM_TRIAL_EXPIRED:
                        sb.Append("_trialexpired");
                        break;

                    case NagType.SHUTDOWN:
                        sb.Append("_shutdown");
                        break;
                }

                return sb.ToString();
            }
        }

        public UpgradeToPremiumDialog()
        {
            InitializeComponent();

            GraphicsServices.FixScaling(this);

            Icon = ApplicationIcons.favicon;
            ControlBox = false;

            // These will be turned on by constructors further down the 
            // initialization chain where appropriate.
            loginButton.Visible = false;

            // The trial button shows only when the trial is neither used nor enabled; the typed
            // constructor may hide it again.
            if (!Properties.Settings.Default.PremiumViewerTrialUsed
                && !Properties.Settings.Default.PremiumViewerTrialEnabled)
            {
                requestTrialButton.Visible = true;
            }
            else
            {
                requestTrialButton.Visible = false;
            }
        }

        /// <summary>
        /// Runs after the parameterless constructor, so its visibility choices override the
        /// settings-based trial button.
        /// </summary>
        public UpgradeToPremiumDialog(NagType type) : this()
        {
            nagType = type;

            switch (nagType)
            {
                default:
                    break;

                case NagType.CONTINUE_PERSONAL_USE:
                    BackgroundImage = global::DashBoard.Properties.Resources.Show_at_startup_and_shutdown;
                    break;

                case NagType.PREMIUM_TRIAL_EXPIRED:
                    BackgroundImage = global::DashBoard.Properties.Resources.LP_PremiumTrialHasExpired;
                    requestTrialButton.Visible = false;
                    loginButton.Visible = true;
                    break;

                case NagType.SHUTDOWN:
                    BackgroundImage = global::DashBoard.Properties.Resources.Show_at_startup_and_shutdown;

                    activatePremiumButton.Visible = false;
                    requestTrialButton.Visible = false;

                    // Only the label changes; clicking still runs OKButton_Click, which records
                    // continue-personal-use and calls ContinuePersonalUse.
                    personalUseButton.Text = strings.buttonExit;
                    break;
            }
        }

        private void PurchaseButton_Click(object sender, EventArgs e)
        {
            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROPOSAL_UPGRADE_PURCHASE);
            
            // The tag sent reflects the NagType this dialog was built with.
            LicenseController.Purchase(Campaign);         

            Close();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROPOSAL_CONTINUE_PERSONAL_USE);
            LicenseController.ContinuePersonalUse();

            Close();
        }
        

        private void activatePremiumButton_Click(object sender, EventArgs e)
        {
            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROPOSAL_PREMIUM_VIEWER_ACTIVATE);

            DashboardOrganiserForm.Instance.RegisterPremiumViewer();

            Close();
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            // Parent is set to null before Login(false) is called.
            AccountLogin.Parent = null;
            AccountLogin.Login(false);

            Close();
        }

        private void requestTrialButton_Click(object sender, EventArgs e)
        {
            // The trial dialog is modal, owned by this form and disposed after use; this form
            // closes whatever its result.
            using (RequestTrialLicenseDialog rtld = new RequestTrialLicenseDialog())
            {
                rtld.Source = Campaign;
                rtld.ShowDialog(this);
            }

            Close();
        }
    }
}
