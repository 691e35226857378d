/*
 * Wraps the LiveProject web service. Each public method puts its work in a delegate and hands it
 * to Invoke. Invoke logs in as the stored user for that one call, disposes the connection
 * afterwards, and turns the result or any exception into an LPSReturnStatus. Out and ref results
 * are copied back into the LPS wrapper objects only when the call succeeded. PublishFile and
 * DownloadFile move files chunk by chunk through Upload and Download, reporting to an optional
 * callback and to the static events. Between chunks they check a volatile flag that
 * PublishFileCancel or DownloadFileCancel can set from another thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

using ObraRo;

using MelnoTia.LiveProject.Localization;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// The program's way to its LiveProject server. Each call opens the service as the given user
    /// (the logged-in user by default), turns the program's LPS objects into the service's data
    /// and back, and turns any failure into an LPSReturnStatus. Files go up and down in chunks,
    /// with progress, cancelling and the Download/Publish events the file transfer window shows.
    /// </summary>
    public partial class LiveProjectServer
    {
        /// <summary>
        /// The per-transfer callback. It receives the resource name, a percentage from 0 to 100,
        /// and the byte counts so far and in total.
        /// </summary>
        public delegate void ProgressUpdate(string fileName, int percentComplete, long bytesSent, long totalBytes);

        public delegate void DownloadStartedDeleg(LiveProjectServer lps, LPSResource resource, string destination, long revision);
        public delegate void DownloadProgressDeleg(LiveProjectServer lps, LPSResource resource, string destination, long revision, int percentComplete, long bytesSent, long totalBytes);
        public delegate void DownloadCompletedDeleg(LiveProjectServer lps, LPSResource resource, string destination, long revision, LPSReturnStatus R, bool cancelled);
        public delegate void PublishStartedDeleg(LiveProjectServer lps, LPSResource resource, string source);
        public delegate void PublishProgressDeleg(LiveProjectServer lps, LPSResource resource, string source, int percentComplete, long bytesSent, long totalBytes);
        public delegate void PublishCompletedDeleg(LiveProjectServer lps, LPSResource resource, string source, LPSReturnStatus R, bool cancelled);

        /// <summary>
        /// Static, so a subscriber hears transfers from every LiveProjectServer instance, not one.
        /// </summary>
        public static event DownloadStartedDeleg DownloadStartedEvent;
        public static event DownloadProgressDeleg DownloadProgressEvent;
        public static event DownloadCompletedDeleg DownloadCompletedEvent;
        public static event PublishStartedDeleg PublishStartedEvent;
        public static event PublishProgressDeleg PublishProgressEvent;
        public static event PublishCompletedDeleg PublishCompletedEvent;

        /// <summary>
        /// Bytes sent or fetched per call.
        /// </summary>
        private const int ChunkSize = 64 * 1024;

        private LPSUser user;
        /// <summary>
        /// Volatile so that a cancel set on another thread is seen by the transfer loop at its next
        /// check.
        /// </summary>
        private volatile bool publishCancel;
        private volatile bool downloadCancel;

        public LiveProjectServer()
        {
        }

        public LiveProjectServer(LPSUser user)
        {
            this.user = user;
        }

        /// <summary>
        /// One unit of work on an open service proxy. Invoke wraps the raw ReturnStatus it returns.
        /// </summary>
        internal delegate ReturnStatus ServiceCall(LiveProjectServiceWseProxy ws);

        /// <summary>
        /// Runs one service call as the user. Without a user with e-mail and password nothing is
        /// sent and LOGIN_ERROR comes back.
        /// </summary>
        internal LPSReturnStatus Invoke(ServiceCall call)
        {
            try
            {
                // Every Invoke logs in afresh, and each connection lives for exactly one call. For
                // example, uploading a 200 KB file in 64 KB chunks takes 4 chunk calls plus start
                // and finish, so 6 logins.
                LiveProjectServiceWseProxy ws = LiveProjectServiceWseProxy.LoginToLPServer(user);
                if (ws == null)
                {
                    LPSReturnStatus notLoggedIn = new LPSReturnStatus();
                    notLoggedIn.data.status = STATUS_TYPES.LOGIN_ERROR;
                    notLoggedIn.data.UserError = strings.messagePleaseEnterYourEmailAndPassword;
                    return notLoggedIn;
                }
                // The proxy is disposed even when the call throws; the exception is then caught
                // below.
                using (ws)
                {
                    return new LPSReturnStatus(call(ws));
                }
            }
            catch (Exception e)
            {
                // Exceptions from logging in or from the call come back as a status. Callers of
                // Invoke receive failures through the returned value, not as thrown exceptions.
                return new LPSReturnStatus(e);
            }
        }

        /// <summary>
        /// Whether the server answers this user; showError tells the user when it does not.
        /// </summary>
        public static LPSReturnStatus CheckConnection(bool showError)
        {
            DateTime serverTime;
            // The server time is discarded; only whether the call succeeds matters. A fresh
            // instance is used, so no specific user is passed to the login.
            LPSReturnStatus R = new LiveProjectServer().Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetServerTime(out serverTime); });
            if (showError)
                R.ShowErrorMessage(false, false);
            return R;
        }

        #region session

        public LPSReturnStatus Login(bool force)
        {
            // The installation's GUID from the settings goes with login, logout and the logged-in
            // check, so all three refer to the same installation.
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.Login(Properties.Settings.Default.InstallationGUID, force); });
        }

        public LPSReturnStatus Logout()
        {
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.Logout(Properties.Settings.Default.InstallationGUID); });
        }

        public LPSReturnStatus IsLoggedIn(ref int timeout)
        {
            // C# lambdas cannot capture a ref parameter, so the value goes through the local t and
            // is copied back afterwards. On an exception, t is never changed, and timeout keeps
            // the value it came in with.
            int t = timeout;
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.IsLoggedIn(Properties.Settings.Default.InstallationGUID, ref t); });
            timeout = t;
            return R;
        }

        #endregion

        #region users

        /// <summary>
        /// Fills the user in from the server; the password stays the one the user gave.
        /// </summary>
        public LPSReturnStatus GetUserInformation(ref LPSUser lpsUser)
        {
            ServerUser data = null;
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetUserInformation(out data); });
            // lpsUser is left unchanged unless the call succeeded and returned data.
            if (R.Success && data != null)
            {
                // The whole user_data object is swapped for the server's, so the password from the
                // old object is carried over first.
                data.password = lpsUser.user_data.password;
                lpsUser.user_data = data;
            }
            return R;
        }

        public LPSReturnStatus UpdateUser(LPSUser lpsUser)
        {
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.UpdateUser(lpsUser.user_data); });
        }

        public LPSReturnStatus RemoveUser(LPSUser lpsUser)
        {
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.RemoveUser(lpsUser.user_data); });
        }

        /// <summary>
        /// The server mails the user a new password.
        /// </summary>
        public LPSReturnStatus ResetUserPassword(LPSUser lpsUser)
        {
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.ResetUserPassword(lpsUser.user_data); });
        }

        public LPSReturnStatus AddRootUser(LPSAccount account, LPSUser lpsUser)
        {
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.AddRootUser(account.account_data, lpsUser.user_data); });
        }

        public LPSReturnStatus RemoveRootUser(LPSAccount account, LPSUser lpsUser)
        {
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.RemoveRootUser(account.account_data, lpsUser.user_data); });
        }

        public LPSReturnStatus UpdateDefaultWriteAccess(LPSAccount account, bool allowWriteAccess)
        {
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.UpdateDefaultWriteAccess(account.account_data, allowWriteAccess); });
        }

        /// <summary>
        /// Item i of each array belongs to the same invitation.
        /// </summary>
        public LPSReturnStatus InviteUsers(string[] emails, uint[] licenseTypes, bool[] writeAccess, bool[] administratorRights)
        {
            // The arrays go to the service as they are; their lengths are not checked against each
            // other here.
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.InviteUsers(emails, licenseTypes, writeAccess, administratorRights); });
        }

        #endregion

        #region participants

        public LPSReturnStatus AssignParticipant(LPSParticipant participant)
        {
            // The field itself is passed by ref, so whatever the service writes lands directly in
            // participant.participant_data, with no success check.
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.AddParticipant(ref participant.participant_data); });
        }

        public LPSReturnStatus UpdateParticipant(LPSParticipant participant)
        {
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.UpdateParticipant(participant.participant_data); });
        }

        public LPSReturnStatus AddParticipants(List<LPSParticipant> participants)
        {
            // The array is built before Invoke, so a null list or element throws to the caller
            // here rather than becoming a status.
            ServerParticipant[] data = participants.ConvertAll(delegate(LPSParticipant p) { return p.participant_data; }).ToArray();
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.AddParticipants(data); });
        }

        public LPSReturnStatus RemoveParticipants(List<LPSParticipant> participants)
        {
            ServerParticipant[] data = participants.ConvertAll(delegate(LPSParticipant p) { return p.participant_data; }).ToArray();
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.RemoveParticipants(data); });
        }

        #endregion

        #region resources

        /// <summary>
        /// Creates the resources; each gets its server data back and its own status, in the same
        /// order. When the call fails, every resource gets the call's status.
        /// </summary>
        public LPSReturnStatus AddResources(ref List<LPSResource> resources, out List<LPSReturnStatus> statuses)
        {
            ServerResource[] data = resources.ConvertAll(delegate(LPSResource r) { return r.resource_data; }).ToArray();
            ReturnStatus[] results = null;
            // data goes by ref so the server's version of each resource comes back in it, and
            // results holds one status per resource.
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.AddResources(ref data, out results); });
            statuses = new List<LPSReturnStatus>();
            // The loop runs over the input count, so statuses always has one entry per resource.
            // For example, with 3 resources and 2 results, the third resource gets GENERAL_ERROR
            // with the call's UserError.
            for (int i = 0; i < resources.Count; i++)
            {
                if (R.Success && results != null && i < results.Length)
                {
                    // A resource's data is replaced only when the server returned a non-null entry
                    // at that index.
                    if (data != null && i < data.Length && data[i] != null)
                        resources[i].resource_data = data[i];
                    statuses.Add(new LPSReturnStatus(results[i]));
                }
                else
                {
                    LPSReturnStatus failed = new LPSReturnStatus();
                    // GENERAL_ERROR covers a successful call with a missing result. Otherwise the
                    // call's own failure status is repeated.
                    failed.data.status = R.Success ? STATUS_TYPES.GENERAL_ERROR : R.data.status;
                    failed.data.UserError = R.data.UserError;
                    statuses.Add(failed);
                }
            }
            return R;
        }

        public LPSReturnStatus RemoveResource(LPSResource resource)
        {
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.RemoveResource(resource.resource_data); });
        }

        public LPSReturnStatus UpdateResource(LPSResource resource)
        {
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.UpdateResource(resource.resource_data); });
        }

        public LPSReturnStatus GetLog(LPSResource resource, ref List<LogEntry> logEntries)
        {
            LogEntry[] entries = null;
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetLog(resource.resource_data, out entries); });
            // Appends to the caller's list instead of replacing it, so the list must be non-null,
            // and a reused list accumulates entries.
            if (R.Success && entries != null)
                logEntries.AddRange(entries);
            return R;
        }

        #endregion

        #region files

        /// <summary>
        /// The hash the server keeps of its files: MD5, as hexadecimal.
        /// </summary>
        public static string GetLocalFileHash(string file)
        {
            // FileShare.ReadWrite lets the hash be taken while another program has the file open
            // for writing.
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // 16 MD5 bytes become 32 uppercase hex digits once BitConverter's dashes are
                // removed.
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// The local file holds what the server holds for the resource.
        /// </summary>
        public bool CheckFileHash(string localFile, LPSResource resource)
        {
            // These cases return false without contacting the server.
            if (string.IsNullOrEmpty(localFile) || !File.Exists(localFile) || resource == null)
                return false;
            string hash = null;
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetFileHash(resource.resource_data, out hash); });
            // R.Success is tested first, so when the call failed the local file is never hashed.
            // Only an IOException from reading the local file is caught here.
            try
            {
                return R.Success && string.Equals(hash, GetLocalFileHash(localFile), StringComparison.OrdinalIgnoreCase);
            }
            catch (IOException e)
            {
                Logging.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Copies the listed fields into the SRT that the upload calls take. Other ServerResource
        /// fields, such as file_size and modified, are not carried over.
        /// </summary>
        private static SRT ToSRT(ServerResource data)
        {
            SRT srt = new SRT();
            srt.resource_id = data.resource_id;
            srt.resource_name = data.resource_name;
            srt.resource_type = data.resource_type;
            srt.parent_resource = data.parent_resource;
            srt.original_file_location = data.original_file_location;
            srt.file_location = data.file_location;
            srt.security_level = data.security_level;
            srt.is_shared = data.is_shared;
            srt.is_encrypted = data.is_encrypted;
            srt.revision = data.revision;
            return srt;
        }

        /// <summary>
        /// A failure status made locally, without any service call.
        /// </summary>
        private static LPSReturnStatus Failed(string text)
        {
            LPSReturnStatus R = new LPSReturnStatus();
            R.data.status = STATUS_TYPES.GENERAL_ERROR;
            R.data.UserError = text;
            return R;
        }

        /// <summary>
        /// Uploads file as the next revision of resource, with the log message. cancelled comes
        /// back true when PublishFileCancel stopped it.
        /// </summary>
        public LPSReturnStatus PublishFile(LPSResource resource, string file, ProgressUpdate progressUpdate, string logMessage, ref bool cancelled)
        {
            // Cleared at the start, so a cancel issued before this line has no effect on this
            // publish.
            publishCancel = false;
            // Started is raised before any check, and Completed is raised on every return path
            // below. Listeners therefore see a pair even for a missing file.
            if (PublishStartedEvent != null)
                PublishStartedEvent(this, resource, file);

            LPSReturnStatus R;
            bool stopped = false;
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                R = Failed(strings.errorFailedToPublishFileDoesntExist + "\n" + file);
            }
            else
            {
                try
                {
                    // Upload can throw while hashing or reading the file. The exception is logged
                    // and becomes a failure status with its message.
                    R = Upload(resource, file, progressUpdate, logMessage, ref stopped);
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                    R = Failed(strings.errorFailedToPublishDueToException + "\n" + e.Message);
                }
            }
            // True only when the Upload loop saw the cancel flag.
            cancelled = stopped;
            if (PublishCompletedEvent != null)
                PublishCompletedEvent(this, resource, file, R, stopped);
            return R;
        }

        private LPSReturnStatus Upload(LPSResource resource, string file, ProgressUpdate progressUpdate, string logMessage, ref bool stopped)
        {
            // The whole file is hashed before anything is sent; UploadFileStart and
            // UploadFileFinish both carry this hash.
            string hash = GetLocalFileHash(file);
            SRT srt = ToSRT(resource.resource_data);
            bool filesMatch = false;
            // srt goes by ref, so the server's changes to it are used by the chunk and finish
            // calls.
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.UploadFileStart(ref srt, hash, ref filesMatch); });
            // When filesMatch comes back true, the method returns success without sending any
            // bytes, calling UploadFileFinish, raising progress events or updating file_size.
            if (!R.Success || filesMatch)
                return R;

            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                long total = stream.Length;
                long sent = 0;
                byte[] buffer = new byte[ChunkSize];
                // A cancel is checked before each chunk is read. A cancel returns before
                // UploadFileFinish, so no new revision is finished.
                while (true)
                {
                    if (publishCancel)
                    {
                        stopped = true;
                        return Failed(strings.errorPublishingCancelled);
                    }
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                        break;
                    // read tells the server how many bytes of buffer are valid. On the last chunk,
                    // the rest of the buffer still holds bytes from the previous read.
                    long offset = sent;
                    R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.UploadFile2(srt, buffer, offset, read); });
                    if (!R.Success)
                        return R;
                    sent += read;
                    // Integer percentage of bytes sent. For example, a 204800-byte file after its
                    // first 65536-byte chunk gives 65536 * 100 / 204800 = 32. The total == 0 test
                    // avoids dividing by zero.
                    int percent = total == 0 ? 100 : (int)(sent * 100 / total);
                    if (progressUpdate != null)
                        progressUpdate(resource.resource_data.resource_name, percent, sent, total);
                    if (PublishProgressEvent != null)
                        PublishProgressEvent(this, resource, file, percent, sent, total);
                }
                // Reached only after every chunk succeeded; it sends the hash and the log message.
                R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.UploadFileFinish(srt, hash, logMessage); });
                if (R.Success)
                {
                    // Updated locally from what was sent. modified uses this machine's UTC clock,
                    // not the server's.
                    resource.resource_data.file_size = total;
                    resource.resource_data.modified = DateTime.UtcNow;
                }
                else if (string.IsNullOrEmpty(R.data.UserError))
                {
                    R.data.UserError = strings.errorPublishingFailedTryAgain;
                }
                return R;
            }
        }

        /// <summary>
        /// Only sets the flag. It takes effect at Upload's next check, so a publish already in
        /// UploadFileFinish still completes.
        /// </summary>
        public void PublishFileCancel()
        {
            publishCancel = true;
        }

        /// <summary>
        /// Fetches the resource's file into destination. With sendEvents the file transfer window
        /// hears of it. cancel comes back true when DownloadFileCancel stopped it.
        /// </summary>
        public LPSReturnStatus DownloadFile(LPSResource resource, string destination, ProgressUpdate progressUpdate, bool sendEvents, ref bool cancel)
        {
            // Cleared at the start, so an earlier cancel does not stop this download.
            downloadCancel = false;
            // Captured once so that Started and Completed report the same revision. The progress
            // events read resource_data.revision afresh on each chunk.
            long revision = resource.resource_data.revision;
            if (sendEvents && DownloadStartedEvent != null)
                DownloadStartedEvent(this, resource, destination, revision);

            LPSReturnStatus R;
            bool stopped = false;
            try
            {
                R = Download(resource, destination, progressUpdate, sendEvents, ref stopped);
            }
            catch (Exception e)
            {
                // Unlike PublishFile, the exception is turned into a status without being logged.
                R = new LPSReturnStatus(e);
            }
            cancel = stopped;
            if (sendEvents && DownloadCompletedEvent != null)
                DownloadCompletedEvent(this, resource, destination, revision, R, stopped);
            return R;
        }

        private LPSReturnStatus Download(LPSResource resource, string destination, ProgressUpdate progressUpdate, bool sendEvents, ref bool stopped)
        {
            long total = 0;
            // The size is fetched first; the loop below stops once that many bytes have arrived.
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetFileSize(resource.resource_data, out total); });
            if (!R.Success)
                return R;

            // FileMode.Create truncates an existing file, so its old contents are gone as soon as
            // the download begins.
            using (FileStream stream = new FileStream(destination, FileMode.Create, FileAccess.Write))
            {
                long received = 0;
                // A do-while loop, so at least one chunk is requested even when total is 0. For
                // example, total 150000 gives chunks of 65536, 65536 and 18928 bytes, which is
                // three calls. An empty or null chunk ends the loop early, with R still
                // successful.
                do
                {
                    if (downloadCancel)
                    {
                        stopped = true;
                        // A failed status, so the partly written file is deleted after the loop.
                        R = Failed("Download cancelled.");
                        break;
                    }
                    byte[] chunk = null;
                    long offset = received;
                    R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.DownloadFile(resource.resource_data, offset, ChunkSize, out chunk); });
                    if (!R.Success)
                        break;
                    if (chunk == null || chunk.Length == 0)
                        break;
                    stream.Write(chunk, 0, chunk.Length);
                    received += chunk.Length;
                    // Math.Min keeps the percentage at 100 if more bytes arrive than GetFileSize
                    // reported.
                    int percent = total == 0 ? 100 : (int)Math.Min(100, received * 100 / total);
                    if (progressUpdate != null)
                        progressUpdate(resource.resource_data.resource_name, percent, received, total);
                    if (sendEvents && DownloadProgressEvent != null)
                        DownloadProgressEvent(this, resource, destination, resource.resource_data.revision, percent, received, total);
                }
                while (received < total);
            }
            // Runs after the using block has closed the stream, so the file is no longer held open
            // when it is deleted.
            if (!R.Success)
                CommonFunctions.DeleteFileSafe(destination);
            return R;
        }

        public void DownloadFileCancel()
        {
            // Only sets the flag; it is checked before the next chunk request.
            downloadCancel = true;
        }

        #endregion

        #region transactions

        /// <summary>
        /// Sends a suggestion with its details (and a note); an existing suggestion takes them
        /// on. The transaction comes back with the server's ids and times.
        /// </summary>
        public LPSReturnStatus SendTransaction(LPSTransaction transaction, List<LPSTransactionDetails> details, LPSTransactionNote note)
        {
            ServerTransaction data = transaction.transaction_data;
            // A null list becomes an empty array, so the service always receives an array of
            // details.
            data.details = details == null ? new ServerTransactionDetail[0] : details.ConvertAll(delegate(LPSTransactionDetails d) { return d.transaction_data; }).ToArray();
            ServerTransactionNote noteData = note == null ? null : note.transaction_note_data;
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws)
            {
                // The call is chosen by whether there is a note. Both values go by ref, so the
                // server's ids and times come back in them.
                return noteData == null ? ws.AddProjectTransaction(ref data) : ws.AddProjectTransactionAndNote(ref data, ref noteData);
            });
            if (R.Success)
            {
                transaction.transaction_data = data;
                // The note's data is replaced only when a note was given with non-null data.
                if (note != null && noteData != null)
                    note.transaction_note_data = noteData;
            }
            return R;
        }

        public LPSReturnStatus SendTransaction(LPSTransaction transaction, List<LPSTransactionDetails> details)
        {
            return SendTransaction(transaction, details, null);
        }

        /// <summary>
        /// Sends the manager's answers: detail statuses and the complete flags.
        /// </summary>
        public LPSReturnStatus ActionOnTransaction(List<LPSTransaction> transactions)
        {
            ServerTransaction[] data = transactions.ConvertAll(delegate(LPSTransaction t) { return t.transaction_data; }).ToArray();
            // All transactions go in one call, and nothing is copied back from the server.
            return Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.ActionOnTransactions(data); });
        }

        /// <summary>
        /// The suggestions on a project, narrowed to a task and a suggestion when those are not 0.
        /// </summary>
        public LPSReturnStatus GetTransactionsForTask(out List<LPSTransaction> transactions, uint resourceId, uint taskUniqueId, uint transactionId)
        {
            ServerTransaction[] data = null;
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetAllTransactionsForTask(resourceId, taskUniqueId, transactionId, out data); });
            // The list is always non-null and is empty on failure, so callers can iterate it
            // without a null check.
            transactions = new List<LPSTransaction>();
            if (R.Success && data != null)
            {
                foreach (ServerTransaction t in data)
                    transactions.Add(new LPSTransaction(t));
            }
            return R;
        }

        public LPSReturnStatus SendTransactionNote(LPSTransactionNote note)
        {
            ServerTransactionNote data = note.transaction_note_data;
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.AddTransactionNote(ref data); });
            if (R.Success)
                note.transaction_note_data = data;
            return R;
        }

        public LPSReturnStatus GetTaskTransactionNotesSince(out List<LPSTransactionNote> notes, uint resourceId, uint taskUniqueId, uint transactionId, DateTime since)
        {
            ServerTransactionNote[] data = null;
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetTransactionNotesSince(resourceId, taskUniqueId, transactionId, since, out data); });
            notes = ToNotes(R, data);
            return R;
        }

        public LPSReturnStatus GetResourceTransactionNotesSince(out List<LPSTransactionNote> notes, uint resourceId, uint resourceUniqueId, uint transactionId, DateTime since)
        {
            ServerTransactionNote[] data = null;
            LPSReturnStatus R = Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetResourceTransactionNotesSince(resourceId, resourceUniqueId, transactionId, since, out data); });
            notes = ToNotes(R, data);
            return R;
        }

        /// <summary>
        /// Shared by both note queries. It returns an empty, non-null list unless the call
        /// succeeded with data.
        /// </summary>
        private static List<LPSTransactionNote> ToNotes(LPSReturnStatus R, ServerTransactionNote[] data)
        {
            List<LPSTransactionNote> notes = new List<LPSTransactionNote>();
            if (R.Success && data != null)
            {
                foreach (ServerTransactionNote n in data)
                    notes.Add(new LPSTransactionNote(n));
            }
            return notes;
        }

        #endregion
    }
}
