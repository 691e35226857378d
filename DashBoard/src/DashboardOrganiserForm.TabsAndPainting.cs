/*
 * Keeps the form's menu strip, toolbar, upgrade prompts and empty-state labels in step with
 * whichever top-level tab and monitor is showing. On a tab switch, the control on the page being
 * left takes its merged items back out of the form's menu strip and toolbar and shows its own
 * strip again; the control on the new page merges its items in, hides its own strip and is
 * activated. ActiveMonitorChanged does the same for monitor containers, tracking the merged one in
 * currentMC, and sets which prompts and labels are visible. FreezePainting is a nesting counter
 * around redraw suspension, so each freeze must be matched by an unfreeze. A one-shot timer queues
 * a thread-pool worker for configuration loading, the support check and the update check.
 */
using System;
using ObraRo;

namespace DashBoard
{
    public partial class DashboardOrganiserForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tears down the page in currentPage, which still holds the page shown before the switch,
        /// then sets up tabControl.SelectedTab, then records it. Removing the old control's items
        /// before adding the new ones keeps the strips from holding both sets at once. Does nothing
        /// until the form is loaded.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.IsLoaded)
                return;
            // Nested freeze: this takes the count from 0 to 1, and ActiveMonitorChanged raises it
            // to 2 and lowers it to 1, so redraw comes back only at the unfreeze after currentPage
            // is updated.
            this.FreezePainting = true;
            // Runs before the page items are swapped, so prompts, labels and the merged monitor
            // reflect the newly selected tab.
            this.ActiveMonitorChanged();
            if (this.currentPage == this.portfolioDashboardTabPage)
            {
                // Drops any "(Premium only)" suffix set on a previous visit before the page's
                // items are removed.
                portfolioDashboardTabPage.Text = "Project Portfolio";
                this.projectPortfolioDashboard1.RemoveToolStripItems(this.menuStrip1, this.toolStrip1);
                this.projectPortfolioDashboard1.ShowToolStrip();
            }
            else if (this.currentPage == this.explorerTabPage)
            {
                this.explorerControl.RemoveToolStripItems((System.Windows.Forms.ToolStrip)this.menuStrip1, this.toolStrip1);
                this.explorerControl.ShowToolStrip();
            }
            else if (this.currentPage == this.sharePointTabPage)
            {
                this.sharePointExplorerControl1.RemoveToolStripItems((System.Windows.Forms.ToolStrip)this.menuStrip1, this.toolStrip1);
                this.sharePointExplorerControl1.ShowToolStrip();
            }
            else if (this.currentPage == this.suggestionManagementTabPage)
            {
                this.projectChangesControl1.RemoveToolStripItems(this.menuStrip1, this.toolStrip1);
                this.projectChangesControl1.ShowToolStrip();
            }
            else if (this.currentPage == this.userManagementTabPage)
            {
                this.userManagementControl.RemoveToolStripItems(this.menuStrip1, this.toolStrip1);
                this.userManagementControl.ShowToolStrip();
            }
            // Set-up for the new page. Among the pages here, only the portfolio page enables
            // printing.
            if (this.tabControl.SelectedTab == this.portfolioDashboardTabPage)
            {
                // Trial users of the premium viewer see the page labelled as premium-only;
                // everyone else gets the plain title.
                if (LicenseController.IsPremiumViewerTrial()) {
                    this.portfolioDashboardTabPage.Text = "Project Portfolio (Premium only)";
                }
                else
                {
                    this.portfolioDashboardTabPage.Text = "Project Portfolio";
                }
                this.printToolStripButton.Enabled = true;
                this.printToolStripMenuItem.Enabled = true;
                this.projectPortfolioDashboard1.AddToolStripItems(this.menuStrip1, this.toolStrip1);
                this.projectPortfolioDashboard1.HideToolStrip();
                this.projectPortfolioDashboard1.Activated();
            }
            else if (this.tabControl.SelectedTab == this.explorerTabPage)
            {
                this.printToolStripButton.Enabled = false;
                this.printToolStripMenuItem.Enabled = false;
                this.explorerControl.AddToolStripItems((System.Windows.Forms.ToolStrip)this.menuStrip1, this.toolStrip1);
                this.explorerControl.HideToolStrip();
                this.explorerControl.Activated();
            }
            else if (this.tabControl.SelectedTab == this.sharePointTabPage)
            {
                this.printToolStripButton.Enabled = false;
                this.printToolStripMenuItem.Enabled = false;
                this.sharePointExplorerControl1.AddToolStripItems((System.Windows.Forms.ToolStrip)this.menuStrip1, this.toolStrip1);
                this.sharePointExplorerControl1.HideToolStrip();
                this.sharePointExplorerControl1.Activated();
            }
            else if (this.tabControl.SelectedTab == this.suggestionManagementTabPage)
            {
                this.printToolStripButton.Enabled = false;
                this.printToolStripMenuItem.Enabled = false;
                this.projectChangesControl1.AddToolStripItems(this.menuStrip1, this.toolStrip1);
                this.projectChangesControl1.HideToolStrip();
                this.projectChangesControl1.Activated();
            }
            else if (this.tabControl.SelectedTab == this.userManagementTabPage)
            {
                this.printToolStripButton.Enabled = false;
                this.printToolStripMenuItem.Enabled = false;
                this.userManagementControl.AddToolStripItems(this.menuStrip1, this.toolStrip1);
                this.userManagementControl.HideToolStrip();
                this.userManagementControl.Activated();
            }
            else if (this.tabControl.SelectedTab == this.HelpTabPage)
            {
                this.printToolStripButton.Enabled = false;
                this.printToolStripMenuItem.Enabled = false;
            }
            else if (this.tabControl.SelectedTab == this.notevaultTabPage)
            {
                this.printToolStripButton.Enabled = false;
                this.printToolStripMenuItem.Enabled = false;
                this.noteVaultMessagesControl1.Activated();

            }
            // Stored only after set-up, so the next switch knows which control's items to remove.
            this.currentPage = this.tabControl.SelectedTab;
            this.FreezePainting = false;
        }

        /// <summary>
        /// Raised before the selection changes. The leaving page's control receives the cancelable
        /// args, so setting e.Cancel there keeps the current tab selected and SelectedIndexChanged
        /// does not run.
        /// </summary>
        private void tabControl_Deselecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {
            if (e.TabPage == this.portfolioDashboardTabPage)
            {
                this.projectPortfolioDashboard1.DeActivating(e);
            }
            else if (e.TabPage == this.explorerTabPage)
            {
                this.explorerControl.DeActivating(e);
            }
            else if (e.TabPage == this.sharePointTabPage)
            {
                this.sharePointExplorerControl1.DeActivating(e);
            }
            else if (e.TabPage == this.suggestionManagementTabPage)
            {
                this.projectChangesControl1.DeActivating(e);
            }
            else if (e.TabPage == this.userManagementTabPage)
            {
                this.userManagementControl.DeActivating(e);
            }
            else if (e.TabPage == this.notevaultTabPage)
            {
                noteVaultMessagesControl1.DeActivating(e);
            }
        }

        /// <summary>
        /// Every selection, add or remove in either monitor tab control ends in
        /// ActiveMonitorChanged, so merged items and empty-state labels follow the visible monitor.
        /// </summary>
        private void projectMonitorsTabControl_SelectedIndexChanged(object sender, System.EventArgs e) => this.ActiveMonitorChanged();

        private void bugzillaMonitorsTabControl_SelectedIndexChanged(object sender, System.EventArgs e) => this.ActiveMonitorChanged();

        private void projectMonitorsTabControl_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e) => this.ActiveMonitorChanged();

        /// <summary>
        /// Each monitor page carries its MonitorContainer in Tag. A null Tag casts to null and is
        /// handled by RemoveMonitor; a Tag of another type throws InvalidCastException here.
        /// </summary>
        private void projectMonitorsTabControl_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            this.RemoveMonitor((MonitorContainer)e.Control.Tag);
            this.ActiveMonitorChanged();
        }

        private void bugzillaMonitorsTabControl_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e) => this.ActiveMonitorChanged();

        private void bugzillaMonitorsTabControl_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            this.RemoveMonitor((MonitorContainer)e.Control.Tag);
            this.ActiveMonitorChanged();
        }

        /// <summary>
        /// Takes the container's items back out of the form's strips, re-shows its own strip,
        /// counts the removal and closes it. Clearing currentMC when it is the removed container
        /// stops ActiveMonitorChanged from later removing items from a closed container. With a
        /// null MC, currentMC is cleared only if it is already null.
        /// </summary>
        private void RemoveMonitor(MonitorContainer MC)
        {
            if (MC != null)
            {
                MC.RemoveToolStripItems(this.menuStrip1, this.toolStrip1);
                MC.ShowToolStrip();
                Statistics.Increment(Statistics.STATISTICS_FIELDS.STAT_REMOVE_MONITOR);
                MC.Close();
            }
            if (this.currentMC != MC)
                return;
            this.currentMC = (MonitorContainer)null;
        }

        /// <summary>
        /// Recomputes every prompt, empty-state label and the merged monitor for the current tab.
        /// Each section either sets its controls for the selected tab or hides them, so controls
        /// from a previous tab never stay visible. Both exit paths after the freeze unfreeze once.
        /// </summary>
        private void ActiveMonitorChanged()
        {
            if (!this.IsLoaded)
                return;
            this.FreezePainting = true;
            // Queried once and reused by the portfolio and SharePoint upgrade panels.
            bool isPremiumAccount = LicenseController.IsPremium();
            bool claimNowMenuEnabled;


            if (this.tabControl.SelectedTab == this.portfolioDashboardTabPage)
            {
                this.projectPortfolioUpgradePromptPanel.Visible = !isPremiumAccount;
                this.projectPortfolioUpgradePromptPanel.Reload();

                this.printToolStripButton.Enabled = true;
                this.printToolStripMenuItem.Enabled = true;


            }
            else
            {
                this.projectPortfolioUpgradePromptPanel.Visible = false;
            }

            // Empty-state view of the projects tab. Example: no project tabs, collaboration
            // setting on, cached account is root, not logged in gives showCollabPanel true and
            // claimNowMenuEnabled true, so every link is shown, with invite also needing the
            // manager feature. With 3 tabs every link is hidden and the Project menu is enabled.
            if (this.tabControl.SelectedTab == this.projectMonitorsTabPage)
            {
                this.ProjectToolStripMenuItem.Enabled = this.projectMonitorsTabControl.TabCount > 0;
                claimNowMenuEnabled = DashBoard.Properties.Settings.Default.ShowCollaboration;
                this.noProjectsLabel.Visible = this.projectMonitorsTabControl.TabCount == 0;
                this.localProjectLinkLabel.Visible = this.projectMonitorsTabControl.TabCount == 0;
                this.serverProjectLinkLabel.Visible = !(this.projectMonitorsTabControl.TabCount == 0) ? false : claimNowMenuEnabled;
                // The Cache null check comes before IsRoot so a missing cache just hides the
                // collaboration panel.
                bool showCollabPanel = !(this.projectMonitorsTabControl.TabCount != 0) && UserAccountServer.Cache != null && UserAccountServer.Cache.IsRoot() && claimNowMenuEnabled;
                claimNowMenuEnabled = !(this.projectMonitorsTabControl.TabCount != 0) && !AccountLogin.LoggedIn && claimNowMenuEnabled;
                // The collaborate heading shows when either the root-account links or the sign-up
                // links are shown.
                this.collaborateLabel.Visible = showCollabPanel ? true : claimNowMenuEnabled;
                this.signupTrialLinkLabel.Visible = claimNowMenuEnabled;
                this.upgradeNowLinkLabel.Visible = claimNowMenuEnabled;
                this.addServerProjectLinkLabel.Visible = showCollabPanel;
                this.inviteUsersLinkLabel.Visible = showCollabPanel && FeatureController.IsAllowed(FeatureController.FeatureType.MANAGER_FEATURE, false);
            }
            else
            {
                this.ProjectToolStripMenuItem.Enabled = false;
                this.noProjectsLabel.Visible = false;
                this.localProjectLinkLabel.Visible = false;
                this.signupTrialLinkLabel.Visible = false;
                this.upgradeNowLinkLabel.Visible = false;
                this.serverProjectLinkLabel.Visible = false;
                this.addServerProjectLinkLabel.Visible = false;
                this.inviteUsersLinkLabel.Visible = false;
                this.collaborateLabel.Visible = false;
            }
            // The empty-state hint shows only while the bugzilla tab has no monitor pages.
            if (this.tabControl.SelectedTab == this.bugzillaMonitorsTabPage)
            {
                
                this.noBugzillaLabel.Visible = this.bugzillaMonitorsTabControl.TabCount == 0;
                this.bugzillaLinkLabel.Visible = this.bugzillaMonitorsTabControl.TabCount == 0;
            }
            else
            {
                this.noBugzillaLabel.Visible = false;
                this.bugzillaLinkLabel.Visible = false;
            }

            if (this.tabControl.SelectedTab == this.explorerTabPage)
            {
                // This prompt depends on login state, not on the license checks used for the other
                // panels.
                bool showUpgradePanel = !AccountLogin.LoggedIn;
                this.explorerUpgradePromptPanel.Visible = showUpgradePanel;

            }
            else
            {
                this.explorerUpgradePromptPanel.Visible = false;
            }

            if (this.tabControl.SelectedTab == this.sharePointTabPage)
            {
                this.sharePointUpgradePromptPanel.Visible = !isPremiumAccount;
                this.sharePointUpgradePromptPanel.Reload();
            }
            else
            {
                this.sharePointUpgradePromptPanel.Visible = false;
            }

            if (this.tabControl.SelectedTab == this.suggestionManagementTabPage)
            {
                // Shown whenever collaboration is not enabled by the license.
                bool showUpgradePanel = !LicenseController.IsCollaborationEnabled();
                this.suggestionsUpgradePromptPanel.Visible = showUpgradePanel;
            }
            else
            {
                this.suggestionsUpgradePromptPanel.Visible = false;
            }
            // Keyboard focus moves to the visible monitor so shortcuts such as F3 reach it.
            MonitorContainer activeMonitor = this.GetActiveMonitor();
            if (activeMonitor != null && !activeMonitor.Focused)
                activeMonitor.Focus();
            // Same monitor as already merged: no strip changes, only the unfreeze.
            if (this.GetActiveMonitor() == this.currentMC)
            {
                this.FreezePainting = false;
            }
            else
            { 
                // The old monitor's items are removed before the new one's are added, so the
                // strips never carry two monitors' items.
                if (this.currentMC != null)
                {
                    this.currentMC.RemoveToolStripItems(this.menuStrip1, this.toolStrip1);
                    this.currentMC.ShowToolStrip();
                    this.currentMC = (MonitorContainer)null;
                }
                // Close and print are enabled while any monitor is merged; without one, print is
                // kept only for the portfolio page.
                if (activeMonitor != null)
                {
                    this.closeToolStripMenuItem.Enabled = true;
                    this.closeToolStripButton.Enabled = true;
                    this.closeToolStripMenuItem.Enabled = true;
                    this.printToolStripButton.Enabled = true;
                    this.printToolStripMenuItem.Enabled = true;
                    activeMonitor.AddToolStripItems(this.menuStrip1, this.toolStrip1);
                    activeMonitor.HideToolStrip();
                    this.currentMC = activeMonitor;
                }
                else
                {
                    this.closeToolStripMenuItem.Enabled = false;
                    this.closeToolStripButton.Enabled = false;
                    this.closeToolStripMenuItem.Enabled = false;
                    this.printToolStripButton.Enabled = this.tabControl.SelectedTab == this.portfolioDashboardTabPage;
                    this.printToolStripMenuItem.Enabled = this.tabControl.SelectedTab == this.portfolioDashboardTabPage;
                }
                this.FreezePainting = false;
            }
        }

        /// <summary>
        /// Re-read from settings each time the menu opens, so setting changes apply without a
        /// restart.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.usersToolStripMenuItem.Visible = Properties.Settings.Default.ManagerFeaturesEnabled;
            this.addBugzillTtoolStripMenuItem.Visible = Properties.Settings.Default.ShowBugzilla;
        }

        /// <summary>
        /// Monitor items are put into the Project menu only while it is open and are removed again
        /// on close; nothing happens unless the merged monitor is a project monitor.
        /// </summary>
        private void ProjectToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            if (this.currentMC == null || !this.currentMC.IsProjectMonitor)
                return;
            this.currentMC.AddMonitorToolStripItems(this.ProjectToolStripMenuItem);
            this.currentMC.MonitorMenuOpening();
        }

        /// <summary>
        /// Reverse order of opening: the monitor is notified first, then its items are taken out.
        /// </summary>
        private void ProjectToolStripMenuItem_DropDownClosed(object sender, System.EventArgs e)
        {
            if (this.currentMC == null || !this.currentMC.IsProjectMonitor)

                return;
            this.currentMC.MonitorMenuClosed();
            this.currentMC.RemoveMonitorToolStripItems(this.ProjectToolStripMenuItem);
        }

        /// <summary>
        /// Same open and close pairing as the Project menu, but only for a bugzilla monitor.
        /// </summary>
        private void BugzillaToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            if (this.currentMC == null || !this.currentMC.IsBugzillaMonitor)
                return;
            this.currentMC.AddMonitorToolStripItems(this.BugzillaToolStripMenuItem);
            this.currentMC.MonitorMenuOpening();
        }

        private void BugzillaToolStripMenuItem_DropDownClosed(object sender, System.EventArgs e)
        {
            if (this.currentMC == null || !this.currentMC.IsBugzillaMonitor)
                return;
            this.currentMC.MonitorMenuClosed();
            this.currentMC.RemoveMonitorToolStripItems(this.BugzillaToolStripMenuItem);
        }

        /// <summary>
        /// True while any freeze is outstanding. A true set counts only when the handle exists and
        /// the form is visible, and only the 0-to-1 step turns redraw off. Example: two trues and
        /// two falses go 0→1 (redraw off), 1→2, 2→1, 1→0 (redraw on and repaint).
        /// </summary>
        protected bool FreezePainting
        {
            get
            {
                return this.paintFrozen > 0;
            }
            set
            {
                if (value && this.IsHandleCreated && this.Visible)
                {
                    int previousCount;
                    this.paintFrozen = (previousCount = this.paintFrozen) + 1;
                    if (previousCount == 0)
                        MelnoTia.Windows.PInvokes.Win32.SetRedraw(this.Handle, false);
                }
                if (!value)
                {
                    // An unfreeze with the count already at zero does nothing; otherwise the count
                    // drops and the method returns unless it reached zero.
                    if (this.paintFrozen == 0 || (this.paintFrozen = this.paintFrozen - 1) != 0)
                        return;
                    MelnoTia.Windows.PInvokes.Win32.SetRedraw(this.Handle, true);
                    // Painting was suppressed while frozen, so the form and all its child controls
                    // are invalidated to repaint everything at once.
                    this.Invalidate(true);
                }
            }
        }
        private void delayedActivityTimer_Tick(object sender, System.EventArgs e)
        {
            // Disabled first so the timer fires only once; the work goes to the thread pool to
            // keep it off the UI thread, and only a failure to queue it is caught here.
            this.delayedActivityTimer.Enabled = false;
            try
            {
                System.Threading.WaitCallback callBack = new System.Threading.WaitCallback(this.delayedActivityWorker);
                System.Threading.ThreadPool.QueueUserWorkItem(callBack);
            }
            catch (System.Exception ex)
            {
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The outer catch logs configuration and license failures,
        /// and the inner one logs update-check failures separately.
        /// </summary>
        private void delayedActivityWorker(object obj)
        {
            try
            {
                DashBoard.ConfigurationFile.LoadConfigurationFile();
                // The form text is refreshed only when the support check passes.
                if (DashBoard.LicenseController.CheckSupport())
                    this.UpdateFormText();
                // Any of the three switches skips the update check and logs that updates are
                // disabled.
                if (CommonFunctions.LimitStartupUI() || LiveProjectClassLibrary.RegistryManagement.DisableUpdateUI || DashBoard.Properties.Settings.Default.DoNotCheckForUpdates)
                {
                    Logging.Log("Updates disabled.");
                }
                else
                {
                    try
                    {
                        bool bIsUpdateAvailable = false;
                        // The check reports through the ref flag; when an update is available the
                        // form exits.
                        LiveProjectUpdate.IsUpdateAvailable(ref bIsUpdateAvailable);
                        if (bIsUpdateAvailable)
                            this.Exit();
                    }
                    catch (Exception ex)
                    {
                        Logging.Log("Uncaught exception during update!");
                        Logging.Log(ex);
                    }
                }

            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        protected override bool ProcessCmdKey(
          ref System.Windows.Forms.Message msg,
          System.Windows.Forms.Keys keyData)
        {
            // F3 on the projects tab starts a search in the active monitor. The key still goes to
            // the base handler, whose result is returned, so it is not marked handled here.
            if (keyData == System.Windows.Forms.Keys.F3 && this.tabControl.SelectedTab == this.projectMonitorsTabPage)
            {
                MonitorContainer activeMonitor = this.GetActiveMonitor();
                if (activeMonitor != null)
                    activeMonitor.Search();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            // The login events are static and would keep this form alive and keep calling it after
            // disposal. Removing a newly created delegate works because removal matches on target
            // and method.
            AccountLogin.PreLoginEvent -= new AccountLogin.LoginDelegate(this.AccountLogin_PreLoginEvent);
            AccountLogin.LoginEvent -= new AccountLogin.LoginDelegate(this.AccountLogin_LoginEvent);
            AccountLogin.PreLogoutEvent -= new AccountLogin.LogoutDelegate(this.AccountLogin_PreLogoutEvent);
            AccountLogin.LogoutEvent -= new AccountLogin.LogoutDelegate(this.AccountLogin_LogoutEvent);
            AccountLogin.ServerLoginEvent -= new AccountLogin.ServerLoginDelegate(this.AccountLogin_ServerLoginEvent);
            AccountLogin.ServerLogoutEvent -= new AccountLogin.ServerLogoutDelegate(this.AccountLogin_ServerLogoutEvent);
            AccountLogin.ServerLoginCancelledEvent -= new AccountLogin.ServerLoginCancelledDelegate(this.AccountLogin_ServerLoginCancelledEvent);

            // The controller's events are unhooked only when a controller exists.
            if (this.DBController != null)
            {
                this.DBController.MonitorsChangesEvent -= new DashboardController.MonitorsChangedEventHandler(this.OnMonitorsChanged);
                this.DBController.DashboardStartupCompleteDeleg -= new DashboardController.DashboardStartupCompleteEventHandler(this.OnDashboardStartupComplete);
            }
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

    }
}
