using System;

namespace FileTransferLibrary
{
    /// <summary>
    /// One download or publish of a resource to or from a local path, with its progress. It is
    /// stored with BinaryFormatter by FileTransferWatcher, so everything but the row showing it is
    /// serialized.
    /// </summary>
    [Serializable]
    public class FileTransfer
    {
        public enum FileTransferMode
        {
            DOWNLOAD,
            PUBLISH,
        }

        public enum FileTransferStatus
        {
            IN_PROGRESS,
            COMPLETE,
            FAILED,
            CANCELLED,
        }

        private IFileTransferResource resource;
        private string localPath;
        private Int64 revision;
        private FileTransferMode transferMode;

        public FileTransferStatus TransferStatus;
        public bool Result;
        public int PercentComplete;
        public Int64 BytesSent;
        public Int64 TotalBytes;

        [NonSerialized]
        public FileTransferStatusControl TransferControl;

        public FileTransfer(IFileTransferResource resource, string localPath, Int64 revision, FileTransferMode transferMode)
        {
            this.resource = resource;
            this.localPath = localPath;
            this.revision = revision;
            this.transferMode = transferMode;
        }

        public IFileTransferResource Resource
        {
            get { return resource; }
        }

        public string LocalPath
        {
            get { return localPath; }
        }

        public Int64 Revision
        {
            get { return revision; }
        }

        public FileTransferMode TransferMode
        {
            get { return transferMode; }
        }

        //  Shows the current state in the row of the status form, when there is one
        public void Refresh()
        {
            FileTransferStatusControl control = TransferControl;
            if (control != null && !control.IsDisposed)
            {
                control.refresh();
            }
        }
    }
}
