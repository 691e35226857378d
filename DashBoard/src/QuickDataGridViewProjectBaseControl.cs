/*
 * Shows the row items of one or more DataManagerProjects, colours the suggested changes on them,
 * and lets the user accept, reject or clear those changes per cell or per task, or send new
 * suggestions. Edits never touch a shown task directly: SetupTaskForEditing makes a copy, and the
 * copy goes to DataManagerProject.SendTransaction. The server's answer comes back through
 * DMP_TransactionsSentEvent, which ends edit mode only on success. EditRowIndex of -1 means no row
 * is being edited; StartEditMode sets it and shows the InlineEditControl bar, and EndEditMode
 * hides the bar and clears editedObject. Most hooks here are virtual with empty, false or zero
 * bodies, filled in by the subclasses that own the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DashBoard.net.liveprojectserver;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// A grid over one or more projects: the row objects come from the DataManagerProjects in DMPs,
    /// suggestions (transactions) are shown on them, and rows are edited inline, each edit being
    /// sent as a suggestion. The subclasses keep the row lists and decide what a row is.
    /// </summary>
    public class QuickDataGridViewProjectBaseControl : QuickDataGridViewControl
    {
        public delegate void TransactionsAddedEventHandler();
        public event TransactionsAddedEventHandler TransactionsAddedEvent;
        public delegate void InlineEditOperationCompletedEventHandler(object sender, DataManagerProject.TASKCHANGETYPE operation);
        /// <summary>
        /// Raised once an inline edit has been sent successfully or confirmed in the information
        /// dialog, carrying the operation that edit performed.
        /// </summary>
        public event InlineEditOperationCompletedEventHandler InlineEditOperationCompletedEvent;
        /// <summary>
        /// Raised by StartEditMode and EndEditMode through the Send helpers, so listeners can lock
        /// other UI while a row is edited.
        /// </summary>
        public event EventHandler EditModeStarted;
        public event EventHandler EditModeEnded;

        /// <summary>
        /// In the base class every row belongs to the first entry; subclasses with several projects
        /// override GetDMP.
        /// </summary>
        public List<DataManagerProject> DMPs;
        public GroupBy Group;
        public DMPTable Table;
        public bool ProjectLoaded = false;

        public bool AllowTransactions = false;
        public bool AllowAcceptance = true;
        public bool ShowChangedBorder = true;
        public bool PrependParentTaskName = false;
        public bool KeepProjectOutline = true;
        public bool ShowParentTree = false;
        public bool ShowProjectSummaryTask = false;

        protected List<LPSTransaction> transactions;
        protected ProjectTransactionHelper transactionSettings = new ProjectTransactionHelper();
        protected bool transactionsPending = false;
        protected bool refreshPending = false;

        /// <summary>
        /// Empty means no default sort; DefaultSort turns null into empty so GetDefaultSortColumn
        /// needs only one emptiness test.
        /// </summary>
        protected string defaultSortColumn = string.Empty;
        protected ListSortDirection defaultSortDirection = ListSortDirection.Ascending;

        // Inline editing: the row being edited, its edited copy and what the edit will send.
        public int EditRowIndex = -1;
        /// <summary>
        /// The copy being edited; EndEditMode sets it back to null, so it is non-null only while
        /// EditRowIndex is not -1.
        /// </summary>
        public object editedObject;
        /// <summary>
        /// Read into a local before EndEditMode at each completion point, so the completed event
        /// carries this edit's operation even if an override of EndEditMode changes it.
        /// </summary>
        protected DataManagerProject.TASKCHANGETYPE operation = DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK;
        protected bool inlineRowValidating = false;
        protected InlineEditControl inlineEditControl;

        /// <summary>
        /// The bar shown under a row in edit mode: a comment for the suggestion, send, cancel and,
        /// for tasks, the full information dialog.
        /// </summary>
        protected class InlineEditControl : UserControl
        {
            private TextBox commentTextBox = new TextBox();
            private Button sendButton = new Button();
            private Button cancelButton = new Button();
            private Button informationButton = new Button();
            /// <summary>
            /// Every button routes straight back to the owning grid, which holds all edit state;
            /// the bar itself keeps only the comment text.
            /// </summary>
            private QuickDataGridViewProjectBaseControl owner;

            public InlineEditControl(QuickDataGridViewProjectBaseControl owner)
            {
                this.owner = owner;
                BackColor = SystemColors.Info;
                BorderStyle = BorderStyle.FixedSingle;
                // Fixed pixel layout: label at 4, comment box 66 to 286, Send 292 to 352, Cancel
                // 356 to 416, Information 420 to 510, inside a total width of 516.
                Height = 28;
                Label label = new Label();
                label.Text = "Comment:";
                label.AutoSize = true;
                label.Location = new Point(4, 7);
                commentTextBox.Location = new Point(66, 3);
                commentTextBox.Width = 220;
                sendButton.Text = "Send";
                sendButton.Location = new Point(292, 2);
                sendButton.Size = new Size(60, 22);
                sendButton.Click += delegate { this.owner.CommitInlineEdit(); };
                cancelButton.Text = "Cancel";
                cancelButton.Location = new Point(356, 2);
                cancelButton.Size = new Size(60, 22);
                cancelButton.Click += delegate { this.owner.CancelInlineEdit(); };
                informationButton.Text = "Information...";
                informationButton.Location = new Point(420, 2);
                informationButton.Size = new Size(90, 22);
                informationButton.Click += delegate { this.owner.EditInformation(); };
                Width = 516;
                Controls.AddRange(new Control[] { label, commentTextBox, sendButton, cancelButton, informationButton });
            }

            public string NewComment
            {
                get { return commentTextBox.Text; }
                set { commentTextBox.Text = value; }
            }

            public bool ShowInformationButton
            {
                set { informationButton.Visible = value; }
            }
        }

        public QuickDataGridViewProjectBaseControl()
        {
            // Built once and kept hidden; it enters the grid's Controls only while an edit is
            // shown, so Dispose must release it, since removing it from Controls means the grid's
            // own disposal no longer reaches it.
            inlineEditControl = new InlineEditControl(this);
            inlineEditControl.Visible = false;
        }

        #region Properties

        public List<LPSTransaction> Transactions
        {
            get { return transactions; }
            set { transactions = value; }
        }

        public ProjectTransactionHelper TransactionSettings
        {
            get { return transactionSettings; }
            // A null value is swapped for a fresh helper so StyleChangedRow and StyleChangedCell
            // can call TransactionSettings without checking for null.
            set { transactionSettings = value != null ? value : new ProjectTransactionHelper(); }
        }

        public virtual DataManagerProject GetDMP(int rowIndex)
        {
            // Null when the list is missing or empty, so callers must handle a grid with no
            // project.
            return DMPs != null && DMPs.Count > 0 ? DMPs[0] : null;
        }

        /// <summary>
        /// The row item at the top of the view; setting it scrolls that item to the top.
        /// </summary>
        public virtual object FirstDisplayedRowItem
        {
            get
            {
                // FirstDisplayedScrollingRowIndex is -1 when no row is on screen, and the getter
                // then returns null.
                if (FirstDisplayedScrollingRowIndex != -1)
                    return GetRowItem(FirstDisplayedScrollingRowIndex);
                return null;
            }
            set
            {
                // A grid with no height has nothing to scroll, and a null item cannot be matched.
                if (value == null || Height <= 0)
                    return;
                for (int i = 0; i < RowCount; i++)
                {
                    // Items are compared by reference, so an equal but distinct copy of a row item
                    // is not found.
                    if (GetRowItem(i) == value)
                    {
                        // The search stops at the first match even if that row is hidden, and a
                        // hidden match leaves the scroll position unchanged.
                        if (Rows[i].Visible)
                            FirstDisplayedScrollingRowIndex = i;
                        return;
                    }
                }
            }
        }

        public List<object> GetAllVisibleItems()
        {
            List<object> items = new List<object>();
            for (int i = 0; i < RowCount; i++)
                if (Rows[i].Visible)
                {
                    object item = GetRowItem(i);
                    // Rows without an item are skipped, so the list can be shorter than the number
                    // of visible rows.
                    if (item != null)
                        items.Add(item);
                }
            return items;
        }

        public virtual bool SetRowItemVisible(object item, bool selectRow, int offset)
        {
            return false;
        }

        public virtual void ClearData()
        {
            // An open edit is cancelled first, so the edit bar and EditRowIndex never point into
            // rows that are about to vanish.
            if (EditRowIndex != -1)
                CancelInlineEdit();
            QuickRowStyles.Clear();
            Rows.Clear();
            ProjectLoaded = false;
        }

        #endregion

        #region Grouping and sorting

        public virtual void GroupRows()
        {
        }

        /// <summary>
        /// The sort used when the user has not sorted by a column; an empty name means the rows'
        /// own order.
        /// </summary>
        public virtual void DefaultSort(string columnName, ListSortDirection sortDirection)
        {
            defaultSortColumn = columnName == null ? string.Empty : columnName;
            defaultSortDirection = sortDirection;
        }

        protected DataGridViewColumn GetDefaultSortColumn()
        {
            if (string.IsNullOrEmpty(defaultSortColumn))
                return null;
            // A name lookup comes first; when no column has that name, the saved name is tried as
            // a bound property instead.
            DataGridViewColumn column = Columns[defaultSortColumn];
            if (column == null)
                column = GetColumnByProperty(defaultSortColumn);
            return column;
        }

        #endregion

        #region Transactions

        public virtual void SetTransactions(List<LPSTransaction> trans, ProjectTransactionHelper transactionSettings)
        {
            Transactions = trans;
            TransactionSettings = transactionSettings;
        }

        protected virtual void DoNotShowTransactions()
        {
        }

        protected void SendTransactionAddedEvent()
        {
            if (TransactionsAddedEvent != null)
                TransactionsAddedEvent();
        }

        public virtual void RefreshChangedRows()
        {
        }

        protected virtual void UpdateTask(DMBase task)
        {
        }

        protected virtual void UpdateTask(DMBase task, int index)
        {
            UpdateTask(task);
        }

        /// <summary>
        /// The property a cell shows, as changes name it: the column name.
        /// </summary>
        public virtual string GetCellProperty(DataGridViewCell currentCell)
        {
            if (currentCell == null || currentCell.ColumnIndex < 0)
                return string.Empty;
            // Changes are matched by this name, so a column whose Name differs from the changed
            // property finds nothing unless a subclass overrides this method.
            return Columns[currentCell.ColumnIndex].Name;
        }

        public virtual ChangeListDescriptor GetChangesForCell(DMBase obj, DataGridViewCell cell)
        {
            if (obj == null || cell == null || !obj.HasChanges)
                return null;
            // Null whenever the object has no changes, which the accept, reject and clear helpers
            // read as nothing to do.
            return ChangeListDescriptor.GetChange(obj.changes, GetCellProperty(cell));
        }

        public void AcceptCurrentChange(DMBase task, DataGridViewCell cell)
        {
            ChangeListDescriptor change = GetChangesForCell(task, cell);
            if (change == null)
                return;
            // Accepting takes the suggested value when one exists; UserMadeSelection with a
            // non-null SelectedValue is what the colouring and sending code reads as accepted.
            if (change.SuggestedList.Count > 0)
                change.SelectedValue = change.GetSuggestedValue();
            change.UserMadeSelection = true;
            UpdateTask(task);
        }

        public void RejectCurrentChange(DMBase task, DataGridViewCell cell)
        {
            ChangeListDescriptor change = GetChangesForCell(task, cell);
            if (change == null)
                return;
            // Rejecting is stored as a user selection with a null value; RejectChanges and the
            // colouring both rely on exactly that pair.
            change.SelectedValue = null;
            change.UserMadeSelection = true;
            UpdateTask(task);
        }

        public void ClearCurrentChange(DMBase task, DataGridViewCell cell)
        {
            ChangeListDescriptor change = GetChangesForCell(task, cell);
            if (change == null)
                return;
            change.SelectedValue = null;
            // Clearing drops the user's choice entirely, so the change shows again as an open
            // suggestion.
            change.UserMadeSelection = false;
            UpdateTask(task);
        }

        public void AcceptCurrentTask(DMBase task)
        {
            if (task == null || !task.HasChanges)
                return;
            foreach (ChangeListDescriptor change in task.changes)
            {
                if (change.SuggestedList.Count > 0)
                    change.SelectedValue = change.GetSuggestedValue();
                change.UserMadeSelection = true;
            }
            UpdateTask(task);
        }

        public void RejectCurrentTask(DMBase task)
        {
            RejectCurrentTask(task, false);
        }

        public void RejectCurrentTask(DMBase task, bool OnlyCurrentlyUnselected)
        {
            if (task == null || !task.HasChanges)
                return;
            task.RejectAllChanges(OnlyCurrentlyUnselected);
            UpdateTask(task);
        }

        public void ClearCurrentTask(DMBase task)
        {
            if (task == null || !task.HasChanges)
                return;
            foreach (ChangeListDescriptor change in task.changes)
            {
                change.SelectedValue = null;
                change.UserMadeSelection = false;
            }
            UpdateTask(task);
        }

        protected void ClearCompletedChanges(DMBase task)
        {
            foreach (ChangeListDescriptor change in task.changes)
                change.ClearCompletedChanges();
        }

        protected void ClearChangedChanges(DMBase task)
        {
            foreach (ChangeListDescriptor change in task.changes)
                change.ClearChangedChanges();
        }

        /// <summary>
        /// Changes the user rejected are closed as rejected on the server.
        /// </summary>
        protected void RejectChanges(DMBase task)
        {
            if (task == null || !task.HasChanges)
                return;
            List<LPSTransaction> rejected = new List<LPSTransaction>();
            for (int i = 0; i < task.changes.Count; i++)
            {
                ChangeListDescriptor change = task.changes[i];
                // Only changes the user rejected go to the server; FinalizeChanges can return a
                // transaction that covers several changes, so the Contains test keeps each one
                // once.
                if (change.UserMadeSelection && change.SelectedValue == null)
                    foreach (LPSTransaction transaction in task.FinalizeChanges(ref change, TD_STATUS.REJECTED, null))
                        if (!rejected.Contains(transaction))
                            rejected.Add(transaction);
            }
            if (rejected.Count > 0)
            {
                // All rejected transactions are marked complete and sent together in a single
                // ActionOnTransaction call.
                foreach (LPSTransaction transaction in rejected)
                    transaction.transaction_data.complete = true;
                try
                {
                    LPSReturnStatus status = new LiveProjectServer().ActionOnTransaction(rejected);
                    status.ShowErrorMessage(false, false);
                }
                catch (Exception e)
                {
                    // A failure is logged and not rethrown, so UpdateTask still refreshes the row
                    // afterwards.
                    Logging.Log(e);
                }
            }
            UpdateTask(task);
        }

        public virtual void ClearAllCompletedChanges()
        {
        }

        public virtual void ClearAllSelections()
        {
        }

        public virtual void RejectAllChanges(bool OnlyCurrentlyUnselected)
        {
        }

        public virtual int AcceptWithoutConflict(bool OnlyCurrentlyUnselected)
        {
            return 0;
        }

        public virtual int NumberOfChanges()
        {
            return 0;
        }

        /// <summary>
        /// The answer to a sent suggestion: on success the edit ends, otherwise it stays open so
        /// the user can try again.
        /// </summary>
        protected void DMP_TransactionsSentEvent(DataManagerProject sender, LPSReturnStatus R)
        {
            // The answer can arrive off the UI thread; BeginInvoke runs this handler again on the
            // UI thread before any control is touched.
            if (InvokeRequired)
            {
                BeginInvoke(new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent), new object[] { sender, R });
                return;
            }
            if (sender != null)
            {
                // The handler unsubscribes itself, so each subscription made for a send handles
                // exactly one answer.
                sender.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
                sender.ShowSuggestionSentMessage(this, R);
            }
            Cursor = Cursors.Default;
            Enabled = true;
            // A missing status, missing data or non-success status leaves edit mode open with the
            // bar visible, so the user can change the row and send again.
            if (R != null && R.data != null && R.data.status == net.liveprojectserver.STATUS_TYPES.SUCCESS)
            {
                DataManagerProject.TASKCHANGETYPE done = operation;
                EndEditMode();
                SendInlineEditOperationCompletedEvent(done);
            }
        }

        #endregion

        public event EventHandler MultitaskTransactionSendingStarted;
        public event EventHandler MultitaskTransactionSendingCompleted;
        /// <summary>
        /// The list of new tasks, handed to every task and move dialog opened from this grid.
        /// </summary>
        public List<DMPTask> NewTasks = new List<DMPTask>();
        /// <summary>
        /// Holds the delete dialog while it is open; the send handler gets its task and comment
        /// from the sender argument instead.
        /// </summary>
        private SendCommentDialog sendCommentDialog;

        #region Task operations

        /// <summary>
        /// Shows the task in the task dialog, where an edit is sent as a suggestion.
        /// </summary>
        public void EditTask(DMPTask task)
        {
            // Group headers and tasks with no project cannot be edited, and the call quietly does
            // nothing for them.
            if (task == null || task.IsGroupHeader || task.DMP == null)
                return;
            using (EditTaskDialog dialog = new EditTaskDialog(task.DMP, task, DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK, NewTasks))
            {
                dialog.ShowDialog(this);
                // Changed rows are refreshed whatever the dialog result, because the dialog may
                // have sent a suggestion before it closed.
                RefreshChangedRows();
            }
        }

        public void ShowTaskHistory(DMPTask task)
        {
            if (task == null || task.IsGroupHeader || task.DMP == null)
                return;
            using (EditTaskDialog dialog = new EditTaskDialog(task.DMP, task, DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK, NewTasks))
            {
                // Same dialog as EditTask, opened on its history page; nothing is refreshed
                // afterwards because viewing history changes nothing.
                dialog.JumpToTaskHistoryPage();
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// One dialog edits several tasks: the fields set there are sent as a suggestion for each.
        /// </summary>
        public void EditTasks(List<DMPTask> editTasks)
        {
            if (editTasks == null || editTasks.Count == 0)
                return;
            // A single task goes through the ordinary dialog; the multi-task dialog is used only
            // for two or more.
            if (editTasks.Count == 1)
            {
                EditTask(editTasks[0]);
                return;
            }
            DMPTask first = editTasks[0];
            using (EditTaskDialog dialog = new EditTaskDialog(first.DMP, first, DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK, NewTasks, true))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                List<DMBase.PropertyChangeDescriptor> changes = dialog.GetMultiTaskChanges();
                string comment = dialog.GetManagerComment();
                // Nothing is sent and no sending events fire when the dialog set no field and gave
                // no comment.
                if (changes.Count == 0 && string.IsNullOrEmpty(comment))
                    return;
                if (MultitaskTransactionSendingStarted != null)
                    MultitaskTransactionSendingStarted(this, EventArgs.Empty);
                foreach (DMPTask task in editTasks)
                {
                    // Tasks without a project are skipped, while the rest of the batch is still
                    // sent.
                    if (task.DMP == null)
                        continue;
                    // Each task gets its own editing copy, and each changed property takes the
                    // value from the dialog's task; three selected tasks with one field set give
                    // three copies with that value and three transactions.
                    DMPTask copy = SetupTaskForEditing(task);
                    foreach (DMBase.PropertyChangeDescriptor change in changes)
                        copy.SetProperty(change.Property, dialog.Task.GetPropertyValue(change.Property));
                    string error = string.Empty;
                    CustomField failedField = null;
                    task.DMP.SendTransaction(this, copy, comment, DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK, true, true, ref error, ref failedField);
                }
                if (MultitaskTransactionSendingCompleted != null)
                    MultitaskTransactionSendingCompleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Suggests a new place in the outline for the task.
        /// </summary>
        public void MoveTask(DMPTask task)
        {
            if (task == null || task.IsGroupHeader || task.DMP == null || task.IsRejected)
                return;
            // The copy is made before the dialog opens because the dialog edits the copy, and that
            // copy is what gets sent once the dialog closes with OK.
            DMPTask copy = SetupTaskForEditing(task);
            using (MoveTaskDialog dialog = new MoveTaskDialog())
            {
                dialog.Initialize(task.DMP, copy, NewTasks);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            string error = string.Empty;
            CustomField failedField = null;
            task.DMP.SendTransaction(this, copy, string.Empty, DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK, true, true, ref error, ref failedField);
        }

        /// <summary>
        /// Existing tasks are deleted by a suggestion sent from the comment dialog; an unsent new
        /// task is rejected here.
        /// </summary>
        public void DeleteTask(DMPTask task)
        {
            if (task == null || task.IsGroupHeader || task.IsRejected || task.DMP == null || !task.DMP.IsValid)
                return;
            // A new task that was never sent is rejected locally instead: its unselected changes
            // are rejected first, then RejectChanges closes the rejected ones on the server.
            if (task.isNew)
            {
                RejectCurrentTask(task, true);
                RejectChanges(task);
                return;
            }
            using (sendCommentDialog = new SendCommentDialog(task))
            {
                sendCommentDialog.SendSuggestionEvent += new EventHandler(sendCommentDialog_SendSuggestionEvent);
                string name = task.TaskName;
                // Long names are cut so the title stays short: a 40-character name becomes its
                // first 30 characters plus "...", 33 in total.
                if (name.Length > 33)
                    name = name.Substring(0, 30) + "...";
                sendCommentDialog.Text = "Delete '" + name + "'";
                // The dialog result only feeds statistics; the deletion itself is sent from the
                // SendSuggestionEvent handler while the dialog is still open.
                if (sendCommentDialog.ShowDialog(this) == DialogResult.Cancel)
                    Statistics.Increment(Statistics.STATISTICS_FIELDS.NUMBER_OF_CANCEL_LISTITEM_DELETIONS);
                else
                    Statistics.Increment(Statistics.STATISTICS_FIELDS.NUMBER_OF_LISTITEM_DELETIONS);
            }
        }

        private void sendCommentDialog_SendSuggestionEvent(object sender, EventArgs e)
        {
            SendCommentDialog dialog = (SendCommentDialog)sender;
            DMPTask task = (DMPTask)dialog.Task;
            string error = string.Empty;
            CustomField failedField = null;
            // The task itself is sent, not a copy, with its DELETE_TASK operation; the dialog
            // closes only when SendTransaction returns true, so a failed send keeps it open for
            // another try.
            if (task.DMP.SendTransaction(this, task, dialog.NewComment, DataManagerProject.TASKCHANGETYPE.DELETE_TASK, false, false, ref error, ref failedField))
                dialog.Close();
        }

        #endregion

        /// <summary>
        /// Opens the suggestions of a changed task for accepting or rejecting.
        /// </summary>
        public void ShowChanges(DMPTask task)
        {
            // Opens nothing when the task has no changes or this grid does not allow accepting
            // them.
            if (task == null || !task.HasChanges || !AllowAcceptance)
                return;
            using (TransactionAcceptDialog dialog = new TransactionAcceptDialog(task.DMP, task, true))
            {
                dialog.ShowDialog(this);
                UpdateTask(task);
            }
        }

        /// <summary>
        /// Colours a row for a change: accepted, rejected, the user's choice, detail errors, then
        /// the suggestion colour. Returns whether the row has a change border.
        /// </summary>
        protected bool StyleChangedRow(QuickRowStyle style, DMBase item, ChangeListDescriptor change)
        {
            // The border depends on the whole item, while the colour depends on this one change;
            // the first matching branch below sets the colour.
            style.PaintHighlightBorder = ShowChangedBorder && TransactionSettings.ShowChangesToChanges(item);
            if (change.IsAccepted)
            {
                // An accepted or rejected change hidden by the settings keeps the current
                // background and is never given the suggestion colour.
                if (TransactionSettings.ShowAccepted(change))
                    style.BackgroundColor = Properties.Settings.Default.ColorAcceptedTransaction;
            }
            else if (change.IsRejected)
            {
                if (TransactionSettings.ShowRejected(change))
                    style.BackgroundColor = Properties.Settings.Default.ColorRejectedTransaction;
            }
            else if (change.UserMadeSelection)
                style.BackgroundColor = change.SelectedValue != null ? Properties.Settings.Default.ColorAcceptedTransaction : Properties.Settings.Default.ColorRejectedTransaction;
            else if (change.hasDetailErrors)
                style.BackgroundColor = Properties.Settings.Default.ColorErrorTransaction;
            else if (change.IsVisible)
                style.BackgroundColor = Properties.Settings.Default.ColorTransactions;
            else
                style.BackgroundColor = change.SuggestedColor;
            return style.PaintHighlightBorder;
        }

        /// <summary>
        /// Colours one cell for a change in the same order, with conflicts before the suggestion
        /// colour; hidden accepted or rejected changes are not marked. Returns whether the cell
        /// has a change border.
        /// </summary>
        protected bool StyleChangedCell(QuickRowStyle style, RowTagInfo.CellChange cellChange, ChangeListDescriptor change)
        {
            bool paint = true;
            // Unlike the row version, a hidden accepted or rejected change clears paint, and
            // conflicts get a colour of their own before the suggestion colour.
            if (change.IsAccepted)
            {
                if (TransactionSettings.ShowAccepted(change))
                    cellChange.CellBackgroundColor = Properties.Settings.Default.ColorAcceptedTransaction;
                else
                    paint = false;
            }
            else if (change.IsRejected)
            {
                if (TransactionSettings.ShowRejected(change))
                    cellChange.CellBackgroundColor = Properties.Settings.Default.ColorRejectedTransaction;
                else
                    paint = false;
            }
            else if (change.UserMadeSelection)
                cellChange.CellBackgroundColor = change.SelectedValue != null ? Properties.Settings.Default.ColorAcceptedTransaction : Properties.Settings.Default.ColorRejectedTransaction;
            else if (change.hasDetailErrors)
                cellChange.CellBackgroundColor = Properties.Settings.Default.ColorErrorTransaction;
            else if (change.hasConflicts)
                cellChange.CellBackgroundColor = Properties.Settings.Default.ColorConflictedTransaction;
            else
                cellChange.CellBackgroundColor = change.SuggestedColor;

            // The cell border depends on this change alone, not on the whole item as in
            // StyleChangedRow.
            cellChange.PaintHighlightBorder = ShowChangedBorder && TransactionSettings.ShowChanged(change);
            // A cell change is stored only when it has a colour to show or a border to draw, so
            // hidden changes without a border leave RowTag untouched.
            if (paint || cellChange.PaintHighlightBorder)
                AddCellChange(style, cellChange);
            return cellChange.PaintHighlightBorder;
        }

        protected static void AddCellChange(QuickRowStyle style, RowTagInfo.CellChange change)
        {
            // The RowTag is created lazily with its first cell change; later changes are appended
            // to it.
            if (style.RowTag == null)
                style.RowTag = new RowTagInfo(change);
            else
                style.RowTag.AddCellChange(change);
        }

        #region Inline editing

        /// <summary>
        /// The copy an edit works on: suggested values are taken in for fields the user may edit,
        /// the user's own choices for the others, and assignment suggestions on its assignments.
        /// </summary>
        protected DMPTask SetupTaskForEditing(DMPTask task)
        {
            // ShowSelectedValues is off only for the Clone call and put back afterwards, so the
            // task on screen keeps its display setting.
            bool showSuggestion = task.ShowSelectedValues;
            task.ShowSelectedValues = false;
            DMPTask newTask = (DMPTask)task.Clone();
            // The project is set on the copy explicitly so it can be sent through the same
            // DataManagerProject.
            newTask.DMP = task.DMP;
            task.ShowSelectedValues = showSuggestion;
            // A rejected task gets no snapshot of its own here.
            if (!newTask.IsRejected)
                newTask.TakeSnapshot();

            foreach (ChangeListDescriptor CD in newTask.changes)
            {
                // Assignment changes are skipped in this first pass and applied to the assignments
                // in the last loop.
                if (DMPAssignment.IsAssignmentProperty(CD.PropertyName))
                    continue;
                if (!DMPTask.EditablePropertiesList.Contains(CD.PropertyName))
                {
                    // For a field the user may not edit, only an explicit user choice is copied;
                    // suggestions are not.
                    if (CD.SelectedValue != null)
                        newTask.SetProperty(CD.PropertyName, CD.SelectedValue);
                    continue;
                }
                object value = CD.GetSuggestedValue(newTask.IsRejected, newTask.isNew);
                if (value == null)
                    continue;
                if (CD.PropertyName == "TaskOutlineLevel")
                    newTask.SetProperty(CD.PropertyName, (int)value + newTask.TaskOutlineLevelOffset);
                else
                    newTask.SetProperty(CD.PropertyName, value);
            }

            foreach (DMPAssignment assignment in newTask.TaskResourceAssignments)
                if (assignment.GetSnapshot() == null)
                    assignment.TakeSnapshot();

            foreach (ChangeListDescriptor CD in newTask.changes)
            {
                if (!DMPAssignment.IsAssignmentProperty(CD.PropertyName))
                    continue;
                DMPAssignment assignment = newTask.GetAssignment(DMPAssignment.GetPropertyResourceName(CD.PropertyName));
                object value = CD.GetSuggestedValue(newTask.IsRejected, newTask.isNew);
                // A suggestion for a resource the copy has no assignment for is dropped.
                if (assignment != null && value != null)
                    assignment.SetProperty(DMPAssignment.GetPropertyName(CD.PropertyName), value);
            }
            return newTask;
        }

        public virtual object GetEditedItem()
        {
            return editedObject;
        }

        public virtual bool InlineEditBeginEdit(object editedItem)
        {
            return false;
        }

        public virtual bool InlineEditBeginEdit(int rowIndex)
        {
            return false;
        }

        protected virtual bool InlineEditBeginCellEdit(DataGridViewCellCancelEventArgs e)
        {
            return false;
        }

        protected virtual void InlineEditInsert()
        {
        }

        protected virtual void InlineEditDelete()
        {
        }

        protected virtual bool CannotEdit()
        {
            return false;
        }

        protected virtual bool CommitChanges()
        {
            return true;
        }

        protected virtual Form EditInformationDialog()
        {
            return null;
        }

        protected virtual bool AllowInlineEditTaskInformation
        {
            get { return false; }
        }

        protected virtual void ShowInformationDialog(int rowIndex)
        {
        }

        /// <summary>
        /// A cell edit starts the row's edit mode when the subclass has set up an edited copy.
        /// </summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            if (e.Cancel)
                return;
            // Only one row may be in edit mode at a time: a cell in any other row cannot start
            // editing until that edit ends.
            if (!AllowEdit || ReadOnly || (EditRowIndex != -1 && EditRowIndex != e.RowIndex))
            {
                e.Cancel = true;
                return;
            }
            // The subclass decides whether this cell starts an edit, normally by preparing
            // editedObject, and may still cancel it.
            if (InlineEditBeginCellEdit(e) && !e.Cancel)
                StartEditMode(e.RowIndex);
        }

        /// <summary>
        /// Keys in edit mode: Escape cancels, Enter sends, Insert and Delete add or remove a row.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // These keys are handled only when no cell editor is open, so Escape and Enter inside
            // an editor still reach the editor first.
            if (!IsCurrentCellInEditMode)
            {
                if (e.KeyCode == Keys.Escape && EditRowIndex != -1)
                {
                    CancelInlineEdit();
                    return true;
                }
                // Sending needs Ctrl+Enter; a plain Enter goes on to the grid's own handling.
                if (e.KeyCode == Keys.Enter && EditRowIndex != -1 && e.Modifiers == Keys.Control)
                {
                    CommitInlineEdit();
                    return true;
                }
                // Insert and Delete add or remove rows only while no row is being edited.
                if (AllowEdit && !ReadOnly && EditRowIndex == -1 && e.KeyCode == Keys.Insert)
                {
                    InlineEditInsert();
                    return true;
                }
                if (AllowEdit && !ReadOnly && EditRowIndex == -1 && e.KeyCode == Keys.Delete)
                {
                    InlineEditDelete();
                    return true;
                }
            }
            return base.ProcessDataGridViewKey(e);
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            // A double-click opens information only when editing is off and no edit is open; a
            // header row index of -1 is ignored.
            if (e.RowIndex >= 0 && EditRowIndex == -1 && !IsCurrentCellInEditMode && (ReadOnly || !AllowEdit))
                ShowInformationDialog(e.RowIndex);
        }

        protected virtual void StartEditMode(int rowIndex)
        {
            // A negative index ends any current edit instead of starting one.
            if (rowIndex < 0)
            {
                EndEditMode();
                return;
            }
            EditRowIndex = rowIndex;
            InvalidateRow(rowIndex);
            ShowInlineEditControl();
            SendEditModeStartedEvent();
        }

        protected virtual void EndEditMode()
        {
            if (EditRowIndex == -1)
                return;
            HideInlineEditControl();
            // The index is saved before the reset so the old row can be repainted, but only while
            // it still exists after rows were removed.
            int row = EditRowIndex;
            EditRowIndex = -1;
            editedObject = null;
            if (row < RowCount)
                InvalidateRow(row);
            SendEditModeEndedEvent();
        }

        public virtual void CommitInlineEdit()
        {
            if (EditRowIndex == -1)
                return;
            // EndEdit pushes the value in the open cell editor first, so CommitChanges sees it;
            // edit mode stays open until DMP_TransactionsSentEvent reports success.
            EndEdit();
            CommitChanges();
        }

        public virtual void CancelInlineEdit()
        {
            if (EditRowIndex == -1)
                return;
            // CancelEdit throws away the value in the open cell editor before edit mode ends.
            CancelEdit();
            EndEditMode();
        }

        /// <summary>
        /// Opens the full information dialog on the edited object; its OK sends the edit, so edit
        /// mode ends.
        /// </summary>
        private void EditInformation()
        {
            // The Information button is visible only when this is true, but the check also guards
            // other callers.
            if (!AllowInlineEditTaskInformation)
                return;
            EndEdit();
            // A null dialog from the hook is allowed by using and simply does nothing; only OK
            // ends edit mode.
            using (Form dialog = EditInformationDialog())
            {
                if (dialog != null && dialog.ShowDialog(this) == DialogResult.OK)
                {
                    DataManagerProject.TASKCHANGETYPE done = operation;
                    EndEditMode();
                    SendInlineEditOperationCompletedEvent(done);
                }
            }
        }

        protected void ShowInlineEditControl()
        {
            // The comment is cleared each time, so a comment from an earlier edit is never sent
            // again.
            inlineEditControl.NewComment = string.Empty;
            inlineEditControl.ShowInformationButton = AllowInlineEditTaskInformation;
            if (!Controls.Contains(inlineEditControl))
                Controls.Add(inlineEditControl);
            // The bar is positioned before it becomes visible, so it never flashes at its old
            // place.
            EditCellLocationChanged();
            inlineEditControl.Visible = true;
            inlineEditControl.BringToFront();
        }

        protected void HideInlineEditControl()
        {
            inlineEditControl.Visible = false;
            if (Controls.Contains(inlineEditControl))
                Controls.Remove(inlineEditControl);
        }

        /// <summary>
        /// Keeps the edit bar under the edited row, or above it when there is no room below.
        /// </summary>
        public void EditCellLocationChanged()
        {
            // Does nothing while no row is being edited, or the index is past the last row.
            if (EditRowIndex < 0 || EditRowIndex >= RowCount || !inlineEditControl.Visible && !Controls.Contains(inlineEditControl))
                return;
            Rectangle rowRect = GetRowDisplayRectangle(EditRowIndex, false);
            int y = rowRect.Bottom;
            // An off-screen row has an empty display rectangle, so the bar then sits just under
            // the column headers.
            if (rowRect.Height == 0)
                y = ColumnHeadersHeight;
            else if (y + inlineEditControl.Height > ClientSize.Height)
                y = Math.Max(ColumnHeadersHeight, rowRect.Top - inlineEditControl.Height);
            // The bar starts after the row headers when they are shown, so it lines up with the
            // data cells.
            inlineEditControl.Location = new Point(RowHeadersVisible ? RowHeadersWidth : 0, y);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            // Scrolling moves the edited row, so the bar is moved with it.
            if (EditRowIndex != -1)
                EditCellLocationChanged();
        }

        protected void SendEditModeStartedEvent()
        {
            if (EditModeStarted != null)
                EditModeStarted(this, EventArgs.Empty);
        }

        protected void SendEditModeEndedEvent()
        {
            if (EditModeEnded != null)
                EditModeEnded(this, EventArgs.Empty);
        }

        protected void SendInlineEditOperationCompletedEvent(DataManagerProject.TASKCHANGETYPE completedOperation)
        {
            if (InlineEditOperationCompletedEvent != null)
                InlineEditOperationCompletedEvent(this, completedOperation);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The bar is released here because it may not be in Controls when the grid disposes
            // its children.
            if (disposing && inlineEditControl != null)
            {
                inlineEditControl.Dispose();
                inlineEditControl = null;
            }
            base.Dispose(disposing);
        }
    }
}
