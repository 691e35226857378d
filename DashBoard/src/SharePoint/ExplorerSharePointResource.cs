/*
 * Wraps a SharePointResource for the explorer and the file transfer window, reading most values
 * straight through to it. Identity is the resource's Url. Children are wrapped anew on every call,
 * so wrappers are compared by ID rather than by reference. Rights are fixed values, except that a
 * site's root cannot be deleted. Activating downloads the file to a temporary path and launches it
 * there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using ExplorerControlLibrary;
using FileTransferLibrary;
using ObraRo;
using SharePointLibrary;

namespace DashBoard
{
    /// <summary>
    /// A SharePoint file or folder as the explorer and the file transfer window show it. Sites
    /// carry no owners or access rights of their own here: the user may do what the site lets
    /// the account do, and the site answers a refused call with an error.
    /// </summary>
    [Serializable]
    public class ExplorerSharePointResource : IExplorerResource, IFileTransferResource
    {
        /// <summary>
        /// Wrappers are short-lived and many may wrap the same resource; its fields are the state
        /// that matters.
        /// </summary>
        public SharePointResource Resource;

        public event EventHandler OnDownloadResourceCancelledEvent;

        public ExplorerSharePointResource(SharePointResource resource)
        {
            Resource = resource;
        }

        public string Filename { get { return Resource.Name; } }
        public string OriginalFileLocation { get { return Resource.OriginalFileLocation; } }
        public string Name { get { return Resource.Name; } }
        /// <summary>
        /// IsEqual compares this string, so two wrappers of the same item count as equal.
        /// </summary>
        public string ID { get { return Resource.Url; } }
        public DateTime LastUpdated { get { return Resource.LastModified; } }

        public ExplorerControl.RESOURCE_TYPES ResourceType
        {
            get { return Resource.TypeOfResource == SharePointResource.ResourceType.Directory ? ExplorerControl.RESOURCE_TYPES.FOLDER : ExplorerControl.RESOURCE_TYPES.FILE; }
        }

        public bool IsProjectType
        {
            // Folders never count as plans, even when their name ends in a project extension.
            get { return ResourceType == ExplorerControl.RESOURCE_TYPES.FILE && IOServices.IsMSProjectExtension(Name); }
        }

        public bool IsViewable { get { return IsProjectType; } }
        /// <summary>
        /// Case-insensitive, so "Plan.LPSEC" counts as well.
        /// </summary>
        public bool IsSecureFile { get { return Name != null && Name.EndsWith(".lpsec", StringComparison.OrdinalIgnoreCase); } }
        public bool IsRoot { get { return Resource.Parent == null; } }
        public bool HasViewRights { get { return true; } }
        /// <summary>
        /// A root has no parent and stands for the site itself, which cannot be deleted here.
        /// </summary>
        public bool HasDeleteRights { get { return !IsRoot; } }
        public bool HasEditRights { get { return true; } }
        public bool HasEditAccessRights { get { return false; } }
        public bool IsOwner { get { return true; } }
        public bool IsShared { get { return false; } }
        public string OwnerEmail { get { return null; } }
        public string OpenViewerDescriptor { get { return "Open in viewer"; } }
        public string ActivateDescriptor { get { return "Open"; } }

        /// <summary>
        /// A site that could not be read shows its error on its root folder.
        /// </summary>
        public bool HasError
        {
            // A null LastRefreshResult means the site has not been read yet, and that is not shown
            // as an error.
            get { return IsRoot && Resource.Site != null && Resource.Site.LastRefreshResult != null && !Resource.Site.LastRefreshResult.Result; }
        }

        public string ErrorMessage
        {
            get { return HasError ? Resource.Site.LastRefreshResult.GetErrorMessage() : string.Empty; }
        }

        public List<IExplorerResource> GetChildResources()
        {
            // A new list on each call; a resource whose Children is null gives an empty list.
            List<IExplorerResource> list = new List<IExplorerResource>();
            if (Resource.Children != null)
                foreach (SharePointResource child in Resource.Children)
                    list.Add(new ExplorerSharePointResource(child));
            return list;
        }

        public bool IsParent(IExplorerResource parent)
        {
            // Unlike IsEqual, this compares the wrapped resources by reference. A root has no
            // parent, so it is never a child.
            return parent is ExplorerSharePointResource && Resource.Parent != null &&
                Resource.Parent == ((ExplorerSharePointResource)parent).Resource;
        }

        public bool IsEqual(IExplorerResource other)
        {
            return other is ExplorerSharePointResource && ((ExplorerSharePointResource)other).ID == ID;
        }

        public bool IsEqual(IFileTransferResource other)
        {
            return other is ExplorerSharePointResource && ((ExplorerSharePointResource)other).ID == ID;
        }

        public void ClearBold(bool recursive)
        {
        }

        public SystemFileInfo.FileInfo GetFileInfo()
        {
            // Folders get the small closed-folder system icon; files get the icon the system has
            // for their extension.
            if (ResourceType == ExplorerControl.RESOURCE_TYPES.FOLDER)
                return SystemFileInfo.GetSystemFolderInfo(SystemFileInfo.FolderState.CLOSED_FOLDER, SystemFileInfo.IconSize.SMALL_ICON);
            return SystemFileInfo.GetSystemFileInfoByExtension(Name);
        }

        public string GetTempFileName(bool overwrite)
        {
            return GetTempFileName(overwrite, string.Empty);
        }

        /// <summary>
        /// The resource's name in a folder of its own under the temporary folder, so files of
        /// the same name from different places do not meet. Without overwrite an existing copy
        /// gets a numbered name.
        /// </summary>
        public string GetTempFileName(bool overwrite, string prefixPath)
        {
            // A null prefix is taken as empty, so the file goes straight into the SharePoint
            // folder under the temp path. CreateDirectory does nothing when the folder already
            // exists.
            string folder = Path.Combine(Path.Combine(Path.GetTempPath(), "SharePoint"), prefixPath ?? string.Empty);
            Directory.CreateDirectory(folder);
            string fileName = Path.Combine(folder, Name);
            // With "Plan.mpp" already there, the loop tries "Plan (1).mpp", then "Plan (2).mpp",
            // until a name is free. With overwrite set it never runs and an existing file is
            // reused.
            for (int i = 1; !overwrite && File.Exists(fileName); i++)
                fileName = Path.Combine(folder, IOServices.GetFileNameWithoutExtension(Name) + " (" + i + ")" + Path.GetExtension(Name));
            return fileName;
        }

        public string GetSizeString()
        {
            // Folders show no size.
            return ResourceType == ExplorerControl.RESOURCE_TYPES.FILE ? CommonFunctions.GetSizeString(Resource.Size) : string.Empty;
        }

        public string GetOwners()
        {
            // The site's user name is shown as the owner.
            return Resource.Site != null ? Resource.Site.UserName : string.Empty;
        }

        public void SendMailToOwner()
        {
        }

        public bool Edit(IExplorerResource parent, Image image)
        {
            return false;
        }

        public bool EditAccessRights(IExplorerResource parent, Image image)
        {
            return false;
        }

        public bool Download(string filename, bool showUI)
        {
            // The args also carry back whether the user cancelled.
            SharePointResource.DownloadArgs args = new SharePointResource.DownloadArgs();
            args.Resource = Resource;
            args.DestinationFileName = filename;
            SharePointReturnStatus r = Resource.Download(args);
            // A cancelled download raises the event and shows no message. Otherwise an error is
            // shown only when showUI is set, since its negation is passed as silent mode.
            if (args.Cancelled && OnDownloadResourceCancelledEvent != null)
                OnDownloadResourceCancelledEvent(this, EventArgs.Empty);
            if (!args.Cancelled)
                r.ShowErrorMessage(!showUI, true);
            return r.Result;
        }

        /// <summary>
        /// Opens a copy of the file with the program the system has for it.
        /// </summary>
        public void Activate()
        {
            // Never overwrites, so an earlier copy, which may still be open, is left alone and
            // this one gets a numbered name.
            string fileName = GetTempFileName(false);
            if (Download(fileName, true))
                ProcessServices.LaunchFile(fileName);
        }
    }
}
