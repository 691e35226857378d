namespace DashBoard.Controls
{
    partial class NoteVaultMessagesControl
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
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.messagesListView = new System.Windows.Forms.ListView();
            this.projectColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.fromColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.sentColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.messageColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.archiveButton = new System.Windows.Forms.Button();
            this.editTaskButton = new System.Windows.Forms.Button();
            this.tasksComboBox = new System.Windows.Forms.ComboBox();
            this.taskNotesButton = new System.Windows.Forms.Button();
            this.sentLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.senderLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.messageTextBox = new System.Windows.Forms.TextBox();
            this.inboxRadioButton = new System.Windows.Forms.RadioButton();
            this.archiveRadioButton = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 26);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.messagesListView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.archiveButton);
            this.splitContainer1.Panel2.Controls.Add(this.editTaskButton);
            this.splitContainer1.Panel2.Controls.Add(this.tasksComboBox);
            this.splitContainer1.Panel2.Controls.Add(this.taskNotesButton);
            this.splitContainer1.Panel2.Controls.Add(this.sentLabel);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.senderLabel);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.messageTextBox);
            this.splitContainer1.Size = new System.Drawing.Size(686, 381);
            this.splitContainer1.SplitterDistance = 201;
            this.splitContainer1.TabIndex = 1;
            // 
            // messagesListView
            // 
            this.messagesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.projectColumnHeader,
            this.fromColumnHeader,
            this.sentColumnHeader,
            this.messageColumnHeader});
            this.messagesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messagesListView.FullRowSelect = true;
            this.messagesListView.GridLines = true;
            this.messagesListView.Location = new System.Drawing.Point(0, 0);
            this.messagesListView.MultiSelect = false;
            this.messagesListView.Name = "messagesListView";
            this.messagesListView.Size = new System.Drawing.Size(686, 201);
            this.messagesListView.TabIndex = 0;
            this.messagesListView.UseCompatibleStateImageBehavior = false;
            this.messagesListView.View = System.Windows.Forms.View.Details;
            this.messagesListView.SelectedIndexChanged += new System.EventHandler(this.messagesListView_SelectedIndexChanged);
            this.messagesListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.messagesListView_ColumnClick);
            // 
            // projectColumnHeader
            // 
            this.projectColumnHeader.Text = "Project";
            this.projectColumnHeader.Width = 123;
            // 
            // fromColumnHeader
            // 
            this.fromColumnHeader.Text = "From";
            this.fromColumnHeader.Width = 101;
            // 
            // sentColumnHeader
            // 
            this.sentColumnHeader.Text = "Sent";
            this.sentColumnHeader.Width = 154;
            // 
            // messageColumnHeader
            // 
            this.messageColumnHeader.Text = "Message";
            this.messageColumnHeader.Width = 1000;
            // 
            // archiveButton
            // 
            this.archiveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.archiveButton.Location = new System.Drawing.Point(577, 9);
            this.archiveButton.Name = "archiveButton";
            this.archiveButton.Size = new System.Drawing.Size(106, 23);
            this.archiveButton.TabIndex = 11;
            this.archiveButton.Text = "Archive";
            this.archiveButton.UseVisualStyleBackColor = true;
            this.archiveButton.Click += new System.EventHandler(this.archiveButton_Click);
            // 
            // editTaskButton
            // 
            this.editTaskButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editTaskButton.Location = new System.Drawing.Point(564, 150);
            this.editTaskButton.Name = "editTaskButton";
            this.editTaskButton.Size = new System.Drawing.Size(119, 23);
            this.editTaskButton.TabIndex = 10;
            this.editTaskButton.Text = "Edit task";
            this.editTaskButton.UseVisualStyleBackColor = true;
            this.editTaskButton.Click += new System.EventHandler(this.editTaskButton_Click);
            // 
            // tasksComboBox
            // 
            this.tasksComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tasksComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tasksComboBox.FormattingEnabled = true;
            this.tasksComboBox.Location = new System.Drawing.Point(3, 150);
            this.tasksComboBox.Name = "tasksComboBox";
            this.tasksComboBox.Size = new System.Drawing.Size(414, 21);
            this.tasksComboBox.TabIndex = 8;
            this.tasksComboBox.SelectedIndexChanged += new System.EventHandler(this.tasksComboBox_SelectedIndexChanged);
            // 
            // taskNotesButton
            // 
            this.taskNotesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.taskNotesButton.Location = new System.Drawing.Point(423, 150);
            this.taskNotesButton.Name = "taskNotesButton";
            this.taskNotesButton.Size = new System.Drawing.Size(135, 23);
            this.taskNotesButton.TabIndex = 5;
            this.taskNotesButton.Text = "Add to task notes";
            this.taskNotesButton.UseVisualStyleBackColor = true;
            this.taskNotesButton.Click += new System.EventHandler(this.taskNotesButton_Click);
            // 
            // sentLabel
            // 
            this.sentLabel.AutoSize = true;
            this.sentLabel.Location = new System.Drawing.Point(60, 30);
            this.sentLabel.Name = "sentLabel";
            this.sentLabel.Size = new System.Drawing.Size(27, 13);
            this.sentLabel.TabIndex = 4;
            this.sentLabel.Text = "sent";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Sent:";
            // 
            // senderLabel
            // 
            this.senderLabel.AutoSize = true;
            this.senderLabel.Location = new System.Drawing.Point(60, 9);
            this.senderLabel.Name = "senderLabel";
            this.senderLabel.Size = new System.Drawing.Size(39, 13);
            this.senderLabel.TabIndex = 2;
            this.senderLabel.Text = "sender";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "From:";
            // 
            // messageTextBox
            // 
            this.messageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.messageTextBox.Location = new System.Drawing.Point(3, 57);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.ReadOnly = true;
            this.messageTextBox.Size = new System.Drawing.Size(680, 87);
            this.messageTextBox.TabIndex = 0;
            // 
            // inboxRadioButton
            // 
            this.inboxRadioButton.AutoSize = true;
            this.inboxRadioButton.Checked = true;
            this.inboxRadioButton.Location = new System.Drawing.Point(3, 3);
            this.inboxRadioButton.Name = "inboxRadioButton";
            this.inboxRadioButton.Size = new System.Drawing.Size(51, 17);
            this.inboxRadioButton.TabIndex = 2;
            this.inboxRadioButton.TabStop = true;
            this.inboxRadioButton.Text = "Inbox";
            this.inboxRadioButton.UseVisualStyleBackColor = true;
            this.inboxRadioButton.CheckedChanged += new System.EventHandler(this.inboxRadioButton_CheckedChanged);
            // 
            // archiveRadioButton
            // 
            this.archiveRadioButton.AutoSize = true;
            this.archiveRadioButton.Location = new System.Drawing.Point(79, 3);
            this.archiveRadioButton.Name = "archiveRadioButton";
            this.archiveRadioButton.Size = new System.Drawing.Size(61, 17);
            this.archiveRadioButton.TabIndex = 3;
            this.archiveRadioButton.TabStop = true;
            this.archiveRadioButton.Text = "Archive";
            this.archiveRadioButton.UseVisualStyleBackColor = true;
            this.archiveRadioButton.CheckedChanged += new System.EventHandler(this.archiveRadioButton_CheckedChanged);
            // 
            // NoteVaultMessagesControl
            // 
            this.Controls.Add(this.archiveRadioButton);
            this.Controls.Add(this.inboxRadioButton);
            this.Controls.Add(this.splitContainer1);
            this.Name = "NoteVaultMessagesControl";
            this.Size = new System.Drawing.Size(686, 407);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView messagesListView;
        private System.Windows.Forms.ColumnHeader projectColumnHeader;
        private System.Windows.Forms.ColumnHeader fromColumnHeader;
        private System.Windows.Forms.ColumnHeader sentColumnHeader;
        private System.Windows.Forms.ColumnHeader messageColumnHeader;
        private System.Windows.Forms.TextBox messageTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button taskNotesButton;
        private System.Windows.Forms.Label sentLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label senderLabel;
        private System.Windows.Forms.ComboBox tasksComboBox;
        private System.Windows.Forms.Button editTaskButton;
        private System.Windows.Forms.RadioButton inboxRadioButton;
        private System.Windows.Forms.RadioButton archiveRadioButton;
        private System.Windows.Forms.Button archiveButton;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
