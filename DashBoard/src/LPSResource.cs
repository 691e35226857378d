/*
 * Wraps one ServerResource record so the same object can serve the explorer, the viewers and file
 * transfers. Rights, managers, child resources and root status are all worked out from the
 * logged-in user's ServerDataCache, which may be null; each member then falls back to false, empty
 * or nothing. Local file paths come either from original_file_location or from a temp folder named
 * after the resource id. Equality and hashing both use resource_id, except for unsaved resources,
 * whose id is 0 and which are compared by reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ObraRo;

using ExplorerControlLibrary;
using FileTransferLibrary;
using MelnoTia.LiveProject.UI;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// A file or folder on the LiveProject server, as the explorer, the viewers and the file
    /// transfers see it. Rights and managers come from the server data cache. Two resources are
    /// the same when their resource_id is.
    /// </summary>
    [Serializable]
    public class LPSResource : IExplorerResource, IFileTransferResource
    {
        /// <summary>
        /// Never null after construction unless a caller passes null to the second constructor.
        /// Every member reads its values through this field.
        /// </summary>
        public ServerResource resource_data = new ServerResource();

        /// <summary>
        /// Changed on the server since the user last looked; the explorer shows it in bold.
        /// </summary>
        [NonSerialized]
        public bool IsChanged;

        /// <summary>
        /// The field: target keeps the event's backing field out of serialization, so subscribers
        /// are not serialized with the resource.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler OnDownloadResourceCancelledEvent;

        public LPSResource()
        {
        }

        /// <summary>
        /// Keeps the given record itself, not a copy, so later changes made here, such as a rename
        /// or a move, show in that record.
        /// </summary>
        public LPSResource(ServerResource data)
        {
            resource_data = data;
        }

        private static ServerDataCache Cache
        {
            get { return UserAccountServer.Cache; }
        }

        /// <summary>
        /// The logged-in user manages this resource.
        /// </summary>
        public bool IsManager
        {
            // False whenever there is no cache. Several rights below depend on this check.
            get { return Cache != null && Cache.IsResourceManager(UserAccountServer.CurrentUser, this); }
        }

        /// <summary>
        /// The name, cut to maxLength characters with "..." when longer.
        /// </summary>
        public string GetName(int maxLength)
        {
            string name = resource_data.resource_name ?? string.Empty;
            // A maxLength of 3 or less never shortens the name. For example, "ProjectPlan.mpp" (15
            // characters) with maxLength 10 keeps 7 characters and gives "Project...".
            if (maxLength > 3 && name.Length > maxLength)
                return name.Substring(0, maxLength - 3) + "...";
            return name;
        }

        /// <summary>
        /// The manager's own file this resource was added from. When it is not where it was and
        /// askUser is set, the user may point at it; locationChanged then tells that
        /// original_file_location now names the chosen file (the server is not told yet).
        /// isSecureFile tells that the file is a secure (.lpsec) file. Null when there is none.
        /// </summary>
        public string GetFileName()
        {
            bool locationChanged, isSecureFile;
            // This shortcut never asks the user and returns only a file that exists, so it gives
            // null when the stored path is missing or gone.
            return GetFileName(false, false, true, out locationChanged, out isSecureFile);
        }

        public string GetFileName(bool askUser, bool showMessage, bool mustExist, out bool locationChanged, out bool isSecureFile)
        {
            locationChanged = false;
            string file = resource_data.original_file_location;
            // When there is no stored path, the secure-file test is made on the resource name.
            isSecureFile = SecureFile.IsSecureFile(file ?? resource_data.resource_name);
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
                return file;
            // Without askUser, a missing file gives null if mustExist is set; otherwise it gives
            // the stale stored path, which may be null or empty.
            if (!askUser)
                return mustExist ? null : file;
            if (showMessage)
            {
                MessageBoxPlus.Show("The file of '" + resource_data.resource_name + "' was not found at\n" + file + "\nPlease locate it.",
                    "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Locate " + resource_data.resource_name;
                dialog.FileName = resource_data.resource_name;
                // Cancelling returns null and leaves locationChanged false and
                // original_file_location as it was.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return null;
                resource_data.original_file_location = dialog.FileName;
                locationChanged = true;
                isSecureFile = SecureFile.IsSecureFile(dialog.FileName);
                return dialog.FileName;
            }
        }

        /// <summary>
        /// What to open this project from: the manager's own file where it is, otherwise the
        /// server's copy (serverOnlyProject).
        /// </summary>
        public string GetNonSecureFileName(out bool requestedFileFound, out bool serverOnlyProject)
        {
            string file = resource_data.original_file_location;
            // The local file is used only when the user is the manager and the file exists and is
            // not secure. In every other case the server URL is returned.
            requestedFileFound = IsManager && !string.IsNullOrEmpty(file) && File.Exists(file) && !SecureFile.IsSecureFile(file);
            serverOnlyProject = !requestedFileFound;
            return requestedFileFound ? file : new ServerURL(this).ServerUrlDescriptor;
        }

        public void SendMailToManager()
        {
            // Sends nothing when there is no cache or no manager.
            LPSUser manager = Cache == null ? null : Cache.GetResourceManager(this);
            if (manager != null)
                CommonFunctions.SendMail(manager.user_data.email, resource_data.resource_name);
        }

        public override bool Equals(object obj)
        {
            LPSResource other = obj as LPSResource;
            if (other == null) return false;
            // Unsaved resources all have id 0, so they are compared by reference; otherwise two of
            // them would count as the same.
            if (resource_data.resource_id == 0 || other.resource_data.resource_id == 0)
                return ReferenceEquals(this, other);
            return resource_data.resource_id == other.resource_data.resource_id;
        }

        public override int GetHashCode()
        {
            // Resources that are equal always share a hash, and all unsaved ones hash alike.
            return resource_data.resource_id.GetHashCode();
        }

        public override string ToString()
        {
            // Falls back to the name when file_location is null.
            return resource_data.file_location ?? resource_data.resource_name;
        }

        #region IFileTransferResource

        public bool IsEqual(IFileTransferResource other)
        {
            return Equals(other);
        }

        #endregion

        #region IExplorerResource

        public string Filename
        {
            get { return resource_data.resource_name; }
        }

        public string OriginalFileLocation
        {
            get { return resource_data.original_file_location; }
        }

        public string Name
        {
            get { return resource_data.resource_name; }
        }

        public string ID
        {
            get { return resource_data.resource_id.ToString(); }
        }

        public DateTime LastUpdated
        {
            get { return resource_data.modified; }
        }

        public ExplorerControl.RESOURCE_TYPES ResourceType
        {
            // Any type other than FILE is shown as a folder.
            get { return resource_data.resource_type == RESOURCE_TYPES.FILE ? ExplorerControl.RESOURCE_TYPES.FILE : ExplorerControl.RESOURCE_TYPES.FOLDER; }
        }

        public bool IsViewable
        {
            get { return IsProjectType; }
        }

        public bool IsProjectType
        {
            // The extension test is made on what SecureFile.GetFilename gives for the name, not on
            // the raw name.
            get { return resource_data.resource_type == RESOURCE_TYPES.FILE && IOServices.IsMSProjectExtension(SecureFile.GetFilename(resource_data.resource_name)); }
        }

        public bool IsSecureFile
        {
            get { return SecureFile.IsSecureFile(resource_data.resource_name); }
        }

        /// <summary>
        /// Opens the file with the program the system has for it, from a downloaded copy.
        /// </summary>
        public void Activate()
        {
            // Downloads over any earlier temp copy and launches the file only when the download
            // succeeds.
            string file = GetTempFileName(true);
            if (Download(file, true))
                ProcessServices.LaunchFile(file);
        }

        public List<IExplorerResource> GetChildResources()
        {
            List<IExplorerResource> children = new List<IExplorerResource>();
            if (Cache != null)
                children.AddRange(Cache.GetChildResources(this).ToArray());
            return children;
        }

        public void ClearBold(bool recursive)
        {
            IsChanged = false;
            // Clears the whole subtree when recursive is set; without a cache only this resource
            // is cleared.
            if (recursive && Cache != null)
            {
                foreach (LPSResource child in Cache.GetChildResources(this))
                    child.ClearBold(true);
            }
        }

        public bool IsRoot
        {
            // A resource whose parent is not in the cache, for example a parent this user cannot
            // see, is also treated as a root.
            get { return resource_data.parent_resource == 0 || (Cache != null && Cache.GetResource(resource_data.parent_resource) == null); }
        }

        public bool HasViewRights
        {
            get { return true; }
        }

        public bool HasDeleteRights
        {
            // Managers have delete rights, and so does everyone whenever Cache.IsRoot() is true.
            get { return IsManager || (Cache != null && Cache.IsRoot()); }
        }

        public bool HasEditRights
        {
            get
            {
                // Edit rights come from delete rights, from sharing, or from this user's
                // participant entry with WRITE access.
                if (HasDeleteRights || resource_data.is_shared) return true;
                LPSParticipant p = Cache == null ? null : Cache.GetParticipantInfoByUser(UserAccountServer.CurrentUser, this);
                return p != null && p.participant_data.access_rights == ACCESS_RIGHTS.WRITE;
            }
        }

        public bool HasEditAccessRights
        {
            get { return HasDeleteRights; }
        }

        public bool IsOwner
        {
            get { return IsManager; }
        }

        public bool IsParent(IExplorerResource parent)
        {
            // Compares as strings, because ID is the id turned into text.
            return parent != null && parent.ID == resource_data.parent_resource.ToString();
        }

        public bool IsShared
        {
            get { return resource_data.is_shared; }
        }

        public bool HasError
        {
            get { return false; }
        }

        public string ErrorMessage
        {
            get { return string.Empty; }
        }

        public bool IsEqual(IExplorerResource other)
        {
            return Equals(other);
        }

        public SystemFileInfo.FileInfo GetFileInfo()
        {
            if (resource_data.resource_type == RESOURCE_TYPES.FILE)
                return SystemFileInfo.GetSystemFileInfoByExtension(resource_data.resource_name);
            return SystemFileInfo.GetSystemFolderInfo(SystemFileInfo.FolderState.Closed, SystemFileInfo.IconSize.Small);
        }

        public string GetTempFileName(bool overwrite)
        {
            return GetTempFileName(overwrite, string.Empty);
        }

        public string GetTempFileName(bool overwrite, string prefixPath)
        {
            // Builds a path such as <temp>\LiveProjectServerFiles\42\<prefixPath>\<name> and
            // creates the folder. A null prefixPath counts as empty.
            string folder = Path.Combine(Path.Combine(Path.Combine(Path.GetTempPath(), "LiveProjectServerFiles"), resource_data.resource_id.ToString()), prefixPath ?? string.Empty);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, resource_data.resource_name);
            // With overwrite set, an existing copy is deleted first, so a later download starts
            // from no file.
            if (overwrite)
                CommonFunctions.DeleteFileSafe(file);
            return file;
        }

        public string GetSizeString()
        {
            // Folders give an empty size.
            return resource_data.resource_type == RESOURCE_TYPES.FILE ? CommonFunctions.GetSizeString(resource_data.file_size) : string.Empty;
        }

        public string GetOwners()
        {
            List<string> owners = new List<string>();
            if (Cache != null && Cache.Participants != null)
            {
                foreach (LPSParticipant p in Cache.Participants)
                {
                    // Only participants of this resource who are managers are counted. The result
                    // is an empty string when there are none.
                    if (p.participant_data.resource_id != resource_data.resource_id || !p.participant_data.is_manager) continue;
                    LPSUser u = Cache.GetUser(p.participant_data.user_id);
                    if (u != null) owners.Add(u.FullName);
                }
            }
            return string.Join(", ", owners.ToArray());
        }

        public void SendMailToOwner()
        {
            SendMailToManager();
        }

        /// <summary>
        /// The name and the manager, saved through the server data facade.
        /// </summary>
        public bool Edit(IExplorerResource parent, Image image)
        {
            using (ResourcePropertiesDialog dialog = new ResourcePropertiesDialog(this))
                return dialog.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Which of the account's users take part, saved through the server data facade.
        /// </summary>
        public bool EditAccessRights(IExplorerResource parent, Image image)
        {
            using (ResourceAccessRightsDialog dialog = new ResourceAccessRightsDialog(this))
                return dialog.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Fetches the file into filename, shown in the file transfer window. With showUI a
        /// failure is told to the user.
        /// </summary>
        public bool Download(string filename, bool showUI)
        {
            bool cancelled = false;
            // The cancelled flag comes back through ref. A cancel raises the event, and an error
            // is shown only when it was not a cancel and showUI is set.
            LPSReturnStatus R = new LiveProjectServer().DownloadFile(this, filename, null, true, ref cancelled);
            if (cancelled && OnDownloadResourceCancelledEvent != null)
                OnDownloadResourceCancelledEvent(this, EventArgs.Empty);
            if (!R.Success && !cancelled && showUI)
                R.ShowErrorMessage(false, false);
            return R.Success;
        }

        public string OpenViewerDescriptor
        {
            get { return "Open in Viewer"; }
        }

        public string ActivateDescriptor
        {
            get { return "Open"; }
        }

        public string OwnerEmail
        {
            get
            {
                LPSUser manager = Cache == null ? null : Cache.GetResourceManager(this);
                // Empty, not null, when there is no manager.
                return manager == null ? string.Empty : manager.user_data.email;
            }
        }

        #endregion
    }
}
