using System;
using System.Collections.Generic;
using System.Threading;

using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Base of the data managers (project plans, server data, Bugzilla). A manager owns its data
    /// sources (encapsulators), loads their data through LoadData when a source is initialized or
    /// reports new data, and tells its listeners. Managers are shared: the static registry holds
    /// every open manager, Creators hand out existing ones with IncrementReference, and the last
    /// DecrementReference cleans a manager up. Refresh requests are queued and run one at a time
    /// on a worker thread.
    /// </summary>
    public abstract class DataManagerBase : IDisposable
    {
        public delegate void DataManagerEventHandler(DataManagerBase DM);
        public delegate void DMDataModifiedEventHandler(DataEncapsulator source);
        public delegate void RefreshCompletedEventHandler(DataManagerBase sender, bool result, bool dataChanged);
        public delegate void DownloadProgressEventHandler(DataManagerBase sender, int percentComplete, long bytesTransferred, long bytesTotal);

        #region Registry
        protected static List<DataManagerBase> DataManagers = new List<DataManagerBase>();
        protected static object DataManagersLock = new object();

        public static event DataManagerEventHandler DataManagerAddedEvent;
        public static event DataManagerEventHandler DataManagerRemovedEvent;

        protected static void AddDataManager(DataManagerBase dm)
        {
            lock (DataManagersLock)
            {
                if (DataManagers.Contains(dm)) return;
                DataManagers.Add(dm);
            }
            if (DataManagerAddedEvent != null)
                DataManagerAddedEvent(dm);
        }

        private static void RemoveDataManager(DataManagerBase dm)
        {
            bool removed;
            lock (DataManagersLock)
            {
                removed = DataManagers.Remove(dm);
            }
            if (removed && DataManagerRemovedEvent != null)
                DataManagerRemovedEvent(dm);
        }

        /// <summary>
        /// The open manager whose first source has this URI, or null.
        /// </summary>
        public static DataManagerBase GetActiveDMByURI(string uri)
        {
            List<DataManagerBase> dmList;
            lock (DataManagersLock)
            {
                dmList = new List<DataManagerBase>(DataManagers);
            }
            foreach (DataManagerBase dm in dmList)
            {
                DataEncapsulatorFile source = dm.Source as DataEncapsulatorFile;
                if (source != null && source.GetURIName() == uri)
                    return dm;
            }
            return null;
        }

        /// <summary>
        /// Releases one reference of the manager.
        /// </summary>
        public static void Destuctor(DataManagerBase dm)
        {
            if (dm != null)
                dm.DecrementReference();
        }

        /// <summary>
        /// Cleans up every open manager, whatever its references (at program exit).
        /// </summary>
        public static void CleanupAll()
        {
            List<DataManagerBase> dmList;
            lock (DataManagersLock)
            {
                dmList = new List<DataManagerBase>(DataManagers);
            }
            foreach (DataManagerBase dm in dmList)
            {
                dm.Dispose();
            }
        }

        private int referenceCount = 1;
        private object referenceLock = new object();

        public void IncrementReference()
        {
            lock (referenceLock)
            {
                referenceCount++;
            }
        }

        /// <summary>
        /// The last reference disposes the manager.
        /// </summary>
        public void DecrementReference()
        {
            lock (referenceLock)
            {
                referenceCount--;
                if (referenceCount > 0) return;
            }
            Dispose();
        }
        #endregion

        #region State
        private bool disposed = false;
        public bool Disposed
        {
            get { return disposed; }
        }

        private bool currentValidity = false;
        /// <summary>
        /// Whether the last load gave usable data. Set by the subclasses while loading.
        /// </summary>
        public bool CurrentValidity
        {
            get { return currentValidity; }
            protected set { currentValidity = value; }
        }

        public bool IsValid
        {
            get { return !disposed && currentValidity; }
        }

        private bool isDataLoaded = false;
        /// <summary>
        /// True once a load of the data has finished.
        /// </summary>
        public bool IsDataLoaded
        {
            get { return isDataLoaded; }
        }

        private bool initializeDone = false;
        public bool InitializeDone
        {
            get { return initializeDone; }
            set { initializeDone = value; }
        }

        private List<DataEncapsulator> sources = new List<DataEncapsulator>();
        private object sourcesLock = new object();

        /// <summary>
        /// A copy of the sources; null once disposed.
        /// </summary>
        public List<DataEncapsulator> Sources
        {
            get
            {
                lock (sourcesLock)
                {
                    return sources == null ? null : new List<DataEncapsulator>(sources);
                }
            }
        }

        public DataEncapsulator Source
        {
            get
            {
                lock (sourcesLock)
                {
                    return (sources != null && sources.Count > 0) ? sources[0] : null;
                }
            }
        }

        public DataEncapsulator.DataAvailabilityStates GetDataAvailability()
        {
            DataEncapsulator source = Source;
            return source == null ? DataEncapsulator.DataAvailabilityStates.UNINITIALIZED : source.Availability;
        }

        /// <summary>
        /// Serializes the synchronous refreshes of a manager.
        /// </summary>
        public readonly Semaphore RefreshSemaphore = new Semaphore(1, 1);

        public virtual string MonitorName { get { return string.Empty; } }
        public virtual bool ShareDM { get { return false; } }
        public virtual bool IsAccountNeeded { get { return false; } }
        #endregion

        #region Events
        public event DMDataModifiedEventHandler DMDataModifiedEvent;
        public event DataManagerEventHandler InitializeCompletedEvent;
        public event DataManagerEventHandler LoadingStartedEvent;
        public event DataManagerEventHandler DownloadStartedEvent;
        public event DownloadProgressEventHandler DownloadProgressEvent;
        public event DataManagerEventHandler DownloadCompletedEvent;
        public event DataManagerEventHandler DataAvailabilityStatusEvent;
        public event RefreshCompletedEventHandler RefreshCompletedEvent;

        /// <summary>
        /// Tells the listeners that the data of this manager changed (was loaded, reloaded or
        /// erased).
        /// </summary>
        protected void OnDataChanged(DataEncapsulator source)
        {
            if (DMDataModifiedEvent != null)
                DMDataModifiedEvent(source);
        }

        /// <summary>
        /// Ends a load: the data counts as loaded and the listeners are told.
        /// </summary>
        protected void NotifyLoaded()
        {
            loadNotified = true;
            isDataLoaded = true;
            OnDataChanged(Source);
        }
        private bool loadNotified;
        #endregion

        #region Sources
        protected abstract DataEncapsulator CreateEncapsulator();

        /// <summary>
        /// The first source, created and wired on first use.
        /// </summary>
        protected DataEncapsulator Initialize_GetEncapsulator()
        {
            if (disposed) return null;
            DataEncapsulator source = Source;
            if (source != null) return source;
            source = CreateEncapsulator();
            if (source == null) return null;
            lock (sourcesLock)
            {
                sources.Add(source);
            }
            source.InitializeCompletedEvent += encapsulator_InitializeCompletedEvent;
            source.DataChangedEvent += encapsulator_DataChangedEvent;
            source.DataMovedEvent += encapsulator_DataChangedEvent;
            source.DataAvailabilityStatusEvent += encapsulator_DataAvailabilityStatusEvent;
            source.DownloadStartedEvent += encapsulator_DownloadStartedEvent;
            source.DownloadProgressEvent += encapsulator_DownloadProgressEvent;
            source.DownloadCompletedEvent += encapsulator_DownloadCompletedEvent;
            return source;
        }

        /// <summary>
        /// Unwires and releases a source. The listeners are told that its data is gone.
        /// </summary>
        protected void RemoveDataEncapsulator(DataEncapsulator source)
        {
            if (source == null) return;
            lock (sourcesLock)
            {
                if (sources == null || !sources.Remove(source)) return;
            }
            source.InitializeCompletedEvent -= encapsulator_InitializeCompletedEvent;
            source.DataChangedEvent -= encapsulator_DataChangedEvent;
            source.DataMovedEvent -= encapsulator_DataChangedEvent;
            source.DataAvailabilityStatusEvent -= encapsulator_DataAvailabilityStatusEvent;
            source.DownloadStartedEvent -= encapsulator_DownloadStartedEvent;
            source.DownloadProgressEvent -= encapsulator_DownloadProgressEvent;
            source.DownloadCompletedEvent -= encapsulator_DownloadCompletedEvent;
            source.Cleanup();
            currentValidity = false;
            OnDataChanged(source);
        }

        private void encapsulator_InitializeCompletedEvent(DataEncapsulator source)
        {
            if (disposed || initializeDone) return;
            encapsulator_InitializeCompleted(source);
        }

        private void encapsulator_DataChangedEvent(DataEncapsulator source)
        {
            // The first load runs when initialization completes.
            if (disposed || !initializeDone) return;
            lock (reloadLock)
            {
                if (reloadDisabled > 0)
                {
                    reloadMissed = true;
                    return;
                }
            }
            CheckValidData(source);
        }

        private int reloadDisabled = 0;
        private bool reloadMissed = false;
        private object reloadLock = new object();

        /// <summary>
        /// Holds back reloads while the program writes the plan file itself.
        /// </summary>
        public void DisableReload()
        {
            lock (reloadLock)
            {
                reloadDisabled++;
            }
        }

        /// <summary>
        /// Lets reloads happen again; a change reported meanwhile is loaded now.
        /// </summary>
        public void EnableReload()
        {
            bool reload;
            lock (reloadLock)
            {
                if (reloadDisabled > 0) reloadDisabled--;
                reload = reloadDisabled == 0 && reloadMissed;
                if (reload) reloadMissed = false;
            }
            DataEncapsulator source = Source;
            if (reload && source != null)
                CheckValidData(source);
        }

        private void encapsulator_DataAvailabilityStatusEvent(DataEncapsulator source)
        {
            if (DataAvailabilityStatusEvent != null)
                DataAvailabilityStatusEvent(this);
        }

        private void encapsulator_DownloadStartedEvent(DataEncapsulator source)
        {
            if (DownloadStartedEvent != null)
                DownloadStartedEvent(this);
        }

        private void encapsulator_DownloadProgressEvent(DataEncapsulator source, int percentComplete, long bytesTransferred, long bytesTotal)
        {
            if (DownloadProgressEvent != null)
                DownloadProgressEvent(this, percentComplete, bytesTransferred, bytesTotal);
        }

        private void encapsulator_DownloadCompletedEvent(DataEncapsulator source, bool success)
        {
            if (DownloadCompletedEvent != null)
                DownloadCompletedEvent(this);
        }
        #endregion

        #region Initialization and loading
        /// <summary>
        /// Initializes the first source on a worker thread; the data loads when it completes.
        /// </summary>
        public void InitializeAsync()
        {
            InitializeAsync(Initialize_GetEncapsulator());
        }

        public void InitializeAsync(DataEncapsulator source)
        {
            if (disposed || source == null) return;
            source.InitializeAsync();
        }

        /// <summary>
        /// Initializes the first source and loads its data on this thread.
        /// </summary>
        public void Initialize()
        {
            Initialize(Initialize_GetEncapsulator());
        }

        public void Initialize(DataEncapsulator source)
        {
            if (disposed || source == null) return;
            source.Initialize();
            // A shared source already initialized by another manager completes no more.
            if (!initializeDone)
                encapsulator_InitializeCompleted(source);
        }

        /// <summary>
        /// Gets the data ready, loading it on this thread. Returns whether cached data was used,
        /// which only managers with a cache do.
        /// </summary>
        public virtual bool InitializeWithCachedData()
        {
            Initialize();
            return false;
        }

        protected virtual void encapsulator_InitializeCompleted(DataEncapsulator source)
        {
            if (disposed) return;
            initializeDone = true;
            if (InitializeCompletedEvent != null)
                InitializeCompletedEvent(this);
            CheckValidData(source);
        }

        /// <summary>
        /// Loads the source's data. The listeners are told when the load ends, also when LoadData
        /// gave up early.
        /// </summary>
        protected virtual void CheckValidData(DataEncapsulator source)
        {
            if (disposed || source == null) return;
            if (LoadingStartedEvent != null)
                LoadingStartedEvent(this);
            lock (loadLock)
            {
                loadNotified = false;
                try
                {
                    LoadData(source);
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                    currentValidity = false;
                }
                if (!loadNotified && !disposed)
                    NotifyLoaded();
            }
        }
        private object loadLock = new object();

        /// <summary>
        /// Reads the source's data into the manager. Subclasses end a successful load with
        /// base.LoadData.
        /// </summary>
        protected virtual void LoadData(DataEncapsulator source)
        {
            NotifyLoaded();
        }

        /// <summary>
        /// Loads the data of the first source again now.
        /// </summary>
        public void ForceReloadData()
        {
            DataEncapsulator source = Source;
            if (source == null)
            {
                Initialize();
                return;
            }
            CheckValidData(source);
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Checks every source again on this thread. New data is loaded as the sources report it.
        /// </summary>
        public virtual bool Refresh(bool silentMode)
        {
            bool dataChanged = false;
            return RefreshSources(silentMode, ref dataChanged);
        }

        private bool RefreshSources(bool silentMode, ref bool dataChanged)
        {
            if (disposed) return false;
            RefreshSemaphore.WaitOne();
            try
            {
                List<DataEncapsulator> current = Sources;
                if (current == null || current.Count == 0) return false;
                bool result = true;
                foreach (DataEncapsulator source in current)
                {
                    bool changed = false;
                    if (!source.Refresh(silentMode, ref changed)) result = false;
                    dataChanged |= changed;
                }
                return result;
            }
            finally
            {
                RefreshSemaphore.Release();
            }
        }

        protected class RefreshQueueItem
        {
            public object sender;
            public bool silentMode;
            public RefreshCompletedEventHandler callback;
        }

        private Queue<RefreshQueueItem> refreshQueue = new Queue<RefreshQueueItem>();
        private object refreshQueueLock = new object();

        /// <summary>
        /// Queues a request; true when it is the only one, so the caller starts it.
        /// </summary>
        protected bool EnQueueRefresh(RefreshQueueItem item)
        {
            lock (refreshQueueLock)
            {
                refreshQueue.Enqueue(item);
                return refreshQueue.Count == 1;
            }
        }

        protected RefreshQueueItem PeekRefreshRequest()
        {
            lock (refreshQueueLock)
            {
                return refreshQueue.Count > 0 ? refreshQueue.Peek() : null;
            }
        }

        /// <summary>
        /// Removes the finished request; startAgain tells whether another one waits.
        /// </summary>
        protected RefreshQueueItem DeQueueRefresh(out bool startAgain)
        {
            lock (refreshQueueLock)
            {
                RefreshQueueItem item = refreshQueue.Count > 0 ? refreshQueue.Dequeue() : null;
                startAgain = refreshQueue.Count > 0;
                return item;
            }
        }

        /// <summary>
        /// Refreshes on a worker thread; callback and RefreshCompletedEvent report the result and
        /// whether new data arrived.
        /// </summary>
        public virtual void RefreshAsync(object sender, bool silentMode, RefreshCompletedEventHandler callback)
        {
            if (disposed) return;
            RefreshQueueItem item = new RefreshQueueItem();
            item.sender = sender;
            item.silentMode = silentMode;
            item.callback = callback;
            if (EnQueueRefresh(item))
                ThreadPool.QueueUserWorkItem(new WaitCallback(RefreshWorker));
        }

        private void RefreshWorker(object state)
        {
            RefreshQueueItem item = PeekRefreshRequest();
            if (item == null) return;
            bool dataChanged = false;
            bool result = false;
            try
            {
                result = RefreshSources(item.silentMode, ref dataChanged);
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            bool startAgain;
            DeQueueRefresh(out startAgain);
            try
            {
                if (!disposed)
                {
                    if (item.callback != null)
                        item.callback(this, result, dataChanged);
                    if (RefreshCompletedEvent != null)
                        RefreshCompletedEvent(this, result, dataChanged);
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            if (startAgain)
                ThreadPool.QueueUserWorkItem(new WaitCallback(RefreshWorker));
        }
        #endregion

        #region Cleanup
        /// <summary>
        /// Releases the sources and leaves the registry. Subclasses release their own parts and
        /// then call base.Cleanup.
        /// </summary>
        protected virtual void Cleanup()
        {
            List<DataEncapsulator> current = Sources;
            if (current != null)
            {
                foreach (DataEncapsulator source in current)
                {
                    RemoveDataEncapsulator(source);
                }
            }
            lock (sourcesLock)
            {
                sources = null;
            }
            disposed = true;
            currentValidity = false;
            RemoveDataManager(this);
        }

        public void Dispose()
        {
            if (disposed) return;
            Cleanup();
        }
        #endregion
    }
}
