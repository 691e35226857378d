using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using ObraRo;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// What the LiveProject server told the logged-in user last: the account and its licence, the
    /// users and administrators (roots), the resources (files and folders) with their
    /// participants, and the suggestions (transactions). It is kept on disk per user, so it can be
    /// used before the server answers and when it cannot be reached; suggestions made meanwhile
    /// wait in OfflineTransactions.
    /// </summary>
    [Serializable]
    public class ServerDataCache
    {
        [Flags]
        public enum ServerDataType
        {
            ACCOUNT = 1,
            LICENSE = 2,
            USER = 4,
            ROOTS = 8,
            PARTICIPANT = 16,
            RESOURCE = 32,
            TRANSACTION = 64,
            ALL = ACCOUNT | LICENSE | USER | ROOTS | PARTICIPANT | RESOURCE | TRANSACTION
        }

        public LPSUser User;
        public LPSAccount Account;
        public ServerLicense License;
        public ACCOUNT_TYPES AccountType;
        public List<LPSUser> Users = new List<LPSUser>();
        public List<LPSUser> Roots = new List<LPSUser>();
        public List<LPSParticipant> Participants = new List<LPSParticipant>();
        public List<LPSResource> Resources = new List<LPSResource>();
        public List<LPSTransaction> Transactions = new List<LPSTransaction>();
        public List<LPSTransaction> OfflineTransactions = new List<LPSTransaction>();

        /// <summary>
        /// The server's time of the last suggestion refresh; the next one asks for what changed
        /// since.
        /// </summary>
        public DateTime TransactionTimestamp = DateTime.MinValue;

        public ServerDataCache(LPSUser user)
        {
            User = user;
        }

        #region users

        /// <summary>
        /// The cache's own user is an administrator of the account.
        /// </summary>
        public bool IsRoot()
        {
            return IsRoot(User);
        }

        public bool IsRoot(LPSUser user)
        {
            return user != null && Roots != null && Roots.Contains(user);
        }

        /// <summary>
        /// The account holds a licence that has not run out and the user has a team or
        /// collaboration seat in it.
        /// </summary>
        public bool CanLogin(LPSUser user)
        {
            if (License == null || user == null)
                return false;
            if (License.expiration_date != DateTime.MinValue && License.expiration_date.ToUniversalTime() < DateTime.UtcNow)
                return false;
            LPSUser known = GetUser(user.user_data.user_id);
            uint licenseType = (known ?? user).user_data.license_type;
            return licenseType == (uint)GlobalConstants.LPConstants.USER_LICENSE_TYPE.TEAM
                || licenseType == (uint)GlobalConstants.LPConstants.USER_LICENSE_TYPE.COLLABORATION;
        }

        public LPSUser GetUser(uint userId)
        {
            if (Users == null) return null;
            return Users.Find(delegate(LPSUser u) { return u.user_data.user_id == userId; });
        }

        #endregion

        #region resources

        public LPSResource GetResource(uint resourceId)
        {
            if (Resources == null) return null;
            return Resources.Find(delegate(LPSResource r) { return r.resource_data.resource_id == resourceId; });
        }

        /// <summary>
        /// The resource already on the server in the same folder under the same name.
        /// </summary>
        public LPSResource GetExistingResource(LPSResource resource)
        {
            if (Resources == null || resource == null) return null;
            return Resources.Find(delegate(LPSResource r)
            {
                return r.resource_data.parent_resource == resource.resource_data.parent_resource
                    && string.Equals(r.resource_data.resource_name, resource.resource_data.resource_name, StringComparison.OrdinalIgnoreCase);
            });
        }

        /// <summary>
        /// The server file that was added from this local file.
        /// </summary>
        public LPSResource GetExistingResourceByLocalPath(string path)
        {
            if (Resources == null || string.IsNullOrEmpty(path)) return null;
            return Resources.Find(delegate(LPSResource r)
            {
                return r.resource_data.resource_type == RESOURCE_TYPES.FILE
                    && string.Equals(r.resource_data.original_file_location, path, StringComparison.OrdinalIgnoreCase);
            });
        }

        /// <summary>
        /// The resources in a folder; with no folder, the top-level ones.
        /// </summary>
        public List<LPSResource> GetChildResources(LPSResource parent)
        {
            uint parentId = parent == null ? 0 : parent.resource_data.resource_id;
            if (Resources == null) return new List<LPSResource>();
            return Resources.FindAll(delegate(LPSResource r)
            {
                return r.resource_data.parent_resource == parentId && r.resource_data.resource_id != parentId;
            });
        }

        /// <summary>
        /// The top-level folder files are added to at first: the first top-level work area.
        /// </summary>
        public LPSResource GetRootResource()
        {
            List<LPSResource> top = GetChildResources(null);
            LPSResource root = top.Find(delegate(LPSResource r) { return r.resource_data.resource_type == RESOURCE_TYPES.WORKAREA; });
            return root ?? top.Find(delegate(LPSResource r) { return r.resource_data.resource_type != RESOURCE_TYPES.FILE; });
        }

        public LPSParticipant GetParticipantInfoByUser(LPSUser user, LPSResource resource)
        {
            if (Participants == null || user == null || resource == null) return null;
            return Participants.Find(delegate(LPSParticipant p)
            {
                return p.participant_data.user_id == user.user_data.user_id && p.participant_data.resource_id == resource.resource_data.resource_id;
            });
        }

        public bool IsResourceManager(LPSResource resource)
        {
            return IsResourceManager(User, resource);
        }

        public bool IsResourceManager(LPSUser user, LPSResource resource)
        {
            LPSParticipant participant = GetParticipantInfoByUser(user, resource);
            return participant != null && participant.participant_data.is_manager;
        }

        public LPSUser GetResourceManager(LPSResource resource)
        {
            if (Participants == null || resource == null) return null;
            LPSParticipant manager = Participants.Find(delegate(LPSParticipant p)
            {
                return p.participant_data.is_manager && p.participant_data.resource_id == resource.resource_data.resource_id;
            });
            return manager == null ? null : GetUser(manager.participant_data.user_id);
        }

        #endregion

        #region transactions

        public LPSTransaction GetTransaction(uint transactionId)
        {
            if (Transactions == null) return null;
            return Transactions.Find(delegate(LPSTransaction t) { return t.transaction_data.transaction_id == transactionId; });
        }

        /// <summary>
        /// The server's suggestions followed by those waiting to be sent.
        /// </summary>
        public List<LPSTransaction> GetAllTransactions()
        {
            List<LPSTransaction> all = new List<LPSTransaction>();
            if (Transactions != null) all.AddRange(Transactions);
            if (OfflineTransactions != null) all.AddRange(OfflineTransactions);
            return all;
        }

        #endregion

        #region disk

        private static string FileName(LPSUser user)
        {
            return Path.Combine(Path.Combine(IOServices.UserAppDataPath, "Cache"), "ServerData" + user.user_data.user_id + ".LPData");
        }

        /// <summary>
        /// The user's cache kept on disk, or null.
        /// </summary>
        public static ServerDataCache Load(LPSUser user)
        {
            string file = FileName(user);
            if (user == null || user.user_data.user_id == 0 || !File.Exists(file))
                return null;
            try
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    ServerDataCache cache = (ServerDataCache)new BinaryFormatter().Deserialize(stream);
                    cache.User = user;
                    return cache;
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
                return null;
            }
        }

        public void Save()
        {
            if (User == null || User.user_data.user_id == 0)
                return;
            string file = FileName(User);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                string password = User.user_data.password;
                User.user_data.password = string.Empty;
                try
                {
                    using (FileStream stream = File.Create(file))
                        new BinaryFormatter().Serialize(stream, this);
                }
                finally
                {
                    User.user_data.password = password;
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        #endregion
    }
}
