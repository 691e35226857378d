using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// An implementation of DataEncapsulator that will watch for URI changes and will buffer file content
    /// </summary>
    public class DataEncapsulatorFile : DataEncapsulator
    {
        /// <summary>
        /// Our list of instances that we've got going
        /// </summary>
        protected static List<DataEncapsulatorFile> FileDataEncapsulators = new List<DataEncapsulatorFile>();

        /// <summary>
        /// A file watcher for this entity
        /// </summary>
        protected FileSystemWatcher FileWatch;
        /// <summary>
        /// Debounces Changed events. FileChanged only enables it and the Elapsed handler stops it,
        /// so a burst of writes arriving while it runs produces a single DataChanged.
        /// </summary>
        protected System.Timers.Timer FileChangedTimer;

        /// <summary>
        /// Our data file name
        /// </summary>
        protected string FileName;
        protected override double UnavailableTimerLength
        {
            get
            {
                return Properties.Settings.Default.FileUnavailableUpdateTime;  
            }
        }

        private static object CreatorLock = new object();
        /// <summary>
        /// Creates an instance of this object, queries the controller for a matching data entity, and returns it
        /// </summary>
        /// <param name="filename">The URI name of the file path with the associated data</param>
        /// <returns></returns>
        public static DataEncapsulatorFile Creator(string filename)
        {
            DataEncapsulatorFile ret = null;
            // Keeps one shared instance per file name. The match is an exact string compare, so
            // two spellings of the same path get separate instances and watchers.
            lock (CreatorLock)
            {
                foreach (DataEncapsulatorFile entry in FileDataEncapsulators)
                {
                    if (entry.FileName == filename)
                    {
                        // Each extra holder is counted so that Cleanup tears down only when the
                        // last one releases it.
                        entry.IncrementInstanceCounter();
                        return entry;
                    }
                }

                ret = new DataEncapsulatorFile(filename);
                FileDataEncapsulators.Add(ret);
            }
            return ret;

        }

        protected DataEncapsulatorFile()
        {

        }

        /// <summary>
        /// Protected so callers go through Creator and share an instance.
        /// </summary>
        protected DataEncapsulatorFile(string fileName)
        {
            this.FileName = fileName;
        }

        /// <summary>
        /// Returns the base file path that was used to construct this object
        /// </summary>
        /// <returns></returns>
        public virtual string GetFileName()
        {
            return this.FileName;
        }

        /// <summary>
        /// Returns the uri from which this object derives its data
        /// </summary>
        /// <returns></returns>
        public virtual string GetURIName()
        {
            return this.FileName;
        }

        /// <summary>
        /// Initializes its content into a buffer and sets up any watchers that might be necessary
        /// </summary>
        protected override void InitializeWorker(object param)
        {
            WatchFile();
            InitializeCompleted();
        }

        /// <summary>
        /// Set up file watcher based on FileName
        /// </summary>
        protected virtual void WatchFile()
        {
            bool firstInit = false;
            // Captured before Availability is overwritten below, so the first call raises
            // DataChanged even when the file is missing.
            if (Availability == DataAvailabilityStates.UNINITIALIZED)
            {
                firstInit = true;
            }
            
            try
            {
                if (File.Exists(this.FileName))
                {
                    this.Availability = DataAvailabilityStates.AVAILABLE;
                }
                else
                {
                    this.Availability = DataAvailabilityStates.UNAVAILABLE;
                }

                // The timer and watcher are built once. Later calls only re-check whether the file
                // exists.
                if (FileChangedTimer == null)
                {
                    this.FileChangedTimer = new System.Timers.Timer();
                    this.FileChangedTimer.Interval = Properties.Settings.Default.FileUpdateTime;
                    this.FileChangedTimer.Elapsed += new System.Timers.ElapsedEventHandler(FileChangedTimer_Elapsed);
                }

                if (FileWatch == null)
                {
                    string name = IOServices.GetFileName(this.FileName);
                    string path = Path.GetDirectoryName(this.FileName);

                    // Without the directory no watcher is created, and this instance sees no file
                    // events until WatchFile runs again.
                    if (Directory.Exists(path))
                    {
                        this.FileWatch = new FileSystemWatcher(path, name);
                        this.FileWatch.Changed += OnFileEvent;
                        this.FileWatch.Renamed += OnFileEvent;
                        this.FileWatch.Deleted += OnFileEvent;
                        this.FileWatch.Created += OnFileEvent;
                        // FileName is included so that Created, Deleted and Renamed are raised as
                        // well as writes.
                        this.FileWatch.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.CreationTime;

                        this.FileWatch.EnableRaisingEvents = true;

                    }
                    else
                    {
                        FileWatch = null;
                        Availability = DataAvailabilityStates.UNAVAILABLE;
                    }

                }
            }
            catch (ArgumentException e)
            {
                Logging.Log(e);
                this.Availability = DataAvailabilityStates.UNAVAILABLE;
            }
            catch (Exception ex)
            {
                // Dropping the timer and watcher lets a later WatchFile call build them again.
                Logging.Log(ex);
                this.FileChangedTimer = null;
                this.FileWatch = null;
                this.Availability = DataAvailabilityStates.UNAVAILABLE;
            }

            DataAvailabilityStatus();

            // Consumers are told of the data only when it exists, except on first initialization.
            if (this.Availability == DataAvailabilityStates.AVAILABLE || firstInit)
            {
                this.DataChanged();
            }
        }

        /// <summary>
        /// Always reports success without reading the file. Changes arrive through the watcher
        /// events instead.
        /// </summary>
        protected override bool CheckData(bool silentMode, ref bool dataChanged)
        {
            return true;
        }

        /// <summary>
        /// Our event handler
        /// </summary>
        protected virtual void OnFileEvent(object sender, FileSystemEventArgs e)
        {

            // FileSystemWatcher raises these on thread pool threads, not the UI thread.
            switch (e.ChangeType)
            {
                case WatcherChangeTypes.Created:
                    FileCreated();
                    break;
                case WatcherChangeTypes.Changed:
                    FileChanged();
                    break;
                case WatcherChangeTypes.Deleted:
                    FileDeleted();
                    break;
                case WatcherChangeTypes.Renamed:
                    // FileName stays on the watched path; a rename onto it or away from it is
                    // treated as that path being created or deleted.
                    if (File.Exists(this.FileName))
                    {
                        FileCreated();
                    }
                    else
                    {
                        FileDeleted();
                    }
                    break;
                case WatcherChangeTypes.Created|WatcherChangeTypes.Deleted:
                    break;
            }
        }

        protected virtual void FileChangedTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopped before notifying so the timer fires once per burst.
            FileChangedTimer.Stop();
            DataChanged();
        }

        /// <summary>
        /// A callback function to be trigger when cleanup is necessary
        /// </summary>
        public override void Cleanup()
        {
            // Only the last holder detaches and disposes. Other holders fall through to the base
            // cleanup.
            if (this.InstanceCount == 1)
            {
                // end references...

                FileDataEncapsulators.Remove(this);

                if (FileWatch != null)
                {
                    // Handlers are detached before Dispose so no event reaches a half-cleaned
                    // instance.
                    this.FileWatch.Changed -= OnFileEvent;
                    this.FileWatch.Renamed -= OnFileEvent;
                    this.FileWatch.Deleted -= OnFileEvent;
                    this.FileWatch.Created -= OnFileEvent;
                    this.FileWatch.Dispose();
                }
                this.FileWatch = null;

                if (FileChangedTimer != null)
                {
                    this.FileChangedTimer.Elapsed -= FileChangedTimer_Elapsed;
                    this.FileChangedTimer.Enabled = false;
                    this.FileChangedTimer.Dispose();
                }
                this.FileChangedTimer = null;
            }
            base.Cleanup();
        }

        private void FileChanged()
        {
            if (this.FileChangedTimer != null)
            {
                this.FileChangedTimer.Enabled = true;
            }
            // Stamped when the event arrives, not when the debounced DataChanged runs.
            lastSuccessfulUpdate = DateTime.Now;
        }

        private void FileMoved(string newLocation)
        {
            this.FileName = newLocation;
            this.DataMoved();
            lastSuccessfulUpdate = DateTime.Now;
        }

        private void FileCreated()
        {
            this.Availability = DataAvailabilityStates.AVAILABLE;
            DataAvailabilityStatus();
            DataChanged();
            lastSuccessfulUpdate = DateTime.Now;
        }

        private void FileDeleted()
        {
            // A file that had data keeps its last content as CACHED when deleted. Otherwise it
            // stays UNAVAILABLE.
            if (this.Availability == DataAvailabilityStates.AVAILABLE || this.Availability == DataAvailabilityStates.CACHED)
            {
                this.Availability = DataAvailabilityStates.CACHED;
            }
            else
            {
                this.Availability = DataAvailabilityStates.UNAVAILABLE;
            }
            DataAvailabilityStatus();
            lastSuccessfulUpdate = DateTime.Now;
        }
    }
}
