using System;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// A change suggestion on a server project: what the sender wants changed (the details, one
    /// per property), its notes, and how far the manager has answered it.
    /// </summary>
    [Serializable]
    public class LPSTransaction
    {
        public ServerTransaction transaction_data = new ServerTransaction();

        /// <summary>
        /// Kept on this computer to be sent once the server can be reached again.
        /// </summary>
        public bool IsOffline = false;

        public LPSTransaction()
        {
            transaction_data.details = new ServerTransactionDetail[0];
        }

        public LPSTransaction(ServerTransaction data)
        {
            transaction_data = data;
        }

        public bool IsNewTask
        {
            get { return transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_NEW_TASK; }
        }

        public bool IsDeleteTask
        {
            get { return transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_DELETE_TASK; }
        }

        public bool IsTaskChange
        {
            get { return transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_CHANGE || transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_UPDATE_TASK; }
        }

        public bool IsNewResource
        {
            get { return transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_NEW_RESOURCE; }
        }

        public bool IsDeleteResource
        {
            get { return transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_DELETE_RESOURCE; }
        }

        public bool IsResourceChange
        {
            get { return transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_CHANGE_RESOURCE; }
        }

        public bool IsCompleted
        {
            get { return transaction_data.complete; }
        }

        /// <summary>
        /// Every detail has been accepted.
        /// </summary>
        public bool IsAccepted
        {
            get
            {
                if (transaction_data.details == null || transaction_data.details.Length == 0)
                    return false;
                return Array.TrueForAll(transaction_data.details, delegate(ServerTransactionDetail d) { return d.status == TD_STATUS.ACCEPTED; });
            }
        }

        /// <summary>
        /// The server project the suggestion is about, from the server data cache.
        /// </summary>
        public LPSResource Resource
        {
            get
            {
                ServerDataCache cache = UserAccountServer.Cache;
                return cache == null ? null : cache.GetResource(transaction_data.resource_id);
            }
        }

        public bool IsCurrentUserManager
        {
            get
            {
                ServerDataCache cache = UserAccountServer.Cache;
                LPSResource resource = Resource;
                return cache != null && resource != null && cache.IsResourceManager(UserAccountServer.CurrentUser, resource);
            }
        }

        public bool IsCurrentUserSender
        {
            get { return UserAccountServer.CurrentUser != null && transaction_data.sender_id == UserAccountServer.CurrentUser.user_data.user_id; }
        }

        public bool IsCurrentUserModifier
        {
            get { return UserAccountServer.CurrentUser != null && transaction_data.modifier_id == UserAccountServer.CurrentUser.user_data.user_id; }
        }

        /// <summary>
        /// The unique ID of the task (or project resource) the suggestion is about, held in its
        /// details.
        /// </summary>
        public uint TaskUniqueId
        {
            get
            {
                if (transaction_data.details == null || transaction_data.details.Length == 0)
                    return 0;
                return transaction_data.details[0].unique_task_id;
            }
            set
            {
                if (transaction_data.details == null) return;
                foreach (ServerTransactionDetail detail in transaction_data.details)
                    detail.unique_task_id = value;
            }
        }

        public DateTime SentTime
        {
            get { return transaction_data.creation_time; }
        }

        public string Sent
        {
            get { return SentTime.ToLocalTime().ToString(); }
        }

        /// <summary>
        /// The latest change to the suggestion or any of its details.
        /// </summary>
        public DateTime GetModifiedTime()
        {
            DateTime modified = transaction_data.modified > transaction_data.creation_time ? transaction_data.modified : transaction_data.creation_time;
            if (transaction_data.details != null)
            {
                foreach (ServerTransactionDetail detail in transaction_data.details)
                    if (detail.modified > modified) modified = detail.modified;
            }
            return modified;
        }

        public LPSUser Sender
        {
            get
            {
                ServerDataCache cache = UserAccountServer.Cache;
                return cache == null ? null : cache.GetUser(transaction_data.sender_id);
            }
        }

        public string GetSender()
        {
            LPSUser sender = Sender;
            return sender == null ? string.Empty : sender.FullName;
        }

        /// <summary>
        /// Who answered detail index, once it is accepted or rejected; empty before.
        /// </summary>
        public string GetApprover(int index)
        {
            if (transaction_data.details == null || index < 0 || index >= transaction_data.details.Length)
                return string.Empty;
            TD_STATUS status = transaction_data.details[index].status;
            if (status != TD_STATUS.ACCEPTED && status != TD_STATUS.REJECTED)
                return string.Empty;
            ServerDataCache cache = UserAccountServer.Cache;
            LPSUser approver = cache == null ? null : cache.GetUser(transaction_data.details[index].approver_id);
            return approver == null ? string.Empty : approver.FullName;
        }

        /// <summary>
        /// The name a suggested new task (or resource) is to have.
        /// </summary>
        public string NewTaskDescriptor
        {
            get
            {
                if (transaction_data.details != null)
                {
                    foreach (ServerTransactionDetail detail in transaction_data.details)
                    {
                        if (detail.property == "TaskName" || detail.property == "ResourceName")
                            return detail.value_after;
                    }
                }
                return string.Empty;
            }
        }
    }
}
