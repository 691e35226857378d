/*
 * Runs the dashboard form's account session, tray icons, monitor and recent-project menus, and
 * menu and toolbar commands. Login events from AccountLogin can arrive off the UI thread, so each
 * handler re-posts itself with BeginInvoke before touching controls. PreLogin saves the selected
 * tab and Login restores it, turns on the explorer, subscribes to server data refreshes and
 * rebuilds the title through UpdateFormText. PreLogout unsubscribes and clears the status strips
 * before Logout shows the sign-in items again. A server login starts loginTimer, which polls the
 * server and keeps the interval the server hands back; most other handlers pass straight to
 * FeatureController, LicenseController or the organizers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.Reflection;

using System.Threading;
using System.Xml.Serialization;

using ObraRo;
using Logging = ObraRo.Logging;
using MelnoTia.LiveProject.UI;
using LiveProjectClassLibrary;

using System.Security.Cryptography;

using System.Web;

using FileTransferLibrary;
using Kind = MelnoTia.LiveProject.Localization.strings;
using MileMex;
using MelnoTia.Windows.PInvokes;
using MessageBoxPlus = MileMex.MessageBoxPlus;

namespace DashBoard
{
    public partial class DashboardOrganiserForm : Form
    {
        #region methods
        /// <summary>
        /// Returns the monitor showing exactly this set of project files, creating one through
        /// FeatureController when none matches. When reactivateUI is set, a found monitor is
        /// activated and this form is brought forward unless the monitor has its own window. The
        /// result can be null if no match is found after the add.
        /// </summary>
        private MonitorContainer OpenMonitor(List<string> files, bool reactivateUI)
        {      
            List<MonitorContainer> LMC = DashboardController.GetMonitorList();
            // see if it is already open
            MonitorContainer mcontainer = LMC.Find(delegate(MonitorContainer mc) { 
                // A match needs the same number of file names and every requested file present, so
                // order does not matter. For example, {a,b} matches a monitor holding {b,a} but
                // not one holding {a,b,c}. Because only containment is checked, {a,a} would also
                // match a monitor holding {a,b}. The cast is reached only for project monitors,
                // since && stops on IsProjectMonitor first.
                if( mc.IsProjectMonitor && ((MonitorControlProjectBase)mc.Monitor).FileNames.Count == files.Count)
                {
                    foreach( string f in files )
                    {
                        if (!((MonitorControlProjectBase)mc.Monitor).FileNames.Contains(f))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false; });
            // An existing viewer is reused rather than opened twice; it is only brought to the
            // front when the caller asks for UI reactivation.
            if (mcontainer != null)
            {
                if (reactivateUI)
                {
                    ActivateMonitor(mcontainer);
                }            
            }
            else
            {            
                // No viewer holds these files yet, so one is added and the same match rule is run
                // again over the list fetched at the start to pick up the new container.
                FeatureController.AddProjectMonitor(files);
                mcontainer = LMC.Find(delegate(MonitorContainer mc) { 
                    if( mc.IsProjectMonitor && ((MonitorControlProjectBase)mc.Monitor).FileNames.Count == files.Count)
                    {
                        foreach( string f in files )
                        {
                            if (!((MonitorControlProjectBase)mc.Monitor).FileNames.Contains(f))
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    return false; });   
            }
            // A viewer with a window of its own stays in front of this one.
            if( reactivateUI && (mcontainer == null || mcontainer.OwnerMonitorForm == null) )
            {
                ReActivate();
            }
            // Callers must handle null here, since neither search is guaranteed to find a
            // container.
            return mcontainer;
        }


        /// <summary>
        /// Returns the first project monitor whose file list contains this one file, or null.
        /// Unlike OpenMonitor, a monitor holding several files matches if any one of them is the
        /// requested file.
        /// </summary>
        public MonitorContainer FindMonitorContainer(string file)
        {
            List<MonitorContainer> LMC = DashboardController.GetMonitorList();
            return LMC.Find(delegate(MonitorContainer mc) { return mc.IsProjectMonitor && ((MonitorControlProjectBase)mc.Monitor).FileNames.Contains(file); }); 
        }
        #endregion
        #region events
        /// <summary>
        /// When raised off the UI thread, the handler posts itself back to the form and returns, so
        /// the tab read below happens on the UI thread. The saved tab is put back by
        /// AccountLogin_LoginEvent once login completes.
        /// </summary>
        private void AccountLogin_PreLoginEvent()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(AccountLogin_PreLoginEvent));
                return;
            }
            preloginTabPage = tabControl.SelectedTab;
        }

        /// <summary>
        /// Switches the menus to their logged-in state, subscribes to server data refreshes,
        /// restores the tab saved before login and reapplies the menu and tab layout.
        /// </summary>
        private void AccountLogin_LoginEvent()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(AccountLogin_LoginEvent));
                return;
            }
            // change toolstrip, pro icon, account name
            showCollaborationToolStripMenuItem.Checked = true;
            LoginVisible = false;
            logoutToolStripMenuItem.Visible = true;
            logoutToolStripSeparator.Visible = true;
            trialHelpToolStripMenuItem.Visible = false;
            registerToolStripMenuItem.Visible = false;
            purchaseLicensesToolStripMenuItem.Visible = false;
            purchaseToolStripSeparator.Visible = true;
            // Only a root account keeps the purchase item visible, together with its separator.
            // Any other account hides the separator and leaves the purchase item hidden from the
            // line above.
            ServerDataCache cache = UserAccountServer.Cache;
            if (cache != null && cache.IsRoot())
            {
                purchaseLicensesToolStripMenuItem.Visible = true;
            }
            else
            {
                purchaseToolStripSeparator.Visible = false;
            }
            UpdateFormText();
            explorerControl.Enabled = true;
            projectChangesControl1.Enabled = LicenseController.IsCollaborationEnabled();
            // Subscribing lets account, user or license refreshes update the title. The matching
            // unsubscribe is in AccountLogin_PreLogoutEvent, which must run while the same data
            // manager is current.
            if (UserAccountServer.CurrentDataManager != null)
            {
                UserAccountServer.CurrentDataManager.ServerDataRefreshCompletedEvent += new DataManagerServerData.ServerDataRefreshCompletedEventHandler(OnServerDataRefreshCompletedEvent); 
            }
            // If no tab was saved before login, the current selection stays as it is.
            if (preloginTabPage != null)
            {
                tabControl.SelectedTab = preloginTabPage;
            }
            // The selection handler is called directly so tab-dependent UI refreshes even when
            // restoring the tab did not change the selection and raised no event.
            tabControl_SelectedIndexChanged(this, EventArgs.Empty);
            ConfigureMenusAndTabs();
        }
        /// <summary>
        /// Refreshes the title only when the completed refresh includes account, user or license
        /// data, or all bits of ALL. For example, USER alone passes, while a refresh carrying none
        /// of these flags returns at once. The filter runs before marshaling so unrelated refreshes
        /// are never posted to the UI thread.
        /// </summary>
        void OnServerDataRefreshCompletedEvent(DataManagerServerData sender, LPSReturnStatus result, ServerDataCache.ServerDataType types)
        {
            if ((types & ServerDataCache.ServerDataType.ACCOUNT) != ServerDataCache.ServerDataType.ACCOUNT &&
                (types & ServerDataCache.ServerDataType.USER) != ServerDataCache.ServerDataType.USER && 
                (types & ServerDataCache.ServerDataType.LICENSE) != ServerDataCache.ServerDataType.LICENSE &&
                (types & ServerDataCache.ServerDataType.ALL) != ServerDataCache.ServerDataType.ALL)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DataManagerServerData.ServerDataRefreshCompletedEventHandler(OnServerDataRefreshCompletedEvent), new object[] { sender, result, types });
                return;
            }
            // A posted call can run after the form has been disposed, so it stops here instead of
            // touching controls.
            if( IsDisposed )
            {
                return;
            }
            UpdateFormText();
        }

        /// <summary>
        /// Undoes the login state before the session ends: it detaches the refresh handler while
        /// CurrentDataManager still refers to the manager it was attached to. It then hides the
        /// logout items, disables the explorer and change controls, and empties three status
        /// strips.
        /// </summary>
        private void AccountLogin_PreLogoutEvent()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(AccountLogin_PreLogoutEvent));
                return;
            }
            if (UserAccountServer.CurrentDataManager != null)
            {
                // A new delegate instance still removes the earlier subscription, because delegate
                // equality compares target and method.
                UserAccountServer.CurrentDataManager.ServerDataRefreshCompletedEvent -= new DataManagerServerData.ServerDataRefreshCompletedEventHandler(OnServerDataRefreshCompletedEvent); 
            }
            logoutToolStripMenuItem.Visible = false;
            logoutToolStripSeparator.Visible = false;
            explorerControl.Enabled = false;
            projectChangesControl1.Enabled = false;
            ClearStatusStrip(explorerStatusStripPlusControl);
            ClearStatusStrip(projectChangesStatusStripPlusControl);
            ClearStatusStrip(userManagementStatusStripPlusControl);
        }
        /// <summary>
        /// Shows the sign-in, trial, register and purchase items again, then refreshes the
        /// tab-dependent UI and the title for the logged-out state.
        /// </summary>
        private void AccountLogin_LogoutEvent()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(AccountLogin_LogoutEvent));
                return;
            }        
            
            loginToolStripButton.Visible = true;
            trialHelpToolStripMenuItem.Visible = true;
            registerToolStripMenuItem.Visible = true;
            purchaseLicensesToolStripMenuItem.Visible = true;
            tabControl_SelectedIndexChanged(this, EventArgs.Empty);
            UpdateFormText();
        }
        /// <summary>
        /// Starts periodic server polling using the interval last stored in settings, which
        /// loginTimer_Tick keeps updated.
        /// </summary>
        private void AccountLogin_ServerLoginEvent()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(AccountLogin_ServerLoginEvent));
                return;
            }
            loginTimer.Interval = Properties.Settings.Default.LoginTimerTimeout;
            loginTimer.Start();
        }
        private void AccountLogin_ServerLogoutEvent()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(AccountLogin_ServerLogoutEvent));
                return;
            }
            loginTimer.Stop();
        }
        /// <summary>
        /// A cancelled server login must not leave a client session open, so any active login is
        /// ended here.
        /// </summary>
        private void AccountLogin_ServerLoginCancelledEvent()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(AccountLogin_ServerLoginCancelledEvent));
                return;
            }
            // if someone unintentionall logged back in unlog them out
            if (AccountLogin.LoggedIn)
            {
                AccountLogin.Logout();
            }
        }
        /// <summary>
        /// IsServerLoggedIn takes the current timeout by ref and may replace it. The returned value
        /// becomes the timer's next interval and is written back to settings, so the next server
        /// login starts with it.
        /// </summary>
        private void loginTimer_Tick(object sender, EventArgs e)
        {
            int timerinterval = Properties.Settings.Default.LoginTimerTimeout;
            AccountLogin.IsServerLoggedIn(ref timerinterval);
            loginTimer.Interval = timerinterval;
            Properties.Settings.Default.LoginTimerTimeout = timerinterval;
        }
        // actions on login/logout
        public void UpdateFormText()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateFormText));
                return;
            }
            try
            {
                // The title is the license type text followed, when a user is logged in, by two
                // spaces and the email in parentheses, as in "<license>  (<email>)".
                StringBuilder title = new StringBuilder(LicenseController.GetLicenseTypeString(true));
                if( UserAccountServer.CurrentUser != null )
                {
                    title.AppendFormat("  ({0})", UserAccountServer.CurrentUser.user_data.email );
                }
                this.Text = title.ToString();
                // Non-premium licenses disable the collaboration toggle, show the upgrade button
                // and rotate the free-tier texts.
                if (!LicenseController.IsPremium())
                {
                    // server login is premium feature
                    showCollaborationToolStripMenuItem.Enabled = false;
                    // show rotate texts
                    upgradeNowToolStripButton.Visible = true;
                    upgradeNowToolStripSeparator.Visible = true;
                    ShowRotateTexts(rotateTextsFree, rotateToolTipTextFree);
                }
                else
                {
                    showCollaborationToolStripMenuItem.Enabled = true;
                    upgradeNowToolStripButton.Visible = false;
                    upgradeNowToolStripSeparator.Visible = false;
                    // The basic viewer drops the portfolio tab and the security and trial items.
                    // Otherwise they are shown and the portfolio tab is put back as the first tab.
                    if (Properties.Settings.Default.BasicViewer)
                    {
                        tabControl.TabPages.Remove(portfolioDashboardTabPage);
                        secureFileToolStripMenuItem.Visible = false;
                        securityToolStripSeparator.Visible = false;
                        trialHelpToolStripMenuItem.Visible = false;
                    }
                    else
                    {
                        // The Contains check stops the portfolio page from being inserted twice,
                        // since this method runs on every login, logout and refresh.
                        if (!tabControl.TabPages.Contains(portfolioDashboardTabPage))
                        {
                            tabControl.TabPages.Insert(0, portfolioDashboardTabPage);
                        }
                        secureFileToolStripMenuItem.Visible = true;
                        securityToolStripSeparator.Visible = true;
                        trialHelpToolStripMenuItem.Visible = true;

                    }

                    // Premium trials rotate the trial texts; full premium licenses stop rotation
                    // on all status strips.
                    if (LicenseController.IsTrial())
                    {
                        ShowRotateTexts(rotateTextsTrial, rotateToolTipTextTrial);
                    }
                    else
                    {
                        ClearRotateTexts();
                    }
                }
                ConfigureMenusAndTabs();
                ActiveMonitorChanged();
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            LicenseController.SendLicenseStatusChangedEvent();
        }

        /// <summary>
        /// Starts rotating the same advertisement set on all six status strips. Each strip gets its
        /// own new List built from the array, so one strip changing its list does not affect the
        /// others.
        /// </summary>
        private void ShowRotateTexts(MileMex.StatusStripPlusControl.ADDEFINITION[] texts, string tooltip)
        {
            tooltip = string.Empty;
            projectStatusStripPlusControl.RotateTexts(new List<MileMex.StatusStripPlusControl.ADDEFINITION>(texts), rotateTextsTimeout);
            bugzillaStatusStripPlusControl.RotateTexts(new List<MileMex.StatusStripPlusControl.ADDEFINITION>(texts), rotateTextsTimeout);
            sharePointStatusStripPlusControl.RotateTexts(new List<MileMex.StatusStripPlusControl.ADDEFINITION>(texts), rotateTextsTimeout);
            explorerStatusStripPlusControl.RotateTexts(new List<MileMex.StatusStripPlusControl.ADDEFINITION>(texts), rotateTextsTimeout);
            projectChangesStatusStripPlusControl.RotateTexts(new List<MileMex.StatusStripPlusControl.ADDEFINITION>(texts), rotateTextsTimeout);
            userManagementStatusStripPlusControl.RotateTexts(new List<MileMex.StatusStripPlusControl.ADDEFINITION>(texts), rotateTextsTimeout);
        }
        /// <summary>
        /// Stops rotation on the same six strips ShowRotateTexts starts.
        /// </summary>
        private void ClearRotateTexts()
        {
            projectStatusStripPlusControl.StopRotateTexts();
            bugzillaStatusStripPlusControl.StopRotateTexts();
            sharePointStatusStripPlusControl.StopRotateTexts();
            explorerStatusStripPlusControl.StopRotateTexts();
            projectChangesStatusStripPlusControl.StopRotateTexts();
            userManagementStatusStripPlusControl.StopRotateTexts();
        }
        /// <summary>
        /// Rotating-label click: during a trial it records the click and opens the purchase flow
        /// tagged "rotatead". Otherwise it records the click and, only if LicenseController.Trial()
        /// returns true, opens login with this form as its parent.
        /// </summary>
        void OnRotateLabelClicked(object sender, EventArgs e)
        {
            if (LicenseController.IsTrial())
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.RotatingBarPremiumTrial);
                LicenseController.Purchase("rotatead");
            }
            else
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.RotatingBarLogin);
                if (LicenseController.Trial())
                {
                    AccountLogin.Parent = this;                    
                    AccountLogin.Login(false);
                }
            }
        }
        /// <summary>
        /// UpdateFormText runs right after Login so the title reflects the result even when no
        /// login event follows.
        /// </summary>
        private void loginToolStripButton_Click(object sender, EventArgs e)
        {
            AccountLogin.Login(false);
            UpdateFormText();
        }
        /// <summary>
        /// Logout happens only after the user confirms; the resulting logout events make the UI
        /// changes.
        /// </summary>
        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBoxes.QuestionContinueToLogout(this) == DialogResult.Yes)
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.Logout);
                AccountLogin.Logout();
            }
        }
        /// <summary>
        /// Hides each tray icon before disposing it and then nulls the field. A second call is then
        /// a no-op, and later calls such as SetTrayEnvelopeIcon skip the missing icon.
        /// </summary>
        public void RemoveTrayIcon()
        {
            if (notifyIcon1 != null)
            {
                notifyIcon1.Visible = false;
                notifyIcon1.Dispose();
                notifyIcon1 = null;
            }
            if (notifyIconEnvelope != null)
            {
                notifyIconEnvelope.Visible = false;
                notifyIconEnvelope.Dispose();
                notifyIconEnvelope = null;
            }
        }

        /// <summary>
        /// Only a left double-click restores the viewers and the organizer.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DashboardController.ShowAllMonitors();
                ReActivate();
            }
        }
        /// <summary>
        /// The envelope shows only when there are new transactions and the user has enabled the
        /// pending-changes icon; either setting being false hides it.
        /// </summary>
        public void SetTrayEnvelopeIcon()
        {
            if (notifyIconEnvelope != null)
            {
                notifyIconEnvelope.Visible = Properties.Settings.Default.NewTransactions && Properties.Settings.Default.ShowPendingChangesIcon;
            }
        }

        private void notifyIconEnvelope_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            FeatureController.ManageProjectChanges();
        }

        /// <summary>
        /// Clearing the new-transactions flag hides the envelope through SetTrayEnvelopeIcon.
        /// </summary>
        private void clearIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.NewTransactions = false;
            SetTrayEnvelopeIcon();

        }

 

        /// <summary>
        /// Rebuilds the tray list of open viewers and the recently-opened submenu. Files of open
        /// project viewers are moved to the front of the recent list, which is capped at nine
        /// entries. Each entry then becomes a menu item, and an empty list gives one disabled
        /// "None" item. The recent list is changed in settings here, but not saved.
        /// </summary>
        private void BuildContextMenus(List<MonitorContainer> LMC)
        {
            CommonFunctions.ClearToolStrip(contextMenuStrip1);
            CommonFunctions.ClearToolStripItemCollection(recentlyOpenedToolStripMenuItem.DropDownItems);
            //
            ToolStripMenuItem activeProjMenu;
            foreach (MonitorContainer mcontainer in LMC)
            {
                activeProjMenu = new ToolStripMenuItem(mcontainer.MonitorName);
                activeProjMenu.Tag = mcontainer;
                activeProjMenu.Click += new EventHandler(OnActiveMonitorClick);
                // Inserting at index 0 reverses the order, so the last container in the list ends
                // up at the top of the menu.
                contextMenuStrip1.Items.Insert(0, activeProjMenu );
                if( mcontainer.IsProjectMonitor )
                {
                    MonitorControlProjectBase project = (MonitorControlProjectBase)mcontainer.Monitor;
                    List<string> filenames = project.FileNames;
                    foreach(string f in filenames)
                    {
                        // Removing before inserting keeps each path once. For example, recent
                        // [a,b,c] and a viewer with files [c,d] gives [c,a,b] after c and
                        // [d,c,a,b] after d.
                        if (Properties.Settings.Default.RecentlyOpenedProjects.Contains(f))
                        {
                            Properties.Settings.Default.RecentlyOpenedProjects.Remove(f);                                     
                        }
                        
                        Properties.Settings.Default.RecentlyOpenedProjects.Insert(0, f);  
                        
                    }   
                }
            }
            if( Properties.Settings.Default.RecentlyOpenedProjects.Count > 0)
            {
                // Trims to nine by removing index 9 repeatedly; for example, twelve entries lose
                // their last three. Files of open viewers were put at the front, so they survive
                // unless open viewers hold more than nine files.
                while( Properties.Settings.Default.RecentlyOpenedProjects.Count > 9)
                {
                    Properties.Settings.Default.RecentlyOpenedProjects.RemoveAt(9);                                     
                }
                // add in recently accessed projects
                for(int i = 0; i < Properties.Settings.Default.RecentlyOpenedProjects.Count; i++)
                {
                    string item = (string) Properties.Settings.Default.RecentlyOpenedProjects[i];
                    ToolStripMenuItem projMenu = new ToolStripMenuItem();
                    // Server entries are shown only when the cache is available and knows the
                    // resource ID; otherwise they are skipped without a placeholder. Skipped
                    // entries stay in the setting.
                    if (ServerURL.IsServerResource(item))
                    {
                        if (UserAccountServer.Cache != null)
                        {
                            LPSResource resource = UserAccountServer.Cache.GetResource(new ServerURL(item).ResourceID);
                            if (resource != null)
                            {
                                // The Tag holds the LPSResource for server entries but the path
                                // string for local entries, so recentlyOpenedProjectItem_Click
                                // must accept both types.
                                projMenu.Tag = resource;
                                projMenu.Click += new EventHandler(recentlyOpenedProjectItem_Click);
                                projMenu.Text = resource.resource_data.file_location;
                                recentlyOpenedToolStripMenuItem.DropDownItems.Add(projMenu);
                            }
                        }

                    }
                    else
                    {
                        projMenu.Tag = item;
                        projMenu.Click += new EventHandler(recentlyOpenedProjectItem_Click);
                        projMenu.Text = item;
                        recentlyOpenedToolStripMenuItem.DropDownItems.Add(projMenu);
                    }
                    
                } 
            }
            else
            {
                ToolStripMenuItem projMenu = new ToolStripMenuItem();
                projMenu.Text = "None";
                projMenu.Enabled = false;
                recentlyOpenedToolStripMenuItem.DropDownItems.Add(projMenu);
            }

        }

        public ContextMenuStrip GetMonitorsMenus()
        {
            return contextMenuStrip2;
        }


        /// <summary>
        /// The cast assumes the sender is a ToolStripMenuItem, which holds for items
        /// BuildContextMenus attaches this handler to.
        /// </summary>
        private void OnActiveMonitorClick(object sender, EventArgs e)
        {
            // The Tag is the MonitorContainer stored by BuildContextMenus.
            ActivateMonitor((MonitorContainer)((ToolStripMenuItem)sender).Tag);

        }



        private void ShowAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DashboardController.ShowAllMonitors();
            ReActivate();
        }

        /// <summary>
        /// Hides every viewer and then the organizer form itself.
        /// </summary>
        private void hideAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DashboardController.HideAllMonitors();
            HideOrganizer();
        }

        /// <summary>
        /// Account editing opens only while a user is logged in; otherwise the click does nothing.
        /// </summary>
        private void userSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UserAccountServer.CurrentUser != null)
                UserAccountServer.CurrentAccount.Edit();             

        }
        #endregion
        #region Controls
        private void MSProjectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FeatureController.AddProjectMonitorFromServer();
        }


        private void ProjectLocalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureController.AddProjectMonitorFromLocalFile();
        }         



        /// <summary>
        /// In the basic viewer the dropdown is closed and a local file dialog opens directly.
        /// Otherwise this handler does nothing and the dropdown shows its own items.
        /// </summary>
        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if( Properties.Settings.Default.BasicViewer)
            {
                // on basic version dont pop up a server open dialog
                FileToolStripMenuItem.DropDown.Close();
                FeatureController.AddProjectMonitorFromLocalFile();
            }
        }

        private void openWebProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureController.AddProjectMonitorFromWeb();
        }

        private void openMSProjectWebToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureController.AddProjectMonitorFromWeb();
        }



        private void BugzillaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FeatureController.AddBugzillaMonitor();
        }

        private void explorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureController.ExploreServer();
        }

        private void transactionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureController.ManageProjectChanges();
        }
        private void usersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureController.ManageUsers();
        }
        #endregion

        #region Menu Actions
        /// <summary>
        /// The setup dialog is modal and is disposed by the using block when it closes.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SetupDialog dialog = new SetupDialog())
            {
                dialog.ShowDialog();
            }
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, ".//Resources//DashboardHelpfile.chm");
        }

        private void OnlineSupportMenuItem_Click(object sender, EventArgs e)
        {
            Statistics.Increment( Statistics.STATISTICS_FIELDS.HelpButtonPressHome );
            // With feedback site S and UTM source T, this opens
            // S?utm_medium=menu&utm_campaign=Help&utm_source=LP_T after counting the click.
            CommonFunctions.LaunchURL(String.Format("{0}?{1}&utm_source=LP_{2}", Properties.Settings.Default.UserFeedbackSite, "utm_medium=menu&utm_campaign=Help", LicenseController.GetUtmSource()));
        }

        private void VoteFeaturesMenuItem_Click(object sender, EventArgs e)
        {
            Statistics.Increment( Statistics.STATISTICS_FIELDS.HelpButtonPressVote );
            // Built like the support link, with showtopic=2 placed before the campaign parameters
            // and the vote site as base.
            CommonFunctions.LaunchURL(String.Format("{0}?showtopic=2&{1}&utm_source=LP_{2}", Properties.Settings.Default.UserVoteSite, "utm_medium=dialog&utm_campaign=extras", LicenseController.GetUtmSource()));

        }

        private void OnlineArticlesMenuItem_Click(object sender, EventArgs e)
        {
            Statistics.Increment( Statistics.STATISTICS_FIELDS.HelpButtonPressArticles );
            // Same pattern as the vote link, using the articles site and showforum=15.
            CommonFunctions.LaunchURL(String.Format("{0}?showforum=15&{1}&utm_source=LP_{2}", Properties.Settings.Default.UserArticlesSite, "utm_medium=dialog&utm_campaign=extras", LicenseController.GetUtmSource()));

        }        
        private void showLiveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReActivate();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FeatureController.About();
        }


        private void editAccountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BugzillaOrganizer.SetupAccounts();
        }
        private void editFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BugzillaOrganizer.SetupFilters();
        }

        private void editProjectFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectOrganizer.SetupFilters();
        }
        private void editAlarmsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectOrganizer.SetupAlarms();
        }


        /// <summary>
        /// Printing is a premium feature. On the portfolio tab the portfolio dashboard prints;
        /// otherwise the active monitor prints, and nothing happens when none is active.
        /// </summary>
        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE)) { return; }

            if( tabControl.SelectedTab == portfolioDashboardTabPage )
            {
                projectPortfolioDashboard1.Print(true );
            }
            else
            {
                MonitorContainer mcontainer = GetActiveMonitor();
                if (mcontainer != null)
                {
                    mcontainer.Print();
                }
            }
        }

        /// <summary>
        /// Same premium gate and target choice as printing, for page setup.
        /// </summary>
        private void printPageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE)) { return; }

            if (tabControl.SelectedTab == portfolioDashboardTabPage)
            {
                projectPortfolioDashboard1.PrintPageSetup();
            }
            else
            {
                MonitorContainer mcontainer = GetActiveMonitor();
                if (mcontainer != null)
                {
                    mcontainer.PrintPageSetup();
                }
            }
        }

        /// <summary>
        /// Same premium gate and target choice as printing, for preview.
        /// </summary>
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE)) { return; }

            if (tabControl.SelectedTab == portfolioDashboardTabPage)
            {
                projectPortfolioDashboard1.PrintPreview();
            }
            else
            {
                MonitorContainer mcontainer = GetActiveMonitor();
                if (mcontainer != null)
                {
                    mcontainer.PrintPreview();
                }
            }
        }

        /// <summary>
        /// After the color dialog closes, whatever its result, every monitor is refreshed so open
        /// viewers redraw with the current colors.
        /// </summary>
        private void customizeLPColorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE)) { return; }

            using (CustomizeLPColorsDialog dlg = new CustomizeLPColorsDialog())
            {
                dlg.ShowDialog(this);
                // force refresh all monitors
                List<MonitorContainer> mcList = DashboardController.GetMonitorList();
                foreach (MonitorContainer mContainer in mcList)
                {
                    mContainer.Monitor.refresh();
                }
            }
        }


        /// <summary>
        /// Closes the active viewer with painting frozen. currentMC is set to the active viewer
        /// when empty, then its merged items are removed from menuStrip1 and toolStrip1 and its own
        /// toolstrip is shown again. currentMC is cleared before the viewer closes; with no active
        /// viewer, only painting is toggled.
        /// </summary>
        private void closeToolStripButton_Click(object sender, EventArgs e)
        {
            FreezePainting = true;
            MonitorContainer mcontainer = GetActiveMonitor();
            if (currentMC == null)
            {
                currentMC = mcontainer;
            }
            if (mcontainer != null)
            {
                currentMC.RemoveToolStripItems(menuStrip1, toolStrip1);
                currentMC.ShowToolStrip();
                currentMC = null;
                Statistics.Increment( Statistics.STATISTICS_FIELDS.CloseLiveProject );
                mcontainer.Close();
            }
            FreezePainting = false;
        }

        private void ExitMenu_Click(object sender, EventArgs e)
        {
            Exit();
        }

        private void closeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseMonitors(Monitors.All, true);
        }
        private void closeAllProjectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseMonitors(Monitors.Project, true);
        }
        private void closeAllBugzillasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseMonitors(Monitors.Bugzilla, true);
        }
        /// <summary>
        /// Closes all viewers, project viewers or Bugzilla viewers. It optionally asks first and
        /// needs OK to go on, and keeps painting frozen while closing. Nothing happens when
        /// DBController is not set.
        /// </summary>
        private void CloseMonitors( Monitors monitors, bool showQuery )
        {
            if (DBController == null)
            {
                return;
            }

            if (showQuery)
            {
                // A Monitors value not listed below leaves the question text empty, and the second
                // switch then closes nothing.
                string message = string.Empty;
                switch (monitors)
                {
                    case Monitors.All:
                        message = Kind.messageQuestionCloseAllViewers;
                        break;
                    case Monitors.Project:
                        message = Kind.messageQuestionCloseAllProjectViewers;
                        break;
                    case Monitors.Bugzilla:
                        message = Kind.messageQuestionCloseAllBugzillaViewers;
                        break;
                }

                DialogResult dr = MessageBoxPlus.Show(message,
                                                        Kind.ApplicationName, MessageBoxButtons.OKCancel,
                                                        MessageBoxIcon.Question);
                if (dr != DialogResult.OK)
                {
                    return;
                }
            }
            FreezePainting = true;
            // The two flags passed to DBController.CloseMonitors select project and Bugzilla
            // viewers: All passes (true, true), Project (true, false) and Bugzilla (false, true).
            switch (monitors)
            {
                case Monitors.All:
                    DBController.CloseMonitors(true, true);
                    break;
                case Monitors.Project:
                    DBController.CloseMonitors(true, false);
                    break;
                case Monitors.Bugzilla:
                    DBController.CloseMonitors(false, true);
                    break;
            }
            FreezePainting = false;
        }
        /// <summary>
        /// The bug-report counter is incremented after the dialog closes, whatever the user chose
        /// in it.
        /// </summary>
        private void submitErrorOrSuggestionViaEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FeedbackDialog dlg = new FeedbackDialog())
            {
                dlg.ShowDialog();
                Statistics.Increment( Statistics.STATISTICS_FIELDS.HelpButtonPressBug );
            }

        }

        private void fileTransfersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileTransferStatusForm.ShowFileTransferDialog();
        }

        private void sendProjectForAnalysisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SendProjectForAnalysis();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAs();
        }
        #endregion Menu Actions

        /// <summary>
        /// Each purchase entry passes its own source tag, so purchases can be traced to the menu
        /// item or button that started them.
        /// </summary>
        private void purchaseLicensesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LicenseController.Purchase("helppurchase");
        }

        private void upgradeNowToolStripButton_Click(object sender, EventArgs e)
        {
            LicenseController.Purchase("toplevelmenu_upgradenow");
        }

        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RegisterPremiumViewer();
        }
        /// <summary>
        /// Stores and saves the chosen server location only when the dialog returns OK. A logged-in
        /// user is then offered a re-login, done as logout followed by login; a logged-out user is
        /// offered a login. Cancel changes nothing.
        /// </summary>
        private void serverConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectServerDialog serverDlg = new SelectServerDialog())
            {
                DialogResult dr = serverDlg.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    ServerLocationCache.Instance.SelectedServerLocation = serverDlg.SelectedServerLocation;
                    ServerLocationCache.Store();
                    if (AccountLogin.LoggedIn)
                    {
                        DialogResult userRq = MessageBoxPlus.Show(this, "Server connection settings changed. Do you wish to re-login using the new settings?", "LiveProject", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (userRq == DialogResult.Yes)
                        {
                            AccountLogin.Logout();
                            AccountLogin.Login(false);
                        }
                    }
                    else
                    {
                        DialogResult userRq = MessageBoxPlus.Show(this, "Server connection settings changed. Do you wish to login?", "LiveProject", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (userRq == DialogResult.Yes)
                        {
                            AccountLogin.Login(false);
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Opens a local project file directly, with the dropdown closed and the open counted, in
        /// the basic viewer or when both collaboration and Bugzilla are hidden. Otherwise the
        /// dropdown's server choices are shown.
        /// </summary>
        private void openToolStripDropDownButton_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.BasicViewer || 
                (!Properties.Settings.Default.ShowCollaboration && !Properties.Settings.Default.ShowBugzilla))
            {
                // dont show server dialog -> too user-unfriendly
                openToolStripDropDownButton.DropDown.Close();
                Statistics.Increment(Statistics.STATISTICS_FIELDS.OpenLiveProject);
                FeatureController.AddProjectMonitorFromLocalFile();
            }            
        }

        /// <summary>
        /// The Set flag records that the user chose explicitly, and the item's current Checked
        /// state becomes the setting before the menus and tabs are reconfigured.
        /// </summary>
        private void showCollaborationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.ShowCollaborationSet = true;
            Properties.Settings.Default.ShowCollaboration = showCollaborationToolStripMenuItem.Checked;
            ConfigureMenusAndTabs();
        }

        /// <summary>
        /// Same as the collaboration toggle, for Bugzilla visibility.
        /// </summary>
        private void showBugzillaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.ShowBugzillaSet = true;
            Properties.Settings.Default.ShowBugzilla = showBugzillaToolStripMenuItem.Checked;
            ConfigureMenusAndTabs();
        }
    }
}
