namespace ExplorerControlLibrary
{
    partial class ExplorerControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ExplorerControl));
            this.splitVertical = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToPortfolioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearChangedToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.clearBoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.workareaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.publishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.showLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versioningToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accessRightsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secureProjectToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.secureFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secureProjectSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView = new System.Windows.Forms.ListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.sizeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.typeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lastUpdateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.managersColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addNewFileToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.createNewFolderToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.splitVertical.Panel1.SuspendLayout();
            this.splitVertical.Panel2.SuspendLayout();
            this.splitVertical.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitVertical
            // 
            this.splitVertical.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitVertical.Location = new System.Drawing.Point(0, 32);
            this.splitVertical.Name = "splitVertical";
            this.splitVertical.Panel1.Controls.Add(this.treeView);
            this.splitVertical.Panel2.Controls.Add(this.listView);
            this.splitVertical.Size = new System.Drawing.Size(545, 278);
            this.splitVertical.SplitterDistance = 212;
            this.splitVertical.TabIndex = 0;
            // 
            // treeView
            // 
            this.treeView.AllowDrop = false;
            this.treeView.ContextMenuStrip = this.contextMenuStrip;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.FullRowSelect = true;
            this.treeView.HideSelection = false;
            this.treeView.LabelEdit = true;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.ShowNodeToolTips = true;
            this.treeView.Size = new System.Drawing.Size(212, 278);
            this.treeView.TabIndex = 0;
            this.treeView.DragLeave += new System.EventHandler(this.OnDragLeave);
            this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
            this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
            this.treeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeCollapse);
            this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.treeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            this.treeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_BeforeLabelEdit);
            this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
            this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createMonitorToolStripMenuItem,
            this.activateToolStripMenuItem,
            this.addToPortfolioToolStripMenuItem,
            this.activateToolStripSeparator,
            this.clearBoldToolStripMenuItem,
            this.clearChangedToolStripSeparator,
            this.newToolStripMenuItem,
            this.newToolStripSeparator,
            this.publishToolStripMenuItem,
            this.downloadToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.resourceToolStripSeparator,
            this.showLogToolStripMenuItem,
            this.versioningToolStripSeparator,
            this.propertiesToolStripMenuItem,
            this.accessRightsToolStripMenuItem,
            this.projectSettingsToolStripMenuItem,
            this.propertiesToolStripSeparator,
            this.secureFileToolStripMenuItem,
            this.secureProjectSettingsToolStripMenuItem,
            this.secureProjectToolStripSeparator,
            this.mailToolStripMenuItem,
            this.mailToolStripSeparator,
            this.refreshToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(235, 448);
            this.contextMenuStrip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStrip_Closed);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // createMonitorToolStripMenuItem
            // 
            this.createMonitorToolStripMenuItem.Name = "createMonitorToolStripMenuItem";
            this.createMonitorToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.createMonitorToolStripMenuItem.Text = "Create viewer";
            this.createMonitorToolStripMenuItem.ToolTipText = "Create a viewer for this file.";
            this.createMonitorToolStripMenuItem.Click += new System.EventHandler(this.createMonitorToolStripMenuItem_Click);
            // 
            // activateToolStripMenuItem
            // 
            this.activateToolStripMenuItem.Name = "activateToolStripMenuItem";
            this.activateToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.activateToolStripMenuItem.Text = "Open";
            this.activateToolStripMenuItem.ToolTipText = "Loads the file from the server to a temporary file\r\nand attempts to open it.";
            this.activateToolStripMenuItem.Click += new System.EventHandler(this.activateToolStripMenuItem_Click);
            // 
            // addToPortfolioToolStripMenuItem
            // 
            this.addToPortfolioToolStripMenuItem.Name = "addToPortfolioToolStripMenuItem";
            this.addToPortfolioToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.addToPortfolioToolStripMenuItem.Text = "Show in Project Portfolio";
            this.addToPortfolioToolStripMenuItem.ToolTipText = "Show this project in the Project Porfolio Dashboard.";
            this.addToPortfolioToolStripMenuItem.Click += new System.EventHandler(this.addToPortfolioToolStripMenuItem_Click);
            // 
            // clearChangedToolStripSeparator
            // 
            this.clearChangedToolStripSeparator.Name = "clearChangedToolStripSeparator";
            this.clearChangedToolStripSeparator.Size = new System.Drawing.Size(231, 6);
            // 
            // clearBoldToolStripMenuItem
            // 
            this.clearBoldToolStripMenuItem.Name = "clearBoldToolStripMenuItem";
            this.clearBoldToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.clearBoldToolStripMenuItem.Text = "Clear 'changed' (remove bold)";
            this.clearBoldToolStripMenuItem.ToolTipText = "Clear this resources' changed flag. Removes the bold.";
            this.clearBoldToolStripMenuItem.Click += new System.EventHandler(this.clearBoldToolStripMenuItem_Click);
            // 
            // activateToolStripSeparator
            // 
            this.activateToolStripSeparator.Name = "activateToolStripSeparator";
            this.activateToolStripSeparator.Size = new System.Drawing.Size(231, 6);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workareaToolStripMenuItem,
            this.resourceToolStripMenuItem});
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.newToolStripMenuItem.Text = "New Resource";
            // 
            // workareaToolStripMenuItem
            // 
            this.workareaToolStripMenuItem.Name = "workareaToolStripMenuItem";
            this.workareaToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.workareaToolStripMenuItem.Text = "Create new folder";
            this.workareaToolStripMenuItem.Click += new System.EventHandler(this.workareaToolStripMenuItem_Click);
            // 
            // resourceToolStripMenuItem
            // 
            this.resourceToolStripMenuItem.Name = "resourceToolStripMenuItem";
            this.resourceToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.resourceToolStripMenuItem.Text = "Add new file to the server";
            this.resourceToolStripMenuItem.Click += new System.EventHandler(this.resourceToolStripMenuItem_Click);
            // 
            // newToolStripSeparator
            // 
            this.newToolStripSeparator.Name = "newToolStripSeparator";
            this.newToolStripSeparator.Size = new System.Drawing.Size(231, 6);
            // 
            // publishToolStripMenuItem
            // 
            this.publishToolStripMenuItem.Name = "publishToolStripMenuItem";
            this.publishToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.publishToolStripMenuItem.Text = "Publish #resource#";
            this.publishToolStripMenuItem.ToolTipText = "Updates the file on the server by uploading\r\nthe local file to the server.";
            this.publishToolStripMenuItem.Click += new System.EventHandler(this.publishToolStripMenuItem_Click);
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            this.downloadToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.downloadToolStripMenuItem.Text = "Download #resource#";
            this.downloadToolStripMenuItem.ToolTipText = "Download (save) this file from the server into a local directory.";
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.downloadToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.copyToolStripMenuItem.Text = "Overwrite #resource#";
            this.copyToolStripMenuItem.ToolTipText = "Copy a local file to the selected resource. This will overwrite the existing file.";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.ToolTipText = "Permanently removes the file from the server.";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // resourceToolStripSeparator
            // 
            this.resourceToolStripSeparator.Name = "resourceToolStripSeparator";
            this.resourceToolStripSeparator.Size = new System.Drawing.Size(231, 6);
            // 
            // showLogToolStripMenuItem
            // 
            this.showLogToolStripMenuItem.Name = "showLogToolStripMenuItem";
            this.showLogToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.showLogToolStripMenuItem.Text = "Show Log";
            this.showLogToolStripMenuItem.ToolTipText = "Show the log messages for this resource.";
            this.showLogToolStripMenuItem.Click += new System.EventHandler(this.showLogToolStripMenuItem_Click);
            // 
            // versioningToolStripSeparator
            // 
            this.versioningToolStripSeparator.Name = "versioningToolStripSeparator";
            this.versioningToolStripSeparator.Size = new System.Drawing.Size(231, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // accessRightsToolStripMenuItem
            // 
            this.accessRightsToolStripMenuItem.Name = "accessRightsToolStripMenuItem";
            this.accessRightsToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.accessRightsToolStripMenuItem.Text = "Access Rights";
            this.accessRightsToolStripMenuItem.ToolTipText = "Change access rights for this folder and \r\nits contents.";
            this.accessRightsToolStripMenuItem.Click += new System.EventHandler(this.accessRightsToolStripMenuItem_Click);
            // 
            // projectSettingsToolStripMenuItem
            // 
            this.projectSettingsToolStripMenuItem.Name = "projectSettingsToolStripMenuItem";
            this.projectSettingsToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.projectSettingsToolStripMenuItem.Text = "Project Settings";
            this.projectSettingsToolStripMenuItem.ToolTipText = "Modify the project settings for this project file. Only available\r\nto the manager of the project.";
            this.projectSettingsToolStripMenuItem.Click += new System.EventHandler(this.projectSettingsToolStripMenuItem_Click);
            // 
            // secureProjectToolStripSeparator
            // 
            this.secureProjectToolStripSeparator.Name = "secureProjectToolStripSeparator";
            this.secureProjectToolStripSeparator.Size = new System.Drawing.Size(231, 6);
            // 
            // secureFileToolStripMenuItem
            // 
            this.secureFileToolStripMenuItem.Image = global::ExplorerControlLibrary.Properties.Resources.securefile;
            this.secureFileToolStripMenuItem.Name = "secureFileToolStripMenuItem";
            this.secureFileToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.secureFileToolStripMenuItem.Text = "Secure Project...";
            this.secureFileToolStripMenuItem.ToolTipText = resourceManager.GetString("secureFileToolStripMenuItem.ToolTipText");
            this.secureFileToolStripMenuItem.Click += new System.EventHandler(this.secureFileToolStripMenuItem_Click);
            // 
            // secureProjectSettingsToolStripMenuItem
            // 
            this.secureProjectSettingsToolStripMenuItem.Image = global::ExplorerControlLibrary.Properties.Resources.securefile;
            this.secureProjectSettingsToolStripMenuItem.Name = "secureProjectSettingsToolStripMenuItem";
            this.secureProjectSettingsToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.secureProjectSettingsToolStripMenuItem.Text = "Secure Project Settings";
            this.secureProjectSettingsToolStripMenuItem.ToolTipText = "View/Update your secure project settings.";
            this.secureProjectSettingsToolStripMenuItem.Click += new System.EventHandler(this.secureProjectSettingsToolStripMenuItem_Click);
            // 
            // mailToolStripSeparator
            // 
            this.mailToolStripSeparator.Name = "mailToolStripSeparator";
            this.mailToolStripSeparator.Size = new System.Drawing.Size(231, 6);
            // 
            // mailToolStripMenuItem
            // 
            this.mailToolStripMenuItem.Name = "mailToolStripMenuItem";
            this.mailToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.mailToolStripMenuItem.Text = "Email Manager (#manager#)";
            this.mailToolStripMenuItem.ToolTipText = "Send a Email to the manager of the selected file/folder.";
            this.mailToolStripMenuItem.Click += new System.EventHandler(this.mailToolStripMenuItem_Click);
            // 
            // propertiesToolStripSeparator
            // 
            this.propertiesToolStripSeparator.Name = "propertiesToolStripSeparator";
            this.propertiesToolStripSeparator.Size = new System.Drawing.Size(231, 6);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.ToolTipText = "Refreshes the Explorer.";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // listView
            // 
            this.listView.AllowDrop = false;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.sizeColumnHeader,
            this.typeColumnHeader,
            this.lastUpdateColumnHeader,
            this.managersColumnHeader});
            this.listView.ContextMenuStrip = this.contextMenuStrip;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.LabelEdit = true;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new System.Drawing.Size(329, 278);
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinueDrag);
            this.listView.ItemActivate += new System.EventHandler(this.listView_ItemActivate);
            this.listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_AfterLabelEdit);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.listView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            this.listView.DragLeave += new System.EventHandler(this.OnDragLeave);
            this.listView.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.OnGiveFeedback);
            this.listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_BeforeLabelEdit);
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.listView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
            this.listView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Name";
            this.nameColumnHeader.Width = 140;
            // 
            // sizeColumnHeader
            // 
            this.sizeColumnHeader.Text = "Size";
            this.sizeColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // typeColumnHeader
            // 
            this.typeColumnHeader.DisplayIndex = 3;
            this.typeColumnHeader.Text = "Type";
            this.typeColumnHeader.Width = 120;
            // 
            // lastUpdateColumnHeader
            // 
            this.lastUpdateColumnHeader.DisplayIndex = 4;
            this.lastUpdateColumnHeader.Text = "Date Modified";
            this.lastUpdateColumnHeader.Width = 120;
            // 
            // managersColumnHeader
            // 
            this.managersColumnHeader.DisplayIndex = 2;
            this.managersColumnHeader.Text = "Managers";
            this.managersColumnHeader.Width = 75;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "All files|*.*|MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|*.mpp;*.mpt;*.mpx;*.xml;";
            this.openFileDialog.Multiselect = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripButton,
            this.addNewFileToolStripButton,
            this.createNewFolderToolStripButton});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(545, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.refreshToolStripButton.Image = ((System.Drawing.Image)(resourceManager.GetObject("refreshToolStripButton.Image")));
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.refreshToolStripButton.Size = new System.Drawing.Size(50, 22);
            this.refreshToolStripButton.Text = "Refresh";
            this.refreshToolStripButton.ToolTipText = "Refresh the Explorer.";
            this.refreshToolStripButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // addNewFileToolStripButton
            // 
            this.addNewFileToolStripButton.Image = global::ExplorerControlLibrary.Properties.Resources.CreateFile;
            this.addNewFileToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addNewFileToolStripButton.Name = "addNewFileToolStripButton";
            this.addNewFileToolStripButton.Size = new System.Drawing.Size(93, 22);
            this.addNewFileToolStripButton.Text = "Add new file";
            this.addNewFileToolStripButton.ToolTipText = "Add a new file to the server.";
            this.addNewFileToolStripButton.Click += new System.EventHandler(this.addNewFileToolStripButton_Click);
            // 
            // createNewFolderToolStripButton
            // 
            this.createNewFolderToolStripButton.Image = global::ExplorerControlLibrary.Properties.Resources.CreateFolder;
            this.createNewFolderToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.createNewFolderToolStripButton.Name = "createNewFolderToolStripButton";
            this.createNewFolderToolStripButton.Size = new System.Drawing.Size(120, 22);
            this.createNewFolderToolStripButton.Text = "Create new folder";
            this.createNewFolderToolStripButton.ToolTipText = "Create a new folder.";
            this.createNewFolderToolStripButton.Click += new System.EventHandler(this.createNewFolderToolStripButton_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Please select the location to download the selected files into.";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // refreshTimer
            // 
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // ExplorerControl
            // 
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.splitVertical);
            this.Name = "ExplorerControl";
            this.Size = new System.Drawing.Size(545, 313);
            this.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinueDrag);
            this.splitVertical.Panel1.ResumeLayout(false);
            this.splitVertical.Panel2.ResumeLayout(false);
            this.splitVertical.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.SplitContainer splitVertical;
        protected System.Windows.Forms.TreeView treeView;
        protected System.Windows.Forms.ListView listView;
        protected System.Windows.Forms.ColumnHeader nameColumnHeader;
        protected System.Windows.Forms.ColumnHeader sizeColumnHeader;
        protected System.Windows.Forms.ColumnHeader typeColumnHeader;
        protected System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        protected System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem workareaToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem resourceToolStripMenuItem;
        protected System.Windows.Forms.ColumnHeader lastUpdateColumnHeader;
        protected System.Windows.Forms.ColumnHeader managersColumnHeader;
        protected System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem publishToolStripMenuItem;
        protected System.Windows.Forms.OpenFileDialog openFileDialog;
        protected System.Windows.Forms.ToolStripSeparator newToolStripSeparator;
        protected System.Windows.Forms.ToolStripSeparator propertiesToolStripSeparator;
        protected System.Windows.Forms.ToolStripMenuItem activateToolStripMenuItem;
        protected System.Windows.Forms.ToolStripSeparator activateToolStripSeparator;
        protected System.Windows.Forms.ToolStripMenuItem createMonitorToolStripMenuItem;
        protected System.Windows.Forms.ToolStripSeparator resourceToolStripSeparator;
        protected System.Windows.Forms.ToolStripMenuItem accessRightsToolStripMenuItem;
        protected System.Windows.Forms.ToolStrip toolStrip1;
        protected System.Windows.Forms.ToolStripButton refreshToolStripButton;
        protected System.Windows.Forms.SaveFileDialog saveFileDialog;
        protected System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem;
        protected System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        protected System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem mailToolStripMenuItem;
        protected System.Windows.Forms.ToolStripSeparator mailToolStripSeparator;
        protected System.Windows.Forms.HelpProvider helpProvider1;
        protected System.Windows.Forms.ToolStripMenuItem projectSettingsToolStripMenuItem;
        protected System.Windows.Forms.Timer refreshTimer;
        protected System.Windows.Forms.ToolStripMenuItem clearBoldToolStripMenuItem;
        protected System.Windows.Forms.ToolStripSeparator clearChangedToolStripSeparator;
        protected System.Windows.Forms.ToolStripSeparator secureProjectToolStripSeparator;
        protected System.Windows.Forms.ToolStripMenuItem secureFileToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem secureProjectSettingsToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem showLogToolStripMenuItem;
        protected System.Windows.Forms.ToolStripSeparator versioningToolStripSeparator;
        protected System.Windows.Forms.ToolStripMenuItem addToPortfolioToolStripMenuItem;
        protected System.Windows.Forms.ToolStripButton addNewFileToolStripButton;
        protected System.Windows.Forms.ToolStripButton createNewFolderToolStripButton;
    }
}
