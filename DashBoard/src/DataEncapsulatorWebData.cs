/*
 * Downloads a web resource, optionally after an HTTP login, into a local cache file that is shared
 * by every caller asking for the same login and resource pair. Creator hands out one instance per
 * pair from a static list and increments its instance count, and Cleanup unregisters it when the
 * last holder releases it. CacheRemoteFile logs in when a login is pending and downloads into a
 * temp file through Download. It replaces the cached file only when the content hash differs, then
 * raises the change events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using DownloaderLibrary;
using DownloaderLibrary.DownloadSecurity;
using Logging = ObraRo.Logging;


namespace DashBoard
{
    public class DataEncapsulatorWebData : DataEncapsulatorWebFile
    {
        /// <summary>
        /// Registry of live instances, searched by Creator and pruned by Cleanup; lookups and
        /// additions happen under CreatorLock.
        /// </summary>
        protected static List<DataEncapsulatorWebData> WebDataEncapsulators = new List<DataEncapsulatorWebData>();
        private static Object CreatorLock = new Object();

        private string URLLogin;
        private bool needLoginFirst;
        private DownloaderHTTPdata downloader = null;

        public static DataEncapsulatorWebData Creator(string uriName, string uriLogin)
        {
            DataEncapsulatorWebData result = null;
            lock (CreatorLock)
            {
                foreach (DataEncapsulatorWebData candidate in WebDataEncapsulators)
                {
                    // The key is the login URL followed by the URI name. A null login URL
                    // concatenates as empty, so an instance created without a login matches a
                    // later request whose uriLogin is null.
                    string key = candidate.URLLogin + candidate.URIName;
                    string value = uriLogin + uriName;
                    if (key.Equals(value))
                    {
                        candidate.IncrementInstanceCounter();
                        return candidate;
                    }
                }
                result = new DataEncapsulatorWebData(uriName, uriLogin);
                WebDataEncapsulators.Add(result);
            }
            return result;
        }

        protected override double DefaultTimerLength
        {
            get { return 900000; }
        }

        public override void Cleanup()
        {
            // While other holders are still counted, the instance stays registered and keeps its
            // downloader; base.Cleanup runs in every case.
            if (InstanceCount == 1)
            {
                WebDataEncapsulators.Remove(this);
                if (downloader != null)
                    downloader.Dispose();
                downloader = null;
            }
            base.Cleanup();
        }

        protected DataEncapsulatorWebData()
        {
        }

        protected DataEncapsulatorWebData(string uriName, string uriLogin)
        {
            URIName = uriName;
            // The cache file name is derived from login plus URI, the same pair Creator uses as
            // its key. cachedDataAvailable reports whether a cached copy already exists, which
            // marks the data CACHED before any download.
            FileName = CreateCacheName(uriLogin+URIName, out cachedDataAvailable);
            if (cachedDataAvailable)
                Availability = DataAvailabilityStates.CACHED;
            // A null login means the resource is fetched directly, with no login step.
            if (uriLogin != null)
            {
                needLoginFirst = true;
                URLLogin = uriLogin;
            }
        }

        public virtual string GetURILoginName()
        {
            return URLLogin;
        }

        public virtual bool NeedLoginFirst
        {
            get { return needLoginFirst; }
        }

        public void ForceLogin()
        {
            ForceNextLogin = true;
        }

        /// <summary>
        /// Starts true, so the first CacheRemoteFile logs in. CheckLogin clears it only on success,
        /// so a failed login is retried on the next cache pass; ForceLogin sets it again.
        /// </summary>
        private bool ForceNextLogin = true;
        /// <summary>
        /// The same collection object is assigned to each downloader before login and before every
        /// download, so cookies added through AddCookie apply to both.
        /// </summary>
        protected CookieCollection Cookies = new CookieCollection();
        public string ExpectedLoginCookie = null;

        public void AddCookie(Cookie cookie)
        {
            if (Cookies != null)
                Cookies.Add(cookie);
        }

        public void ClearCookies()
        {
            Cookies = new CookieCollection();
        }

        protected virtual DownloadStatus CheckLogin(bool silentMode)
        {
            // Each login starts from a fresh downloader built with the login URL, so the
            // downloader from the earlier session is disposed first.
            if (downloader != null)
            {
                downloader.Dispose();
                downloader = null;
            }
            SendDownloadStartedEvent();
            downloader = new DownloaderHTTPdata(null, URIName, URLLogin);
            downloader.Cookies = Cookies;
            DownloadStatus result = downloader.HTTPLogin(silentMode, ExpectedLoginCookie);
            if (result == DownloadStatus.SUCCESS)
                ForceNextLogin = false;
            SendDownloadCompletedEvent(result == DownloadStatus.SUCCESS);
            return result;
        }

        protected override bool CacheRemoteFile(bool silentMode, ref bool dataChanged)
        {
            // CacheRemoteFileLock serializes whole cache passes, so two callers never share the
            // temp file or race on replacing the cache file. The finally block releases the lock
            // even when a step throws.
            System.Threading.Monitor.Enter(CacheRemoteFileLock);
            bool result = false;
            try
            {
            dataChanged = false;
            CreateTempFileName();
            DownloadStatus loginState = DownloadStatus.SUCCESS;
            if (ForceNextLogin)
            {
                // With no login configured, a forced login only discards the old downloader, so
                // that a fresh one without a login URL is created below.
                if (NeedLoginFirst)
                    loginState = CheckLogin(silentMode);
                else if (downloader != null)
                {
                    downloader.Dispose();
                    downloader = null;
                }
            }
            if (downloader == null)
                downloader = new DownloaderHTTPdata(null, URIName, null);
            // After a failed login nothing is downloaded and result stays false.
            if (loginState == DownloadStatus.SUCCESS)
            {
                try
                {
                    downloader.Cookies = Cookies;
                    result = Download(silentMode, downloader);
                }
                catch (Exception e)
                {
                    // A thrown download is logged and treated as failure; the temp file is still
                    // deleted below.
                    Logging.Log(e);
                }
            }
            if (result)
            {
                lock (FilenameLock)
                {
                    // With no cached file yet, any successful download counts as new data.
                    // Otherwise the two files are compared by hash, so identical content leaves
                    // the cache file untouched and dataChanged false.
                    if (!File.Exists(FileName))
                        dataChanged = true;
                    else
                        dataChanged = !LiveProjectServer.GetLocalFileHash(tempFileName).Equals(LiveProjectServer.GetLocalFileHash(FileName));
                }
                if (dataChanged)
                {
                    // A download that succeeded but could not replace the cache file counts as a
                    // failure.
                    result = MoveTempFileToCacheFile();
                }
            }
            DeleteTempFileName();
            SendEvents(result, dataChanged);
            // Advances even when the content was unchanged.
            if (result)
                lastSuccessfulUpdate = DateTime.Now;
            }
            finally
            {
                System.Threading.Monitor.Exit(CacheRemoteFileLock);
            }
            return result;
        }

        /// <summary>
        /// Fetches the URI with the downloader (and so with its login cookies) into the temp file,
        /// bracketed by started and completed events.
        /// </summary>
        protected virtual bool Download(bool silentMode, DownloaderHTTPdata downloader)
        {
            SendDownloadStartedEvent();
            bool success = downloader.Download(tempFileName, silentMode, SendDownloadProgressChanged) == DownloadStatus.SUCCESS;
            SendDownloadCompletedEvent(success);
            return success;
        }

    }
}
