// Stand-in for the LiveProject collaboration server's operations: the ones the program calls,
// with the parameter names of its proxy (they are the message's element names). Each call is made
// by the user of the request's username token (Caller); a wrong e-mail or password gets
// LOGIN_ERROR. It grants no licence: every account is answered that it has none, so the
// program's licence check refuses the login as it would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using DashBoard.net.liveprojectserver;

namespace LiveProjectServerStandIn
{
    public class LiveProjectService
    {
        private readonly ServerStore store;
        /// <summary>Installation GUID of each logged-in user's session.</summary>
        private readonly Dictionary<uint, string> sessions = new Dictionary<uint, string>();
        /// <summary>Uploads under way: a temp file for each user and resource.</summary>
        private readonly Dictionary<string, string> uploads = new Dictionary<string, string>();

        /// <summary>The user of the current request; null when the token is missing or wrong.</summary>
        public StoredUser Caller;

        public LiveProjectService(ServerStore store)
        {
            this.store = store;
        }

        public StoredUser Authenticate(string email, string password)
        {
            StoredUser user = email == null ? null : store.FindUser(email);
            return user != null && user.User.password == password ? user : null;
        }

        #region results

        private static ReturnStatus Ok()
        {
            return new ReturnStatus();
        }

        private static ReturnStatus Error(STATUS_TYPES status, string text)
        {
            ReturnStatus r = new ReturnStatus();
            r.status = status;
            r.UserError = text;
            return r;
        }

        private static SRST Short(ReturnStatus r)
        {
            SRST s = new SRST();
            s.status = r.status;
            s.UserError = r.UserError;
            return s;
        }

        private ReturnStatus NotLoggedIn()
        {
            return Error(STATUS_TYPES.LOGIN_ERROR, "The e-mail address or password is not correct.");
        }

        private bool CanManage(uint resourceId)
        {
            if (Caller.Root) return true;
            ServerParticipant p = store.FindParticipant(resourceId, Caller.User.user_id);
            return p != null && p.is_manager;
        }

        private bool CanWrite(ServerResource resource)
        {
            if (CanManage(resource.resource_id) || resource.is_shared) return true;
            ServerParticipant p = store.FindParticipant(resource.resource_id, Caller.User.user_id);
            return p != null && p.access_rights == ACCESS_RIGHTS.WRITE;
        }

        private static T Copy<T>(T item) where T : class
        {
            if (item == null) return null;
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(T));
            using (MemoryStream m = new MemoryStream())
            {
                s.Serialize(m, item);
                m.Position = 0;
                return (T)s.Deserialize(m);
            }
        }

        /// <summary>A user as others see it: without the password.</summary>
        private static ServerUser Public(StoredUser u)
        {
            ServerUser copy = Copy(u.User);
            copy.password = null;
            return copy;
        }

        private static string NewPassword()
        {
            byte[] bytes = new byte[6];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            return Convert.ToBase64String(bytes).Replace('+', 'x').Replace('/', 'y');
        }

        private static string Hash(string file)
        {
            if (!File.Exists(file)) return string.Empty;
            using (MD5 md5 = MD5.Create())
            using (Stream s = File.OpenRead(file))
                return BitConverter.ToString(md5.ComputeHash(s)).Replace("-", string.Empty);
        }

        #endregion

        #region session

        public ReturnStatus Login(string guid, bool force)
        {
            if (Caller == null) return NotLoggedIn();
            string other;
            if (sessions.TryGetValue(Caller.User.user_id, out other) && other != guid && !force)
                return Error(STATUS_TYPES.RECORD_ALREADY_EXISTS, "This account is logged in on another computer.");
            sessions[Caller.User.user_id] = guid;
            return Ok();
        }

        public ReturnStatus Logout(string guid)
        {
            if (Caller == null) return NotLoggedIn();
            string current;
            if (sessions.TryGetValue(Caller.User.user_id, out current) && current == guid)
                sessions.Remove(Caller.User.user_id);
            return Ok();
        }

        /// <summary>A session taken over by another computer answers RECORD_ALREADY_EXISTS.</summary>
        public ReturnStatus IsLoggedIn(string guid, ref int timeout)
        {
            if (Caller == null) return NotLoggedIn();
            string current;
            if (sessions.TryGetValue(Caller.User.user_id, out current) && current != guid)
                return Error(STATUS_TYPES.RECORD_ALREADY_EXISTS, "This account has been logged in on another computer.");
            return Ok();
        }

        public ReturnStatus GetServerTime(out DateTime serverTime)
        {
            serverTime = DateTime.UtcNow;
            return Caller == null ? NotLoggedIn() : Ok();
        }

        #endregion

        #region account and users

        public ReturnStatus GetAccount(out ServerAccount account)
        {
            account = Caller == null ? null : Copy(store.Account);
            return Caller == null ? NotLoggedIn() : Ok();
        }

        public ReturnStatus GetLicenseAndType(out ServerLicense license, out ACCOUNT_TYPES type)
        {
            license = null;
            type = store.AccountType;
            if (Caller == null) return NotLoggedIn();
            return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The account has no licence.");
        }

        public ReturnStatus GetUsers(out ServerUser[] users)
        {
            users = Caller == null ? null : store.Users.ConvertAll(Public).ToArray();
            return Caller == null ? NotLoggedIn() : Ok();
        }

        public ReturnStatus GetRootUsers(out ServerUser[] rootUsers)
        {
            rootUsers = Caller == null ? null : store.Users.FindAll(u => u.Root).ConvertAll(Public).ToArray();
            return Caller == null ? NotLoggedIn() : Ok();
        }

        public ReturnStatus GetUserInformation(out ServerUser user)
        {
            user = Caller == null ? null : Public(Caller);
            return Caller == null ? NotLoggedIn() : Ok();
        }

        /// <summary>
        /// Users change their own record (e-mail only with can_change_own_email), those with
        /// can_edit_users anyone's. A password given is the new password; a pending user who sets
        /// one becomes active.
        /// </summary>
        public ReturnStatus UpdateUser(ServerUser user)
        {
            if (Caller == null) return NotLoggedIn();
            StoredUser stored = store.FindUser(user.user_id);
            if (stored == null) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The user does not exist.");
            bool self = stored == Caller;
            if (!self && !Caller.User.can_edit_users)
                return Error(STATUS_TYPES.ACCESS_DENIED, "You may not change other users.");
            if (!string.Equals(stored.User.email, user.email, StringComparison.OrdinalIgnoreCase))
            {
                if (self && !Caller.User.can_change_own_email && !Caller.User.can_edit_users)
                    return Error(STATUS_TYPES.ACCESS_DENIED, "You may not change your e-mail address.");
                if (store.FindUser(user.email) != null)
                    return Error(STATUS_TYPES.RECORD_ALREADY_EXISTS, "Another user has the e-mail address " + user.email + ".");
                stored.User.email = user.email;
            }
            stored.User.first_name = user.first_name;
            stored.User.middle_initial = user.middle_initial;
            stored.User.last_name = user.last_name;
            stored.User.newsletter = user.newsletter;
            if (!string.IsNullOrEmpty(user.password) && self)
            {
                stored.User.password = user.password;
                stored.User.user_type = USER_TYPES.ACTIVE;
            }
            if (Caller.User.can_edit_users)
            {
                stored.User.license_type = user.license_type;
                stored.User.can_edit_users = user.can_edit_users;
                stored.User.can_delete_users = user.can_delete_users;
                stored.User.can_invite_users = user.can_invite_users;
                stored.User.can_change_own_email = user.can_change_own_email;
            }
            store.Save();
            return Ok();
        }

        public ReturnStatus RemoveUser(ServerUser user)
        {
            if (Caller == null) return NotLoggedIn();
            if (!Caller.User.can_delete_users) return Error(STATUS_TYPES.ACCESS_DENIED, "You may not delete users.");
            StoredUser stored = store.FindUser(user.user_id);
            if (stored == null) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The user does not exist.");
            if (stored == Caller) return Error(STATUS_TYPES.ACCESS_DENIED, "You may not delete your own account.");
            store.Users.Remove(stored);
            store.Participants.RemoveAll(p => p.user_id == stored.User.user_id);
            store.Transactions.RemoveAll(t => t.sender_id == stored.User.user_id);
            sessions.Remove(stored.User.user_id);
            store.Save();
            return Ok();
        }

        /// <summary>The new password is mailed to the user (written to the outbox).</summary>
        public ReturnStatus ResetUserPassword(ServerUser user)
        {
            if (Caller == null) return NotLoggedIn();
            StoredUser stored = store.FindUser(user.user_id);
            if (stored == null) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The user does not exist.");
            if (stored != Caller && !Caller.User.can_edit_users) return Error(STATUS_TYPES.ACCESS_DENIED, "You may not reset other users' passwords.");
            stored.User.password = NewPassword();
            store.Save();
            store.Mail(stored.User.email, "Your new LiveProject password", "Your password is now: " + stored.User.password);
            return Ok();
        }

        private ReturnStatus RootsOnly(ServerAccount account)
        {
            if (Caller == null) return NotLoggedIn();
            if (!Caller.Root) return Error(STATUS_TYPES.ACCESS_DENIED, "Only an administrator of the account may do this.");
            if (account == null || account.account_id != store.Account.account_id) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The account does not exist.");
            return null;
        }

        public ReturnStatus AddRootUser(ServerAccount account, ServerUser user)
        {
            ReturnStatus denied = RootsOnly(account);
            if (denied != null) return denied;
            StoredUser stored = store.FindUser(user.user_id);
            if (stored == null) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The user does not exist.");
            if (stored.User.license_type != 2) return Error(STATUS_TYPES.GENERAL_ERROR, "Only users with a collaboration licence may be administrators.");
            stored.Root = true;
            store.Save();
            return Ok();
        }

        public ReturnStatus RemoveRootUser(ServerAccount account, ServerUser user)
        {
            ReturnStatus denied = RootsOnly(account);
            if (denied != null) return denied;
            StoredUser stored = store.FindUser(user.user_id);
            if (stored == null) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The user does not exist.");
            if (store.Users.FindAll(u => u.Root).Count == 1 && stored.Root) return Error(STATUS_TYPES.GENERAL_ERROR, "The account needs an administrator.");
            stored.Root = false;
            store.Save();
            return Ok();
        }

        public ReturnStatus UpdateDefaultWriteAccess(ServerAccount account, bool allowWriteAccess)
        {
            ReturnStatus denied = RootsOnly(account);
            if (denied != null) return denied;
            store.Account.allow_write_access_by_default = allowWriteAccess;
            store.Save();
            return Ok();
        }

        /// <summary>
        /// Each address becomes a pending user with a password mailed to it, a participant of every
        /// resource (writing where asked) and an administrator where asked.
        /// </summary>
        public ReturnStatus InviteUsers(string[] emails, uint[] licenseTypes, bool[] writeAccess, bool[] administratorRights)
        {
            if (Caller == null) return NotLoggedIn();
            if (!Caller.User.can_invite_users) return Error(STATUS_TYPES.ACCESS_DENIED, "You may not invite users.");
            List<string> existing = new List<string>();
            for (int i = 0; emails != null && i < emails.Length; i++)
            {
                if (store.FindUser(emails[i]) != null)
                {
                    existing.Add(emails[i]);
                    continue;
                }
                StoredUser u = new StoredUser();
                u.User = new ServerUser();
                u.User.user_id = store.NewId();
                u.User.email = emails[i];
                u.User.password = NewPassword();
                u.User.user_type = USER_TYPES.PENDING;
                u.User.license_type = licenseTypes != null && i < licenseTypes.Length ? licenseTypes[i] : 1;
                u.Root = administratorRights != null && i < administratorRights.Length && administratorRights[i];
                store.Users.Add(u);
                bool write = writeAccess != null && i < writeAccess.Length && writeAccess[i];
                foreach (ServerResource r in store.Resources)
                {
                    ServerParticipant p = new ServerParticipant();
                    p.resource_id = r.resource_id;
                    p.user_id = u.User.user_id;
                    p.access_rights = write ? ACCESS_RIGHTS.WRITE : ACCESS_RIGHTS.READ;
                    store.Participants.Add(p);
                }
                store.Mail(u.User.email, "Invitation to LiveProject",
                    Caller.User.email + " invites you to the LiveProject account " + store.Account.account_name + ".\nE-mail: " + u.User.email + "\nPassword: " + u.User.password);
            }
            store.Save();
            if (existing.Count > 0)
                return Error(STATUS_TYPES.RECORD_ALREADY_EXISTS, "Already users: " + string.Join(", ", existing.ToArray()));
            return Ok();
        }

        #endregion

        #region participants

        public ReturnStatus GetParticipants(out ServerParticipant[] participants)
        {
            participants = Caller == null ? null : store.Participants.ConvertAll(Copy).ToArray();
            return Caller == null ? NotLoggedIn() : Ok();
        }

        public ReturnStatus AddParticipant(ref ServerParticipant participant)
        {
            if (Caller == null) return NotLoggedIn();
            if (store.FindResource(participant.resource_id) == null || store.FindUser(participant.user_id) == null)
                return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The resource or the user does not exist.");
            if (!CanManage(participant.resource_id)) return Error(STATUS_TYPES.ACCESS_DENIED, "Only the manager may change the participants.");
            if (store.FindParticipant(participant.resource_id, participant.user_id) != null)
                return Error(STATUS_TYPES.RECORD_ALREADY_EXISTS, "The user already takes part.");
            store.Participants.Add(Copy(participant));
            store.Save();
            return Ok();
        }

        public ReturnStatus AddParticipants(ServerParticipant[] participants)
        {
            ReturnStatus last = Ok();
            foreach (ServerParticipant p in participants ?? new ServerParticipant[0])
            {
                ServerParticipant each = p;
                ReturnStatus r = AddParticipant(ref each);
                if (r.status != STATUS_TYPES.SUCCESS) last = r;
            }
            return last;
        }

        public ReturnStatus RemoveParticipants(ServerParticipant[] participants)
        {
            if (Caller == null) return NotLoggedIn();
            foreach (ServerParticipant p in participants ?? new ServerParticipant[0])
            {
                if (!CanManage(p.resource_id)) return Error(STATUS_TYPES.ACCESS_DENIED, "Only the manager may change the participants.");
                store.Participants.RemoveAll(x => x.resource_id == p.resource_id && x.user_id == p.user_id);
            }
            store.Save();
            return Ok();
        }

        public ReturnStatus UpdateParticipant(ServerParticipant updatedParticipant)
        {
            if (Caller == null) return NotLoggedIn();
            ServerParticipant p = store.FindParticipant(updatedParticipant.resource_id, updatedParticipant.user_id);
            if (p == null) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The user does not take part.");
            if (!CanManage(p.resource_id)) return Error(STATUS_TYPES.ACCESS_DENIED, "Only the manager may change the participants.");
            p.is_manager = updatedParticipant.is_manager;
            p.access_rights = updatedParticipant.access_rights;
            store.Save();
            return Ok();
        }

        #endregion

        #region resources and files

        public ReturnStatus GetResources(out ServerResource[] resources)
        {
            resources = Caller == null ? null : store.Resources.ConvertAll(Copy).ToArray();
            return Caller == null ? NotLoggedIn() : Ok();
        }

        /// <summary>
        /// Each resource gets its own status; a name already used in the folder answers
        /// RESOURCE_ALREADY_EXISTS. The creator manages what they add.
        /// </summary>
        public ReturnStatus AddResources(ref ServerResource[] resources, out ReturnStatus[] statuses)
        {
            statuses = null;
            if (Caller == null) return NotLoggedIn();
            statuses = new ReturnStatus[resources == null ? 0 : resources.Length];
            for (int i = 0; i < statuses.Length; i++)
            {
                ServerResource r = resources[i];
                ServerResource parent = store.FindResource(r.parent_resource);
                if (parent == null || parent.resource_type == RESOURCE_TYPES.FILE)
                {
                    statuses[i] = Error(STATUS_TYPES.RECORD_NOT_FOUND, "The folder does not exist.");
                    continue;
                }
                if (!CanWrite(parent))
                {
                    statuses[i] = Error(STATUS_TYPES.ACCESS_DENIED, "You may not add to " + parent.resource_name + ".");
                    continue;
                }
                ServerResource same = store.Resources.Find(x => x.parent_resource == r.parent_resource && string.Equals(x.resource_name, r.resource_name, StringComparison.OrdinalIgnoreCase));
                if (same != null)
                {
                    r.file_location = store.PathOf(same);
                    statuses[i] = Error(STATUS_TYPES.RESOURCE_ALREADY_EXISTS, r.resource_name + " already exists.");
                    continue;
                }
                r.resource_id = store.NewId();
                r.revision = 0;
                r.file_size = 0;
                r.modified = DateTime.UtcNow;
                store.Resources.Add(r);
                r.file_location = store.PathOf(r);
                ServerParticipant manager = new ServerParticipant();
                manager.resource_id = r.resource_id;
                manager.user_id = Caller.User.user_id;
                manager.is_manager = true;
                manager.access_rights = ACCESS_RIGHTS.WRITE;
                store.Participants.Add(manager);
                statuses[i] = Ok();
            }
            store.Save();
            return Ok();
        }

        public ReturnStatus RemoveResource(ServerResource resource)
        {
            if (Caller == null) return NotLoggedIn();
            ServerResource r = store.FindResource(resource.resource_id);
            if (r == null) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The resource does not exist.");
            if (!CanManage(r.resource_id)) return Error(STATUS_TYPES.ACCESS_DENIED, "Only the manager may delete " + r.resource_name + ".");
            List<ServerResource> gone = store.Descendants(r);
            gone.Add(r);
            foreach (ServerResource g in gone)
            {
                store.Resources.Remove(g);
                store.Participants.RemoveAll(p => p.resource_id == g.resource_id);
                store.Transactions.RemoveAll(t => t.resource_id == g.resource_id);
                for (long rev = 1; rev <= g.revision; rev++)
                    File.Delete(store.FilePath(g.resource_id, rev));
            }
            store.Save();
            return Ok();
        }

        public ReturnStatus UpdateResource(ServerResource updatedResource)
        {
            if (Caller == null) return NotLoggedIn();
            ServerResource r = store.FindResource(updatedResource.resource_id);
            if (r == null) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The resource does not exist.");
            if (!CanManage(r.resource_id)) return Error(STATUS_TYPES.ACCESS_DENIED, "Only the manager may change " + r.resource_name + ".");
            if (updatedResource.parent_resource != r.parent_resource && store.FindResource(updatedResource.parent_resource) == null)
                return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The folder does not exist.");
            if (updatedResource.parent_resource != r.parent_resource && (updatedResource.parent_resource == r.resource_id || store.Descendants(r).Exists(d => d.resource_id == updatedResource.parent_resource)))
                return Error(STATUS_TYPES.GENERAL_ERROR, r.resource_name + " cannot be moved into itself or one of its subfolders.");
            r.resource_name = updatedResource.resource_name;
            r.parent_resource = updatedResource.parent_resource;
            r.original_file_location = updatedResource.original_file_location;
            r.security_level = updatedResource.security_level;
            r.is_shared = updatedResource.is_shared;
            r.is_encrypted = updatedResource.is_encrypted;
            r.file_location = store.PathOf(r);
            foreach (ServerResource d in store.Descendants(r)) d.file_location = store.PathOf(d);
            store.Save();
            return Ok();
        }

        private ReturnStatus Readable(ServerResource resource, out ServerResource stored)
        {
            stored = null;
            if (Caller == null) return NotLoggedIn();
            stored = resource == null ? null : store.FindResource(resource.resource_id);
            if (stored == null || stored.resource_type != RESOURCE_TYPES.FILE)
                return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The file does not exist on the server.");
            return null;
        }

        public ReturnStatus GetFileSize(ServerResource resource, out long size)
        {
            size = 0;
            ServerResource r;
            ReturnStatus failed = Readable(resource, out r);
            if (failed != null) return failed;
            size = r.file_size;
            return Ok();
        }

        public ReturnStatus GetFileHash(ServerResource resource, out string hashvalue)
        {
            hashvalue = null;
            ServerResource r;
            ReturnStatus failed = Readable(resource, out r);
            if (failed != null) return failed;
            hashvalue = Hash(store.FilePath(r.resource_id, r.revision));
            return Ok();
        }

        public ReturnStatus DownloadFile(ServerResource resource, long offset, int bufferSize, out byte[] chunk)
        {
            chunk = null;
            ServerResource r;
            ReturnStatus failed = Readable(resource, out r);
            if (failed != null) return failed;
            return DownloadFileRevision(resource, r.revision, offset, bufferSize, out chunk);
        }

        public ReturnStatus DownloadFileRevision(ServerResource resource, long revision, long offset, int bufferSize, out byte[] chunk)
        {
            chunk = null;
            ServerResource r;
            ReturnStatus failed = Readable(resource, out r);
            if (failed != null) return failed;
            string file = store.FilePath(r.resource_id, revision);
            if (!File.Exists(file)) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The file has no content yet.");
            using (FileStream s = File.OpenRead(file))
            {
                s.Position = Math.Min(offset, s.Length);
                byte[] buffer = new byte[Math.Max(0, Math.Min(bufferSize, (int)Math.Min(int.MaxValue, s.Length - s.Position)))];
                int read = s.Read(buffer, 0, buffer.Length);
                Array.Resize(ref buffer, read);
                chunk = buffer;
            }
            return Ok();
        }

        /// <summary>
        /// Starts a publish: filesMatch tells that the server already holds a file with this hash,
        /// so nothing need be sent.
        /// </summary>
        public SRST UploadFileStart(ref SRT resource, string hash, ref bool filesMatch)
        {
            ServerResource r;
            ReturnStatus failed = Readable(resource, out r);
            if (failed != null) return Short(failed);
            if (!CanWrite(r)) return Short(Error(STATUS_TYPES.ACCESS_DENIED, "You may not publish " + r.resource_name + "."));
            filesMatch = r.revision > 0 && Hash(store.FilePath(r.resource_id, r.revision)) == hash;
            string key = Caller.User.user_id + "/" + r.resource_id;
            string temp;
            if (uploads.TryGetValue(key, out temp)) File.Delete(temp);
            uploads.Remove(key);
            if (!filesMatch)
            {
                temp = Path.Combine(store.Folder, "files", key.Replace('/', '-') + ".upload");
                File.WriteAllBytes(temp, new byte[0]);
                uploads[key] = temp;
            }
            return Short(Ok());
        }

        public SRST UploadFile2(SRT resource, byte[] buffer, long offset, int bytesRead)
        {
            if (Caller == null) return Short(NotLoggedIn());
            string temp;
            if (resource == null || !uploads.TryGetValue(Caller.User.user_id + "/" + resource.resource_id, out temp))
                return Short(Error(STATUS_TYPES.GENERAL_ERROR, "No upload was started for this file."));
            using (FileStream s = new FileStream(temp, FileMode.Open, FileAccess.Write))
            {
                s.Position = offset;
                s.Write(buffer ?? new byte[0], 0, Math.Min(bytesRead, buffer == null ? 0 : buffer.Length));
            }
            return Short(Ok());
        }

        /// <summary>The received file must have the hash the client sends; it becomes the next revision.</summary>
        public SRST UploadFileFinish(SRT resource, string hash, string logMessage)
        {
            if (Caller == null) return Short(NotLoggedIn());
            string key = resource == null ? null : Caller.User.user_id + "/" + resource.resource_id;
            string temp;
            ServerResource r = resource == null ? null : store.FindResource(resource.resource_id);
            if (r == null || !uploads.TryGetValue(key, out temp))
                return Short(Error(STATUS_TYPES.GENERAL_ERROR, "No upload was started for this file."));
            uploads.Remove(key);
            if (Hash(temp) != hash)
            {
                File.Delete(temp);
                return Short(Error(STATUS_TYPES.GENERAL_ERROR, "The file arrived damaged. Please publish it again."));
            }
            r.revision++;
            File.Move(temp, store.FilePath(r.resource_id, r.revision));
            r.file_size = new FileInfo(store.FilePath(r.resource_id, r.revision)).Length;
            r.modified = DateTime.UtcNow;
            LogEntry entry = new LogEntry();
            entry.revision = r.revision;
            entry.user_id = Caller.User.user_id;
            entry.message = logMessage;
            entry.time = r.modified;
            store.Log.Add(entry);
            store.LogResources.Add(r.resource_id);
            store.Save();
            return Short(Ok());
        }

        public ReturnStatus GetLog(ServerResource resource, out LogEntry[] logEntries)
        {
            logEntries = null;
            ServerResource r;
            ReturnStatus failed = Readable(resource, out r);
            if (failed != null) return failed;
            List<LogEntry> entries = new List<LogEntry>();
            for (int i = 0; i < store.Log.Count; i++)
                if (store.LogResources[i] == r.resource_id) entries.Add(store.Log[i]);
            logEntries = entries.ToArray();
            return Ok();
        }

        #endregion

        #region transactions (change suggestions) and notes

        private static bool IsResourceType(TRANSACTION_TYPES type)
        {
            return type == TRANSACTION_TYPES.PROJECT_CHANGE_RESOURCE || type == TRANSACTION_TYPES.PROJECT_NEW_RESOURCE || type == TRANSACTION_TYPES.PROJECT_DELETE_RESOURCE;
        }

        private void AddNote(ServerTransaction t, ServerTransactionNote note)
        {
            note.transaction_note_id = store.NewId();
            note.transaction_id = t.transaction_id;
            note.resource_id = t.resource_id;
            note.sender_id = Caller.User.user_id;
            note.sent_time = DateTime.UtcNow;
            List<ServerTransactionNote> notes = new List<ServerTransactionNote>(t.notes ?? new ServerTransactionNote[0]);
            notes.Add(Copy(note));
            t.notes = notes.ToArray();
            t.modified = note.sent_time;
        }

        /// <summary>
        /// A new suggestion: the details start pending; one holding only a note and no changes is
        /// complete. A suggestion that already exists takes the new details (and the note) on.
        /// </summary>
        private ReturnStatus AddTransaction(ServerTransaction transaction, ServerTransactionNote note)
        {
            if (Caller == null) return NotLoggedIn();
            if (store.FindResource(transaction.resource_id) == null) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The project is no longer on the server.");
            ServerTransaction t = transaction.transaction_id == 0 ? null : store.FindTransaction(transaction.transaction_id);
            DateTime now = DateTime.UtcNow;
            if (t == null)
            {
                t = Copy(transaction);
                t.transaction_id = store.NewId();
                // A task edit sent as a plain project change is kept as a task update, the type the
                // manager's view reads.
                if (t.transaction_type == TRANSACTION_TYPES.PROJECT_CHANGE) t.transaction_type = TRANSACTION_TYPES.PROJECT_UPDATE_TASK;
                t.sender_id = Caller.User.user_id;
                t.creation_time = now;
                t.complete = true;
                t.notes = null;
                t.details = null;
                store.Transactions.Add(t);
            }
            List<ServerTransactionDetail> details = new List<ServerTransactionDetail>(t.details ?? new ServerTransactionDetail[0]);
            foreach (ServerTransactionDetail d in transaction.details ?? new ServerTransactionDetail[0])
            {
                ServerTransactionDetail copy = Copy(d);
                copy.transaction_project_detail_id = store.NewId();
                copy.transaction_id = t.transaction_id;
                copy.status = TD_STATUS.PENDING;
                copy.modified = now;
                copy.modifier_id = Caller.User.user_id;
                copy.approver_id = 0;
                details.Add(copy);
            }
            t.details = details.ToArray();
            t.modified = now;
            if (details.Count > 0) t.complete = false;
            if (note != null) AddNote(t, note);
            store.Save();
            transaction.transaction_id = t.transaction_id;
            transaction.details = Copy(t).details;
            transaction.sender_id = t.sender_id;
            transaction.creation_time = t.creation_time;
            transaction.modified = t.modified;
            ReturnStatus ok = Ok();
            ok.InformUser = true;
            return ok;
        }

        public ReturnStatus AddProjectTransaction(ref ServerTransaction transaction)
        {
            return AddTransaction(transaction, null);
        }

        public ReturnStatus AddProjectTransactionAndNote(ref ServerTransaction transaction, ref ServerTransactionNote transactionNote)
        {
            ReturnStatus r = AddTransaction(transaction, transactionNote);
            if (r.status == STATUS_TYPES.SUCCESS && transactionNote != null)
                transactionNote.transaction_id = transaction.transaction_id;
            return r;
        }

        public ReturnStatus AddTransactionNote(ref ServerTransactionNote transactionNote)
        {
            if (Caller == null) return NotLoggedIn();
            ServerTransaction t = store.FindTransaction(transactionNote.transaction_id);
            if (t == null) return Error(STATUS_TYPES.RECORD_NOT_FOUND, "The suggestion does not exist.");
            AddNote(t, transactionNote);
            store.Save();
            return Ok();
        }

        /// <summary>
        /// The manager's answers: each detail's status and error text, the complete flag; the
        /// sender may only acknowledge.
        /// </summary>
        public ReturnStatus ActionOnTransactions(ServerTransaction[] transactions)
        {
            if (Caller == null) return NotLoggedIn();
            DateTime now = DateTime.UtcNow;
            foreach (ServerTransaction given in transactions ?? new ServerTransaction[0])
            {
                ServerTransaction t = store.FindTransaction(given.transaction_id);
                if (t == null) continue;
                bool manager = CanManage(t.resource_id);
                if (!manager && t.sender_id != Caller.User.user_id)
                    return Error(STATUS_TYPES.ACCESS_DENIED, "Only the project's manager may answer suggestions.");
                foreach (ServerTransactionDetail d in given.details ?? new ServerTransactionDetail[0])
                {
                    ServerTransactionDetail stored = Array.Find(t.details ?? new ServerTransactionDetail[0], x => x.transaction_project_detail_id == d.transaction_project_detail_id);
                    if (stored == null) continue;
                    stored.sender_ack = d.sender_ack;
                    if (!manager || stored.status == d.status && stored.error_text == d.error_text) continue;
                    if (d.status == TD_STATUS.ACCEPTED || d.status == TD_STATUS.REJECTED)
                    {
                        stored.approval_time = now;
                        stored.approver_id = Caller.User.user_id;
                    }
                    stored.modifier_id = Caller.User.user_id;
                    stored.status = d.status;
                    stored.error_text = d.error_text;
                    stored.modified = now;
                }
                if (manager)
                {
                    t.complete = given.complete;
                    t.modifier_id = Caller.User.user_id;
                }
                t.modified = now;
            }
            store.Save();
            return Ok();
        }

        private List<ServerTransaction> Since(bool includeCompleted, bool allPending, DateTime since)
        {
            DateTime from = since.ToUniversalTime();
            return store.Transactions.FindAll(t => (t.modified.ToUniversalTime() > from && (includeCompleted || !t.complete)) || (allPending && !t.complete));
        }

        public ReturnStatus GetCompletedTransactionsSinceWithTimestamp(bool IncludeCompleted, bool AllPending, DateTime since, ref DateTime timestamp, out ServerTransaction[] transactions)
        {
            transactions = null;
            if (Caller == null) return NotLoggedIn();
            timestamp = DateTime.UtcNow;
            transactions = Since(IncludeCompleted, AllPending, since).ConvertAll(Copy).ToArray();
            return Ok();
        }

        public ReturnStatus GetAllTransactionsForTask(uint resourceID, uint taskUniqueID, uint transactionID, out ServerTransaction[] transactions)
        {
            transactions = null;
            if (Caller == null) return NotLoggedIn();
            transactions = store.Transactions.FindAll(t => t.resource_id == resourceID
                && (transactionID == 0 || t.transaction_id == transactionID)
                && (taskUniqueID == 0 || Array.Exists(t.details ?? new ServerTransactionDetail[0], d => d.unique_task_id == taskUniqueID))).ConvertAll(Copy).ToArray();
            return Ok();
        }

        private ServerTransactionNote[] Notes(uint resourceId, uint uniqueId, uint transactionId, DateTime since, bool resources)
        {
            DateTime from = since.ToUniversalTime();
            List<ServerTransactionNote> notes = new List<ServerTransactionNote>();
            foreach (ServerTransaction t in store.Transactions)
            {
                if (t.resource_id != resourceId || IsResourceType(t.transaction_type) != resources || (transactionId != 0 && t.transaction_id != transactionId))
                    continue;
                foreach (ServerTransactionNote n in t.notes ?? new ServerTransactionNote[0])
                    if ((uniqueId == 0 || n.unique_task_id == uniqueId) && n.sent_time.ToUniversalTime() > from)
                        notes.Add(n);
            }
            return notes.ToArray();
        }

        public ReturnStatus GetTransactionNotesSince(uint resource_id, uint unique_task_id, uint transaction_id, DateTime since, out ServerTransactionNote[] transactionNotes)
        {
            transactionNotes = Caller == null ? null : Notes(resource_id, unique_task_id, transaction_id, since, false);
            return Caller == null ? NotLoggedIn() : Ok();
        }

        public ReturnStatus GetResourceTransactionNotesSince(uint resource_id, uint unique_resource_id, uint transaction_id, DateTime since, out ServerTransactionNote[] transactionNotes)
        {
            transactionNotes = Caller == null ? null : Notes(resource_id, unique_resource_id, transaction_id, since, true);
            return Caller == null ? NotLoggedIn() : Ok();
        }

        #endregion

        /// <summary>Everything the user's data cache holds, in one answer.</summary>
        public ReturnStatus GetAllWithTimestamp(bool IncludeCompleted, bool AllPending, DateTime since, ref DateTime timestamp, out ReturnStatus accountR, out ServerAccount account, out ReturnStatus licenseR, out ServerLicense license, out ACCOUNT_TYPES type, out ReturnStatus licensesR, out ServerLicense[] licenses, out ReturnStatus usersR, out ServerUser[] users, out ReturnStatus rootUsersR, out ServerUser[] rootUsers, out ReturnStatus participantsR, out ServerParticipant[] participants, out ReturnStatus resourcesR, out ServerResource[] resources, out ReturnStatus transactionsR, out ServerTransaction[] transactions)
        {
            accountR = GetAccount(out account);
            licenseR = GetLicenseAndType(out license, out type);
            licensesR = licenseR;
            licenses = license == null ? new ServerLicense[0] : new ServerLicense[] { license };
            usersR = GetUsers(out users);
            rootUsersR = GetRootUsers(out rootUsers);
            participantsR = GetParticipants(out participants);
            resourcesR = GetResources(out resources);
            transactionsR = GetCompletedTransactionsSinceWithTimestamp(IncludeCompleted, AllPending, since, ref timestamp, out transactions);
            return Caller == null ? NotLoggedIn() : Ok();
        }
    }
}
