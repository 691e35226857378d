/*
 * Main window of the dashboard: it builds the designer controls, hooks tray icons, status strips
 * and login events, and opens project files as monitor views. The constructor has a fixed order.
 * It runs InitializeComponent, rearranges the layout for the simplified and basic settings, and
 * publishes Instance. It then attaches and clears the status strips and replays the current login
 * state through the login handlers before subscribing to them. It finishes by registering the
 * window-state settings and configuring menus and tabs. Each public Open* method first moves
 * itself onto the UI thread with BeginInvoke and its matching delegate, then goes through an
 * OpenMonitor overload. That overload reuses a project monitor whose FileNames already hold the
 * file key, or asks FeatureController to add one. Closing the window is intercepted, and the form
 * either exits or hides according to the saved close preference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DashBoard.SharePoint;
using FileTransferLibrary;
using MelnoTia.LiveProject.Localization;
using MelnoTia.LiveProject.UI;
using MileMex;
using ObraRo;
using Logging = ObraRo.Logging;
using LiveProjectClassLibrary;
using SharePointLibrary;
using StickyWindows;
using DashBoard.Controls.Dashboards;
using DashBoard.Controls;

namespace DashBoard
{
    public partial class DashboardOrganiserForm : Form
    {
        /// <summary>
        /// Collaboration and Register message rotation timeout
        /// </summary>
        const int rotateTextsTimeout = 60;
        /// <summary>
        /// Free message. Displayed in tooltip
        /// </summary>
        const string rotateToolTipTextFree = "Click here to sign up for LiveProject Collaboration. FREE, No expiration!";
        /// <summary>
        /// Trial mesage. Displayed in tooltip
        /// </summary>
        const string rotateToolTipTextTrial = "Click here to add more licenses to your account.";
        /// <summary>
        /// Singleton instance
        /// </summary>
        public static DashboardOrganiserForm Instance;
        /// <summary>
        /// "Back side" of the form, associated with the winform form by the SoC principle
        /// </summary>
        private DashboardController DBController;
        /// <summary>
        /// Created in the constructor with this form as its argument, right after Instance is
        /// assigned.
        /// </summary>
        private StickyWindowsController stickyWindow;
        private FormWindowState windowState;
        /// <summary>
        /// Set to true in OnLoad after the base load has run.
        /// </summary>
        private bool IsLoaded = false;
        private TabPage preloginTabPage;
        private bool portfolioRestored = false;
        private FirstTransactionReceivedDialog firstTransactionDialog;
        private MonitorContainer currentMC;
        private TabPage currentPage;
        private int paintFrozen;

        #region Designer Defined VS 2005
        private System.ComponentModel.IContainer components;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem ExitMenu;
        private ToolStripSeparator TopToolStripSeparator;
        private ToolStripMenuItem ShowAllToolStripMenuItem;
        private HelpProvider helpProvider1;
        private ToolStripMenuItem MSProjectToolStripMenuItem1;
        private ToolStripMenuItem BugzillaToolStripMenuItem1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem addBugzillTtoolStripMenuItem;
        private ToolStripMenuItem addProjectToolStripMenuItem;
        private ToolStripMenuItem explorerToolStripMenuItem;
        private ToolStripMenuItem transactionsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem usersToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem showLiveProjectToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem hideAllToolStripMenuItem;
        private ErrorProvider errorProvider;
        private WindowStateManager windowStateManager1;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton openToolStripDropDownButton;
        private ToolStripMenuItem msProjectToolStripMenuItem;
        private ToolStripMenuItem bugzillaMonitorToolStripMenuItem;
        private ToolStripButton printToolStripButton;
        private ToolStripSeparator openPrintToolStripSeparator;
        private TabControl tabControl;
        private TabPage projectMonitorsTabPage;
        private TabControlPlus projectMonitorsTabControl;
        private TabPage bugzillaMonitorsTabPage;
        private TabControlPlus bugzillaMonitorsTabControl;
        private TabPage explorerTabPage;
        private TabPage suggestionManagementTabPage;
        private TabPage userManagementTabPage;
        private LPSExplorerControl explorerControl;
        private UserManagementControl userManagementControl;
        private StatusStripPlusControl projectStatusStripPlusControl;
        private StatusStripPlusControl bugzillaStatusStripPlusControl;
        private StatusStripPlusControl explorerStatusStripPlusControl;
        private StatusStripPlusControl userManagementStatusStripPlusControl;
        private StatusStripPlusControl projectChangesStatusStripPlusControl;
        private ToolStripMenuItem localMSProjectToolStripMenuItem;
        private ProjectChangesControl projectChangesControl1;
        private LinkLabel localProjectLinkLabel;
        private Label noProjectsLabel;
        private Label collaborateLabel;
        private LinkLabel serverProjectLinkLabel;
        private LinkLabel signupTrialLinkLabel;
        private LinkLabel upgradeNowLinkLabel;
        private Label noBugzillaLabel;
        private LinkLabel bugzillaLinkLabel;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem FileToolStripMenuItem;
        private ToolStripMenuItem openProjectToolStripMenuItem;
        private ToolStripMenuItem openProjectFromServerToolStripMenuItem;
        private ToolStripMenuItem openLocalProjectFileToolStripMenuItem;
        private ToolStripMenuItem openBugzillaToolStripMenuItem1;
        private ToolStripSeparator saveAsToolStripSeparator;
        private ToolStripMenuItem logoutToolStripMenuItem;
        private ToolStripSeparator logoutToolStripSeparator;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripSeparator printToolStripSeparator;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem ProjectToolStripMenuItem;
        private ToolStripMenuItem BugzillaToolStripMenuItem;
        private ToolStripMenuItem editAccountsToolStripMenuItem;
        private ToolStripMenuItem editFiltersToolStripMenuItem;
        private ToolStripMenuItem ToolsToolStripMenuItem;
        private ToolStripMenuItem options1ToolStripMenuItem;
        private ToolStripMenuItem windowToolStripMenuItem;
        private ToolStripMenuItem closeAllProjectsToolStripMenuItem;
        private ToolStripMenuItem closeAllBugzillasToolStripMenuItem;
        private ToolStripMenuItem closeAllToolStripMenuItem;
        private ToolStripMenuItem help2ToolStripMenuItem;
        private ToolStripMenuItem help1ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem about1ToolStripMenuItem;
        private ToolStripButton loginToolStripButton;
        private ToolStripButton closeToolStripButton;
        private ToolStripMenuItem submitErrorOrSuggestionViaEmailToolStripMenuItem;
        private ToolStripMenuItem OnlineSupportMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem OnlineArticlesMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem VoteFeaturesMenuItem;
        private ToolStripMenuItem fileTransfersToolStripMenuItem;
        private ToolStripMenuItem fileTransfers1ToolStripMenuItem;
        private ToolStripMenuItem sendProjectForAnalysisToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        private LinkLabel inviteUsersLinkLabel;
        private LinkLabel addServerProjectLinkLabel;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem clearIconToolStripMenuItem;
        private NotifyIcon notifyIconEnvelope;
        private ToolStripMenuItem registerToolStripMenuItem;
        private ToolStripMenuItem trialHelpToolStripMenuItem;
        private Timer loginTimer;
        private ToolStripSeparator purchaseToolStripSeparator;
        private ToolStripMenuItem secureFileToolStripMenuItem;
        private ToolStripSeparator securityToolStripSeparator;
        private TabPage HelpTabPage;
        private HelpSheetControl helpSheetControl1;
        private ToolStripMenuItem serverConnectionToolStripMenuItem;
        private ToolStripSeparator serverConnectionToolStripSeparator;
        private ToolStripMenuItem showBugzillaToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private Timer delayedActivityTimer;
        private ToolStripMenuItem purchaseLicensesToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator openToolStripSeparator;
        private ToolStripMenuItem customizeLPColorsToolStripMenuItem;
        private ToolStripSeparator fileTransfersToolStripSeparator;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem showCollaborationToolStripMenuItem;
        private TabPage portfolioDashboardTabPage;
        private DashBoard.Controls.Dashboards.ProjectPortfolioDashboard projectPortfolioDashboard1;
        private MileMex.StatusStripPlusControl projectPortfolioStatusStripPlusControl;
        private TabPage notevaultTabPage;
        private StatusStripPlusControl statusStripPlusControl1;
        private DashBoard.Controls.NoteVaultMessagesControl noteVaultMessagesControl1;

        #endregion
        private ToolStripSeparator upgradeNowToolStripSeparator;
        private ToolStripButton upgradeNowToolStripButton;
        private UpgradePromptPanel projectPortfolioUpgradePromptPanel;
        private ToolStripMenuItem printPageSetupToolStripMenuItem;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private ToolStripMenuItem recentlyOpenedToolStripMenuItem;
        private ToolStripSeparator recentlyOpenedToolStripSeparator;
        private ToolStripMenuItem proxySettingsToolStripMenuItem;
        private ToolStripMenuItem openWebProjectToolStripMenuItem;
        private TabPage sharePointTabPage;
        private UpgradePromptPanel explorerUpgradePromptPanel;
        private UpgradePromptPanel suggestionsUpgradePromptPanel;
        private ToolStripMenuItem showProjectPortfolioToolStripMenuItem;
        private ToolStripMenuItem showSharePointToolStripMenuItem;
        private ToolStripMenuItem showProjectDashboardToolStripMenuItem;
        private SharePointExplorerControl sharePointExplorerControl1;
        private ToolStripMenuItem sharePointToolStripMenuItem;
        private ToolStripMenuItem editSharePointSitesToolStripMenuItem;
        private StatusStripPlusControl sharePointStatusStripPlusControl;
        private UpgradePromptPanel sharePointUpgradePromptPanel;
        private ToolStripMenuItem openMSProjectWebToolStripMenuItem;
        private TabControl sharePointTabControl;
        private TabPage sharePointExplorerTabPage;
        private TabPage sharePointBrowserTabPage;
        private DashBoard.SharePoint.SharePointWebBrowserControl sharePointWebBrowserControl1;

        /// <summary>
        /// Sets the Login toolbar button visible property. We do not check for the Login invisibility policy key here because we want to always show this button on services started.
        /// </summary>
        private bool LoginVisible
        {
            // The value passed in only matters when CommonFunctions.IsWseAvailable is true;
            // otherwise the button is hidden whatever is assigned. The constructor assigns
            // IsWseAvailable itself, so the button starts visible exactly when that flag is true.
            set 
            {
                if (CommonFunctions.IsWseAvailable)
                {
                    this.loginToolStripButton.Visible = value;
                }
                else
                {
                    this.loginToolStripButton.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sets the Collaboration menu visible property. We do not check for the Collaboration  invisibility policy key here because we want to always show this on services started.
        /// </summary>
        private bool CollaborationVisible
        {
            // Uses the same rule as LoginVisible: when IsWseAvailable is false the collaboration
            // menu item is hidden regardless of the value passed in.
            set
            {
                if (CommonFunctions.IsWseAvailable)
                {
                    this.showCollaborationToolStripMenuItem.Visible = value;
                }
                else
                {
                    this.showCollaborationToolStripMenuItem.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sets the "client area" for Monitors
        /// </summary>
        private Control.ControlCollection MonitorControls
        {
            // In the simplified look and feel, the constructor moves projectMonitorsTabControl
            // into this collection, so the project monitors sit directly in panel1 instead of
            // inside a page of tabControl.
            get { return panel1.Controls; }
        }

        /// <summary>
        /// Sets three different icons: the window icon, the normal tray icon and a second tray icon
        /// that uses the envelope image.
        /// </summary>
        private void SetNotifyIcon()
        {
            this.Icon = ApplicationIcons.favicon;
            this.notifyIcon1.Icon = ApplicationIcons.SystemTrayIcon;
            this.notifyIconEnvelope.Icon = ApplicationIcons.SystemTrayIconWithEnvelope;
        }
        public DashboardOrganiserForm()
        {
            // Must run first, because every later step reads or rewires the designer-created
            // fields.
            InitializeComponent();
            // Passing IsWseAvailable to a setter that also checks it means the login button is
            // shown only when that flag is true.
            this.LoginVisible = CommonFunctions.IsWseAvailable;

            GraphicsServices.FixScaling(this);

            this.SetNotifyIcon();

            this.helpProvider1.SetHelpKeyword(this, "MainWindow.htm");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            // These are static events, so the subscription is not tied to one status control. The
            // handlers route by resource type to OpenProjectFile or OpenFolder.
            FileTransferStatusControl.OpenFileEvent += new FileTransferStatusControl.OpenFileDeleg(FileTransferStatusControl_OpenFileEvent);
            FileTransferStatusControl.OpenFolderEvent += new FileTransferStatusControl.OpenFolderDeleg(FileTransferStatusControl_OpenFolderEvent);

            // The project monitors page is selected before the simplified branch below may hide
            // tabControl altogether.
            this.tabControl.SelectedTab = this.projectMonitorsTabPage;
            // The simplified layout takes the project monitor tabs out of their page and places
            // them in panel1, then hides the outer tab strip. Each tool strip item is removed
            // before being added to menuStrip1, so the Open button, Print button and separator
            // move from the tool strip to the menu strip.
            if (DashBoard.Properties.Settings.Default.SimplifiedLookAndFeel)
            {
                this.projectMonitorsTabPage.Controls.Remove(this.projectMonitorsTabControl);
                this.MonitorControls.Add(this.projectMonitorsTabControl);
                this.tabControl.Visible = false;
                this.toolStrip1.Items.Remove(this.openToolStripDropDownButton);
                this.toolStrip1.Items.Remove(this.printToolStripButton);
                this.toolStrip1.Items.Remove(this.openPrintToolStripSeparator);
                this.menuStrip1.Items.Add(this.openToolStripDropDownButton);
                this.menuStrip1.Items.Add(this.printToolStripButton);
                this.menuStrip1.Items.Add(this.openPrintToolStripSeparator);
                // Yes, in this case, since the LookandFeel is simplified, we don't need the toolstrip at all.
                this.toolStrip1.Visible = false;
            }

            // remove the portfolio tabpage
            if ( DashBoard.Properties.Settings.Default.BasicViewer)
            {
                // In basic viewer mode the portfolio dashboard page is removed from the tab
                // control.
                this.tabControl.TabPages.Remove(this.portfolioDashboardTabPage);
            }

            // Instance is assigned before the login handlers are replayed below, so it already
            // refers to this form while they run.
            DashboardOrganiserForm.Instance = this;
            this.stickyWindow = new StickyWindowsController(this);

            // Five content controls get their own status strip. The project and the second monitor
            // status strips are not given to a control here, but all seven strips are cleared just
            // below.
            this.projectPortfolioDashboard1.StatusStrip = this.projectPortfolioStatusStripPlusControl;
            this.sharePointExplorerControl1.StatusStrip = sharePointStatusStripPlusControl;
            this.explorerControl.StatusStrip = this.explorerStatusStripPlusControl;
            this.projectChangesControl1.StatusStrip = this.projectChangesStatusStripPlusControl;
            this.userManagementControl.StatusStrip = this.userManagementStatusStripPlusControl;

            this.ClearStatusStrip(this.projectPortfolioStatusStripPlusControl);
            this.ClearStatusStrip(this.projectStatusStripPlusControl);
            this.ClearStatusStrip(this.bugzillaStatusStripPlusControl);
            this.ClearStatusStrip(this.sharePointStatusStripPlusControl);
            this.ClearStatusStrip(this.explorerStatusStripPlusControl);
            this.ClearStatusStrip(this.projectChangesStatusStripPlusControl);
            this.ClearStatusStrip(this.userManagementStatusStripPlusControl);

            // The handlers are called directly to bring the form in line with a login state that
            // existed before the form was built. A logged-in session runs the login handler and,
            // if it is also on the server, the server-login handler. A logged-out session runs
            // pre-logout and then logout, in the same order the events use.
            if (AccountLogin.LoggedIn)
            {
                this.AccountLogin_LoginEvent();
                if (AccountLogin.IsLoggedInToServer)
                {
                    this.AccountLogin_ServerLoginEvent();
                }
            }
            else
            {
                this.AccountLogin_PreLogoutEvent();
                this.AccountLogin_LogoutEvent();
            }
            // The subscriptions come after the replay above, so the direct calls are not doubled
            // by events. From here on the form reacts to each later login, logout and server
            // change.
            AccountLogin.Parent = this;
            AccountLogin.PreLoginEvent += new AccountLogin.LoginDelegate(AccountLogin_PreLoginEvent);
            AccountLogin.LoginEvent += new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            AccountLogin.PreLogoutEvent += new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);
            AccountLogin.LogoutEvent += new AccountLogin.LogoutDelegate(AccountLogin_LogoutEvent);
            AccountLogin.ServerLoginEvent += new AccountLogin.ServerLoginDelegate(AccountLogin_ServerLoginEvent);
            AccountLogin.ServerLogoutEvent += new AccountLogin.ServerLogoutDelegate(AccountLogin_ServerLogoutEvent);
            AccountLogin.ServerLoginCancelledEvent += new AccountLogin.ServerLoginCancelledDelegate(AccountLogin_ServerLoginCancelledEvent);

            // Persists the window size, location and state under these three settings keys in the
            // application settings.
            this.windowStateManager1.Register(this, DashBoard.Properties.Settings.Default, "DashBoardOrganizerSize", "DashBoardOrganizerLocation", "DashBoardOrganizerWindowState");
            // Menu and tab configuration runs last, after login state, layout changes and tab
            // removals are all in place.
            this.ConfigureMenusAndTabs();
        }


        /// <summary>
        /// Delegates to OpenFolder, which marshals to the UI thread and picks the explorer that
        /// matches the resource type.
        /// </summary>
        private void FileTransferStatusControl_OpenFolderEvent(IFileTransferResource resource)
        {
            this.OpenFolder(resource);
        }

        /// <summary>
        /// Only LPSResource and ExplorerSharePointResource are handled. A resource of any other
        /// type is ignored.
        /// </summary>
        private void FileTransferStatusControl_OpenFileEvent(IFileTransferResource resource)
        {
            if (resource is LPSResource)
            {
                this.OpenProjectFile((LPSResource)resource);
            }
            else if (resource is ExplorerSharePointResource)
            {
                this.OpenProjectFile((ExplorerSharePointResource)resource);
            }
        }

        /// <summary>
        /// The menu item's Tag holds either an LPSResource or a value whose ToString is opened as a
        /// single path, through the one-file OpenMonitor overload. A null Tag reaches ToString, so
        /// recent items must carry a non-null Tag.
        /// </summary>
        private void recentlyOpenedProjectItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsm = (ToolStripMenuItem)sender;
            object data = tsm.Tag;
            if (data is LPSResource)
            {
                OpenMonitor((LPSResource)data);
            }
            else
            {
                OpenMonitor(data.ToString());
            }
        }



        #region Private Methods



        /// <summary>
        /// The base load runs before IsLoaded is set, so handlers raised by base.OnLoad still see
        /// it as false.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.IsLoaded = true;

            // The link area covers the whole configured text. For example, a 30-character text
            // gives LinkArea(0, 30), which makes the entire label clickable.
            this.signupTrialLinkLabel.Text = ConfigurationFile.Instance.SignupForTrialLink;
            this.signupTrialLinkLabel.LinkArea = new LinkArea(0, this.signupTrialLinkLabel.Text.Length);
            // Refreshes anything that depends on the active monitor once the form is loaded.
            this.ActiveMonitorChanged();
        }


        /// <summary>
        /// Closes caused by Application.Exit or a Windows shutdown go ahead untouched. Every other
        /// close reason is cancelled first, so the window stays open unless Exit closes it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown)
            {
                return;
            }
            try
            {
                // Cancel is set before any choice is made. If no setting applies because
                // ShowFormMinimizedNote is false and neither preference is set, the close is
                // simply swallowed.
                e.Cancel = true;
                // Exit on close is checked before minimize on close, so if both flags were set,
                // exiting wins.
                if (DashBoard.Properties.Settings.Default.ExitLiveProjectOnClose)
                {
                    this.Exit();
                }
                else if (DashBoard.Properties.Settings.Default.MinimizeLiveProjectOnClose)
                {
                    this.HideOrganizer();
                }
                else if (DashBoard.Properties.Settings.Default.ShowFormMinimizedNote)
                {
                    //  no preference show message
                    using (MessageCheckBox m = new MessageCheckBox())
                    {
                        m.IsChecked = false;
                        m.Icon = ApplicationIcons.favicon;
                        m.OKButtonText = strings.buttonExit;
                        m.CancelButtonText = strings.buttonMinimize;
                        m.CheckBoxText = strings.questionRemember;
                        m.MessageBoxTitle = strings.ApplicationName;
                        m.Message = strings.messageQuestionExitOrMinimizeToKeepRunningInBackground;

                        // OK means exit. Any other result, including dismissing the dialog, is
                        // treated as minimize.
                        DialogResult ret = m.ShowDialog(this);

                        if (ret == DialogResult.OK) // exit
                        {
                            if (m.IsChecked) // remember
                            {
                                // Remembering a choice sets the two preferences as opposites, so
                                // later closes take the first or second branch above without
                                // asking.
                                DashBoard.Properties.Settings.Default.ExitLiveProjectOnClose = true;
                                DashBoard.Properties.Settings.Default.MinimizeLiveProjectOnClose = false;
                            }
                            this.Exit();
                        }
                        else // minimize
                        {
                            if (m.IsChecked) // remember
                            {
                                DashBoard.Properties.Settings.Default.ExitLiveProjectOnClose = false;
                                DashBoard.Properties.Settings.Default.MinimizeLiveProjectOnClose = true;
                            }
                            this.HideOrganizer();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // If anything in the close handling throws, the error is logged and the
                // application exits instead of staying cancelled.
                Logging.Log(err);
                this.Exit();
            }
        }

        #region IDashBoard implementation

        /// <summary>
        /// Delegate used by OpenProjectFiles to queue itself onto the UI thread.
        /// </summary>
        public delegate void OpenProjectFilesDeleg(List<string> files);
        public void OpenProjectFiles(List<string> files)
        {
            // When called off the UI thread, the call is queued with BeginInvoke and returns at
            // once. The files are processed later on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OpenProjectFilesDeleg(this.OpenProjectFiles), new object[] { files });
            }
            else
            {
                try
                {
                    // Counts files whose existing monitor has its own window. Those activate their
                    // own form, so they do not require the main window to be brought forward.
                    int ownWindows = 0;
                    foreach (string file in files)
                    {
                        Logging.Log("File: " + file);
                        // The monitor list is fetched again for each file. The cast to
                        // MonitorControlProjectBase is reached only for entries whose
                        // IsProjectMonitor is true, because && stops early.
                        List<MonitorContainer> mc = DashboardController.GetMonitorList();
                        MonitorContainer mc1 = mc.Find(delegate(MonitorContainer mcontainer)
                        {
                            return (mcontainer.IsProjectMonitor && ((MonitorControlProjectBase)mcontainer.Monitor).FileNames.Contains(file));
                        });
                        if (mc1 != null)
                        {
                            this.ActivateMonitor(mc1);
                            if (mc1.OwnerMonitorForm != null) ownWindows++;
                        }
                        else
                        {
                            // A file with no open monitor is handed to FeatureController as a
                            // one-element list. New monitors never add to ownWindows, so any added
                            // file leads to ReActivate.
                            FeatureController.AddProjectMonitor(new List<string>() { file });
                        }
                    }
                    // An empty list opens nothing and does not reactivate the window, nor do files
                    // whose viewers have windows of their own. A null list throws and is caught
                    // and logged below.
                    if (files.Count > ownWindows)
                    {
                        // Example: three files, one already open in a monitor with its own window
                        // and two new. ownWindows is 1, and 3 > 1, so the main window is
                        // reactivated.
                        this.ReActivate();
                    }
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                }
            }

        }
        /// <summary>
        /// Delegate used by OpenFolder to queue itself onto the UI thread.
        /// </summary>
        public delegate void OpenFolderDeleg(IFileTransferResource resource);

        public void OpenFolder(IFileTransferResource resource)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OpenFolderDeleg(this.OpenFolder), new object[] { resource });
            }
            else
            {
                // The matching explorer is activated before its SelectedResource is set. A
                // resource of any other type does nothing.
                if (resource is LPSResource)
                {
                    this.ActivateExplorer();
                    this.explorerControl.SelectedResource = (ExplorerControlLibrary.IExplorerResource)((LPSResource)resource);
                }
                else if (resource is ExplorerSharePointResource)
                {
                    this.ActivateSharePointExplorer();
                    this.sharePointExplorerControl1.SelectedResource = (ExplorerControlLibrary.IExplorerResource)((ExplorerSharePointResource)resource);
                }
            }
        }

        /// <summary>
        /// Delegate for the LPSResource overload of OpenProjectFile.
        /// </summary>
        public delegate void OpenProjectFileDeleg(LPSResource resource);

        public void OpenProjectFile(LPSResource resource)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke is asynchronous, so the caller gets no result or exception. Errors
                // surface only as log entries written on the UI thread.
                this.BeginInvoke(new OpenProjectFileDeleg(this.OpenProjectFile), new object[] { resource });
            }
            else
            {
                try
                {
                    OpenMonitor(resource);
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
        }

        /// <summary>
        /// Delegate for the overload that takes a list of files and a reactivation flag.
        /// </summary>
        public delegate void OpenProjectFileDeleg2(List<string> files, bool reactivateUI);
        public void OpenProjectFile(List<string> files, bool reactivateUI)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OpenProjectFileDeleg2(this.OpenProjectFile), new object[] { files, reactivateUI });
            }
            else
            {
                try
                {
                    // The reactivateUI flag is passed straight through to the two-argument
                    // OpenMonitor.
                    this.OpenMonitor(files, reactivateUI);
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
        }

        /// <summary>
        /// Delegate for the ExplorerSharePointResource overload of OpenProjectFile.
        /// </summary>
        public delegate void OpenProjectFileDeleg3(ExplorerSharePointResource resource);
        /// <summary>
        /// Opens a SharePoint project file in monitor view
        /// </summary>
        /// <param name="resource"></param>
        internal void OpenProjectFile(ExplorerSharePointResource resource)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OpenProjectFileDeleg3(this.OpenProjectFile), new object[] { resource });
            }
            else
            {
                try
                {
                    // The resource's URL is treated as a single file and goes through the one-file
                    // OpenMonitor, which asks for reactivation.
                    OpenMonitor(resource.Resource.Url);
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
        }

        /// <summary>
        /// Delegate for the LPSResource overload of OpenProjectFileTask.
        /// </summary>
        public delegate void OpenProjectFileTaskDeleg(LPSResource resource, uint taskUniqueID);

        public void OpenProjectFileTask(LPSResource resource, uint taskUniqueID)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OpenProjectFileTaskDeleg(OpenProjectFileTask), new object[] { resource, taskUniqueID });
            }
            else
            {
                try
                {
                    // OpenMonitor can return null, for example when no matching monitor is found
                    // after adding one. In that case no task details are shown.
                    MonitorContainer mc = OpenMonitor(resource);
                    if (mc != null && mc.Monitor != null)
                    {
                        MonitorControlProjectBase mp = (MonitorControlProjectBase)mc.Monitor;
                        // GetDMP is given the same resource that located the monitor, and
                        // taskUniqueID picks the task inside it.
                        mp.ShowTaskInfo(mp.GetDMP(resource), taskUniqueID);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
        }

        /// <summary>
        /// Delegate for the file-list overload of OpenProjectFileTask.
        /// </summary>
        public delegate void OpenProjectFileTaskDeleg2(List<string> files, uint taskUniqueID);

        public void OpenProjectFileTask(List<string> files, uint taskUniqueID)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OpenProjectFileTaskDeleg2(OpenProjectFileTask), new object[] { files, taskUniqueID });
            }
            else
            {
                try
                {
                    MonitorContainer mc = OpenMonitor(files);
                    if (mc != null && mc.Monitor != null)
                    {
                        // Tell monitor to show specific task info
                        MonitorControlProjectBase mp = (MonitorControlProjectBase)mc.Monitor;
                        // Only the first file is passed to GetDMP, so the list needs at least one
                        // entry. An out-of-range access here is caught and logged below.
                        mp.ShowTaskInfo(mp.GetDMP(files[0]), taskUniqueID);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
        }

        /// <summary>
        /// Delegate for the LPSResource overload of OpenProjectFileResource.
        /// </summary>
        public delegate void OpenProjectFileResourceDeleg(LPSResource resource, uint resourceUniqueID);

        public void OpenProjectFileResource(LPSResource resource, uint resourceUniqueID)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OpenProjectFileResourceDeleg(this.OpenProjectFileResource), new object[] { resource, resourceUniqueID });
            }
            else
            {
                try
                {
                    MonitorContainer mc = OpenMonitor(resource);
                    if (mc != null && mc.Monitor != null)
                    {
                        // Tell monitor to show specific resource info
                        MonitorControlProjectBase mp = (MonitorControlProjectBase)mc.Monitor;
                        // This mirrors OpenProjectFileTask but shows resource details for
                        // resourceUniqueID instead of task details.
                        mp.ShowResourceInfo(mp.GetDMP(resource), resourceUniqueID);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
        }

        /// <summary>
        /// Delegate for the file-list overload of OpenProjectFileResource.
        /// </summary>
        public delegate void OpenProjectFileResourceDeleg2(List<string> files, uint resourceUniqueID);

        public void OpenProjectFileResource(List<string> files, uint resourceUniqueID)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OpenProjectFileResourceDeleg2(OpenProjectFileResource), new object[] { files, resourceUniqueID });
            }
            else
            {
                try
                {
                    MonitorContainer mc = OpenMonitor(files);
                    if (mc != null && mc.Monitor != null)
                    {
                        // Tell monitor to show specific resource info
                        MonitorControlProjectBase mp = (MonitorControlProjectBase)mc.Monitor;
                        // As in the task overload, the first file picks the data passed to
                        // ShowResourceInfo, so an empty list ends in a logged exception.
                        mp.ShowResourceInfo(mp.GetDMP(files[0]), resourceUniqueID);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
        }

        /// <summary>
        /// Delegate for the LPSResource overload of OpenProjectFileFiltered.
        /// </summary>
        public delegate void OpenProjectFileFilteredDeleg(LPSResource resource, ProjectFilter filter, bool taskView);

        public void OpenProjectFileFiltered(LPSResource resource, ProjectFilter filter, bool taskView)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OpenProjectFileFilteredDeleg(OpenProjectFileFiltered), new object[] { resource, filter, taskView });
            }
            else
            {
                try
                {
                    MonitorContainer mc = OpenMonitor(resource);
                    if (mc != null && mc.Monitor != null)
                    {
                        // taskView chooses which filtered view the monitor shows: true gives the
                        // task view, false the resource view, both with the same filter.
                        if (taskView)
                        {
                            ((MonitorControlProjectBase)mc.Monitor).ShowFilteredTaskInfo(filter);
                        }
                        else
                        {
                            ((MonitorControlProjectBase)mc.Monitor).ShowFilteredResourceInfo(filter);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
        }

        /// <summary>
        /// Delegate for the file-list overload of OpenProjectFileFiltered.
        /// </summary>
        public delegate void OpenProjectFileFilteredDeleg2(List<string> files, ProjectFilter filter, bool taskView);

        public void OpenProjectFileFiltered(List<string> files, ProjectFilter filter, bool taskView)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new OpenProjectFileFilteredDeleg2(OpenProjectFileFiltered), new object[] { files, filter, taskView });
            }
            else
            {
                try
                {
                    // This uses the one-argument file-list OpenMonitor, which requests
                    // reactivation, unlike OpenProjectFile where the caller chooses.
                    MonitorContainer mc = OpenMonitor(files);
                    if (mc != null && mc.Monitor != null)
                    {
                        if (taskView)
                        {
                            // Tell monitor to show filtered task info
                            ((MonitorControlProjectBase)mc.Monitor).ShowFilteredTaskInfo(filter);
                        }
                        else
                        {
                            // Tell monitor to show filtered resource info
                            ((MonitorControlProjectBase)mc.Monitor).ShowFilteredResourceInfo(filter);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
        }

        #endregion

        #endregion
        /// <summary>
        /// Opens a monitor from a server
        /// </summary>
        /// <param name="resource"></param>
        /// <returns></returns>
        private MonitorContainer OpenMonitor(LPSResource resource)
        {
            // The ServerURL descriptor is the key matched against each monitor's FileNames. The
            // same string is passed to FeatureController when a new monitor is needed.
            ServerURL url = new ServerURL(resource);

            // This method is called on the UI thread by the Open* methods, which have already
            // marshalled. It performs no Invoke check of its own.
            List<MonitorContainer> mc = DashboardController.GetMonitorList();
            MonitorContainer mc1 = mc.Find(delegate(MonitorContainer mcontainer)
            {
                return (mcontainer.IsProjectMonitor && ((MonitorControlProjectBase)mcontainer.Monitor).FileNames.Contains(url.ServerUrlDescriptor));
            });
            if (mc1 != null)
            {
                this.ActivateMonitor(mc1);
            }
            else
            {
                FeatureController.AddProjectMonitor(new List<string>() { url.ServerUrlDescriptor });
                // The same list reference fetched above is searched again after the add. If no
                // match appears in it, mc1 stays null.
                mc1 = mc.Find(delegate(MonitorContainer mcontainer)
                {
                    return (mcontainer.IsProjectMonitor && ((MonitorControlProjectBase)mcontainer.Monitor).FileNames.Contains(url.ServerUrlDescriptor));
                });
            }
            // ReActivate runs whether the monitor was found, created or not located, unless the
            // viewer has a window of its own.
            if (mc1 == null || mc1.OwnerMonitorForm == null)
                this.ReActivate();
            // May return null. Every caller shown checks both the container and its Monitor before
            // casting.
            return mc1;
        }

        /// <summary>
        /// Opens a monitor for a single file
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private MonitorContainer OpenMonitor(string file)
        {
            // Wraps the single path in a one-element list and asks for reactivation through the
            // two-argument overload.
            List<string> list = new List<string>();
            list.Add(file);
            return OpenMonitor(list, true);
        }

        private MonitorContainer OpenMonitor(List<string> files)
        {
            // The list overload without a flag always requests reactivation, which is the same
            // default the single-file overload uses.
            return OpenMonitor(files, true);
        }


    }
}
