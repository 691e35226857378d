namespace DashBoard
{
    partial class AlarmOptionsControl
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
            this.transactionAlarmGroupBox = new System.Windows.Forms.GroupBox();
            this.showSuggestionSentNoteCheckBox = new System.Windows.Forms.CheckBox();
            this.showPendingChangesIconCheckBox = new System.Windows.Forms.CheckBox();
            this.transactionsMinutesLabel = new System.Windows.Forms.Label();
            this.showTransactionAlertCheckBox = new System.Windows.Forms.CheckBox();
            this.transactionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.transactionAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.filegroupBox = new System.Windows.Forms.GroupBox();
            this.clearIgnoredLabel = new System.Windows.Forms.Label();
            this.clearIgnoredButton = new System.Windows.Forms.Button();
            this.daysLabel = new System.Windows.Forms.Label();
            this.checkEveryXDaysNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.checkChangesEveryCheckBox = new System.Windows.Forms.CheckBox();
            this.checkChangesOnlyAtStartupCheckBox = new System.Windows.Forms.CheckBox();
            this.showLocalChangeAlertCheckBox = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.transactionAlarmGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transactionNumericUpDown)).BeginInit();
            this.filegroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEveryXDaysNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // transactionAlarmGroupBox
            // 
            this.transactionAlarmGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transactionAlarmGroupBox.Controls.Add(this.showSuggestionSentNoteCheckBox);
            this.transactionAlarmGroupBox.Controls.Add(this.showPendingChangesIconCheckBox);
            this.transactionAlarmGroupBox.Controls.Add(this.transactionsMinutesLabel);
            this.transactionAlarmGroupBox.Controls.Add(this.showTransactionAlertCheckBox);
            this.transactionAlarmGroupBox.Controls.Add(this.transactionNumericUpDown);
            this.transactionAlarmGroupBox.Controls.Add(this.transactionAlarmCheckBox);
            this.transactionAlarmGroupBox.DataBindings.Add(new System.Windows.Forms.Binding("Visible", global::DashBoard.Properties.Settings.Default, "ProjectFeaturesEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.transactionAlarmGroupBox.Location = new System.Drawing.Point(3, 3);
            this.transactionAlarmGroupBox.MinimumSize = new System.Drawing.Size(368, 71);
            this.transactionAlarmGroupBox.Name = "transactionAlarmGroupBox";
            this.transactionAlarmGroupBox.Size = new System.Drawing.Size(385, 117);
            this.transactionAlarmGroupBox.TabIndex = 0;
            this.transactionAlarmGroupBox.TabStop = false;
            this.transactionAlarmGroupBox.Text = "Project suggestions alarm";
            this.transactionAlarmGroupBox.Visible = global::DashBoard.Properties.Settings.Default.ProjectFeaturesEnabled;
            // 
            // showSuggestionSentNoteCheckBox
            // 
            this.showSuggestionSentNoteCheckBox.AutoSize = true;
            this.showSuggestionSentNoteCheckBox.Location = new System.Drawing.Point(6, 88);
            this.showSuggestionSentNoteCheckBox.Name = "showSuggestionSentNoteCheckBox";
            this.showSuggestionSentNoteCheckBox.Size = new System.Drawing.Size(341, 17);
            this.showSuggestionSentNoteCheckBox.TabIndex = 11;
            this.showSuggestionSentNoteCheckBox.Text = "Show a confirmation message when suggestions sent successfully.";
            this.showSuggestionSentNoteCheckBox.UseVisualStyleBackColor = true;
            this.showSuggestionSentNoteCheckBox.CheckedChanged += new System.EventHandler(this.showSuggestionSentNoteCheckBox_CheckedChanged);
            // 
            // showPendingChangesIconCheckBox
            // 
            this.showPendingChangesIconCheckBox.AutoSize = true;
            this.showPendingChangesIconCheckBox.Location = new System.Drawing.Point(6, 65);
            this.showPendingChangesIconCheckBox.Name = "showPendingChangesIconCheckBox";
            this.showPendingChangesIconCheckBox.Size = new System.Drawing.Size(231, 17);
            this.showPendingChangesIconCheckBox.TabIndex = 10;
            this.showPendingChangesIconCheckBox.Text = "Show pending suggestions system tray icon";
            this.showPendingChangesIconCheckBox.UseVisualStyleBackColor = true;
            this.showPendingChangesIconCheckBox.CheckedChanged += new System.EventHandler(this.showPendingChangesIconCheckBox_CheckedChanged);
            // 
            // transactionsMinutesLabel
            // 
            this.transactionsMinutesLabel.AutoSize = true;
            this.transactionsMinutesLabel.Location = new System.Drawing.Point(255, 20);
            this.transactionsMinutesLabel.Name = "transactionsMinutesLabel";
            this.transactionsMinutesLabel.Size = new System.Drawing.Size(43, 13);
            this.transactionsMinutesLabel.TabIndex = 9;
            this.transactionsMinutesLabel.Text = "minutes";
            // 
            // showTransactionAlertCheckBox
            // 
            this.showTransactionAlertCheckBox.AutoSize = true;
            this.showTransactionAlertCheckBox.Location = new System.Drawing.Point(6, 42);
            this.showTransactionAlertCheckBox.Name = "showTransactionAlertCheckBox";
            this.showTransactionAlertCheckBox.Size = new System.Drawing.Size(247, 17);
            this.showTransactionAlertCheckBox.TabIndex = 8;
            this.showTransactionAlertCheckBox.Text = "Show an alert when there are new suggestions";
            this.showTransactionAlertCheckBox.UseVisualStyleBackColor = true;
            this.showTransactionAlertCheckBox.CheckedChanged += new System.EventHandler(this.showTransactionAlertCheckBox_CheckedChanged);
            // 
            // transactionNumericUpDown
            // 
            this.transactionNumericUpDown.Location = new System.Drawing.Point(195, 18);
            this.transactionNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.transactionNumericUpDown.Name = "transactionNumericUpDown";
            this.transactionNumericUpDown.Size = new System.Drawing.Size(54, 20);
            this.transactionNumericUpDown.TabIndex = 7;
            this.transactionNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.transactionNumericUpDown.ValueChanged += new System.EventHandler(this.transactionNumericUpDown_ValueChanged);
            // 
            // transactionAlarmCheckBox
            // 
            this.transactionAlarmCheckBox.AutoSize = true;
            this.transactionAlarmCheckBox.Location = new System.Drawing.Point(6, 19);
            this.transactionAlarmCheckBox.Name = "transactionAlarmCheckBox";
            this.transactionAlarmCheckBox.Size = new System.Drawing.Size(183, 17);
            this.transactionAlarmCheckBox.TabIndex = 6;
            this.transactionAlarmCheckBox.Text = "Check for new suggestions every";
            this.transactionAlarmCheckBox.UseVisualStyleBackColor = true;
            this.transactionAlarmCheckBox.CheckedChanged += new System.EventHandler(this.transactionAlarmCheckBox_CheckedChanged);
            // 
            // filegroupBox
            // 
            this.filegroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filegroupBox.Controls.Add(this.clearIgnoredLabel);
            this.filegroupBox.Controls.Add(this.clearIgnoredButton);
            this.filegroupBox.Controls.Add(this.daysLabel);
            this.filegroupBox.Controls.Add(this.checkEveryXDaysNumericUpDown);
            this.filegroupBox.Controls.Add(this.checkChangesEveryCheckBox);
            this.filegroupBox.Controls.Add(this.checkChangesOnlyAtStartupCheckBox);
            this.filegroupBox.Controls.Add(this.showLocalChangeAlertCheckBox);
            this.filegroupBox.DataBindings.Add(new System.Windows.Forms.Binding("Visible", global::DashBoard.Properties.Settings.Default, "ServerFeaturesEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.filegroupBox.Location = new System.Drawing.Point(3, 126);
            this.filegroupBox.MinimumSize = new System.Drawing.Size(368, 119);
            this.filegroupBox.Name = "filegroupBox";
            this.filegroupBox.Size = new System.Drawing.Size(385, 119);
            this.filegroupBox.TabIndex = 1;
            this.filegroupBox.TabStop = false;
            this.filegroupBox.Text = "Local file change alarm";
            this.filegroupBox.Visible = global::DashBoard.Properties.Settings.Default.ServerFeaturesEnabled;
            // 
            // clearIgnoredLabel
            // 
            this.clearIgnoredLabel.AutoSize = true;
            this.clearIgnoredLabel.Location = new System.Drawing.Point(6, 93);
            this.clearIgnoredLabel.Name = "clearIgnoredLabel";
            this.clearIgnoredLabel.Size = new System.Drawing.Size(106, 13);
            this.clearIgnoredLabel.TabIndex = 6;
            this.clearIgnoredLabel.Text = "Clear all ignored files:";
            // 
            // clearIgnoredButton
            // 
            this.clearIgnoredButton.Location = new System.Drawing.Point(118, 89);
            this.clearIgnoredButton.Name = "clearIgnoredButton";
            this.clearIgnoredButton.Size = new System.Drawing.Size(59, 21);
            this.clearIgnoredButton.TabIndex = 5;
            this.clearIgnoredButton.Text = "Clear";
            this.clearIgnoredButton.UseVisualStyleBackColor = true;
            this.clearIgnoredButton.Click += new System.EventHandler(this.clearIgnoredButton_Click);
            // 
            // daysLabel
            // 
            this.daysLabel.AutoSize = true;
            this.daysLabel.Location = new System.Drawing.Point(295, 66);
            this.daysLabel.Name = "daysLabel";
            this.daysLabel.Size = new System.Drawing.Size(29, 13);
            this.daysLabel.TabIndex = 4;
            this.daysLabel.Text = "days";
            // 
            // checkEveryXDaysNumericUpDown
            // 
            this.checkEveryXDaysNumericUpDown.Location = new System.Drawing.Point(240, 64);
            this.checkEveryXDaysNumericUpDown.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.checkEveryXDaysNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.checkEveryXDaysNumericUpDown.Name = "checkEveryXDaysNumericUpDown";
            this.checkEveryXDaysNumericUpDown.Size = new System.Drawing.Size(49, 20);
            this.checkEveryXDaysNumericUpDown.TabIndex = 3;
            this.checkEveryXDaysNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.checkEveryXDaysNumericUpDown.ValueChanged += new System.EventHandler(this.checkEveryXDaysNumericUpDown_ValueChanged);
            // 
            // checkChangesEveryCheckBox
            // 
            this.checkChangesEveryCheckBox.AutoSize = true;
            this.checkChangesEveryCheckBox.Location = new System.Drawing.Point(6, 65);
            this.checkChangesEveryCheckBox.Name = "checkChangesEveryCheckBox";
            this.checkChangesEveryCheckBox.Size = new System.Drawing.Size(228, 17);
            this.checkChangesEveryCheckBox.TabIndex = 2;
            this.checkChangesEveryCheckBox.Text = "Only check for file changes changes every";
            this.checkChangesEveryCheckBox.UseVisualStyleBackColor = true;
            this.checkChangesEveryCheckBox.CheckedChanged += new System.EventHandler(this.checkChangesEveryCheckBox_CheckedChanged);
            // 
            // checkChangesOnlyAtStartupCheckBox
            // 
            this.checkChangesOnlyAtStartupCheckBox.AutoSize = true;
            this.checkChangesOnlyAtStartupCheckBox.Location = new System.Drawing.Point(6, 42);
            this.checkChangesOnlyAtStartupCheckBox.Name = "checkChangesOnlyAtStartupCheckBox";
            this.checkChangesOnlyAtStartupCheckBox.Size = new System.Drawing.Size(221, 17);
            this.checkChangesOnlyAtStartupCheckBox.TabIndex = 1;
            this.checkChangesOnlyAtStartupCheckBox.Text = "Check for local file change only at startup";
            this.checkChangesOnlyAtStartupCheckBox.UseVisualStyleBackColor = true;
            this.checkChangesOnlyAtStartupCheckBox.CheckedChanged += new System.EventHandler(this.checkChangesOnlyAtStartupCheckBox_CheckedChanged);
            // 
            // showLocalChangeAlertCheckBox
            // 
            this.showLocalChangeAlertCheckBox.AutoSize = true;
            this.showLocalChangeAlertCheckBox.Location = new System.Drawing.Point(6, 19);
            this.showLocalChangeAlertCheckBox.Name = "showLocalChangeAlertCheckBox";
            this.showLocalChangeAlertCheckBox.Size = new System.Drawing.Size(205, 17);
            this.showLocalChangeAlertCheckBox.TabIndex = 0;
            this.showLocalChangeAlertCheckBox.Text = "Show an alert when local file changes";
            this.showLocalChangeAlertCheckBox.UseVisualStyleBackColor = true;
            this.showLocalChangeAlertCheckBox.CheckedChanged += new System.EventHandler(this.showLocalChangeAlertCheckBox_CheckedChanged);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = @".//Resources//DashboardHelpfile.chm";
            // 
            // AlarmOptionsControl
            // 
            this.Controls.Add(this.filegroupBox);
            this.Controls.Add(this.transactionAlarmGroupBox);
            this.Name = "AlarmOptionsControl";
            this.Size = new System.Drawing.Size(391, 253);
            this.transactionAlarmGroupBox.ResumeLayout(false);
            this.transactionAlarmGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transactionNumericUpDown)).EndInit();
            this.filegroupBox.ResumeLayout(false);
            this.filegroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEveryXDaysNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox transactionAlarmGroupBox;
        private System.Windows.Forms.CheckBox transactionAlarmCheckBox;
        private System.Windows.Forms.NumericUpDown transactionNumericUpDown;
        private System.Windows.Forms.CheckBox showTransactionAlertCheckBox;
        private System.Windows.Forms.Label transactionsMinutesLabel;
        private System.Windows.Forms.GroupBox filegroupBox;
        private System.Windows.Forms.CheckBox showLocalChangeAlertCheckBox;
        private System.Windows.Forms.CheckBox checkChangesOnlyAtStartupCheckBox;
        private System.Windows.Forms.CheckBox checkChangesEveryCheckBox;
        private System.Windows.Forms.Label daysLabel;
        private System.Windows.Forms.NumericUpDown checkEveryXDaysNumericUpDown;
        private System.Windows.Forms.Label clearIgnoredLabel;
        private System.Windows.Forms.Button clearIgnoredButton;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.CheckBox showPendingChangesIconCheckBox;
        private System.Windows.Forms.CheckBox showSuggestionSentNoteCheckBox; 
    }
}
