/*
 * Runs as a hidden form that watches the server-data manager for new or changed transactions,
 * flags the tray envelope icon and pops up one modal notification per transaction.
 * DataManagerAddedEvent subscribes to the manager's events. NewTransactionsReceived keeps only the
 * transactions this user manages, then either shows alerts at once or queues them in
 * pendingNewTransactions until DashboardStartupComplete flushes them. A WinForms timer, with its
 * interval taken from settings, asks the manager to refresh transaction data, and each refresh
 * result can clear the NewTransactions flag through CheckTransactions. Event handlers re-post
 * themselves with BeginInvoke so that shared state is only touched on the form's thread.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    public partial class AlarmTransactionForm : AlarmBaseForm
    {
        /// <summary>
        /// DashboardController.Instance is dereferenced here, so the controller must exist before
        /// this form is built.
        /// </summary>
        protected AlarmTransactionForm()
        {
            InitializeComponent();

            ObraRo.GraphicsServices.FixScaling(this);

            // The form stays invisible. It is still the owner window for the notification dialogs
            // and the target thread for BeginInvoke.
            Visible = false;

            pollTransactionsTimer.Tick += pollTransactionsTimer_Tick;

            DashboardController.Instance.DashboardStartupCompleteDeleg += DashboardStartupComplete;
        }

        /// <summary>
        /// Only gates the popups. The NewTransactions flag and the tray icon are still updated when
        /// this is off.
        /// </summary>
        public bool ShowNewTransactionAlert
        {
            get { return Properties.Settings.Default.ShowNewTransactionAlert; }
            set { Properties.Settings.Default.ShowNewTransactionAlert = value; }
        }

        /// <summary>
        /// Gates both polling and popups. Turning it off stops the timer and makes both the tick
        /// handler and ShowNewTransactionsAlert return early.
        /// </summary>
        public bool TransactionAlarm
        {
            get { return Properties.Settings.Default.TransactionAlarm; }
            set
            {
                // The new value is stored first, since StartPollTransactionsTimer reads it.
                Properties.Settings.Default.TransactionAlarm = value;
                if (value)
                {
                    StartPollTransactionsTimer();
                }
                else
                {
                    StopPollTransactionsTimer();
                }
            }
        }

        /// <summary>
        /// Milliseconds, since it is copied straight into Timer.Interval. The setter calls
        /// StartPollTransactionsTimer, which does nothing unless a manager is attached and
        /// TransactionAlarm is on.
        /// </summary>
        public int PollTransactionsTimeout
        {
            get { return Properties.Settings.Default.PollTransactionsTimeout; }
            set
            {
                Properties.Settings.Default.PollTransactionsTimeout = value;
                StartPollTransactionsTimer();
            }
        }

        /// <summary>
        /// The flag is only raised while a batch is on screen. The alert loop checks it before the
        /// next popup and resets it, so a later batch is not cut short.
        /// </summary>
        public void StopNotifications()
        {
            if (showingAlerts)
            {
                abortNotifications = true;
            }
        }

        /// <summary>
        /// Polling does not begin before startup completes, unless TransactionAlarm or
        /// PollTransactionsTimeout is set first.
        /// </summary>
        private void DashboardStartupComplete()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DashboardStartupComplete));
            }
            else
            {
                startupComplete = true;

                if (DashboardOrganiserForm.Instance != null)
                {
                    DashboardOrganiserForm.Instance.SetTrayEnvelopeIcon();
                }

                // These are transactions that NewTransactionsReceived queued because startup had
                // not finished yet.
                if (pendingNewTransactions.Count > 0)
                {
                    // show alerts whilst startup had been done
                    ShowNewTransactionsAlert(pendingNewTransactions);
                    pendingNewTransactions.Clear();
                }

                StartPollTransactionsTimer();
            }
        }

        /// <summary>
        /// Only a DataManagerServerData is kept. Before startup the timer is left for
        /// DashboardStartupComplete to start.
        /// </summary>
        protected override void DataManagerAddedEvent(DataManagerBase DM)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DataManagerEventHandler(DataManagerAddedEvent),
                    new object[] { DM });
                return;
            }
            if (DM is DataManagerServerData)
            {
                DMSD = (DataManagerServerData)DM;
                DMSD.InitializeCompletedEvent += DMSD_InitializeCompletedEvent;
                DMSD.ServerDataRefreshCompletedEvent += DMSD_ServerDataRefreshCompletedEvent;
                DMSD.NewTransactionsReceivedEvent += NewTransactionsReceived;

                if (startupComplete)
                {
                    StartPollTransactionsTimer();
                }
            }
        }

        protected override void DataManagerRemovedEvent(DataManagerBase DM)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DataManagerEventHandler(DataManagerRemovedEvent),
                    new object[] { DM });
            }
            else
            {
                // Reference comparison, so removal of any other manager is ignored.
                if (DM == DMSD)
                {
                    DMSD.ServerDataRefreshCompletedEvent -= DMSD_ServerDataRefreshCompletedEvent;
                    DMSD.NewTransactionsReceivedEvent -= NewTransactionsReceived;
                    DMSD.InitializeCompletedEvent -= DMSD_InitializeCompletedEvent;
                    DMSD = null;
                    StopPollTransactionsTimer();
                }
            }
        }

        private void StartPollTransactionsTimer()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(StartPollTransactionsTimer));
                return;
            }

            // The interval is re-read from settings on every start, so a changed timeout takes
            // effect here.
            if ((DMSD != null) && TransactionAlarm)
            {
                pollTransactionsTimer.Interval = PollTransactionsTimeout;
                pollTransactionsTimer.Start();
            }
        }

        private void StopPollTransactionsTimer()
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(StopPollTransactionsTimer));
                }
                else
                {
                    pollTransactionsTimer.Stop();
                }
            }
            catch
            {
                // may be disposed - ignore error
            }
        }

        /// <summary>
        /// Runs on the form's thread, since WinForms timers tick through the message loop.
        /// </summary>
        private void pollTransactionsTimer_Tick(object sender, EventArgs e)
        {
            if (!TransactionAlarm)
            {
                return;
            }

            // The alert dialogs are modal and pump messages, so the timer is stopped around them
            // to keep further ticks from firing while a popup is open.
            if (pendingNewTransactions.Count > 0)
            {
                StopPollTransactionsTimer();
                ShowNewTransactionsAlert(pendingNewTransactions);
                pendingNewTransactions.Clear();
                StartPollTransactionsTimer();
            }

            // Results come back through ServerDataRefreshCompletedEvent and
            // NewTransactionsReceivedEvent.
            DMSD.RefreshAsync(this, ServerDataCache.ServerDataType.TRANSACTION, true, null);
        }

        private void DMSD_ServerDataRefreshCompletedEvent(DataManagerServerData sender,
            LPSReturnStatus result, ServerDataCache.ServerDataType types)
        {
            // Stopping and starting restarts the countdown, so the next poll is a full interval
            // after this refresh. For example, a 60000 interval would mean 60 s from now rather
            // than from the last tick.
            if ((types & ServerDataCache.ServerDataType.TRANSACTION) == ServerDataCache.ServerDataType.TRANSACTION || (types & ServerDataCache.ServerDataType.ALL) == ServerDataCache.ServerDataType.ALL)
            {
                StopPollTransactionsTimer();
                StartPollTransactionsTimer();
            }
            // A failed refresh leaves the NewTransactions flag as it is.
            if (result.Success)
            {
                CheckTransactions();
            }
        }

        private void DMSD_InitializeCompletedEvent(DataManagerBase DM)
        {
            CheckTransactions();
        }

        /// <summary>
        /// Only ever clears the flag, never sets it. It clears it when the manager or cache is
        /// missing, or when no incomplete, resource-linked transaction managed by this user
        /// remains.
        /// </summary>
        private void CheckTransactions()
        {
            if (DMSD == null || DMSD.Cache == null
                || DMSD.Cache.Transactions == null
                || GetMyTransactions(DMSD.Cache.Transactions).Count == 0)
            {
                Properties.Settings.Default.NewTransactions = false;

                if (DashboardOrganiserForm.Instance != null)
                {
                    DashboardOrganiserForm.Instance.SetTrayEnvelopeIcon();
                }
            }
        }

        private List<LPSTransaction> GetMyTransactions(List<LPSTransaction> transactions)
        {
            // A match needs all three conditions. The result is a new list, which is empty for an
            // empty input.
            List<LPSTransaction> myTransactions = transactions.FindAll(
                delegate (LPSTransaction T) { return T.IsCurrentUserManager && !T.transaction_data.complete && T.Resource != null; });

            return myTransactions;
        }

        private delegate void DataManagerEventHandler(DataManagerBase DM);
        private delegate void NewTransactionsReceivedHandler(DataEncapsulator source, List<LPSTransaction> newTransactions, List<LPSTransaction> changedTransactions);

        private void NewTransactionsReceived(DataEncapsulator source,
            List<LPSTransaction> newTransactions, List<LPSTransaction> changedTransactions)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new NewTransactionsReceivedHandler(NewTransactionsReceived),
                    new object[] { source, newTransactions, changedTransactions });
                return;
            }
            // stop timer to avoid the blink icon change oscillation when pendingTransactions gets displayed
            List<LPSTransaction> transactions = new List<LPSTransaction>(newTransactions);

            // New and changed transactions are treated alike from here on.
            transactions.AddRange(changedTransactions);
            List<LPSTransaction> myTransactions = GetMyTransactions(transactions);
            // When nothing matches, the flag, the icon and the timer are left untouched.
            if (myTransactions.Count > 0)
            {
                StopPollTransactionsTimer();
                Properties.Settings.Default.NewTransactions = true;
                if (DashboardOrganiserForm.Instance != null)
                {
                    DashboardOrganiserForm.Instance.SetTrayEnvelopeIcon();
                }

                if (startupComplete)
                {
                    ShowNewTransactionsAlert(myTransactions);
                    StartPollTransactionsTimer();
                }
                else
                {
                    pendingNewTransactions.AddRange(myTransactions);
                }
            }
        }

        /// <summary>
        /// Returns at once when either popup or alarm setting is off. This means queued
        /// transactions flushed by the callers are dropped without being shown.
        /// </summary>
        private void ShowNewTransactionsAlert(List<LPSTransaction> newTransactions)
        {
            if (!ShowNewTransactionAlert || !TransactionAlarm)
            {
                return;
            }
            // take a copy of the collection so as not to cause error if list is changed by the timer.
            List<LPSTransaction> transactions = new List<LPSTransaction>(newTransactions);

            showingAlerts = true;

            bool newTransactionsExist;

            try
            {
                // Any transaction not yet completed counts. The first-transaction hook fires only
                // while the FirstTransactionReceived setting is false.
                newTransactionsExist = transactions.Exists(
                    delegate (LPSTransaction transaction) { return !transaction.IsCompleted; });

                if (newTransactionsExist && !Properties.Settings.Default.FirstTransactionReceived && DashboardOrganiserForm.Instance != null)
                {
                    DashboardOrganiserForm.Instance.FirstTransactionReceived();
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }

            // Makes the beep play once per batch, on the first popup actually shown.
            bool first = true;

            try
            {
                foreach (LPSTransaction transaction in transactions)
                {
                    if (DMSD == null || DMSD.Cache == null)
                    {
                        break;
                    }

                    // The NewTransactions flag can be cleared by CheckTransactions while a dialog
                    // is open, since ShowDialog keeps processing events. The check happens before
                    // each popup.
                    if (abortNotifications || !Properties.Settings.Default.NewTransactions)
                    {
                        // user has notification viewed and closed - or has accepted all changes
                        abortNotifications = false;
                        break;
                    }

                    // Changes this user sent or made are skipped without a popup and do not use up
                    // the beep.
                    if (!transaction.IsCurrentUserSender
                        && !transaction.IsCurrentUserModifier)
                    {
                        if (first && Properties.Settings.Default.AlertSound)
                        {
                            SystemSounds.Beep.Play();
                        }
                        first = false;

                        AlertBaseControl control = new AlertBaseControl();
                        LPSResource resource = DMSD.Cache.GetResource(
                            transaction.transaction_data.resource_id);
                        LPSUser sender = DMSD.Cache.GetUser(
                            transaction.transaction_data.sender_id);
                        LPSUser modifier = DMSD.Cache.GetUser(
                            transaction.transaction_data.modifier_id);

                        string text = "Change received:" + Environment.NewLine;

                        if (resource != null)
                        {
                            text += "Resource: " + resource.resource_data.resource_name +
                                Environment.NewLine;
                        }
                        // The modifier is preferred over the sender. If neither user is in the
                        // cache, the From line is omitted.
                        if (modifier != null)
                        {
                            text += "From: " + modifier.user_data.email +
                                Environment.NewLine;
                        }
                        else if (sender != null)
                        {
                            text += "From: " + sender.user_data.email +
                                Environment.NewLine;
                        }
                        if (transaction.transaction_data.comment != null
                            && !transaction.transaction_data.comment.Equals(string.Empty))
                        {
                            text += "Comment: " + transaction.transaction_data.comment +
                                Environment.NewLine;
                        }
                        control.AlertText = text;

                        using (NotifyForm notifyForm = new NotifyForm())
                        {
                            // The count is that of the caller's list. For a batch of two or more,
                            // each popup is given a TimeOut of 3000.
                            if (newTransactions.Count > 1)
                            {
                                notifyForm.TimeOut = 3000;
                            }
                            notifyForm.AlertControl = control;
                            notifyForm.NotificationClickedEvent += notifyForm_NotificationClickedEvent;
                            notifyForm.Tag = transaction;

                            // Blocks here until the dialog closes. The using block disposes it
                            // before the next transaction.
                            notifyForm.ShowDialog(this);

                            // A close by the user abandons the rest of the batch.
                            if (notifyForm.UserClosed)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }

            // Reached even after an exception, because both try blocks swallow and log errors.
            showingAlerts = false;
        }

        private void notifyForm_NotificationClickedEvent(object sender, EventArgs e)
        {
            ShowChanges((NotifyForm)sender);
        }

        /// <summary>
        /// A transaction without details but with notes opens that resource's task directly. Every
        /// other case, including a null Tag, falls through to ManageProjectChanges.
        /// </summary>
        private void ShowChanges(NotifyForm notifyForm)
        {
            if (notifyForm.Tag != null)
            {
                LPSTransaction transaction = (LPSTransaction)notifyForm.Tag;

                if (transaction.transaction_data.details == null || transaction.transaction_data.details.Length == 0)
                {
                    if (transaction.transaction_data.notes != null && transaction.transaction_data.notes.Length > 0)
                    {
                        DashboardOrganiserForm.Instance.OpenProjectFileTask(transaction.Resource, transaction.TaskUniqueId);
                        return;
                    }
                }
            }
            FeatureController.ManageProjectChanges();
        }
    }
}
