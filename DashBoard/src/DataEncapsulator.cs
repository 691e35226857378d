using System;
using System.Threading;

using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// A source of data for data managers: a local file, a downloaded copy of a web or server file,
    /// or server data. Subclasses fetch the data in InitializeWorker and CheckData and tell their
    /// listeners through DataChanged, DataMoved and DataAvailabilityStatus. A poll timer checks
    /// the data again every DefaultTimerLength milliseconds while it is available, and retries
    /// initialization every UnavailableTimerLength milliseconds while it is not; a length of 0
    /// turns that polling off.
    /// </summary>
    public abstract class DataEncapsulator
    {
        public enum DataAvailabilityStates { UNINITIALIZED, AVAILABLE, CACHED, UNAVAILABLE };

        public delegate void DataEncapsulatorEventHandler(DataEncapsulator source);
        public delegate void DownloadProgressEventHandler(DataEncapsulator source, int percentComplete, long bytesTransferred, long bytesTotal);
        public delegate void DownloadCompletedEventHandler(DataEncapsulator source, bool success);

        public event DataEncapsulatorEventHandler InitializeCompletedEvent;
        public event DataEncapsulatorEventHandler DataChangedEvent;
        public event DataEncapsulatorEventHandler DataMovedEvent;
        public event DataEncapsulatorEventHandler DataAvailabilityStatusEvent;
        public event DataEncapsulatorEventHandler DownloadStartedEvent;
        public event DownloadProgressEventHandler DownloadProgressEvent;
        public event DownloadCompletedEventHandler DownloadCompletedEvent;

        /// <summary>
        /// Free for the owner's use (Bugzilla marks its list and detail sources).
        /// </summary>
        public object tag;

        /// <summary>
        /// Held while the data file is read or replaced.
        /// </summary>
        public readonly object FilenameLock = new object();

        protected DateTime lastSuccessfulUpdate = DateTime.MinValue;
        public DateTime LastSuccessfulUpdate
        {
            get { return lastSuccessfulUpdate; }
        }

        private DataAvailabilityStates availability = DataAvailabilityStates.UNINITIALIZED;
        public DataAvailabilityStates Availability
        {
            get { return availability; }
            protected set { availability = value; }
        }

        private int instanceCount = 1;
        private object instanceCountLock = new object();
        public int InstanceCount
        {
            get { lock (instanceCountLock) { return instanceCount; } }
        }

        /// <summary>
        /// Counts one more holder of a shared instance; each holder calls Cleanup once.
        /// </summary>
        public void IncrementInstanceCounter()
        {
            lock (instanceCountLock)
            {
                instanceCount++;
            }
        }

        protected virtual double DefaultTimerLength
        {
            get { return 0; }
        }

        protected virtual double UnavailableTimerLength
        {
            get { return 0; }
        }

        private System.Timers.Timer pollTimer;
        private bool initializing = false;

        /// <summary>
        /// Fetches the data on this thread; InitializeCompletedEvent is raised before it returns.
        /// </summary>
        public void Initialize()
        {
            RunInitializeWorker(null);
        }

        /// <summary>
        /// Fetches the data on a thread-pool thread.
        /// </summary>
        public void InitializeAsync()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(RunInitializeWorker));
        }

        private void RunInitializeWorker(object param)
        {
            lock (instanceCountLock)
            {
                if (initializing) return;
                initializing = true;
            }
            try
            {
                InitializeWorker(param);
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            finally
            {
                lock (instanceCountLock)
                {
                    initializing = false;
                }
            }
        }

        /// <summary>
        /// Fetches or watches the data, and ends by calling InitializeCompleted.
        /// </summary>
        protected abstract void InitializeWorker(object param);

        /// <summary>
        /// Checks the data source again. dataChanged tells whether new data arrived.
        /// </summary>
        protected abstract bool CheckData(bool silentMode, ref bool dataChanged);

        protected void InitializeCompleted()
        {
            if (InitializeCompletedEvent != null)
                InitializeCompletedEvent(this);
            StartPollTimer();
        }

        protected void DataChanged()
        {
            if (DataChangedEvent != null)
                DataChangedEvent(this);
        }

        protected void DataMoved()
        {
            if (DataMovedEvent != null)
                DataMovedEvent(this);
        }

        protected void DataAvailabilityStatus()
        {
            if (DataAvailabilityStatusEvent != null)
                DataAvailabilityStatusEvent(this);
        }

        protected void SendDownloadStartedEvent()
        {
            if (DownloadStartedEvent != null)
                DownloadStartedEvent(this);
        }

        protected void SendDownloadProgressChanged(int percentComplete, long bytesTransferred, long bytesTotal)
        {
            if (DownloadProgressEvent != null)
                DownloadProgressEvent(this, percentComplete, bytesTransferred, bytesTotal);
        }

        protected void SendDownloadCompletedEvent(bool success)
        {
            if (DownloadCompletedEvent != null)
                DownloadCompletedEvent(this, success);
        }

        public bool Refresh(bool silentMode)
        {
            bool dataChanged = false;
            return Refresh(silentMode, ref dataChanged);
        }

        public bool Refresh(bool silentMode, ref bool dataChanged)
        {
            try
            {
                return CheckData(silentMode, ref dataChanged);
            }
            catch (Exception e)
            {
                Logging.Log(e);
                return false;
            }
        }

        private void StartPollTimer()
        {
            double length = (availability == DataAvailabilityStates.UNAVAILABLE || availability == DataAvailabilityStates.UNINITIALIZED)
                ? UnavailableTimerLength : DefaultTimerLength;
            lock (instanceCountLock)
            {
                if (instanceCount <= 0 || length <= 0)
                {
                    if (pollTimer != null) pollTimer.Stop();
                    return;
                }
                if (pollTimer == null)
                {
                    pollTimer = new System.Timers.Timer();
                    pollTimer.AutoReset = false;
                    pollTimer.Elapsed += new System.Timers.ElapsedEventHandler(pollTimer_Elapsed);
                }
                pollTimer.Interval = length;
                pollTimer.Start();
            }
        }

        private void pollTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (InstanceCount <= 0) return;
            if (availability == DataAvailabilityStates.UNAVAILABLE || availability == DataAvailabilityStates.UNINITIALIZED)
            {
                // InitializeCompleted starts the timer again.
                RunInitializeWorker(null);
                return;
            }
            Refresh(true);
            StartPollTimer();
        }

        /// <summary>
        /// Called once by each holder. The last one stops the polling.
        /// </summary>
        public virtual void Cleanup()
        {
            lock (instanceCountLock)
            {
                instanceCount--;
                if (instanceCount > 0) return;
                if (pollTimer != null)
                {
                    pollTimer.Stop();
                    pollTimer.Elapsed -= pollTimer_Elapsed;
                    pollTimer.Dispose();
                    pollTimer = null;
                }
            }
        }

        /// <summary>
        /// Server plans have URIs of the LiveProject server (ServerURL).
        /// </summary>
        public static bool IsServerFile(string uri)
        {
            return ServerURL.IsServerResource(uri);
        }

        public static bool IsWebFile(string uri)
        {
            Uri parsed;
            return uri != null && Uri.TryCreate(uri, UriKind.Absolute, out parsed) &&
                (parsed.Scheme == Uri.UriSchemeHttp || parsed.Scheme == Uri.UriSchemeHttps || parsed.Scheme == Uri.UriSchemeFtp);
        }
    }
}
