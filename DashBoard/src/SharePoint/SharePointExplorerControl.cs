/*
 * Feeds the generic ExplorerControl from the shared DataManagerSharePointData and turns its
 * actions into DataManagerSharePointFacade calls. The list of items is rebuilt whenever the data
 * manager reports a modification. Each action checks that its target is an
 * ExplorerSharePointResource and does nothing otherwise. Copy, move, mail, properties and the
 * other Support flags at the end are switched off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using ExplorerControlLibrary;
using MileMex;
using SharePointLibrary;

namespace DashBoard.SharePoint
{
    /// <summary>
    /// The explorer over the user's SharePoint sites: one root per site with its folders and
    /// files. Plans open in a viewer, files and folders are uploaded, folders created and items
    /// deleted through DataManagerSharePointFacade, which refreshes the sites afterwards.
    /// </summary>
    public class SharePointExplorerControl : ExplorerControl
    {
        /// <summary>
        /// One facade per explorer, set in the constructor to read the sites again after each
        /// action.
        /// </summary>
        private DataManagerSharePointFacade facade = new DataManagerSharePointFacade();

        public SharePointExplorerControl()
        {
            facade.RefreshAfterAction = true;
            // The handler is removed in Dispose; until then the shared manager holds a reference
            // to this control.
            DataManagerSharePointData.Instance.DMDataModifiedEvent += OnSharePointDataModifiedEvent;
        }

        public override StatusStripPlusControl StatusStrip
        {
            set
            {
                base.StatusStrip = value;
                // Progress of facade actions is reported in the explorer's own status strip.
                facade.StatusProvider = value;
            }
            get { return base.StatusStrip; }
        }

        protected override void Initialize()
        {
            base.Initialize();
            // The sites are read the first time the explorer is shown.
            if (!DataManagerSharePointData.Instance.IsDataRead)
                RefreshData();
        }

        protected override void Dispose(bool disposing)
        {
            DataManagerSharePointData.Instance.DMDataModifiedEvent -= OnSharePointDataModifiedEvent;
            base.Dispose(disposing);
        }

        private void OnSharePointDataModifiedEvent(DataEncapsulator source)
        {
            // The shared manager can raise the event after this control is closed.
            if (IsDisposed)
                return;
            GetSelectedItems();
            refresh();
        }

        #region Data source

        protected override List<IExplorerResource> GetResources()
        {
            List<IExplorerResource> list = new List<IExplorerResource>();
            // Every site's resources, roots included, go into one flat list, each in a new
            // wrapper.
            foreach (SharePointSite site in DataManagerSharePointData.Instance.Organizer.Sites)
                foreach (SharePointResource resource in site.GetAllResources())
                    list.Add(new ExplorerSharePointResource(resource));
            return list;
        }

        protected override void RefreshData(bool fullRefresh)
        {
            // fullRefresh is not used: only project data is read, not the assets a site change
            // also reads.
            facade.RefreshSharePointData(SharePointOrganizer.SharePointDataType.ProjectData);
        }

        #endregion

        #region Actions

        protected override void OpenViewers(List<IExplorerResource> resources)
        {
            foreach (IExplorerResource resource in resources)
            {
                // Items that are not viewable, or that arrive when no organiser form is open, are
                // skipped without notice.
                if (resource is ExplorerSharePointResource && resource.IsViewable && DashboardOrganiserForm.Instance != null)
                    DashboardOrganiserForm.Instance.OpenProjectFile((ExplorerSharePointResource)resource);
            }
        }

        protected override void CreateResources(List<string> files, IExplorerResource parentResource, bool recurseDirectories)
        {
            if (parentResource is ExplorerSharePointResource)
                facade.CreateResources(files, ((ExplorerSharePointResource)parentResource).Resource, recurseDirectories);
        }

        protected override void CreateFolder(string folderName, IExplorerResource parentResource)
        {
            if (!(parentResource is ExplorerSharePointResource))
                return;
            SharePointResource parent = ((ExplorerSharePointResource)parentResource).Resource;
            SharePointResource folder = new SharePointResource(parent.Site);
            folder.Name = folderName;
            // For a parent Url ending in "Docs/" and the name "Q1 Plans", this gives
            // ".../Docs/Q1%20Plans". TrimEnd keeps a trailing slash from doubling, and escaping
            // keeps spaces and '#' out of the raw path.
            folder.Url = parent.Url.TrimEnd('/') + "/" + Uri.EscapeDataString(folderName);
            folder.Parent = parent;
            folder.TypeOfResource = SharePointResource.ResourceType.Directory;
            // Created through the same facade call as uploaded items, as a one-item list.
            facade.CreateResources(new List<SharePointResource>(new SharePointResource[] { folder }));
        }

        protected override bool DeleteResource(IExplorerResource resource, bool showGeneralConfirmation)
        {
            // Roots stand for whole sites and are refused.
            if (!(resource is ExplorerSharePointResource) || resource.IsRoot)
                return false;
            return facade.DeleteResourceConfirmation(((ExplorerSharePointResource)resource).Resource, showGeneralConfirmation);
        }

        protected override void DeleteResources(List<IExplorerResource> resources)
        {
            // Each item gets its own general confirmation.
            foreach (IExplorerResource resource in resources)
                DeleteResource(resource, true);
        }

        /// <summary>
        /// Replaces the file on the site with its local original, or with a file the user picks
        /// when there is none.
        /// </summary>
        protected override void PublishResource(IExplorerResource resource)
        {
            if (!(resource is ExplorerSharePointResource) || resource.ResourceType != ExplorerControl.RESOURCE_TYPES.FILE)
                return;
            string fileName = resource.OriginalFileLocation;
            // Falls back to asking the user when no original is recorded or it no longer exists.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Title = "Select the file to publish as " + resource.Name;
                    dlg.Filter = CreateResourceOpenFileDialogFilter;
                    // Cancelling leaves the file on the site unchanged.
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;
                    fileName = dlg.FileName;
                }
            }
            facade.PublishResource(((ExplorerSharePointResource)resource).Resource, fileName);
        }

        #endregion

        #region Supported actions

        protected override bool SupportAddToPortfolio { get { return false; } }
        protected override bool SupportProperties { get { return false; } }
        protected override bool SupportAccessRights { get { return false; } }
        protected override bool SupportProjectSettings { get { return false; } }
        protected override bool SupportCopy { get { return false; } }
        protected override bool SupportMove { get { return false; } }
        protected override bool SupportMail { get { return false; } }
        protected override bool SupportSecureFile { get { return false; } }
        protected override bool SupportVersioning { get { return false; } }

        #endregion
    }
}
