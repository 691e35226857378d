/*
 * A fixed-size prompt panel that shows one of three upgrade messages, chosen by Mode: a premium
 * upgrade offer, or a collaboration offer for the explorer or suggestions views. Reload, first
 * called from OnLoad, hides every optional control and then shows the set for the current mode. It
 * sets the background and builds the style tag from Settings.Default values. That tag, combined
 * with Feature, becomes the campaign passed to LicenseController.Purchase and the source given to
 * the trial dialog. Mode and Feature should therefore be set before the control loads, or Reload
 * must be called again. Each link and button handler forwards to one of five private actions.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ExceptionHandler;
using ObraRo;
using DashBoard.Properties;
using System.ComponentModel;

namespace DashBoard
{
    public class UpgradePromptPanel : UserControl
    {
        /// <summary>
        /// Layout tag built by Reload, for example "alternate_buttons_green_smallsize". It stays
        /// empty until Reload has run.
        /// </summary>
        private string style = String.Empty;

        public enum UpgradeMode
        {
            PREMIUM,
            EXPLORER,
            SUGGESTIONS
        };

        public UpgradePromptPanel()
        {
            InitializeComponent();
            // The designer text still holds the #LIVEPROJECTTYPE# placeholder here. Keeping a copy
            // lets every Reload substitute from the template; replacing on the live label text
            // would lose the placeholder after the first pass.
            originalCollaborateExplorerLabelText = collaborateExplorerLabel.Text;
            originalCollaborateSuggestionsLabelText = collaborateSuggestionsLabel.Text;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The text comes from configuration and has to be assigned before the LinkArea,
            // because the area is sized from its length so the whole label is clickable.
            this.collaborationTrialLinkLabel.Text = ConfigurationFile.Instance.SignupForTrialLink;
            this.collaborationTrialLinkLabel.LinkArea = new LinkArea(0, this.collaborationTrialLinkLabel.Text.Length);
            this.Reload();
        }

        public void Reload()
        {
            // These settings are written before they are read below, so the style switches always
            // reach case 7 and the sizing check always adds "_smallsize".
            Settings.Default.UpgradePromptStyle = 7;
            Settings.Default.UpgradePromptSizingStyle = 1;

            collaborateExplorerLabel.Text = originalCollaborateExplorerLabelText.Replace("#LIVEPROJECTTYPE#", LicenseController.GetLicenseTypeString());
            collaborateSuggestionsLabel.Text = originalCollaborateSuggestionsLabelText.Replace("#LIVEPROJECTTYPE#", LicenseController.GetLicenseTypeString());
            // Every optional control is hidden first, so the mode-specific blocks below only need
            // to switch on what their layout uses.
            upgradeLinkLabel.Visible = false;
            upgradeLinkLabel2.Visible = false;
            compareLinkLabel.Visible = false;
            compareButton.Visible = false;
            requestEvalLicenseLinkLabel.Visible = false;
            requestTrialButton.Visible = false;
            upgradeButton.Visible = false;
            collaborateExplorerLabel.Visible = false;
            collaborateSuggestionsLabel.Visible = false;
            loginLinkLabel.Visible = false;
            collaborationTrialLinkLabel.Visible = false;

            // Light green shared by the odd-numbered styles. Even styles use white.
            Color green = Color.FromArgb(196, 225, 151);
            
            switch (Mode)
            {
                case UpgradeMode.PREMIUM:
                    // Styles 0–3 use upgradeLinkLabel and 4–7 use upgradeLinkLabel2. Styles 0, 1,
                    // 4 and 5 show the compare and trial links, while 2, 3, 6 and 7 show buttons
                    // instead. A value outside 0–7 matches no case, so the optional controls stay
                    // hidden and the background and style are left as they were.
                    int upgradeStyle = Settings.Default.UpgradePromptStyle;
                    switch (upgradeStyle) {
                        case 0:
                            style = "original";
                            panel.BackColor = Color.White;
                            upgradeLinkLabel.Visible = true;
                            compareLinkLabel.Visible = true;
                            requestEvalLicenseLinkLabel.Visible = true;
                            break;
                        case 1:
                            style = "original_green";
                            panel.BackColor = green;
                            upgradeLinkLabel.Visible = true;
                            compareLinkLabel.Visible = true;
                            requestEvalLicenseLinkLabel.Visible = true;
                            break;
                        case 2:
                            style = "original_buttons";
                            panel.BackColor = Color.White;
                            upgradeLinkLabel.Visible = true;
                            requestTrialButton.Visible = true;
                            compareButton.Visible = true;
                            upgradeButton.Visible = true;
                            break;
                        case 3:
                            style = "original_buttons_green";
                            panel.BackColor = green;
                            upgradeLinkLabel.Visible = true;
                            requestTrialButton.Visible = true;
                            compareButton.Visible = true;
                            upgradeButton.Visible = true;
                            break;
                        case 4:
                            style = "alternate";
                            panel.BackColor = Color.White;
                            upgradeLinkLabel2.Visible = true;
                            compareLinkLabel.Visible = true;
                            requestEvalLicenseLinkLabel.Visible = true;
                            break;
                        case 5:
                            style = "alternate_green";
                            panel.BackColor = green;
                            upgradeLinkLabel2.Visible = true;
                            compareLinkLabel.Visible = true;
                            requestEvalLicenseLinkLabel.Visible = true;
                            break;
                        case 6:
                            style = "alternate_buttons";
                            panel.BackColor = Color.White;
                            upgradeLinkLabel2.Visible = true;
                            requestTrialButton.Visible = true;
                            compareButton.Visible = true;
                            upgradeButton.Visible = true;
                            break;
                        case 7:
                            style = "alternate_buttons_green";
                            panel.BackColor = green;
                            upgradeLinkLabel2.Visible = true;
                            requestTrialButton.Visible = true;
                            compareButton.Visible = true;
                            upgradeButton.Visible = true;
                            break;
                    };
                    break;
                // The explorer and suggestions prompts always show the same message, login, trial
                // and upgrade links. Here the style number only picks the background and the tag.
                case UpgradeMode.EXPLORER:
                    collaborateExplorerLabel.Visible = true;
                    loginLinkLabel.Visible = true;
                    collaborationTrialLinkLabel.Visible = true;
                    upgradeCollaborationLinkLabel.Visible = true;
                    int explorerStyle = Settings.Default.UpgradePromptStyle;
                    switch (explorerStyle)
                    {
                        case 0:
                            style = "original";
                            panel.BackColor = Color.White;
                            break;
                        case 1:
                            style = "original_green";
                            panel.BackColor = green;
                            break;
                        case 2:
                            style = "original_buttons";
                            panel.BackColor = Color.White;
                            break;
                        case 3:
                            style = "original_buttons_green";
                            panel.BackColor = green;
                            break;
                        case 4:
                            style = "alternate";
                            panel.BackColor = Color.White;
                            break;
                        case 5:
                            style = "alternate_green";
                            panel.BackColor = green;
                            break;
                        case 6:
                            style = "alternate_buttons";
                            panel.BackColor = Color.White;
                            break;
                        case 7:
                            style = "alternate_buttons_green";
                            panel.BackColor = green;
                            break;
                    };
                    break;
                case UpgradeMode.SUGGESTIONS:
                    this.collaborateSuggestionsLabel.Visible = true;
                    this.loginLinkLabel.Visible = true;
                    this.collaborationTrialLinkLabel.Visible = true;
                    this.upgradeCollaborationLinkLabel.Visible = true;
                    int suggestionsStyle = Settings.Default.UpgradePromptStyle;
                    switch (suggestionsStyle)
                    {
                        case 0:
                            style = "original";
                            this.panel.BackColor = Color.White;
                            break;
                        case 1:
                            style = "original_green";
                            this.panel.BackColor = green;
                            break;
                        case 2:
                            style = "original_buttons";
                            this.panel.BackColor = Color.White;
                            break;
                        case 3:
                            style = "original_buttons_green";
                            this.panel.BackColor = green;
                            break;
                        case 4:
                            style = "alternate";
                            this.panel.BackColor = Color.White;
                            break;
                        case 5:
                            style = "alternate_green";
                            this.panel.BackColor = green;
                            break;
                        case 6:
                            style = "alternate_buttons";
                            this.panel.BackColor = Color.White;
                            break;
                        case 7:
                            style = "alternate_buttons_green";
                            this.panel.BackColor = green;
                            break;
                    };
                    break;
            }
            // The suffix is appended after the switch has reassigned style, so a value such as
            // "alternate_buttons_green" becomes "alternate_buttons_green_smallsize".
            if (Settings.Default.UpgradePromptSizingStyle == 1)
            {
                this.style += "_smallsize";
            }

            bool premium = LicenseController.IsPremium();
            // The trial is offered only when all three conditions hold: the license is not
            // premium, the trial is not enabled, and it has not been used. If any one fails, the
            // trial link and button stay visible but are disabled rather than hidden.
            bool premiumViewerTrialAvailable = !premium && !Settings.Default.PremiumViewerTrialEnabled && !Settings.Default.PremiumViewerTrialUsed;
            requestEvalLicenseLinkLabel.Enabled = premiumViewerTrialAvailable;
            requestTrialButton.Enabled = premiumViewerTrialAvailable;
        }

        private void upgradeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Purchase();
        }

        private void upgradeButton_Click(object sender, EventArgs e)
        {
            this.Purchase();
        }

        private void upgradeCollaborationLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Purchase();
        }

        private void compareLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Compare();
        }

        private void compareButton_Click(object sender, EventArgs e)
        {
            this.Compare();
        }

        private void requestEvalLicenseLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.RequestEvalLicense();
        }
        
        private void requestTrialButton_Click(object sender, EventArgs e)
        {
            this.RequestEvalLicense();
        }
        private void loginLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Login();
        }

        private void collaborationTrialLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.CollabTrial();
        }

        private void RequestEvalLicense()
        {
            // The using block disposes the dialog once the modal ShowDialog returns.
            using (RequestTrialLicenseDialog requestEvalLicenseDialog = new RequestTrialLicenseDialog())
            {
                // Style comes before feature here, while Campaign puts feature first. With Feature
                // "F" and style "original_smallsize" the source is "upp_original_smallsize_F". A
                // null feature concatenates as an empty string.
                requestEvalLicenseDialog.Source = "upp_" + style + "_" + feature; 
                requestEvalLicenseDialog.ShowDialog(this);
            }
        }

        private void Purchase()
        {
            LicenseController.Purchase(Campaign);
        }

        /// <summary>
        /// Only the premium mode carries the style and feature. The two collaboration modes send
        /// fixed tags, and "upp" is returned only for a mode value outside the enum.
        /// </summary>
        private String Campaign
        {
            get
            {
                switch (Mode)
                {
                    case UpgradeMode.PREMIUM: 
                        return "upp_" + feature + "_" + style;
                    case UpgradeMode.EXPLORER:
                        return "learnmoreexplorer";
                    case UpgradeMode.SUGGESTIONS:
                        return "learnmoresuggestions";
                    default:
                        return "upp";
                }
            }
        }

        private void Compare()
        {
            LicenseController.CompareVersions();
        }

        private void Login()
        {
            // This same counter is incremented from both the explorer and suggestions prompts,
            // since both show the login link.
            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.VALUE_DASHBOARD_LOGIN_FROM_EXPLORER);
            // The dashboard form instance is assigned as the login's parent before Login is
            // called.
            AccountLogin.Parent = DashboardOrganiserForm.Instance;
            AccountLogin.Login(false);
        }
        private void CollabTrial()
        {
            // show new trial signup page
            DashboardOrganiserForm.Instance.SignupForTrial();
        }

        /// <summary>
        /// The setter discards whatever anchor is assigned and always stores None, so neither the
        /// designer nor a parent can anchor this panel to its container's edges.
        /// </summary>
        public override AnchorStyles Anchor
        {
            get
            {
                return base.Anchor;
            }
            set
            {
                base.Anchor = AnchorStyles.None;
            }
        }

        /// <summary>
        /// Changing Mode does not redraw anything. It only takes effect on the next Reload, and it
        /// also selects which tag Campaign returns.
        /// </summary>
        public UpgradeMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }

        /// <summary>
        /// Feature is only read when building the premium campaign and the trial source, and it
        /// stays null until set.
        /// </summary>
        public String Feature
        {
            get
            {
                return feature;
            }
            set
            {
                feature = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpgradePromptPanel));
            this.compareLinkLabel = new System.Windows.Forms.LinkLabel();
            this.upgradeLinkLabel = new System.Windows.Forms.LinkLabel();
            this.requestEvalLicenseLinkLabel = new System.Windows.Forms.LinkLabel();
            this.panel = new System.Windows.Forms.Panel();
            this.upgradeLinkLabel2 = new System.Windows.Forms.LinkLabel();
            this.upgradeCollaborationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.loginLinkLabel = new System.Windows.Forms.LinkLabel();
            this.collaborationTrialLinkLabel = new System.Windows.Forms.LinkLabel();
            this.collaborateSuggestionsLabel = new System.Windows.Forms.Label();
            this.collaborateExplorerLabel = new System.Windows.Forms.Label();
            this.upgradeButton = new System.Windows.Forms.Button();
            this.requestTrialButton = new System.Windows.Forms.Button();
            this.compareButton = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // compareLinkLabel
            // 
            this.compareLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.compareLinkLabel.AutoSize = true;
            this.compareLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.compareLinkLabel.Location = new System.Drawing.Point(92, 246);
            this.compareLinkLabel.Name = "compareLinkLabel";
            this.compareLinkLabel.Size = new System.Drawing.Size(190, 16);
            this.compareLinkLabel.TabIndex = 12;
            this.compareLinkLabel.TabStop = true;
            this.compareLinkLabel.Text = "Compare LiveProject Products";
            this.compareLinkLabel.Visible = false;
            this.compareLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.compareLinkLabel_LinkClicked);
            // 
            // upgradeLinkLabel
            // 
            this.upgradeLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upgradeLinkLabel.AutoSize = true;
            this.upgradeLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upgradeLinkLabel.ForeColor = System.Drawing.Color.Black;
            this.upgradeLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(58, 12);
            this.upgradeLinkLabel.Location = new System.Drawing.Point(95, 47);
            this.upgradeLinkLabel.Name = "upgradeLinkLabel";
            this.upgradeLinkLabel.Size = new System.Drawing.Size(431, 152);
            this.upgradeLinkLabel.TabIndex = 13;
            this.upgradeLinkLabel.TabStop = true;
            this.upgradeLinkLabel.Text = resources.GetString("upgradeLinkLabel.Text");
            this.upgradeLinkLabel.UseCompatibleTextRendering = true;
            this.upgradeLinkLabel.Visible = false;
            this.upgradeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.upgradeLinkLabel_LinkClicked);
            // 
            // requestEvalLicenseLinkLabel
            // 
            this.requestEvalLicenseLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.requestEvalLicenseLinkLabel.AutoSize = true;
            this.requestEvalLicenseLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.requestEvalLicenseLinkLabel.Location = new System.Drawing.Point(323, 246);
            this.requestEvalLicenseLinkLabel.Name = "requestEvalLicenseLinkLabel";
            this.requestEvalLicenseLinkLabel.Size = new System.Drawing.Size(202, 16);
            this.requestEvalLicenseLinkLabel.TabIndex = 14;
            this.requestEvalLicenseLinkLabel.TabStop = true;
            this.requestEvalLicenseLinkLabel.Text = "Start 7-day Premium Viewer Trial";
            this.requestEvalLicenseLinkLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.requestEvalLicenseLinkLabel.Visible = false;
            this.requestEvalLicenseLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.requestEvalLicenseLinkClicked);
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.Controls.Add(this.upgradeCollaborationLinkLabel);
            this.panel.Controls.Add(this.loginLinkLabel);
            this.panel.Controls.Add(this.collaborationTrialLinkLabel);
            this.panel.Controls.Add(this.collaborateSuggestionsLabel);
            this.panel.Controls.Add(this.collaborateExplorerLabel);
            this.panel.Controls.Add(this.requestEvalLicenseLinkLabel);
            this.panel.Controls.Add(this.upgradeButton);
            this.panel.Controls.Add(this.requestTrialButton);
            this.panel.Controls.Add(this.compareButton);
            this.panel.Controls.Add(this.compareLinkLabel);
            this.panel.Controls.Add(this.upgradeLinkLabel);
            this.panel.Controls.Add(this.upgradeLinkLabel2);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(620, 310);
            this.panel.TabIndex = 15;
            // 
            // upgradeLinkLabel2
            // 
            this.upgradeLinkLabel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upgradeLinkLabel2.AutoSize = true;
            this.upgradeLinkLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upgradeLinkLabel2.LinkArea = new System.Windows.Forms.LinkArea(62, 41);
            this.upgradeLinkLabel2.Location = new System.Drawing.Point(74, 47);
            this.upgradeLinkLabel2.Name = "upgradeLinkLabel2";
            this.upgradeLinkLabel2.Size = new System.Drawing.Size(473, 152);
            this.upgradeLinkLabel2.TabIndex = 17;
            this.upgradeLinkLabel2.TabStop = true;
            this.upgradeLinkLabel2.Text = resources.GetString("upgradeLinkLabel2.Text");
            this.upgradeLinkLabel2.UseCompatibleTextRendering = true;
            this.upgradeLinkLabel2.Visible = false;
            this.upgradeLinkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.upgradeLinkLabel_LinkClicked);
            // 
            // upgradeCollaborationLinkLabel
            // 
            this.upgradeCollaborationLinkLabel.AutoSize = true;
            this.upgradeCollaborationLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.upgradeCollaborationLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 41);
            this.upgradeCollaborationLinkLabel.Location = new System.Drawing.Point(20, 170);
            this.upgradeCollaborationLinkLabel.Name = "upgradeCollaborationLinkLabel";
            this.upgradeCollaborationLinkLabel.Size = new System.Drawing.Size(206, 13);
            this.upgradeCollaborationLinkLabel.TabIndex = 23;
            this.upgradeCollaborationLinkLabel.TabStop = true;
            this.upgradeCollaborationLinkLabel.Text = "Upgrade to LiveProject Collaboration now!";
            this.upgradeCollaborationLinkLabel.Visible = false;
            this.upgradeCollaborationLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.upgradeCollaborationLinkLabel_LinkClicked);
            // 
            // loginLinkLabel
            // 
            this.loginLinkLabel.AutoSize = true;
            this.loginLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.loginLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 22);
            this.loginLinkLabel.Location = new System.Drawing.Point(20, 124);
            this.loginLinkLabel.Name = "loginLinkLabel";
            this.loginLinkLabel.Size = new System.Drawing.Size(113, 13);
            this.loginLinkLabel.TabIndex = 22;
            this.loginLinkLabel.TabStop = true;
            this.loginLinkLabel.Text = "Login to your account.";
            this.loginLinkLabel.Visible = false;
            this.loginLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.loginLinkLabel_LinkClicked);
            // 
            // collaborationTrialLinkLabel
            // 
            this.collaborationTrialLinkLabel.AutoSize = true;
            this.collaborationTrialLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.collaborationTrialLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 73);
            this.collaborationTrialLinkLabel.Location = new System.Drawing.Point(20, 147);
            this.collaborationTrialLinkLabel.Name = "collaborationTrialLinkLabel";
            this.collaborationTrialLinkLabel.Size = new System.Drawing.Size(322, 13);
            this.collaborationTrialLinkLabel.TabIndex = 21;
            this.collaborationTrialLinkLabel.TabStop = true;
            this.collaborationTrialLinkLabel.Text = "Sign up for our 7-day, fully functional Collaboration trial for 10 users.";
            this.collaborationTrialLinkLabel.Visible = false;
            this.collaborationTrialLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.collaborationTrialLinkLabel_LinkClicked);
            // 
            // collaborateSuggestionsLabel
            // 
            this.collaborateSuggestionsLabel.AutoSize = true;
            this.collaborateSuggestionsLabel.BackColor = System.Drawing.Color.Transparent;
            this.collaborateSuggestionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.collaborateSuggestionsLabel.ForeColor = System.Drawing.Color.Black;
            this.collaborateSuggestionsLabel.Location = new System.Drawing.Point(20, 42);
            this.collaborateSuggestionsLabel.Name = "collaborateSuggestionsLabel";
            this.collaborateSuggestionsLabel.Size = new System.Drawing.Size(532, 54);
            this.collaborateSuggestionsLabel.TabIndex = 20;
            this.collaborateSuggestionsLabel.Text = "#LIVEPROJECTTYPE# doesn\'t support collaborating on projects.\r\n\r\nTo start making" +
                                                    " changes to projects and collaborating with your team members:\r\n";
            this.collaborateSuggestionsLabel.Visible = false;
            // 
            // collaborateExplorerLabel
            // 
            this.collaborateExplorerLabel.AutoSize = true;
            this.collaborateExplorerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.collaborateExplorerLabel.ForeColor = System.Drawing.Color.Black;
            this.collaborateExplorerLabel.Location = new System.Drawing.Point(20, 42);
            this.collaborateExplorerLabel.Name = "collaborateExplorerLabel";
            this.collaborateExplorerLabel.Size = new System.Drawing.Size(524, 54);
            this.collaborateExplorerLabel.TabIndex = 19;
            this.collaborateExplorerLabel.Text = "#LIVEPROJECTTYPE# doesn\'t support sharing files on the LiveProject Server.\r\n\r\nTo" +
                                                " start sharing files and collaborating with your team members:";
            this.collaborateExplorerLabel.Visible = false;
            // 
            // upgradeButton
            // 
            this.upgradeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.upgradeButton.Location = new System.Drawing.Point(95, 210);
            this.upgradeButton.Name = "upgradeButton";
            this.upgradeButton.Size = new System.Drawing.Size(431, 23);
            this.upgradeButton.TabIndex = 18;
            this.upgradeButton.Text = "Upgrade to Premium Viewer now!";
            this.upgradeButton.UseVisualStyleBackColor = true;
            this.upgradeButton.Visible = false;
            this.upgradeButton.Click += new System.EventHandler(this.upgradeButton_Click);
            // 
            // requestTrialButton
            // 
            this.requestTrialButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.requestTrialButton.Location = new System.Drawing.Point(313, 239);
            this.requestTrialButton.Name = "requestTrialButton";
            this.requestTrialButton.Size = new System.Drawing.Size(212, 23);
            this.requestTrialButton.TabIndex = 16;
            this.requestTrialButton.Text = "Start 7-day Premium Viewer Trial";
            this.requestTrialButton.UseVisualStyleBackColor = true;
            this.requestTrialButton.Visible = false;
            this.requestTrialButton.Click += new System.EventHandler(this.requestTrialButton_Click);
            // 
            // compareButton
            // 
            this.compareButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.compareButton.Location = new System.Drawing.Point(95, 239);
            this.compareButton.Name = "compareButton";
            this.compareButton.Size = new System.Drawing.Size(212, 23);
            this.compareButton.TabIndex = 15;
            this.compareButton.Text = "Compare LiveProject Versions";
            this.compareButton.UseVisualStyleBackColor = true;
            this.compareButton.Visible = false;
            this.compareButton.Click += new System.EventHandler(this.compareButton_Click);
            // 
            // UpgradePromptPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel);
            this.MinimumSize = new System.Drawing.Size(620, 310);
            this.Name = "UpgradePromptPanel";
            this.Size = new System.Drawing.Size(620, 310);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private IContainer components;
        private LinkLabel compareLinkLabel;
        private LinkLabel upgradeLinkLabel;
        private LinkLabel requestEvalLicenseLinkLabel;
        private Panel panel;
        private Button requestTrialButton;
        private Button compareButton;
        private LinkLabel upgradeLinkLabel2;
        private Button upgradeButton;
        private Label collaborateExplorerLabel;
        private Label collaborateSuggestionsLabel;
        private LinkLabel upgradeCollaborationLinkLabel;
        private LinkLabel loginLinkLabel;
        private LinkLabel collaborationTrialLinkLabel;
        private UpgradeMode mode;
        private String feature;
        /// <summary>
        /// Designer templates captured in the constructor, still holding the #LIVEPROJECTTYPE#
        /// placeholder.
        /// </summary>
        private String originalCollaborateSuggestionsLabelText;
        private String originalCollaborateExplorerLabelText;
    }
}
