using System;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Shown by Failsafe when the last start did not complete: start normally again, or start with
    /// the stored organizers and viewers left out (reset).
    /// </summary>
    public class FailsafeDialog : Form
    {
        private Label messageLabel;
        private Button normalButton;
        private Button resetButton;

        private bool startNormal = false;
        private bool startReset = false;

        public FailsafeDialog()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            this.Text = strings.ApplicationName;
        }

        public bool StartNormal()
        {
            return startNormal;
        }

        public bool StartReset()
        {
            return startReset;
        }

        private void normalButton_Click(object sender, EventArgs e)
        {
            startNormal = true;
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            startReset = true;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.normalButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(360, 70);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "LiveProject did not start completely the last time." +
                "\r\n\r\nYou can start normally, or start without your saved viewers, " +
                "e-mail, Bugzilla and project settings (they are replaced by the defaults).";
            // 
            // normalButton
            // 
            this.normalButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.normalButton.Location = new System.Drawing.Point(152, 90);
            this.normalButton.Name = "normalButton";
            this.normalButton.Size = new System.Drawing.Size(105, 23);
            this.normalButton.TabIndex = 1;
            this.normalButton.Text = "Start normally";
            this.normalButton.UseVisualStyleBackColor = true;
            this.normalButton.Click += new System.EventHandler(this.normalButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.resetButton.Location = new System.Drawing.Point(267, 90);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(105, 23);
            this.resetButton.TabIndex = 2;
            this.resetButton.Text = "Start with reset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // FailsafeDialog
            // 
            this.AcceptButton = this.normalButton;
            this.ClientSize = new System.Drawing.Size(384, 125);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.normalButton);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FailsafeDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
