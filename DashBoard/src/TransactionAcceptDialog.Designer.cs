namespace DashBoard
{
    partial class TransactionAcceptDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.taskNameLabel = new System.Windows.Forms.Label();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.doneButton = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.transactionCommentControl = new DashBoard.TransactionCommentControl();
            this.clearAllButton = new System.Windows.Forms.Button();
            this.taskLabel = new System.Windows.Forms.Label();
            this.acceptAllButton = new System.Windows.Forms.Button();
            this.rejectAllButton = new System.Windows.Forms.Button();
            this.fromLabel = new System.Windows.Forms.Label();
            this.fromNameLabel = new System.Windows.Forms.Label();
            this.sentLabel = new System.Windows.Forms.Label();
            this.sentDateTimeLabel = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.statusStripPlusControl1 = new MileMex.StatusStripPlusControl(this.components);
            this.windowStateManager1 = new MileMex.WindowStateManager(this.components);
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // taskNameLabel
            // 
            this.taskNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.taskNameLabel.AutoEllipsis = true;
            this.taskNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.taskNameLabel.Location = new System.Drawing.Point(78, 6);
            this.taskNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.taskNameLabel.Name = "taskNameLabel";
            this.taskNameLabel.Size = new System.Drawing.Size(661, 13);
            this.taskNameLabel.TabIndex = 0;
            this.taskNameLabel.Text = "Finish transaction ping-pong";
            // 
            // CancelButton1
            // 
            this.CancelButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.Location = new System.Drawing.Point(671, 512);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.TabIndex = 10;
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.UseVisualStyleBackColor = true;
            this.CancelButton1.Click += new System.EventHandler(this.CancelButton1_Click);
            // 
            // doneButton
            // 
            this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.doneButton.Location = new System.Drawing.Point(590, 512);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(75, 23);
            this.doneButton.TabIndex = 13;
            this.doneButton.Text = "Done";
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Location = new System.Drawing.Point(4, 63);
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
            this.splitContainer1.Panel2MinSize = 150;
            this.splitContainer1.Size = new System.Drawing.Size(742, 443);
            this.splitContainer1.SplitterDistance = 237;
            this.splitContainer1.TabIndex = 14;
            // 
            // transactionCommentControl
            // 
            this.transactionCommentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.transactionCommentControl.Location = new System.Drawing.Point(0, 0);
            this.transactionCommentControl.Name = "transactionCommentControl";
            this.transactionCommentControl.NewComment = "";
            this.transactionCommentControl.Size = new System.Drawing.Size(740, 200);
            this.transactionCommentControl.TabIndex = 0;
            // 
            // clearAllButton
            // 
            this.clearAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clearAllButton.Location = new System.Drawing.Point(166, 512);
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.Size = new System.Drawing.Size(75, 23);
            this.clearAllButton.TabIndex = 17;
            this.clearAllButton.Text = "Clear All";
            this.clearAllButton.UseVisualStyleBackColor = true;
            this.clearAllButton.Click += new System.EventHandler(this.clearAllButton_Click);
            // 
            // taskLabel
            // 
            this.taskLabel.AutoSize = true;
            this.taskLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.taskLabel.Location = new System.Drawing.Point(5, 6);
            this.taskLabel.Margin = new System.Windows.Forms.Padding(3);
            this.taskLabel.Name = "taskLabel";
            this.taskLabel.Size = new System.Drawing.Size(39, 13);
            this.taskLabel.TabIndex = 18;
            this.taskLabel.Text = "Task:";
            // 
            // acceptAllButton
            // 
            this.acceptAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.acceptAllButton.Location = new System.Drawing.Point(4, 512);
            this.acceptAllButton.Name = "acceptAllButton";
            this.acceptAllButton.Size = new System.Drawing.Size(75, 23);
            this.acceptAllButton.TabIndex = 19;
            this.acceptAllButton.Text = "Accept All";
            this.acceptAllButton.UseVisualStyleBackColor = true;
            this.acceptAllButton.Click += new System.EventHandler(this.acceptAllButton_Click);
            // 
            // rejectAllButton
            // 
            this.rejectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rejectAllButton.Location = new System.Drawing.Point(85, 512);
            this.rejectAllButton.Name = "rejectAllButton";
            this.rejectAllButton.Size = new System.Drawing.Size(75, 23);
            this.rejectAllButton.TabIndex = 20;
            this.rejectAllButton.Text = "Reject All";
            this.rejectAllButton.UseVisualStyleBackColor = true;
            this.rejectAllButton.Click += new System.EventHandler(this.rejectAllButton_Click);
            // 
            // fromLabel
            // 
            this.fromLabel.AutoSize = true;
            this.fromLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fromLabel.Location = new System.Drawing.Point(5, 25);
            this.fromLabel.Margin = new System.Windows.Forms.Padding(3);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(33, 13);
            this.fromLabel.TabIndex = 22;
            this.fromLabel.Text = "From:";
            // 
            // fromNameLabel
            // 
            this.fromNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fromNameLabel.AutoEllipsis = true;
            this.fromNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fromNameLabel.Location = new System.Drawing.Point(78, 25);
            this.fromNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.fromNameLabel.Name = "fromNameLabel";
            this.fromNameLabel.Size = new System.Drawing.Size(546, 13);
            this.fromNameLabel.TabIndex = 21;
            this.fromNameLabel.Text = "Sender";
            // 
            // sentLabel
            // 
            this.sentLabel.AutoSize = true;
            this.sentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sentLabel.Location = new System.Drawing.Point(5, 44);
            this.sentLabel.Margin = new System.Windows.Forms.Padding(3);
            this.sentLabel.Name = "sentLabel";
            this.sentLabel.Size = new System.Drawing.Size(57, 13);
            this.sentLabel.TabIndex = 24;
            this.sentLabel.Text = "Submitted:";
            // 
            // sentDateTimeLabel
            // 
            this.sentDateTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sentDateTimeLabel.AutoEllipsis = true;
            this.sentDateTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sentDateTimeLabel.Location = new System.Drawing.Point(78, 44);
            this.sentDateTimeLabel.Margin = new System.Windows.Forms.Padding(3);
            this.sentDateTimeLabel.Name = "sentDateTimeLabel";
            this.sentDateTimeLabel.Size = new System.Drawing.Size(546, 13);
            this.sentDateTimeLabel.TabIndex = 23;
            this.sentDateTimeLabel.Text = "Submission time";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // statusStripPlusControl1
            // 
            this.statusStripPlusControl1.Location = new System.Drawing.Point(0, 538);
            this.statusStripPlusControl1.Name = "statusStripPlusControl1";
            this.statusStripPlusControl1.Size = new System.Drawing.Size(751, 22);
            this.statusStripPlusControl1.TabIndex = 25;
            this.statusStripPlusControl1.Text = "statusStripPlusControl1";
            // 
            // windowStateManager1
            // 
            this.windowStateManager1.StoreMinimizedState = false;
            // 
            // TransactionAcceptDialog
            // 
            this.ClientSize = new System.Drawing.Size(751, 560);
            this.Controls.Add(this.statusStripPlusControl1);
            this.Controls.Add(this.sentLabel);
            this.Controls.Add(this.sentDateTimeLabel);
            this.Controls.Add(this.fromLabel);
            this.Controls.Add(this.fromNameLabel);
            this.Controls.Add(this.rejectAllButton);
            this.Controls.Add(this.acceptAllButton);
            this.Controls.Add(this.taskLabel);
            this.Controls.Add(this.clearAllButton);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.doneButton);
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.taskNameLabel);
            this.MinimumSize = new System.Drawing.Size(620, 500);
            this.Name = "TransactionAcceptDialog";
            this.Text = "Pending Suggestions";
            this.Load += new System.EventHandler(this.TransactionAcceptDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransactionAcceptDialog_FormClosing);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label taskNameLabel;
        private System.Windows.Forms.Button CancelButton1;
        private System.Windows.Forms.Button doneButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button clearAllButton;
        private System.Windows.Forms.Label taskLabel;
        private System.Windows.Forms.Button acceptAllButton;
        private System.Windows.Forms.Button rejectAllButton;
        private System.Windows.Forms.Label fromLabel;
        private System.Windows.Forms.Label fromNameLabel;
        private System.Windows.Forms.Label sentLabel;
        private System.Windows.Forms.Label sentDateTimeLabel;
        private MileMex.StatusStripPlusControl statusStripPlusControl1;
        private TransactionCommentControl transactionCommentControl;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
