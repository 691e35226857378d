namespace DashBoard
{
    partial class TransactionCommentControl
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
            NewCommentChangedEvent = null;
            if (serverFacade != null)
            {
                serverFacade.GetTransactionNotesCompletedEvent -= new DataManagerServerDataFacade.GetTransactionNotesCompletedDeleg(GetTransactionNotesCompletedEvent);
                serverFacade.AddTransactionsCompletedEvent -= new DataManagerServerDataFacade.AddTransactionsCompletedDeleg(AddTransactionCompletedEvent);
            }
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
            this.sendReplyButton = new System.Windows.Forms.Button();
            this.replyTextBox = new System.Windows.Forms.TextBox();
            this.replyLabel = new System.Windows.Forms.Label();
            this.commentsTextBox = new System.Windows.Forms.RichTextBox();
            this.commentsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // sendReplyButton
            // 
            this.sendReplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sendReplyButton.Location = new System.Drawing.Point(336, 131);
            this.sendReplyButton.Name = "sendReplyButton";
            this.sendReplyButton.Size = new System.Drawing.Size(75, 23);
            this.sendReplyButton.TabIndex = 1;
            this.sendReplyButton.Text = "Send";
            this.sendReplyButton.UseVisualStyleBackColor = true;
            this.sendReplyButton.Click += new System.EventHandler(this.sendReplyButton_Click);
            // 
            // replyTextBox
            // 
            this.replyTextBox.AcceptsReturn = true;
            this.replyTextBox.AcceptsTab = true;
            this.replyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.replyTextBox.Location = new System.Drawing.Point(3, 122);
            this.replyTextBox.MaxLength = 10000;
            this.replyTextBox.Multiline = true;
            this.replyTextBox.Name = "replyTextBox";
            this.replyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.replyTextBox.Size = new System.Drawing.Size(327, 40);
            this.replyTextBox.TabIndex = 0;
            this.replyTextBox.TextChanged += new System.EventHandler(this.replyTextBox_TextChanged);
            // 
            // replyLabel
            // 
            this.replyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.replyLabel.AutoSize = true;
            this.replyLabel.Location = new System.Drawing.Point(3, 105);
            this.replyLabel.Name = "replyLabel";
            this.replyLabel.Size = new System.Drawing.Size(76, 13);
            this.replyLabel.TabIndex = 29;
            this.replyLabel.Text = "Add Comment:";
            // 
            // commentsTextBox
            // 
            this.commentsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.commentsTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.commentsTextBox.Location = new System.Drawing.Point(3, 16);
            this.commentsTextBox.Name = "commentsTextBox";
            this.commentsTextBox.ReadOnly = true;
            this.commentsTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.commentsTextBox.Size = new System.Drawing.Size(408, 84);
            this.commentsTextBox.TabIndex = 2;
            this.commentsTextBox.Text = "";
            this.commentsTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.commentsTextBox_LinkClicked);
            // 
            // commentsLabel
            // 
            this.commentsLabel.AutoSize = true;
            this.commentsLabel.Location = new System.Drawing.Point(3, 0);
            this.commentsLabel.Name = "commentsLabel";
            this.commentsLabel.Size = new System.Drawing.Size(59, 13);
            this.commentsLabel.TabIndex = 27;
            this.commentsLabel.Text = "Comments:";
            // 
            // TransactionCommentControl
            // 
            this.Controls.Add(this.sendReplyButton);
            this.Controls.Add(this.replyTextBox);
            this.Controls.Add(this.replyLabel);
            this.Controls.Add(this.commentsTextBox);
            this.Controls.Add(this.commentsLabel);
            this.Name = "TransactionCommentControl";
            this.Size = new System.Drawing.Size(414, 165);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button sendReplyButton;
        private System.Windows.Forms.TextBox replyTextBox;
        private System.Windows.Forms.Label replyLabel;
        private System.Windows.Forms.RichTextBox commentsTextBox;
        private System.Windows.Forms.Label commentsLabel;
    }
}
