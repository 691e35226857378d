/*
 * Shows a grid of transaction details whose status is ORPHAN or ERROR and lets the user mark some
 * or all of them REJECTED. The data constructor stores the project and the caller's transaction
 * list, then calls Initialize to build the grid. Each reject handler changes detail statuses on
 * those same transaction objects, records the owning transaction, and calls Initialize again so
 * rejected rows drop out. When the dialog is done, the caller collects the changed transactions
 * through AddChangedOrphans.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ObraRo;
using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    public partial class TransactionOrphanManagementDialog : Form
    {
        /// <summary>
        /// The caller's own list. Status changes are written into its transaction objects in place,
        /// so the caller can see them without a copy.
        /// </summary>
        private List<LPSTransaction> OrphanTransactions;
        /// <summary>
        /// Transactions with at least one detail rejected in this dialog. AddToRejected keeps each
        /// one in the list at most once.
        /// </summary>
        private List<LPSTransaction> RejectedTransactions = new List<LPSTransaction>();
        /// <summary>
        /// Rebuilt from scratch on every Initialize call and used as the grid's data source.
        /// </summary>
        private DataTable DT;
        private DataManagerProject DMP;

        public TransactionOrphanManagementDialog()
        {
            InitializeComponent();
            GraphicsServices.FixScaling(this);

            this.Icon = ApplicationIcons.favicon;

            this.helpProvider1.SetHelpKeyword(this, "ChangesReviewOrphans.htm");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
        }

        /// <summary>
        /// this() runs first, so the designer controls exist before MultiSelect overrides the
        /// designer's false value. The list must be set before Initialize, because Initialize walks
        /// it.
        /// </summary>
        public TransactionOrphanManagementDialog(DataManagerProject DMP, List<LPSTransaction> OTransactions)
            : this()
        {
            this.DMP = DMP;
            this.OrphanTransactions = OTransactions;
            this.quickDataGridViewControl1.MultiSelect = true;
            this.quickDataGridViewControl1.Select(); //not sure why I need to do this (assuming it's not already default) but it gets my multiselect doing what I want...
            Initialize();
        }
        
        private void Initialize()
        {
            // The table is rebuilt from the current statuses each time, so a detail that has just
            // been set to REJECTED no longer gets a row. The transaction_id and detail_id columns
            // are kept for RejectSelectedButton_Click to find the detail behind a row.
            DT = new DataTable("Transactions");
            DT.Columns.Add("transaction_id", typeof(int));
            DT.Columns.Add("detail_id", typeof(int));
            DT.Columns.Add("Unique ID", typeof(string));
            DT.Columns.Add("Sender", typeof(string));
            DT.Columns.Add("Date", typeof(string));
            DT.Columns.Add("Property", typeof(string));
            DT.Columns.Add("Expected", typeof(string));
            DT.Columns.Add("Suggested", typeof(string));

            foreach (LPSTransaction LPST in OrphanTransactions)
            {
                foreach (ServerTransactionDetail t in LPST.transaction_data.details)
                {
                    if (t.status == TD_STATUS.ORPHAN || t.status == TD_STATUS.ERROR)
                    {
                        // The sender is looked up in the user cache by sender_id. If no user
                        // matches, the Sender column is left as an empty string.
                        LPSUser U = UserAccountServer.Cache.Users.Find(R => R.user_data.user_id == LPST.transaction_data.sender_id);
                        string SenderEmail = string.Empty;
                        if (U != null)
                            SenderEmail = U.user_data.email;
                        // The delete checks are made on the transaction, not on the detail. So
                        // every qualifying detail of a delete transaction gets the same fixed
                        // label, with empty Expected and Suggested cells.
                        if (LPST.IsDeleteTask)
                        {
                            DT.Rows.Add(LPST.transaction_data.transaction_id, t.transaction_project_detail_id, t.unique_task_id, SenderEmail,
                                LPST.transaction_data.creation_time.ToLocalTime(), "Delete task", string.Empty, string.Empty);
                        }
                        else if (LPST.IsDeleteResource)
                        {
                            DT.Rows.Add(LPST.transaction_data.transaction_id, t.transaction_project_detail_id, t.unique_task_id, SenderEmail,
                                LPST.transaction_data.creation_time.ToLocalTime(), "Delete resource", string.Empty, string.Empty);
                        }
                        else
                        {
                            string Expected = string.Empty;
                            string suggested = string.Empty;
                            object value_before = null;
                            object value_after = null;
                            // For the Task and Resource branches, t.property must name a property
                            // of DMPTask or DMPResource, because its type is read by reflection.
                            // Any other prefix leaves both values null, so those rows show empty
                            // Expected and Suggested cells.
                            if (t.property.StartsWith("Task"))
                            {
                                value_before = DMPTask.String2DMPTaskObject(DMP, t.value_before, t.property, typeof(DMPTask).GetProperty(t.property).PropertyType, null);
                                value_after = DMPTask.String2DMPTaskObject(DMP, t.value_after, t.property, typeof(DMPTask).GetProperty(t.property).PropertyType, null);
                            }
                            else if (t.property.StartsWith("Resource"))
                            {
                                value_before = DMPResource.String2DMPResourceObject(DMP, t.value_before, t.property, typeof(DMPResource).GetProperty(t.property).PropertyType, null);
                                value_after = DMPResource.String2DMPResourceObject(DMP, t.value_after, t.property, typeof(DMPResource).GetProperty(t.property).PropertyType, null);
                            }
                            if (value_before != null)
                            {
                                Expected = value_before.ToString();
                            }
                            if (value_after != null)
                            {
                                suggested = value_after.ToString();
                            }

                            DT.Rows.Add(LPST.transaction_data.transaction_id, t.transaction_project_detail_id, t.unique_task_id, SenderEmail,
                                LPST.transaction_data.creation_time.ToLocalTime(), t.property, Expected, suggested);
                        }
                    }
                }
            }
            // The columns are created when the table is bound, so the id columns can only be
            // hidden after this assignment.
            this.quickDataGridViewControl1.DataSource = DT;
            this.quickDataGridViewControl1.Columns["transaction_id"].Visible = false;
            this.quickDataGridViewControl1.Columns["detail_id"].Visible = false;

        }
        /// <summary>
        /// Rejects every ORPHAN or ERROR detail in every transaction. AddToRejected may be called
        /// once per detail, but its duplicate check keeps one entry per transaction.
        /// </summary>
        private void RejectAllButton_Click(object sender, EventArgs e)
        {
            foreach (LPSTransaction LPST in OrphanTransactions)
            {
                for (int i = 0; i < LPST.transaction_data.details.Length; i++)
                {
                    if (LPST.transaction_data.details[i].status == TD_STATUS.ORPHAN ||
                        LPST.transaction_data.details[i].status == TD_STATUS.ERROR)
                    {
                        LPST.transaction_data.details[i].status = TD_STATUS.REJECTED;
                        AddToRejected(LPST);
                    }
                }
            }
            Initialize();
        }

        private void AddToRejected(LPSTransaction trans)
        {
            if(!RejectedTransactions.Contains(trans))
            {
                RejectedTransactions.Add(trans);
            }
        }
        /// <summary>
        /// Each selected row is mapped back to its detail through the hidden ids: first the
        /// transaction with a matching transaction_id, then the detail with a matching detail_id.
        /// </summary>
        private void RejectSelectedButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewSelectedRowCollection selectedRows = quickDataGridViewControl1.SelectedRows;

            foreach (DataGridViewRow rowView in selectedRows)
            {
                int TID = (int)rowView.Cells["transaction_id"].Value;
                int DID = (int)rowView.Cells["detail_id"].Value; 
                LPSTransaction LPST = OrphanTransactions.Find(T => T.transaction_data.transaction_id == TID);
                for (int i = 0; i < LPST.transaction_data.details.Length; i++)
                {
                    if (LPST.transaction_data.details[i].transaction_project_detail_id == DID)
                    {
                        LPST.transaction_data.details[i].status = TD_STATUS.REJECTED;
                        AddToRejected(LPST);
                    }
                }

            }

            // The grid is rebuilt only after the loop. Rebuilding resets the data source, which
            // would replace the selected rows the loop is still reading.
            Initialize();

        }

        /// <summary>
        /// Adds each rejected transaction to the caller's list, skipping any the list already
        /// contains, so calling this more than once adds no duplicates.
        /// </summary>
        internal void AddChangedOrphans(List<LPSTransaction> Orphans)
        {
            foreach (LPSTransaction LPST in RejectedTransactions)
            {
                if (!Orphans.Contains(LPST))
                {
                    Orphans.Add(LPST);
                }
            }
        }
    }
}
