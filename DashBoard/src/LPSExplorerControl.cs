/*
 * Ties the generic ExplorerControl to LiveProject server data. The base control calls the
 * overrides here to list resources, refresh data and carry out user actions. Most of these
 * overrides cast the item to LPSResource, silently ignore anything else and hand the work to one
 * shared DataManagerServerDataFacade. The control follows the login state through static
 * AccountLogin events. It also follows the current data manager's refresh-completed event, so the
 * tree rebuilds when resources or participants change. All three subscriptions are removed in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ExplorerControlLibrary;
using MileMex;

using DashBoard.Controls.Dashboards;
using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// The explorer of the LiveProject server's files and folders: the logged-in user's server
    /// data shown in the explorer, and its actions (open in a viewer, add files and folders,
    /// publish, overwrite, rename, move, delete, properties, access rights, log) done through the
    /// server data facade; server plans also go to the portfolio, are secured and have settings.
    /// </summary>
    public class LPSExplorerControl : ExplorerControl
    {
        /// <summary>
        /// Owned by this control alone. It receives the status strip through the StatusStrip
        /// setter.
        /// </summary>
        private DataManagerServerDataFacade serverDataFacade = new DataManagerServerDataFacade();

        public LPSExplorerControl()
        {
            // Subscribes to the login events first, then runs the login handler straight away if a
            // user is already logged in. A control created after login therefore still hooks the
            // refresh event and loads its data.
            serverDataFacade.RefreshAfterAction = true;
            AccountLogin.LoginEvent += new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            AccountLogin.PreLogoutEvent += new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);
            if (AccountLogin.LoggedIn)
                AccountLogin_LoginEvent();
        }

        public override MileMex.StatusStripPlusControl StatusStrip
        {
            set
            {
                // Passes the same strip on to the facade, so the facade's status messages appear
                // in this explorer's strip.
                base.StatusStrip = value;
                serverDataFacade.StatusProvider = value;
            }
            get { return base.StatusStrip; }
        }

        private void AccountLogin_LoginEvent()
        {
            // Hooks the refresh event of whichever data manager is current at login; a new login
            // hooks the new manager.
            if (UserAccountServer.CurrentDataManager != null)
                UserAccountServer.CurrentDataManager.ServerDataRefreshCompletedEvent += new DataManagerServerData.ServerDataRefreshCompletedEventHandler(ServerDataRefreshCompleted);
            refresh();
        }

        private void AccountLogin_PreLogoutEvent()
        {
            // Unhooks in the pre-logout step, while CurrentDataManager still points to the manager
            // that was hooked at login.
            if (UserAccountServer.CurrentDataManager != null)
                UserAccountServer.CurrentDataManager.ServerDataRefreshCompletedEvent -= new DataManagerServerData.ServerDataRefreshCompletedEventHandler(ServerDataRefreshCompleted);
            // Clearing touches controls, so when called from another thread it is queued to the UI
            // thread with BeginInvoke and not run inline.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Clear));
                return;
            }
            Clear();
        }

        private void Clear()
        {
            // Empties the tree and the list, then disables the control's components until the next
            // login loads data.
            ClearTree();
            ClearListView();
            ToggleComponentAccess(false);
        }

        /// <summary>
        /// New resources or participants on the server are shown at once.
        /// </summary>
        private void ServerDataRefreshCompleted(DataManagerServerData sender, LPSReturnStatus result, ServerDataCache.ServerDataType types)
        {
            // A control whose handle is already gone (its form closing) can't take the call back.
            if (IsDisposed || !result.Success || (InvokeRequired && !IsHandleCreated))
                return;
            // Tests the bit flags, so the tree rebuilds only when the refresh touched resources or
            // participants. For example, a refresh of USER alone gives 0 and is ignored, while the
            // partial refresh that RefreshData requests includes RESOURCE and so rebuilds.
            if ((types & (ServerDataCache.ServerDataType.RESOURCE | ServerDataCache.ServerDataType.PARTICIPANT)) != 0)
            {
                GetSelectedItems();
                refresh();
            }
        }

        protected override bool IsDataAvailable
        {
            // Needs both a login and a cache; a logged-in user whose cache is not built yet counts
            // as having no data.
            get { return AccountLogin.LoggedIn && UserAccountServer.Cache != null; }
        }

        protected override List<IExplorerResource> GetResources()
        {
            // Returns an empty list, never null, when there is no cache or it holds no resources.
            List<IExplorerResource> resources = new List<IExplorerResource>();
            ServerDataCache cache = UserAccountServer.Cache;
            if (cache != null && cache.Resources != null)
                resources.AddRange(cache.Resources.ToArray());
            return resources;
        }

        protected override bool CheckConnection()
        {
            return LiveProjectServer.CheckConnection(true).Success;
        }

        protected override void RefreshData(bool fullRefresh)
        {
            // A full refresh asks for every data type; any other refresh asks only for resources,
            // participants and users.
            serverDataFacade.RefreshServerData(fullRefresh ? ServerDataCache.ServerDataType.ALL
                : ServerDataCache.ServerDataType.RESOURCE | ServerDataCache.ServerDataType.PARTICIPANT | ServerDataCache.ServerDataType.USER);
        }

        protected override bool IsBolded(IExplorerResource resource)
        {
            LPSResource lpsResource = resource as LPSResource;
            // Items that are not LPSResource are never shown in bold.
            return lpsResource != null && lpsResource.IsChanged;
        }

        /// <summary>
        /// Server plans open in viewers like local ones, by their server address.
        /// </summary>
        protected override void OpenViewers(List<IExplorerResource> resources)
        {
            List<string> urls = new List<string>();
            foreach (IExplorerResource resource in resources)
            {
                LPSResource lpsResource = resource as LPSResource;
                // Folders and files that are not project files are skipped; if none remain, no
                // viewer is opened.
                if (lpsResource != null && lpsResource.IsViewable)
                    urls.Add(new ServerURL(lpsResource).ServerUrlDescriptor);
            }
            if (urls.Count > 0)
                FeatureController.AddProjectMonitor(urls);
        }

        protected override void CreateResources(List<string> files, IExplorerResource parentResource, bool recurseDirectories)
        {
            // A parent that is not an LPSResource reaches the facade as null.
            serverDataFacade.CreateResources(files, parentResource as LPSResource, recurseDirectories);
        }

        protected override void CreateFolder(string folderName, IExplorerResource parentResource)
        {
            LPSResource parent = parentResource as LPSResource;
            // When the parent or the name is missing, nothing is created and the data is
            // refreshed, so the explorer goes back to what the server holds.
            if (parent == null || string.IsNullOrEmpty(folderName))
            {
                RefreshData(false);
                return;
            }
            // Made as a WORKAREA resource. Its original_file_location is then cleared, because a
            // folder made here has no local file behind it.
            LPSResource folder = serverDataFacade.CreateResourceFromFile(folderName, parent, net.liveprojectserver.RESOURCE_TYPES.WORKAREA);
            folder.resource_data.original_file_location = string.Empty;
            // Refreshes only when the create call fails, so the explorer drops the folder it
            // expected to see.
            if (!serverDataFacade.CreateResources(new List<LPSResource>(new LPSResource[] { folder })))
                RefreshData(false);
        }

        protected override void RenameResource(IExplorerResource resource, string newName)
        {
            LPSResource lpsResource = resource as LPSResource;
            // Does nothing for a missing name or one equal to the current name, so no server
            // update is sent.
            if (lpsResource == null || string.IsNullOrEmpty(newName) || newName == lpsResource.resource_data.resource_name)
                return;
            lpsResource.resource_data.resource_name = newName;
            serverDataFacade.UpdateResource(lpsResource);
        }

        protected override void DeleteResources(List<IExplorerResource> resources)
        {
            // Every item gets the general confirmation. The bool that DeleteResource returns is
            // not used here.
            foreach (IExplorerResource resource in resources)
                DeleteResource(resource, true);
        }

        protected override bool DeleteResource(IExplorerResource resource, bool showGeneralConfirmation)
        {
            return serverDataFacade.DeleteResourceConfirmation(resource as LPSResource, showGeneralConfirmation);
        }

        protected override void PublishResource(IExplorerResource resource)
        {
            LPSResource lpsResource = resource as LPSResource;
            if (lpsResource != null)
                serverDataFacade.PublishResource(lpsResource, true);
        }

        /// <summary>
        /// Replaces the server file with another local file.
        /// </summary>
        protected override void OverwriteResource(IExplorerResource resource)
        {
            LPSResource lpsResource = resource as LPSResource;
            if (lpsResource == null)
                return;
            // Cancelling the dialog leaves the server file as it is; the dialog is disposed in
            // both cases.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Overwrite " + lpsResource.resource_data.resource_name;
                dialog.Filter = CreateResourceOpenFileDialogFilter;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    serverDataFacade.CopyResource(lpsResource, dialog.FileName);
            }
        }

        /// <summary>
        /// Files and folders dropped onto a folder move there.
        /// </summary>
        protected override void MoveResources(List<IExplorerResource> resources, IExplorerResource parentResource)
        {
            LPSResource parent = parentResource as LPSResource;
            if (parent == null)
                return;
            foreach (IExplorerResource resource in resources)
            {
                LPSResource lpsResource = resource as LPSResource;
                // Skips dropping a folder onto itself, and skips items whose parent is already the
                // target, so no update is sent for them.
                if (lpsResource == null || lpsResource.Equals(parent) || lpsResource.resource_data.parent_resource == parent.resource_data.resource_id)
                    continue;
                // Only the parent id changes locally before UpdateResource sends the resource to
                // the server.
                lpsResource.resource_data.parent_resource = parent.resource_data.resource_id;
                serverDataFacade.UpdateResource(lpsResource);
            }
        }

        protected override void ShowResourceLog(IExplorerResource resource)
        {
            // Items that are not LPSResource open no dialog; the same holds for the settings
            // dialog below.
            if (resource is LPSResource)
                using (ResourceLogDialog dialog = new ResourceLogDialog((LPSResource)resource))
                    dialog.ShowDialog(this);
        }

        protected override void ShowResourceSettings(IExplorerResource resource)
        {
            if (resource is LPSResource)
                using (ResourceSettingsDialog dialog = new ResourceSettingsDialog((LPSResource)resource))
                    dialog.ShowDialog(this);
        }

        /// <summary>
        /// The server plans go to the project portfolio, as the viewer's Add to Project Portfolio
        /// adds its plan.
        /// </summary>
        protected override void AddToPortfolio(List<IExplorerResource> resources)
        {
            ProjectPortfolioDashboard portfolioDashboard = ProjectPortfolioDashboard.Instance;
            foreach (IExplorerResource resource in resources)
            {
                LPSResource lpsResource = resource as LPSResource;
                // Skips folders and files that are not project files; the whole loop adds nothing
                // when the portfolio dashboard does not exist.
                if (portfolioDashboard == null || lpsResource == null || !lpsResource.IsProjectType)
                    continue;
                // Every Creator call is matched by a Destructor call once AddSource has taken the
                // project, and loading starts asynchronously only when the data is not already
                // loaded.
                DataManagerProject dmp = DataManagerProject.Creator(new ServerURL(lpsResource).ServerUrlDescriptor, UserAccountServer.CurrentUser);
                if (!dmp.IsDataLoaded)
                    dmp.InitializeAsync();
                portfolioDashboard.AddSource(dmp);
                DataManagerProject.Destructor(dmp);
            }
            // The portfolio is shown even when none of the selected items was added.
            DashboardOrganiserForm.Instance.ShowProjectPortfolio();
        }

        /// <summary>
        /// The plan's file: the manager's own where it is, otherwise a copy of the server's.
        /// </summary>
        private static string GetLocalFile(LPSResource resource)
        {
            string file = resource.GetFileName();
            // The assignment sits inside the condition, so only when GetFileName returns null does
            // file become the temp path, which is then downloaded over any older copy. If that
            // download fails, null is returned; otherwise the temp path is.
            if (file == null && !resource.Download(file = resource.GetTempFileName(true), true))
                return null;
            return file;
        }

        /// <summary>
        /// The viewer's secure file wizard, for this server plan.
        /// </summary>
        protected override void CreateSecureFile(IExplorerResource resource)
        {
            LPSResource lpsResource = resource as LPSResource;
            // Both secure-file actions need an LPSResource and the premium feature; without them
            // they return without any message.
            if (lpsResource == null || !FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
                return;
            // The local file may be null here, if the download failed, and the wizard is given
            // that value as it is.
            using (SecureFileWizard form = new SecureFileWizard(lpsResource, GetLocalFile(lpsResource)))
            {
                // Set to false, so the wizard does not offer to open a viewer when it ends. An OK
                // result refreshes the explorer.
                form.ShowOpenViewer = false;
                if (form.ShowDialog(this) == DialogResult.OK)
                    RefreshData(false);
            }
        }

        /// <summary>
        /// The viewer's secure project settings, for this server secure plan; the changed secure
        /// file is sent back to the server.
        /// </summary>
        protected override void SecureProjectSettings(IExplorerResource resource)
        {
            LPSResource lpsResource = resource as LPSResource;
            if (lpsResource == null || !FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
                return;
            string filename = GetLocalFile(lpsResource);
            // A null filename short-circuits to null, so a failed download and an unreadable
            // secure file both end in the warning below.
            ObraRo.SecureProjectFile secureProject = filename == null ? null : ObraRo.SecureFile.GetSecureFile(filename, false) as ObraRo.SecureProjectFile;
            if (secureProject == null)
            {
                MelnoTia.LiveProject.UI.MessageBoxPlus.Show(this, "Unable to load secure file at " + filename + "." + Environment.NewLine + Environment.NewLine
                    + "Error: " + ObraRo.SecureFile.ErrorMessage, "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (SecureFileSetupDialog sfsd = new SecureFileSetupDialog(secureProject, lpsResource, filename))
            {
                // The dialog changes the local file, and only on OK is that file copied up over
                // the server resource.
                if (sfsd.ShowDialog(this) == DialogResult.OK)
                    serverDataFacade.CopyResource(lpsResource, filename);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // AccountLogin's events are static and would keep this control reachable, so every
            // handler is removed before the base disposes.
            AccountLogin.LoginEvent -= new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            AccountLogin.PreLogoutEvent -= new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);
            if (UserAccountServer.CurrentDataManager != null)
                UserAccountServer.CurrentDataManager.ServerDataRefreshCompletedEvent -= new DataManagerServerData.ServerDataRefreshCompletedEventHandler(ServerDataRefreshCompleted);
            base.Dispose(disposing);
        }
    }
}
