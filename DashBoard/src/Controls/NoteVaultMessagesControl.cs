/*
 * Shows Notevault messages from either the inbox or the archive in a sortable list, with the
 * selected message's details, its project's tasks and archive or restore actions below it. The
 * radio buttons call Reload, which rebuilds the list from NotevaultOrganizer.Instance and
 * re-selects the previously selected message through the Message property. A selection change
 * fills the lower panel and the task combo box, and the task buttons open EditTaskDialog for the
 * chosen task. Sorting uses ListViewItemComparer, and the header sort arrows are set through Win32
 * header messages. With visual styles on, the Project column is removed and items are grouped by
 * project name, which shifts the other column indexes down by one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MelnoTia.Windows.PInvokes;
using ObraRo;


namespace DashBoard.Controls
{
    public partial class NoteVaultMessagesControl : UserControl
    {
        /// <summary>
        /// Nesting count of FreezePainting requests; redraw is switched off when it goes from 0 to
        /// 1 and back on when it returns to 0.
        /// </summary>
        private int paintFrozen = 0;

        /// <summary>
        /// Column that currently carries the header sort arrow, or -1 for none; SetSortIcons clears
        /// the arrow from it, and ColumnClick uses it to decide whether to toggle the order.
        /// </summary>
        private int sortedColumn = -1;
        /// <summary>
        /// Index of the Sent column: 2 while the Project column exists and 1 once the constructor
        /// removes it; SortListView compares this column as dates.
        /// </summary>
        private int DateColumnIndex = 2;

        public NoteVaultMessagesControl()
        {
            InitializeComponent();
            // Disables the detail panel until a message is selected.
            ClearMessageInfo();
            // This visual-style test must stay the same as the one in Reload, which builds each
            // item's subitems to match whichever columns remain.
            if (VisualStyleInformation.IsSupportedByOS && VisualStyleInformation.IsEnabledByUser)
            {
                messagesListView.Columns.Remove(this.projectColumnHeader);
                DateColumnIndex = 1;
            }
            // Initial sort is by the Sent column, which also records it in sortedColumn through
            // SetSortIcons.
            SortListView(DateColumnIndex, SortOrder.Ascending);
        }

        /// <summary>
        /// A true request is counted only while the handle exists and the control is visible, and a
        /// false request with a count of 0 does nothing. Example: true, true, false leaves the
        /// count at 1 with redraw still off; a second false brings it to 0, turns redraw on and
        /// invalidates the control and its children.
        /// </summary>
        protected bool FreezePainting
        {
            get
            {
                return this.paintFrozen > 0;
            }
            set
            {
                if ((value) && IsHandleCreated && Visible)
                {
                    this.paintFrozen++;
                    if (paintFrozen == 1)
                        MelnoTia.Windows.PInvokes.Win32.SetRedraw(this.Handle, false);
                }

                if (!value)
                {
                    if (this.paintFrozen <= 0)
                    {
                    }
                    else
                    {
                        this.paintFrozen--;

                        if (this.paintFrozen == 0)
                        {
                            MelnoTia.Windows.PInvokes.Win32.SetRedraw(this.Handle, true);
                            this.Invalidate(true);
                        }
                    }
                }
            }
        }

        #region Public Methods (2)

        public void Activated()
        {
            // Reloads so the list reflects the organizer's current messages each time the control
            // is activated.
            this.Reload();
        }

        public void DeActivating(System.ComponentModel.CancelEventArgs e)
        {
        }

        #endregion Public Methods

        #region Private Methods (17)

        /// <summary>
        /// Copies the inbox or archive messages, depending on the radio buttons, and relabels the
        /// archive button to match. It then rebuilds all items and groups and re-selects the old
        /// message by reference. If that message has left this view (for example after being
        /// archived), nothing is selected and the detail panel is cleared.
        /// </summary>
        public void Reload()
        {
            messagesListView.SuspendLayout();

            List<NotevaultMessage> messages = new List<NotevaultMessage>();
            if (this.inboxRadioButton.Checked)
            {
                foreach (NotevaultMessage m in NotevaultOrganizer.Instance.InboxMessages)
                {
                    messages.Add(m);
                }
                this.archiveButton.Text = "Archive";
            }
            else
            {
                foreach (NotevaultMessage m in NotevaultOrganizer.Instance.ArchiveMessages)
                {
                    messages.Add(m);
                }
                this.archiveButton.Text = "Restore to Inbox";
            }

            // Captured before Items.Clear, because the Message getter reads the selection, and
            // clearing the items drops it.
            NotevaultMessage oldMessage = this.Message;
            this.messagesListView.Items.Clear();
            this.messagesListView.Groups.Clear();

            foreach (NotevaultMessage m in messages)
            {
                ListViewItem item = new ListViewItem();
                item.Tag = m;
                // With the Project column removed, the first column is From, so the resource name
                // becomes the item text; otherwise the project name does, and the resource name is
                // added as a subitem below. Subitem order must follow the column order.
                if (VisualStyleInformation.IsSupportedByOS && VisualStyleInformation.IsEnabledByUser)
                {
                    item.Text = m.ResourceName;
                }
                else
                {
                    item.Text = m.ProjectName;
                }
                // The Groups indexer returns null when no group has this key, so a group is
                // created for the first message of each project and reused for the rest.
                ListViewGroup group = this.messagesListView.Groups[m.ProjectName];
                if (group == null)
                {
                    group = new ListViewGroup(m.ProjectName, m.ProjectName);
                    this.messagesListView.Groups.Add(group);
                }
                item.Group = group;
                if (!VisualStyleInformation.IsSupportedByOS || !VisualStyleInformation.IsEnabledByUser)
                {
                    item.SubItems.Add(m.ResourceName);
                }
                // The comparer parses this text back with DateTime.Parse when sorting the Sent
                // column, so the text must be in a form it accepts.
                item.SubItems.Add(m.Sent.ToString());
                item.SubItems.Add(m.Message);
                item.ToolTipText = String.Empty;
                item.ToolTipText += "Project: " + m.ProjectName;
                item.ToolTipText += "\nResource: " + m.ResourceName;
                item.ToolTipText += "\nSent: " + m.Sent.ToString();
                item.ToolTipText += "\nMessage: " + m.Message;
                messagesListView.Items.Add(item);
            }

            // The setter clears the selection first, so SelectedIndexChanged runs and refreshes or
            // clears the detail panel.
            this.Message = oldMessage;
            if (this.Message == null)
            {
                ClearMessageInfo();
            }

            messagesListView.ResumeLayout();
        }

        private void messagesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            NotevaultMessage m = this.Message;
            // Reset first so that a message without a valid DMP shows no tasks from the previously
            // selected one.
            tasksComboBox.DataSource = null;
            if (m == null)
            {
                ClearMessageInfo();
                return;
            }
            splitContainer1.Panel2.Enabled = true;

            senderLabel.Text = m.ResourceName;
            sentLabel.Text = m.Sent.ToString();
            messageTextBox.Text = m.Message;
            if (m.DMP != null && m.DMP.IsValid)
            {
                this.tasksComboBox.DataSource = m.DMP.Tasks;
            }
        }

        /// <summary>
        /// Leaves the task combo box alone; callers reset its DataSource themselves.
        /// </summary>
        private void ClearMessageInfo()
        {
            splitContainer1.Panel2.Enabled = false;
            senderLabel.Text = String.Empty;
            sentLabel.Text = String.Empty;
            messageTextBox.Text = String.Empty;
        }

        /// <summary>
        /// Clicking the sorted column while it is ascending makes it descending; any other click
        /// sorts ascending. Example: clicking Sent three times gives descending, then ascending,
        /// then descending, since the constructor already sorted it ascending.
        /// </summary>
        private void messagesListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (messagesListView.Sorting == SortOrder.Ascending && sortedColumn == e.Column)
            {
                messagesListView.Sorting = SortOrder.Descending;
            }
            else
            {
                messagesListView.Sorting = SortOrder.Ascending;
            }
            SortListView(e.Column, messagesListView.Sorting);
        }

        /// <summary>
        /// Assigning ListViewItemSorter makes the ListView sort its items at once with the new
        /// comparer.
        /// </summary>
        private void SortListView(int columnIndex, SortOrder sortOrder)
        {
            Type datatype = typeof(string);
            if (columnIndex == DateColumnIndex)
            {
                datatype = typeof(DateTime);
            }
            this.messagesListView.ListViewItemSorter =
                new ListViewItemComparer(columnIndex, sortOrder, datatype);
            SetSortIcons(columnIndex);
        }

        /// <summary>
        /// Reads the old column's header format, clears both arrow flags and writes it back. It
        /// then sets the up or down arrow on the new column according to Sorting. Any exception is
        /// logged and swallowed, and in that case sortedColumn keeps its old value.
        /// </summary>
        private void SetSortIcons(int newSortColumn)
        {
            try
            {
                IntPtr headerHandle = Win32.GetListViewHeader(messagesListView.Handle);

                IntPtr oldSortColumn = new IntPtr(this.sortedColumn);

                if (this.sortedColumn != -1 && this.sortedColumn != newSortColumn)
                {
                    Win32.HDITEM oldItem = new Win32.HDITEM();
                    oldItem.mask = (int)Win32.HeaderItemMask.Format;

                    Win32.SendMessageITEM(headerHandle, (int)Win32.HeaderItemMessages.HDM_GETITEMW,
                        oldSortColumn, ref oldItem);
                    oldItem.fmt = oldItem.fmt & ~(int)Win32.HeaderItemFormat.HDF_SORTDOWN
                        & ~(int)Win32.HeaderItemFormat.HDF_SORTUP;
                    Win32.SendMessageITEM(headerHandle, (int)Win32.HeaderItemMessages.HDM_SETITEMW, oldSortColumn,
                        ref oldItem);
                }

                IntPtr newColumn = new IntPtr(newSortColumn);

                Win32.HDITEM item = new Win32.HDITEM();
                item.mask = (int)Win32.HeaderItemMask.Format;

                Win32.SendMessageITEM(headerHandle, (int)Win32.HeaderItemMessages.HDM_GETITEMW,
                    newColumn, ref item);
                if (this.messagesListView.Sorting == SortOrder.Ascending)
                {
                    item.fmt = item.fmt & ~(int)Win32.HeaderItemFormat.HDF_SORTDOWN;
                    item.fmt = item.fmt | (int)Win32.HeaderItemFormat.HDF_SORTUP;
                }
                else
                {
                    item.fmt = item.fmt & ~(int)Win32.HeaderItemFormat.HDF_SORTUP;
                    item.fmt = item.fmt | (int)Win32.HeaderItemFormat.HDF_SORTDOWN;
                }
                Win32.SendMessageITEM(headerHandle, (int)Win32.HeaderItemMessages.HDM_SETITEMW, newColumn,
                    ref item);

                this.sortedColumn = newSortColumn;
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// The getter returns the Tag of the first selected item, or null. The setter selects the
        /// first item whose Tag is the same object and scrolls it into view; null or a message not
        /// in the list leaves nothing selected.
        /// </summary>
        private NotevaultMessage Message
        {
            get
            {
                NotevaultMessage m = null;
                if (messagesListView.SelectedItems.Count > 0)
                {
                    m = (NotevaultMessage)messagesListView.SelectedItems[0].Tag;
                }
                return m;
            }
            set
            {
                this.messagesListView.SelectedItems.Clear();
                if (value == null)
                {
                    return;
                }
                for (int index = 0; index < messagesListView.Items.Count; index++)
                {
                    // Both operands are typed as object here, so this is a reference comparison:
                    // an equal but distinct message object would not match.
                    if (value == this.messagesListView.Items[index].Tag)
                    {
                        this.messagesListView.SelectedIndices.Add(index);
                        this.messagesListView.EnsureVisible(index);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the text of one subitem, multiplying by 1 or -1 for the sort order. Plain text
        /// comparison would put "10" before "9", which is why the date column is parsed first. If
        /// either date fails to parse, it falls back to text comparison, and any other exception
        /// (such as a missing subitem) makes the items compare equal.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            private int col;
            private Type type;
            private SortOrder order;
            /// <summary>
            /// Defaults to ascending text comparison of the first column.
            /// </summary>
            public ListViewItemComparer()
            {
                col = 0;
                type = typeof(string);
                order = SortOrder.Ascending;
            }

            public ListViewItemComparer(int column, SortOrder sortOrder, Type dataType)
            {
                col = column;
                order = sortOrder;
                type = dataType;
            }

            public int Compare(object x, object y)
            {
                try
                {
                    int compareOrder = (order == SortOrder.Ascending) ? 1 : -1;
                    ListViewItem a = (ListViewItem)x;
                    ListViewItem b = (ListViewItem)y;

                    if (type == typeof(DateTime))
                    {
                        try
                        {
                            DateTime da = DateTime.Parse(a.SubItems[col].Text);
                            DateTime db = DateTime.Parse(b.SubItems[col].Text);
                            return da.CompareTo(db) * compareOrder;
                        }
                        catch
                        {
                            // Fall through to comparing the text like a string.
                        }
                    }

                    return String.Compare(a.SubItems[col].Text, b.SubItems[col].Text) * compareOrder;
                }
                catch { }
                return 0;
            }
        }

        /// <summary>
        /// Returns the selected task. When there is also a selected message, a server resource and
        /// cached transactions, it first passes the cached transactions whose resource belongs to
        /// the message's DMP to ProcessTransactionsForTask.
        /// </summary>
        private DMPTask Task
        {
            get
            {
                DMPTask t = (DMPTask)this.tasksComboBox.SelectedItem;
                NotevaultMessage message = this.Message;
                if (t != null && message != null)
                {
                    LPSResource resource = message.DMP.GetServerResource();
                    if (resource != null && UserAccountServer.Cache != null && UserAccountServer.Cache.Transactions != null)
                    {
                        List<LPSTransaction> transactionsForDMPResource = UserAccountServer.Cache.Transactions.FindAll(T => message.DMP.ContainsResource(T.transaction_data.resource_id));
                        message.DMP.ProcessTransactionsForTask(t, transactionsForDMPResource, new ProjectTransactionHelper());
                    }
                }
                return (t);
            }
        }

        /// <summary>
        /// The handler is attached only while the modal dialog is open; the separate delegate
        /// instance detaches it, because delegates for the same method and target compare equal.
        /// The dialog opens on its notes page with the message text already added.
        /// </summary>
        private void taskNotesButton_Click(object sender, EventArgs e)
        {
            DMPTask t = this.Task;
            if (t == null || Message == null || Message.DMP == null)
            {
                return;
            }
            this.Message.DMP.TransactionsSentEvent += new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
            using (EditTaskDialog setTaskDialog = new EditTaskDialog(this.Message.DMP, t, DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK, null))
            {
                setTaskDialog.JumpToNotesPage();
                setTaskDialog.AddNotes(messageTextBox.Text);
                setTaskDialog.ShowDialog();
            }
            this.Message.DMP.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
        }

        /// <summary>
        /// Same subscribe, show and unsubscribe sequence as taskNotesButton_Click, but without
        /// prefilled notes.
        /// </summary>
        private void editTaskButton_Click(object sender, EventArgs e)
        {
            DMPTask t = this.Task;
            if (t == null || Message == null || Message.DMP == null)
            {
                return;
            }
            this.Message.DMP.TransactionsSentEvent += new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
            using (EditTaskDialog setTaskDialog = new EditTaskDialog(this.Message.DMP, t, DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK, null))
            {
                setTaskDialog.ShowDialog();
            }
            this.Message.DMP.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
        }

        private void tasksComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both task buttons are usable only while a task is selected.
            if (this.tasksComboBox.SelectedItem != null)
            {
                this.taskNotesButton.Enabled = true;
                this.editTaskButton.Enabled = true;
            }
            else
            {
                this.taskNotesButton.Enabled = false;
                this.editTaskButton.Enabled = false;
            }
        }

        void DMP_TransactionsSentEvent(DataManagerProject sender, LPSReturnStatus R)
        {
            // The event may be raised off the UI thread, so it is re-posted to the control's
            // thread before the data manager is touched.
            if (InvokeRequired)
            {
                this.BeginInvoke(new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent), sender, R);
                return;
            }
            if (R.Success && UserAccountServer.CurrentDataManager != null)
            {
                // After a successful send, it asks for the transaction data to be refreshed
                // asynchronously.
                UserAccountServer.CurrentDataManager.RefreshAsync(this, ServerDataCache.ServerDataType.TRANSACTION, true, null);
            }
        }

        #endregion Private Methods

        private void inboxRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Switching views raises CheckedChanged on both radio buttons, and checking Checked
            // makes only the newly checked one reload.
            if (this.inboxRadioButton.Checked)
            {
                this.Reload();
            }
        }

        private void archiveRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.archiveRadioButton.Checked)
            {
                this.Reload();
            }
        }

        private void archiveButton_Click(object sender, EventArgs e)
        {
            // In the inbox view the selected message is archived, and in the archive view it is
            // restored, as the button text set by Reload says. After the reload the moved message
            // is no longer listed, so the selection and detail panel are cleared.
            if ((this.Message != null) && (this.inboxRadioButton.Checked))
            {
                NotevaultOrganizer.Instance.ArchiveMessage(this.Message);
            }
            else if (this.Message != null)
            {
                NotevaultOrganizer.Instance.RestoreMessage(this.Message);
            }
            this.Reload();

        }

    } // End of class NoteVaultMessagesControl
} // End of namespace DashBoard.Controls
