/*
 * Runs server requests for the dashboard without blocking the caller. A request method shows a
 * busy status through the optional status provider, packs its arguments (in a private struct when
 * there are several) and queues a worker on the thread pool. The worker calls a LiveProjectServer
 * client and hands the outcome to a completion method. The completion method clears the status,
 * passes the result to ShowErrorMessage and raises the matching event; several of them then call
 * RefreshServerData when RefreshAfterAction is set. Resource creation repeats itself once per
 * directory level, gathering results in shared lists, and multi-resource publishing advances one
 * resource at a time through its own per-resource event. The status provider, the shared log
 * message, the cancel flags and the locks are instance state that all of these flows share.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using ObraRo;

using MelnoTia.LiveProject.UI;

using MileMex;
using MessageBoxPlus = MileMex.MessageBoxPlus;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// Completion methods and the events they raise run on the thread-pool thread that did the
    /// work, not on the thread that made the request, so subscribers receive callbacks from pool
    /// threads.
    /// </summary>
    public class DataManagerServerDataFacade
    {
        #region Local data


        /// <summary>
        /// Shared server client used by every worker that does not build its own instance;
        /// PublishFileCancel is also sent to this instance, so cancelling reaches only uploads
        /// started through it.
        /// </summary>
        private LiveProjectServer lps = new LiveProjectServer();
        /// <summary>
        /// Read only by GetTransactionNotesCompleted; every other completion method passes its
        /// result to ShowErrorMessage regardless of this flag.
        /// </summary>
        public bool ShowErrorMessageOnFailure = true;

        #endregion

        #region StatusProvider


        /// <summary>
        /// Each completion method that honours this reads it as its first step, so a subscriber
        /// that changes it inside the completed event affects only later actions, not the refresh
        /// of the current one.
        /// </summary>
        public bool RefreshAfterAction = false;


        /// <summary>
        /// Stays null until a provider is assigned; while it is null, SetStatus does nothing and
        /// GetOwner returns null, so dialogs get no owner.
        /// </summary>
        MileMex.IStatusProvider statusProvider = null;
        public MileMex.IStatusProvider StatusProvider
        {
            set
            {
                // The clearing call runs before the field is overwritten, so assigning null first
                // resets the provider that is being detached rather than doing nothing.
                if (value == null) SetStatus(null, null, false, false);

                statusProvider = value;
            }
        }

        #region SetStatus


        /// <summary>
        /// Thin guard around the provider: the first string is the main caption, the second an
        /// optional detail line such as a byte count, and the two flags switch the progress bar and
        /// wait cursor; it is called from both the requesting thread and pool threads.
        /// </summary>
        private void SetStatus(string status, string status2, 
            bool showProgressBar, bool showWaitCursor)
        {
            if (statusProvider != null)
                statusProvider.SetStatus(status, status2, showProgressBar, showWaitCursor);
        }


        #endregion


        #endregion

        #region UpdateResource


        /// <summary>
        /// Receives the same resource object that was passed to UpdateResource together with the
        /// server's result; PublishResourceConfirmation also subscribes here temporarily to chain
        /// an update into a publish.
        /// </summary>
        public delegate void UpdateResourceCompletedDeleg(LPSResource resource, LPSReturnStatus result);
        public event UpdateResourceCompletedDeleg UpdateResourceCompletedEvent;


        /// <summary>
        /// Held by UpdateResourceWorker for the whole server call and completion, so several queued
        /// updates run one after another instead of overlapping on the shared client.
        /// </summary>
        private object UpdateResourceLock = new object();        
        /// <summary>
        /// Returns false only for a null resource, without touching the status; true means the
        /// update was queued, not that it succeeded, and the outcome arrives through
        /// UpdateResourceCompletedEvent.
        /// </summary>
        public bool UpdateResource(LPSResource resource)
        {
            if(resource == null) return false;

            string caption = "Updating " + resource.resource_data.resource_name + "...";
            SetStatus(caption, null, true, true);

            WaitCallback cb = new WaitCallback(UpdateResourceWorker);
            ThreadPool.QueueUserWorkItem(cb, resource);

            return true;
        }
        private void UpdateResourceWorker(object param)
        {
            // The completion method, including event handlers and any refresh it starts, also runs
            // inside the lock, so the next queued update waits until handlers return.
            lock (UpdateResourceLock)
            {
                LPSResource resource = (LPSResource)param;
                LPSReturnStatus result = lps.UpdateResource(resource);
                UpdateResourceCompleted(resource, result);
            }
        }
        private void UpdateResourceCompleted(LPSResource resource, LPSReturnStatus result)
        {
            // Captured before the event is raised, for the reason given on the field.
            bool refresh = RefreshAfterAction;

            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (UpdateResourceCompletedEvent != null)
            {
                UpdateResourceCompletedEvent(resource, result);
            }

            if (refresh)
            {
                // Only resource data is reloaded after an update.
                RefreshServerData(ServerDataCache.ServerDataType.RESOURCE);
            }
        }


        #endregion

        #region IsEmailAvailable


        public delegate void IsEmailAvailableCompletedDeleg(LPSReturnStatus result);
        public event IsEmailAvailableCompletedDeleg IsEmailAvailableCompletedEvent;


        /// <summary>
        /// Result arrives through IsEmailAvailableCompletedEvent; unlike most requests there is no
        /// separate completion method, and the worker does the clearing and reporting itself.
        /// </summary>
        public void IsEmailAvailable(string email)
        {
            SetStatus("Checking email availability...", null, true, true);

            WaitCallback cb = new WaitCallback(IsEmailAvailableWorker);
            ThreadPool.QueueUserWorkItem(cb, email);
        }
        private void IsEmailAvailableWorker(object param)
        {
            string email = (string)param;

            LPSReturnStatus result = new LPSReturnStatus();
            result.data.status = STATUS_TYPES.SUCCESS;

           
            // The server answer replaces the pre-filled result, so whatever status
            // lps.IsEmailAvailable returns is what gets reported and raised.
            result = lps.IsEmailAvailable(email);

            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (IsEmailAvailableCompletedEvent != null)
            {
                IsEmailAvailableCompletedEvent(result);
            }
        }


        #endregion

        #region AddAccount


        /// <summary>
        /// Boxes the five strings into one object, because a WaitCallback can take only a single
        /// state argument.
        /// </summary>
        private struct AddAccountParams
        {
            public string accountName, email, password, question, answer;
        }
        public delegate void AddAccountCompletedDeleg(LPSReturnStatus result);
        public event AddAccountCompletedDeleg AddAccountCompletedEvent;


        /// <summary>
        /// The password and security answer travel unchanged inside the boxed struct to the pool
        /// thread, and the outcome is reported through AddAccountCompletedEvent.
        /// </summary>
        public void AddAccount(string accountName, string email, string password, 
            string question, string answer)
        {
            SetStatus("Creating account...", null, true, true);

            AddAccountParams aap = new AddAccountParams();
            aap.accountName = accountName;
            aap.email = email;
            aap.password = password;
            aap.question = question;
            aap.answer = answer;

            WaitCallback cb = new WaitCallback(AddAccountWorker);
            ThreadPool.QueueUserWorkItem(cb, aap);
        }

        private void AddAccountWorker(object param)
        {
            // Unboxing gives the worker its own copy of the struct; its string fields refer to the
            // same strings the caller passed.
            AddAccountParams aap = (AddAccountParams)param;
            LPSReturnStatus result = lps.AddAccount(aap.accountName, aap.email, 
                aap.password, aap.question, aap.answer);
            AddAccountCompleted(result);
        }
        private void AddAccountCompleted(LPSReturnStatus result)
        {
            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (AddAccountCompletedEvent != null)
            {
                AddAccountCompletedEvent(result);
            }
        }


        #endregion

        #region UpdateUser


        public delegate void UpdateUserCompletedDeleg(LPSReturnStatus result);
        public event UpdateUserCompletedDeleg UpdateUserCompletedEvent;


        /// <summary>
        /// The result comes back through UpdateUserCompletedEvent; the user object itself is handed
        /// to the worker and may get its user_id filled in there.
        /// </summary>
        public void UpdateUser(LPSUser user)
        {
            SetStatus("Updating user information...", null, true, true);

            WaitCallback cb = new WaitCallback(UpdateUserWorker);
            ThreadPool.QueueUserWorkItem(cb, user);
        }
        private void UpdateUserWorker(object param)
        {
            LPSUser user = (LPSUser)param;
            LPSReturnStatus result;
            // This local client is built from the user and shadows the shared lps field, so every
            // call in this worker goes through a per-user instance.
            LiveProjectServer lps = new LiveProjectServer(user);
        
            // Translate a local user without a user_id assigned from the server to one from the server first:
            if (user.user_data.user_id == 0)
            {
                // The server lookup fills a separate LPSUser built from the argument; the only
                // thing this method copies back into the caller's object is the resulting user_id.
                LPSUser userFromServer = new LPSUser(user);
                result = lps.GetUserInformation(ref userFromServer);
                // A failed lookup ends the worker before UpdateUser is called, and the lookup's
                // own result is what subscribers receive.
                if (result.data.status != STATUS_TYPES.SUCCESS)
                {
                    UpdateUserCompleted(result);
                    return;
                }
                else
                {
                    user.user_data.user_id = userFromServer.user_data.user_id;
                }
            }

            // Update the user:
            result = lps.UpdateUser(user);
            // The newsletter request is sent only after a successful update, and its return value
            // is not kept: subscribers always get the UpdateUser result.
            if (result.Success && user.user_data.newsletter)
            {
                // Send newsletter request to the server
                lps.RegisterForNewsLetter(user, string.Empty, string.Empty);
            }

            UpdateUserCompleted(result);
        }
        private void UpdateUserCompleted(LPSReturnStatus result)
        {
            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (UpdateUserCompletedEvent != null)
            {
                UpdateUserCompletedEvent(result);
            }
        }


        #endregion

        #region Activate


        public delegate void ActivationCompletedDeleg(LPSReturnStatus result, LPSSupport support);
        public event ActivationCompletedDeleg ActivationCompletedEvent;


        /// <summary>
        /// Result and the support object come back through ActivationCompletedEvent.
        /// </summary>
        public void ActivateSupportByCode(LPSSupport support)
        {
            SetStatus("Registering...", null, true, true);

            WaitCallback cb = new WaitCallback(ActivateWorker);
            ThreadPool.QueueUserWorkItem(cb, support);
        }

        private void ActivateWorker(object param)
        {
            // The server call takes the object by ref, so the support object raised with the event
            // is whatever the server call left in this variable, which may differ from the one the
            // caller passed.
            LPSSupport support = (LPSSupport)param;
            LPSReturnStatus result;

            // A fresh client is built here rather than using the shared lps field.
            LiveProjectServer lps = new LiveProjectServer();
            result = lps.ActivateSupportByCode(ref support);

            ActivateCompleted(result, support);
        }

        private void ActivateCompleted(LPSReturnStatus result, LPSSupport support)
        {
            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (ActivationCompletedEvent != null)
            {
                ActivationCompletedEvent(result, support);
            }
        }


        #endregion

        #region GetSupport


        public delegate void GetSupportCompletedDeleg(LPSReturnStatus result, LPSSupport support);
        public event GetSupportCompletedDeleg GetSupportCompletedEvent;


        /// <summary>
        /// Same ref pattern as activation: GetSupportCompletedEvent carries the support object as
        /// left by lps.GetSupportByCode.
        /// </summary>
        public void GetSupportByCode(LPSSupport support)
        {
            SetStatus("Requesting registration information...", null,  true, true);

            WaitCallback cb = new WaitCallback(GetSupportWorker);
            ThreadPool.QueueUserWorkItem(cb, support);
        }

        private void GetSupportWorker(object param)
        {
            LPSSupport support = (LPSSupport)param;
            LPSReturnStatus result;

            // Built locally, like the activation and deactivation workers.
            LiveProjectServer lps = new LiveProjectServer();
            result = lps.GetSupportByCode(ref support);
            
            GetSupportCompleted(result, support);
        }

        private void GetSupportCompleted(LPSReturnStatus result, LPSSupport support)
        {
            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (GetSupportCompletedEvent != null)
                GetSupportCompletedEvent(result, support);
        }


        #endregion

        #region Deactivate


        public delegate void DeactivationCompletedDeleg(LPSReturnStatus result, LPSSupport support);
        public event DeactivationCompletedDeleg DeactivationCompletedEvent;


        /// <summary>
        /// The outcome and the support object as left by the ref call are raised through
        /// DeactivationCompletedEvent.
        /// </summary>
        public void DeactivateSupportByCode(LPSSupport support)
        {
            SetStatus("Deactivating...", null, true, true);

            WaitCallback cb = new WaitCallback(DeactivateWorker);
            ThreadPool.QueueUserWorkItem(cb, support);
        }

        private void DeactivateWorker(object param)
        {
            LPSSupport support = (LPSSupport)param;
            LPSReturnStatus result;

            LiveProjectServer lps = new LiveProjectServer();
            result = lps.DeactivateSupportByCode(ref support);

            DeactivateCompleted(result, support);
        }

        private void DeactivateCompleted(LPSReturnStatus result, LPSSupport support)
        {
            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (DeactivationCompletedEvent != null)
            {
                DeactivationCompletedEvent(result, support);
            }
        }


        #endregion

        #region Register


        /// <summary>
        /// Packs the registration fields into one boxed object for the pool thread.
        /// </summary>
        private struct RegisterParams
        {
            public LPSUser user;
            public string company, phonenumber, title, fields, action;
            public bool newsletter;
        }
        public delegate void RegisterCompletedDeleg(LPSReturnStatus result);
        public event RegisterCompletedDeleg RegisterCompletedEvent;


        /// <summary>
        /// Register takes action before fields, but lps.Register receives fields before action;
        /// because the struct carries both by name, the order is swapped only at that call.
        /// </summary>
        public void Register(LPSUser user, string company, string phonenumber, 
            string title, string action, string fields, bool newsletter)
        {
            SetStatus("Registering...", null, true, true);

            RegisterParams rp = new RegisterParams();
            rp.user = user;
            rp.company = company;
            rp.phonenumber = phonenumber;
            rp.title = title;
            rp.fields = fields;
            rp.action = action;
            rp.newsletter = newsletter;

            WaitCallback cb = new WaitCallback(RegisterWorker);
            ThreadPool.QueueUserWorkItem(cb, rp);
        }
        private void RegisterWorker(object param)
        {
            RegisterParams rp = (RegisterParams)param;

            LPSReturnStatus result;

            // Registration goes through its own client instance, not the shared one.
            LiveProjectServer lps = new LiveProjectServer();
            result = lps.Register(rp.user, rp.company, rp.phonenumber, 
                rp.title, rp.fields, rp.action, rp.newsletter);

            RegisterCompleted(result);
        }

        private void RegisterCompleted(LPSReturnStatus result)
        {
            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (RegisterCompletedEvent != null)
            {
                RegisterCompletedEvent(result);
            }
        }


        #endregion

        #region Request eval license


        /// <summary>
        /// Like RegisterParams with an extra source string for the evaluation request.
        /// </summary>
        private struct RequestEvalLicenseParams
        {
            public LPSUser user;
            public string company, phonenumber, title, fields, action, source;
            public bool newsletter;
        }
        public delegate void RequestEvalLicenseCompletedDeleg(LPSReturnStatus result);
        public event RequestEvalLicenseCompletedDeleg RequestEvalLicenseCompletedEvent;


        /// <summary>
        /// The parameters arrive as action, source, fields, while lps.RequestEvalLicense is called
        /// with fields, action, source; the struct keeps them by name so only the final call sets
        /// the order.
        /// </summary>
        public void RequestEvalLicense(LPSUser user, string company, string phonenumber, 
            string title, string action, string source, string fields, bool newsletter)
        {
            SetStatus("Requesting evaluation license...", null, true, true);

            RequestEvalLicenseParams rp = new RequestEvalLicenseParams();
            rp.user = user;
            rp.company = company;
            rp.phonenumber = phonenumber;
            rp.title = title;
            rp.fields = fields;
            rp.action = action;
            rp.source = source;
            rp.newsletter = newsletter;

            WaitCallback cb = new WaitCallback(RequestEvalLicenseWorker);
            ThreadPool.QueueUserWorkItem(cb, rp);
        }
        private void RequestEvalLicenseWorker(object param)
        {
            RequestEvalLicenseParams rp = (RequestEvalLicenseParams)param;

            LPSReturnStatus result;

            LiveProjectServer lps = new LiveProjectServer();
            result = lps.RequestEvalLicense(rp.user, rp.company, rp.phonenumber, 
                rp.title, rp.fields, rp.action, rp.source, rp.newsletter);

            RequestEvalLicenseCompleted(result);
        }

        private void RequestEvalLicenseCompleted(LPSReturnStatus result)
        {
            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (RequestEvalLicenseCompletedEvent != null)
            {
                RequestEvalLicenseCompletedEvent(result);
            }
        }


        #endregion

        #region ChangeManager


        /// <summary>
        /// Boxes the two users and the resource; oldManager may be null inside it.
        /// </summary>
        private struct ChangeManagerParams
        {
            public LPSUser oldManager, newManager;
            public LPSResource resource;
        }
        public delegate void ChangeManagerCompletedDeleg(LPSReturnStatus result);
        public event ChangeManagerCompletedDeleg ChangeManagerCompletedEvent;


        /// <summary>
        /// Returns false without any status change when newManager or resource is null; a null
        /// oldManager is accepted and simply skips the demotion step.
        /// </summary>
        public bool ChangeManager(LPSUser oldManager, LPSUser newManager,
            LPSResource resource)
        {
            if ((newManager == null) || (resource == null))
                return false;

            string caption = "Changing manager for " + resource.resource_data.resource_name
                + "...";
            SetStatus(caption, null, true, true);

            // Every field is assigned before use, so the struct needs no constructor call.
            ChangeManagerParams cmp;
            cmp.oldManager = oldManager;
            cmp.newManager = newManager;
            cmp.resource = resource;

            WaitCallback cb = new WaitCallback(ChangeManagerWorker);
            ThreadPool.QueueUserWorkItem(cb, cmp);

            return true;
        }

        /// <summary>
        /// Promotes the new manager first and demotes the old one only if that succeeded. For
        /// example, with old manager A and new manager B where B is not yet a participant, B is
        /// assigned as a manager with WRITE; if that works A is set to non-manager, still WRITE,
        /// and A's update result is what subscribers receive.
        /// </summary>
        private void ChangeManagerWorker(object param)
        {
            ChangeManagerParams cmp = (ChangeManagerParams)param;
            LPSUser oldManager = cmp.oldManager;
            LPSUser newManager = cmp.newManager;
            LPSResource resource = cmp.resource;

            LPSReturnStatus result = new LPSReturnStatus();
            result.data.status = STATUS_TYPES.SUCCESS;

            // Update the new manager:
            LPSParticipant newManagerParticipant =
                UserAccountServer.Cache.GetParticipantInfoByUser(newManager, resource);
            // No participant record in the cache means the new manager is not yet on the resource,
            // so a participant is built from the resource and user ids and assigned on the server.
            if (newManagerParticipant == null)
            {
                newManagerParticipant = new LPSParticipant();
                newManagerParticipant.participant_data.resource_id = resource.resource_data.resource_id;
                newManagerParticipant.participant_data.user_id = newManager.user_data.user_id;
                newManagerParticipant.participant_data.is_manager = true;
                newManagerParticipant.participant_data.access_rights = ACCESS_RIGHTS.WRITE;
                result = lps.AssignParticipant(newManagerParticipant);
                if (result.data.status != STATUS_TYPES.SUCCESS)
                {
                    ChangeManagerCompleted(result);
                    return;
                }
            }
            else
            {
                // An existing participant record is modified in place and sent back as an update;
                // the cached object is changed even if the server call then fails.
                newManagerParticipant.participant_data.is_manager = true;
                newManagerParticipant.participant_data.access_rights = ACCESS_RIGHTS.WRITE;
                result = lps.UpdateParticipant(newManagerParticipant);
                if (result.data.status != STATUS_TYPES.SUCCESS)
                {
                    ChangeManagerCompleted(result);
                    return;
                }
            }

            // Update the old manager:
            if (oldManager != null)
            {
                // If the old manager has no participant record in the cache, the demotion is
                // skipped and the new manager's result stands.
                LPSParticipant oldManagerParticipant =
                    UserAccountServer.Cache.GetParticipantInfoByUser(oldManager, resource);
                if (oldManagerParticipant != null)
                {
                    oldManagerParticipant.participant_data.is_manager = false;
                    // The demoted manager keeps WRITE access; only the manager flag is cleared.
                    oldManagerParticipant.participant_data.access_rights = ACCESS_RIGHTS.WRITE;
                    // This overwrites the new manager's result, so a failed demotion is reported
                    // even though the promotion succeeded.
                    result = lps.UpdateParticipant(oldManagerParticipant);
                }
            }

            ChangeManagerCompleted(result);
        }

        private void ChangeManagerCompleted(LPSReturnStatus result)
        {
            bool refresh = RefreshAfterAction;

            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (ChangeManagerCompletedEvent != null)
            {
                ChangeManagerCompletedEvent(result);
            }

            if (refresh)
            {
                // Participant data is what changes when managers swap, so only that is reloaded.
                RefreshServerData(ServerDataCache.ServerDataType.PARTICIPANT);
            }
        }


        #endregion

        #region InviteUsers


        /// <summary>
        /// Four lists handed to the server together, each converted to an array in the same order.
        /// </summary>
        private struct InviteUsersParams
        {
            public List<string> emails;
            public List<uint> licenseTypes;
            public List<bool> writeAccess;
            public List<bool> administratorRights;
        }
        public delegate void InviteUsersCompletedDeleg(LPSReturnStatus result);
        public event InviteUsersCompletedDeleg InviteUsersCompletedEvent;


        /// <summary>
        /// Always returns true once the work is queued. The lists must be non-null, because the
        /// worker calls ToArray on each of them on the pool thread.
        /// </summary>
        public bool InviteUsers(List<string> emails, List<uint> licenseTypes, 
            List<bool> writeAccess, List<bool> administratorRights)
        {
            string caption = "Sending invitations...";
            SetStatus(caption, null, true, true);

            InviteUsersParams aup;
            aup.emails = emails;
            aup.licenseTypes = licenseTypes;
            aup.writeAccess = writeAccess;
            aup.administratorRights = administratorRights;

            WaitCallback cb = new WaitCallback(InviteUsersWorker);
            ThreadPool.QueueUserWorkItem(cb, aup);

            return true;
        }

        private void InviteUsersWorker(object param)
        {
            InviteUsersParams aup = (InviteUsersParams)param;
            List<string> emails = aup.emails;
            List<uint> licenseTypes = aup.licenseTypes;
            List<bool> writeAccess = aup.writeAccess;
            List<bool> administratorRights = aup.administratorRights;

            LPSReturnStatus result = new LPSReturnStatus();
            result.data.status = STATUS_TYPES.SUCCESS;

            // The lists are read here, on the pool thread, so they are converted in whatever state
            // they are in when the worker runs.
            result = lps.InviteUsers(emails.ToArray(), licenseTypes.ToArray(), 
                writeAccess.ToArray(), administratorRights.ToArray());

            InviteUsersCompleted(result);
        }

        private void InviteUsersCompleted(LPSReturnStatus result)
        {
            bool refresh = RefreshAfterAction;

            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (InviteUsersCompletedEvent != null)
            {
                InviteUsersCompletedEvent(result);
            }

            if (refresh)
            {
                // ServerDataType values are combined as flags, so one refresh reloads accounts,
                // users, participants and roots together, since an invitation can affect all of
                // them.
                RefreshServerData(ServerDataCache.ServerDataType.ACCOUNT | ServerDataCache.ServerDataType.USER
                    | ServerDataCache.ServerDataType.PARTICIPANT | ServerDataCache.ServerDataType.ROOTS);
            }
        }


        #endregion

        #region AddParticipants


        public delegate void AddParticipantsCompletedDeleg(LPSReturnStatus result);
        public event AddParticipantsCompletedDeleg AddParticipantsCompletedEvent;


        /// <summary>
        /// The same list object is passed to the worker and read later on the pool thread.
        /// </summary>
        public void AddParticipants(List<LPSParticipant> participants)
        {
            SetStatus("Updating participants...", null, true, true);

            WaitCallback cb = new WaitCallback(AddParticipantsWorker);
            ThreadPool.QueueUserWorkItem(cb, participants);
        }

        
        private void AddParticipantsWorker(object param)
        {
            List<LPSParticipant> participants = (List<LPSParticipant>)param;
            // The whole list goes to the server in one call and yields one combined result.
            LPSReturnStatus result = lps.AddParticipants(participants);
            AddParticipantsCompleted(result);
        }
        
        
        private void AddParticipantsCompleted(LPSReturnStatus result)
        {
            bool refresh = RefreshAfterAction;

            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (AddParticipantsCompletedEvent != null)
            {
                AddParticipantsCompletedEvent(result);
            }

            if (refresh)
            {
                RefreshServerData(ServerDataCache.ServerDataType.PARTICIPANT);
            }
        }


        #endregion

        #region RemoveParticipants


        public delegate void RemoveParticipantsCompletedDeleg(LPSReturnStatus result);
        public event RemoveParticipantsCompletedDeleg RemoveParticipantsCompletedEvent;


        /// <summary>
        /// Mirror of AddParticipants: one server call for the whole list, then a participant
        /// refresh when RefreshAfterAction is set.
        /// </summary>
        public void RemoveParticipants(List<LPSParticipant> participants)
        {
            SetStatus("Updating participants...", null, true, true);

            WaitCallback cb = new WaitCallback(RemoveParticipantsWorker);
            ThreadPool.QueueUserWorkItem(cb, participants);
        }


        private void RemoveParticipantsWorker(object param)
        {
            List<LPSParticipant> participants = (List<LPSParticipant>)param;
            LPSReturnStatus result = lps.RemoveParticipants(participants);
            RemoveParticipantsCompleted(result);
        }


        private void RemoveParticipantsCompleted(LPSReturnStatus result)
        {
            bool refresh = RefreshAfterAction;

            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (RemoveParticipantsCompletedEvent != null)
            {
                RemoveParticipantsCompletedEvent(result);
            }

            if (refresh)
            {
                RefreshServerData(ServerDataCache.ServerDataType.PARTICIPANT);
            }
        }


        #endregion

        #region CreateResources


        /// <summary>
        /// Carries one batch to AddResourcesWorker, with the progress callback and the commit log
        /// message chosen in the dialog.
        /// </summary>
        private struct AddResourcesParams
        {
            public List<LPSResource> resources;
            public LiveProjectServer.ProgressUpdate progressUpdate;
            public string logMessage;
        }
        private delegate void ResourcesCreated();
        /// <summary>
        /// Raised once after the final directory level, with the overall result of that last batch
        /// and copies of the per-resource results and resources gathered across all levels, matched
        /// by index.
        /// </summary>
        public delegate void CreateResourcesCompletedDeleg(LPSReturnStatus result,
            List<LPSReturnStatus> createdResults, List<LPSResource> createdResources);
        public event CreateResourcesCompletedDeleg CreateResourcesCompletedEvent;


        /// <summary>
        /// Finds a window to own the commit dialog: the status provider's form if the provider is a
        /// Control, the control itself if it has no form, and null otherwise.
        /// </summary>
        private Control GetOwner()
        {
            Control owner = null;
            if (statusProvider == null)
                return owner;

            if (statusProvider is Control)
            {
                Control control = (Control)statusProvider;
                owner = control.FindForm();
                if (owner == null)
                    owner = control;
            }

            return owner;
        }


        /// <summary>
        /// A group of local paths that will become children of one server resource; CreateResources
        /// builds one entry per folder level it descends into.
        /// </summary>
        public struct ChildResources
        {
            public List<string> resources;
            public LPSResource parentResource;
        }
        /// <summary>
        /// Entry point from a file list. The parent must be an existing folder-type resource: a
        /// null parent or one of type FILE shows a warning box and returns false before anything is
        /// queued.
        /// </summary>
        public bool CreateResources(List<string> files, LPSResource parentResource,
            bool recurseDirectories)
        {
            // This check runs on the calling thread and shows its message box there, before any
            // worker exists.
            if ((parentResource == null) || 
                (parentResource.resource_data.resource_type == RESOURCE_TYPES.FILE))
            {
                MessageBoxPlus.Show("No parent folder selected.", 
                    "Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            List<ChildResources> childResources = new List<ChildResources>();
            ChildResources childs;
            childs.parentResource = parentResource;
            childs.resources = files;
            childResources.Add(childs);

            return CreateResources(childResources, recurseDirectories);
        }
        /// <summary>
        /// Remembered between levels because CreateResourcesCompleted, called later from a pool
        /// thread, needs it to decide whether to descend into created folders; it is reset to false
        /// after the final round.
        /// </summary>
        bool recurseDirectories;
        private bool CreateResources(List<ChildResources> childResources,
            bool recurseDirectories)
        {
            // Each level rewrites the flag with the value it was given, and the recursive call
            // from CreateResourcesCompleted always passes the stored value through.
            this.recurseDirectories = recurseDirectories;

            List<LPSResource> resources = new List<LPSResource>();
            foreach (ChildResources child in childResources)
            {
                LPSResource parent = child.parentResource;
                foreach (string file in child.resources)
                {
                    // Paths are turned into resources in order, across all groups, so the combined
                    // list keeps group order and file order within each group.
                    LPSResource resource = CreateResourceFromFile(file, parent);
                    resources.Add(resource);
                }
            }
            return CreateResources(resources);
        }


        /// <summary>
        /// Starts a batch. Clears any earlier cancel request, asks for a commit log message, and
        /// queues the worker; it returns false if the dialog is declined and true once the batch is
        /// queued. When directories are recursed, each deeper level passes through this dialog
        /// again.
        /// </summary>
        public bool CreateResources(List<LPSResource> resources)
        {
            // Reset here, so a cancel from a previous run does not stop this one;
            // CreateResourcesCompleted reads it again before descending.
            cancelCreateResources = false;

            List<string> statuses = new List<string>();
            foreach (LPSResource resource in resources)
            {
                // One line per resource is shown in the commit dialog.
                string status = "Create resource '" + resource.resource_data.resource_name + "'.";
                statuses.Add(status);
            }

            string logMessage = string.Empty;
            // A declined dialog ends the whole operation quietly: no status is set, no worker runs
            // and no completion event is raised.
            if (!ResourceCommitDialog.GetLogMessage(GetOwner(), resources,
                statuses, false, ref logMessage))
                return false;

            SetStatus("Creating resources...", null, true, true);

            LiveProjectServer.ProgressUpdate progressUpdate = 
                new LiveProjectServer.ProgressUpdate(CreateResourcesProgressUpdate);
            
            // The worker-side cancel flag is also reset, so both flags start each batch cleared.
            cancelAddResources = false;
            AddResourcesParams arp;
            arp.resources = resources;
            arp.progressUpdate = progressUpdate;
            arp.logMessage = logMessage;
            
            WaitCallback cb = new WaitCallback(AddResourcesWorker);
            // AddResourcesWorker takes AddResourcesLock, so a second batch queued meanwhile waits
            // for the first to finish.
            ThreadPool.QueueUserWorkItem(cb, arp);

            return true;
        }


        /// <summary>
        /// Picks the type from the local file system: a path that exists as a directory becomes a
        /// WORKAREA, anything else, including a path that does not exist, becomes a FILE.
        /// </summary>
        public LPSResource CreateResourceFromFile(string path, LPSResource parentResource)
        {
            RESOURCE_TYPES type = RESOURCE_TYPES.FILE;
            if (System.IO.Directory.Exists(path))
                type = RESOURCE_TYPES.WORKAREA;

            return CreateResourceFromFile(path, parentResource, type);
        }
        /// <summary>
        /// Builds a new resource under the parent, or returns the cached existing one.
        /// parentResource must be non-null because its id is read.
        /// </summary>
        public LPSResource CreateResourceFromFile(string path, LPSResource parentResource, 
            RESOURCE_TYPES resourceType)
        {
            LPSResource resource = new LPSResource();
            resource.resource_data.resource_type = resourceType;
            resource.resource_data.original_file_location = path;
            // Only the last path segment becomes the resource name; the full path is kept in
            // original_file_location for the later upload.
            resource.resource_data.resource_name = IOServices.GetFileName(path);
            resource.resource_data.security_level = SECURITY_LEVELS.NORMAL;
            resource.resource_data.parent_resource = parentResource.resource_data.resource_id;
            resource.resource_data.is_encrypted = true;

            // When the cache already has a matching resource, that object is returned instead,
            // with its original_file_location replaced by the new path, so the later upload reads
            // from the chosen file.
            LPSResource existingResource =
                UserAccountServer.Cache.GetExistingResource(resource);
            if (existingResource != null)
            {
                existingResource.resource_data.original_file_location =
                    resource.resource_data.original_file_location;
                resource = existingResource;
            }

            return resource;
        }
        /// <summary>
        /// Lists one directory level: subdirectories first, then files. A path that is not an
        /// existing directory yields an empty list, which makes CreateResourcesCompleted skip it.
        /// </summary>
        private List<string> GetFilesAndDirectoriesFromPath(string path)
        {
            List<string> paths = new List<string>();
            if (System.IO.Directory.Exists(path))
            {
                string[] directories = System.IO.Directory.GetDirectories(path);
                string[] files = System.IO.Directory.GetFiles(path);

                paths.AddRange(directories);
                paths.AddRange(files);
            }
            return paths;
        }


        /// <summary>
        /// Set by the CreateResourcesCancel setter; it stops progress updates, prevents descending
        /// to another level and suppresses the failure summary, and it is cleared after the final
        /// round.
        /// </summary>
        bool cancelCreateResources = false;
        /// <summary>
        /// Turns upload progress into two status lines; for a.txt at 40 percent the main caption
        /// reads "Creating resource: a.txt -&gt; 40% " and the second line shows sent and total
        /// sizes formatted by GetSizeString.
        /// </summary>
        private void CreateResourcesProgressUpdate(string fileName, 
            int percentComplete, long bytesSent, long totalBytes)
        {
            // Once cancelled, updates stop, so a late progress callback does not overwrite the
            // status.
            if (cancelCreateResources)
                return;

            string const1 = "Creating resource: ";
            string const2 = " -> ";
            string caption = const1 + fileName + const2 + percentComplete + "% ";
            string caption2 = CommonFunctions.GetSizeString(bytesSent)
                + " / " + CommonFunctions.GetSizeString(totalBytes);

            SetStatus(caption, caption2, true, true);
        }
        /// <summary>
        /// Assigning any value, even false, cancels: the setter sets both cancel flags and aborts
        /// the current upload on the shared client. The getter reports only cancelCreateResources.
        /// </summary>
        public bool CreateResourcesCancel
        {
            set { 
                cancelCreateResources = true;
                cancelAddResources = true;
                lps.PublishFileCancel();
            }
            get { return cancelCreateResources; }
        }


        private object AddResourcesLock = new object();

        /// <summary>
        /// Results from every directory level accumulate here and in createdResources, appended in
        /// the same order so index i of one matches index i of the other; both are cleared after
        /// the final round.
        /// </summary>
        private List<LPSReturnStatus> createdResults = new List<LPSReturnStatus>();
        private List<LPSResource> createdResources = new List<LPSResource>();

        /// <summary>
        /// Worker-side cancel flag, checked between and after uploads and reset at the end of every
        /// batch.
        /// </summary>
        bool cancelAddResources = false;

        /// <summary>
        /// Creates all resources of a batch in one server call, then uploads files one by one,
        /// under AddResourcesLock so batches never overlap.
        /// </summary>
        private void AddResourcesWorker(object param)
        {
            lock (AddResourcesLock)
            {
                AddResourcesParams arp = (AddResourcesParams)param;
                List<LPSResource> resources = arp.resources;
                List<LPSReturnStatus> results = null;

                // The resources list is passed by ref, so after the call it may be a different
                // list; results has one entry per resource in the same order, which the loop below
                // relies on.
                LPSReturnStatus result = lps.AddResources(ref resources, out results);
                bool cancelled = false;

                // Uploads are attempted only when the batch call as a whole succeeded.
                if (result.data.status == STATUS_TYPES.SUCCESS)
                {
                    // Index i links a resource to its result; every outcome below is written back
                    // into results[i].
                    for (int i = 0; i < results.Count; i++)
                    {
                        LPSReturnStatus resultThis = results[i];
                        LPSResource resourceThis = resources[i];

                        // Publish:
                        if ((resultThis.data.status == STATUS_TYPES.SUCCESS) &&
                            (resourceThis.resource_data.resource_type == RESOURCE_TYPES.FILE))
                        {
                            // Once a cancel is seen, no further uploads start, but the loop
                            // continues so every remaining entry can be marked.
                            if ((!cancelAddResources) && (!cancelled))
                            {
                                results[i] = lps.PublishFile(resourceThis,
                                    resourceThis.resource_data.original_file_location,
                                    arp.progressUpdate,
                                    arp.logMessage,
                                    ref cancelled);
                            } 

                            // A cancelled file is removed from the server again, since its record
                            // was created but its content never fully uploaded, and its result is
                            // marked "Cancelled.".
                            if (cancelAddResources || cancelled)
                            {
                                lps.RemoveResource(resourceThis);
                                results[i].data.status = STATUS_TYPES.GENERAL_ERROR;
                                results[i].data.UserError = "Cancelled.";
                            }
                            else if (results[i].data.status != STATUS_TYPES.SUCCESS)
                            {
                                // A failed upload also removes the just-created record; its result
                                // keeps the upload error.
                                lps.RemoveResource(resourceThis);
                            }
                        }

                        // With resource exists - then just replace the file:
                        else if (resultThis.data.status == STATUS_TYPES.RESOURCE_ALREADY_EXISTS)
                        {
                            // For an already existing resource, the cached copy decides what
                            // happens; without a cached copy, or when the user is neither manager
                            // nor the resource is shared, the result stays RESOURCE_ALREADY_EXISTS
                            // and is later listed as a failure.
                            if ((!cancelAddResources) && (!cancelled))
                            {
                                LPSResource existingResource = UserAccountServer.Cache.GetExistingResource(resourceThis);
                                if ((existingResource != null) && 
                                    (UserAccountServer.Cache.IsResourceManager(existingResource) 
                                        || existingResource.resource_data.is_shared))
                                {
                                    // Files need the user's consent before being overwritten; this
                                    // message box is shown from the pool thread, once per clashing
                                    // file.
                                    if (resourceThis.resource_data.resource_type == RESOURCE_TYPES.FILE)
                                    {
                                        string caption = resourceThis.resource_data.file_location
                                            + " already exists.\nDo you wish to overwrite the existing file with the new one?";
                                        string title = "File already exists - Overwrite?";
                                        DialogResult ret = MessageBoxPlus.Show(caption, 
                                            title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        // Cancel flags are checked again after the answer, because
                                        // a cancel can arrive while the box is open.
                                        if ((ret == DialogResult.Yes) && (!cancelAddResources) && (!cancelled))
                                        {
                                            // Only a manager may move the stored
                                            // original_file_location; a non-manager on a shared
                                            // resource uploads the new content without changing
                                            // it.
                                            if ((resourceThis.resource_data.original_file_location != existingResource.resource_data.original_file_location)
                                                && UserAccountServer.Cache.IsResourceManager(existingResource))
                                            {
                                                // Update the original_file_location:
                                                existingResource.resource_data.original_file_location
                                                    = resourceThis.resource_data.original_file_location;
                                                // The result of this metadata update is not kept;
                                                // the upload result below is what gets recorded.
                                                lps.UpdateResource(existingResource);
                                            }
                                            // The existing resource's stored location is uploaded;
                                            // when the previous step did not run, it is the
                                            // location set earlier by CreateResourceFromFile.
                                            results[i] = lps.PublishFile(existingResource,
                                                existingResource.resource_data.original_file_location,
                                                    arp.progressUpdate,
                                                    arp.logMessage,
                                                    ref cancelled);
                                        }
                                    }
                                    else if (resourceThis.resource_data.resource_type == RESOURCE_TYPES.WORKAREA)
                                    {
                                        if ((!cancelAddResources) && (!cancelled))
                                        {
                                            // An existing folder counts as created; its path is
                                            // stored if it changed, and the update result then
                                            // replaces this success.
                                            results[i].data.status = STATUS_TYPES.SUCCESS;
                                            if (resourceThis.resource_data.original_file_location != existingResource.resource_data.original_file_location)
                                            {
                                                // Update the original_file_location:
                                                existingResource.resource_data.original_file_location
                                                    = resourceThis.resource_data.original_file_location;
                                                results[i] = lps.UpdateResource(existingResource);
                                            }
                                        }
                                    }
                                }
                            }
                            
                            // Marks clashes that were skipped or interrupted by a cancel, whatever
                            // happened above.
                            if (cancelAddResources || cancelled)
                            {
                                results[i].data.status = STATUS_TYPES.GENERAL_ERROR;
                                results[i].data.UserError = "Cancelled.";
                            }                            
                        }
                    }
                }

                // After a cancel the batch result is set to SUCCESS, so the per-resource
                // "Cancelled." entries carry the outcome rather than the batch status.
                if (cancelAddResources || cancelled)
                {
                    result.data.status = STATUS_TYPES.SUCCESS;
                }

                // Cleared so the next batch starts uncancelled; cancelCreateResources, not this
                // flag, stops the recursion.
                cancelAddResources = false;

                // Called while AddResourcesLock is still held, so the next level it may queue
                // waits until this worker leaves the lock.
                CreateResourcesCompleted(result, resources, results);
            }
        }

        /// <summary>
        /// Decides whether to descend one more directory level or finish. For a folder A holding
        /// subfolder B and file f.txt with recursion on: round one creates A and finds two paths;
        /// round two creates B and f.txt; B lists nothing, so round two finishes and the event gets
        /// all three.
        /// </summary>
        private void CreateResourcesCompleted(LPSReturnStatus result, List<LPSResource> resources,
            List<LPSReturnStatus> statuses)
        {
            List<ChildResources> childResources = new List<ChildResources>();

            // Results from every level are appended before deciding, so the final event sees the
            // whole tree.
            createdResources.AddRange(resources);
            createdResults.AddRange(statuses);

            // Only folder resources of this batch are expanded, one level at a time, using the
            // local path each was created from.
            if (recurseDirectories)
            {
                foreach (LPSResource resource in resources)
                {
                    if (resource.resource_data.resource_type == RESOURCE_TYPES.WORKAREA)
                    {
                        List<string> paths = GetFilesAndDirectoriesFromPath(resource.resource_data.original_file_location);
                        // Empty folders add no group, so a batch whose folders are all empty ends
                        // the recursion.
                        if (paths.Count > 0)
                        {
                            ChildResources child;
                            child.resources = paths;
                            child.parentResource = resource;
                            childResources.Add(child);
                        }
                    }
                }
            }

            // Recursion continues only while the batch succeeded, there are children, nothing
            // was cancelled and the next level was queued. Otherwise this is the final round.
            if ((result.data.status == STATUS_TYPES.SUCCESS) &&
                (childResources.Count > 0) && (!cancelCreateResources) &&
                CreateResources(childResources, recurseDirectories))
            {
                // The next directory level completes through this method again.
            }
            else
            {
                // Final round from here on: the status is cleared, failures are summarised and the
                // shared state is reset.
                bool refresh = RefreshAfterAction;

                SetStatus(null, null, false, false);

                result.ShowErrorMessage(false, false);

                // After a cancel the failure summary is skipped, since most entries would just
                // read "Cancelled.".
                if (!cancelCreateResources)
                {
                    CheckCreateResourceResults();
                }

                this.recurseDirectories = false;

                if (CreateResourcesCompletedEvent != null)
                {
                    // Copies are handed out because the shared lists are cleared right after the
                    // event returns; handlers may keep the copies.
                    CreateResourcesCompletedEvent(result,
                        new List<LPSReturnStatus>(createdResults),
                        new List<LPSResource>(createdResources));
                }

                // Reset only now, after the event, so the flag is still set while this last round
                // runs.
                cancelCreateResources = false;
                createdResources.Clear();
                createdResults.Clear();

                if (refresh)
                {
                    // Creation adds resources and possibly participant records, so both are
                    // reloaded.
                    RefreshServerData(ServerDataCache.ServerDataType.PARTICIPANT 
                        | ServerDataCache.ServerDataType.RESOURCE);
                }
            }
        }


        /// <summary>
        /// Builds one "name: error" line for every accumulated result that is not SUCCESS, using
        /// the same index into createdResources, and shows them together in a modal form.
        /// </summary>
        private void CheckCreateResourceResults()
        {
            List<string> unsuccessfulResults = new List<string>();
            bool showMessage = false;
            for (int i = 0; i < createdResults.Count; i++)
            {
                LPSReturnStatus result = createdResults[i];
                if (result.data.status != STATUS_TYPES.SUCCESS)
                {
                    showMessage = true;
                    LPSResource resource = createdResources[i];
                    string msg = resource.resource_data.resource_name + ": "
                        + result.data.UserError;
                    unsuccessfulResults.Add(msg);
                }
            }

            if (showMessage)
            {
                string text = "Failed to create the following resources:";
                using (MultiLineErrorForm mleForm = new MultiLineErrorForm(
                    text, unsuccessfulResults))
                {
                    mleForm.ShowDialog();
                }
            }
        }

        #endregion

        #region DeleteResource


        /// <summary>
        /// Held for the whole server call and completion of a delete, so queued deletes run one at
        /// a time.
        /// </summary>
        private object DeleteResourceLock = new object();        
        public delegate void DeleteResourceCompletedDeleg(LPSResource resource, LPSReturnStatus result);
        public event DeleteResourceCompletedDeleg DeleteResourceCompletedEvent;


        /// <summary>
        /// Asks before deleting and queues the delete when allowed; returns true when the delete
        /// was queued, not when it finished. Any transaction recorded against the resource forces
        /// the question even if the caller asked for no confirmation.
        /// </summary>
        public bool DeleteResourceConfirmation(LPSResource resource, bool showGeneralConfirmation)
        {
            if (resource == null)
                return false;

            // Gather pending and closed transactions:
            int closedTransactions = 0;
            int pendingTransactions = 0;
            // Counts come from the current data manager's cached transactions; without a data
            // manager or cache both stay zero.
            if ((UserAccountServer.CurrentDataManager != null) && 
                (UserAccountServer.CurrentDataManager.Cache.Transactions != null))
            {
                foreach (LPSTransaction transaction in UserAccountServer.CurrentDataManager.Cache.Transactions)
                {
                    if (transaction.transaction_data.resource_id == resource.resource_data.resource_id)
                    {
                        if (transaction.transaction_data.complete)
                        {
                            closedTransactions++;
                        }
                        else
                        {
                            pendingTransactions++;
                        }
                    }
                }
            }

            // Check user if he's sure:
            string caption = resource.resource_data.resource_name + " will be deleted permanently\n" +
                "and any viewers on this resource will be invalidated.\n";
            // For example, two completed and one open transaction extend the message with "There
            // are 2 closed, and 1 pending transactions for" the resource name, and confirmation
            // becomes mandatory.
            if (closedTransactions + pendingTransactions > 0)
            {
                caption += "\nThere are " + closedTransactions.ToString()
                    + " closed, and " + pendingTransactions.ToString()
                    + " pending transactions for \n" + resource.resource_data.resource_name;
                showGeneralConfirmation = true;
            }

            // With no confirmation required, the delete is queued at once and no box is shown.
            if (!showGeneralConfirmation || (MessageBoxPlus.Show(caption, "Are you sure?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                DeleteResource(resource);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns silently on null; otherwise the outcome comes through
        /// DeleteResourceCompletedEvent with the same resource object.
        /// </summary>
        public void DeleteResource(LPSResource resource)
        {
            if (resource == null)
                return;

            string caption = "Deleting " + resource.resource_data.resource_name + "...";
            SetStatus(caption, null, true, true);

            WaitCallback cb = new WaitCallback(DeleteResourceWorker);
            ThreadPool.QueueUserWorkItem(cb, resource);
        }


        private void DeleteResourceWorker(object param)
        {
            lock (DeleteResourceLock)
            {
                LPSResource resource = (LPSResource)param;
                // Removal goes through the shared client, which is the same call the creation
                // worker uses to undo failed uploads.
                LPSReturnStatus result = lps.RemoveResource(resource);
                DeleteResourceCompleted(resource, result);
            }
        }


        private void DeleteResourceCompleted(LPSResource resource, LPSReturnStatus result)
        {
            bool refresh = RefreshAfterAction;

            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (DeleteResourceCompletedEvent != null)
            {
                DeleteResourceCompletedEvent(resource, result);
            }

            if (refresh)
            {
                RefreshServerData(ServerDataCache.ServerDataType.RESOURCE);
            }
        }


        #endregion

        #region CheckFileHash


        /// <summary>
        /// Pairs the server resource with the local file it should be compared against.
        /// </summary>
        private struct CheckFileHashWorkerParams
        {
            public LPSResource resource;
            public string localFilename;
        }
        public delegate void CheckFileHashCompletedDeleg(LPSResource resource, bool match);
        public event CheckFileHashCompletedDeleg CheckFileHashCompletedEvent;


        /// <summary>
        /// The answer arrives as a plain bool through CheckFileHashCompletedEvent, true when
        /// lps.CheckFileHash reports a match.
        /// </summary>
        public void CheckFileHash(LPSResource resource, string localFilename)
        {
            string caption = "Checking for changes...";
            SetStatus(caption, null, true, true);

            CheckFileHashWorkerParams cfh;
            cfh.resource = resource;
            cfh.localFilename = localFilename;

            WaitCallback cb = new WaitCallback(CheckFileHashWorker);
            ThreadPool.QueueUserWorkItem(cb, cfh);
        }
        private void CheckFileHashWorker(object param)
        {
            CheckFileHashWorkerParams cfh = (CheckFileHashWorkerParams)param;
            bool match = lps.CheckFileHash(cfh.localFilename, cfh.resource);

            CheckFileHashCompleted(cfh.resource, match);
        }

        /// <summary>
        /// There is no LPSReturnStatus here, so no error message is shown; only the status is
        /// cleared and the bool passed on.
        /// </summary>
        private void CheckFileHashCompleted(LPSResource resource, bool result)
        {
            SetStatus(null, null, false, false);

            if (CheckFileHashCompletedEvent != null)
            {
                CheckFileHashCompletedEvent(resource, result);
            }
        }


        #endregion

        #region PublishResource


        /// <summary>
        /// The queue of resources still to publish; PublishResources stores the caller's list here
        /// and then removes items from it as it goes, so the caller's list ends up consumed.
        /// </summary>
        List<LPSResource> resources = new List<LPSResource>();
        /// <summary>
        /// Commit message shared by publishing and copying; it is filled by the latest commit
        /// dialog and copied into the worker parameters when an upload is queued.
        /// </summary>
        string logMessage = string.Empty;
        /// <summary>
        /// Raised once the whole publish queue has drained or a publish was cancelled.
        /// </summary>
        public delegate void PublishResourcesCompletedDeleg();
        public event PublishResourcesCompletedDeleg PublishResourcesCompletedEvent;


        /// <summary>
        /// Single-resource form: wraps the resource in a new list, so the caller's data is not
        /// consumed.
        /// </summary>
        public bool PublishResource(LPSResource resource, bool confirm)
        {
            List<LPSResource> resources = new List<LPSResource>();
            resources.Add(resource);
            return PublishResources(resources, confirm);
        }
        /// <summary>
        /// Publishes resources one after another. It subscribes an internal handler to
        /// PublishResourceCompletedEvent, asks for a commit message, then starts the first
        /// resource; every later resource is started by that handler when the previous one
        /// completes. Returns false for a null or empty list or a declined dialog, and true
        /// otherwise.
        /// </summary>
        public bool PublishResources(List<LPSResource> resources, bool confirm)
        {
            Logging.Log("PublishResources");

            if ((resources == null) || (resources.Count == 0))
            {
                Logging.Log("Null or 0 resources!");
                return false;
            }

            this.resources = resources;
            // Stored for PublishResourceConfirmation, which reads it for every resource in the
            // queue.
            this.confirm = confirm;

            publishResourcesCancelled = false;
            // This subscription is what drives the queue; each exit path must remove it, as the
            // declined-dialog branch and the end of _PublishResourceCompletedEvent do.
            PublishResourceCompletedEvent += new PublishResourceCompletedDeleg(_PublishResourceCompletedEvent);

            try
            {
                List<string> statuses = new List<string>();
                foreach (LPSResource resource in resources)
                {
                    // Resources without a name are left out of the dialog's status lines but stay
                    // in the queue.
                    if (resource != null &&
                        resource.resource_data != null &&
                        resource.resource_data.resource_name != null)
                    {
                        string status = "Publish resource '" + resource.resource_data.resource_name + "'.";
                        statuses.Add(status);
                    }
                }

                // Declining removes the handler again, so no later single-resource completion
                // advances this queue.
                if (!ResourceCommitDialog.GetLogMessage(GetOwner(), resources, statuses, 
                    true, ref logMessage))
                {
                    PublishResourceCompletedEvent -= new PublishResourceCompletedDeleg(_PublishResourceCompletedEvent);
                    return false;
                }
            }
            catch (Exception exc)
            {
                // An exception in the dialog step is only logged; publishing then continues with
                // whatever logMessage holds.
                Logging.Log(exc);
            }

            try
            {
                Logging.Log("Removing resource");
                // The first resource is taken off the queue before it is started, so the handler
                // always finds the next one at index 0.
                LPSResource resource = resources[0];
                resources.Remove(resource);
                // If the resource cannot be started, the per-resource event is raised directly
                // with a null result so the handler moves to the next one; the event is non-null
                // here because the handler was just added.
                if (!PublishResourceConfirmation(resource))
                    PublishResourceCompletedEvent(resource, null);
            }
            catch(Exception exc)
            {
                Logging.Log(exc);
            }

            return true;
        }

        /// <summary>
        /// Advances the publish queue after each completed resource; it ends the run when the last
        /// publish was cancelled or nothing is left, by unsubscribing itself and raising
        /// PublishResourcesCompletedEvent.
        /// </summary>
        private void _PublishResourceCompletedEvent(LPSResource resource, LPSReturnStatus result)
        {
            Logging.Log("_PublishResourceCompletedEvent");

            if (publishResourcesCancelled ||
                resources == null || resources.Count == 0)
            {
                // Removing a newly created delegate works because delegates with the same target
                // and method compare equal.
                PublishResourceCompletedEvent -=
                    new PublishResourceCompletedDeleg(_PublishResourceCompletedEvent);

                if (PublishResourcesCompletedEvent != null)
                {
                    PublishResourcesCompletedEvent();
                }
                return;
            }

            // Same step as in PublishResources: take the head, then start it or skip it with a
            // null result.
            LPSResource resourceThis = resources[0];
            resources.Remove(resourceThis);
            if (!PublishResourceConfirmation(resourceThis))
                PublishResourceCompletedEvent(resourceThis, null);
        }


        /// <summary>
        /// Raised after every single publish, from PublishCompleted or from a failed pre-publish
        /// update; the result can be null when a resource was skipped.
        /// </summary>
        public delegate void PublishResourceCompletedDeleg(LPSResource resource, LPSReturnStatus result);
        public event PublishResourceCompletedDeleg PublishResourceCompletedEvent;

        
        /// <summary>
        /// Extra text appended after two line breaks to the UserError of every publish result,
        /// successful or not, and of a failed pre-publish update.
        /// </summary>
        string publishExtendedErrorMessage = string.Empty;
        public string PublishExtendedErrorMessage
        {
            set { publishExtendedErrorMessage = value; }
            get { return publishExtendedErrorMessage; }
        }
        /// <summary>
        /// When true, a resource whose file name cannot be resolved is skipped; when false,
        /// GetFileName is not called and the resource is published directly.
        /// </summary>
        bool confirm = false;
        /// <summary>
        /// Starts one resource and returns true when it has been queued, either as a direct upload
        /// or behind a metadata update; false means nothing was started and the caller must advance
        /// the queue itself.
        /// </summary>
        private bool PublishResourceConfirmation(LPSResource resource)
        {
            Logging.Log("PublishResourceConfirmation");

            bool externalModification = false;
            bool isCurrentAbstract = false;
            if (resource == null)
            {
                Logging.Log("No resource");
                return false;
            }

            // GetFileName also reports through externalModification whether the file was changed
            // elsewhere; without confirmation that flag keeps its false default.
            if (confirm &&
                resource.GetFileName(true, false, false,
                out externalModification, out isCurrentAbstract) == null)
            {
                Logging.Log("No filename");
                return false;
            }

            // An unmodified resource goes straight to upload.
            if (!externalModification)
            {
                PublishResource(resource);
                return true;
            }

            Logging.Log("Update resource");

            // For an externally modified file the resource record is updated first; the one-shot
            // handler starts the upload once that update completes.
            UpdateResourceCompletedEvent +=
                new UpdateResourceCompletedDeleg(Publish_UpdateResourceCompletedEvent);

            UpdateResource(resource);

            return true;
        }

        /// <summary>
        /// Continues a publish after its pre-publish update. It unsubscribes itself first, so one
        /// update leads to at most one upload, then either uploads or reports the failure so the
        /// queue can move on.
        /// </summary>
        private void Publish_UpdateResourceCompletedEvent(LPSResource resource, LPSReturnStatus result)
        {
            Logging.Log("Publish_UpdateResourceCompletedEvent");

            UpdateResourceCompletedEvent -= 
                new UpdateResourceCompletedDeleg(Publish_UpdateResourceCompletedEvent);

            // Success leads to the upload, whose own completion will advance the queue.
            if (result.data.status == DashBoard.net.liveprojectserver.STATUS_TYPES.SUCCESS)
            {
                PublishResource(resource);
            }
            else
            {
                if (result != null)
                {
                    result.data.UserError += Environment.NewLine + Environment.NewLine +
                        publishExtendedErrorMessage;
                }

                // A failed update is reported through PublishResourceCompletedEvent like a failed
                // upload, so the publish queue does not stall.
                result.ShowErrorMessage(false, false);
                if (PublishResourceCompletedEvent != null)
                {
                    PublishResourceCompletedEvent(resource, result);
                }
            }
        }


        /// <summary>
        /// Formats upload progress like the creation callback, with a "Publishing resource: "
        /// prefix; exceptions are logged so a status failure cannot break the upload.
        /// </summary>
        private void PublishResourceProgressUpdate(string fileName, int percentComplete, 
            long bytesSent, long totalBytes)
        {
            try
            {
                string const1 = "Publishing resource: ";
                string const2 = " -> ";
                string caption = const1 + fileName + const2 + percentComplete + "% ";
                string caption2 = CommonFunctions.GetSizeString(bytesSent)
                    + " / " + CommonFunctions.GetSizeString(totalBytes);

                SetStatus(caption, caption2, true, true);
            }
            catch (Exception exc)
            {
                Logging.Log(exc);
            }
        }
        
        /// <summary>
        /// Clears the single-resource cancel flag, shows a busy caption and uploads from the
        /// resource's stored original_file_location with the publish progress callback.
        /// </summary>
        private void PublishResource(LPSResource resource)
        { 
            Logging.Log("PublishResource");

            publishResourceCancel = false;
           
            string caption = "Publishing " + resource.resource_data.resource_name + "...";
            SetStatus(caption, null, true, true);

            PublishResource(resource, new LiveProjectServer.ProgressUpdate(PublishResourceProgressUpdate));
        }

        private void PublishResource(LPSResource resource, LiveProjectServer.ProgressUpdate progressUpdate)
        {
            PublishResource(resource, resource.resource_data.original_file_location, progressUpdate);
        }
        /// <summary>
        /// The log message is copied into the parameters here, so a dialog that later changes the
        /// shared field does not affect an upload already queued.
        /// </summary>
        private void PublishResource(LPSResource resource, string filename,
            LiveProjectServer.ProgressUpdate progressUpdate)
        {
            Logging.Log("PublishResource");

            PublishWorkerParams publishParams;
            publishParams.resource = resource;
            publishParams.progressUpdate = progressUpdate;
            publishParams.filename = filename;
            publishParams.logMessage = logMessage;
            
            WaitCallback cb = new WaitCallback(PublishWorker);
            ThreadPool.QueueUserWorkItem(cb, publishParams);
        }
        private struct PublishWorkerParams
        {
            public LPSResource resource;
            public LiveProjectServer.ProgressUpdate progressUpdate;
            public string filename;
            public string logMessage;
        }
        /// <summary>
        /// PublishFile reports through the ref flag whether the upload was cancelled; that flag is
        /// passed on to the completion method.
        /// </summary>
        private void PublishWorker(object param)
        {
            PublishWorkerParams publishParams = (PublishWorkerParams)param;
            LPSResource resource = publishParams.resource;
            string filename = publishParams.filename;

            bool cancelled = false;
            LPSReturnStatus result = lps.PublishFile(resource, filename,
                publishParams.progressUpdate,
                publishParams.logMessage, ref cancelled);

            PublishCompleted(resource, result, cancelled);
        }


        /// <summary>
        /// Cancels the running upload on the shared client; PublishCompleted then sees the cancel
        /// and, through publishResourcesCancelled, stops the publish queue.
        /// </summary>
        public void PublishResourceCancel()
        {
            publishResourceCancel = true;
            lps.PublishFileCancel();
        }
        bool publishResourceCancel = false;         // for the single resource version
        bool publishResourcesCancelled = false;     // for the whole resources list
        /// <summary>
        /// Ends one upload: records the cancel state, reports the result, raises the per-resource
        /// event, which may start the next queued resource, refreshes the matching data manager on
        /// success and finally honours RefreshAfterAction.
        /// </summary>
        private void PublishCompleted(LPSResource resource, LPSReturnStatus result, bool cancelled)
        {
            Logging.Log("PublishCompleted");

            bool refresh = RefreshAfterAction;

            // The flags are overwritten with this upload's cancel state, so a cancel stops the
            // queue but a normal completion lets the handler continue with the next resource.
            publishResourceCancel = cancelled;
            publishResourcesCancelled = cancelled;
            
            SetStatus(null, null, false, false);

            // Append extra error message:
            if (result != null)
            {
                // The extended message is appended even on success; the appended text is then part
                // of the result that subscribers see.
                result.data.UserError += Environment.NewLine + Environment.NewLine +
                    publishExtendedErrorMessage;
            }

            result.ShowErrorMessage(false, false);

            if (PublishResourceCompletedEvent != null)
            {
                PublishResourceCompletedEvent(resource, result);
            }

            // Refresh the cache:
            if (result.data.status == DashBoard.net.liveprojectserver.STATUS_TYPES.SUCCESS)
            {
                // The active data manager is looked up by the server address derived from the
                // resource; when none is found, this refresh step is skipped.
                ServerURL surl = new ServerURL(resource);
                DataManagerBase dm = DataManagerBase.GetActiveDMByURI(surl.ServerUrlDescriptor);
                if (dm != null)
                    dm.Refresh(true);
            }

            // Cleared after the event so the next single publish starts uncancelled.
            publishResourceCancel = false;

            if (refresh)
            {
                RefreshServerData(ServerDataCache.ServerDataType.RESOURCE);
            }
        }


        #endregion

        #region CopyResource


        /// <summary>
        /// Same shape as PublishWorkerParams; the filename here is the new local content that
        /// overwrites the resource.
        /// </summary>
        private struct CopyWorkerParams
        {
            public LPSResource resource;
            public LiveProjectServer.ProgressUpdate progressUpdate;
            public string filename;
            public string logMessage;
        }
        public delegate void CopyResourceCompletedDeleg(LPSResource resource, LPSReturnStatus result);
        public event CopyResourceCompletedDeleg CopyResourceCompletedEvent;


        private void CopyResourceProgressUpdate(string fileName, int percentComplete,
            long bytesSent, long totalBytes)
        {
            string const1 = "Copying resource: ";
            string const2 = " -> ";
            string caption = const1 + fileName + const2 + percentComplete + "% ";
            string caption2 = CommonFunctions.GetSizeString(bytesSent)
                + " / " + CommonFunctions.GetSizeString(totalBytes);

            SetStatus(caption, caption2, true, true);
        }

        /// <summary>
        /// Overwrites an existing resource with the content of filename. It asks for a commit
        /// message first, storing it in the shared logMessage field, and returns false if the
        /// dialog is declined and true once the upload is queued.
        /// </summary>
        public bool CopyResource(LPSResource resource, string filename)
        {
            List<LPSResource> resources = new List<LPSResource>();
            resources.Add(resource);
            List<string> statuses = new List<string>();
            statuses.Add("Overwrite resource '" + resource.resource_data.resource_name
                + "' from '" + filename + "'.");
            if (!ResourceCommitDialog.GetLogMessage(GetOwner(), resources, statuses, true, 
                ref logMessage))
                return false;

            string caption = "Overwriting " + resource.resource_data.resource_name + "...";
            SetStatus(caption, null, true, true);
            
            CopyWorkerParams copyParams = new CopyWorkerParams();
            copyParams.resource = resource;
            copyParams.progressUpdate 
                = new LiveProjectServer.ProgressUpdate(CopyResourceProgressUpdate);
            copyParams.filename = filename;
            copyParams.logMessage = logMessage;

            WaitCallback cb = new WaitCallback(CopyWorker);
            ThreadPool.QueueUserWorkItem(cb, copyParams);

            return true;
        }

        private void CopyWorker(object param)
        {
            CopyWorkerParams copyParams = (CopyWorkerParams)param;
            LPSResource resource = copyParams.resource;
            string filename = copyParams.filename;

            bool cancelled = false;
            LPSReturnStatus result = lps.PublishFile(resource, filename, 
                copyParams.progressUpdate, copyParams.logMessage, ref cancelled);

            CopyCompleted(resource, result, cancelled);
        }


        /// <summary>
        /// Only aborts the running upload on the shared client; unlike publishing, no flag is set
        /// here.
        /// </summary>
        public void CopyResourceCancel()
        {
            lps.PublishFileCancel();
        }
        /// <summary>
        /// Reports the overwrite and, on success, refreshes the matching data manager with false,
        /// where PublishCompleted passes true.
        /// </summary>
        private void CopyCompleted(LPSResource resource, LPSReturnStatus result, bool cancelled)
        {
            bool refresh = RefreshAfterAction;

            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (CopyResourceCompletedEvent != null)
            {
                CopyResourceCompletedEvent(resource, result);
            }

            // Refresh the cache:
            if (result.data.status == DashBoard.net.liveprojectserver.STATUS_TYPES.SUCCESS)
            {
                ServerURL surl = new ServerURL(resource);
                DataManagerBase dm = DataManagerBase.GetActiveDMByURI(
                    surl.ServerUrlDescriptor);
                if (dm != null)
                    dm.Refresh(false);
            }

            if (refresh)
            {
                RefreshServerData(ServerDataCache.ServerDataType.RESOURCE);
            }
        }


        #endregion

        #region RefreshServerData


        /// <summary>
        /// Holds the types of the latest refresh request; RefreshCompleted reports this field
        /// rather than its own types argument, so with overlapping refreshes subscribers see the
        /// most recent request's types.
        /// </summary>
        ServerDataCache.ServerDataType refreshDataTypes;

        public delegate void RefreshServerData_BeforeDeleg(ServerDataCache.ServerDataType types);
        public event RefreshServerData_BeforeDeleg RefreshServerData_Before;


        public delegate void RefreshServerData_AfterDeleg(ServerDataCache.ServerDataType types,
            LPSReturnStatus result);
        public event RefreshServerData_AfterDeleg RefreshServerData_After;


        /// <summary>
        /// Uses the loading text from the application settings as the busy caption.
        /// </summary>
        public void RefreshServerData(ServerDataCache.ServerDataType types)
        {
            RefreshServerData(types, DashBoard.Properties.Settings.Default.LoadingDataFromServerString);
        }
        /// <summary>
        /// Raises the before event, shows the status and asks the current data manager for an
        /// asynchronous reload. With no current data manager nothing is requested, the status stays
        /// as set, and neither RefreshCompleted nor the after event runs.
        /// </summary>
        public void RefreshServerData(ServerDataCache.ServerDataType types, string statusText)
        {
            if (RefreshServerData_Before != null)
            {
                RefreshServerData_Before(types);
            }

            // Stored before the request starts, so the completion callback can report it.
            refreshDataTypes = types;
            SetStatus(statusText, null, true, true);

            if (UserAccountServer.CurrentDataManager != null)
            {
                UserAccountServer.CurrentDataManager.RefreshAsync(this, types,
                    true, new DataManagerServerData.ServerDataRefreshCompletedEventHandler(RefreshCompleted));
            }
        }


        /// <summary>
        /// A failed refresh leaves "Refresh failed." on screen without the progress bar instead of
        /// clearing the status.
        /// </summary>
        private void RefreshCompleted(DataManagerServerData sender, LPSReturnStatus result,
            ServerDataCache.ServerDataType types)
        {
            if (result.data.status == STATUS_TYPES.SUCCESS)
            {
                SetStatus(null, null, false, false);
            }
            else
            {
                SetStatus("Refresh failed.", null, false, false);
            }

            if (RefreshServerData_After != null)
            {
                RefreshServerData_After(refreshDataTypes, result);
            }
        }


        #endregion

        #region AddTransactions


        /// <summary>
        /// Bundles one transaction, its detail list, an optional note and whether offline caching
        /// is allowed if sending fails.
        /// </summary>
        private struct AddTransactionsParams
        {
            public LPSTransaction transaction;
            public List<LPSTransactionDetails> details;
            public LPSTransactionNote transactionNote;
            public bool offline;
        }
        public delegate void AddTransactionsCompletedDeleg(LPSReturnStatus result, 
            LPSTransaction transaction, LPSTransactionNote note);
        public event AddTransactionsCompletedDeleg AddTransactionsCompletedEvent;


        /// <summary>
        /// The outcome arrives through AddTransactionsCompletedEvent with the same transaction and
        /// note objects; with offline set, a failed send may be stored locally and reported as
        /// success.
        /// </summary>
        public void AddTransactions(LPSTransaction trans, 
            List<LPSTransactionDetails> details, 
            LPSTransactionNote transactionNote, bool offline)
        {
            SetStatus("Sending transactions...", null, true, true);

            AddTransactionsParams atp;
            atp.transaction = trans;
            atp.details = details;
            atp.transactionNote = transactionNote;
            atp.offline = offline;

            WaitCallback cb = new WaitCallback(AddTransactionsWorker);
            ThreadPool.QueueUserWorkItem(cb, atp);
        }
        private void AddTransactionsWorker(object param)
        {
            LPSTransaction trans = ((AddTransactionsParams)param).transaction;
            List<LPSTransactionDetails> details = ((AddTransactionsParams)param).details;
            LPSTransactionNote note = ((AddTransactionsParams)param).transactionNote;

            LPSReturnStatus result = lps.SendTransaction(trans, details, note);
            // The offline path is taken only when sending failed and the caller allowed it; a
            // successful send always counts as online.
            bool offline = (!result.Success) && ((AddTransactionsParams)param).offline;

            AddTransactionsCompleted(result, trans, note, offline);
        }

        /// <summary>
        /// Finishes a send. Errors are shown only when not offline, a failed send is offered to the
        /// offline cache, which may turn the result into a success, subscribers get the possibly
        /// changed result, and a refresh follows only when not offline.
        /// </summary>
        private void AddTransactionsCompleted(LPSReturnStatus result, 
            LPSTransaction transaction, LPSTransactionNote note, bool offline)
        {
            bool refresh = RefreshAfterAction;

            SetStatus(null, null, false, false);

            // In offline mode the failure is expected to be absorbed by caching, so no error is
            // shown.
            if (!offline)
            {
                result.ShowErrorMessage(false, false);
            }

            if (!result.Success)
            {
                // CacheTransaction runs before the event, so subscribers already see SUCCESS with
                // the "Offline" code when caching took place.
                CacheTransaction(result, transaction, note, offline);
            }

            if (AddTransactionsCompletedEvent != null)
            {
                AddTransactionsCompletedEvent(result, transaction, note);
            }

            // Nothing is reloaded when offline, even if RefreshAfterAction is set.
            if (!offline)
            {
                if (refresh)
                {
                    RefreshServerData(ServerDataCache.ServerDataType.TRANSACTION);
                }
            }
        }


        /// <summary>
        /// Stores a failed transaction for later sending when the setting allows it. Returns true
        /// and rewrites the result to SUCCESS with CustomStatusCode "Offline" when stored, false
        /// otherwise.
        /// </summary>
        private bool CacheTransaction(LPSReturnStatus result,
            LPSTransaction transaction, LPSTransactionNote note, bool offline)
        {
            if (DashBoard.Properties.Settings.Default.CacheOfflineTransactions)
            {
                DialogResult ret = DialogResult.OK;
                // The question is asked only in online mode and only while prompting is enabled;
                // offline mode caches without asking.
                if (!offline && DashBoard.Properties.Settings.Default.CacheOfflineTransactionsPrompt)
                {
                    using (MessageCheckBox mcb = MessageCheckBox.CreateYesNoAndRememberCheckBox(ApplicationIcons.favicon))
                    {
                        mcb.IsChecked = false;
                        mcb.Message = MelnoTia.LiveProject.Localization.strings.questionSendingSuggestionFailedRetryLater;
                        ret = mcb.ShowDialog();
                        // Ticking "remember" saves the answer: caching stays enabled only for an
                        // OK result, and prompting is switched off from then on.
                        if (mcb.IsChecked)
                        {
                            DashBoard.Properties.Settings.Default.CacheOfflineTransactions = 
                                ret == DialogResult.OK;
                            DashBoard.Properties.Settings.Default.CacheOfflineTransactionsPrompt 
                                = false;
                        }
                    }
                }

                // Without a current data manager nothing is stored, even after an OK answer, and
                // false is returned.
                if (ret == DialogResult.OK)
                {
                    if (UserAccountServer.CurrentDataManager != null)
                    {
                        UserAccountServer.CurrentDataManager.AddOfflineTransaction(transaction, note);
                        result.data.status = STATUS_TYPES.SUCCESS;
                        result.CustomStatusCode = "Offline";
                        return true;
                    }
                }
            }
            return false;
        }


        #endregion

        #region GetTransactionsForTask


        /// <summary>
        /// Identifies which transactions to fetch for one task.
        /// </summary>
        private struct GetTransactionsForTaskParams
        {
            public uint resource_id;
            public uint unique_task_id;
            public uint transaction_id;
        }
        public delegate void GetTransactionsForTaskCompletedDeleg(List<LPSTransaction> transactions,
            LPSReturnStatus result);
        public event GetTransactionsForTaskCompletedDeleg GetTransactionsForTaskCompletedEvent;


        /// <summary>
        /// The list and result come back through GetTransactionsForTaskCompletedEvent.
        /// </summary>
        public void GetTransactionsForTask(uint resource_id, uint unique_task_id, uint transaction_id)
        {
            SetStatus("Loading task history...", null, true, true);

            GetTransactionsForTaskParams gtftp;
            gtftp.resource_id = resource_id;
            gtftp.unique_task_id = unique_task_id;
            gtftp.transaction_id = transaction_id;

            WaitCallback cb = new WaitCallback(GetTransactionsForTaskWorker);
            ThreadPool.QueueUserWorkItem(cb, gtftp);
        }
        private void GetTransactionsForTaskWorker(object param)
        {
            GetTransactionsForTaskParams gtftp = (GetTransactionsForTaskParams)param;

            List<LPSTransaction> transactions;
            LPSReturnStatus result = lps.GetTransactionsForTask(out transactions,
                gtftp.resource_id, gtftp.unique_task_id, gtftp.transaction_id);

            GetTransactionsForTaskCompleted(transactions, result);
        }

        private void GetTransactionsForTaskCompleted(List<LPSTransaction> transactions,
            LPSReturnStatus result)
        {
            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (GetTransactionsForTaskCompletedEvent != null)
            {
                GetTransactionsForTaskCompletedEvent(transactions, result);
            }
        }


        #endregion

        #region GetChangeHistory


        /// <summary>
        /// Carries the projects whose histories should be merged.
        /// </summary>
        private struct GetChangeHistoryParams
        {
            public List<DataManagerProject> DMPs;
        }
        public delegate void GetChangeHistoryCompletedDeleg(Dictionary<int, TaskChanges> changeHistory,
            LPSReturnStatus result);
        public event GetChangeHistoryCompletedDeleg GetChangeHistoryCompletedEvent;


        /// <summary>
        /// Loads the change history of every project and its subprojects into one dictionary keyed
        /// by task id, raised with GetChangeHistoryCompletedEvent.
        /// </summary>
        public void GetChangeHistory(List<DataManagerProject> DMPs)
        {
            SetStatus("Loading change history...", null, true, true);

            GetChangeHistoryParams gchp;
            gchp.DMPs = DMPs;

            WaitCallback cb = new WaitCallback(GetChangeHistoryWorker);
            ThreadPool.QueueUserWorkItem(cb, gchp);
        }
        private void GetChangeHistoryWorker(object param)
        {
            GetChangeHistoryParams gchp = (GetChangeHistoryParams)param;

            Dictionary<int, TaskChanges> changeHistory = new Dictionary<int, TaskChanges>();
            LPSReturnStatus result = new LPSReturnStatus();
            // All projects write into the same dictionary, and the result raised at the end is the
            // one returned for the last project; a null list would throw on the pool thread.
            foreach (DataManagerProject DMP in gchp.DMPs)
            {
                result = GetChangeHistory(DMP, DMP, changeHistory);
            }

            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (GetChangeHistoryCompletedEvent != null)
            {
                GetChangeHistoryCompletedEvent(changeHistory, result);
            }
        }
        /// <summary>
        /// Fetches every transaction of one project by passing zero for the task and transaction
        /// ids, adds them to the history of masterDMP, then repeats for each subproject. Subproject
        /// results are not returned; only this project's result is.
        /// </summary>
        private LPSReturnStatus GetChangeHistory(DataManagerProject masterDMP,
            DataManagerProject DMP, Dictionary<int, TaskChanges> changeHistory)
        {
            List<LPSTransaction> transactions;
            int serverResourceID = DMP.GetServerResourceID();
            // The project's server resource id is passed to the server as unsigned.
            LPSReturnStatus result = lps.GetTransactionsForTask(out transactions,
                (uint)serverResourceID, 0, 0);
            if (result.Success)
            {
                // Subprojects are processed against the master project, so all ids end up in the
                // master's id space.
                ProcessChangeHistory(masterDMP, serverResourceID, transactions, changeHistory);

                foreach (DataManagerProject proj in DMP.SubProjectDMPs)
                {
                    GetChangeHistory(masterDMP, proj, changeHistory);
                }
            }
            return result;
        }
        /// <summary>
        /// Turns raw transactions into TaskChange entries grouped per task, then sorts every task's
        /// list.
        /// </summary>
        private void ProcessChangeHistory(DataManagerProject masterDMP, int resourceID,
            List<LPSTransaction> transactions, Dictionary<int, TaskChanges> changeHistory)
        {
            // The master project supplies an offset for tasks that come from the given server
            // resource, so subproject ids do not collide with master ids.
            uint uniqueIDOffset = (uint)masterDMP.GetUniqueIDOffset((uint)resourceID);
            Type DMPTaskType = typeof(DMPTask);

            foreach (LPSTransaction transaction in transactions)
            {
                // For example, an offset of 1000 and a TaskUniqueId of 5 give the key 1005; the
                // sum is computed unsigned and then cast to int.
                int unique_task_id = (int)(transaction.TaskUniqueId + uniqueIDOffset);
                // A key of zero is skipped.
                if (unique_task_id == 0)
                    continue;

                TaskChanges taskDetails;
                // A task the master project cannot find is skipped without an entry being added,
                // so later transactions with the same id repeat the lookup.
                if (!changeHistory.ContainsKey(unique_task_id))
                {
                    taskDetails = new TaskChanges();
                    taskDetails.Task = masterDMP.GetTask(unique_task_id);
                    if (taskDetails.Task == null)
                    {
                        continue;
                    }
                    changeHistory.Add(unique_task_id, taskDetails);
                }
                else
                {
                    taskDetails = changeHistory[unique_task_id];
                }

                // Transactions without details add nothing but still leave the task's entry in
                // place if it was just created.
                if (transaction.transaction_data.details != null)
                {
                    for (int i = 0; i < transaction.transaction_data.details.Length; i++)
                    {
                        // It can throw exc if we append a value that the client doesn't support.
                        // On the client-end we make sure that we just continue to the next
                        // change history entry, so as not to drop the entire history.
                        try
                        {

                        ServerTransactionDetail std =
                            transaction.transaction_data.details[i];

                        TaskChange taskChange = new TaskChange();
                        taskChange.Task = taskDetails.Task;
                        taskChange.NewTask = transaction.IsNewTask;
                        taskChange.Sender = transaction.GetSender();
                        taskChange.Approver = transaction.GetApprover(i);
                        taskChange.Accepted = std.status == TD_STATUS.ACCEPTED;
                        taskChange.Rejected = std.status == TD_STATUS.REJECTED;
                        taskChange.Pending = std.status == TD_STATUS.PENDING;
                        taskChange.Orphan = std.status == TD_STATUS.ORPHAN;
                        taskChange.Error = std.status == TD_STATUS.ERROR;
                        taskChange.Sent = transaction.SentTime;
                        taskChange.Approved = std.approval_time;
                        taskChange.Modified = std.modified;
                        // The detail's property name is resolved by reflection on DMPTask; a name
                        // DMPTask has no public property for is skipped.
                        taskChange.Property = DMPTaskType.GetProperty(std.property);
                        if (taskChange.Property == null)
                        {
                            continue;
                        }

                        // Find current value:
                        taskChange.ValueCurrent =
                            taskChange.Property.GetValue(taskChange.Task, null);

                        // Find value before change:
                        if (taskChange.Property.PropertyType == typeof(DMPTaskNote))
                        {
                            // Notes are rebuilt from a copy of the current note with its Text
                            // replaced by the stored earlier value, and that note, not the string,
                            // is what gets converted.
                            DMPTaskNote note = new DMPTaskNote((DMPTaskNote)taskChange.ValueCurrent);
                            note.Text = std.value_before;
                            taskChange.ValueBefore =
                                DMPTask.String2DMPTaskObject(masterDMP, string.Empty, std.property,
                                taskChange.Property.PropertyType, note);
                        }
                        else
                        {
                            // Other properties are parsed from the stored string, with the current
                            // value passed as the template for the conversion.
                            taskChange.ValueBefore =
                                DMPTask.String2DMPTaskObject(masterDMP, std.value_before, std.property,
                                taskChange.Property.PropertyType, taskChange.ValueCurrent);
                        }

                        // Find value after change:
                        if ((std.status != TD_STATUS.ACCEPTED) &&
                            (std.status != TD_STATUS.REJECTED))
                        {
                            // For pending, orphaned or errored changes the new value is parsed
                            // against the current value.
                            taskChange.ValueAfter = DMPTask.String2DMPTaskObject(
                                masterDMP, std.value_after, std.property, 
                                taskChange.Property.PropertyType, taskChange.ValueCurrent);
                        }
                        else
                        {
                            // For accepted or rejected changes the new value is parsed against the
                            // earlier value instead of the current one.
                            taskChange.ValueAfter = DMPTask.String2DMPTaskObject(
                                masterDMP, std.value_after, std.property, 
                                taskChange.Property.PropertyType, taskChange.ValueBefore);
                        }

                        taskDetails.Changes.Add(taskChange);
                        }
                        catch (Exception exc)
                        {
                            // A detail that cannot be converted is logged and dropped, so one bad
                            // entry does not lose the rest of the history.
                            Logging.Log(exc);
                        }
                    }
                }
            }

            // Sorting runs over every entry in the shared dictionary, including tasks added by
            // earlier projects.
            foreach (KeyValuePair<int, TaskChanges> pair in changeHistory)
            {
                pair.Value.SortChanges();
            }
        }


        #endregion

        #region GetTransactionNotes


        /// <summary>
        /// Same ids as the task query, plus the point in time after which notes are wanted.
        /// </summary>
        private struct GetTransactionNotesParams
        {
            public uint resource_id;
            public uint unique_task_id;
            public uint transaction_id;
            public DateTime since;
        }
        public delegate void GetTransactionNotesCompletedDeleg(List<LPSTransactionNote> transactionNotes,
            LPSReturnStatus result);
        public event GetTransactionNotesCompletedDeleg GetTransactionNotesCompletedEvent;


        /// <summary>
        /// Loads the notes of one task; the start time is the default DateTime, its minimum value,
        /// so no notes are filtered out by time.
        /// </summary>
        public void GetTaskTransactionNotes(uint resource_id, uint unique_task_id, uint transaction_id)
        {
            SetStatus("Loading transaction notes...", null, true, true);

            GetTransactionNotesParams gtnp;
            gtnp.resource_id = resource_id;
            gtnp.unique_task_id = unique_task_id;
            gtnp.transaction_id = transaction_id;
            gtnp.since = new DateTime();

            WaitCallback cb = new WaitCallback(GetTransactionNotesWorker);
            ThreadPool.QueueUserWorkItem(cb, gtnp);
        }
        private void GetTransactionNotesWorker(object param)
        {
            GetTransactionNotesParams gtnp = (GetTransactionNotesParams)param;

            List<LPSTransactionNote> tmpNotes;
            LPSReturnStatus result = lps.GetTaskTransactionNotesSince(out tmpNotes,
                gtnp.resource_id, gtnp.unique_task_id, gtnp.transaction_id, gtnp.since);

            GetTransactionNotesCompleted(tmpNotes, result);
        }
        
        /// <summary>
        /// Same request at resource level; both variants finish in GetTransactionNotesCompleted and
        /// raise the same event.
        /// </summary>
        public void GetResourceTransactionNotes(uint resource_id, uint unique_task_id, uint transaction_id)
        {
            SetStatus("Loading transaction notes...", null, true, true);

            GetTransactionNotesParams gtnp;
            gtnp.resource_id = resource_id;
            gtnp.unique_task_id = unique_task_id;
            gtnp.transaction_id = transaction_id;
            gtnp.since = new DateTime();

            WaitCallback cb = new WaitCallback(GetResourceTransactionNotesWorker);
            ThreadPool.QueueUserWorkItem(cb, gtnp);
        }
        private void GetResourceTransactionNotesWorker(object param)
        {
            GetTransactionNotesParams gtnp = (GetTransactionNotesParams)param;

            List<LPSTransactionNote> tmpNotes;
            LPSReturnStatus result = lps.GetResourceTransactionNotesSince(out tmpNotes,
                gtnp.resource_id, gtnp.unique_task_id, gtnp.transaction_id, gtnp.since);

            GetTransactionNotesCompleted(tmpNotes, result);
        }


        /// <summary>
        /// Unlike the other completion methods, this one shows the error only when
        /// ShowErrorMessageOnFailure is set, so callers can load notes quietly.
        /// </summary>
        private void GetTransactionNotesCompleted(List<LPSTransactionNote> transactionNotes,
            LPSReturnStatus result)
        {
            SetStatus(null, null, false, false);
            if (ShowErrorMessageOnFailure)
            {
                result.ShowErrorMessage(false, false);
            }

            if (GetTransactionNotesCompletedEvent != null)
            {
                GetTransactionNotesCompletedEvent(transactionNotes, result);
            }
        }


        #endregion

        #region AddTransactionNote


        public delegate void AddTransactionNoteCompletedDeleg(LPSReturnStatus result);
        public event AddTransactionNoteCompletedDeleg AddTransactionNoteCompletedEvent;


        /// <summary>
        /// The note is sent as given, and only the result is raised through
        /// AddTransactionNoteCompletedEvent.
        /// </summary>
        public void AddTransactionNote(LPSTransactionNote transactionNote)
        {
            SetStatus("Sending comment...", null, true, true);

            WaitCallback cb = new WaitCallback(AddTransactionNoteWorker);
            ThreadPool.QueueUserWorkItem(cb, transactionNote);
        }
        private void AddTransactionNoteWorker(object param)
        {
            LPSTransactionNote note = (LPSTransactionNote)param;

            LPSReturnStatus result = lps.SendTransactionNote(note);

            AddTransactionNoteCompleted(result);
        }

        private void AddTransactionNoteCompleted(LPSReturnStatus result)
        {
            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (AddTransactionNoteCompletedEvent != null)
            {
                AddTransactionNoteCompletedEvent(result);
            }
        }


        #endregion

        #region GetResourceLog


        public delegate void GetResourceLogCompletedDeleg(List<DashBoard.net.liveprojectserver.LogEntry> logEntries,
            LPSReturnStatus result);
        public event GetResourceLogCompletedDeleg GetResourceLogCompletedEvent;


        /// <summary>
        /// The log entries and result come back through GetResourceLogCompletedEvent.
        /// </summary>
        public void GetResourceLog(LPSResource resource)
        {
            SetStatus("Loading resource log...", null, true, true);

            WaitCallback cb = new WaitCallback(GetResourceLogWorker);
            ThreadPool.QueueUserWorkItem(cb, resource);
        }
        private void GetResourceLogWorker(object param)
        {
            LPSResource resource = (LPSResource)param;
            // An empty list is created first and passed by ref, so subscribers get a list even if
            // the server call adds nothing to it.
            List<DashBoard.net.liveprojectserver.LogEntry> logEntries =
                new List<DashBoard.net.liveprojectserver.LogEntry>();
            LPSReturnStatus result = lps.GetLog(resource, ref logEntries);

            GetResourceLogCompleted(logEntries, result);
        }

        private void GetResourceLogCompleted(List<DashBoard.net.liveprojectserver.LogEntry> logEntries,
            LPSReturnStatus result)
        {
            SetStatus(null, null, false, false);
            result.ShowErrorMessage(false, false);

            if (GetResourceLogCompletedEvent != null)
            {
                GetResourceLogCompletedEvent(logEntries, result);
            }
        }


        #endregion
    }
}
