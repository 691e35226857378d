using System;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// A comment on a suggestion, sent with it or as a reply.
    /// </summary>
    [Serializable]
    public class LPSTransactionNote
    {
        public ServerTransactionNote transaction_note_data = new ServerTransactionNote();

        public LPSTransactionNote()
        {
        }

        public LPSTransactionNote(ServerTransactionNote note)
        {
            transaction_note_data = note;
        }

        public string Comment
        {
            get { return transaction_note_data.comment; }
        }

        /// <summary>
        /// The sender's name and when the note was sent.
        /// </summary>
        public string Sender
        {
            get
            {
                ServerDataCache cache = UserAccountServer.Cache;
                LPSUser sender = cache == null ? null : cache.GetUser(transaction_note_data.sender_id);
                string name = sender == null ? "Unknown user" : sender.FullName;
                return name + " (" + transaction_note_data.sent_time.ToLocalTime() + ")";
            }
        }
    }
}
