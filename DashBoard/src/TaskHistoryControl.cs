using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// The suggestions ever sent for one task, as the server keeps them: when, by whom, which
    /// field, the value before and after, and what became of it.
    /// </summary>
    public class TaskHistoryControl : UserControl
    {
        private ListView historyListView;
        private DataManagerServerDataFacade serverFacade = new DataManagerServerDataFacade();
        private DataManagerProject DMP;
        private DMPTask task;
        private uint resourceID;
        private uint transactionID;

        public TaskHistoryControl()
        {
            historyListView = new ListView();
            historyListView.Dock = DockStyle.Fill;
            historyListView.View = View.Details;
            historyListView.FullRowSelect = true;
            historyListView.Columns.Add("Sent", 130);
            historyListView.Columns.Add("By", 140);
            historyListView.Columns.Add("Field", 120);
            historyListView.Columns.Add("Before", 110);
            historyListView.Columns.Add("After", 110);
            historyListView.Columns.Add("Status", 80);
            Controls.Add(historyListView);
        }

        public void Initialize(DataManagerProject DMP, DMPTask task, uint resourceID, uint transactionID)
        {
            this.DMP = DMP;
            this.task = task;
            this.resourceID = resourceID;
            this.transactionID = transactionID;
        }

        /// <summary>
        /// Asks the server for the task's transactions; the list fills when they arrive. Nothing
        /// is asked while logged out.
        /// </summary>
        public void GetTaskHistory()
        {
            historyListView.Items.Clear();
            if (task == null || !AccountLogin.LoggedIn)
                return;
            serverFacade.GetTransactionsForTaskCompletedEvent -= OnTransactionsForTask;
            serverFacade.GetTransactionsForTaskCompletedEvent += OnTransactionsForTask;
            serverFacade.GetTransactionsForTask(resourceID, (uint)task.TaskOriginalUniqueID, transactionID);
        }

        private void OnTransactionsForTask(List<LPSTransaction> transactions, LPSReturnStatus result)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new DataManagerServerDataFacade.GetTransactionsForTaskCompletedDeleg(OnTransactionsForTask), transactions, result);
                return;
            }
            serverFacade.GetTransactionsForTaskCompletedEvent -= OnTransactionsForTask;
            historyListView.BeginUpdate();
            historyListView.Items.Clear();
            if (transactions != null)
                foreach (LPSTransaction transaction in transactions)
                {
                    string sender = transaction.transaction_data.sender_id.ToString();
                    LPSUser user = UserAccountServer.Cache != null ? UserAccountServer.Cache.Users.Find(u => u.user_data.user_id == transaction.transaction_data.sender_id) : null;
                    if (user != null)
                        sender = user.user_data.email;
                    if (transaction.transaction_data.details == null)
                        continue;
                    foreach (ServerTransactionDetail detail in transaction.transaction_data.details)
                    {
                        ListViewItem item = new ListViewItem(transaction.transaction_data.creation_time.ToLocalTime().ToString());
                        item.SubItems.Add(sender);
                        item.SubItems.Add(string.IsNullOrEmpty(detail.property) ? "(deleted)" : CommonFunctions.GetDisplayName(DMP, task, detail.property));
                        item.SubItems.Add(detail.value_before);
                        item.SubItems.Add(detail.value_after);
                        item.SubItems.Add(detail.status.ToString());
                        historyListView.Items.Add(item);
                    }
                }
            historyListView.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            serverFacade.GetTransactionsForTaskCompletedEvent -= OnTransactionsForTask;
            base.Dispose(disposing);
        }
    }
}
