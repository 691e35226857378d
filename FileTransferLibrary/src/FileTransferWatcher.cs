/*
 * Tracks downloads and publishes in one process-wide list. The protected event handlers find a
 * transfer by resource, local path, revision and mode. A start event creates and shows a new
 * entry, and later events update its status or progress. Progress and completion events for a
 * transfer that was never started find nothing and are ignored. All watcher instances share the
 * static list, and adding, removing and looking up entries take FileTransfersLock. Store and
 * Restore write and read the list with BinaryFormatter, so finished transfers carry over between
 * runs.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;


namespace FileTransferLibrary
{
    [Serializable]
    public class FileTransferWatcher
    {
        /// <summary>
        /// Static, so this one lock covers the shared list for every watcher instance.
        /// </summary>
        [NonSerialized]
        public static object FileTransfersLock = new object();

        private static List<FileTransfer> fileTransfers = new List<FileTransfer>();
        /// <summary>
        /// Returns the shared list itself rather than a copy; this getter takes no lock.
        /// </summary>
        public static List<FileTransfer> FileTransfers
        {
            get
            {
                return fileTransfers;
            }
        }

        public static void RemoveFileTransfer(FileTransfer FT)
        {
            lock (FileTransfersLock)
            {
                fileTransfers.Remove(FT);
            }
        }
        public static void AddFileTransfer(FileTransfer FT)
        {
            lock (FileTransfersLock)
            {
                // Adding an entry that Contains already finds through FileTransfer's Equals does
                // nothing, so the list never holds it twice.
                if (!fileTransfers.Contains(FT))
                    fileTransfers.Add(FT);
            }
        }

        /// <summary>
        /// Returns the first entry whose resource (compared with IsEqual), local path, revision and
        /// mode all match, or null when none does; List.Find returns the default for no match.
        /// </summary>
        private FileTransfer FindTransferStatus(IFileTransferResource resource, string localPath, Int64 revision, FileTransfer.FileTransferMode mode)
        {
            FileTransfer status;
            lock (FileTransfersLock)
            {
                status = fileTransfers.Find((FT) =>
                {
                    return FT.Resource.IsEqual(resource) && FT.LocalPath == localPath && FT.Revision == revision && FT.TransferMode == mode;
                });
            }
            return status;
        }

        //  The following six functions process FileTransfer events 
        protected void OnDownloadStartedEvent(IFileTransferResource resource, string destination, Int64 revision)
        {
            FileTransfer fileTransfer = FindTransferStatus(resource, destination, revision, FileTransfer.FileTransferMode.DOWNLOAD);
            if (fileTransfer == null)    //  This is a new file transfer
            {
                // The new entry is marked IN_PROGRESS before it is shown and listed, so a Store
                // during the run records it as unfinished and a later Restore drops it.
                fileTransfer = new FileTransfer(resource, destination, revision, FileTransfer.FileTransferMode.DOWNLOAD);
                fileTransfer.TransferStatus = FileTransfer.FileTransferStatus.IN_PROGRESS;

                ShowFileTransfer(fileTransfer);
            }
            else    //  A file transfer to the same place is already running or has already completed
            {
                FileTransferStatusForm.ShowFileTransfer();
                FileTransferStatusForm.SetToTop(fileTransfer);
            }
        }
        protected void OnDownloadCompletedEvent(IFileTransferResource resource, string destination, Int64 revision, bool result, bool cancelled)
        {
            FileTransfer fileTransfer = FindTransferStatus(resource, destination, revision, FileTransfer.FileTransferMode.DOWNLOAD);
            if (fileTransfer != null)
            {
                fileTransfer.Result = result;
                // A false result always gives FAILED, even when cancelled is true; only a
                // successful result separates the other two, e.g. result true and cancelled true
                // gives CANCELLED.
                if (!result) fileTransfer.TransferStatus = FileTransfer.FileTransferStatus.FAILED;
                else if (!cancelled) fileTransfer.TransferStatus = FileTransfer.FileTransferStatus.COMPLETE;
                else fileTransfer.TransferStatus = FileTransfer.FileTransferStatus.CANCELLED;
                fileTransfer.Refresh();
            }
        }
        protected void OnDownloadProgressEvent(IFileTransferResource resource, string destination, Int64 revision, int percentComplete, Int64 bytesSent, Int64 totalBytes)
        {
            FileTransfer fileTransfer = FindTransferStatus(resource, destination, revision, FileTransfer.FileTransferMode.DOWNLOAD);
            if (fileTransfer != null)
            {
                // Every progress event sets the status back to IN_PROGRESS, whatever it was
                // before.
                fileTransfer.TransferStatus = FileTransfer.FileTransferStatus.IN_PROGRESS;
                fileTransfer.PercentComplete = percentComplete;
                fileTransfer.BytesSent = bytesSent;
                fileTransfer.TotalBytes = totalBytes;
                fileTransfer.Refresh();
            }
        }

        protected void OnPublishStartedEvent(IFileTransferResource resource, string source)
        {
            // Publishes carry no revision, so -1 is the fixed revision key; two publishes of the
            // same source to the same resource therefore share one entry.
            FileTransfer fileTransfer = FindTransferStatus(resource, source, -1, FileTransfer.FileTransferMode.PUBLISH);
            if (fileTransfer == null)    //  This is a new file transfer
            {
                fileTransfer = new FileTransfer(resource, source, -1, FileTransfer.FileTransferMode.PUBLISH);
                fileTransfer.TransferStatus = FileTransfer.FileTransferStatus.IN_PROGRESS;

                ShowFileTransfer(fileTransfer);
            }
            else    //  A file transfer to the same place is already running or has already completed
            {
                FileTransferStatusForm.ShowFileTransfer();
                FileTransferStatusForm.SetToTop(fileTransfer);
            }
        }
        protected void OnPublishCompletedEvent(IFileTransferResource resource, string source, bool result, bool cancelled)
        {
            FileTransfer fileTransfer = FindTransferStatus(resource, source, -1, FileTransfer.FileTransferMode.PUBLISH);
            if (fileTransfer != null)
            {
                fileTransfer.Result = result;
                if (!result) fileTransfer.TransferStatus = FileTransfer.FileTransferStatus.FAILED;
                else if (!cancelled) fileTransfer.TransferStatus = FileTransfer.FileTransferStatus.COMPLETE;
                else fileTransfer.TransferStatus = FileTransfer.FileTransferStatus.CANCELLED;
                fileTransfer.Refresh();
            }
        }
        protected void OnPublishProgressEvent(IFileTransferResource resource, string source, int percentComplete, Int64 bytesSent, Int64 totalBytes)
        {
            FileTransfer fileTransfer = FindTransferStatus(resource, source, -1, FileTransfer.FileTransferMode.PUBLISH);
            if (fileTransfer != null)
            {
                fileTransfer.TransferStatus = FileTransfer.FileTransferStatus.IN_PROGRESS;
                fileTransfer.PercentComplete = percentComplete;
                fileTransfer.BytesSent = bytesSent;
                fileTransfer.TotalBytes = totalBytes;
                fileTransfer.Refresh();
            }
        }

        //  Shows the FileTransferStatusForm with the given fileTransfer and adds it to the FileTransfers list
        protected void ShowFileTransfer(FileTransfer fileTransfer)
        {
            FileTransferStatusForm.ShowFileTransfer(fileTransfer);
            AddFileTransfer(fileTransfer);
        }

        //  Store the state of the FileTransferWatcher in a given FileStream
        public static void Store(FileStream fs)
        {
            // The whole list is written as one object graph, so every FileTransfer and everything
            // it references must be serializable; otherwise Serialize throws and the failure is
            // only logged.
            BinaryFormatter formatter = new BinaryFormatter();
            try
            {
                //  Serialize FileTransfers
                formatter.Serialize(fs, fileTransfers);
            }
            catch (Exception e)
            {
                Logging.Log("Failed to serialize. Reason: " + e.Message);
                Logging.Log(e);
            }
            finally
            {
                // The stream is disposed whether or not serialization succeeded, so the caller
                // gives up ownership and must not use it afterwards.
                if (fs != null) fs.Dispose();
            }
        }

        //  Restore the state of the FileTransferWatcher from a given FileStream
        public static void Restore(FileStream fs)
        {
            try
            {
                // A null or empty stream leaves the current list untouched; the finally block
                // still disposes a non-null stream.
                if (fs != null && fs.Length > 0)
                {
                    // On success the static list is replaced outright, not merged. If Deserialize
                    // throws, the assignment never runs, so the old list stays and the error is
                    // logged.
                    BinaryFormatter formatter = new BinaryFormatter();

                    //  Deserialize FileTransfers
                    fileTransfers = (List<FileTransfer>)formatter.Deserialize(fs);

                    // If any transfers are still flagged as IN_PROGRESS, its
                    // because we were forced to shutdown or quit while the
                    // transfer was in progress, in which case we just remove
                    // them - this probably is something the user wants.
                    fileTransfers.RemoveAll(delegate(FileTransfer transfer) { return transfer.TransferStatus == FileTransfer.FileTransferStatus.IN_PROGRESS; });
                }
            }
            catch (Exception e)
            {
                Logging.Log("Failed to deserialize. Reason: " + e.Message);
                Logging.Log(e);
            }
            finally
            {
                // As in Store, the stream is disposed on every path.
                if (fs != null) fs.Dispose();
            }
        }
    }
}
