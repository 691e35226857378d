/*
 * Forwards download and publish notifications from LiveProjectServer and SharePointResource to the
 * FileTransferWatcher base's On… calls, and keeps watcher state in a per-user isolated storage
 * file. Each instance subscribes to both sources' static events when constructed. The handlers
 * drop the sender and the status object, keeping only its success value and the cancel flag.
 * SharePoint resources are wrapped in ExplorerSharePointResource before being forwarded, while
 * LiveProjectServer resources pass through as they are. Store and Restore hand the same
 * user-derived file to the overloads that take it.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using FileTransferLibrary;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using ObraRo;
using System.IO.IsolatedStorage;

namespace DashBoard
{
    [Serializable]
    public class LPFileTransferWatcher : FileTransferLibrary.FileTransferWatcher
    {
        /// <summary>
        /// Subscription happens here, so every instance forwards events from the moment it is
        /// constructed.
        /// </summary>
        public LPFileTransferWatcher()
        {
            RegisterToEvents();
        }

        private void RegisterToEvents()
        {
            // These events are static. Each instance created adds its own handler set, and none is
            // removed here, so with n instances each notification is forwarded n times.
            LiveProjectServer.DownloadStartedEvent += new LiveProjectServer.DownloadStartedDeleg(LiveProjectServer_DownloadStartedEvent);
            LiveProjectServer.DownloadCompletedEvent += new LiveProjectServer.DownloadCompletedDeleg(LiveProjectServer_DownloadCompletedEvent);
            LiveProjectServer.DownloadProgressEvent += new LiveProjectServer.DownloadProgressDeleg(LiveProjectServer_DownloadProgressEvent);

            LiveProjectServer.PublishStartedEvent += new LiveProjectServer.PublishStartedDeleg(LiveProjectServer_PublishStartedEvent);
            LiveProjectServer.PublishCompletedEvent += new LiveProjectServer.PublishCompletedDeleg(LiveProjectServer_PublishCompletedEvent);
            LiveProjectServer.PublishProgressEvent += new LiveProjectServer.PublishProgressDeleg(LiveProjectServer_PublishProgressEvent);

            // SharePoint contributes only download events; no publish events are subscribed from
            // it.
            SharePointLibrary.SharePointResource.DownloadStartedEvent += new SharePointLibrary.SharePointResource.DownloadStartedDeleg(SharePointResource_DownloadStartedEvent);
            SharePointLibrary.SharePointResource.DownloadCompletedEvent += new SharePointLibrary.SharePointResource.DownloadCompletedDeleg(SharePointResource_DownloadCompletedEvent);
            SharePointLibrary.SharePointResource.DownloadProgressEvent += new SharePointLibrary.SharePointResource.DownloadProgressDeleg(SharePointResource_DownloadProgressEvent);
        }

        void LiveProjectServer_DownloadStartedEvent(LiveProjectServer lps, LPSResource resource, string destination, long revision)
        {
            OnDownloadStartedEvent(resource, destination, revision);
        }

        void LiveProjectServer_DownloadCompletedEvent(LiveProjectServer lps, LPSResource resource, string destination, long revision, LPSReturnStatus R, bool cancelled)
        {
            // Of the status object, only R.Success is passed on.
            OnDownloadCompletedEvent(resource, destination, revision, R.Success, cancelled);
        }

        void LiveProjectServer_DownloadProgressEvent(LiveProjectServer lps, LPSResource resource, string destination, long revision, int percentComplete, long bytesSent, long totalBytes)
        {
            OnDownloadProgressEvent(resource, destination, revision, percentComplete, bytesSent, totalBytes);
        }

        void SharePointResource_DownloadStartedEvent(SharePointLibrary.SharePointResource.DownloadArgs args)
        {
            // A new wrapper is made for each event, so the started, progress and completed calls
            // for one download never share one wrapper object.
            ExplorerSharePointResource res = new ExplorerSharePointResource(args.Resource);
            OnDownloadStartedEvent(res, args.DestinationFileName, args.Revision);
        }

        void SharePointResource_DownloadCompletedEvent(SharePointLibrary.SharePointResource.DownloadArgs args, SharePointLibrary.SharePointReturnStatus R)
        {
            ExplorerSharePointResource res = new ExplorerSharePointResource(args.Resource);
            // The SharePoint status is read through Result, where the LiveProjectServer handlers
            // read Success.
            OnDownloadCompletedEvent(res, args.DestinationFileName, args.Revision, R.Result, args.Cancelled);
        }

        void SharePointResource_DownloadProgressEvent(SharePointLibrary.SharePointResource.DownloadArgs args, int percentComplete, long bytesSent, long totalBytes)
        {
            ExplorerSharePointResource res = new ExplorerSharePointResource(args.Resource);
            OnDownloadProgressEvent(res, args.DestinationFileName, args.Revision, percentComplete, bytesSent, totalBytes);
        }

        void LiveProjectServer_PublishStartedEvent(LiveProjectServer lps, LPSResource resource, string source)
        {
            OnPublishStartedEvent(resource, source);
        }

        void LiveProjectServer_PublishCompletedEvent(LiveProjectServer lps, LPSResource resource, string source, LPSReturnStatus R, bool cancelled)
        {
            OnPublishCompletedEvent(resource, source, R.Success, cancelled);
        }

        void LiveProjectServer_PublishProgressEvent(LiveProjectServer lps, LPSResource resource, string source, int percentComplete, long bytesSent, long totalBytes)
        {
            OnPublishProgressEvent(resource, source, percentComplete, bytesSent, totalBytes);
        }

        /// <summary>
        /// Writes to the file named for whoever is the current user at the time of the call.
        /// </summary>
        public static void Store()
        {
            Store(IOServices.GetIsolatedStorageFile(GetStorageFilename()));
        }

        public static void Restore()
        {
            // Reads the file named for the user current now, so it finds Store's data only if the
            // same user was current when Store ran.
            Restore(IOServices.GetIsolatedStorageFile(GetStorageFilename()));
        }

        static string GetStorageFilename()
        {
            // Stays 0 when nobody is logged in, so every such call shares one file.
            uint userId = 0;
            if (UserAccountServer.CurrentUser != null)
            {
                userId = UserAccountServer.CurrentUser.user_data.user_id;
            }

            // Example: user_id 42 gives "FileTransferWatcher42.settings", and no current user
            // gives "FileTransferWatcher0.settings".
            return string.Format("{0}{1}{2}", "FileTransferWatcher", userId.ToString(), ".settings");
        }
    }
}
