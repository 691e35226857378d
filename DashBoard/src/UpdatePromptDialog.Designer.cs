using System;

namespace DashBoard
{
    public class UpdatePromptDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button releaseNotesButton;
        private System.Windows.Forms.TextBox updateTextBox;
        private System.Windows.Forms.CheckBox skipReleaseCheckBox;

        public string Prompt
        {
            set { updateTextBox.Text = value; }
        }

        public bool SkipRelease
        {
            get { return skipReleaseCheckBox.Checked; }
        }

        #region Windows Form Designer generated code

        public UpdatePromptDialog()
        {
            InitializeComponent();

            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.releaseNotesButton = new System.Windows.Forms.Button();
            this.updateTextBox = new System.Windows.Forms.TextBox();
            this.skipReleaseCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(241, 127);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "Update Now";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(347, 127);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Remind me later";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // releaseNotesButton
            // 
            this.releaseNotesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.releaseNotesButton.Location = new System.Drawing.Point(12, 127);
            this.releaseNotesButton.Name = "releaseNotesButton";
            this.releaseNotesButton.Size = new System.Drawing.Size(92, 23);
            this.releaseNotesButton.TabIndex = 2;
            this.releaseNotesButton.Text = "What\'s new?";
            this.releaseNotesButton.UseVisualStyleBackColor = true;
            this.releaseNotesButton.Click += new System.EventHandler(this.releaseNotesButton_Click);
            // 
            // updateTextBox
            // 
            this.updateTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.updateTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.updateTextBox.Location = new System.Drawing.Point(12, 11);
            this.updateTextBox.Multiline = true;
            this.updateTextBox.Name = "updateTextBox";
            this.updateTextBox.ReadOnly = true;
            this.updateTextBox.Size = new System.Drawing.Size(435, 87);
            this.updateTextBox.TabIndex = 3;
            this.updateTextBox.Text = "Information about the new release....";
            // 
            // skipReleaseCheckBox
            // 
            this.skipReleaseCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.skipReleaseCheckBox.AutoSize = true;
            this.skipReleaseCheckBox.Location = new System.Drawing.Point(12, 104);
            this.skipReleaseCheckBox.Name = "skipReleaseCheckBox";
            this.skipReleaseCheckBox.Size = new System.Drawing.Size(203, 17);
            this.skipReleaseCheckBox.TabIndex = 4;
            this.skipReleaseCheckBox.Text = "Don\'t remind about this release again.";
            this.skipReleaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // UpdatePromptDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(459, 162);
            this.Controls.Add(this.skipReleaseCheckBox);
            this.Controls.Add(this.updateTextBox);
            this.Controls.Add(this.releaseNotesButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdatePromptDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LiveProject Update Available";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void releaseNotesButton_Click(object sender, EventArgs e)
        {
            string sourceCode = String.Empty;
            if (!String.IsNullOrEmpty(Properties.Settings.Default.OriginalSourceOfLiveProject))
                sourceCode = "o_" + Properties.Settings.Default.OriginalSourceOfLiveProject;
            else
                sourceCode = "c_" + Properties.Settings.Default.CurrentSourceOfLiveProject;

            const string utmMedium = "utm_medium=dialog";
            const string utmCampaign = "utm_campaign=extras";
            ObraRo.ProcessServices.LaunchProcess(String.Format("{0}?showtopic=35&{1}&{2}&utm_source=LP_{3}", Properties.Settings.Default.ReleaseNotesURL, utmMedium, utmCampaign, sourceCode));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
