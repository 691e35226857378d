/*
 * Keeps a local cached copy of a file held on a live project server and refreshes it by polling,
 * identifying the file by the resource ID parsed from its URI. Creator shares one instance per URI
 * string among all callers. Each refresh in CacheRemoteFile looks the resource up in
 * UserAccountServer.Cache and compares the cached file's hash with it. Only when the hashes differ
 * does it download into a temporary file and move that file over the cache file. Download progress
 * and completion go out through the base class events, and SendEvents reports the outcome of each
 * attempt.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DownloaderLibrary;
using FileTransferLibrary;
using ExplorerControlLibrary;
using Logging = ObraRo.Logging;

namespace DashBoard
{
    public class DataEncapsulatorServerFile : DataEncapsulatorWebFile
    {
        #region Private, protected and internal globals.

        /// <summary>
        /// Holds every encapsulator made by Creator, guarded by CreatorLock so that concurrent
        /// calls with the same URI get one instance.
        /// </summary>
        protected static List<DataEncapsulatorServerFile> ServerFileEncapsulators = new List<DataEncapsulatorServerFile>();
        /// <summary>
        /// The server client for this instance, used for hash checks and downloads; CancelDownload
        /// stops transfers through this same object.
        /// </summary>
        protected LiveProjectServer lps = new LiveProjectServer(); 
        private static object CreatorLock = new object();
        /// <summary>
        /// Parsed from the URI in the constructor, then rebuilt from the looked-up resource on each
        /// refresh, so ResourceID follows the server's resource.
        /// </summary>
        protected ServerURL serverURL;

        #endregion

        #region Timer lengths for update polling.

        /// <summary>
        /// Gets the default interval waited between poll attempts to the actual data from
        /// the live Web resource.
        /// </summary>
        protected override double DefaultTimerLength
        {
            get
            {
                return Properties.Settings.Default.ServerFileUpdateTime;
            }
        }

        /// <summary>
        /// Gets the interval waited between poll attempts to the actual data from
        /// the live Web resource when the live data is unavailable.
        /// </summary>
        protected override double UnavailableTimerLength
        {
            get
            {
                return Properties.Settings.Default.ServerFileUnavailableUpdateTime;
            }
        }

        #endregion

        #region Constructors and Creators.

        protected DataEncapsulatorServerFile()
        {
        }

        protected DataEncapsulatorServerFile(string uriName)
        {
            serverURL = new ServerURL(uriName);

            // The out flag reports whether a cached copy already exists, so callers can use local
            // data as CACHED before the first poll finishes.
            FileName = CreateCacheName(uriName, out this.cachedDataAvailable);
            if (this.cachedDataAvailable)
            {
                Availability = DataAvailabilityStates.CACHED;
            }

            URIName = uriName;
        }

        public static DataEncapsulatorServerFile Creator(string uriName)
        {
            DataEncapsulatorServerFile retVal = null;
            lock (CreatorLock)
            {
                // The match uses the current URIName with case-sensitive equality. CacheRemoteFile
                // replaces URIName with the server's descriptor, so a later call with the original
                // string finds this instance only if the two are equal.
                foreach (DataEncapsulatorServerFile f in ServerFileEncapsulators)
                {
                    if (f.URIName.Equals(uriName))
                        return f;
                }

                retVal = new DataEncapsulatorServerFile(uriName);
                ServerFileEncapsulators.Add(retVal);

                return retVal;
            }
        }

        public uint ResourceID
        {
            get
            {
                return this.serverURL.ResourceID;
            }
        }

        #endregion

        public override string GetURIName()
        {
            return URIName;
        }

        /// <summary>
        /// Attempts to obtain a new local data copy of the file from its remote resource.
        /// <remarks>This method should be invoked internally from within the object whenenver we are posed to cache the
        /// remote resource data.</remarks>
        /// </summary>
        /// <returns>True if successful, otherwise false.</returns>
        protected override bool CacheRemoteFile(bool silentMode, ref bool dataChanged)
        {
            lock (CacheRemoteFileLock)
            {
                bool success = false;
                // Reset first so that every failure path, including an exception, reports no
                // change.
                dataChanged = false;

                CreateTempFileName();
                try
                {
                    // If there is no cache or no matching resource, success stays false; a
                    // resource missing from the cache also causes the local copy to be deleted.
                    if (UserAccountServer.Cache != null)
                    {
                        LPSResource resource = UserAccountServer.Cache.GetResource(serverURL.ResourceID);
                        if(resource != null)
                        {
                            this.serverURL = new ServerURL(resource);
                            URIName = this.serverURL.ServerUrlDescriptor;
                            
                            // A matching hash means the cached file is current: this counts as
                            // success with no download, and dataChanged stays false.
                            if (!lps.CheckFileHash(FileName, resource))
                            {
                                LPSReturnStatus R=new LPSReturnStatus();
                                success = Download(silentMode, resource, ref R);
                                if (success)
                                {
                                    // dataChanged is set even if the move fails; in that case
                                    // success is false and the caller sees both values.
                                    success = MoveTempFileToCacheFile();
                                    dataChanged = true;
                                }
                                else
                                {
                                    R.Log();
                                }
                            }
                            else
                            {
                                success = true;
                            }
                        }
                        else
                        {
                            CommonFunctions.DeleteFileSafe(FileName);
                        }
                    }
                }
                catch(Exception e)
                {
                    Logging.Log(e);
                }
                // The temporary file is removed on every path, including after an exception,
                // before events are raised.
                DeleteTempFileName();

                SendEvents(success, dataChanged);

                if (success)
                {
                    // Advances on both a fresh download and an unchanged hash, but never on
                    // failure.
                    lastSuccessfulUpdate = DateTime.Now;
                }

                return success;
            }
        }

        public override void CancelDownload()
        {
            if (lps != null)
            {
                lps.DownloadFileCancel();
            }
        }

        protected virtual bool Download(bool silentMode, LPSResource resource, ref LPSReturnStatus R)
        {
            this.silentMode = silentMode;
            downloadSucceeded = false;
            bool cancel=false;

            SendDownloadStartedEvent();
            // Progress reports from the transfer go to DownloadProgressChanged and are passed on
            // to listeners.
            R = lps.DownloadFile(resource as LPSResource, tempFileName, new LiveProjectServer.ProgressUpdate(DownloadProgressChanged), true, ref cancel);

            // Success requires exactly the SUCCESS status; R goes back to CacheRemoteFile, which
            // logs it on failure.
            downloadSucceeded = R.data.status == net.liveprojectserver.STATUS_TYPES.SUCCESS;

            SendDownloadCompletedEvent(downloadSucceeded);

            return downloadSucceeded;
        }
        private bool downloadSucceeded;

        protected virtual void DownloadProgressChanged(
            String fileName,
            int percentComplete,
            long bytesTransferred,
            long bytesTotal)
        {
            // The file name is dropped; listeners get only the percentage and byte counts.
            SendDownloadProgressChanged(percentComplete, bytesTransferred, bytesTotal);
        }
    }
}
