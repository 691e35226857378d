/*
 * Keeps one shared SharePointOrganizer per process and reads its sites again on thread-pool
 * threads. A timer queues a project-data read each period. A change in the organizer's site list
 * raises a data change at once and then queues a read of project data and assets. Reads wait on
 * one lock and run in turn; each reports through the caller's callback and then the completed
 * event, even when it fails. Cleanup stops the timer and detaches from the organizer.
 */
using System;
using System.Threading;

using SharePointLibrary;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// The contents of the user's SharePoint sites, shared by the SharePoint explorer and browser
    /// tabs. A refresh reads the sites again on a worker thread, one at a time; it runs when the
    /// sites change and every SharePointDataUpdateTime.
    /// </summary>
    public class DataManagerSharePointData : DataManagerBase
    {
        public delegate void SharePointDataRefreshStartedEventHandler(DataManagerSharePointData sender, SharePointOrganizer.SharePointDataType types);
        public delegate void SharePointDataRefreshCompletedEventHandler(DataManagerSharePointData sender, SharePointReturnStatus result, SharePointOrganizer.SharePointDataType types);

        public event SharePointDataRefreshStartedEventHandler SharePointDataRefreshStartedEvent;
        public event SharePointDataRefreshCompletedEventHandler SharePointDataRefreshCompletedEvent;

        /// <summary>
        /// Lives until disposed; Instance then builds a new one.
        /// </summary>
        private static DataManagerSharePointData instance;
        private static object instanceLock = new object();

        public SharePointOrganizer Organizer;
        private object refreshLock = new object();
        private Timer refreshTimer;
        private bool dataRead;

        public static DataManagerSharePointData Instance
        {
            get
            {
                lock (instanceLock)
                {
                    // A disposed manager is replaced and registered again with AddDataManager, so
                    // a caller after cleanup gets a live manager with its own timer and organizer
                    // subscription.
                    if (instance == null || instance.Disposed)
                    {
                        instance = new DataManagerSharePointData();
                        AddDataManager(instance);
                    }
                    return instance;
                }
            }
        }

        protected DataManagerSharePointData()
        {
            // Uses the controller's organizer when there is one, so this manager reads the same
            // sites the rest of the program holds; otherwise it keeps a private organizer.
            Organizer = DashboardController.Instance != null ? DashboardController.Instance.SharePointOrganizer : new SharePointOrganizer();
            Organizer.SitesChangedEvent += Organizer_SitesChangedEvent;
            int period = Properties.Settings.Default.SharePointDataUpdateTime;
            // The due time equals the period, so the first timed read comes one period after
            // construction, not at once. Each tick only queues a work item, so a slow read does
            // not hold the timer thread.
            refreshTimer = new Timer(delegate { RefreshAsync(this, SharePointOrganizer.SharePointDataType.ProjectData, true, null); }, null, period, period);
        }

        /// <summary>
        /// Whether the sites have been read since the program started.
        /// </summary>
        public bool IsDataRead
        {
            get { return dataRead; }
        }

        protected override DataEncapsulator CreateEncapsulator()
        {
            // The data lives in Organizer, so no encapsulator is made.
            return null;
        }

        private void Organizer_SitesChangedEvent(object sender, EventArgs e)
        {
            // Views are told of the new site list before its contents are read, so added or
            // removed sites show at once.
            OnDataChanged(null);
            RefreshAsync(this, SharePointOrganizer.SharePointDataType.ProjectData | SharePointOrganizer.SharePointDataType.SharePointAsset, true, null);
        }

        /// <summary>
        /// Reads the sites' data of the given types on a worker thread; callback and
        /// SharePointDataRefreshCompletedEvent report the result there. Unless silentMode is set a
        /// failure is shown to the user.
        /// </summary>
        public void RefreshAsync(object sender, SharePointOrganizer.SharePointDataType types, bool silentMode, SharePointDataRefreshCompletedEventHandler callback)
        {
            // Only stops new work: a read already queued before disposal still runs.
            if (Disposed)
                return;
            ThreadPool.QueueUserWorkItem(delegate { Refresh(types, silentMode, callback); });
        }

        private void Refresh(SharePointOrganizer.SharePointDataType types, bool silentMode, SharePointDataRefreshCompletedEventHandler callback)
        {
            // A timer tick and a site change that overlap wait here in turn. None is dropped, so
            // the same data can be read twice in a row.
            lock (refreshLock)
            {
                SharePointReturnStatus result;
                try
                {
                    // Raised on the worker thread inside the lock; UI handlers must marshal to
                    // their own thread.
                    if (SharePointDataRefreshStartedEvent != null)
                        SharePointDataRefreshStartedEvent(this, types);
                    result = Organizer.Refresh(types);
                    // Set whenever Organizer.Refresh returns, even with a failed status; only an
                    // exception leaves it unset.
                    dataRead = true;
                    OnDataChanged(null);
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                    // Turns the exception into a failed status, so callback and event always get a
                    // result.
                    result = new SharePointReturnStatus(false, e.Message);
                }
                result.ShowErrorMessage(silentMode, true);
                // Handler exceptions are logged and kept off the worker thread. A throwing
                // callback stops the completed event from being raised for that read.
                try
                {
                    if (callback != null)
                        callback(this, result, types);
                    if (SharePointDataRefreshCompletedEvent != null)
                        SharePointDataRefreshCompletedEvent(this, result, types);
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                }
            }
        }

        public void CancelRefresh()
        {
            // Does not take refreshLock, so it can reach a read that is running under it.
            Organizer.CancelRefresh();
        }

        protected override void Cleanup()
        {
            // The timer goes first so no new reads are queued. The handler is removed so the
            // organizer, which may be shared with the controller, no longer calls this manager.
            refreshTimer.Dispose();
            Organizer.SitesChangedEvent -= Organizer_SitesChangedEvent;
            base.Cleanup();
        }
    }
}
