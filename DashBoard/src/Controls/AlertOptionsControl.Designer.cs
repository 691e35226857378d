namespace DashBoard.Controls
{
    partial class AlertOptionsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.durationGroupBox = new System.Windows.Forms.GroupBox();
            this.alertSoundCheckBox = new System.Windows.Forms.CheckBox();
            this.transparencyLabel = new System.Windows.Forms.Label();
            this.maxTransparencyLabel = new System.Windows.Forms.Label();
            this.durationLabel = new System.Windows.Forms.Label();
            this.minTransparencyLabel = new System.Windows.Forms.Label();
            this.maxDurationLabel = new System.Windows.Forms.Label();
            this.minDurationLabel = new System.Windows.Forms.Label();
            this.OpacityTrackbar = new System.Windows.Forms.TrackBar();
            this.durationTrackBar = new System.Windows.Forms.TrackBar();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.durationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OpacityTrackbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // durationGroupBox
            // 
            this.durationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.durationGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.durationGroupBox.Controls.Add(this.alertSoundCheckBox);
            this.durationGroupBox.Controls.Add(this.transparencyLabel);
            this.durationGroupBox.Controls.Add(this.maxTransparencyLabel);
            this.durationGroupBox.Controls.Add(this.durationLabel);
            this.durationGroupBox.Controls.Add(this.minTransparencyLabel);
            this.durationGroupBox.Controls.Add(this.maxDurationLabel);
            this.durationGroupBox.Controls.Add(this.minDurationLabel);
            this.durationGroupBox.Controls.Add(this.OpacityTrackbar);
            this.durationGroupBox.Controls.Add(this.durationTrackBar);
            this.durationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.durationGroupBox.Name = "durationGroupBox";
            this.durationGroupBox.Size = new System.Drawing.Size(270, 179);
            this.durationGroupBox.TabIndex = 0;
            this.durationGroupBox.TabStop = false;
            this.durationGroupBox.Text = "Alert Settings";
            // 
            // alertSoundCheckBox
            // 
            this.alertSoundCheckBox.AutoSize = true;
            this.alertSoundCheckBox.Location = new System.Drawing.Point(6, 150);
            this.alertSoundCheckBox.Name = "alertSoundCheckBox";
            this.alertSoundCheckBox.Size = new System.Drawing.Size(101, 17);
            this.alertSoundCheckBox.TabIndex = 1;
            this.alertSoundCheckBox.Text = "Play alert sound";
            this.alertSoundCheckBox.UseVisualStyleBackColor = true;
            this.alertSoundCheckBox.CheckedChanged += new System.EventHandler(this.alertSoundCheckBox_CheckedChanged);
            // 
            // transparencyLabel
            // 
            this.transparencyLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.transparencyLabel.AutoSize = true;
            this.transparencyLabel.Location = new System.Drawing.Point(89, 131);
            this.transparencyLabel.Name = "transparencyLabel";
            this.transparencyLabel.Size = new System.Drawing.Size(92, 13);
            this.transparencyLabel.TabIndex = 4;
            this.transparencyLabel.Text = "Alert transparency";
            this.transparencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // maxTransparencyLabel
            // 
            this.maxTransparencyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxTransparencyLabel.AutoSize = true;
            this.maxTransparencyLabel.Location = new System.Drawing.Point(231, 83);
            this.maxTransparencyLabel.Name = "maxTransparencyLabel";
            this.maxTransparencyLabel.Size = new System.Drawing.Size(33, 13);
            this.maxTransparencyLabel.TabIndex = 7;
            this.maxTransparencyLabel.Text = "100%";
            // 
            // durationLabel
            // 
            this.durationLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.durationLabel.AutoSize = true;
            this.durationLabel.Location = new System.Drawing.Point(75, 67);
            this.durationLabel.Name = "durationLabel";
            this.durationLabel.Size = new System.Drawing.Size(123, 13);
            this.durationLabel.TabIndex = 3;
            this.durationLabel.Text = "Alert duration in seconds";
            this.durationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // minTransparencyLabel
            // 
            this.minTransparencyLabel.AutoSize = true;
            this.minTransparencyLabel.Location = new System.Drawing.Point(6, 83);
            this.minTransparencyLabel.Name = "minTransparencyLabel";
            this.minTransparencyLabel.Size = new System.Drawing.Size(27, 13);
            this.minTransparencyLabel.TabIndex = 6;
            this.minTransparencyLabel.Text = "20%";
            // 
            // maxDurationLabel
            // 
            this.maxDurationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxDurationLabel.AutoSize = true;
            this.maxDurationLabel.Location = new System.Drawing.Point(241, 19);
            this.maxDurationLabel.Name = "maxDurationLabel";
            this.maxDurationLabel.Size = new System.Drawing.Size(19, 13);
            this.maxDurationLabel.TabIndex = 2;
            this.maxDurationLabel.Text = "20";
            this.maxDurationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // minDurationLabel
            // 
            this.minDurationLabel.AutoSize = true;
            this.minDurationLabel.Location = new System.Drawing.Point(12, 19);
            this.minDurationLabel.Name = "minDurationLabel";
            this.minDurationLabel.Size = new System.Drawing.Size(13, 13);
            this.minDurationLabel.TabIndex = 1;
            this.minDurationLabel.Text = "3";
            // 
            // OpacityTrackbar
            // 
            this.OpacityTrackbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OpacityTrackbar.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.OpacityTrackbar.Location = new System.Drawing.Point(6, 99);
            this.OpacityTrackbar.Maximum = 100;
            this.OpacityTrackbar.Minimum = 20;
            this.OpacityTrackbar.Name = "OpacityTrackbar";
            this.OpacityTrackbar.Size = new System.Drawing.Size(258, 45);
            this.OpacityTrackbar.TabIndex = 5;
            this.OpacityTrackbar.TickFrequency = 10;
            this.OpacityTrackbar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.OpacityTrackbar.Value = 100;
            this.OpacityTrackbar.ValueChanged += new System.EventHandler(this.OpacityTrackbar_ValueChanged);
            // 
            // durationTrackBar
            // 
            this.durationTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.durationTrackBar.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.durationTrackBar.Location = new System.Drawing.Point(6, 35);
            this.durationTrackBar.Maximum = 20;
            this.durationTrackBar.Minimum = 3;
            this.durationTrackBar.Name = "durationTrackBar";
            this.durationTrackBar.Size = new System.Drawing.Size(258, 45);
            this.durationTrackBar.TabIndex = 0;
            this.durationTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.durationTrackBar.Value = 3;
            this.durationTrackBar.ValueChanged += new System.EventHandler(this.durationTrackBar_ValueChanged);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // AlertOptionsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.durationGroupBox);
            this.Name = "AlertOptionsControl";
            this.Size = new System.Drawing.Size(276, 188);
            this.durationGroupBox.ResumeLayout(false);
            this.durationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OpacityTrackbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox durationGroupBox;
        private System.Windows.Forms.Label maxDurationLabel;
        private System.Windows.Forms.Label minDurationLabel;
        private System.Windows.Forms.TrackBar durationTrackBar;
        private System.Windows.Forms.Label durationLabel;
        private System.Windows.Forms.Label maxTransparencyLabel;
        private System.Windows.Forms.Label minTransparencyLabel;
        private System.Windows.Forms.TrackBar OpacityTrackbar;
        private System.Windows.Forms.Label transparencyLabel;
        private System.Windows.Forms.CheckBox alertSoundCheckBox;
        private System.Windows.Forms.HelpProvider helpProvider1;

    }
}
