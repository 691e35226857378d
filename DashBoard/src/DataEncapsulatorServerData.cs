/*
 * Fetches the user's LiveProject server data into a ServerDataCache and keeps the encapsulator's
 * availability in step with the outcome. The base class's initialize and check calls, RefreshAsync
 * and the public Refresh all end in the private Refresh. It holds refreshLock while Fetch talks to
 * the server and fills the cache, then saves the cache on success. Fetch either asks for
 * everything in one call or fetches each requested kind in turn. SetResources and SetTransactions
 * compare what arrives with the cached copy to collect changed resources and new or changed
 * suggestions. Listeners hear about those lists, and DataChanged is called, only after the lock is
 * released.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using ObraRo;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// The source of a user's LiveProject server data: fetches what the server holds for the user
    /// into a ServerDataCache, all at once or by kind, keeps it on disk, and tells which
    /// suggestions are new or changed and which resources changed since the last time.
    /// </summary>
    public class DataEncapsulatorServerData : DataEncapsulator
    {
        /// <summary>
        /// Raised with the suggestions never seen before and those whose modified time or
        /// completion differs from the cached copy; at least one of the two lists is non-empty.
        /// </summary>
        public delegate void NewTransactionsReceivedEventHandler(DataEncapsulator source, List<LPSTransaction> newTransactions, List<LPSTransaction> changedTransactions);
        /// <summary>
        /// Lists resources whose revision, modified time, file location or name changed, plus ones
        /// newly added after the first load; never raised with an empty list.
        /// </summary>
        public delegate void ChangedResourcesReceivedEventHandler(DataEncapsulator source, List<LPSResource> changedResources);
        /// <summary>
        /// types echoes what RefreshAsync was asked for; dataChanged is true only when Fetch
        /// reached its end without an exception.
        /// </summary>
        public delegate void ServerDataRefreshCompletedEventHandler(DataEncapsulatorServerData source, LPSReturnStatus result, ServerDataCache.ServerDataType types, bool dataChanged);

        public event NewTransactionsReceivedEventHandler NewTransactionsReceivedEvent;
        public event ChangedResourcesReceivedEventHandler ChangedResourcesReceivedEvent;
        public event ServerDataRefreshCompletedEventHandler ServerDataRefreshCompletedEvent;

        private LPSUser user;
        private ServerDataCache serverData;
        /// <summary>
        /// Set once, in the constructor, from whether a saved cache was loaded; a failed refresh
        /// falls back to CACHED only when it is true.
        /// </summary>
        private bool cachedDataAvailable;
        /// <summary>
        /// Serializes Refresh calls from the initializer, the periodic check and RefreshAsync, so
        /// two fetches never write serverData at the same time.
        /// </summary>
        private object refreshLock = new object();

        private DataEncapsulatorServerData(LPSUser user)
        {
            this.user = user;
            // When Load finds no saved cache, an empty cache is made and Availability keeps the
            // base class's starting state.
            serverData = ServerDataCache.Load(user);
            cachedDataAvailable = serverData != null;
            if (serverData == null)
                serverData = new ServerDataCache(user);
            else
                Availability = DataAvailabilityStates.CACHED;
        }

        /// <summary>
        /// The source for user, holding the data kept on disk from the last time, if any.
        /// </summary>
        public static DataEncapsulatorServerData Creator(LPSUser user)
        {
            return new DataEncapsulatorServerData(user);
        }

        public ServerDataCache ServerData
        {
            get { return serverData; }
        }

        public bool CachedDataAvailable
        {
            get { return cachedDataAvailable; }
        }

        /// <summary>
        /// Refresh already saves after every successful fetch; this call saves the cache at any
        /// other time.
        /// </summary>
        public void SaveCache()
        {
            serverData.Save();
        }

        /// <summary>
        /// While the server cannot be reached, it is asked again this often.
        /// </summary>
        protected override double UnavailableTimerLength
        {
            get { return Properties.Settings.Default.ServerFileUnavailableUpdateTime; }
        }

        protected override void InitializeWorker(object param)
        {
            // The first load always asks for every kind and shows no error, since showUI is false;
            // InitializeCompleted is called whether or not it succeeded.
            Refresh(ServerDataCache.ServerDataType.ALL, false);
            InitializeCompleted();
        }

        protected override bool CheckData(bool silentMode, ref bool dataChanged)
        {
            // A periodic check is a full refresh, and the error is shown only outside silent mode.
            // dataChanged is left untouched; Refresh calls DataChanged itself when Fetch reports a
            // change.
            return Refresh(ServerDataCache.ServerDataType.ALL, !silentMode).Success;
        }

        /// <summary>
        /// Refreshes on a worker thread; ServerDataRefreshCompletedEvent tells the outcome.
        /// </summary>
        public void RefreshAsync(ServerDataCache.ServerDataType types, bool silentMode)
        {
            // The work and ServerDataRefreshCompletedEvent both run on a thread-pool thread, so
            // handlers touching controls must switch to the UI thread themselves.
            ThreadPool.QueueUserWorkItem(delegate
            {
                bool changed;
                LPSReturnStatus R = Refresh(types, !silentMode, out changed);
                if (ServerDataRefreshCompletedEvent != null)
                    ServerDataRefreshCompletedEvent(this, R, types, changed);
            });
        }

        /// <summary>
        /// Fetches the given kinds of data. With showUI a failure is shown to the user.
        /// </summary>
        public LPSReturnStatus Refresh(ServerDataCache.ServerDataType types, bool showUI)
        {
            bool changed;
            return Refresh(types, showUI, out changed);
        }

        /// <summary>
        /// Collects changes into fresh lists and runs Fetch under refreshLock, turning any
        /// exception from it into a failed status, so a failing fetch comes back as a status.
        /// </summary>
        private LPSReturnStatus Refresh(ServerDataCache.ServerDataType types, bool showUI, out bool changed)
        {
            LPSReturnStatus R;
            changed = false;
            List<LPSTransaction> newTransactions = new List<LPSTransaction>();
            List<LPSTransaction> changedTransactions = new List<LPSTransaction>();
            List<LPSResource> changedResources = new List<LPSResource>();
            lock (refreshLock)
            {
                try
                {
                    R = Fetch(types, newTransactions, changedTransactions, changedResources, ref changed);
                }
                catch (Exception e)
                {
                    R = new LPSReturnStatus(e);
                }
                // Success gives AVAILABLE. A failure leaves AVAILABLE alone if it was already so,
                // otherwise it becomes CACHED when a cache was loaded at start, or UNAVAILABLE.
                // For example, a failed first refresh with no saved cache gives UNAVAILABLE.
                if (R.Success)
                {
                    Availability = DataAvailabilityStates.AVAILABLE;
                    lastSuccessfulUpdate = DateTime.Now;
                    serverData.Save();
                }
                else if (Availability != DataAvailabilityStates.AVAILABLE)
                {
                    Availability = cachedDataAvailable ? DataAvailabilityStates.CACHED : DataAvailabilityStates.UNAVAILABLE;
                }
            }
            // Errors are shown, DataChanged is called and the events are raised after the lock is
            // released, so listeners run without holding refreshLock. The change lists are raised
            // from whatever Fetch collected, also when R is a failure.
            if (showUI)
                R.ShowErrorMessage(false, false);
            if (changed)
                DataChanged();
            if ((newTransactions.Count > 0 || changedTransactions.Count > 0) && NewTransactionsReceivedEvent != null)
                NewTransactionsReceivedEvent(this, newTransactions, changedTransactions);
            if (changedResources.Count > 0 && ChangedResourcesReceivedEvent != null)
                ChangedResourcesReceivedEvent(this, changedResources);
            return R;
        }

        /// <summary>
        /// Bitwise test that every bit of type is set in types. With types ACCOUNT | USER,
        /// Has(types, ACCOUNT) is true and Has(types, LICENSE) is false; Has(types, ALL) needs all
        /// of ALL's bits.
        /// </summary>
        private static bool Has(ServerDataCache.ServerDataType types, ServerDataCache.ServerDataType type)
        {
            return (types & type) == type;
        }

        /// <summary>
        /// In the per-kind path this returns at the first failed server call, leaving the kinds
        /// fetched before it already written into the cache; changed becomes true only when the end
        /// is reached.
        /// </summary>
        private LPSReturnStatus Fetch(ServerDataCache.ServerDataType types, List<LPSTransaction> newTransactions, List<LPSTransaction> changedTransactions, List<LPSResource> changedResources, ref bool changed)
        {
            LiveProjectServer lps = new LiveProjectServer(user);
            ServerDataCache cache = serverData;
            LPSReturnStatus R;

            // A request containing every kind takes one GetAllWithTimestamp call instead of one
            // call per kind.
            if (Has(types, ServerDataCache.ServerDataType.ALL))
            {
                DateTime timestamp = DateTime.MinValue;
                ReturnStatus accountR = null, licenseR = null, licensesR, usersR = null, rootUsersR = null, participantsR = null, resourcesR = null, transactionsR = null;
                ServerAccount account = null;
                ServerLicense license = null;
                ACCOUNT_TYPES type = ACCOUNT_TYPES.STANDARD;
                ServerLicense[] licenses;
                ServerUser[] users = null, rootUsers = null;
                ServerParticipant[] participants = null;
                ServerResource[] resources = null;
                ServerTransaction[] transactions = null;
                R = lps.Invoke(delegate(LiveProjectServiceWseProxy ws)
                {
                    // Asking from DateTime.MinValue gets the whole suggestion list; the server's
                    // timestamp comes back through the ref and is stored for later partial
                    // fetches.
                    return ws.GetAllWithTimestamp(true, true, DateTime.MinValue, ref timestamp, out accountR, out account, out licenseR, out license, out type,
                        out licensesR, out licenses, out usersR, out users, out rootUsersR, out rootUsers, out participantsR, out participants,
                        out resourcesR, out resources, out transactionsR, out transactions);
                });
                // Only a failure of the call itself aborts here; each part carries its own status
                // below.
                if (!R.Success)
                    return R;
                // A part whose own status is not SUCCESS leaves that part of the cache as it was.
                // The licence is the exception: it is then cleared to null while the account type
                // is still stored.
                if (Ok(accountR)) SetAccount(account);
                SetLicense(Ok(licenseR) ? license : null, type);
                if (Ok(usersR)) cache.Users = ToUsers(users);
                if (Ok(rootUsersR)) cache.Roots = ToUsers(rootUsers);
                if (Ok(participantsR)) cache.Participants = ToParticipants(participants);
                if (Ok(resourcesR)) SetResources(resources, changedResources);
                if (Ok(transactionsR)) SetTransactions(transactions, true, timestamp, newTransactions, changedTransactions);
                changed = true;
                return R;
            }

            // Each requested kind is fetched in this fixed order, one call each; R keeps the
            // status of the last call that set it.
            R = new LPSReturnStatus();
            if (Has(types, ServerDataCache.ServerDataType.ACCOUNT))
            {
                ServerAccount account = null;
                R = lps.Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetAccount(out account); });
                if (!R.Success) return R;
                SetAccount(account);
            }
            if (Has(types, ServerDataCache.ServerDataType.LICENSE))
            {
                ServerLicense license = null;
                ACCOUNT_TYPES type = ACCOUNT_TYPES.STANDARD;
                LPSReturnStatus licenseR = lps.Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetLicenseAndType(out license, out type); });
                // Only general and login errors abort. Any other failure stores no licence but
                // still stores the returned account type, and the licence status is not carried
                // into R.
                if (licenseR.data.status == STATUS_TYPES.GENERAL_ERROR || licenseR.data.status == STATUS_TYPES.LOGIN_ERROR) return licenseR;
                SetLicense(licenseR.Success ? license : null, type);
            }
            if (Has(types, ServerDataCache.ServerDataType.USER))
            {
                ServerUser[] users = null;
                R = lps.Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetUsers(out users); });
                if (!R.Success) return R;
                cache.Users = ToUsers(users);
            }
            if (Has(types, ServerDataCache.ServerDataType.ROOTS))
            {
                ServerUser[] roots = null;
                R = lps.Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetRootUsers(out roots); });
                if (!R.Success) return R;
                cache.Roots = ToUsers(roots);
            }
            if (Has(types, ServerDataCache.ServerDataType.PARTICIPANT))
            {
                ServerParticipant[] participants = null;
                R = lps.Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetParticipants(out participants); });
                if (!R.Success) return R;
                cache.Participants = ToParticipants(participants);
            }
            if (Has(types, ServerDataCache.ServerDataType.RESOURCE))
            {
                ServerResource[] resources = null;
                R = lps.Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetResources(out resources); });
                if (!R.Success) return R;
                SetResources(resources, changedResources);
            }
            if (Has(types, ServerDataCache.ServerDataType.TRANSACTION))
            {
                // timestamp is overwritten by the server through ref, so since keeps the cached
                // value to send and to pick the merge. A cache that never received suggestions
                // holds DateTime.MinValue and gets a full replace.
                DateTime timestamp = cache.TransactionTimestamp;
                DateTime since = cache.TransactionTimestamp;
                ServerTransaction[] transactions = null;
                R = lps.Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetCompletedTransactionsSinceWithTimestamp(true, true, since, ref timestamp, out transactions); });
                if (!R.Success) return R;
                SetTransactions(transactions, since == DateTime.MinValue, timestamp, newTransactions, changedTransactions);
            }
            changed = true;
            return R;
        }

        /// <summary>
        /// A missing status counts as failure.
        /// </summary>
        private static bool Ok(ReturnStatus r)
        {
            return r != null && r.status == STATUS_TYPES.SUCCESS;
        }

        private void SetAccount(ServerAccount account)
        {
            // The cache holds an LPSAccount wrapper, or null when the server sent no account.
            serverData.Account = account == null ? null : new LPSAccount(account);
        }

        /// <summary>
        /// An account without a licence has none in the cache; the licence checks read it.
        /// </summary>
        private void SetLicense(ServerLicense license, ACCOUNT_TYPES type)
        {
            serverData.License = license;
            serverData.AccountType = type;
        }

        private static List<LPSUser> ToUsers(ServerUser[] users)
        {
            List<LPSUser> list = new List<LPSUser>();
            // A null array from the server gives an empty list rather than null.
            if (users != null)
                foreach (ServerUser u in users) list.Add(new LPSUser(u));
            return list;
        }

        private static List<LPSParticipant> ToParticipants(ServerParticipant[] participants)
        {
            List<LPSParticipant> list = new List<LPSParticipant>();
            if (participants != null)
                foreach (ServerParticipant p in participants) list.Add(new LPSParticipant(p));
            return list;
        }

        /// <summary>
        /// Keeps the LPSResource objects of resources already known (viewers hold them) and
        /// reports those whose file or place changed, and new ones (not at the first load).
        /// </summary>
        private void SetResources(ServerResource[] resources, List<LPSResource> changedResources)
        {
            List<LPSResource> list = new List<LPSResource>();
            // Resources missing from this answer are dropped from the cache without being
            // reported.
            foreach (ServerResource data in resources ?? new ServerResource[0])
            {
                LPSResource known = serverData.GetResource(data.resource_id);
                if (known == null)
                {
                    known = new LPSResource(data);
                    // An empty cache means the first load, when nothing is reported; after that,
                    // every unknown id is reported as new.
                    if (serverData.Resources.Count > 0)
                        changedResources.Add(known);
                }
                else
                {
                    ServerResource old = known.resource_data;
                    if (old.revision != data.revision || old.modified != data.modified || old.file_location != data.file_location || old.resource_name != data.resource_name)
                        changedResources.Add(known);
                    // The known object is updated in place, so holders of it see the new data. For
                    // example, a revision going from 3 to 4 is reported, and the same LPSResource
                    // now carries revision 4.
                    known.resource_data = data;
                }
                list.Add(known);
            }
            serverData.Resources = list;
        }

        /// <summary>
        /// A full answer replaces the suggestions; a partial one (changes since the timestamp) is
        /// merged into them. New and changed ones are listed for the listeners.
        /// </summary>
        private void SetTransactions(ServerTransaction[] transactions, bool full, DateTime timestamp, List<LPSTransaction> newTransactions, List<LPSTransaction> changedTransactions)
        {
            // old is the cached list or empty. A full answer starts from nothing, so suggestions
            // absent from it are dropped; a partial one starts from a copy, so they stay.
            List<LPSTransaction> old = serverData.Transactions ?? new List<LPSTransaction>();
            List<LPSTransaction> list = full ? new List<LPSTransaction>() : new List<LPSTransaction>(old);
            foreach (ServerTransaction data in transactions ?? new ServerTransaction[0])
            {
                LPSTransaction received = new LPSTransaction(data);
                LPSTransaction known = old.Find(delegate(LPSTransaction t) { return t.transaction_data.transaction_id == data.transaction_id; });
                // Compared with the cached copy, not with earlier items of this answer, so an
                // unknown id sent twice is listed as new twice; the received object always
                // replaces the known one.
                if (known == null)
                    newTransactions.Add(received);
                else if (known.GetModifiedTime() != received.GetModifiedTime() || known.IsCompleted != received.IsCompleted)
                    changedTransactions.Add(received);
                list.RemoveAll(delegate(LPSTransaction t) { return t.transaction_data.transaction_id == data.transaction_id; });
                list.Add(received);
            }
            serverData.Transactions = list;
            // Stored with the list so the next partial fetch asks only for changes after this
            // answer.
            serverData.TransactionTimestamp = timestamp;
        }
    }
}
