using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MelnoTia.LiveProject;
using LiveProjectClassLibrary;
using DownloaderLibrary;
using LiveProjectRemoteClientLibrary;
using ExplorerControlLibrary;
using ObraRo;
using Logging = ObraRo.Logging;
using MelnoTia.Windows.PInvokes;
using MelnoTia.LiveProject.UI;
using MileMex;
using MelnoTia.LiveProject.Localization;
using SharePointLibrary;
using MessageBoxPlus = MileMex.MessageBoxPlus;


#if (INTL_FR)
using Microsoft.Win32;
#endif



namespace DashBoard
{
    public partial class DashboardOrganiserForm : System.Windows.Forms.Form
    {
        private void showProjectPortfolioToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Properties.Settings.Default.ShowProjectPortfolioSet = true;
            if (showProjectPortfolioToolStripMenuItem.Checked)
            {
                Properties.Settings.Default.ShowProjectPortfolio = true;
                RestoreProjectPortfolio();
            }
            else
            {
                StoreProjectPortfolio();
                Properties.Settings.Default.ShowProjectPortfolio = false;
            }
            ConfigureMenusAndTabs();
        }

        private void showProjectDashboardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Properties.Settings.Default.ShowProjectDashboardSet = true;
            Properties.Settings.Default.ShowProjectDashboard = showProjectDashboardToolStripMenuItem.Checked;

            ConfigureMenusAndTabs();
        }

        private void showSharePointToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Properties.Settings.Default.ShowSharePointSet = true;
            Properties.Settings.Default.ShowSharePoint = showSharePointToolStripMenuItem.Checked;

            ConfigureMenusAndTabs();
        }

        private void proxySettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            LiveProjectProxy.ConfigureProxy(this);
        }

        private void editSharePointSitesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
			if (DataManagerSharePointData.Instance.Organizer != null)
			{
				DataManagerSharePointData.Instance.Organizer.ManageSites();
			}
		}
       
        private void ConfigureMenusAndTabs()
        {
            if (Properties.Settings.Default.BasicViewer == true)
            {
                Properties.Settings.Default.ShowProjectPortfolio = false;
                Properties.Settings.Default.ShowProjectDashboard = false;
                Properties.Settings.Default.ShowCollaboration = false;
                Properties.Settings.Default.ShowBugzilla = false;
                Properties.Settings.Default.ShowSharePoint = false;
            }

            localMSProjectToolStripMenuItem.Visible = !Properties.Settings.Default.BasicViewer;
            openMSProjectWebToolStripMenuItem.Visible = !Properties.Settings.Default.BasicViewer;

            bool z = Properties.Settings.Default.ShowProjectPortfolio;
            showProjectPortfolioToolStripMenuItem.Visible = !Properties.Settings.Default.BasicViewer;
            showProjectPortfolioToolStripMenuItem.Checked = z;

            bool monitors = Properties.Settings.Default.ShowProjectDashboard;
            showProjectDashboardToolStripMenuItem.Checked = monitors;

            bool ProjectMonitorsVisible = true;

            bool collaboration = Properties.Settings.Default.ShowCollaboration;
            showCollaborationToolStripMenuItem.Visible = !Properties.Settings.Default.BasicViewer;
            showCollaborationToolStripMenuItem.Checked = collaboration;
            serverConnectionToolStripMenuItem.Visible = collaboration;
            logoutToolStripMenuItem.Visible = collaboration && AccountLogin.LoggedIn;
            logoutToolStripSeparator.Visible = collaboration && AccountLogin.LoggedIn;
            loginToolStripButton.Visible = collaboration && !AccountLogin.LoggedIn;
            openProjectFromServerToolStripMenuItem.Visible = collaboration;
            msProjectToolStripMenuItem.Visible = collaboration;
            fileTransfersToolStripSeparator.Visible = collaboration;
            fileTransfers1ToolStripMenuItem.Visible = collaboration;
            fileTransfersToolStripMenuItem.Visible = collaboration;

            bool bugzilla = Properties.Settings.Default.ShowBugzilla;
            showBugzillaToolStripMenuItem.Visible = !Properties.Settings.Default.BasicViewer;
            showBugzillaToolStripMenuItem.Checked = bugzilla;
            BugzillaToolStripMenuItem.Visible = bugzilla;
            closeAllBugzillasToolStripMenuItem.Visible = bugzilla;
            openBugzillaToolStripMenuItem1.Visible = bugzilla;
            bugzillaMonitorToolStripMenuItem.Visible = bugzilla;

            bool sharePoint = Properties.Settings.Default.ShowSharePoint;
            showSharePointToolStripMenuItem.Visible = !Properties.Settings.Default.BasicViewer;
            showSharePointToolStripMenuItem.Checked = sharePoint;
            sharePointToolStripMenuItem.Visible = sharePoint;

            int tabPageIndex = 0;       // Tabs appear in a dependent order, so keep a track of that.
            if (z)
            {
                if (!this.tabControl.TabPages.Contains(this.portfolioDashboardTabPage))
                {
                    this.tabControl.TabPages.Insert(tabPageIndex, this.portfolioDashboardTabPage);
                }
                tabPageIndex++;
            }
            else
            {
                this.tabControl.TabPages.Remove(this.portfolioDashboardTabPage);
            }

            // Tab Pages for all monitors via "Project Monitors" Menu
            if (ProjectMonitorsVisible)
            {
                if (!this.tabControl.TabPages.Contains(this.projectMonitorsTabPage))
                {
                    this.tabControl.TabPages.Insert(tabPageIndex, this.projectMonitorsTabPage);
                }
                tabPageIndex++;
            }
            else
            {
                CloseMonitors(Monitors.Project, false);
                this.tabControl.TabPages.Remove(this.projectMonitorsTabPage);
            }

            // Tab Pages for all Bugzilla monitors (added to "Project Monitors" Menu when shown)           
            if (bugzilla)
            {
                if (!this.tabControl.TabPages.Contains(this.bugzillaMonitorsTabPage))
                {
                    this.tabControl.TabPages.Insert(tabPageIndex, this.bugzillaMonitorsTabPage);
                }
                tabPageIndex++;
            }
            else
            {
                CloseMonitors(Monitors.Bugzilla, false);
                this.tabControl.TabPages.Remove(this.bugzillaMonitorsTabPage);
            }

            // Tab Pages for SharePoint
            if (sharePoint)
            {
                if (!this.tabControl.TabPages.Contains(this.sharePointTabPage))
                {
                    this.tabControl.TabPages.Insert(tabPageIndex, this.sharePointTabPage);
                }
                tabPageIndex++;
            }
            else
            {
                this.tabControl.TabPages.Remove(this.sharePointTabPage);
            }

            // Explorer, suggestion and user management tabs only visible when collaboration is shown
            if (collaboration)
            {
                if (!this.tabControl.TabPages.Contains(this.explorerTabPage))
                {
                    this.tabControl.TabPages.Insert(tabPageIndex, this.explorerTabPage);
                }
                tabPageIndex++;

                if (!this.tabControl.TabPages.Contains(this.suggestionManagementTabPage))
                {
                    this.tabControl.TabPages.Insert(tabPageIndex, this.suggestionManagementTabPage);
                }
                tabPageIndex++;

                if (FeatureController.IsAllowed(FeatureController.FeatureType.MANAGER_FEATURE, false))
                {
                    if (!this.tabControl.TabPages.Contains(this.userManagementTabPage))
                    {
                        this.tabControl.TabPages.Insert(tabPageIndex, this.userManagementTabPage);
                    }
                    tabPageIndex++;
                }
                else
                {
                    ClearStatusStrip(this.userManagementStatusStripPlusControl);
                    this.tabControl.TabPages.Remove(this.userManagementTabPage);
                }
            }
            else
            {
                this.tabControl.TabPages.Remove(this.explorerTabPage);
                this.tabControl.TabPages.Remove(this.suggestionManagementTabPage);
                ClearStatusStrip(this.userManagementStatusStripPlusControl);
                this.tabControl.TabPages.Remove(this.userManagementTabPage);
            }

            if (!LicenseController.IsNoteVaultEnabled()) this.tabControl.TabPages.Remove(this.notevaultTabPage);
            else if (!this.tabControl.TabPages.Contains(this.notevaultTabPage)) this.tabControl.TabPages.Add(this.notevaultTabPage);
            // Mono raises no SelectedIndexChanged when the selected page is removed.
            if (this.currentPage != this.tabControl.SelectedTab)
                tabControl_SelectedIndexChanged(this, EventArgs.Empty);
        }

        public void ShowProjectPortfolio()
        {
            this.tabControl.SelectedTab = this.portfolioDashboardTabPage;
        }

        public void RestoreProjectPortfolio()
        {
            if ((this.portfolioRestored == false) &&
                 (Properties.Settings.Default.ProjectPortfolio != null) &&
                 (LicenseController.IsPremium()) &&
                 (Properties.Settings.Default.BasicViewer == false) &&
                 (Properties.Settings.Default.ShowProjectPortfolio))
            {
                try
                {
                    this.projectPortfolioDashboard1.Restore(Properties.Settings.Default.ProjectPortfolio, 0);
                    portfolioRestored = true;
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                }
            }
        }

        public void StoreProjectPortfolio()
        {
            if ((LicenseController.IsPremium()) &&
                 (Properties.Settings.Default.BasicViewer == false) &&
                 (Properties.Settings.Default.ShowProjectPortfolio))
            {
                if (Properties.Settings.Default.ProjectPortfolio == null)
                    Properties.Settings.Default.ProjectPortfolio = new System.Collections.ArrayList();

                Properties.Settings.Default.ProjectPortfolio.Clear();
                this.projectPortfolioDashboard1.Store(Properties.Settings.Default.ProjectPortfolio);
            }
        }

        public void SaveAs()
        {
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                return;
            }

            string activedProjectFileName = null;
            string activeProjectPath = null;
                        
            // Check if the tab selected is a Project Monitor
            MonitorContainer activeMonitor = GetActiveMonitor();
            if ((activeMonitor != null) && activeMonitor.IsProjectMonitor)
            {
                MonitorControlProjectBase mc = (MonitorControlProjectBase)activeMonitor.Monitor;
                DataManagerProject dmp = mc.SelectProject("Select the project to save:");
                if ((dmp == null) || (dmp.Source == null))
                {
                    return;
                }

                    string fileName = ((DataEncapsulatorFile)(dmp.Source)).GetFileName();
                    if (!dmp.IsAccountNeeded)
                    {
                        activeProjectPath = Path.GetDirectoryName(fileName);
                    }

                activedProjectFileName = Path.Combine(Path.GetTempPath(), IOServices.GetFileName(dmp.FileName));
                try
                {
                    File.Copy(fileName, activedProjectFileName, true);
                }
                catch (Exception exc)
                {
                    MessageBoxPlus.Show("Error: " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Logging.Log(exc);
                    return;
                }
            }

            // If the active monitor isn't a project monitor then give option to use open dialog.
            if (activedProjectFileName == null)
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.CheckFileExists = true;
                    ofd.Title = "Select Project file to Save As";
                    ofd.DefaultExt = "mpp";
                    ofd.Filter = "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|*.mpp;*.mpt;*.mpx;*.xml;*.mpp.lpsec;*.mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;|All files|*.*";

                    if (ofd.ShowDialog() != DialogResult.OK) return;
                    activedProjectFileName = ofd.FileName;
                }
            }
            
            // Save As Dialog
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                if (activeProjectPath != null)
                {
                    sfd.InitialDirectory = activeProjectPath;
                }
                sfd.FileName = Path.GetFileNameWithoutExtension(activedProjectFileName) + ".xml";
                sfd.Filter = "MS Project Xml file (*.xml)|*.xml|MS Project Exchange file (*mpx;)|*.mpx;";
    		    sfd.AddExtension=false;
                sfd.OverwritePrompt=false;	// Otherwise you get 2 overwrite prompts.
                if (sfd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                string savedAsFilename = sfd.FileName;
                
                // Add appropriate file extension
               if (!IOServices.IsMsdpiFile(Path.GetExtension(savedAsFilename))
                && !IOServices.IsMpxFile(Path.GetExtension(savedAsFilename)))
                {
                    if (sfd.FilterIndex == 1)
                    {
                        savedAsFilename += ".xml";
                    }
                    else
                    {
                        savedAsFilename += ".mpx";
                    }
                }
	                   
		    // Check file already exists.
                if (File.Exists(savedAsFilename) == true)
                {
                    if (MessageBoxPlus.Show(this, "'"+savedAsFilename+"' already Exist. Overwrite?",
                                                  "LiveProject",
                                                  MessageBoxButtons.OKCancel,
                                                  MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // Save file
                if (DataManagerMPXJ.SaveAs(activedProjectFileName, savedAsFilename))
                {
                    MessageBoxPlus.Show(this, "Project saved successfully as '" 
                                       + savedAsFilename + "'.",
                        "LiveProject",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
        }

        public void SendProjectForAnalysis()
        {
            string activedProjectFileName = null;

            MonitorContainer activeMonitor = GetActiveMonitor();
            if ((activeMonitor != null) && activeMonitor.IsProjectMonitor)
            {
                MonitorControlProjectBase mc = (MonitorControlProjectBase)activeMonitor.Monitor;
                DataManagerProject dmp = mc.SelectProject("Select the project to send for analysis:");
                if ((dmp == null) || (dmp.Source == null))
                {
                    return;
                }

                string fileName = ((DataEncapsulatorFile)(dmp.Source)).GetFileName();
                activedProjectFileName = Path.Combine(Path.GetTempPath(), IOServices.GetFileName(dmp.FileName));
                try
                {
                    File.Copy(fileName, activedProjectFileName, true);
                }
                catch (Exception exc)
                {
                    MessageBoxPlus.Show("Error: "+ exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Logging.Log(exc);
                    return;
                }
            }

            if (activedProjectFileName == null)
            {
                openFileDialog1.Title = "Select project file to send";
                if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
                activedProjectFileName = openFileDialog1.FileName;
            }

            // Cleanup the Project file?
            string caption = "Clean Project file?";
            string message = "Do you wish to 'clean' this Project file before sending?" + Environment.NewLine + Environment.NewLine
                           + "This will remove task and resource names, resource initials and project summary data.";
            if (MessageBoxPlus.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string cleanedFilename = Path.Combine(Path.GetDirectoryName(activedProjectFileName), "Cleaned-" + IOServices.GetFileName(activedProjectFileName));
                if (DataManagerMPXJ.CleanupProjectFile(activedProjectFileName, cleanedFilename))
                {
                    activedProjectFileName = cleanedFilename;
                }
                else
                {
                    message = "Failed to clean Project file." + Environment.NewLine + Environment.NewLine
                            + "Do you wish to send the original file instead?";
                    string messageCap = "Error";
                    DialogResult result = MessageBoxPlus.Show(message, messageCap, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    if (result == DialogResult.No)
                    {
                        activedProjectFileName = null;
                    }
                }
            }

            using (FeedbackDialog dialog = new FeedbackDialog())
            {
                dialog.ExtraFilename = activedProjectFileName;
                dialog.ShowDialog();
                Statistics.Increment(Statistics.STATISTICS_FIELDS.FEEDBACK_REQUEST);
            }
        }

        private void localProjectLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.EXPLORER_MONITOR_FROM_LOCAL_FILE_REQUEST);
            FeatureController.AddProjectMonitorFromLocalFile();
        }

        private void serverProjectLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.EXPLORER_MONITOR_FROM_SERVER_FILE_REQUEST);
            FeatureController.AddProjectMonitorFromServer();
        }

        private void bugzillaLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.EXPLORER_MONITOR_FROM_BUGZILLA_REQUEST);
            FeatureController.AddBugzillaMonitor();
        }

        private void addServerProjectLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.EXPLORER_FILE_TO_SERVER_REQUEST);
            tabControl.SelectedTab = explorerTabPage;

            if (UserAccountServer.Cache != null)
            {
                openFileDialog1.Title = "Select project file to add to server";
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                using (AddFileToServerDialog dlg = new AddFileToServerDialog())
                {
                    dlg.LocalFile = openFileDialog1.FileName;
                    dlg.ShowDialog(this);
                }
            }
        }

        private void inviteUsersLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.EXPLORER_INVITE_USERS_REQUEST);
            this.tabControl.SelectedTab = this.userManagementTabPage;

            userManagementControl.InviteUsers();
        }

        private void loginExplorerLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.EXPLORER_LOGIN_REQUEST);
            // Activate Live Project Login
            AccountLogin.Parent = this;
            AccountLogin.Login(false);
        }

        private void signupTrialExplorerLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.EXPLORER_SIGNUP_TRIAL_REQUEST);
            this.SignupForTrial();
        }

        private void learnMoreExplorerLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            LicenseController.Purchase("learnmoreexplorer");
        }

        private void loginSuggestionsLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.SUGGESTIONS_LOGIN_REQUEST);
            // Activate Live Project Login
            AccountLogin.Parent = this;
            AccountLogin.Login(false);
        }

        private void signupTrialSuggestionsLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.SUGGESTIONS_SIGNUP_TRIAL_REQUEST);
            this.SignupForTrial();
        }

        private void signupTrialLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.SIGNUP_TRIAL_REQUEST);
            this.SignupForTrial();
        }

        private void upgradeNowLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            LicenseController.Purchase("upgradenow");
        }

        private void trialHelpToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.SignupForTrial();
        }

        private void learnMoreSuggestionsLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            LicenseController.Purchase("learnmoresuggestions");
        }

        private void secureFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SecureFile();
        }

        /// <remarks>
        /// Must be able to re-launch Secure File Wizard from SecureFileToolStripMenuItem.
        /// </remarks>
        public void SecureFile()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.SecureFile));
                return;
            }
            if (FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {                
                using (SecureFileWizard sfw = new SecureFileWizard())
                {
                    sfw.ShowDialog(this);
                }
            }
        }

        public void FirstTransactionReceived()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.FirstTransactionReceived));
                return;
            }
            
            if (this.firstTransactionDialog != null)
            {
                return;
            }

            this.ReActivate();
            if (!Properties.Settings.Default.FirstTransactionReceived)
            {
                this.firstTransactionDialog = new FirstTransactionReceivedDialog();
                this.firstTransactionDialog.FormClosed += new FormClosedEventHandler(this.firstTransactionDialog_FormClosed);
                this.firstTransactionDialog.Show(this);
            }
        }

        private void firstTransactionDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            Properties.Settings.Default.FirstTransactionReceived = this.firstTransactionDialog.DontShowAgain;

            if (this.firstTransactionDialog.DialogResult == DialogResult.OK)
            {
                this.tabControl.SelectedTab = this.suggestionManagementTabPage;
            }

            this.firstTransactionDialog.FormClosed -= new FormClosedEventHandler(this.firstTransactionDialog_FormClosed);
            this.firstTransactionDialog = null;
        }

        public void RegisterPremiumViewer()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.RegisterPremiumViewer));
                return;
            }

            using (RegisterLiveProjectDialog dialog = new RegisterLiveProjectDialog())
            {
                dialog.ShowDialog(this);

                this.UpdateFormText();
            }
        }

        public void SignupForTrial()
        {
            SignupForTrial(null);
        }

        public void SignupForTrial(string filename)
        {
            // Added to fix the problem of thread concurrency when the
            // Try Live Project now SignupForTrial dialog was trying to start.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SignupForTrialDelegate(this.SignupForTrial), filename);
                return;
            }

            if (LicenseController.Trial(this))
            {
                AccountLogin.Parent = this;

                if (AccountLogin.Login(false))
                {
                    this.ShowGettingStartedWizard(filename);
                }
            }
        }

        /// <summary>
        /// Delegate used to call SignupForTrial(string filename) from different threads.
        /// </summary>
        /// <param name="filename"></param>
        delegate void SignupForTrialDelegate(string filename);

        public void ShowGettingStartedWizard()
        {
            ShowGettingStartedWizard(null);
        }

        public void ShowGettingStartedWizard(string filename)
        {
            // Added to fix the problem of thread concurrency when the
            // Try Live Project now SignupForTrial dialog was trying to start.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ShowGettingStartedWizardDelegate(this.ShowGettingStartedWizard), filename);
                return;
            }
            
            ServerDataCache dcache = UserAccountServer.Cache;

            if ((Properties.Settings.Default.DontShowGettingStartedWizard == false) &&
                AccountLogin.LoggedIn && 
                (dcache != null) &&
                dcache.IsRoot() &&
                (dcache.Resources.Count <= 1) &&
                (dcache.Users.Count == 1))
            {
                using (WizardGettingStartedDialog dialog = new WizardGettingStartedDialog())
                {
                    dialog.ProjectFiles = filename;
                    dialog.ShowDialog(this);
                }
            }
        }

        public void AddMonitors(List<MonitorControlBase> MFs)
        {
            if (MFs != null && MFs.Count != 0)
            {
                 foreach (MonitorControlBase mc in MFs)
                {
                    DBController.CreateNewMonitorContainer(mc);
                }
            }
        }

        public void PopulateMonitors()
        {
            List<MonitorContainer> monitorList = DashboardController.GetMonitorList();
           
            // Build up context menus depending on the state of the tab pages
            // based on the menu items in ProjectMonitorsContextMenuStrip
            BuildContextMenus(monitorList);

            foreach (TabPage tabPage in projectMonitorsTabControl.TabPages)
            {
                MonitorContainer MC = (MonitorContainer)tabPage.Tag;
                if ((MC != null) && 
                    (tabPage.Text != MC.MonitorName))
                {
                    tabPage.Text = MC.MonitorName;
                }
            }
            foreach (TabPage tabPage in bugzillaMonitorsTabControl.TabPages)
            {
                MonitorContainer MC = (MonitorContainer)tabPage.Tag;
                if ((MC != null) &&
                    (tabPage.Text != MC.MonitorName))
                {
                    tabPage.Text = MC.MonitorName;
                }
            }
        }

        private void OnMonitorsChanged(MonitorContainer monitorContainer, DashboardController.MonitorChangeEnumerations changeType)
        {
            FreezePainting = true;

            switch (changeType)
            {
                case DashboardController.MonitorChangeEnumerations.ADDEDMONITOR:
                    this.MonitorAdded(monitorContainer);
                    break;

                case DashboardController.MonitorChangeEnumerations.DELETEDMONITOR:
                    this.MonitorDeleted(monitorContainer);
                    break;

                case DashboardController.MonitorChangeEnumerations.CHANGEDMONITOR:
                    this.PopulateMonitors();
                    break;

            }
            FreezePainting = false;
        }

        private void MonitorAdded(MonitorContainer MC)
        {
            MC.AttachMonitorEvent += new MonitorContainer.MonitorEventHandler(this.monitorContainer_AttachMonitorEvent);
            MC.DetachMonitorEvent += new MonitorContainer.MonitorEventHandler(this.monitorContainer_DetachMonitorEvent);
            if (MC.OwnerMonitorForm == null)
            {
                this.AttachMonitor(MC);
            }
            else
            {
                this.PopulateMonitors();
            }
        }

        private void monitorContainer_AttachMonitorEvent(MonitorContainer MC)
        {
            this.AttachMonitor(MC);
        }

        private void AttachMonitor(MonitorContainer MC)
        {
            FreezePainting = true;
            TabPage monitorTabPage = new TabPage(MC.MonitorName);
            monitorTabPage.ImageIndex = 0;
            monitorTabPage.Controls.Add(MC);
            monitorTabPage.Tag = MC;
            MC.Dock = DockStyle.Fill;

            if (MC.IsProjectMonitor)
            {
                projectMonitorsTabControl.TabPages.Add(monitorTabPage);
                tabControl.SelectedTab = this.projectMonitorsTabPage;
                projectMonitorsTabControl.SelectedTab = monitorTabPage;
                this.Activate();
            }
            else if (MC.IsBugzillaMonitor)
            {
                bugzillaMonitorsTabControl.TabPages.Add(monitorTabPage);
                this.tabControl.SelectedTab = this.bugzillaMonitorsTabPage;
                this.bugzillaMonitorsTabControl.SelectedTab = monitorTabPage;
                this.Activate();
            }
            // Added to replace old control behaviour when monitors could be dragged between different tab pages from the drop down menus.
            this.PopulateMonitors(); 

            FreezePainting = false;
        }

        private void MonitorDeleted(MonitorContainer MC)
        {
            this.DetachMonitor(MC);
            MC.AttachMonitorEvent -= new MonitorContainer.MonitorEventHandler(this.monitorContainer_AttachMonitorEvent);
            MC.DetachMonitorEvent -= new MonitorContainer.MonitorEventHandler(this.monitorContainer_DetachMonitorEvent);
        }

        private void monitorContainer_DetachMonitorEvent(MonitorContainer MC)
        {
            this.DetachMonitor(MC);
        }

        private void DetachMonitor(MonitorContainer MC)
        {
            if (MC == null)
            {
                return;
            }

            FreezePainting = true;
            TabPage monitorTabPage = GetMonitorTabPage(MC);
            if (monitorTabPage != null)
            {
                monitorTabPage.Tag = null;
                monitorTabPage.Controls.Remove(MC);
                TabControl monitorTabs = (TabControl)monitorTabPage.Parent;
                monitorTabPage.Dispose();
                // Mono does not show the newly selected page when the selected page is removed.
                if (monitorTabs.SelectedTab != null)
                    monitorTabs.SelectedTab.Show();
            }
            // Added to replace old control behaviour when monitors could be dragged between different tab pages from the drop down menus.
            this.PopulateMonitors(); 

            FreezePainting = false;
        }

        public void RegisterController(DashboardController DBC)
        {
            this.DBController = DBC;
            DBC.MonitorsChangesEvent += new DashboardController.MonitorsChangedEventHandler(this.OnMonitorsChanged);
            DBController.DashboardStartupCompleteDeleg += new DashboardController.DashboardStartupCompleteEventHandler(OnDashboardStartupComplete);
        }

        private void OnDashboardStartupComplete()
        {
            this.PopulateMonitors();
        }

        public void StoreSettings()
        {
            this.DBController.StoreAllSettingArrays();
        }

        public void ReActivate()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.ReActivate));
                return;
            }

            // Restore from the tray icon
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = this.windowState; ; // Restore Window
            }
            // Restore if hidden and show
            this.Visible = true;
            this.Activate(); // Show Window
        }

        public void HideOrganizer()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.HideOrganizer));
                return;
            }
            this.Visible = false;
            this.windowState = this.WindowState;
        }

        /// <summary>
        /// ActivateExplorer - Called from ExplorerControl.MonitorEvent - Activates to
        /// Live Project Organiser window and selects and shows the Live Project Explorer.
        /// </summary>
        public void ActivateExplorer()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.ActivateExplorer));
                return;
            }
            this.tabControl.SelectedTab = this.explorerTabPage;
            this.ReActivate();
        }

        public void ActivateSharePointExplorer()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.ActivateSharePointExplorer));
                return;
            }
            this.tabControl.SelectedTab = this.sharePointTabPage;
            this.ReActivate();
        }

        /// <summary>
        /// ActiveProjectChangeManagement - Called from ExplorerControl.MonitorEvents - Activates to
        /// Live Project Organiser window and selects and shows the Suggestion Management tab
        /// </summary>
        public void ActiveProjectChangeManagement()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.ActiveProjectChangeManagement));
                return;
            }
            this.tabControl.SelectedTab = this.suggestionManagementTabPage;
            this.ReActivate();
        }

        /// <summary>
        /// ActivateUserManagement - Called from ExplorerControl.MonitorEvent - Activates to
        /// Live Project Organiser window and selects and shows the User Management tab
        /// </summary>
        public void ActivateUserManagement()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.ActivateUserManagement));
                return;
            }
            this.tabControl.SelectedTab = this.userManagementTabPage;
            this.ReActivate();
        }

        private void Exit()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.Exit));
                return;
            }

            FreezePainting = true;
            if (AccountLogin.LoggedIn)
            {
                AccountLogin.Logout(true);
            }
            FreezePainting = false;

            this.windowStateManager1.StoreState();
            this.DBController.cleanup(false, false);
        }

        private MonitorContainer GetActiveMonitor()
        {
            MonitorContainer activeMonitor = null;

            try
            {
                if (this.tabControl.SelectedTab == this.projectMonitorsTabPage)
                {
                    if (projectMonitorsTabControl.SelectedTab != null)
                    {
                        activeMonitor = (MonitorContainer)projectMonitorsTabControl.SelectedTab.Tag;
                    }
                }
                else if (this.tabControl.SelectedTab == this.bugzillaMonitorsTabPage)
                {
                    if (bugzillaMonitorsTabControl.SelectedTab != null)
                    {
                        activeMonitor = (MonitorContainer)bugzillaMonitorsTabControl.SelectedTab.Tag;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            return activeMonitor;
        }

        private TabPage GetMonitorTabPage(MonitorContainer MC)
        {
            for (int i = 0; i < projectMonitorsTabControl.TabPages.Count; i++)
            {
                TabPage MonitorTabPage = projectMonitorsTabControl.TabPages[i];
                if (MonitorTabPage.Tag == MC)
                {
                    return MonitorTabPage;
                }
            }
            for (int i = 0; i < bugzillaMonitorsTabControl.TabPages.Count; i++)
            {
                TabPage MonitorTabPage = bugzillaMonitorsTabControl.TabPages[i];
                if (MonitorTabPage.Tag == MC)
                {
                    return MonitorTabPage;
                }
            }
            return null;
        }

        private void ActivateMonitor(MonitorContainer MC)
        {
            TabPage monitorTabPage = GetMonitorTabPage(MC);

            if (MC == null)
            {
                return;
            }
            // A viewer with its own form gets that form shown and activated; any other viewer is
            // activated in this window.
            if (MC.OwnerMonitorForm != null)
            {
                MC.OwnerMonitorForm.ShowMonitor();
                return;
            }
            this.ReActivate();
            if (MC.IsProjectMonitor)
            {
                this.tabControl.SelectedTab = this.projectMonitorsTabPage;
                this.projectMonitorsTabControl.SelectedTab = monitorTabPage;
                this.Activate();
                return;
            }
            if (MC.IsBugzillaMonitor)
            {
                this.tabControl.SelectedTab = this.bugzillaMonitorsTabPage;
                this.bugzillaMonitorsTabControl.SelectedTab = monitorTabPage;
                this.Activate();
            }
        }

        private void ClearStatusStrip(StatusStripPlusControl statusStrip)
        {
            statusStrip.SetStatus(null, null, false, false);
        }       
    }
}
