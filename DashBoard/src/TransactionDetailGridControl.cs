/*
 * Shows the pending, errored or orphaned server transaction details that touch one property of one
 * task as grid rows, and lets the user tick one row at a time to choose its suggested value.
 * SetInputs must run first: it builds the columns, copies the earlier choice from the
 * ChangeListDescriptor, fills a DataTable in ExtractTransactionsToTable, loads it, colours the
 * suggestion cells in AnalyzeTransactions and re-ticks the saved choice. Row positions are used as
 * indexes into CLD.SuggestedList throughout, and SelectColumnIndex is shared by the checkbox logic
 * and the row styling. Accept, Reject and Clear then set SelectedValue and UserMadeSelection for
 * the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// Transaction Selector from list that returns the SELECTED Option
    /// </summary>
    public class TransactionDetailGridControl : QuickDataGridViewGTableControl
    {
        /// <summary>
        /// Raised from OnCellValueChanged only when the user ticks a row, after SelectedValue has
        /// been set to that row's suggestion.
        /// </summary>
        public delegate void ClearSelectionEventHandler();
        public event ClearSelectionEventHandler ClearSelectionEvent;
        /// <summary>
        /// Holds short.MaxValue until ExtractTransactionsToTable sets it to the table position of
        /// "Select" (1, after transaction_id). The same index is read from grid cells in Accept and
        /// from DataRow items in SetQuickStyles.
        /// </summary>
        private int SelectColumnIndex = short.MaxValue; //Default column index to hit it if it isnt set correctly;
        /// <summary>
        /// Backs AllowSelection; ExtractTransactionsToTable reads it to hide the Select column, so
        /// it must be set before SetInputs.
        /// </summary>
        public bool allowSelection = true;

        /// <summary>
        /// Include the Selection Column to allow for user to select rows
        /// </summary>
        [Description("Include the Selection Column to allow for user to select rows")]
        [DisplayName("Include Select")]
        public bool AllowSelection { get => allowSelection; set => allowSelection = value; }
     
        /// <summary>
        /// Filled from CLD.Transactions in SetInputs; its positions match CLD.ExpectedList and
        /// CLD.SuggestedList, which are read with the same index i.
        /// </summary>
        private List<LPSTransaction> transactions;
        /// <summary>
        /// Searched by sender id to show each transaction's sender email.
        /// </summary>
        private List<LPSUser> users;
        private String property;
        private DMBase task;
        ChangeListDescriptor CLD;
        int unique_task_id;
        public bool ShowCompleted;

        /// <summary>
        /// One item of CLD.SuggestedList, or null after Reject, Clear or unticking a row.
        /// </summary>
        public object SelectedValue;
        /// <summary>
        /// Separates an explicit rejection (true with a null SelectedValue) from no decision at all
        /// (false); SetQuickStyles uses it to paint unticked rows as rejected.
        /// </summary>
        public bool UserMadeSelection;

        private System.ComponentModel.IContainer components = null;

        public TransactionDetailGridControl() : base()
        {
            // Only sets header style and wires the tooltip handler; columns and data come later
            // from SetInputs.
            InitializeComponent();
        }

        public void Accept()
        {
            // The first ticked row wins, and its grid index is taken as its position in
            // CLD.SuggestedList.
            foreach (DataGridViewRow row in Rows)
            {
                if ((bool)row.Cells[SelectColumnIndex].Value)
                {
                    SelectedValue = CLD.SuggestedList[row.Index];
                    UserMadeSelection = true;
                    return;
                }
            }
            // With nothing ticked, accepting falls back to the first suggestion and ticks its row;
            // with an empty list nothing changes.
            if (CLD.SuggestedList.Count > 0)
            {
                SelectedValue = CLD.SuggestedList[0];
                UserMadeSelection = true;
                SetSuggestedCheckbox(SelectedValue);
            }
        }

        public void Reject()
        {
            // No row has index int.MaxValue, so every box is unticked. ClearSelect also resets
            // UserMadeSelection, so it has to be set to true afterwards.
            ClearSelect(int.MaxValue);
            UserMadeSelection = true;
            SelectedValue = null;
            // With no row ticked and UserMadeSelection true, every row is painted in the rejected
            // colour.
            SetQuickStyles();
        }

        public void Clear()
        {
            ClearSelect(int.MaxValue);
            UserMadeSelection = false;
            SelectedValue = null;
            // UserMadeSelection is false here, so every row's style is switched off.
            SetQuickStyles();
        }

        private void SetSuggestedCheckbox(object SelectedValue)
        {
            for (int index = 0; index < Rows.Count; index++)
            {
                // Ticks only the first row whose suggestion equals the value. A null value matches
                // no row.
                if (CLD.SuggestedList[index].Equals(SelectedValue))
                {
                    this[SelectColumnIndex, index].Value = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Unticks every row except rowindex and forgets the current choice, so callers set
        /// SelectedValue and UserMadeSelection after calling it.
        /// </summary>
        private void ClearSelect(int rowindex)
        {
            for (int index = 0; index < Rows.Count; index++)
            {
                DataGridViewRow row = Rows[index];
                if (row.Index != rowindex)
                    row.Cells[SelectColumnIndex].Value = false;
            }
            this.SelectedValue = null;
            this.UserMadeSelection = false;
        }

        private void OnCurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            if (this.IsCurrentCellDirty)
            {
                // Commits a checkbox click at once, so CellValueChanged fires on the click rather
                // than when focus leaves the cell.
                this.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Detached while ClearSelect writes to the other rows' checkboxes, so those writes do
            // not re-enter this handler; it is re-attached at the end.
            CellValueChanged -= OnCellValueChanged;

            // Only the Select column holds bool values, so edits to other columns are ignored.
            if (CurrentData.Rows[e.RowIndex][e.ColumnIndex].GetType() == typeof(bool))
            {
                SuspendEvents();
                // Unticking every other row makes the checkboxes act like radio buttons. If the
                // row was unticked instead, the choice stays cleared.
                ClearSelect(e.RowIndex);

                if ((bool)CurrentData.Rows[e.RowIndex][e.ColumnIndex])
                {                    
                    SelectedValue = CLD.SuggestedList[e.RowIndex];
                    UserMadeSelection = true;

                    if (ClearSelectionEvent != null)
                    {
                        ClearSelectionEvent();
                    }
                }

                if (UsingQuickStyles)
                {
                    SetQuickStyles();
                }
                ResumeEvents();
            }

            CellValueChanged += OnCellValueChanged;
        }

        private void TransactionAcceptanceGridControl_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            e.ToolTipText = GetCellToolTip(e.RowIndex, e.ColumnIndex);
        }

        public void SetInputs(DMBase task, string propertyname, ChangeListDescriptor CLD)
        {
            // Columns must exist before the lines below use Columns["Select"] and
            // ExtractTransactionsToTable renames the SuggestedValue header.
            Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_ACCEPTANCE_COLUMNS, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TRANSACTIONS_ACCEPTANCE_COLUMNS));
            Columns["Select"].Width = 50;

            this.task = task;
            this.CLD = CLD;
            // Restores the choice saved in the descriptor, so reopening the grid shows the earlier
            // decision.
            SelectedValue = CLD.SelectedValue;
            UserMadeSelection = CLD.UserMadeSelection;

            this.property = propertyname;
            transactions = CLD.Transactions;
            unique_task_id = task.GetOriginalUniqueID();
            users = UserAccountServer.Cache.Users;

            DataTable transactionrows = ExtractTransactionsToTable();
            LoadData(transactionrows);
            // Needs the loaded rows and their QuickRowStyles, so it runs after LoadData.
            // SetSuggestedCheckbox then ticks the restored choice.
            AnalyzeTransactions();
            SetSuggestedCheckbox(SelectedValue);
        }

        private DataTable ExtractTransactionsToTable()
        {
            // Handlers are detached while the table is built and re-attached before it is
            // returned.
            CellValueChanged -= OnCellValueChanged;
            CurrentCellDirtyStateChanged -= OnCurrentCellDirtyStateChanged;
            DataTable transactionrows = new DataTable("Transactions");
            transactionrows.Columns.Add("transaction_id", typeof(string));
            transactionrows.Columns.Add("Select", typeof(bool));
            transactionrows.Columns.Add("CurrentUser", typeof(string));
            transactionrows.Columns.Add("DateTime", typeof(string));
            transactionrows.Columns.Add("ExpectedValue");
            transactionrows.Columns.Add("SuggestedValue");

            // The notes properties suggest text to add rather than a replacement value, so the
            // header says so.
            if (property.Equals("TaskNotes") || property.Equals("ResourceNotes"))
                this.Columns["SuggestedValue"].HeaderText = "Suggest adding text";

            // The id stays in the table for GetCellToolTip but is not shown.
            transactionrows.Columns["transaction_id"].ColumnMapping = MappingType.Hidden;
            if (!AllowSelection)
            {
                transactionrows.Columns["Select"].ColumnMapping = MappingType.Hidden;
            }

            for (int i = 0; i < transactions.Count; i++)
            {
                LPSTransaction transaction = transactions[i];
                foreach (ServerTransactionDetail detail in transaction.transaction_data.details)
                {
                    // Only details still awaiting resolution (pending, error or orphan) for this
                    // task and property become rows.
                    if (detail.status == TD_STATUS.PENDING || detail.status == TD_STATUS.ERROR || detail.status == TD_STATUS.ORPHAN) 
                    {
                        if (detail.unique_task_id == unique_task_id && detail.property.Equals(property))
                        {
                            LPSUser user = users.Find(R => R.user_data.user_id == transaction.transaction_data.sender_id);
                            string useremail = string.Empty;
                            // An unknown sender leaves the email cell empty.
                            if (user != null)
                                useremail = user.user_data.email;

                            if (property.Equals("TaskNotes") || property.Equals("ResourceNotes"))
                            {
                                // For notes, the lists hold DMPTaskNote objects, so the expected
                                // note's OriginalText and the suggested note's AddedText are
                                // shown.
                                transactionrows.Rows.Add(new object[] {
                                    transaction.transaction_data.transaction_id,
                                    false,
                                    useremail,
                                    transaction.transaction_data.creation_time.ToLocalTime(),
                                    ((DMPTaskNote)CLD.ExpectedList[i]).OriginalText,
                                    ((DMPTaskNote)CLD.SuggestedList[i]).AddedText
                                });
                            }
                            else
                            {
                                transactionrows.Rows.Add(new object[] {
                                    transaction.transaction_data.transaction_id,
                                    false,
                                    useremail, 
                                    transaction.transaction_data.creation_time.ToLocalTime(), 
                                    CLD.ExpectedList[i], 
                                    CLD.SuggestedList[i]});
                            }
                        }
                    }
                }
            }
            SelectColumnIndex = transactionrows.Columns.IndexOf("Select");
            Columns["transaction_id"].Visible = false;

            if (!AllowSelection)
            {
                Columns["Select"].Visible = false;
            }

            CellValueChanged += OnCellValueChanged;
            CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
            return transactionrows;
        }

        private void AnalyzeTransactions()
        {
            // Every cell highlight made below targets the SuggestedValue column.
            int suggestedvalidx = Columns["SuggestedValue"].Index;
            bool multipleSuggestions = false;
            
            // Makes sure a QuickRowStyle exists for every row before they are indexed below.
            ExpandQuickStyles(CurrentData.Rows.Count);

            // Expects at least one suggestion. Each row is compared with the first; for
            // suggestions 5, 5, 7 the third differs and multipleSuggestions becomes true.
            object previous = CLD.SuggestedList[0];
            for (int i = 1; i < Rows.Count; i++)
            {
                if (!CLD.SuggestedList[i].Equals(previous))
                {
                    multipleSuggestions = true;
                    break;
                }
            }

            for (int index = 0; index < Rows.Count; index++)
            {
                DataGridViewRow row = Rows[index];
                QuickRowStyle style = QuickRowStyles[index];
                // Resetting the tag stops highlights from an earlier analysis staying on the row.
                style.RowTag = null;

                RowTagInfo.CellChange changedvalues = new RowTagInfo.CellChange();
                changedvalues.ColumnIndex = suggestedvalidx;

                if (CLD.hasDetailErrors)
                {
                    //there was an error trying to apply the transaction to the server, so display a warning bk color
                    changedvalues.CellBackgroundColor = DashBoard.Properties.Settings.Default.ColorErrorTransaction;
                }
                else
                {
                    //there was no error, but there may be a conflict 
                    changedvalues.CellBackgroundColor = DashBoard.Properties.Settings.Default.ColorConflictedTransaction;
                }

                // With conflicts or errors, the suggestion cell is painted in the colour chosen
                // above.
                if (this.CLD.hasConflicts || this.CLD.hasDetailErrors)
                {
                    changedvalues.PaintCellBackground = true;
                    style.RowTag = new RowTagInfo(changedvalues);
                }

                // Differing suggestions also paint the cell, in the conflict colour when there are
                // no detail errors, adding to any tag made above.
                if (multipleSuggestions)
                {
                    changedvalues.PaintCellBackground = true;
                    if (style.RowTag == null)
                    {
                        style.RowTag = new RowTagInfo(changedvalues);
                    }
                    else
                    {
                        style.RowTag.AddCellChange(changedvalues);
                    }
                }
            }
        }

        protected override void SetQuickStyles()
        {
            this.ExpandQuickStyles(CurrentData.Rows.Count);
            QuickRowStyle style;
            int index = 0;
            foreach (DataRow row in CurrentData.Rows)
            {
                style = QuickRowStyles[index];
                // For example, after the user ticks row 1 of 3, row 1 gets the accepted colour and
                // rows 0 and 2 the rejected one.
                if ((bool)row.ItemArray[SelectColumnIndex])
                {
                    style.BackgroundColor = DashBoard.Properties.Settings.Default.ColorAcceptedTransaction;
                    style.useStyle = true;
                }
                else if (UserMadeSelection)
                {
                    style.BackgroundColor = DashBoard.Properties.Settings.Default.ColorRejectedTransaction;
                    style.useStyle = true;
                }
                else
                {
                    style.useStyle = false;
                }
                // Repaints the row so the new style shows at once.
                this.InvalidateRow(index);
                index++;
            }
        }

        private string GetCellToolTip(int row, int column)
        {
            string x = string.Empty;
            // Header cells report -1 and get no tooltip.
            if (column == -1 || row == -1)
                return x;
            // The hidden id is stored as text, so it is parsed back to find the transaction.
            int TransID = int.Parse((string)Rows[row].Cells["transaction_id"].Value);

            LPSTransaction LPSTran = transactions.Find(TT => TT.transaction_data.transaction_id == TransID);

            if (CLD.hasDetailErrors)
            {
                // The first detail in CLD.AllDetails with non-empty error text supplies the
                // message: that text, a line break, the "Sender Comment" separator line, then the
                // sender's comment.
                for (int i = 0; i < CLD.AllDetails.Count; i++)
                {
                    if (CLD.AllDetails[i].error_text != null && !CLD.AllDetails[i].error_text.Equals(string.Empty))
                    {
                        return (string.Format("{0}{1}" +
                            @" ------- Sender Comment -------" + Environment.NewLine +
                            @"{2}",
                            CLD.AllDetails[i].error_text,
                            Environment.NewLine,
                            LPSTran.transaction_data.comment));
                    }
                }
            }

            // Without detail errors, the tooltip is just the sender's comment.
            return LPSTran.transaction_data.comment;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The child components are released only on an explicit Dispose, while the base
            // disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.ColumnHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ColumnHeadersDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.ColumnHeadersDefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.ColumnHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Name = "BaseTransactionAcceptanceGridControl";
            this.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.Size = new System.Drawing.Size(184, 94);
            this.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.TransactionAcceptanceGridControl_CellToolTipTextNeeded);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
