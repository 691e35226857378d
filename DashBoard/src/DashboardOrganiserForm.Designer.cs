using DashBoard.Controls;
using DashBoard.SharePoint;
using SharePointLibrary;

namespace DashBoard
{
    partial class DashboardOrganiserForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIconEnvelope = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.windowStateManager1 = new MileMex.WindowStateManager(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.loginTimer = new System.Windows.Forms.Timer(this.components);
            this.delayedActivityTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.openToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.openPrintToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.closeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.loginToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.upgradeNowToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.upgradeNowToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openLocalProjectFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectFromServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openWebProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openBugzillaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.recentlyOpenedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentlyOpenedToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.secureFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.securityToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editProjectFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editAlarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editAccountsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BugzillaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSharePointSitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sharePointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.options1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customizeLPColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.showProjectPortfolioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showProjectDashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showCollaborationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showBugzillaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSharePointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.serverConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proxySettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serverConnectionToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.fileTransfersToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.fileTransfers1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllProjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllBugzillasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.help1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OnlineSupportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OnlineArticlesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VoteFeaturesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.submitErrorOrSuggestionViaEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendProjectForAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trialHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purchaseToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.purchaseLicensesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.about1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.help2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localMSProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.msProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMSProjectWebToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bugzillaMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLiveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TopToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ShowAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MSProjectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addBugzillTtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BugzillaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.explorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transactionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileTransfersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.portfolioDashboardTabPage = new System.Windows.Forms.TabPage();
            this.projectPortfolioUpgradePromptPanel = new DashBoard.UpgradePromptPanel();
            this.projectPortfolioDashboard1 = new DashBoard.Controls.Dashboards.ProjectPortfolioDashboard();
            this.projectPortfolioStatusStripPlusControl = new MileMex.StatusStripPlusControl();
            this.projectMonitorsTabPage = new System.Windows.Forms.TabPage();
            this.noProjectsLabel = new System.Windows.Forms.Label();
            this.localProjectLinkLabel = new System.Windows.Forms.LinkLabel();
            this.serverProjectLinkLabel = new System.Windows.Forms.LinkLabel();
            this.collaborateLabel = new System.Windows.Forms.Label();
            this.signupTrialLinkLabel = new System.Windows.Forms.LinkLabel();
            this.upgradeNowLinkLabel = new System.Windows.Forms.LinkLabel();
            this.addServerProjectLinkLabel = new System.Windows.Forms.LinkLabel();
            this.inviteUsersLinkLabel = new System.Windows.Forms.LinkLabel();
            this.projectMonitorsTabControl = new DashBoard.Controls.TabControlPlus();
            this.projectStatusStripPlusControl = new MileMex.StatusStripPlusControl();
            this.bugzillaMonitorsTabPage = new System.Windows.Forms.TabPage();
            this.noBugzillaLabel = new System.Windows.Forms.Label();
            this.bugzillaLinkLabel = new System.Windows.Forms.LinkLabel();
            this.bugzillaMonitorsTabControl = new DashBoard.Controls.TabControlPlus();
            this.bugzillaStatusStripPlusControl = new MileMex.StatusStripPlusControl();
            this.sharePointTabPage = new System.Windows.Forms.TabPage();
            this.sharePointUpgradePromptPanel = new DashBoard.UpgradePromptPanel();
            this.sharePointTabControl = new System.Windows.Forms.TabControl();
            this.sharePointExplorerTabPage = new System.Windows.Forms.TabPage();
            this.sharePointExplorerControl1 = new SharePointExplorerControl();
            this.sharePointBrowserTabPage = new System.Windows.Forms.TabPage();
            this.sharePointWebBrowserControl1 = new DashBoard.SharePoint.SharePointWebBrowserControl();
            this.sharePointStatusStripPlusControl = new MileMex.StatusStripPlusControl();
            this.explorerTabPage = new System.Windows.Forms.TabPage();
            this.explorerUpgradePromptPanel = new DashBoard.UpgradePromptPanel();
            this.explorerControl = new LPSExplorerControl();
            this.explorerStatusStripPlusControl = new MileMex.StatusStripPlusControl();
            this.suggestionManagementTabPage = new System.Windows.Forms.TabPage();
            this.suggestionsUpgradePromptPanel = new DashBoard.UpgradePromptPanel();
            this.projectChangesControl1 = new DashBoard.Controls.ProjectChangesControl();
            this.projectChangesStatusStripPlusControl = new MileMex.StatusStripPlusControl();
            this.userManagementTabPage = new System.Windows.Forms.TabPage();
            this.userManagementControl = new DashBoard.UserManagementControl();
            this.userManagementStatusStripPlusControl = new MileMex.StatusStripPlusControl();
            this.HelpTabPage = new System.Windows.Forms.TabPage();
            this.helpSheetControl1 = new DashBoard.HelpSheetControl();
            this.notevaultTabPage = new System.Windows.Forms.TabPage();
            this.noteVaultMessagesControl1 = new DashBoard.Controls.NoteVaultMessagesControl();
            this.statusStripPlusControl1 = new MileMex.StatusStripPlusControl();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.portfolioDashboardTabPage.SuspendLayout();
            this.projectMonitorsTabPage.SuspendLayout();
            this.bugzillaMonitorsTabPage.SuspendLayout();
            this.sharePointTabPage.SuspendLayout();
            this.sharePointTabControl.SuspendLayout();
            this.sharePointExplorerTabPage.SuspendLayout();
            this.sharePointBrowserTabPage.SuspendLayout();
            this.explorerTabPage.SuspendLayout();
            this.suggestionManagementTabPage.SuspendLayout();
            this.userManagementTabPage.SuspendLayout();
            this.HelpTabPage.SuspendLayout();
            this.notevaultTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip2;
            this.notifyIcon1.Text = "LiveProject";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // notifyIconEnvelope
            // 
            this.notifyIconEnvelope.ContextMenuStrip = this.contextMenuStrip3;
            this.notifyIconEnvelope.Text = "LiveProject - new suggestions";
            this.notifyIconEnvelope.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIconEnvelope_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showLiveProjectToolStripMenuItem,
            this.TopToolStripSeparator,
            this.ShowAllToolStripMenuItem,
            this.hideAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.addProjectToolStripMenuItem,
            this.MSProjectToolStripMenuItem1,
            this.addBugzillTtoolStripMenuItem,
            this.explorerToolStripMenuItem,
            this.transactionsToolStripMenuItem,
            this.usersToolStripMenuItem,
            this.fileTransfersToolStripMenuItem,
            this.toolStripSeparator1,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.ExitMenu});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(250, 330);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearIconToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(130, 26);
            // 
            // openLocalProjectFileToolStripMenuItem
            // 
            this.openLocalProjectFileToolStripMenuItem.Name = "openLocalProjectFileToolStripMenuItem";
            this.openLocalProjectFileToolStripMenuItem.Text = "&Local project file...";
            this.openLocalProjectFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openLocalProjectFileToolStripMenuItem.Click += new System.EventHandler(this.ProjectLocalToolStripMenuItem_Click);
            // 
            // openProjectFromServerToolStripMenuItem
            // 
            this.openProjectFromServerToolStripMenuItem.Name = "openProjectFromServerToolStripMenuItem";
            this.openProjectFromServerToolStripMenuItem.Text = "Project from LiveProject &Server...";
            this.openProjectFromServerToolStripMenuItem.Click += new System.EventHandler(this.MSProjectToolStripMenuItem1_Click);
            // 
            // openWebProjectToolStripMenuItem
            // 
            this.openWebProjectToolStripMenuItem.Name = "openWebProjectToolStripMenuItem";
            this.openWebProjectToolStripMenuItem.Text = "Project from a &web address...";
            this.openWebProjectToolStripMenuItem.Click += new System.EventHandler(this.openWebProjectToolStripMenuItem_Click);
            // 
            // openBugzillaToolStripMenuItem1
            // 
            this.openBugzillaToolStripMenuItem1.Name = "openBugzillaToolStripMenuItem1";
            this.openBugzillaToolStripMenuItem1.Text = "&Bugzilla viewer...";
            this.openBugzillaToolStripMenuItem1.Click += new System.EventHandler(this.BugzillaToolStripMenuItem1_Click);
            // 
            // openProjectToolStripMenuItem
            // 
            this.openProjectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openLocalProjectFileToolStripMenuItem,
            this.openProjectFromServerToolStripMenuItem,
            this.openWebProjectToolStripMenuItem,
            this.openBugzillaToolStripMenuItem1});
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.Text = "&Open";
            this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // openToolStripSeparator
            // 
            this.openToolStripSeparator.Name = "openToolStripSeparator";
            // 
            // recentlyOpenedToolStripMenuItem
            // 
            this.recentlyOpenedToolStripMenuItem.Name = "recentlyOpenedToolStripMenuItem";
            this.recentlyOpenedToolStripMenuItem.Text = "&Recently opened";
            // 
            // recentlyOpenedToolStripSeparator
            // 
            this.recentlyOpenedToolStripSeparator.Name = "recentlyOpenedToolStripSeparator";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // saveAsToolStripSeparator
            // 
            this.saveAsToolStripSeparator.Name = "saveAsToolStripSeparator";
            // 
            // secureFileToolStripMenuItem
            // 
            this.secureFileToolStripMenuItem.Name = "secureFileToolStripMenuItem";
            this.secureFileToolStripMenuItem.Text = "Se&cure file...";
            this.secureFileToolStripMenuItem.Click += new System.EventHandler(this.secureFileToolStripMenuItem_Click);
            // 
            // securityToolStripSeparator
            // 
            this.securityToolStripSeparator.Name = "securityToolStripSeparator";
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Text = "&Print...";
            this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // printPageSetupToolStripMenuItem
            // 
            this.printPageSetupToolStripMenuItem.Name = "printPageSetupToolStripMenuItem";
            this.printPageSetupToolStripMenuItem.Text = "Page set&up...";
            this.printPageSetupToolStripMenuItem.Click += new System.EventHandler(this.printPageSetupToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Text = "Print pre&view...";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // printToolStripSeparator
            // 
            this.printToolStripSeparator.Name = "printToolStripSeparator";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Text = "&Close viewer";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripButton_Click);
            // 
            // logoutToolStripSeparator
            // 
            this.logoutToolStripSeparator.Name = "logoutToolStripSeparator";
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Text = "Log ou&t";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitMenu_Click);
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openProjectToolStripMenuItem,
            this.openToolStripSeparator,
            this.recentlyOpenedToolStripMenuItem,
            this.recentlyOpenedToolStripSeparator,
            this.saveAsToolStripMenuItem,
            this.saveAsToolStripSeparator,
            this.secureFileToolStripMenuItem,
            this.securityToolStripSeparator,
            this.printToolStripMenuItem,
            this.printPageSetupToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.printToolStripSeparator,
            this.closeToolStripMenuItem,
            this.logoutToolStripSeparator,
            this.logoutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Text = "&File";
            // 
            // editProjectFiltersToolStripMenuItem
            // 
            this.editProjectFiltersToolStripMenuItem.Name = "editProjectFiltersToolStripMenuItem";
            this.editProjectFiltersToolStripMenuItem.Text = "&Filters...";
            this.editProjectFiltersToolStripMenuItem.Click += new System.EventHandler(this.editProjectFiltersToolStripMenuItem_Click);
            // 
            // editAlarmsToolStripMenuItem
            // 
            this.editAlarmsToolStripMenuItem.Name = "editAlarmsToolStripMenuItem";
            this.editAlarmsToolStripMenuItem.Text = "&Alarms...";
            this.editAlarmsToolStripMenuItem.Click += new System.EventHandler(this.editAlarmsToolStripMenuItem_Click);
            // 
            // ProjectToolStripMenuItem
            // 
            this.ProjectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editProjectFiltersToolStripMenuItem,
            this.editAlarmsToolStripMenuItem});
            this.ProjectToolStripMenuItem.Name = "ProjectToolStripMenuItem";
            this.ProjectToolStripMenuItem.Text = "&Project";
            this.ProjectToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ProjectToolStripMenuItem_DropDownOpening);
            this.ProjectToolStripMenuItem.DropDownClosed += new System.EventHandler(this.ProjectToolStripMenuItem_DropDownClosed);
            // 
            // editAccountsToolStripMenuItem
            // 
            this.editAccountsToolStripMenuItem.Name = "editAccountsToolStripMenuItem";
            this.editAccountsToolStripMenuItem.Text = "&Accounts...";
            this.editAccountsToolStripMenuItem.Click += new System.EventHandler(this.editAccountToolStripMenuItem_Click);
            // 
            // editFiltersToolStripMenuItem
            // 
            this.editFiltersToolStripMenuItem.Name = "editFiltersToolStripMenuItem";
            this.editFiltersToolStripMenuItem.Text = "&Filters...";
            this.editFiltersToolStripMenuItem.Click += new System.EventHandler(this.editFiltersToolStripMenuItem_Click);
            // 
            // BugzillaToolStripMenuItem
            // 
            this.BugzillaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editAccountsToolStripMenuItem,
            this.editFiltersToolStripMenuItem});
            this.BugzillaToolStripMenuItem.Name = "BugzillaToolStripMenuItem";
            this.BugzillaToolStripMenuItem.Text = "&Bugzilla";
            this.BugzillaToolStripMenuItem.DropDownOpening += new System.EventHandler(this.BugzillaToolStripMenuItem_DropDownOpening);
            this.BugzillaToolStripMenuItem.DropDownClosed += new System.EventHandler(this.BugzillaToolStripMenuItem_DropDownClosed);
            // 
            // editSharePointSitesToolStripMenuItem
            // 
            this.editSharePointSitesToolStripMenuItem.Name = "editSharePointSitesToolStripMenuItem";
            this.editSharePointSitesToolStripMenuItem.Text = "&Manage sites...";
            this.editSharePointSitesToolStripMenuItem.Click += new System.EventHandler(this.editSharePointSitesToolStripMenuItem_Click);
            // 
            // sharePointToolStripMenuItem
            // 
            this.sharePointToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editSharePointSitesToolStripMenuItem});
            this.sharePointToolStripMenuItem.Name = "sharePointToolStripMenuItem";
            this.sharePointToolStripMenuItem.Text = "&SharePoint";
            // 
            // options1ToolStripMenuItem
            // 
            this.options1ToolStripMenuItem.Name = "options1ToolStripMenuItem";
            this.options1ToolStripMenuItem.Text = "&Options...";
            this.options1ToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // customizeLPColorsToolStripMenuItem
            // 
            this.customizeLPColorsToolStripMenuItem.Name = "customizeLPColorsToolStripMenuItem";
            this.customizeLPColorsToolStripMenuItem.Text = "Customize &colors...";
            this.customizeLPColorsToolStripMenuItem.Click += new System.EventHandler(this.customizeLPColorsToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // showProjectPortfolioToolStripMenuItem
            // 
            this.showProjectPortfolioToolStripMenuItem.Name = "showProjectPortfolioToolStripMenuItem";
            this.showProjectPortfolioToolStripMenuItem.Text = "Show project &portfolio";
            this.showProjectPortfolioToolStripMenuItem.CheckOnClick = true;
            this.showProjectPortfolioToolStripMenuItem.Click += new System.EventHandler(this.showProjectPortfolioToolStripMenuItem_Click);
            // 
            // showProjectDashboardToolStripMenuItem
            // 
            this.showProjectDashboardToolStripMenuItem.Name = "showProjectDashboardToolStripMenuItem";
            this.showProjectDashboardToolStripMenuItem.Text = "Show project &dashboard";
            this.showProjectDashboardToolStripMenuItem.CheckOnClick = true;
            this.showProjectDashboardToolStripMenuItem.Click += new System.EventHandler(this.showProjectDashboardToolStripMenuItem_Click);
            // 
            // showCollaborationToolStripMenuItem
            // 
            this.showCollaborationToolStripMenuItem.Name = "showCollaborationToolStripMenuItem";
            this.showCollaborationToolStripMenuItem.Text = "Show co&llaboration";
            this.showCollaborationToolStripMenuItem.CheckOnClick = true;
            this.showCollaborationToolStripMenuItem.Click += new System.EventHandler(this.showCollaborationToolStripMenuItem_Click);
            // 
            // showBugzillaToolStripMenuItem
            // 
            this.showBugzillaToolStripMenuItem.Name = "showBugzillaToolStripMenuItem";
            this.showBugzillaToolStripMenuItem.Text = "Show &Bugzilla";
            this.showBugzillaToolStripMenuItem.CheckOnClick = true;
            this.showBugzillaToolStripMenuItem.Click += new System.EventHandler(this.showBugzillaToolStripMenuItem_Click);
            // 
            // showSharePointToolStripMenuItem
            // 
            this.showSharePointToolStripMenuItem.Name = "showSharePointToolStripMenuItem";
            this.showSharePointToolStripMenuItem.Text = "Show &SharePoint";
            this.showSharePointToolStripMenuItem.CheckOnClick = true;
            this.showSharePointToolStripMenuItem.Click += new System.EventHandler(this.showSharePointToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // serverConnectionToolStripMenuItem
            // 
            this.serverConnectionToolStripMenuItem.Name = "serverConnectionToolStripMenuItem";
            this.serverConnectionToolStripMenuItem.Text = "Server co&nnection...";
            this.serverConnectionToolStripMenuItem.Click += new System.EventHandler(this.serverConnectionToolStripMenuItem_Click);
            // 
            // userSetupToolStripMenuItem
            // 
            this.userSetupToolStripMenuItem.Name = "userSetupToolStripMenuItem";
            this.userSetupToolStripMenuItem.Text = "My &account...";
            this.userSetupToolStripMenuItem.Click += new System.EventHandler(this.userSetupToolStripMenuItem_Click);
            // 
            // proxySettingsToolStripMenuItem
            // 
            this.proxySettingsToolStripMenuItem.Name = "proxySettingsToolStripMenuItem";
            this.proxySettingsToolStripMenuItem.Text = "Pro&xy settings...";
            this.proxySettingsToolStripMenuItem.Click += new System.EventHandler(this.proxySettingsToolStripMenuItem_Click);
            // 
            // serverConnectionToolStripSeparator
            // 
            this.serverConnectionToolStripSeparator.Name = "serverConnectionToolStripSeparator";
            // 
            // fileTransfersToolStripSeparator
            // 
            this.fileTransfersToolStripSeparator.Name = "fileTransfersToolStripSeparator";
            // 
            // fileTransfers1ToolStripMenuItem
            // 
            this.fileTransfers1ToolStripMenuItem.Name = "fileTransfers1ToolStripMenuItem";
            this.fileTransfers1ToolStripMenuItem.Text = "File &transfers";
            this.fileTransfers1ToolStripMenuItem.Click += new System.EventHandler(this.fileTransfersToolStripMenuItem_Click);
            // 
            // ToolsToolStripMenuItem
            // 
            this.ToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.options1ToolStripMenuItem,
            this.customizeLPColorsToolStripMenuItem,
            this.toolStripSeparator11,
            this.showProjectPortfolioToolStripMenuItem,
            this.showProjectDashboardToolStripMenuItem,
            this.showCollaborationToolStripMenuItem,
            this.showBugzillaToolStripMenuItem,
            this.showSharePointToolStripMenuItem,
            this.toolStripSeparator8,
            this.serverConnectionToolStripMenuItem,
            this.userSetupToolStripMenuItem,
            this.proxySettingsToolStripMenuItem,
            this.fileTransfersToolStripSeparator,
            this.fileTransfers1ToolStripMenuItem});
            this.ToolsToolStripMenuItem.Name = "ToolsToolStripMenuItem";
            this.ToolsToolStripMenuItem.Text = "&Tools";
            // 
            // closeAllProjectsToolStripMenuItem
            // 
            this.closeAllProjectsToolStripMenuItem.Name = "closeAllProjectsToolStripMenuItem";
            this.closeAllProjectsToolStripMenuItem.Text = "Close all &project viewers";
            this.closeAllProjectsToolStripMenuItem.Click += new System.EventHandler(this.closeAllProjectsToolStripMenuItem_Click);
            // 
            // closeAllBugzillasToolStripMenuItem
            // 
            this.closeAllBugzillasToolStripMenuItem.Name = "closeAllBugzillasToolStripMenuItem";
            this.closeAllBugzillasToolStripMenuItem.Text = "Close all &Bugzilla viewers";
            this.closeAllBugzillasToolStripMenuItem.Click += new System.EventHandler(this.closeAllBugzillasToolStripMenuItem_Click);
            // 
            // closeAllToolStripMenuItem
            // 
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            this.closeAllToolStripMenuItem.Text = "Close &all viewers";
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.closeAllToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeAllProjectsToolStripMenuItem,
            this.closeAllBugzillasToolStripMenuItem,
            this.closeAllToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Text = "&Window";
            // 
            // help1ToolStripMenuItem
            // 
            this.help1ToolStripMenuItem.Name = "help1ToolStripMenuItem";
            this.help1ToolStripMenuItem.Text = "&Help";
            this.help1ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.help1ToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // OnlineSupportMenuItem
            // 
            this.OnlineSupportMenuItem.Name = "OnlineSupportMenuItem";
            this.OnlineSupportMenuItem.Text = "Online &support";
            this.OnlineSupportMenuItem.Click += new System.EventHandler(this.OnlineSupportMenuItem_Click);
            // 
            // OnlineArticlesMenuItem
            // 
            this.OnlineArticlesMenuItem.Name = "OnlineArticlesMenuItem";
            this.OnlineArticlesMenuItem.Text = "Online a&rticles";
            this.OnlineArticlesMenuItem.Click += new System.EventHandler(this.OnlineArticlesMenuItem_Click);
            // 
            // VoteFeaturesMenuItem
            // 
            this.VoteFeaturesMenuItem.Name = "VoteFeaturesMenuItem";
            this.VoteFeaturesMenuItem.Text = "&Vote for features";
            this.VoteFeaturesMenuItem.Click += new System.EventHandler(this.VoteFeaturesMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // submitErrorOrSuggestionViaEmailToolStripMenuItem
            // 
            this.submitErrorOrSuggestionViaEmailToolStripMenuItem.Name = "submitErrorOrSuggestionViaEmailToolStripMenuItem";
            this.submitErrorOrSuggestionViaEmailToolStripMenuItem.Text = "Submit an &error or a suggestion...";
            this.submitErrorOrSuggestionViaEmailToolStripMenuItem.Click += new System.EventHandler(this.submitErrorOrSuggestionViaEmailToolStripMenuItem_Click);
            // 
            // sendProjectForAnalysisToolStripMenuItem
            // 
            this.sendProjectForAnalysisToolStripMenuItem.Name = "sendProjectForAnalysisToolStripMenuItem";
            this.sendProjectForAnalysisToolStripMenuItem.Text = "Send a project for a&nalysis...";
            this.sendProjectForAnalysisToolStripMenuItem.Click += new System.EventHandler(this.sendProjectForAnalysisToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Text = "&Register Premium Viewer...";
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
            // 
            // trialHelpToolStripMenuItem
            // 
            this.trialHelpToolStripMenuItem.Name = "trialHelpToolStripMenuItem";
            this.trialHelpToolStripMenuItem.Text = "Sign up for a Collaboration &trial...";
            this.trialHelpToolStripMenuItem.Click += new System.EventHandler(this.trialHelpToolStripMenuItem_Click);
            // 
            // purchaseToolStripSeparator
            // 
            this.purchaseToolStripSeparator.Name = "purchaseToolStripSeparator";
            // 
            // purchaseLicensesToolStripMenuItem
            // 
            this.purchaseLicensesToolStripMenuItem.Name = "purchaseLicensesToolStripMenuItem";
            this.purchaseLicensesToolStripMenuItem.Text = "&Purchase licenses...";
            this.purchaseLicensesToolStripMenuItem.Click += new System.EventHandler(this.purchaseLicensesToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // about1ToolStripMenuItem
            // 
            this.about1ToolStripMenuItem.Name = "about1ToolStripMenuItem";
            this.about1ToolStripMenuItem.Text = "&About LiveProject...";
            this.about1ToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // help2ToolStripMenuItem
            // 
            this.help2ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.help1ToolStripMenuItem,
            this.OnlineSupportMenuItem,
            this.OnlineArticlesMenuItem,
            this.VoteFeaturesMenuItem,
            this.toolStripSeparator3,
            this.submitErrorOrSuggestionViaEmailToolStripMenuItem,
            this.sendProjectForAnalysisToolStripMenuItem,
            this.toolStripSeparator4,
            this.registerToolStripMenuItem,
            this.trialHelpToolStripMenuItem,
            this.purchaseToolStripSeparator,
            this.purchaseLicensesToolStripMenuItem,
            this.toolStripSeparator10,
            this.about1ToolStripMenuItem});
            this.help2ToolStripMenuItem.Name = "help2ToolStripMenuItem";
            this.help2ToolStripMenuItem.Text = "&Help";
            // 
            // localMSProjectToolStripMenuItem
            // 
            this.localMSProjectToolStripMenuItem.Name = "localMSProjectToolStripMenuItem";
            this.localMSProjectToolStripMenuItem.Text = "&Local project file...";
            this.localMSProjectToolStripMenuItem.Click += new System.EventHandler(this.ProjectLocalToolStripMenuItem_Click);
            // 
            // msProjectToolStripMenuItem
            // 
            this.msProjectToolStripMenuItem.Name = "msProjectToolStripMenuItem";
            this.msProjectToolStripMenuItem.Text = "Project from LiveProject &Server...";
            this.msProjectToolStripMenuItem.Click += new System.EventHandler(this.MSProjectToolStripMenuItem1_Click);
            // 
            // openMSProjectWebToolStripMenuItem
            // 
            this.openMSProjectWebToolStripMenuItem.Name = "openMSProjectWebToolStripMenuItem";
            this.openMSProjectWebToolStripMenuItem.Text = "Project from a &web address...";
            this.openMSProjectWebToolStripMenuItem.Click += new System.EventHandler(this.openMSProjectWebToolStripMenuItem_Click);
            // 
            // bugzillaMonitorToolStripMenuItem
            // 
            this.bugzillaMonitorToolStripMenuItem.Name = "bugzillaMonitorToolStripMenuItem";
            this.bugzillaMonitorToolStripMenuItem.Text = "&Bugzilla viewer...";
            this.bugzillaMonitorToolStripMenuItem.Click += new System.EventHandler(this.BugzillaToolStripMenuItem1_Click);
            // 
            // showLiveProjectToolStripMenuItem
            // 
            this.showLiveProjectToolStripMenuItem.Name = "showLiveProjectToolStripMenuItem";
            this.showLiveProjectToolStripMenuItem.Text = "&Show LiveProject";
            this.showLiveProjectToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.showLiveProjectToolStripMenuItem.Click += new System.EventHandler(this.showLiveProjectToolStripMenuItem_Click);
            // 
            // TopToolStripSeparator
            // 
            this.TopToolStripSeparator.Name = "TopToolStripSeparator";
            // 
            // ShowAllToolStripMenuItem
            // 
            this.ShowAllToolStripMenuItem.Name = "ShowAllToolStripMenuItem";
            this.ShowAllToolStripMenuItem.Text = "Show all &viewers";
            this.ShowAllToolStripMenuItem.DropDown = this.contextMenuStrip1;
            this.ShowAllToolStripMenuItem.Click += new System.EventHandler(this.ShowAllToolStripMenuItem_Click);
            // 
            // hideAllToolStripMenuItem
            // 
            this.hideAllToolStripMenuItem.Name = "hideAllToolStripMenuItem";
            this.hideAllToolStripMenuItem.Text = "&Hide all";
            this.hideAllToolStripMenuItem.Click += new System.EventHandler(this.hideAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // addProjectToolStripMenuItem
            // 
            this.addProjectToolStripMenuItem.Name = "addProjectToolStripMenuItem";
            this.addProjectToolStripMenuItem.Text = "Add &project viewer...";
            this.addProjectToolStripMenuItem.Click += new System.EventHandler(this.ProjectLocalToolStripMenuItem_Click);
            // 
            // MSProjectToolStripMenuItem1
            // 
            this.MSProjectToolStripMenuItem1.Name = "MSProjectToolStripMenuItem1";
            this.MSProjectToolStripMenuItem1.Text = "Add project viewer from &server...";
            this.MSProjectToolStripMenuItem1.Click += new System.EventHandler(this.MSProjectToolStripMenuItem1_Click);
            // 
            // addBugzillTtoolStripMenuItem
            // 
            this.addBugzillTtoolStripMenuItem.Name = "addBugzillTtoolStripMenuItem";
            this.addBugzillTtoolStripMenuItem.Text = "Add &Bugzilla viewer...";
            this.addBugzillTtoolStripMenuItem.Click += new System.EventHandler(this.BugzillaToolStripMenuItem1_Click);
            // 
            // BugzillaToolStripMenuItem1
            // 
            this.BugzillaToolStripMenuItem1.Name = "BugzillaToolStripMenuItem1";
            this.BugzillaToolStripMenuItem1.Text = "&Bugzilla viewer...";
            this.BugzillaToolStripMenuItem1.Click += new System.EventHandler(this.BugzillaToolStripMenuItem1_Click);
            // 
            // explorerToolStripMenuItem
            // 
            this.explorerToolStripMenuItem.Name = "explorerToolStripMenuItem";
            this.explorerToolStripMenuItem.Text = "&Explore server";
            this.explorerToolStripMenuItem.Click += new System.EventHandler(this.explorerToolStripMenuItem_Click);
            // 
            // transactionsToolStripMenuItem
            // 
            this.transactionsToolStripMenuItem.Name = "transactionsToolStripMenuItem";
            this.transactionsToolStripMenuItem.Text = "S&uggestions";
            this.transactionsToolStripMenuItem.Click += new System.EventHandler(this.transactionsToolStripMenuItem_Click);
            // 
            // usersToolStripMenuItem
            // 
            this.usersToolStripMenuItem.Name = "usersToolStripMenuItem";
            this.usersToolStripMenuItem.Text = "&Users";
            this.usersToolStripMenuItem.Click += new System.EventHandler(this.usersToolStripMenuItem_Click);
            // 
            // fileTransfersToolStripMenuItem
            // 
            this.fileTransfersToolStripMenuItem.Name = "fileTransfersToolStripMenuItem";
            this.fileTransfersToolStripMenuItem.Text = "File &transfers";
            this.fileTransfersToolStripMenuItem.Click += new System.EventHandler(this.fileTransfersToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "&Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About LiveProject...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // ExitMenu
            // 
            this.ExitMenu.Name = "ExitMenu";
            this.ExitMenu.Text = "E&xit";
            this.ExitMenu.Click += new System.EventHandler(this.ExitMenu_Click);
            // 
            // clearIconToolStripMenuItem
            // 
            this.clearIconToolStripMenuItem.Name = "clearIconToolStripMenuItem";
            this.clearIconToolStripMenuItem.Text = "&Clear icon";
            this.clearIconToolStripMenuItem.Click += new System.EventHandler(this.clearIconToolStripMenuItem_Click);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "mpp";
            this.openFileDialog1.Filter = "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|*.mpp;*.mpt;*.mpx;*.xml;*.mpp.lpsec;*." +
                "mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;|All files|*.*";
            // 
            // loginTimer
            // 
            this.loginTimer.Interval = 60000;
            this.loginTimer.Tick += new System.EventHandler(this.loginTimer_Tick);
            // 
            // delayedActivityTimer
            // 
            this.delayedActivityTimer.Enabled = true;
            this.delayedActivityTimer.Interval = 10000;
            this.delayedActivityTimer.Tick += new System.EventHandler(this.delayedActivityTimer_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.ProjectToolStripMenuItem,
            this.BugzillaToolStripMenuItem,
            this.sharePointToolStripMenuItem,
            this.ToolsToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.help2ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripDropDownButton,
            this.openPrintToolStripSeparator,
            this.printToolStripButton,
            this.closeToolStripButton,
            this.loginToolStripButton,
            this.upgradeNowToolStripSeparator,
            this.upgradeNowToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(984, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // openToolStripDropDownButton
            // 
            this.openToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.localMSProjectToolStripMenuItem,
            this.msProjectToolStripMenuItem,
            this.openMSProjectWebToolStripMenuItem,
            this.bugzillaMonitorToolStripMenuItem});
            this.openToolStripDropDownButton.Image = global::DashBoard.Properties.Resources.project;
            this.openToolStripDropDownButton.Name = "openToolStripDropDownButton";
            this.openToolStripDropDownButton.Size = new System.Drawing.Size(62, 22);
            this.openToolStripDropDownButton.Text = "Open";
            this.openToolStripDropDownButton.ToolTipText = "Open a project or a Bugzilla viewer";
            this.openToolStripDropDownButton.Click += new System.EventHandler(this.openToolStripDropDownButton_Click);
            // 
            // openPrintToolStripSeparator
            // 
            this.openPrintToolStripSeparator.Name = "openPrintToolStripSeparator";
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new System.Drawing.Size(36, 22);
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // closeToolStripButton
            // 
            this.closeToolStripButton.Image = global::DashBoard.Properties.Resources.CloseIcon;
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Size = new System.Drawing.Size(56, 22);
            this.closeToolStripButton.Text = "Close";
            this.closeToolStripButton.ToolTipText = "Close the viewer";
            this.closeToolStripButton.Click += new System.EventHandler(this.closeToolStripButton_Click);
            // 
            // loginToolStripButton
            // 
            this.loginToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.loginToolStripButton.Name = "loginToolStripButton";
            this.loginToolStripButton.Size = new System.Drawing.Size(41, 22);
            this.loginToolStripButton.Text = "Log in";
            this.loginToolStripButton.ToolTipText = "Log in to LiveProject Server";
            this.loginToolStripButton.Click += new System.EventHandler(this.loginToolStripButton_Click);
            // 
            // upgradeNowToolStripSeparator
            // 
            this.upgradeNowToolStripSeparator.Name = "upgradeNowToolStripSeparator";
            // 
            // upgradeNowToolStripButton
            // 
            this.upgradeNowToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.upgradeNowToolStripButton.ForeColor = System.Drawing.Color.DarkRed;
            this.upgradeNowToolStripButton.Name = "upgradeNowToolStripButton";
            this.upgradeNowToolStripButton.Size = new System.Drawing.Size(81, 22);
            this.upgradeNowToolStripButton.Text = "Upgrade now!";
            this.upgradeNowToolStripButton.Click += new System.EventHandler(this.upgradeNowToolStripButton_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(984, 613);
            this.panel1.TabIndex = 3;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.portfolioDashboardTabPage);
            this.tabControl.Controls.Add(this.projectMonitorsTabPage);
            this.tabControl.Controls.Add(this.bugzillaMonitorsTabPage);
            this.tabControl.Controls.Add(this.sharePointTabPage);
            this.tabControl.Controls.Add(this.explorerTabPage);
            this.tabControl.Controls.Add(this.suggestionManagementTabPage);
            this.tabControl.Controls.Add(this.userManagementTabPage);
            this.tabControl.Controls.Add(this.HelpTabPage);
            this.tabControl.Controls.Add(this.notevaultTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(984, 613);
            this.tabControl.TabIndex = 2;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            this.tabControl.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Deselecting);
            // 
            // portfolioDashboardTabPage
            // 
            this.portfolioDashboardTabPage.Controls.Add(this.projectPortfolioUpgradePromptPanel);
            this.portfolioDashboardTabPage.Controls.Add(this.projectPortfolioDashboard1);
            this.portfolioDashboardTabPage.Controls.Add(this.projectPortfolioStatusStripPlusControl);
            this.portfolioDashboardTabPage.Location = new System.Drawing.Point(4, 22);
            this.portfolioDashboardTabPage.Name = "portfolioDashboardTabPage";
            this.portfolioDashboardTabPage.Size = new System.Drawing.Size(976, 587);
            this.portfolioDashboardTabPage.TabIndex = 0;
            this.portfolioDashboardTabPage.Text = "Project Portfolio";
            this.portfolioDashboardTabPage.UseVisualStyleBackColor = true;
            // 
            // projectPortfolioUpgradePromptPanel
            // 
            this.projectPortfolioUpgradePromptPanel.Feature = "portfolio";
            this.projectPortfolioUpgradePromptPanel.Location = new System.Drawing.Point(178, 120);
            this.projectPortfolioUpgradePromptPanel.Mode = DashBoard.UpgradePromptPanel.UpgradeMode.PREMIUM;
            this.projectPortfolioUpgradePromptPanel.Name = "projectPortfolioUpgradePromptPanel";
            this.projectPortfolioUpgradePromptPanel.Size = new System.Drawing.Size(620, 310);
            this.projectPortfolioUpgradePromptPanel.TabIndex = 10;
            this.projectPortfolioUpgradePromptPanel.Visible = false;
            // 
            // projectPortfolioDashboard1
            // 
            this.projectPortfolioDashboard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectPortfolioDashboard1.Location = new System.Drawing.Point(0, 0);
            this.projectPortfolioDashboard1.Name = "projectPortfolioDashboard1";
            this.projectPortfolioDashboard1.Size = new System.Drawing.Size(976, 565);
            this.projectPortfolioDashboard1.TabIndex = 0;
            // 
            // projectPortfolioStatusStripPlusControl
            // 
            this.projectPortfolioStatusStripPlusControl.Location = new System.Drawing.Point(0, 565);
            this.projectPortfolioStatusStripPlusControl.Name = "projectPortfolioStatusStripPlusControl";
            this.projectPortfolioStatusStripPlusControl.ShowCancel = false;
            this.projectPortfolioStatusStripPlusControl.Size = new System.Drawing.Size(976, 22);
            this.projectPortfolioStatusStripPlusControl.TabIndex = 9;
            // 
            // projectMonitorsTabPage
            // 
            this.projectMonitorsTabPage.Controls.Add(this.noProjectsLabel);
            this.projectMonitorsTabPage.Controls.Add(this.localProjectLinkLabel);
            this.projectMonitorsTabPage.Controls.Add(this.serverProjectLinkLabel);
            this.projectMonitorsTabPage.Controls.Add(this.collaborateLabel);
            this.projectMonitorsTabPage.Controls.Add(this.signupTrialLinkLabel);
            this.projectMonitorsTabPage.Controls.Add(this.upgradeNowLinkLabel);
            this.projectMonitorsTabPage.Controls.Add(this.addServerProjectLinkLabel);
            this.projectMonitorsTabPage.Controls.Add(this.inviteUsersLinkLabel);
            this.projectMonitorsTabPage.Controls.Add(this.projectMonitorsTabControl);
            this.projectMonitorsTabPage.Controls.Add(this.projectStatusStripPlusControl);
            this.projectMonitorsTabPage.Location = new System.Drawing.Point(4, 22);
            this.projectMonitorsTabPage.Name = "projectMonitorsTabPage";
            this.projectMonitorsTabPage.Size = new System.Drawing.Size(976, 587);
            this.projectMonitorsTabPage.TabIndex = 1;
            this.projectMonitorsTabPage.Text = "Projects";
            this.projectMonitorsTabPage.UseVisualStyleBackColor = true;
            // 
            // noProjectsLabel
            // 
            this.noProjectsLabel.AutoSize = true;
            this.noProjectsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.noProjectsLabel.Location = new System.Drawing.Point(24, 40);
            this.noProjectsLabel.Name = "noProjectsLabel";
            this.noProjectsLabel.TabIndex = 1;
            this.noProjectsLabel.Text = "No project is open.";
            // 
            // localProjectLinkLabel
            // 
            this.localProjectLinkLabel.AutoSize = true;
            this.localProjectLinkLabel.Location = new System.Drawing.Point(24, 70);
            this.localProjectLinkLabel.Name = "localProjectLinkLabel";
            this.localProjectLinkLabel.TabIndex = 2;
            this.localProjectLinkLabel.TabStop = true;
            this.localProjectLinkLabel.Text = "Open a project file from this computer";
            this.localProjectLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.localProjectLinkLabel_LinkClicked);
            // 
            // serverProjectLinkLabel
            // 
            this.serverProjectLinkLabel.AutoSize = true;
            this.serverProjectLinkLabel.Location = new System.Drawing.Point(24, 94);
            this.serverProjectLinkLabel.Name = "serverProjectLinkLabel";
            this.serverProjectLinkLabel.TabIndex = 3;
            this.serverProjectLinkLabel.TabStop = true;
            this.serverProjectLinkLabel.Text = "Open a project from LiveProject Server";
            this.serverProjectLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.serverProjectLinkLabel_LinkClicked);
            // 
            // collaborateLabel
            // 
            this.collaborateLabel.AutoSize = true;
            this.collaborateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.collaborateLabel.Location = new System.Drawing.Point(24, 140);
            this.collaborateLabel.Name = "collaborateLabel";
            this.collaborateLabel.TabIndex = 4;
            this.collaborateLabel.Text = "Collaborate with your team:";
            // 
            // signupTrialLinkLabel
            // 
            this.signupTrialLinkLabel.AutoSize = true;
            this.signupTrialLinkLabel.Location = new System.Drawing.Point(24, 170);
            this.signupTrialLinkLabel.Name = "signupTrialLinkLabel";
            this.signupTrialLinkLabel.TabIndex = 5;
            this.signupTrialLinkLabel.TabStop = true;
            this.signupTrialLinkLabel.Text = "Sign up for a free LiveProject Collaboration trial";
            this.signupTrialLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.signupTrialLinkLabel_LinkClicked);
            // 
            // upgradeNowLinkLabel
            // 
            this.upgradeNowLinkLabel.AutoSize = true;
            this.upgradeNowLinkLabel.Location = new System.Drawing.Point(24, 194);
            this.upgradeNowLinkLabel.Name = "upgradeNowLinkLabel";
            this.upgradeNowLinkLabel.TabIndex = 6;
            this.upgradeNowLinkLabel.TabStop = true;
            this.upgradeNowLinkLabel.Text = "Upgrade now";
            this.upgradeNowLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.upgradeNowLinkLabel_LinkClicked);
            // 
            // addServerProjectLinkLabel
            // 
            this.addServerProjectLinkLabel.AutoSize = true;
            this.addServerProjectLinkLabel.Location = new System.Drawing.Point(24, 218);
            this.addServerProjectLinkLabel.Name = "addServerProjectLinkLabel";
            this.addServerProjectLinkLabel.TabIndex = 7;
            this.addServerProjectLinkLabel.TabStop = true;
            this.addServerProjectLinkLabel.Text = "Add a project file to LiveProject Server";
            this.addServerProjectLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.addServerProjectLinkLabel_LinkClicked);
            // 
            // inviteUsersLinkLabel
            // 
            this.inviteUsersLinkLabel.AutoSize = true;
            this.inviteUsersLinkLabel.Location = new System.Drawing.Point(24, 242);
            this.inviteUsersLinkLabel.Name = "inviteUsersLinkLabel";
            this.inviteUsersLinkLabel.TabIndex = 8;
            this.inviteUsersLinkLabel.TabStop = true;
            this.inviteUsersLinkLabel.Text = "Invite users to your account";
            this.inviteUsersLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.inviteUsersLinkLabel_LinkClicked);
            // 
            // projectMonitorsTabControl
            // 
            this.projectMonitorsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectMonitorsTabControl.Location = new System.Drawing.Point(0, 0);
            this.projectMonitorsTabControl.Name = "projectMonitorsTabControl";
            this.projectMonitorsTabControl.Size = new System.Drawing.Size(976, 565);
            this.projectMonitorsTabControl.TabIndex = 0;
            this.projectMonitorsTabControl.SelectedIndexChanged += new System.EventHandler(this.projectMonitorsTabControl_SelectedIndexChanged);
            this.projectMonitorsTabControl.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.projectMonitorsTabControl_ControlAdded);
            this.projectMonitorsTabControl.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.projectMonitorsTabControl_ControlRemoved);
            // 
            // projectStatusStripPlusControl
            // 
            this.projectStatusStripPlusControl.Location = new System.Drawing.Point(0, 565);
            this.projectStatusStripPlusControl.Name = "projectStatusStripPlusControl";
            this.projectStatusStripPlusControl.ShowCancel = false;
            this.projectStatusStripPlusControl.Size = new System.Drawing.Size(976, 22);
            this.projectStatusStripPlusControl.TabIndex = 9;
            this.projectStatusStripPlusControl.RotateLabelClicked += new System.EventHandler(this.OnRotateLabelClicked);
            // 
            // bugzillaMonitorsTabPage
            // 
            this.bugzillaMonitorsTabPage.Controls.Add(this.noBugzillaLabel);
            this.bugzillaMonitorsTabPage.Controls.Add(this.bugzillaLinkLabel);
            this.bugzillaMonitorsTabPage.Controls.Add(this.bugzillaMonitorsTabControl);
            this.bugzillaMonitorsTabPage.Controls.Add(this.bugzillaStatusStripPlusControl);
            this.bugzillaMonitorsTabPage.Location = new System.Drawing.Point(4, 22);
            this.bugzillaMonitorsTabPage.Name = "bugzillaMonitorsTabPage";
            this.bugzillaMonitorsTabPage.Size = new System.Drawing.Size(976, 587);
            this.bugzillaMonitorsTabPage.TabIndex = 2;
            this.bugzillaMonitorsTabPage.Text = "Bugzilla";
            this.bugzillaMonitorsTabPage.UseVisualStyleBackColor = true;
            // 
            // noBugzillaLabel
            // 
            this.noBugzillaLabel.AutoSize = true;
            this.noBugzillaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.noBugzillaLabel.Location = new System.Drawing.Point(24, 40);
            this.noBugzillaLabel.Name = "noBugzillaLabel";
            this.noBugzillaLabel.TabIndex = 1;
            this.noBugzillaLabel.Text = "No Bugzilla viewer is open.";
            // 
            // bugzillaLinkLabel
            // 
            this.bugzillaLinkLabel.AutoSize = true;
            this.bugzillaLinkLabel.Location = new System.Drawing.Point(24, 70);
            this.bugzillaLinkLabel.Name = "bugzillaLinkLabel";
            this.bugzillaLinkLabel.TabIndex = 2;
            this.bugzillaLinkLabel.TabStop = true;
            this.bugzillaLinkLabel.Text = "Open a Bugzilla viewer";
            this.bugzillaLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.bugzillaLinkLabel_LinkClicked);
            // 
            // bugzillaMonitorsTabControl
            // 
            this.bugzillaMonitorsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bugzillaMonitorsTabControl.Location = new System.Drawing.Point(0, 0);
            this.bugzillaMonitorsTabControl.Name = "bugzillaMonitorsTabControl";
            this.bugzillaMonitorsTabControl.Size = new System.Drawing.Size(976, 565);
            this.bugzillaMonitorsTabControl.TabIndex = 0;
            this.bugzillaMonitorsTabControl.SelectedIndexChanged += new System.EventHandler(this.bugzillaMonitorsTabControl_SelectedIndexChanged);
            this.bugzillaMonitorsTabControl.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.bugzillaMonitorsTabControl_ControlAdded);
            this.bugzillaMonitorsTabControl.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.bugzillaMonitorsTabControl_ControlRemoved);
            // 
            // bugzillaStatusStripPlusControl
            // 
            this.bugzillaStatusStripPlusControl.Location = new System.Drawing.Point(0, 565);
            this.bugzillaStatusStripPlusControl.Name = "bugzillaStatusStripPlusControl";
            this.bugzillaStatusStripPlusControl.ShowCancel = false;
            this.bugzillaStatusStripPlusControl.Size = new System.Drawing.Size(976, 22);
            this.bugzillaStatusStripPlusControl.TabIndex = 9;
            this.bugzillaStatusStripPlusControl.RotateLabelClicked += new System.EventHandler(this.OnRotateLabelClicked);
            // 
            // sharePointTabPage
            // 
            this.sharePointTabPage.Controls.Add(this.sharePointUpgradePromptPanel);
            this.sharePointTabPage.Controls.Add(this.sharePointTabControl);
            this.sharePointTabPage.Controls.Add(this.sharePointStatusStripPlusControl);
            this.sharePointTabPage.Location = new System.Drawing.Point(4, 22);
            this.sharePointTabPage.Name = "sharePointTabPage";
            this.sharePointTabPage.Size = new System.Drawing.Size(976, 587);
            this.sharePointTabPage.TabIndex = 3;
            this.sharePointTabPage.Text = "SharePoint";
            this.sharePointTabPage.UseVisualStyleBackColor = true;
            // 
            // sharePointUpgradePromptPanel
            // 
            this.sharePointUpgradePromptPanel.Feature = "sharepoint";
            this.sharePointUpgradePromptPanel.Location = new System.Drawing.Point(178, 120);
            this.sharePointUpgradePromptPanel.Mode = DashBoard.UpgradePromptPanel.UpgradeMode.PREMIUM;
            this.sharePointUpgradePromptPanel.Name = "sharePointUpgradePromptPanel";
            this.sharePointUpgradePromptPanel.Size = new System.Drawing.Size(620, 310);
            this.sharePointUpgradePromptPanel.TabIndex = 10;
            this.sharePointUpgradePromptPanel.Visible = false;
            // 
            // sharePointTabControl
            // 
            this.sharePointTabControl.Controls.Add(this.sharePointExplorerTabPage);
            this.sharePointTabControl.Controls.Add(this.sharePointBrowserTabPage);
            this.sharePointTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sharePointTabControl.Location = new System.Drawing.Point(0, 0);
            this.sharePointTabControl.Name = "sharePointTabControl";
            this.sharePointTabControl.SelectedIndex = 0;
            this.sharePointTabControl.Size = new System.Drawing.Size(976, 565);
            this.sharePointTabControl.TabIndex = 0;
            // 
            // sharePointExplorerTabPage
            // 
            this.sharePointExplorerTabPage.Controls.Add(this.sharePointExplorerControl1);
            this.sharePointExplorerTabPage.Location = new System.Drawing.Point(4, 22);
            this.sharePointExplorerTabPage.Name = "sharePointExplorerTabPage";
            this.sharePointExplorerTabPage.Size = new System.Drawing.Size(968, 539);
            this.sharePointExplorerTabPage.TabIndex = 0;
            this.sharePointExplorerTabPage.Text = "Sites";
            this.sharePointExplorerTabPage.UseVisualStyleBackColor = true;
            // 
            // sharePointExplorerControl1
            // 
            this.sharePointExplorerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sharePointExplorerControl1.Location = new System.Drawing.Point(0, 0);
            this.sharePointExplorerControl1.Name = "sharePointExplorerControl1";
            this.sharePointExplorerControl1.Size = new System.Drawing.Size(976, 565);
            this.sharePointExplorerControl1.TabIndex = 0;
            // 
            // sharePointBrowserTabPage
            // 
            this.sharePointBrowserTabPage.Controls.Add(this.sharePointWebBrowserControl1);
            this.sharePointBrowserTabPage.Location = new System.Drawing.Point(4, 22);
            this.sharePointBrowserTabPage.Name = "sharePointBrowserTabPage";
            this.sharePointBrowserTabPage.Size = new System.Drawing.Size(968, 539);
            this.sharePointBrowserTabPage.TabIndex = 1;
            this.sharePointBrowserTabPage.Text = "Browser";
            this.sharePointBrowserTabPage.UseVisualStyleBackColor = true;
            // 
            // sharePointWebBrowserControl1
            // 
            this.sharePointWebBrowserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sharePointWebBrowserControl1.Location = new System.Drawing.Point(0, 0);
            this.sharePointWebBrowserControl1.Name = "sharePointWebBrowserControl1";
            this.sharePointWebBrowserControl1.Size = new System.Drawing.Size(976, 565);
            this.sharePointWebBrowserControl1.TabIndex = 0;
            // 
            // sharePointStatusStripPlusControl
            // 
            this.sharePointStatusStripPlusControl.Location = new System.Drawing.Point(0, 565);
            this.sharePointStatusStripPlusControl.Name = "sharePointStatusStripPlusControl";
            this.sharePointStatusStripPlusControl.ShowCancel = false;
            this.sharePointStatusStripPlusControl.Size = new System.Drawing.Size(976, 22);
            this.sharePointStatusStripPlusControl.TabIndex = 9;
            this.sharePointStatusStripPlusControl.RotateLabelClicked += new System.EventHandler(this.OnRotateLabelClicked);
            // 
            // explorerTabPage
            // 
            this.explorerTabPage.Controls.Add(this.explorerUpgradePromptPanel);
            this.explorerTabPage.Controls.Add(this.explorerControl);
            this.explorerTabPage.Controls.Add(this.explorerStatusStripPlusControl);
            this.explorerTabPage.Location = new System.Drawing.Point(4, 22);
            this.explorerTabPage.Name = "explorerTabPage";
            this.explorerTabPage.Size = new System.Drawing.Size(976, 587);
            this.explorerTabPage.TabIndex = 4;
            this.explorerTabPage.Text = "Explorer";
            this.explorerTabPage.UseVisualStyleBackColor = true;
            // 
            // explorerUpgradePromptPanel
            // 
            this.explorerUpgradePromptPanel.Feature = "explorer";
            this.explorerUpgradePromptPanel.Location = new System.Drawing.Point(178, 120);
            this.explorerUpgradePromptPanel.Mode = DashBoard.UpgradePromptPanel.UpgradeMode.EXPLORER;
            this.explorerUpgradePromptPanel.Name = "explorerUpgradePromptPanel";
            this.explorerUpgradePromptPanel.Size = new System.Drawing.Size(620, 310);
            this.explorerUpgradePromptPanel.TabIndex = 10;
            this.explorerUpgradePromptPanel.Visible = false;
            // 
            // explorerControl
            // 
            this.explorerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerControl.Location = new System.Drawing.Point(0, 0);
            this.explorerControl.Name = "explorerControl";
            this.explorerControl.Size = new System.Drawing.Size(976, 565);
            this.explorerControl.TabIndex = 0;
            // 
            // explorerStatusStripPlusControl
            // 
            this.explorerStatusStripPlusControl.Location = new System.Drawing.Point(0, 565);
            this.explorerStatusStripPlusControl.Name = "explorerStatusStripPlusControl";
            this.explorerStatusStripPlusControl.ShowCancel = false;
            this.explorerStatusStripPlusControl.Size = new System.Drawing.Size(976, 22);
            this.explorerStatusStripPlusControl.TabIndex = 9;
            this.explorerStatusStripPlusControl.RotateLabelClicked += new System.EventHandler(this.OnRotateLabelClicked);
            // 
            // suggestionManagementTabPage
            // 
            this.suggestionManagementTabPage.Controls.Add(this.suggestionsUpgradePromptPanel);
            this.suggestionManagementTabPage.Controls.Add(this.projectChangesControl1);
            this.suggestionManagementTabPage.Controls.Add(this.projectChangesStatusStripPlusControl);
            this.suggestionManagementTabPage.Location = new System.Drawing.Point(4, 22);
            this.suggestionManagementTabPage.Name = "suggestionManagementTabPage";
            this.suggestionManagementTabPage.Size = new System.Drawing.Size(976, 587);
            this.suggestionManagementTabPage.TabIndex = 5;
            this.suggestionManagementTabPage.Text = "Suggestions";
            this.suggestionManagementTabPage.UseVisualStyleBackColor = true;
            // 
            // suggestionsUpgradePromptPanel
            // 
            this.suggestionsUpgradePromptPanel.Feature = "suggestions";
            this.suggestionsUpgradePromptPanel.Location = new System.Drawing.Point(178, 120);
            this.suggestionsUpgradePromptPanel.Mode = DashBoard.UpgradePromptPanel.UpgradeMode.SUGGESTIONS;
            this.suggestionsUpgradePromptPanel.Name = "suggestionsUpgradePromptPanel";
            this.suggestionsUpgradePromptPanel.Size = new System.Drawing.Size(620, 310);
            this.suggestionsUpgradePromptPanel.TabIndex = 10;
            this.suggestionsUpgradePromptPanel.Visible = false;
            // 
            // projectChangesControl1
            // 
            this.projectChangesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectChangesControl1.Location = new System.Drawing.Point(0, 0);
            this.projectChangesControl1.Name = "projectChangesControl1";
            this.projectChangesControl1.Size = new System.Drawing.Size(976, 565);
            this.projectChangesControl1.TabIndex = 0;
            // 
            // projectChangesStatusStripPlusControl
            // 
            this.projectChangesStatusStripPlusControl.Location = new System.Drawing.Point(0, 565);
            this.projectChangesStatusStripPlusControl.Name = "projectChangesStatusStripPlusControl";
            this.projectChangesStatusStripPlusControl.ShowCancel = false;
            this.projectChangesStatusStripPlusControl.Size = new System.Drawing.Size(976, 22);
            this.projectChangesStatusStripPlusControl.TabIndex = 9;
            this.projectChangesStatusStripPlusControl.RotateLabelClicked += new System.EventHandler(this.OnRotateLabelClicked);
            // 
            // userManagementTabPage
            // 
            this.userManagementTabPage.Controls.Add(this.userManagementControl);
            this.userManagementTabPage.Controls.Add(this.userManagementStatusStripPlusControl);
            this.userManagementTabPage.Location = new System.Drawing.Point(4, 22);
            this.userManagementTabPage.Name = "userManagementTabPage";
            this.userManagementTabPage.Size = new System.Drawing.Size(976, 587);
            this.userManagementTabPage.TabIndex = 6;
            this.userManagementTabPage.Text = "Users";
            this.userManagementTabPage.UseVisualStyleBackColor = true;
            // 
            // userManagementControl
            // 
            this.userManagementControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userManagementControl.Location = new System.Drawing.Point(0, 0);
            this.userManagementControl.Name = "userManagementControl";
            this.userManagementControl.Size = new System.Drawing.Size(976, 565);
            this.userManagementControl.TabIndex = 0;
            // 
            // userManagementStatusStripPlusControl
            // 
            this.userManagementStatusStripPlusControl.Location = new System.Drawing.Point(0, 565);
            this.userManagementStatusStripPlusControl.Name = "userManagementStatusStripPlusControl";
            this.userManagementStatusStripPlusControl.ShowCancel = false;
            this.userManagementStatusStripPlusControl.Size = new System.Drawing.Size(976, 22);
            this.userManagementStatusStripPlusControl.TabIndex = 9;
            this.userManagementStatusStripPlusControl.RotateLabelClicked += new System.EventHandler(this.OnRotateLabelClicked);
            // 
            // HelpTabPage
            // 
            this.HelpTabPage.Controls.Add(this.helpSheetControl1);
            this.HelpTabPage.Location = new System.Drawing.Point(4, 22);
            this.HelpTabPage.Name = "HelpTabPage";
            this.HelpTabPage.Size = new System.Drawing.Size(976, 587);
            this.HelpTabPage.TabIndex = 7;
            this.HelpTabPage.Text = "Help";
            this.HelpTabPage.UseVisualStyleBackColor = true;
            // 
            // helpSheetControl1
            // 
            this.helpSheetControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpSheetControl1.Location = new System.Drawing.Point(0, 0);
            this.helpSheetControl1.Name = "helpSheetControl1";
            this.helpSheetControl1.Size = new System.Drawing.Size(976, 565);
            this.helpSheetControl1.TabIndex = 0;
            // 
            // notevaultTabPage
            // 
            this.notevaultTabPage.Controls.Add(this.noteVaultMessagesControl1);
            this.notevaultTabPage.Controls.Add(this.statusStripPlusControl1);
            this.notevaultTabPage.Location = new System.Drawing.Point(4, 22);
            this.notevaultTabPage.Name = "notevaultTabPage";
            this.notevaultTabPage.Size = new System.Drawing.Size(976, 587);
            this.notevaultTabPage.TabIndex = 8;
            this.notevaultTabPage.Text = "Messages";
            this.notevaultTabPage.UseVisualStyleBackColor = true;
            // 
            // noteVaultMessagesControl1
            // 
            this.noteVaultMessagesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noteVaultMessagesControl1.Location = new System.Drawing.Point(0, 0);
            this.noteVaultMessagesControl1.Name = "noteVaultMessagesControl1";
            this.noteVaultMessagesControl1.Size = new System.Drawing.Size(976, 565);
            this.noteVaultMessagesControl1.TabIndex = 0;
            // 
            // statusStripPlusControl1
            // 
            this.statusStripPlusControl1.Location = new System.Drawing.Point(0, 565);
            this.statusStripPlusControl1.Name = "statusStripPlusControl1";
            this.statusStripPlusControl1.ShowCancel = false;
            this.statusStripPlusControl1.Size = new System.Drawing.Size(976, 22);
            this.statusStripPlusControl1.TabIndex = 9;
            // 
            // DashboardOrganiserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.helpProvider1.SetShowHelp(this, true);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "DashboardOrganiserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LiveProject";
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.portfolioDashboardTabPage.ResumeLayout(false);
            this.portfolioDashboardTabPage.PerformLayout();
            this.projectMonitorsTabPage.ResumeLayout(false);
            this.projectMonitorsTabPage.PerformLayout();
            this.bugzillaMonitorsTabPage.ResumeLayout(false);
            this.bugzillaMonitorsTabPage.PerformLayout();
            this.sharePointExplorerTabPage.ResumeLayout(false);
            this.sharePointBrowserTabPage.ResumeLayout(false);
            this.sharePointTabControl.ResumeLayout(false);
            this.sharePointTabPage.ResumeLayout(false);
            this.sharePointTabPage.PerformLayout();
            this.explorerTabPage.ResumeLayout(false);
            this.explorerTabPage.PerformLayout();
            this.suggestionManagementTabPage.ResumeLayout(false);
            this.suggestionManagementTabPage.PerformLayout();
            this.userManagementTabPage.ResumeLayout(false);
            this.userManagementTabPage.PerformLayout();
            this.HelpTabPage.ResumeLayout(false);
            this.notevaultTabPage.ResumeLayout(false);
            this.notevaultTabPage.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem editProjectFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editAlarmsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userSetupToolStripMenuItem;
    }
}
