/*
 * Keeps one user's cached server data in step with the server and sends transactions that were
 * recorded while offline. It gets a DataEncapsulatorServerData through CreateEncapsulator and
 * relays that encapsulator's new-transaction, changed-resource and refresh-completed events to its
 * own subscribers. After each relay, after initialization and after a network reconnection, it
 * tries to send queued offline transactions, and queues a transaction refresh whenever any were
 * accepted. Asynchronous refreshes go through the base class queue. The head request is fanned out
 * to every source and completions are counted; the last completion dequeues the request, runs its
 * callback and starts the next queued one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;
using MelnoTia.LiveProject.UI;

using ObraRo;
using DashBoard;

namespace DashBoard
{
    public class DataManagerServerData : DataManagerBase
    {
        private DataEncapsulatorServerData encapsulator;
        private LPSUser user;
        private object offlineTransactionsLock = new object();

        public delegate void NewTransactionsReceivedEventHandler(DataEncapsulator source, List<LPSTransaction> newTransactions, List<LPSTransaction> changedTransactions);
        public delegate void ChangedResourcesReceivedEventHandler(DataEncapsulator source, List<LPSResource> changedResources);
        public delegate void ServerDataRefreshCompletedEventHandler(DataManagerServerData sender, LPSReturnStatus result, ServerDataCache.ServerDataType types);

        /// <summary>
        /// Queue entry holding the data types to refresh and an optional callback for this
        /// particular request; the callback runs before the public completion event.
        /// </summary>
        protected class ServerDataRefreshQueueItem : DataManagerBase.RefreshQueueItem
        {
            public ServerDataCache.ServerDataType types;
            public ServerDataRefreshCompletedEventHandler serverDataCallback;
        }

        public DataManagerServerData(LPSUser user)
        {
            this.user = user;
            // The monitor started here and the connection handler subscribed here are both undone
            // in Cleanup.
            NetworkMonitorServices.StartNetworkMonitor();
            NetworkMonitorServices.NetworkConnectionMade += new NetworkMonitorServices.NetworkEventDeleg(NetworkMonitorServices_NetworkConnectionMade);
            AddDataManager(this);
        }        

        private void NetworkMonitorServices_NetworkConnectionMade()
        {
            // On reconnection, queued offline transactions go out first; then a silent refresh of
            // all data types is queued.
            SendOfflineTransactions();
            RefreshAsync(this, ServerDataCache.ServerDataType.ALL, true, null);
        }

        private event NewTransactionsReceivedEventHandler onNewTransactionsReceived;
        public event NewTransactionsReceivedEventHandler NewTransactionsReceivedEvent
        {
            // Synchronized accessors lock on the instance, so subscribing and unsubscribing from
            // several threads cannot lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onNewTransactionsReceived += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onNewTransactionsReceived -= value; }
        }
        private void NewTransactionsReceived(DataEncapsulator source, List<LPSTransaction> newTransactions, List<LPSTransaction> changedTransactions)
        {
            if (Disposed) return;
            if (onNewTransactionsReceived != null)
                onNewTransactionsReceived(source, newTransactions, changedTransactions);
            // SendOfflineTransactions returns true only when at least one queued transaction was
            // accepted. Every accepted item leaves the queue, so the follow-up refreshes this
            // triggers stop once nothing more is sent.
            if (SendOfflineTransactions())
                RefreshAsync(this, ServerDataCache.ServerDataType.TRANSACTION, true, null);
        }

        private event ChangedResourcesReceivedEventHandler onChangedResourcesReceived;
        public event ChangedResourcesReceivedEventHandler ChangedResourcesReceivedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onChangedResourcesReceived += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onChangedResourcesReceived -= value; }
        }
        private void ChangedResourcesReceived(DataEncapsulator source, List<LPSResource> changedResources)
        {
            if (Disposed) return;
            if (onChangedResourcesReceived != null)
                onChangedResourcesReceived(source, changedResources);
            if (SendOfflineTransactions())
                RefreshAsync(this, ServerDataCache.ServerDataType.TRANSACTION, true, null);
        }

        private event ServerDataRefreshCompletedEventHandler onServerDataRefreshCompleted;
        public event ServerDataRefreshCompletedEventHandler ServerDataRefreshCompletedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onServerDataRefreshCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onServerDataRefreshCompleted -= value; }
        }

        protected override void Cleanup()
        {
            NetworkMonitorServices.StopNetworkMonitor();
            // Removing a newly built delegate works because delegate equality compares target and
            // method, so this detaches the handler added in the constructor.
            NetworkMonitorServices.NetworkConnectionMade -= new NetworkMonitorServices.NetworkEventDeleg(NetworkMonitorServices_NetworkConnectionMade);
            if (encapsulator != null)
            {
                encapsulator.NewTransactionsReceivedEvent -= new DataEncapsulatorServerData.NewTransactionsReceivedEventHandler(NewTransactionsReceived);
                encapsulator.ChangedResourcesReceivedEvent -= new DataEncapsulatorServerData.ChangedResourcesReceivedEventHandler(ChangedResourcesReceived);
                encapsulator.ServerDataRefreshCompletedEvent -= new DataEncapsulatorServerData.ServerDataRefreshCompletedEventHandler(ServerDataEncapsulatorRefreshCompletedEvent);
            }
            base.Cleanup();
        }

        public ServerDataCache Cache
        {
            get
            {
                // Null until CreateEncapsulator has assigned the encapsulator.
                if (encapsulator != null)
                    return encapsulator.ServerData;
                else
                    return null;
            }
        }

        public bool CachedDataAvailable
        {
            get { return (encapsulator != null) && encapsulator.CachedDataAvailable; }
        }

        public void SaveCache()
        {
            if (encapsulator != null)
                encapsulator.SaveCache();
        }

        protected override DataEncapsulator CreateEncapsulator()
        {
            if (Disposed) return null;
            // The three handlers attached to this encapsulator are the ones Cleanup detaches.
            encapsulator = DataEncapsulatorServerData.Creator(user);
            encapsulator.NewTransactionsReceivedEvent += new DataEncapsulatorServerData.NewTransactionsReceivedEventHandler(NewTransactionsReceived);
            encapsulator.ChangedResourcesReceivedEvent += new DataEncapsulatorServerData.ChangedResourcesReceivedEventHandler(ChangedResourcesReceived);
            encapsulator.ServerDataRefreshCompletedEvent += new DataEncapsulatorServerData.ServerDataRefreshCompletedEventHandler(ServerDataEncapsulatorRefreshCompletedEvent);

            return encapsulator;
        }

        public override bool InitializeWithCachedData()
        {
            if (Disposed) return false;
            DataEncapsulatorServerData localEncapsulator = (DataEncapsulatorServerData)Initialize_GetEncapsulator();
            // Cached data is used only when there is a valid license, a cache is present, a user
            // is set and the cache accepts this user's login. In any other case the manager
            // initializes synchronously and returns false.
            if (LicenseController.GetLicenseStatus()
                && localEncapsulator.CachedDataAvailable
                && user != null && Cache.CanLogin(user))
            {
                ServerDataCache cache = localEncapsulator.ServerData;

                // The FirstTransactionReceived setting is set once any cached transaction is both
                // accepted and managed by the current user; after that this check is skipped.
                if (!Properties.Settings.Default.FirstTransactionReceived && cache != null && cache.Transactions != null)
                {
                    if (cache.Transactions.Exists(new Predicate<LPSTransaction>(delegate(LPSTransaction T) 
                        { return T.IsCurrentUserManager && T.IsAccepted; }))) 
                    {
                        Properties.Settings.Default.FirstTransactionReceived = true;
                    }
                }

                Logging.Log("Cached data used for Server Data");
                InitializeAsync(localEncapsulator);
                // If InitializeDone is still false after InitializeAsync, the completion handler
                // is called directly, so subscribers are notified from the cached data at once.
                if (!InitializeDone)
                    encapsulator_InitializeCompleted(localEncapsulator);
                return true;
            }
            Initialize(localEncapsulator);
            return false;
        }

        protected override void encapsulator_InitializeCompleted(DataEncapsulator source)
        {
            base.encapsulator_InitializeCompleted(source);
            // Subscribers get a synthesized success status for all data types, because
            // initialization carries no server status of its own.
            if (onServerDataRefreshCompleted != null)
            {
                LPSReturnStatus result = new LPSReturnStatus();
                result.data.status = net.liveprojectserver.STATUS_TYPES.SUCCESS;
                onServerDataRefreshCompleted(this, result, ServerDataCache.ServerDataType.ALL);
            }
            if (SendOfflineTransactions())
                RefreshAsync(this, ServerDataCache.ServerDataType.TRANSACTION, true, null);
        }

        protected override void LoadData(DataEncapsulator source)
        {
            if (Disposed) return;
        }

        public LPSReturnStatus Refresh(ServerDataCache.ServerDataType types, bool showUI)
        {
            if (Disposed) return null;
            // When present, the semaphore keeps this refresh from overlapping other holders of it;
            // it is released after all sources have finished.
            if (RefreshSemaphore != null)
                RefreshSemaphore.WaitOne();
            LPSReturnStatus finalResults = new LPSReturnStatus();
            finalResults.data.status = net.liveprojectserver.STATUS_TYPES.SUCCESS;
            if (Sources != null)
            {
                foreach (DataEncapsulator source in Sources)
                {
                    DataEncapsulatorServerData serverDataEncapsulator = (DataEncapsulatorServerData)source;

                    LPSReturnStatus result = serverDataEncapsulator.Refresh(types, showUI);
                    // The last non-success status wins. With three sources where only the second
                    // fails, the second's status is returned; with no sources, success is
                    // returned.
                    if (result.data.status != net.liveprojectserver.STATUS_TYPES.SUCCESS)
                        finalResults = result;
                }
            }
            if (RefreshSemaphore != null)
                RefreshSemaphore.Release();
            return finalResults;
        }

        public void RefreshAsync(object sender, ServerDataCache.ServerDataType types, bool silentMode, ServerDataRefreshCompletedEventHandler callback)
        {
            if (Disposed) return;
            ServerDataRefreshQueueItem queueItem = new ServerDataRefreshQueueItem();
            queueItem.sender = sender;
            queueItem.types = types;
            queueItem.silentMode = silentMode;
            queueItem.serverDataCallback = callback;

            // When EnQueueRefresh returns false, the item stays queued and is started later
            // through startAgain in SendRefreshCompletedEvent.
            if (EnQueueRefresh(queueItem))
                PerformRefreshAsync();
        }

        private int refreshCount;
        private LPSReturnStatus refreshResult;
        private void PerformRefreshAsync()
        {
            // With no sources there is nothing to wait for, so the head request completes at once
            // with a fresh LPSReturnStatus whose status is left at its default.
            if ((Sources == null) || (Sources.Count == 0))
            {
                SendRefreshCompletedEvent(new LPSReturnStatus(), ((ServerDataRefreshQueueItem)PeekRefreshRequest()).types);
                return;
            }
            // The head is only peeked, not removed. It stays queued until
            // SendRefreshCompletedEvent dequeues it, which holds later requests back.
            ServerDataRefreshQueueItem queueItem = (ServerDataRefreshQueueItem)PeekRefreshRequest();
            // refreshCount and refreshResult are per-request state shared by all sources, and they
            // are reset here for each request.
            refreshCount = 0;
            refreshResult = new LPSReturnStatus();
            refreshResult.data.status = net.liveprojectserver.STATUS_TYPES.SUCCESS;
                       
            foreach (DataEncapsulator source in Sources)
            {
                DataEncapsulatorServerData serverDataEncapsulator = (DataEncapsulatorServerData)source;
                serverDataEncapsulator.RefreshAsync(queueItem.types, queueItem.silentMode);
            }
        }

        private void ServerDataEncapsulatorRefreshCompletedEvent(DataEncapsulatorServerData source, LPSReturnStatus result, ServerDataCache.ServerDataType types, bool dataChanged)
        {
            if (Disposed) return;
            // Counts completions of the current request. With two sources, a SUCCESS from the
            // first makes the count 1 and nothing is sent. A failure from the second makes the
            // count 2, stores that failure and completes the request.
            refreshCount++;
            if ((refreshResult == null) || (result.data.status != net.liveprojectserver.STATUS_TYPES.SUCCESS))
                refreshResult = result;

            if ((Sources == null) || (Sources.Count == 0) || (refreshCount >= Sources.Count))
            {
                SendRefreshCompletedEvent(refreshResult, types);
            }            
        }

        protected void SendRefreshCompletedEvent(LPSReturnStatus result, ServerDataCache.ServerDataType types)
        {
            if (Disposed) return;
            bool startAgain;
            // Removes the finished request. startAgain says whether another request is waiting; if
            // so, it is run after both notifications.
            ServerDataRefreshQueueItem completedRequest = (ServerDataRefreshQueueItem)DeQueueRefresh(out startAgain);
            if (completedRequest.serverDataCallback != null)
                completedRequest.serverDataCallback(this, result, types);
            if (onServerDataRefreshCompleted != null)
                onServerDataRefreshCompleted(this, result, types);
            if (startAgain)
                PerformRefreshAsync();
        }

        public void AddOfflineTransaction(LPSTransaction transaction, LPSTransactionNote note)
        {
            lock (offlineTransactionsLock)
            {
                // The note becomes the single entry of the notes array, which
                // SendOfflineTransactions reads back as notes[0].
                transaction.IsOffline = true;
                if (note != null)
                {
                    transaction.transaction_data.notes = new net.liveprojectserver.ServerTransactionNote[] { note.transaction_note_data };
                }
                Cache.OfflineTransactions.Add(transaction);
                SaveCache();
            }
        }

        private bool SendOfflineTransactions()
        {
            // The lock covers the whole send loop, so AddOfflineTransaction waits for a running
            // pass and two passes never remove items at once.
            lock (offlineTransactionsLock)
            {
                bool loginSucceeded = false;
                // Returns false, meaning nothing was sent, when there is no cache, no queue, an
                // empty queue or no network.
                if ((Cache == null) || (Cache.OfflineTransactions == null) || (Cache.OfflineTransactions.Count == 0))
                    return loginSucceeded;
                if (!NetworkInterface.GetIsNetworkAvailable())
                    return loginSucceeded;
                
                LiveProjectServer server = new LiveProjectServer(user);
                int index = 0;
                // index advances only on failure, because RemoveAt shifts later items down. For
                // [A, B, C] where B is rejected: A is removed with index still 0, B fails so index
                // becomes 1, then C is removed. That leaves [B] and returns true.
                while (index < Cache.OfflineTransactions.Count)
                {
                    LPSTransaction transaction = Cache.OfflineTransactions[index];
                    List<LPSTransactionDetails> details = new List<LPSTransactionDetails>();
                    // The stored server detail records are wrapped back into
                    // LPSTransactionDetails, and only the first stored note is resent.
                    foreach (net.liveprojectserver.ServerTransactionDetail detail in transaction.transaction_data.details)
                        details.Add(new LPSTransactionDetails(detail));
                    LPSTransactionNote note = null;
                    if (transaction.transaction_data.notes != null && transaction.transaction_data.notes.Length > 0)
                    {
                        note = new LPSTransactionNote();
                        note.transaction_note_data = transaction.transaction_data.notes[0];
                    }

                    LPSReturnStatus status = server.SendTransaction(transaction, details, note);
                    if (status.Success)
                    {
                        Cache.OfflineTransactions.RemoveAt(index);
                        loginSucceeded = true;
                    }
                    else
                        index++;
                }
                // Reached with an empty queue only when the queue was non-empty on entry and every
                // entry was accepted.
                if (Cache.OfflineTransactions.Count == 0)
                    MessageBoxPlus.Show("All offline suggestions successfully sent.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // True when at least one transaction was accepted in this pass.
                return loginSucceeded;
            }
        }
    }
}
