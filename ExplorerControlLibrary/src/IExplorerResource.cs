/*
 * Defines a file or folder shown in the explorer. It exposes identity, timestamps, rights flags,
 * error state and sharing, along with actions to open, edit, mail an owner and download into temp
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using static ObraRo.SystemFileInfo;

namespace ExplorerControlLibrary
{
    public interface IExplorerResource
    {
        string Filename { get; }
        string OriginalFileLocation { get; }
        string Name { get; }
        string ID { get; }
        DateTime LastUpdated { get; }
        ExplorerControl.RESOURCE_TYPES ResourceType { get; }
        bool IsViewable { get; }
        void Activate();
        /// <summary>
        /// ExplorerDataObject walks these recursively for FOLDER resources.
        /// </summary>
        List<IExplorerResource> GetChildResources();

        void ClearBold(bool recursive);

        bool IsRoot { get; }


        bool HasViewRights { get; }
        bool HasDeleteRights { get; }
        bool HasEditRights { get; }
        bool HasEditAccessRights { get; }
        bool IsOwner { get; }
        bool IsParent(IExplorerResource parent);
        bool IsShared { get; }
        bool HasError { get; }
        string ErrorMessage { get; }
        bool IsEqual(IExplorerResource other);
        FileInfo GetFileInfo();
        string GetTempFileName(bool overwrite);
        /// <summary>
        /// prefixPath is null for top-level items and a nested folder path for descendants.
        /// </summary>
        string GetTempFileName(bool overwrite, string prefixPath);
        string GetSizeString();
        string GetOwners();
        void SendMailToOwner();
        bool Edit(IExplorerResource parent, Image image);
        bool EditAccessRights(IExplorerResource parent, Image image);
        event EventHandler OnDownloadResourceCancelledEvent;
        /// <summary>
        /// When this returns false, ExplorerDataObject skips the file or stops gathering.
        /// </summary>
        bool Download(string filename, bool showUI);

        bool IsSecureFile { get; }
        bool IsProjectType { get; }
        string OpenViewerDescriptor { get; }
        string ActivateDescriptor { get; }
        string OwnerEmail { get; }

    }
}
