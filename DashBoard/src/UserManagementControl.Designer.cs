namespace DashBoard
{
	partial class UserManagementControl
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserManagementControl));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.listView = new System.Windows.Forms.ListView();
			this.userColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.writeAccessCheckBox = new System.Windows.Forms.CheckBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.inviteUsersToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.resetPasswordToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.deleteUserToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.updateUserToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.addLicensesToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.warningLabel = new System.Windows.Forms.Label();
			this.licensesLabel = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(0, 49);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.listView);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.propertyGrid);
			this.splitContainer1.Size = new System.Drawing.Size(549, 233);
			this.splitContainer1.SplitterDistance = 203;
			this.splitContainer1.TabIndex = 2;
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.userColumnHeader});
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.FullRowSelect = true;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(203, 233);
			this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			// 
			// userColumnHeader
			// 
			this.userColumnHeader.Text = "User";
			this.userColumnHeader.Width = 150;
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGrid.Size = new System.Drawing.Size(342, 233);
			this.propertyGrid.TabIndex = 1;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// writeAccessCheckBox
			// 
			this.writeAccessCheckBox.AutoSize = true;
			this.writeAccessCheckBox.Location = new System.Drawing.Point(3, 26);
			this.writeAccessCheckBox.Name = "writeAccessCheckBox";
			this.writeAccessCheckBox.Size = new System.Drawing.Size(256, 17);
			this.writeAccessCheckBox.TabIndex = 3;
			this.writeAccessCheckBox.Text = "Give new users top-level write access by default.";
			this.toolTip1.SetToolTip(this.writeAccessCheckBox, "If checked, then new users added to your account will by\r\ndefault be given write access on the top level.");
			this.writeAccessCheckBox.UseVisualStyleBackColor = true;
			this.writeAccessCheckBox.CheckedChanged += new System.EventHandler(this.writeAccessCheckBox_CheckedChanged);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.inviteUsersToolStripButton,
			this.resetPasswordToolStripButton,
			this.deleteUserToolStripButton,
			this.refreshToolStripButton,
			this.updateUserToolStripButton,
			this.toolStripSeparator1,
			this.addLicensesToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(549, 25);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// inviteUsersToolStripButton
			// 
			this.inviteUsersToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.inviteUsersToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.inviteUsersToolStripButton.Name = "inviteUsersToolStripButton";
			this.inviteUsersToolStripButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.inviteUsersToolStripButton.Size = new System.Drawing.Size(70, 22);
			this.inviteUsersToolStripButton.Text = "Invite users";
			this.inviteUsersToolStripButton.ToolTipText = "Invite new users to your  LiveProject account.";
			this.inviteUsersToolStripButton.Click += new System.EventHandler(this.inviteUsersToolStripButton_Click);
			// 
			// resetPasswordToolStripButton
			// 
			this.resetPasswordToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.resetPasswordToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("resetPasswordToolStripButton.Image")));
			this.resetPasswordToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.resetPasswordToolStripButton.Name = "resetPasswordToolStripButton";
			this.resetPasswordToolStripButton.Size = new System.Drawing.Size(92, 22);
			this.resetPasswordToolStripButton.Text = "Reset password";
			this.resetPasswordToolStripButton.ToolTipText = "The selected user's password will be reset and\r\nthe new password will be sent to the users Email.";
			this.resetPasswordToolStripButton.Click += new System.EventHandler(this.resetPasswordToolStripButton_Click);
			// 
			// deleteUserToolStripButton
			// 
			this.deleteUserToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.deleteUserToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteUserToolStripButton.Image")));
			this.deleteUserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.deleteUserToolStripButton.Name = "deleteUserToolStripButton";
			this.deleteUserToolStripButton.Size = new System.Drawing.Size(69, 22);
			this.deleteUserToolStripButton.Text = "Delete user";
			this.deleteUserToolStripButton.ToolTipText = "Permanently delete the user.";
			this.deleteUserToolStripButton.Click += new System.EventHandler(this.deleteUserToolStripButton_Click);
			// 
			// refreshToolStripButton
			// 
			this.refreshToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.refreshToolStripButton.Name = "refreshToolStripButton";
			this.refreshToolStripButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.refreshToolStripButton.Size = new System.Drawing.Size(50, 22);
			this.refreshToolStripButton.Text = "Refresh";
			this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
			// 
			// updateUserToolStripButton
			// 
			this.updateUserToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.updateUserToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("updateUserToolStripButton.Image")));
			this.updateUserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.updateUserToolStripButton.Name = "updateUserToolStripButton";
			this.updateUserToolStripButton.Size = new System.Drawing.Size(89, 22);
			this.updateUserToolStripButton.Text = "Apply changes";
			this.updateUserToolStripButton.ToolTipText = "Apply the changes done.";
			this.updateUserToolStripButton.Click += new System.EventHandler(this.updateUserToolStripButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// addLicensesToolStripButton
			// 
			this.addLicensesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.addLicensesToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addLicensesToolStripButton.Image")));
			this.addLicensesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addLicensesToolStripButton.Name = "addLicensesToolStripButton";
			this.addLicensesToolStripButton.Size = new System.Drawing.Size(80, 22);
			this.addLicensesToolStripButton.Text = "Add Licenses";
			this.addLicensesToolStripButton.ToolTipText = "Visit melnotia.com to add more licenses to your account.";
			this.addLicensesToolStripButton.Click += new System.EventHandler(this.addLicensesToolStripButton_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.warningLabel);
			this.panel1.Controls.Add(this.licensesLabel);
			this.panel1.Controls.Add(this.writeAccessCheckBox);
			this.panel1.Controls.Add(this.splitContainer1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 25);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(549, 282);
			this.panel1.TabIndex = 4;
			// 
			// warningLabel
			// 
			this.warningLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.warningLabel.ForeColor = System.Drawing.Color.Red;
			this.warningLabel.Location = new System.Drawing.Point(308, 6);
			this.warningLabel.Name = "warningLabel";
			this.warningLabel.Size = new System.Drawing.Size(238, 15);
			this.warningLabel.TabIndex = 5;
			this.warningLabel.Text = "label1";
			this.warningLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.warningLabel.Visible = false;
			// 
			// licensesLabel
			// 
			this.licensesLabel.AutoSize = true;
			this.licensesLabel.Location = new System.Drawing.Point(3, 6);
			this.licensesLabel.Name = "licensesLabel";
			this.licensesLabel.Size = new System.Drawing.Size(216, 13);
			this.licensesLabel.TabIndex = 4;
			this.licensesLabel.Text = "Licenses:    Team (3/3)    Collaboration (4/8)";
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
			// 
			// UserManagementControl
			// 
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "UserManagementControl";
			this.Size = new System.Drawing.Size(549, 307);
			this.Load += new System.EventHandler(this.UserManagementControl_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.PropertyGrid propertyGrid;
		private System.Windows.Forms.ColumnHeader userColumnHeader;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStripButton refreshToolStripButton;
		private System.Windows.Forms.ToolStripButton inviteUsersToolStripButton;
		private System.Windows.Forms.ToolStripButton updateUserToolStripButton;
		private System.Windows.Forms.ToolStripButton resetPasswordToolStripButton;
		private System.Windows.Forms.ToolStripButton deleteUserToolStripButton;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton addLicensesToolStripButton;
		private System.Windows.Forms.CheckBox writeAccessCheckBox;
		private System.Windows.Forms.Label licensesLabel;
		private System.Windows.Forms.Label warningLabel;
	}
}
