/*
 * Runs SharePoint resource work (creating folders and uploads, publishing a file over a resource,
 * deleting, and refreshing cached data) off the UI thread and reports progress through an optional
 * status provider. Create, publish and delete follow one path: a public method sets status text
 * and queues a thread-pool worker with its parameters, the worker calls the SharePointResource
 * operation, and a completion method clears the status, shows errors, raises the matching event
 * and, if RefreshAfterAction is set, starts a project-data refresh. Those completion methods run
 * on the pool thread that did the work. Cancel flags and "current resource" fields are shared
 * between callers and workers so that a cancel request can reach an upload already in progress.
 */
using System;
using System.Collections.Generic;

using System.Threading;

using System.Windows.Forms;
using System.IO;

using ObraRo;
using SharePointLibrary;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    public class DataManagerSharePointFacade
    {
        /// <summary>
        /// Read at the start of each create, publish and delete completion handler, so the value at
        /// completion time decides whether a ProjectData refresh follows.
        /// </summary>
        public bool RefreshAfterAction;

        /// <summary>
        /// May be null; every status update and the owner lookup check for null before using it.
        /// </summary>
        private MileMex.IStatusProvider statusProvider;
        public MileMex.IStatusProvider StatusProvider
        {
            set
            {
                // Clearing runs before the assignment so the outgoing provider is reset; if the
                // field were set to null first, this SetStatus call would do nothing.
                if (value == null)
                    SetStatus(null, null, false, false);

                statusProvider      = value;
            }
        }

        private void SetStatus(string status, string status2, bool showProgressBar, bool showWaitCursor)
        {
            if (statusProvider != null)
                statusProvider.SetStatus(status, status2, showProgressBar, showWaitCursor);
        }
        /// <summary>
        /// Sets ShowCancel before the status text so the cancel button is already right when the
        /// status appears; only the refresh path uses this overload.
        /// </summary>
        private void SetStatus(string status, string status2, bool showProgressBar, bool showWaitCursor, bool showCancel)
        {
            if (statusProvider != null)
            {
                statusProvider.ShowCancel = showCancel;
                statusProvider.SetStatus(status, status2, showProgressBar, showWaitCursor);
            }
        }
        /// <summary>
        /// Returns the form that holds the provider, or the provider control itself when it is not
        /// on a form, and null when there is no provider or it is not a Control.
        /// </summary>
        private Control GetOwner()
        {
            Control r   = null;

            if (statusProvider == null)
                return r;

            if (statusProvider is Control)
            {
                Control c   = (Control)statusProvider;
                r           = c.FindForm();

                if (r == null)
                    r       = c;
            }

            return r;
        }

        #region Create Resources
        /// <summary>
        /// Handlers receive the overall status first, then the per-resource results, then the
        /// resources, in the same order the worker produced them.
        /// </summary>
        public delegate void CreateResourcesCompletedDeleg(SharePointReturnStatus result, List<SharePointReturnStatus> createdResults, List<SharePointResource> createdResources);
        public event CreateResourcesCompletedDeleg CreateResourcesCompletedEvent;

        /// <summary>
        /// Pairs one parent folder with the local paths to be created beneath it.
        /// </summary>
        public struct ChildResources
        {
            public List<string>         resources;
            public SharePointResource   parentResource;
        }

        private bool recurseDirectories;

        /// <summary>
        /// A null parent or a file parent is rejected with a warning box and false. Otherwise the
        /// paths are wrapped in a single group, and true only means the work was queued, not that
        /// it succeeded.
        /// </summary>
        public bool CreateResources(List<string> files, SharePointLibrary.SharePointResource parentResource, bool recurseDirectories)
        {
            if (parentResource == null || parentResource.TypeOfResource == SharePointResource.ResourceType.File)
            {
                MessageBoxPlus.Show("No parent folder selected.", "Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            List<ChildResources> childResources = new List<ChildResources>();

            ChildResources child;
            child.parentResource             = parentResource;
            child.resources                  = files;

            childResources.Add(child);

            return CreateResources(childResources, recurseDirectories);
        }
        /// <summary>
        /// Flattens every group into one resource list in input order, each path typed as File or
        /// Directory by CreateResourceFromFile.
        /// </summary>
        private bool CreateResources(List<ChildResources> childResources, bool recurseDirectories)
        {
            this.recurseDirectories = recurseDirectories;

            List<SharePointResource> resources   = new List<SharePointResource>();
            SharePointResource parentResource;

            foreach (ChildResources child in childResources)
            {
                parentResource = child.parentResource;

                foreach (string file in child.resources)
                    resources.Add(CreateResourceFromFile(file, parentResource));
            }

            return CreateResources(resources);
        }
        /// <summary>
        /// Resets the cancel flag left by any earlier batch, queues the worker and returns true at
        /// once; results arrive through CreateResourcesCompletedEvent.
        /// </summary>
        public bool CreateResources(List<SharePointResource> resources)
        {
            cancelCreateResources       = false;

            SetStatus("Creating resources...", null, true, true);

            SharePointResource.ProgressUpdate progressUpdate   = new SharePointResource.ProgressUpdate(CreateResourcesProgressUpdate);

            AddResourcesParams param    = new AddResourcesParams();
            param.resources             = resources;
            param.progressUpdate        = progressUpdate;

            ThreadPool.QueueUserWorkItem(new WaitCallback(AddResourcesWorker), param);

            return true;
        }

        /// <summary>
        /// Only an existing directory becomes Directory; every other path, including one that does
        /// not exist, is treated as File, and FileInfo.Length then throws FileNotFoundException for
        /// a missing file.
        /// </summary>
        public SharePointResource CreateResourceFromFile(string path, SharePointResource parentResource)
        {
            SharePointResource.ResourceType resourceType   = SharePointResource.ResourceType.File;

            if (Directory.Exists(path))
                resourceType                = SharePointResource.ResourceType.Directory;

            return CreateResourceFromFile(path, parentResource, resourceType);
        }
        /// <summary>
        /// Name, site and parent come from the path and parent resource, and size is read only for
        /// files. For example, parent Url "Shared/Docs" and name "a.txt" give "Shared/Docs/a.txt",
        /// while "Shared/Docs/" gets the name appended directly.
        /// </summary>
        public SharePointResource CreateResourceFromFile(string path, SharePointResource parentResource, SharePointResource.ResourceType resourceType)
        {
            SharePointResource r           = new SharePointResource(parentResource.Site);
            r.Name                          = IOServices.GetFileName(path);
            r.OriginalFileLocation          = path;
            r.TypeOfResource                = resourceType;
            r.Parent                        = parentResource;

            if (resourceType == SharePointResource.ResourceType.File)
                r.Size                      = new FileInfo(path).Length;

            // Construct the url:

            if (parentResource.Url.EndsWith("/") || parentResource.Url.EndsWith("\\"))
                r.Url                       = parentResource.Url + r.Name;
            else
                r.Url                       = string.Format("{0}/{1}", parentResource.Url, r.Name);

            return r;
        }

        /// <summary>
        /// Lists subdirectories first, then files, one level only; a path that is not a directory
        /// yields an empty list.
        /// </summary>
        private List<string> GetFilesAndDirectoriesFromPath(string path)
        {
            List<string> r     = new List<string>();

            if (Directory.Exists(path))
            {
                string[] directories    = Directory.GetDirectories(path);
                string[] files          = Directory.GetFiles(path);

                r.AddRange(directories);
                r.AddRange(files);
            }

            return r;
        }

    /// <summary>
    /// Updates arriving after a cancel are dropped so the status text is not rewritten while the
    /// batch winds down.
    /// </summary>
    private void CreateResourcesProgressUpdate(string fileName, int percentComplete, long bytesSent, long totalBytes)
    {
        if (cancelCreateResources)
            return;

        string progressString   = "Creating resource: " + fileName + " -> " +  percentComplete+ "% ";
        string status2          = CommonFunctions.GetSizeString(bytesSent) + " / " + CommonFunctions.GetSizeString(totalBytes);

        SetStatus(progressString, status2, true, true);
    }

    private bool cancelCreateResources;
    /// <summary>
    /// The setter ignores the value: any assignment, even false, sets the flag and cancels the
    /// upload in progress. The flag is cleared again when a batch starts and when one completes.
    /// </summary>
    public bool CreateResourcesCancel
    {
        get { return cancelCreateResources; }
        set
        {
            cancelCreateResources   = true;

            if (currentCreateResource != null)
                currentCreateResource.UploadCancel();
        }
    }

    /// <summary>
    /// Serializes batches, so a second CreateResources call queues a worker that waits until the
    /// first batch has finished.
    /// </summary>
    private object AddResourcesLock    = new object();
    /// <summary>
    /// Non-null only while a single item is being processed, so the cancel setter can reach the
    /// active upload.
    /// </summary>
    private SharePointResource currentCreateResource;

    /// <summary>
    /// Cancel is checked before each item, so a cancelled batch leaves fewer results than
    /// resources. A directory whose parent is not a directory is created as a folder; every other
    /// resource, including a directory under a directory, goes through Upload.
    /// </summary>
    private void AddResourcesWorker(object param)
    {
        lock (AddResourcesLock)
        {
            AddResourcesParams p               = (AddResourcesParams)param;

            List<SharePointResource> resources      = p.resources;
            List<SharePointReturnStatus> results    = new List<SharePointReturnStatus>();

            // Result stays true even when items fail or the batch is cancelled; item failures are
            // only in the results list, and a cancel only sets ErrorMessage.
            SharePointReturnStatus r               = new SharePointReturnStatus();
            r.Result                                = true;

            foreach (SharePointResource resource in resources)
            {
                if (CreateResourcesCancel)
                    break;

                currentCreateResource               = resource;

                if (resource.TypeOfResource == SharePointResource.ResourceType.Directory && resource.Parent.TypeOfResource != SharePointResource.ResourceType.Directory)
                    results.Add(resource.CreateFolder());
                else
                {
                    SharePointResource.UploadArgs ua   = new SharePointResource.UploadArgs();

                    ua.Resource                         = resource;
                    ua.SourceFileName                   = resource.OriginalFileLocation;
                    ua.SilentMode                       = false;
                    ua.ProgressUpdate                   = new SharePointResource.ProgressUpdate(CreateResourcesProgressUpdate);

                    results.Add(resource.Upload(ua));
                }

                currentCreateResource               = null;
            }

            if (CreateResourcesCancel)
                r.ErrorMessage                      = "Cancelled.";

            CreateResourcesCompleted(r, resources, results);
        }
    }
    /// <summary>
    /// Reads RefreshAfterAction before anything else, so the decision matches the state at
    /// completion. It clears the status, shows the overall error, checks items unless cancelled,
    /// raises the event, then resets the cancel flag before any refresh starts.
    /// </summary>
    private void CreateResourcesCompleted(SharePointReturnStatus result, List<SharePointResource> resources, List<SharePointReturnStatus> results)
    {
        bool refresh        = RefreshAfterAction;

        SetStatus(null, null, false, false);

        result.ShowErrorMessage(false, false);

        if (cancelCreateResources == false)
            CheckCreateResourceResults(resources, results);

        if (CreateResourcesCompletedEvent != null)
            CreateResourcesCompletedEvent(result, results, resources);

        cancelCreateResources   = false;

        if (refresh)
            RefreshSharePointData(SharePointOrganizer.SharePointDataType.ProjectData);
    }
    /// <summary>
    /// Pairs results[i] with resources[i], relying on the worker adding exactly one result per
    /// processed resource in order. For example, if item 2 of 3 fails, one line "name: error" is
    /// listed and a single dialog shows it.
    /// </summary>
    private void CheckCreateResourceResults(List<SharePointResource> resources, List<SharePointReturnStatus> results)
    {
        List<string> strAry     = new List<string>();
        bool fail               = false;

        for (int i = 0; i < results.Count; i++)
            {
                SharePointReturnStatus r   = results[i];

                if (r.Result == false)
                {
                    fail                    = true;
                    SharePointResource resource    = resources[i];

                    string error            = string.Format("{0}: {1}", resource.Name, r.GetErrorMessage());
                    strAry.Add(error);
                }
            }

        if (fail)
        {
            string error        = "Failed to create the following resources:";

            using (MultiLineErrorForm f = new MultiLineErrorForm(error, strAry))
                f.ShowDialog();
        }
    }
    #endregion Create Resources

    #region Publish Resource
    public delegate void PublishResourceCompletedDeleg(SharePointResource resource, SharePointReturnStatus result);
    public event PublishResourceCompletedDeleg PublishResourceCompletedEvent;

    /// <summary>
    /// Exceptions from formatting or the status provider are logged here rather than propagating
    /// back into the upload that raised the progress callback.
    /// </summary>
    private void PublishResourceProgressUpdate(string fileName, int percentComplete, long bytesSent, long totalBytes)
    {
        try
        {
            string progressString   = "Publishing resource: " + fileName + " -> " +  percentComplete+ "% ";
            string status2          = CommonFunctions.GetSizeString(bytesSent) + " / " + CommonFunctions.GetSizeString(totalBytes);

            SetStatus(progressString, status2, true, true);
        }
        catch (Exception e) {Logging.Log(e);}
    }

    /// <summary>
    /// Unlike resource creation, publish workers take no lock, so two publishes can overlap;
    /// currentPublishResource then refers to whichever upload started last.
    /// </summary>
    public void PublishResource(SharePointResource resource, string filename)
    {
        publishResourceCancel   = false;

        string text             = "Publishing " + resource.Name + "...";

        SetStatus(text, null, true, true);

        // The struct is used without new, which compiles because both fields are assigned before
        // it is passed to the queue.
        PublishWorkerParams param;
        param.resource          = resource;
        param.filename          = filename;

        ThreadPool.QueueUserWorkItem(new WaitCallback(PublishWorker), param);
    }
    /// <summary>
    /// Uploads the given local file over the existing resource, keeping its Url, and hands the
    /// returned status to PublishCompleted.
    /// </summary>
    private void PublishWorker(object param)
    {
        PublishWorkerParams p      = (PublishWorkerParams)param;

        SharePointResource resource         = p.resource;
        string filename                     = p.filename;

        SharePointResource.UploadArgs ua   = new SharePointResource.UploadArgs();
        ua.Resource                         = resource;
        ua.SourceFileName                   = filename;
        ua.SilentMode                       = false;
        ua.ProgressUpdate                   = new SharePointResource.ProgressUpdate(PublishResourceProgressUpdate);

        currentPublishResource              = resource;

        SharePointReturnStatus r           = resource.Upload(ua);

        currentPublishResource              = null;

        PublishCompleted(resource, r);
    }

    private SharePointResource currentPublishResource;
    private bool publishResourceCancel;

    /// <summary>
    /// Cancellation takes effect through UploadCancel on the resource currently uploading; without
    /// a current resource, only the flag changes.
    /// </summary>
    public void PublishResourceCancel()
    {
        publishResourceCancel   = true;

        if (currentPublishResource != null)
            currentPublishResource.UploadCancel();
    }

    /// <summary>
    /// No error box is shown here; handlers of PublishResourceCompletedEvent receive the result. On
    /// success, an active data manager found by the resource Url is refreshed so open views pick up
    /// the new content.
    /// </summary>
    private void PublishCompleted(SharePointResource resource, SharePointReturnStatus result)
    {
        bool refresh        = RefreshAfterAction;

        SetStatus(null, null, false, false);

        if (PublishResourceCompletedEvent != null)
            PublishResourceCompletedEvent(resource, result);

        if (result.Result)
        {
            DataManagerBase dm  = DataManagerBase.GetActiveDMByURI(resource.Url);

            if (dm != null)
                dm.Refresh(true);
        }

        publishResourceCancel   = false;

        if (refresh)
            RefreshSharePointData(SharePointOrganizer.SharePointDataType.ProjectData);
    }

    #endregion Publish Resource

    #region Delete Resource
    public delegate void DeleteResourceCompletedDeleg(SharePointResource resource, SharePointReturnStatus result);
    public event DeleteResourceCompletedDeleg DeleteResourceCompletedEvent;

    private object DeleteResourceLock       = new object();

    /// <summary>
    /// True means the delete was queued, either because the user chose Yes or because confirmation
    /// was skipped; false covers a null resource or No. Neither says whether the delete succeeded.
    /// </summary>
    public bool DeleteResourceConfirmation(SharePointResource resource, bool showGeneralConfirmation)
    {
        if (resource == null)
            return false;

        string text     = resource.Name + " will be deleted permanently\nand any viewers on this resource will be invalidated." + "\n";

        if (!showGeneralConfirmation || MessageBoxPlus.Show(text, "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            DeleteResource(resource);
            return true;
        }
        else
            return false;
    }

    public void DeleteResource(SharePointResource resource)
    {
        if (resource == null)
            return;

        string text     = "Deleting " + resource.Name + "...";
        SetStatus(text, null, true, true);

        ThreadPool.QueueUserWorkItem(new WaitCallback(DeleteResourceWorker), resource);
    }
    /// <summary>
    /// The lock makes deletes run one at a time, in the order their workers obtain it.
    /// </summary>
    private void DeleteResourceWorker(object param)
    {
        lock (DeleteResourceLock)
        {
            SharePointResource resource        = (SharePointResource)param;
            SharePointReturnStatus r           = resource.Delete();

            DeleteResourceCompleted(resource, r);
        }
    }
    private void DeleteResourceCompleted(SharePointResource resource, SharePointReturnStatus result)
    {
        bool refresh        = RefreshAfterAction;

        SetStatus(null, null, false, false);

        result.ShowErrorMessage(false, false);

        if (DeleteResourceCompletedEvent != null)
            DeleteResourceCompletedEvent(resource, result);

        if (refresh)
            RefreshSharePointData(SharePointOrganizer.SharePointDataType.ProjectData);
    }
    #endregion Delete Resource

    #region RefreshSharePoint
    public delegate void RefreshSharePoint_BeforeDeleg(SharePointOrganizer.SharePointDataType types);
    public event RefreshSharePoint_BeforeDeleg RefreshSharePoint_Before;

    public delegate void RefreshSharePoint_AfterDeleg(SharePointOrganizer.SharePointDataType types, SharePointReturnStatus result);
    public event RefreshSharePoint_AfterDeleg RefreshSharePoint_After;

    public bool ShowErrorMessageOnFailure       = true;

    /// <summary>
    /// Holds the types of the most recent request; the After event reports this value rather than
    /// the callback's own types, so overlapping refreshes all report the last request.
    /// </summary>
    private SharePointOrganizer.SharePointDataType refreshDataTypes;

    public void RefreshSharePointData(SharePointOrganizer.SharePointDataType types)
    {
        RefreshSharePoint(types, "Loading data from SharePoint sites...");
    }
    /// <summary>
    /// Order matters: the Before event fires, the types are stored, the status shows with a cancel
    /// button, the cancel handler is attached, and only then does the asynchronous refresh start
    /// with RefreshCompleted as its callback.
    /// </summary>
    public void RefreshSharePoint(SharePointOrganizer.SharePointDataType types, string statusText)
    {
        if (RefreshSharePoint_Before != null)
            RefreshSharePoint_Before(types);

        refreshDataTypes  = types;

        SetStatus(statusText, null, true, true, true);

        // Attached once per refresh and detached in RefreshCompleted; a fresh delegate with the
        // same target and method removes the one added here.
        if (statusProvider != null)
            statusProvider.CancelClicked += new EventHandler(RefreshSharePoint_CancelClicked);

        DataManagerSharePointData.Instance.RefreshAsync(this, types, true, new DataManagerSharePointData.SharePointDataRefreshCompletedEventHandler(RefreshCompleted));
    }

    /// <summary>
    /// Forwards the status provider's cancel button to the shared data manager's refresh.
    /// </summary>
    private void RefreshSharePoint_CancelClicked(object sender, EventArgs e)
    {
        DataManagerSharePointData.Instance.CancelRefresh();
    }

    /// <summary>
    /// Success clears the status, while failure leaves "Refresh failed." visible with no progress
    /// bar, wait cursor or cancel button.
    /// </summary>
    private void RefreshCompleted(DataManagerSharePointData sender, SharePointReturnStatus result, SharePointOrganizer.SharePointDataType types)
    {
        if (result.Result)
            SetStatus(null, null, false, false, false);
        else
            SetStatus("Refresh failed.", null, false, false, false);

        if (statusProvider != null)
            statusProvider.CancelClicked -= new EventHandler(RefreshSharePoint_CancelClicked);

        if (RefreshSharePoint_After != null)
            RefreshSharePoint_After(refreshDataTypes, result);
    }
    #endregion RefreshSharePoint

    /// <summary>
    /// Carries the resource list and callback to AddResourcesWorker through its single object
    /// parameter, which boxes the struct.
    /// </summary>
    private struct AddResourcesParams
    {
        public List<SharePointResource> resources;
        public SharePointResource.ProgressUpdate progressUpdate;
        public string logMessage;
    }

    /// <summary>
    /// Carries the target resource and local file name to PublishWorker in the same way.
    /// </summary>
    private struct PublishWorkerParams
    {
        public SharePointResource resource;
        public string filename;
    }

    private delegate void ResourcesCreated();

    private List<SharePointReturnStatus> createdResults = new List<SharePointReturnStatus>();
    private List<SharePointResource> createdResources   = new List<SharePointResource>();

    }
}
