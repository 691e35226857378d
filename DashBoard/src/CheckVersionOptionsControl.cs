using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Diagnostics;
using ObraRo;
using MelnoTia.LiveProject.Localization;
using System.Resources;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    public class CheckVersionOptionsControl : SetupBaseControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox NewGroupBox;
        private System.Windows.Forms.Label NewUpdatingLabel;
        private System.Windows.Forms.Button NewUpdateNowButton;
        private System.Windows.Forms.Label NewVersionFoundLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button CheckForUpdatesButton;
        private System.Windows.Forms.Label CurrentVersionLabel;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.CheckBox doNotCheckForUpdatesCheckBox;

        #region Initialization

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
            this.NewGroupBox = new System.Windows.Forms.GroupBox();
            this.NewUpdatingLabel = new System.Windows.Forms.Label();
            this.NewUpdateNowButton = new System.Windows.Forms.Button();
            this.NewVersionFoundLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CheckForUpdatesButton = new System.Windows.Forms.Button();
            this.CurrentVersionLabel = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.doNotCheckForUpdatesCheckBox = new System.Windows.Forms.CheckBox();
            this.NewGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // NewGroupBox
            // 
            this.NewGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.NewGroupBox.Controls.Add(this.NewUpdatingLabel);
            this.NewGroupBox.Controls.Add(this.NewUpdateNowButton);
            this.NewGroupBox.Controls.Add(this.NewVersionFoundLabel);
            this.NewGroupBox.Location = new System.Drawing.Point(3, 143);
            this.NewGroupBox.Name = "NewGroupBox";
            this.NewGroupBox.Size = new System.Drawing.Size(345, 110);
            this.NewGroupBox.TabIndex = 4;
            this.NewGroupBox.TabStop = false;
            this.NewGroupBox.Text = "New Version";
            this.NewGroupBox.Visible = false;
            // 
            // NewUpdatingLabel
            // 
            this.NewUpdatingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NewUpdatingLabel.AutoSize = true;
            this.NewUpdatingLabel.Location = new System.Drawing.Point(7, 81);
            this.NewUpdatingLabel.Name = "NewUpdatingLabel";
            this.NewUpdatingLabel.Size = new System.Drawing.Size(118, 13);
            this.NewUpdatingLabel.TabIndex = 2;
            this.NewUpdatingLabel.Text = "Updating, please wait...";
            this.NewUpdatingLabel.Visible = false;
            // 
            // NewUpdateNowButton
            // 
            this.NewUpdateNowButton.Location = new System.Drawing.Point(101, 46);
            this.NewUpdateNowButton.Name = "NewUpdateNowButton";
            this.NewUpdateNowButton.Size = new System.Drawing.Size(142, 25);
            this.NewUpdateNowButton.TabIndex = 2;
            this.NewUpdateNowButton.Text = "Update now!";
            this.NewUpdateNowButton.Visible = false;
            this.NewUpdateNowButton.Click += new System.EventHandler(this.UpdateNowButton_Click);
            // 
            // NewVersionFoundLabel
            // 
            this.NewVersionFoundLabel.AutoSize = true;
            this.NewVersionFoundLabel.Location = new System.Drawing.Point(7, 20);
            this.NewVersionFoundLabel.Name = "NewVersionFoundLabel";
            this.NewVersionFoundLabel.Size = new System.Drawing.Size(150, 13);
            this.NewVersionFoundLabel.TabIndex = 0;
            this.NewVersionFoundLabel.Text = "New version found: #version#";
            this.NewVersionFoundLabel.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.CheckForUpdatesButton);
            this.groupBox1.Controls.Add(this.CurrentVersionLabel);
            this.groupBox1.Location = new System.Drawing.Point(3, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(345, 100);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Current version";
            // 
            // CheckForUpdatesButton
            // 
            this.CheckForUpdatesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CheckForUpdatesButton.Location = new System.Drawing.Point(101, 71);
            this.CheckForUpdatesButton.Name = "CheckForUpdatesButton";
            this.CheckForUpdatesButton.Size = new System.Drawing.Size(142, 23);
            this.CheckForUpdatesButton.TabIndex = 1;
            this.CheckForUpdatesButton.Text = "Check for Updates";
            this.CheckForUpdatesButton.Click += new System.EventHandler(this.CheckForUpdatesButton_Click);
            // 
            // CurrentVersionLabel
            // 
            this.CurrentVersionLabel.AutoSize = true;
            this.CurrentVersionLabel.Location = new System.Drawing.Point(6, 16);
            this.CurrentVersionLabel.Name = "CurrentVersionLabel";
            this.CurrentVersionLabel.Size = new System.Drawing.Size(297, 39);
            this.CurrentVersionLabel.TabIndex = 0;
            this.CurrentVersionLabel.Text = "To check for updates, you must be connected to the internet.\r\n\r\nCurrent Version of" +
                " LiveProject: #version#";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // doNotCheckForUpdatesCheckBox
            // 
            this.doNotCheckForUpdatesCheckBox.AutoSize = true;
            this.doNotCheckForUpdatesCheckBox.Location = new System.Drawing.Point(12, 14);
            this.doNotCheckForUpdatesCheckBox.Name = "doNotCheckForUpdatesCheckBox";
            this.doNotCheckForUpdatesCheckBox.Size = new System.Drawing.Size(217, 17);
            this.doNotCheckForUpdatesCheckBox.TabIndex = 0;
            this.doNotCheckForUpdatesCheckBox.Text = "Do not check for updates during startup.";
            this.doNotCheckForUpdatesCheckBox.UseVisualStyleBackColor = true;
            this.doNotCheckForUpdatesCheckBox.CheckedChanged += new System.EventHandler(this.doNotCheckForUpdatesCheckBox_CheckedChanged);
            // 
            // CheckVersionOptionsControl
            // 
            this.Controls.Add(this.doNotCheckForUpdatesCheckBox);
            this.Controls.Add(this.NewGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Name = "CheckVersionOptionsControl";
            this.Size = new System.Drawing.Size(351, 265);
            this.NewGroupBox.ResumeLayout(false);
            this.NewGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public CheckVersionOptionsControl()
        {
            InitializeComponent();

            this.helpProvider1.SetHelpKeyword(this, "OptionUpdates.htm");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            if (!LicenseController.CheckUpdateStatus())
            {
                this.CheckForUpdatesButton.Enabled = false;
            }

            #region Update the version label

            try
            {
                this.CurrentVersionLabel.Text = this.CurrentVersionLabel.Text.Replace("#version#", CommonFunctions.AssemblyVersion);
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            #endregion


            if (Properties.Settings.Default.DoNotCheckForUpdates)
                doNotCheckForUpdatesCheckBox.Checked = true;
            else
                doNotCheckForUpdatesCheckBox.Checked = false;
        }

        protected override void OnApplyChangesEvent()
        {
            Properties.Settings.Default.DoNotCheckForUpdates = doNotCheckForUpdatesCheckBox.Checked;
            base.OnApplyChangesEvent();
        }

        #endregion

        private void doNotCheckForUpdatesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        [Conditional("DEBUG")]
        private void ShowDebugMessagebox(Exception e)
        {
#if DEBUG
            MessageBoxPlus.Show(e.Message);
#endif
        }
        #region Version management

        private void CheckForUpdatesButton_Click(object sender, EventArgs e)
        {
            try
            {
                string version = string.Empty;
                if (LiveProjectUpdate.IsNewVersionAvailable(ref version))
                {
                    this.NewVersionFoundLabel.Text = "New version found: " + version;
                    this.NewUpdateNowButton.Visible = true;
                }
                else
                {
                    this.NewVersionFoundLabel.Text = "You have the latest version !";
                    this.NewUpdateNowButton.Visible = false;
                }
                this.Refresh();
            }
            catch (Exception exception)
            {
                Logging.Log(exception);
                Logging.Log(exception.InnerException);
                NewVersionFoundLabel.Text = "There was an error, please try again later!";
            }
            NewGroupBox.Visible = true;
            this.NewVersionFoundLabel.Visible = true;
        }

        private void UpdateNowButton_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessServices.LaunchProcessInSeperateThread(DashBoard.Properties.Settings.Default.LiveProjectMSIDownload);

                if (MessageBoxPlus.Show(this,
                    "You must exit LiveProject before installing the new version.\nPress OK to exit LiveProject now.",
                    "Exit?",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Asterisk) == DialogResult.OK)

                {
                    CommonFunctions.ApplicationExit();
                }
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
                NewUpdatingLabel.Text = "Sorry, failed to update. Please try again later.";
                NewUpdateNowButton.Enabled = false;
            }
        }
        #endregion
    }
}
