/*
 * Shows tasks in a grid on one side of a split container and their time-phased usage in a sheet
 * grid on the other. It passes most data queries to an ITaskUsageSource, which SetITaskUsageSource
 * supplies and which must be set before ReloadGrid, GetDetails or GetVisibleColumns are used.
 * ReloadGrid loads the source's DMPs into the task grid, keeping only tasks the source's ShowTask
 * accepts. GotoTask and the current task and assignment getters link the two grids by checking
 * which one holds a current cell. Store and Restore write and read this control's section of a
 * shared ArrayList, with the base class's state bracketed by the type name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard.Controls
{
    /// <summary>
    /// Display usage information in a usage grid
    /// </summary>
    public class TaskUsageControl : DashBoard.Controls.BaseUsageControl
    {
        /// <summary>
        /// Null until SetITaskUsageSource is called; ReloadGrid skips loading while it is null.
        /// </summary>
        private ITaskUsageSource ITaskUsageSource;
        private DMPTask selectedTask;
		#region Dispose Routine
		/// <summary>
		/// Each grid field is set to null after disposal, so a second Dispose call passes over it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			//
			// If the class is disposing explicitly release the components and 
			// clear off the events.
			//
			if( disposing )
			{
				if( taskUsageGridDataGridView != null )
				{
					taskUsageGridDataGridView.Dispose();
					taskUsageGridDataGridView = null;
				}
				if( taskUsageSheetDataGridView != null )
				{
					taskUsageSheetDataGridView.Dispose();
					taskUsageSheetDataGridView = null;
				}
				if( splitContainer1 != null )
				{
					splitContainer1.Dispose();
					splitContainer1 = null;
				}
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		//
		// We can only store things in arrays including enumerations.  These are the enumerations that we use when storing data
		//
		enum StoreEnumerations { ENDLIST=1000 };

        // Component designer variables
        private IContainer components;
		private QuickDataGridViewTaskUsageControl taskUsageGridDataGridView;
		private TaskUsageSheetDataGridViewControl taskUsageSheetDataGridView;
		#endregion
		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.taskUsageGridDataGridView = new DashBoard.QuickDataGridViewTaskUsageControl();
            this.taskUsageSheetDataGridView = new DashBoard.TaskUsageSheetDataGridViewControl();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.taskUsageGridDataGridView.BeginInit();
            this.taskUsageSheetDataGridView.BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.taskUsageGridDataGridView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.taskUsageSheetDataGridView);
            // 
            // taskUsageGridDataGridView
            // 
            this.taskUsageGridDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taskUsageGridDataGridView.AllowAcceptance = false;
            this.taskUsageGridDataGridView.AllowRowMove = false;
            this.taskUsageGridDataGridView.AllowTransactions = true;
            this.taskUsageGridDataGridView.AllowUserToAddRows = false;
            this.taskUsageGridDataGridView.AllowUserToDeleteRows = false;
            this.taskUsageGridDataGridView.AllowUserToOrderColumns = true;
            this.taskUsageGridDataGridView.AllowUserToResizeRows = false;
            this.taskUsageGridDataGridView.AutoFilterEnable = false;
            this.taskUsageGridDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.taskUsageGridDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.taskUsageGridDataGridView.editedTask = null;
            this.taskUsageGridDataGridView.FirstDisplayedRowItem = null;
            this.taskUsageGridDataGridView.Location = new System.Drawing.Point(0, 13);
            this.taskUsageGridDataGridView.Name = "QDV";
            this.taskUsageGridDataGridView.RowHeadersVisible = false;
            this.taskUsageGridDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.taskUsageGridDataGridView.SelectedTask = null;
            this.taskUsageGridDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.taskUsageGridDataGridView.ShowCellToolTips = false;
            this.taskUsageGridDataGridView.ShowChangedBorder = true;
            this.taskUsageGridDataGridView.ShowOnlyAssignmentsWithChanges = false;
            this.taskUsageGridDataGridView.Size = new System.Drawing.Size(450, 244);
            this.taskUsageGridDataGridView.TabIndex = 0;
            this.taskUsageGridDataGridView.Transactions = null;
            this.taskUsageGridDataGridView.TransactionSettings = new ProjectTransactionHelper();
            this.taskUsageGridDataGridView.VirtualMode = true;
            // 
            // taskUsageSheetDataGridView
            // 
            this.taskUsageSheetDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taskUsageSheetDataGridView.AllowAcceptance = false;
            this.taskUsageSheetDataGridView.AllowRowMove = false;
            this.taskUsageSheetDataGridView.AllowTransactions = true;
            this.taskUsageSheetDataGridView.AllowUserToAddRows = false;
            this.taskUsageSheetDataGridView.AllowUserToDeleteRows = false;
            this.taskUsageSheetDataGridView.AllowUserToOrderColumns = true;
            this.taskUsageSheetDataGridView.AllowUserToResizeColumns = false;
            this.taskUsageSheetDataGridView.AllowUserToResizeRows = false;
            this.taskUsageSheetDataGridView.AutoFilterEnable = false;
            this.taskUsageSheetDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.taskUsageSheetDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.taskUsageSheetDataGridView.ColumnHeadersVisible = false;
            this.taskUsageSheetDataGridView.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle        {
                Alignment = ((System.Windows.Forms.DataGridViewContentAlignment)(System.Windows.Forms.DataGridViewContentAlignment.MiddleRight)),
                BackColor = System.Drawing.SystemColors.Window, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((byte)(0))),
                ForeColor = System.Drawing.SystemColors.ControlText,
                SelectionBackColor = System.Drawing.SystemColors.Highlight,
                SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                WrapMode = System.Windows.Forms.DataGridViewTriState.False
            };
            this.taskUsageSheetDataGridView.FirstDisplayedRowItem = null;
            this.taskUsageSheetDataGridView.Location = new System.Drawing.Point(0, 39);
            this.taskUsageSheetDataGridView.Name = "USDGV";
            this.taskUsageSheetDataGridView.RowHeadersVisible = false;
            this.taskUsageSheetDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.taskUsageSheetDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.taskUsageSheetDataGridView.ShowCellToolTips = false;
            this.taskUsageSheetDataGridView.ShowChangedBorder = true;
            this.taskUsageSheetDataGridView.Size = new System.Drawing.Size(103, 201);
            this.taskUsageSheetDataGridView.TabIndex = 11;
            this.taskUsageSheetDataGridView.Transactions = null;
            this.taskUsageSheetDataGridView.TransactionSettings = new ProjectTransactionHelper();
            this.taskUsageSheetDataGridView.VirtualMode = true;
            // 
            // TaskUsageControl
            // 
            this.Name = "TaskUsageControl";
            this.Size = new System.Drawing.Size(574, 257);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.taskUsageGridDataGridView.EndInit();
            this.taskUsageSheetDataGridView.EndInit();
            this.ResumeLayout(false);
        }

		#endregion
        protected override string TimescaleText
        {
            get
            {
                return "Task Usage Timescale";
            }
        }
        protected override string ZoomText
        {
            get
            {
                return "Task Usage Zoom";
            }
        }
        protected override List<string> GetDetails()
        {
            return this.ITaskUsageSource.GetDetails();
        }
        protected override List<string> GetVisibleColumns()
        {
            return this.ITaskUsageSource.GetVisibleColumns();
        }
        protected override DGVColumnsHelper.DefaultColumnSets GetDefaultColumnSet()
        {
            return DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS;
        }
        public override GanttInterfaceHelperClass.StartStopDate GetSelectedTaskTimeSpan()
        {
            // The seeds are the extreme values, so the first task with a start and finish replaces
            // both. For example, selected tasks running day 3 to day 10 and day 1 to day 5 give
            // day 1 to day 10.
            DateTime TimeSpanStart = DateTime.MaxValue;
            DateTime TimeSpanEnd = DateTime.MinValue;

            List<DataGridViewRow> Rows = QDVTU.GetSelectedRows();
            for (int index = 0; index < Rows.Count; index++)
            {
                DMPTask T = QDVTU.GetTask(Rows[index].Index);
                if (T != null)
                {
                    if (T.TaskStart.Date < TimeSpanStart)
                    {
                        TimeSpanStart = T.TaskStart.Date;
                    }
                    if (T.TaskFinish.Date > TimeSpanEnd)
                    {
                        TimeSpanEnd = T.TaskFinish.Date;
                    }
                }
            }

            // An empty selection, or rows whose tasks are all null, leaves the seeds in place. A
            // span whose start is not before its end also gets the default, empty StartStopDate.
            if (TimeSpanStart >= TimeSpanEnd || TimeSpanStart.Equals(DateTime.MaxValue) || TimeSpanEnd.Equals(DateTime.MinValue))
            {
                return new GanttInterfaceHelperClass.StartStopDate();
            }
            
            return new GanttInterfaceHelperClass.StartStopDate(TimeSpanStart, TimeSpanEnd);
        }
        protected override void ReloadGrid()
        {
            QuickDataGridViewTaskUsageControl.TaskCompare compareFunction = null;

            // Painting is suppressed while the grid reloads and is switched back on afterwards.
            this.FreezePainting = true;
            if (this.ITaskUsageSource != null)
            {
                if (compareFunction == null)
                {
                    // The predicate asks the source, task by task, whether that task is shown in
                    // the grid.
                    compareFunction = new QuickDataGridViewTaskUsageControl.TaskCompare((X)=> { return this.ITaskUsageSource.ShowTask(X); });
                }
                this.QDVTU.LoadProject(this.ITaskUsageSource.DMPs, compareFunction);
                QDVTU.Refresh();
            }
            this.FreezePainting = false;
        }
        protected override Type UsageType
        {
            get
            {
                return typeof(DMPResourceUI);
            }
        }
        public override QuickDataGridViewProjectBaseControl QDV
        {
            get
            {
                return this.QDVTU;
            }
        }
        public override UsageSheetDataGridViewControl USDGV
        {
            get
            {
                return this.TUSDGV;
            }
        }
        public QuickDataGridViewTaskUsageControl QDVTU
        {
            get
            {
                return this.taskUsageGridDataGridView;
            }
        }
        public TaskUsageSheetDataGridViewControl TUSDGV
        {
            get
            {
                return this.taskUsageSheetDataGridView;
            }
        }
        public DMPTask SelectedTask
        {
            get
            {
                return this.selectedTask;
            }
            set
            {
                this.selectedTask = value;
            }
        }
        public DMPTask GetCurrentTask()
        {
            // The sheet takes precedence when it holds a current cell; otherwise the task grid's
            // current row decides.
            if (this.TUSDGV.GetCurrentCell() != null)
            {
                return TUSDGV.GetCurrentTask();
            }
            else
            {
                return QDVTU.GetCurrentTask();
            }
        }
        public DMPAssignment GetCurrentAssignment()
        {
          TaskUsageRowItem CurrentRowItem = null;
            // Uses the same precedence as GetCurrentTask. Both grids' row items are cast to
            // TaskUsageRowItem, and a missing row item gives null.
            if (this.TUSDGV.GetCurrentCell() != null)
            {
                CurrentRowItem = (TaskUsageRowItem)this.TUSDGV.GetCurrentRowItem();
                if (CurrentRowItem == null)
                {
                    return null;
                }
                else
                {
                    return CurrentRowItem.Assignment;
                }
            }
            else
            {
                CurrentRowItem = (TaskUsageRowItem)this.QDVTU.GetCurrentRowItem();
                if (CurrentRowItem == null)
                {
                    return null;
                }
                else
                {
                    return CurrentRowItem.Assignment;
                }
            }
        }
        public void SetITaskUsageSource(ITaskUsageSource source)
        {
            this.ITaskUsageSource = source;
            // The base class also keeps the source for the queries it handles itself.
            SetIBaseUsageSource(source);
        }
        public override bool GotoTask()
        {
          // Works from the task grid's selected row. The assignment's start is preferred, and the
          // task's start is used when the row has no assignment.
          TaskUsageRowItem currentRowItem = (TaskUsageRowItem)this.QDVTU.SelectedRowItem;
          if (currentRowItem != null)
          {
            DMPDateTime startDateTime;
            if (currentRowItem.Assignment != null) startDateTime = currentRowItem.Assignment.AssignmentStart;
            else startDateTime = currentRowItem.Task.TaskStart;
            // Invalid dates and the minimum date are skipped, and false is returned.
            if (startDateTime.isValid && startDateTime.Date != DateTime.MinValue)
            {
              DateTime usageStart = this.USDGV.GetStartDate();
              DateTime ooi = startDateTime.Date;
              ooi = new DateTime(ooi.Year, ooi.Month, ooi.Day, usageStart.Hour, usageStart.Minute, usageStart.Second, usageStart.Millisecond);
              // Scrolls the sheet to that day, then selects the cell in the row for the same item
              // on that day.
              this.ScrollToDate(ooi.Date);
              this.TUSDGV.SelectCell(this.TUSDGV.GetRowIndex(currentRowItem), ooi.Date);
              return true;
            }
          }
          return false;
        }

        //*********** Constructors ******************//
        public TaskUsageControl()
            : base()
        {
            // Initialize runs after the grids have been created.
            this.InitializeComponent();
			this.Initialize();
        }

        //*********** Public functions ******************//
        public override void Store(System.Collections.ArrayList AL)
        {
            // Layout written: type name, the base class's entries, type name again, then ENDLIST.
            AL.Add(this.GetType().ToString());
            base.Store(AL);
            AL.Add(this.GetType().ToString());
            AL.Add(StoreEnumerations.ENDLIST);
        }
        public override int Restore(System.Collections.ArrayList AL, int index)
        {
            int v = index;
            // If the first entry is not this type's name, the original index is returned and
            // nothing is consumed. For example, index 5 holding another type's name returns 5.
            if (AL[v++].ToString() != this.GetType().ToString())
            {
                return index;
            }
            v = base.Restore(AL, v);
            // If the closing type name is missing, the position just after the base class's
            // entries is returned and that entry is left unread.
            if (AL[v].ToString() != this.GetType().ToString())
            {
                return v;
            }
            v++;

            int i;

            // Reads entries until it reaches ENDLIST and returns the index just past it. Store
            // writes nothing between the type name and ENDLIST, so the loop normally ends on its
            // first entry. For example, with markers at 5 and 9, base entries at 6 to 8 and
            // ENDLIST at 10, the method returns 11.
            do
            {
                i = (int)AL[v++];
            }
            while (i != (int)StoreEnumerations.ENDLIST);

            return v;
        }
	}
}
