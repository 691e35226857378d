using System;
using System.Windows.Forms;
using DashBoard.Properties;
using LiveProjectClassLibrary;
using MelnoTia.LiveProject.Localization;
using MelnoTia.LiveProject.UI;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Offers the 7-day Premium Viewer trial. The trial is asked of the registration and support
    /// service and starts only when the service grants it; a computer gets it once.
    /// </summary>
    public class RequestTrialLicenseDialog : Form
    {
        private Label messageLabel;
        private LinkLabel buyLinkLabel;
        private Button requestButton;
        private Button closeButton;

        private string source = string.Empty;
        private DataManagerServerDataFacade serverDataFacade = new DataManagerServerDataFacade();

        public RequestTrialLicenseDialog()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            this.serverDataFacade.GetSupportCompletedEvent += new DataManagerServerDataFacade.GetSupportCompletedDeleg(GetSupportCompleted);
        }

        /// <summary>
        /// Which prompt sent the user here; the purchase link passes it on as its campaign.
        /// </summary>
        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        private void requestButton_Click(object sender, EventArgs e)
        {
            if (Settings.Default.PremiumViewerTrialUsed)
            {
                MessageBoxPlus.Show(this, "The Premium Viewer trial has already been used on this computer.", strings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            LPSSupport support = new LPSSupport();
            support.code = RegistryManagement.LiveProjectLicenseKey;
            this.requestButton.Enabled = false;
            this.UseWaitCursor = true;
            this.serverDataFacade.GetSupportByCode(support);
        }

        /// <summary>
        /// Arrives on a worker thread once the service has answered; a refusal has been shown by
        /// then.
        /// </summary>
        private void GetSupportCompleted(LPSReturnStatus result, LPSSupport support)
        {
            if (this.IsDisposed)
                return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DataManagerServerDataFacade.GetSupportCompletedDeleg(GetSupportCompleted), result, support);
                return;
            }
            this.UseWaitCursor = false;
            this.requestButton.Enabled = true;
            if (!result.Success)
                return;

            DateTime trialExpirationDate = support.expiration_date;
            if (trialExpirationDate < DateTime.Today)
            {
                MessageBoxPlus.Show(this, "The registration service did not grant a Premium Viewer trial for this computer.", strings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Settings.Default.PremiumViewerTrialEnabled = true;
            Settings.Default.PremiumViewerEvaluationLicense = true;
            Settings.Default.PremiumViewerTrialExpirationDate = trialExpirationDate;
            Statistics.Increment(Statistics.STATISTICS_FIELDS.PREMIUM_VIEWER_TRIAL_START);
            if (DashboardOrganiserForm.Instance != null)
            {
                DashboardOrganiserForm.Instance.UpdateFormText();
            }
            else
            {
                LicenseController.SendLicenseStatusChangedEvent();
            }

            MessageBoxPlus.Show(this, "Your Premium Viewer trial runs until " + trialExpirationDate.ToLongDateString() + ".", strings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Also shown modeless, where only Close ends the dialog.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buyLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseController.Purchase(this.source);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.buyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.requestButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(380, 70);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "Try the LiveProject Premium Viewer free for 7 days: print and export your plans, open the calendar, usage and portfolio views, secure your files and view projects of any size.";
            // 
            // buyLinkLabel
            // 
            this.buyLinkLabel.AutoSize = true;
            this.buyLinkLabel.Location = new System.Drawing.Point(12, 95);
            this.buyLinkLabel.Name = "buyLinkLabel";
            this.buyLinkLabel.Size = new System.Drawing.Size(120, 13);
            this.buyLinkLabel.TabIndex = 1;
            this.buyLinkLabel.TabStop = true;
            this.buyLinkLabel.Text = "Buy the Premium Viewer";
            this.buyLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.buyLinkLabel_LinkClicked);
            // 
            // requestButton
            // 
            this.requestButton.Location = new System.Drawing.Point(186, 90);
            this.requestButton.Name = "requestButton";
            this.requestButton.Size = new System.Drawing.Size(120, 23);
            this.requestButton.TabIndex = 2;
            this.requestButton.Text = "Start my free trial";
            this.requestButton.UseVisualStyleBackColor = true;
            this.requestButton.Click += new System.EventHandler(this.requestButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(312, 90);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // RequestTrialLicenseDialog
            // 
            this.AcceptButton = this.requestButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(404, 125);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.requestButton);
            this.Controls.Add(this.buyLinkLabel);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RequestTrialLicenseDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LiveProject Premium Viewer trial";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
