/*
 * Keeps a per-computer list of note messages and fills it from the server data cache. Collect
 * turns notes from others on managed projects into messages, once per note and user, and
 * InboxMessages runs it each time it is read. Archiving only flips a flag. The list survives
 * restarts through Store and Restore, which serialize the whole organizer as XML in isolated
 * storage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using ObraRo;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// The NoteVault messages: the notes others sent with suggestions on the server projects the
    /// logged-in user manages, taken from the server data as they arrive, in an inbox and an
    /// archive that are kept on this computer.
    /// </summary>
    public class NotevaultOrganizer
    {
        private const string FileName = "NotevaultMessages.xml";
        private static NotevaultOrganizer instance;

        /// <summary>
        /// A public field so the XML serializer saves it. It holds the messages of every user of
        /// this computer, told apart by UserId.
        /// </summary>
        public List<NotevaultMessage> Messages = new List<NotevaultMessage>();

        /// <summary>
        /// The first read loads the stored file, so the stored list is in place before any message
        /// is added.
        /// </summary>
        public static NotevaultOrganizer Instance
        {
            get
            {
                if (instance == null)
                    Restore();
                return instance;
            }
        }

        private static uint CurrentUserId
        {
            // 0 means nobody is logged in; Collect then adds nothing and the filters match only
            // messages stored with UserId 0.
            get { return UserAccountServer.CurrentUser == null ? 0 : UserAccountServer.CurrentUser.user_data.user_id; }
        }

        public List<NotevaultMessage> InboxMessages
        {
            get
            {
                // The inbox is brought up to date on each read; the archive is not.
                Collect();
                return Messages.FindAll(delegate(NotevaultMessage m) { return m.UserId == CurrentUserId && !m.Archived; });
            }
        }

        public List<NotevaultMessage> ArchiveMessages
        {
            get { return Messages.FindAll(delegate(NotevaultMessage m) { return m.UserId == CurrentUserId && m.Archived; }); }
        }

        public void ArchiveMessage(NotevaultMessage message)
        {
            // Only the flag changes; nothing is saved until Store is called.
            message.Archived = true;
        }

        public void RestoreMessage(NotevaultMessage message)
        {
            message.Archived = false;
        }

        /// <summary>
        /// Adds the notes not seen before: sent by others, on projects the user manages.
        /// </summary>
        public void Collect()
        {
            ServerDataCache cache = UserAccountServer.Cache;
            uint userId = CurrentUserId;
            if (cache == null || cache.Transactions == null || userId == 0)
                return;
            foreach (LPSTransaction transaction in cache.Transactions)
            {
                LPSResource resource = cache.GetResource(transaction.transaction_data.resource_id);
                // A note is kept only when its project resource is known and managed by the
                // current user.
                if (resource == null || transaction.transaction_data.notes == null || !cache.IsResourceManager(resource))
                    continue;
                foreach (ServerTransactionNote note in transaction.transaction_data.notes)
                {
                    // Own notes are skipped, and so is a note already held for this user under the
                    // same note ID, archived or not. That way archived notes do not come back, and
                    // each user gets their own copy.
                    if (note.sender_id == userId || Messages.Exists(delegate(NotevaultMessage m) { return m.NoteId == note.transaction_note_id && m.UserId == userId; }))
                        continue;
                    LPSUser sender = cache.GetUser(note.sender_id);
                    NotevaultMessage message = new NotevaultMessage();
                    message.NoteId = note.transaction_note_id;
                    message.UserId = userId;
                    message.ResourceId = resource.resource_data.resource_id;
                    message.ProjectName = resource.resource_data.resource_name;
                    // Holds the sender's full name, left empty when the sender is unknown.
                    message.ResourceName = sender == null ? string.Empty : sender.FullName;
                    message.Sent = note.sent_time.ToLocalTime();
                    message.Message = note.comment ?? string.Empty;
                    Messages.Add(message);
                }
            }
        }

        public static void Restore()
        {
            // Cleared first, so a failed or empty read ends with a fresh empty organizer. Errors
            // are logged, not thrown.
            instance = null;
            try
            {
                using (FileStream file = IOServices.GetIsolatedStorageFile(FileName))
                {
                    if (file.Length > 0)
                        instance = (NotevaultOrganizer)new XmlSerializer(typeof(NotevaultOrganizer)).Deserialize(file);
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            if (instance == null)
                instance = new NotevaultOrganizer();
        }

        public static void Store()
        {
            // There is nothing to save when the list was never loaded.
            if (instance == null)
                return;
            try
            {
                using (FileStream file = IOServices.GetIsolatedStorageFile(FileName))
                {
                    // The file is cut to zero length first, so a shorter XML leaves no old bytes
                    // at its end.
                    file.SetLength(0);
                    new XmlSerializer(typeof(NotevaultOrganizer)).Serialize(file, instance);
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }
    }
}
