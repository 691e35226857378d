/*
 * Shows the comment thread for one transaction and lets the user post a reply. Initialize stores
 * the ids and reply mode and clears the display, and GetComments then asks the shared facade for
 * task or resource notes, chosen by the type of dmbObj. While a request is pending the control is
 * disabled. Each completion handler moves itself to the UI thread, re-enables the control and
 * unsubscribes itself. SendComment posts a transaction with a note; when that succeeds, the reply
 * box is cleared and GetComments reloads the thread, so a new comment appears only after this
 * round trip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MileMex;
using ObraRo;
using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    public partial class TransactionCommentControl : UserControl
    {
        /// <summary>
        /// Raised on every change of the reply text, including programmatic changes through
        /// NewComment and the clear after a successful send.
        /// </summary>
        public delegate void NewCommentChangedEventHandler();
        public event NewCommentChangedEventHandler NewCommentChangedEvent;

        /// <summary>
        /// One facade serves both requests. Handlers are attached per request and detached on
        /// completion, and Dispose detaches any that are still attached.
        /// </summary>
        private DataManagerServerDataFacade serverFacade = new DataManagerServerDataFacade();

        private uint taskUniqueId;
        private uint resourceId;
        private uint transactionId;

        /// <summary>
        /// Starts true, so the first Initialize with false saves the designer width of the reply
        /// box.
        /// </summary>
        private bool allowReply = true;

        /// <summary>
        /// Holds the reply box width from the last switch out of reply mode, so that switching back
        /// can restore it.
        /// </summary>
        private int replyTextBoxWidth;

        /// <summary>
        /// Defaults to a DMPTask, so requests take the task path until Initialize supplies another
        /// object.
        /// </summary>
        private DMBase dmbObj = new DMPTask();

        public TransactionCommentControl()
        {
            InitializeComponent();
        }

        public String NewComment
        {
            set
            {
                replyTextBox.Text = value;
            }
            get
            {
                return replyTextBox.Text;
            }
        }

        public void AppendText(String text)
        {
            replyTextBox.AppendText(text);
        }

        /// <summary>
        /// Reports focus, not content, so an empty but focused box still counts.
        /// </summary>
        public Boolean IsUserEnteringComment
        {
            get
            {
                return replyTextBox.Focused;
            }
        }

        /// <summary>
        /// Write-only; the value is passed straight to the facade.
        /// </summary>
        public IStatusProvider StatusProvider
        {
            set
            {
                serverFacade.StatusProvider = value;
            }
        }

        /// <summary>
        /// Example: reply mode was on, and the box is 327 wide with a 408-wide comments box.
        /// Initialize(..., false) saves 327, hides Send and widens the box to 408. A later call
        /// with true shows Send and restores 327. A second false call in a row keeps the saved
        /// width, because the first branch needs the old mode to be true.
        /// </summary>
        public void Initialize(uint resourceId, uint taskUniqueId, uint transactionId, Boolean allowReply, DMBase dmbObj)
        {
            this.resourceId = resourceId;
            this.taskUniqueId = taskUniqueId;
            this.transactionId = transactionId;
            if (this.allowReply && !allowReply)
            {
                replyTextBoxWidth = replyTextBox.Width;
            }
            else if (!this.allowReply && allowReply)
            {
                sendReplyButton.Visible = true;
                replyTextBox.Width = replyTextBoxWidth;
            }
            this.allowReply = allowReply;
            this.dmbObj = dmbObj;

            // Only clears the display; callers must call GetComments to load the new thread.
            commentsTextBox.Clear();

            if (!allowReply)
            {
                sendReplyButton.Visible = false;
                replyTextBox.Width = commentsTextBox.Width;
            }
        }

        /// <summary>
        /// The control stays disabled until AddTransactionCompletedEvent runs. The transaction and
        /// the note carry the same text and ids, and the details list is empty.
        /// </summary>
        public void SendComment()
        {
            Enabled = false;
            // Subscribed before the request starts, so the completion cannot arrive unobserved.
            serverFacade.AddTransactionsCompletedEvent += new DataManagerServerDataFacade.AddTransactionsCompletedDeleg(AddTransactionCompletedEvent);

            LPSTransaction transaction = new LPSTransaction();
            transaction.transaction_data.transaction_id = this.transactionId;
            transaction.transaction_data.resource_id = this.resourceId;
            transaction.transaction_data.comment = replyTextBox.Text;

            if (dmbObj is DMPTask)
            {
                transaction.transaction_data.transaction_type = TRANSACTION_TYPES.PROJECT_CHANGE;
            }
            else if (dmbObj is DMPResource)
            {
                transaction.transaction_data.transaction_type = TRANSACTION_TYPES.PROJECT_CHANGE_RESOURCE;
            }

            List<LPSTransactionDetails> transactionDetails = new List<LPSTransactionDetails>();

            LPSTransactionNote newTransactionNote = new LPSTransactionNote();
            newTransactionNote.transaction_note_data.transaction_id = this.transactionId;
            newTransactionNote.transaction_note_data.resource_id = this.resourceId;
            newTransactionNote.transaction_note_data.unique_task_id = this.taskUniqueId;
            newTransactionNote.transaction_note_data.comment = replyTextBox.Text;

            serverFacade.AddTransactions(transaction, transactionDetails, newTransactionNote, false);
        }

        public void ClearComments()
        {
            commentsTextBox.Clear();
        }

        public void GetComments()
        {
            // When all three ids are zero, as after construction, no request is made.
            if (resourceId != 0 || transactionId != 0 || taskUniqueId != 0)
            {
                Enabled = false;
                // Failures are reported inside the comments box instead of through the facade's
                // error message.
                serverFacade.ShowErrorMessageOnFailure = false;
                serverFacade.GetTransactionNotesCompletedEvent += new DataManagerServerDataFacade.GetTransactionNotesCompletedDeleg(GetTransactionNotesCompletedEvent);

                if (dmbObj is DMPTask)
                {
                    serverFacade.GetTaskTransactionNotes(resourceId, taskUniqueId, transactionId);
                }
                else if (dmbObj is DMPResource)
                {
                    serverFacade.GetResourceTransactionNotes(resourceId, taskUniqueId, transactionId);
                }
            }
        }

        private void GetTransactionNotesCompletedEvent(List<LPSTransactionNote> transactionNotes, LPSReturnStatus result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DataManagerServerDataFacade.GetTransactionNotesCompletedDeleg(GetTransactionNotesCompletedEvent), new object[] { transactionNotes, result }); return;
            }
            if (IsDisposed || commentsTextBox.IsDisposed) return;
            try
            {
                Enabled = true;
                // Detaching here stops the next GetComments subscription from adding a second copy
                // of this handler.
                serverFacade.GetTransactionNotesCompletedEvent -= new DataManagerServerDataFacade.GetTransactionNotesCompletedDeleg(GetTransactionNotesCompletedEvent);

                if (result.Success)
                {
                    commentsTextBox.Clear();
                    // Counts the notes so the last one can be found. For example, with 3 notes,
                    // index reaches 3 on the third, and the caret scrolls after its sender line is
                    // appended.
                    int index = 0;
                    foreach (LPSTransactionNote transactionNote in transactionNotes)
                    {
                        index++;
                        // SelectionFont is set before each AppendText so the appended text takes
                        // that font: sender in bold, comment in regular.
                        commentsTextBox.SelectionFont = new System.Drawing.Font(commentsTextBox.Font, System.Drawing.FontStyle.Bold);
                        commentsTextBox.AppendText(transactionNote.Sender + System.Environment.NewLine);
                        if (index == transactionNotes.Count)
                        {
                            commentsTextBox.ScrollToCaret();
                        }
                        commentsTextBox.SelectionFont = new System.Drawing.Font(commentsTextBox.Font, System.Drawing.FontStyle.Regular);
                        commentsTextBox.AppendText(transactionNote.Comment + System.Environment.NewLine + System.Environment.NewLine);
                    }
                }
                else
                {
                    commentsTextBox.SelectionFont = new System.Drawing.Font(commentsTextBox.Font, System.Drawing.FontStyle.Bold);
                    commentsTextBox.AppendText("Failed to load comments." + System.Environment.NewLine + System.Environment.NewLine);
                }

                // Runs on success and on failure alike. It appends the notes of every cached
                // offline transaction under an "Offline" heading, without filtering by id.
                foreach (LPSTransaction transactionData in UserAccountServer.Cache.OfflineTransactions)
                {
                    if (transactionData.transaction_data.notes != null)
                    {
                        foreach (ServerTransactionNote note in transactionData.transaction_data.notes)
                        {
                            LPSTransactionNote transactionNote = new LPSTransactionNote(note);
                            commentsTextBox.SelectionFont = new System.Drawing.Font(commentsTextBox.Font, System.Drawing.FontStyle.Bold);
                            commentsTextBox.AppendText("Offline" + System.Environment.NewLine);
                            commentsTextBox.SelectionFont = new System.Drawing.Font(commentsTextBox.Font, System.Drawing.FontStyle.Regular);
                            commentsTextBox.AppendText(transactionNote.Comment + System.Environment.NewLine + System.Environment.NewLine);            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Enabled was already set to true, so the
                // control stays usable.
                Logging.Log(ex);
            }
        }

        private void sendReplyButton_Click(object sender, EventArgs e)
        {
            SendComment();
            Statistics.Increment(Statistics.STATISTICS_FIELDS.NEW_TRANSACTION_COMMENT);
        }

        /// <summary>
        /// On failure the reply text is kept, so the user can press Send again.
        /// </summary>
        private void AddTransactionCompletedEvent(LPSReturnStatus result, LPSTransaction transaction, LPSTransactionNote note)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DataManagerServerDataFacade.AddTransactionsCompletedDeleg(AddTransactionCompletedEvent), new object[] { result, transaction, note }); return;
            }
            if (IsDisposed) return;
            Enabled = true;
            serverFacade.AddTransactionsCompletedEvent -= new DataManagerServerDataFacade.AddTransactionsCompletedDeleg(AddTransactionCompletedEvent);

            if (result.Success)
            {
                replyTextBox.Clear();
                GetComments();
            }
        }

        private void replyTextBox_TextChanged(object sender, EventArgs e)
        {
            // Send is enabled for any non-empty text, whitespace included.
            if (replyTextBox.Text != null && replyTextBox.Text != String.Empty)
            {
                sendReplyButton.Enabled = true;
            }
            else
            {
                sendReplyButton.Enabled = false;
            }

            if (NewCommentChangedEvent != null)
            {
                NewCommentChangedEvent();
            }
        }

        private void commentsTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Only links that GetWebLink accepts are launched.
            String link = GetWebLink(e.LinkText);
            if (link != null)
            {
                ProcessServices.LaunchProcessInSeperateThread(link);
            }
        }

        private static String GetWebLink(String linkText)
        {
            if (String.IsNullOrEmpty(linkText))
            {
                return null;
            }
            Uri uri;
            if (!Uri.TryCreate(linkText, UriKind.Absolute, out uri)
                && !Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + linkText, UriKind.Absolute, out uri))
            {
                return null;
            }
            if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps
                || uri.Scheme == Uri.UriSchemeFtp || uri.Scheme == Uri.UriSchemeMailto)
            {
                return uri.AbsoluteUri;
            }
            return null;
        }
    }
}
