/*
 * Keeps a local copy of a remote file and shares one encapsulator per URI through Creator,
 * dropping the shared entry in Cleanup. The cache file name comes from a hash of the URI, so the
 * same URI maps to the same file across runs, and a copy left from before makes the data CACHED at
 * once. Each initialize or check goes through CacheRemoteFile. It downloads into a .download file
 * beside the cache and compares it byte for byte with the cache, copying it over only when they
 * differ. It then deletes the temporary file, sets availability and raises the events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// A plan on the web, kept as a local cache file that the data managers read. Each check
    /// downloads the file to a temporary name and replaces the cache only when the download
    /// succeeds. While the URI can't be reached the last cached copy stays CACHED.
    /// </summary>
    public class DataEncapsulatorWebFile : DataEncapsulatorFile
    {
        /// <summary>
        /// Registry of live encapsulators, one per URI, guarded by CreatorLock in both Creator and
        /// Cleanup.
        /// </summary>
        protected static List<DataEncapsulatorWebFile> WebFileEncapsulators = new List<DataEncapsulatorWebFile>();
        private static object CreatorLock = new object();

        protected string URIName;
        protected string tempFileName;
        protected bool cachedDataAvailable = false;
        protected bool silentMode = true;
        /// <summary>
        /// Lets only one download, compare and copy run at a time per object; the temporary file
        /// name is the same for every run.
        /// </summary>
        protected object CacheRemoteFileLock = new object();
        /// <summary>
        /// volatile because CancelDownload sets it from another thread while Download's loop reads
        /// it.
        /// </summary>
        private volatile bool cancelDownload = false;

        protected override double DefaultTimerLength
        {
            get { return Properties.Settings.Default.ServerFileUpdateTime; }
        }

        protected override double UnavailableTimerLength
        {
            get { return Properties.Settings.Default.ServerFileUnavailableUpdateTime; }
        }

        public static new DataEncapsulatorWebFile Creator(string uriName)
        {
            lock (CreatorLock)
            {
                // A URI already registered returns the existing object with its instance count
                // raised, so callers share one download and one cache file; matching is by exact
                // string comparison.
                foreach (DataEncapsulatorWebFile entry in WebFileEncapsulators)
                {
                    if (entry.URIName == uriName)
                    {
                        entry.IncrementInstanceCounter();
                        return entry;
                    }
                }
                DataEncapsulatorWebFile ret = new DataEncapsulatorWebFile(uriName);
                WebFileEncapsulators.Add(ret);
                return ret;
            }
        }

        protected DataEncapsulatorWebFile()
        {
        }

        protected DataEncapsulatorWebFile(string uriName)
        {
            URIName = uriName;
            FileName = CreateCacheName(uriName, out cachedDataAvailable);
            if (cachedDataAvailable)
            {
                Availability = DataAvailabilityStates.CACHED;
            }
        }

        public override string GetURIName()
        {
            return URIName;
        }

        public bool CachedDataAvailable
        {
            get { return cachedDataAvailable; }
        }

        /// <summary>
        /// The cache file for a URI: a name made from a hash of the URI in the program's cache
        /// folder, ending like the URI's file name so the readers see its format.
        /// </summary>
        protected string CreateCacheName(string uriName, out bool cachedDataAvailable)
        {
            string folder = Path.Combine(IOServices.UserAppDataPath, "Cache");
            Directory.CreateDirectory(folder);
            string hash;
            using (MD5 md5 = MD5.Create())
            {
                // Hex of the MD5 of the URI's UTF-8 bytes with the dashes removed, so 32
                // characters; a null URI is hashed as an empty string.
                hash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(uriName ?? string.Empty))).Replace("-", string.Empty);
            }
            string extension = string.Empty;
            try
            {
                // For a URI whose path ends in /plans/a.xml the extension is .xml, since the query
                // is not part of AbsolutePath. A relative or malformed URI makes the Uri
                // constructor throw, and the name gets no extension.
                extension = Path.GetExtension(new Uri(uriName).AbsolutePath);
            }
            catch (Exception)
            {
            }
            string name = Path.Combine(folder, hash + extension);
            cachedDataAvailable = File.Exists(name);
            return name;
        }

        protected void CreateTempFileName()
        {
            tempFileName = FileName + ".download";
            // Clears a leftover from an interrupted run so the download starts with a fresh file.
            IOServices.DeleteFileSafe(tempFileName);
        }

        protected void DeleteTempFileName()
        {
            if (tempFileName != null)
            {
                IOServices.DeleteFileSafe(tempFileName);
            }
        }

        protected bool MoveTempFileToCacheFile()
        {
            lock (FilenameLock)
            {
                try
                {
                    // Copied, not moved; the temporary file is deleted afterwards by
                    // DeleteTempFileName. A failed copy is logged and reported as failure.
                    File.Copy(tempFileName, FileName, true);
                    cachedDataAvailable = true;
                    return true;
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets availability from the outcome of a check and tells the listeners; new data is
        /// announced with DataChanged.
        /// </summary>
        protected void SendEvents(bool success, bool dataChanged)
        {
            if (success)
            {
                Availability = DataAvailabilityStates.AVAILABLE;
            }
            else
            {
                // A failed check still counts as CACHED whenever a cache file exists on disk,
                // whether it came from this run or an earlier one.
                Availability = File.Exists(FileName) ? DataAvailabilityStates.CACHED : DataAvailabilityStates.UNAVAILABLE;
            }
            DataAvailabilityStatus();
            if (dataChanged)
            {
                DataChanged();
            }
        }

        protected override void InitializeWorker(object param)
        {
            // CACHED before the first check means a cache file was found at construction. Suppose
            // that file's content still matches the server: dataChanged stays false, and
            // DataChanged is called below so the file is read anyway.
            bool firstInit = Availability == DataAvailabilityStates.UNINITIALIZED || Availability == DataAvailabilityStates.CACHED;
            bool dataChanged = false;
            CacheRemoteFile(true, ref dataChanged);
            // A cached copy is read even when the download brought nothing new.
            if (firstInit && !dataChanged && File.Exists(FileName))
            {
                DataChanged();
            }
            InitializeCompleted();
        }

        protected override bool CheckData(bool silentMode, ref bool dataChanged)
        {
            return CacheRemoteFile(silentMode, ref dataChanged);
        }

        /// <summary>
        /// Downloads the URI and replaces the cache file when the content differs from it.
        /// </summary>
        protected virtual bool CacheRemoteFile(bool silentMode, ref bool dataChanged)
        {
            lock (CacheRemoteFileLock)
            {
                bool success = false;
                dataChanged = false;
                this.silentMode = silentMode;
                CreateTempFileName();
                try
                {
                    success = Download(silentMode);
                    lock (FilenameLock)
                    {
                        // A missing cache file counts as changed. When the download left no
                        // temporary file but a cache exists, reading the temporary file throws,
                        // and the exception is logged below with success false.
                        dataChanged = !File.Exists(FileName) || !SameContent(tempFileName, FileName);
                    }
                    if (dataChanged)
                    {
                        // When the contents match, the download is discarded and success is
                        // Download's result; when they differ, success becomes the result of the
                        // copy.
                        success = MoveTempFileToCacheFile();
                    }
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                }
                // Runs after any exception too, since the catch does not rethrow, so the temporary
                // file is removed on every path.
                DeleteTempFileName();
                SendEvents(success, dataChanged);
                if (success)
                {
                    lastSuccessfulUpdate = DateTime.Now;
                }
                return success;
            }
        }

        /// <summary>
        /// Downloads the URI into the temporary file, reporting start, progress and completion.
        /// </summary>
        protected virtual bool Download(bool silentMode)
        {
            bool success = false;
            // Reset at the start, so a cancel requested before this download began has no effect
            // on it.
            cancelDownload = false;
            SendDownloadStartedEvent();
            try
            {
                WebRequest request = WebRequest.Create(URIName);
                using (WebResponse response = request.GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = new FileStream(tempFileName, FileMode.Create, FileAccess.Write))
                {
                    long total = response.ContentLength;
                    long transferred = 0;
                    byte[] buffer = new byte[65536];
                    int read;
                    // Reads 64 KB blocks and checks for a cancel before each read. A cancel leaves
                    // a partly written file and makes success false.
                    while (!cancelDownload && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        transferred += read;
                        // Percent of ContentLength: 65536 of 200000 bytes gives 32. An unknown
                        // length, reported as -1, gives 0 throughout.
                        SendDownloadProgressChanged(total > 0 ? (int)(transferred * 100 / total) : 0, transferred, total);
                    }
                }
                success = !cancelDownload;
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            SendDownloadCompletedEvent(success);
            return success;
        }

        private static bool SameContent(string first, string second)
        {
            byte[] a = File.ReadAllBytes(first);
            byte[] b = File.ReadAllBytes(second);
            // Both files are read whole into memory; different lengths end the comparison early.
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i]) return false;
            }
            return true;
        }

        public virtual void CancelDownload()
        {
            cancelDownload = true;
        }

        public override void Cleanup()
        {
            // Only the last holder removes the entry, so a later Creator call for the same URI
            // makes a fresh object.
            if (InstanceCount == 1)
            {
                lock (CreatorLock)
                {
                    WebFileEncapsulators.Remove(this);
                }
            }
            base.Cleanup();
        }
    }
}
