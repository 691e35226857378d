namespace DashBoard {
    partial class ProjectUpdaterDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectUpdaterDialog));
            this.nextButton = new System.Windows.Forms.Button();
            this.previousButton = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.cancelButton = new System.Windows.Forms.Button();
            this.doneButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.acceptCheckBox = new System.Windows.Forms.CheckBox();
            this.rejectCheckBox = new System.Windows.Forms.CheckBox();
            this.propertyLabel = new System.Windows.Forms.Label();
            this.valueTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.detailsCollapsibleGroupBox = new DashBoard.CollapsibleGroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.transactionCommentControl = new DashBoard.TransactionCommentControl();
            this.statusStripPlusControl1 = new MileMex.StatusStripPlusControl(this.components);
            this.windowStateManager1 = new MileMex.WindowStateManager(this.components);
            this.detailsCollapsibleGroupBox.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nextButton
            // 
            this.nextButton.Image = global::DashBoard.Properties.Resources.OutdentIcon;
            this.nextButton.Location = new System.Drawing.Point(155, 57);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(30, 23);
            this.nextButton.TabIndex = 2;
            this.toolTip1.SetToolTip(this.nextButton, "Next - Move to the next suggestion.");
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // previousButton
            // 
            this.previousButton.Enabled = false;
            this.previousButton.Image = global::DashBoard.Properties.Resources.IndentIcon;
            this.previousButton.Location = new System.Drawing.Point(191, 57);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(30, 23);
            this.previousButton.TabIndex = 3;
            this.toolTip1.SetToolTip(this.previousButton, "Previous - Move back to the previous suggestion.");
            this.previousButton.UseVisualStyleBackColor = true;
            this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(433, 57);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(60, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Close";
            this.toolTip1.SetToolTip(this.cancelButton, "End interactive review and return to Manage Project Suggestions.\r\n\r\nProject will" +
                    " not be saved.\r\n\r\nTo revert all changes, close the project plan without saving" +
                    " it from within MS Project.");
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // doneButton
            // 
            this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.doneButton.Location = new System.Drawing.Point(367, 57);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(60, 23);
            this.doneButton.TabIndex = 4;
            this.doneButton.Text = "Save";
            this.toolTip1.SetToolTip(this.doneButton, "Closes the dialog, saves the project and updates suggestion statuses (e.g. accept" +
                    "ed/rejected).");
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // acceptCheckBox
            // 
            this.acceptCheckBox.AutoSize = true;
            this.acceptCheckBox.Location = new System.Drawing.Point(12, 61);
            this.acceptCheckBox.Name = "acceptCheckBox";
            this.acceptCheckBox.Size = new System.Drawing.Size(60, 17);
            this.acceptCheckBox.TabIndex = 0;
            this.acceptCheckBox.Text = "Accept";
            this.toolTip1.SetToolTip(this.acceptCheckBox, "Checking the \'Accept\' checkbox will apply the suggested change\r\nto the task and " +
                    "marks the suggestion as accepted.\r\n\r\nTo clear the change, just uncheck the \'Acce" +
                    "pt\' checkbox.");
            this.acceptCheckBox.UseVisualStyleBackColor = true;
            this.acceptCheckBox.CheckedChanged += new System.EventHandler(this.acceptCheckBox_CheckedChanged);
            // 
            // rejectCheckBox
            // 
            this.rejectCheckBox.AutoSize = true;
            this.rejectCheckBox.Location = new System.Drawing.Point(78, 61);
            this.rejectCheckBox.Name = "rejectCheckBox";
            this.rejectCheckBox.Size = new System.Drawing.Size(57, 17);
            this.rejectCheckBox.TabIndex = 1;
            this.rejectCheckBox.Text = "Reject";
            this.toolTip1.SetToolTip(this.rejectCheckBox, resources.GetString("rejectCheckBox.ToolTip"));
            this.rejectCheckBox.UseVisualStyleBackColor = true;
            this.rejectCheckBox.CheckedChanged += new System.EventHandler(this.rejectCheckBox_CheckedChanged);
            // 
            // propertyLabel
            // 
            this.propertyLabel.AutoSize = true;
            this.propertyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propertyLabel.Location = new System.Drawing.Point(12, 34);
            this.propertyLabel.Margin = new System.Windows.Forms.Padding(3);
            this.propertyLabel.Name = "propertyLabel";
            this.propertyLabel.Size = new System.Drawing.Size(33, 13);
            this.propertyLabel.TabIndex = 18;
            this.propertyLabel.Text = "None";
            // 
            // valueTextBox
            // 
            this.valueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valueTextBox.Location = new System.Drawing.Point(58, 31);
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.ReadOnly = true;
            this.valueTextBox.Size = new System.Drawing.Size(435, 20);
            this.valueTextBox.TabIndex = 6;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(142, 13);
            this.descriptionLabel.TabIndex = 26;
            this.descriptionLabel.Text = "Change to task \'Task name\':";
            // 
            // detailsCollapsibleGroupBox
            // 
            this.detailsCollapsibleGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.detailsCollapsibleGroupBox.Controls.Add(this.splitContainer1);
            this.detailsCollapsibleGroupBox.FullHeight = 274;
            this.detailsCollapsibleGroupBox.FullWidth = 505;
            this.detailsCollapsibleGroupBox.IsCollapsed = false;
            this.detailsCollapsibleGroupBox.Location = new System.Drawing.Point(0, 86);
            this.detailsCollapsibleGroupBox.Name = "detailsCollapsibleGroupBox";
            this.detailsCollapsibleGroupBox.Size = new System.Drawing.Size(505, 274);
            this.detailsCollapsibleGroupBox.TabIndex = 7;
            this.detailsCollapsibleGroupBox.TabStop = false;
            this.detailsCollapsibleGroupBox.Text = "Suggestion Details";
            this.detailsCollapsibleGroupBox.CollapseEvent += new DashBoard.CollapsibleGroupBox.CollapseEventHandler(this.detailsCollapsibleGroupBox_CollapseEvent);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Location = new System.Drawing.Point(6, 19);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.transactionCommentControl);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new System.Drawing.Size(493, 249);
            this.splitContainer1.SplitterDistance = 84;
            this.splitContainer1.TabIndex = 29;
            // 
            // transactionCommentControl
            // 
            this.transactionCommentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.transactionCommentControl.Location = new System.Drawing.Point(0, 0);
            this.transactionCommentControl.Name = "transactionCommentControl";
            this.transactionCommentControl.NewComment = "";
            this.transactionCommentControl.Size = new System.Drawing.Size(491, 159);
            this.transactionCommentControl.TabIndex = 0;
            // 
            // statusStripPlusControl1
            // 
            this.statusStripPlusControl1.Location = new System.Drawing.Point(0, 363);
            this.statusStripPlusControl1.Name = "statusStripPlusControl1";
            this.statusStripPlusControl1.Size = new System.Drawing.Size(505, 22);
            this.statusStripPlusControl1.TabIndex = 25;
            this.statusStripPlusControl1.Text = "statusStripPlusControl1";
            // 
            // ProjectUpdaterDialog
            // 
            this.windowStateManager1.StoreMinimizedState = false;
            this.ClientSize = new System.Drawing.Size(505, 385);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.rejectCheckBox);
            this.Controls.Add(this.acceptCheckBox);
            this.Controls.Add(this.valueTextBox);
            this.Controls.Add(this.detailsCollapsibleGroupBox);
            this.Controls.Add(this.doneButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.statusStripPlusControl1);
            this.Controls.Add(this.propertyLabel);
            this.Controls.Add(this.previousButton);
            this.Controls.Add(this.nextButton);
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(460, 130);
            this.Name = "ProjectUpdaterDialog";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "LiveProject - Project Updater";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.TransactionAcceptDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransactionAcceptDialog_FormClosing);
            this.detailsCollapsibleGroupBox.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button previousButton;
        private MileMex.StatusStripPlusControl statusStripPlusControl1;
        private MileMex.WindowStateManager windowStateManager1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button doneButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private CollapsibleGroupBox detailsCollapsibleGroupBox;
        private System.Windows.Forms.Label propertyLabel;
        private System.Windows.Forms.TextBox valueTextBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private TransactionCommentControl transactionCommentControl;
        private System.Windows.Forms.CheckBox acceptCheckBox;
        private System.Windows.Forms.CheckBox rejectCheckBox;
        private System.Windows.Forms.Label descriptionLabel;

    }
}
