/*
 * Shows resource usage as two linked grids: a resource/assignment list on the left (QDVRU) and a
 * timescale sheet on the right (RUSDGV), both filled from an IResourceUsageSource.
 * SetIResourceUsageSource must run before GetDetails or GetVisibleColumns, which use the source
 * without a null check. Lookups of the current resource, assignment or row ask the sheet first
 * when it has a current cell, and the list otherwise. GotoTask and GotoOverallocatedTask scroll
 * the sheet and select a cell there, the latter by scanning rows column by column. Store and
 * Restore write and read this control's entries between type-name markers and an ENDLIST sentinel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using MileMex;
using LiveProjectClassLibrary;
using StickyWindows;

namespace DashBoard.Controls
{
	/// <summary>
	/// ResourceUsageControl is a DataGridView to accommodate the look and feel of LiveProjectNext
	/// Resource Usage Page
	/// </summary>
	public class ResourceUsageControl : BaseUsageControl
	{
		/// <summary>
		/// Stays null until SetIResourceUsageSource is called; ReloadGrid skips loading while it is
		/// null.
		/// </summary>
		private IResourceUsageSource IResourceUsageSource;
		private DMPResource selectedResource;
		private System.ComponentModel.IContainer components;
		private QuickDataGridViewResourceUsageControl resourceUsageGridDataGridView;
		private ResourceUsageSheetDataGridViewControl resourceUsageSheetDataGridView;
		#region Strings
		protected override string TimescaleText
		{
			get
			{
				return "Resource Usage Timescale";
			}
		}
		protected override string ZoomText
		{
			get
			{
				return "Resource Usage Zoom";
			}
		}
		#endregion Strings
		#region BaseUsageControl Overrides
		protected override List<string> GetDetails()
		{
			return IResourceUsageSource.GetDetails();
		}
		protected override List<string> GetVisibleColumns()
		{
			return IResourceUsageSource.GetVisibleColumns();
		}
		protected override DGVColumnsHelper.DefaultColumnSets GetDefaultColumnSet()
		{
			return DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS;
		}
		public override GanttInterfaceHelperClass.StartStopDate GetSelectedTaskTimeSpan()
		{
			// The sentinels make the first resource found replace both bounds; rows with no
			// resource are skipped.
			DateTime start = DateTime.MaxValue;
			DateTime finish = DateTime.MinValue;
			List<DataGridViewRow> selectedRows = QDVRU.GetSelectedRows();
			for (int i = 0; i < selectedRows.Count; i++)
			{
				DMPResource dmpr = QDVRU.GetResource(selectedRows[i].Index);
				if (dmpr != null)
				{
					if (dmpr.ResourceStart.Date < start)
						start = dmpr.ResourceStart.Date;
					if (dmpr.ResourceFinish.Date > finish)
						finish = dmpr.ResourceFinish.Date;
				}
			}
			// An empty selection leaves the sentinels in place, and a span that starts and
			// finishes on the same day gives start equal to finish; both cases return an empty
			// StartStopDate.
			if (start >= finish || start.Equals(DateTime.MaxValue) || finish.Equals(DateTime.MinValue))
				return new GanttInterfaceHelperClass.StartStopDate();
			return new GanttInterfaceHelperClass.StartStopDate(start, finish);
		}
		protected override void ReloadGrid()
		{
			// Painting is frozen for the load and unfrozen afterwards, even when no source is set.
			FreezePainting = true;
			if (IResourceUsageSource != null)
			{
				// The delegate lets the source decide, one resource at a time, which resources are
				// loaded.
				QDVRU.LoadProject(IResourceUsageSource.DMPs, (X) => 
				{
					return IResourceUsageSource.ShowResource(X);
				});
				QDVRU.Refresh();
			}
			FreezePainting = false;
		}
		protected override Type UsageType
		{
			get { return typeof(DMPResourceUI); ; }
		}
		public override QuickDataGridViewProjectBaseControl QDV
		{
			get { return QDVRU; }
		}
		public override UsageSheetDataGridViewControl USDGV
		{
			get { return RUSDGV; }
		}
		#endregion BaseUsageControl Overrides
		#region Public Properties
		/// <summary>
		/// The QuickDataGridViewResourceUsageControl
		/// </summary>
		public QuickDataGridViewResourceUsageControl QDVRU
		{
			get { return resourceUsageGridDataGridView; }
		}
		/// <summary>
		/// The DataGridView which contains the timescale cells for the Availability and Work crosstabs
		/// </summary>
		public ResourceUsageSheetDataGridViewControl RUSDGV
		{
			get { return resourceUsageSheetDataGridView; }
		}

		/// <summary>
		/// Sets or gets the Selected Resource for this control
		/// </summary>
		public DMPResource SelectedResource
		{
			get { return selectedResource; }
			set { selectedResource = value; }
		}
		#endregion Public Properties
		/// <summary>
		/// Gets the current resource from either the RUSDGV or the QDV
		/// </summary>
		/// <returns></returns>
		public DMPResource GetCurrentResource()
		{
			// A current cell in the sheet takes priority over the list's selection.
			if (RUSDGV.GetCurrentCell() != null)
				return RUSDGV.GetCurrentResource();
			else
				return QDVRU.GetCurrentResource();
		}

		/// <summary>
		/// Gets the current Allocation from this QDV
		/// </summary>
		/// <returns></returns>
		public DMPAssignment GetCurrentAssignment()
		{
			ResourceUsageRowItem rowItem = null;
			if (RUSDGV.GetCurrentCell() != null)
			{
				rowItem = RUSDGV.GetCurrentRowItem();
				if (rowItem == null)
					return null;
				return rowItem.Assignment;
			}
			else
			{
				rowItem= QDVRU.GetCurrentRowItem();
				if (rowItem == null)
					return null;
				return rowItem.Assignment;
			}
		}
		/// <summary>
		/// Gets the current rowItem from this QDV
		/// </summary>
		/// <returns></returns>
		public ResourceUsageRowItem GetCurrentRowItem()
		{
			if (RUSDGV.GetCurrentCell() != null)
				return RUSDGV.GetCurrentRowItem();
			else
				return QDVRU.GetCurrentRowItem();
		}
		/// <summary>
		/// Sets the Resource Usage Source for this Control
		/// </summary>
		/// <param name="source"></param>
		public void SetIResourceUsageSource(IResourceUsageSource source)
		{
			this.IResourceUsageSource = source;
			SetIBaseUsageSource(source);
		}

		/// <summary>
		/// Scrolls to the start time of the current assignment/resource
		/// </summary>
		/// <returns>True if the goto succeeded</returns>
		public override bool GotoTask()
		{
			// Only the list's selection is used; an assignment row scrolls to the assignment
			// start, and a resource row to the resource start.
			ResourceUsageRowItem rowItem = QDVRU.SelectedRowItem;
			if (rowItem != null)
			{
				DMPDateTime rowDate;
				if (rowItem.Assignment != null)
					rowDate = rowItem.Assignment.AssignmentStart;
				else
					rowDate = rowItem.Resource.DMPR.ResourceStart;
				// An invalid or MinValue date returns false without scrolling.
				if (rowDate.isValid && rowDate.Date != System.DateTime.MinValue)
				{
					// Force the time to the start of the work day
					DateTime workTime = USDGV.GetStartDate();
					DateTime scrollTime = rowDate.Date;
					// Keeps the row's day but takes the time of day from the sheet's start date,
					// so a row at day D 14:30 with a sheet start at 08:00 scrolls to D 08:00.
					scrollTime = new DateTime(scrollTime.Year, scrollTime.Month, scrollTime.Day, workTime.Hour, workTime.Minute, workTime.Second, workTime.Millisecond);
					ScrollToDate(scrollTime);
					RUSDGV.SelectCell(RUSDGV.GetRowIndex(rowItem), scrollTime);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Scrolls to the overallocated time of the current resource
		/// </summary>
		/// <returns></returns>
		public bool GotoOverallocatedTask()
		{
			// MinValue means each row is searched from its own resource start.
			DateTime workTime = DateTime.MinValue;
			DateTime rowDate;
			bool scrollGrid = false;
			// Get the Currently Selected rowItem in the QDVRU
			ResourceUsageRowItem rowItem = QDVRU.SelectedRowItem;
			// Get the Currently Selected Rowitem in the USDGV
			if (rowItem == null)
			{
				// When the list has no selection, the sheet's selection is used, and then the
				// first row. scrollGrid is set only in the sheet case, so a matching row is
				// brought into view in the list.
				rowItem = RUSDGV.SelectedRowItem;
				// Get the first visible rowItem in the QDVRU
				if (rowItem == null)
					rowItem = QDVRU.GetResourceUsageRowItem(0);
				else
					scrollGrid = true;
			}
			if (rowItem == null)
				return false;
			// Get the current selected column if it is valid
			if (RUSDGV.CurrentCell != null)
				RUSDGV.GetColumnDates(RUSDGV.CurrentCell.ColumnIndex + 2, out workTime, out rowDate);

			int selectedRow = QDVRU.GetRowIndex(rowItem);
			// Searches from the selected row to the end and then wraps from the top. Each failed
			// row resets workTime to MinValue, so the selected row is searched again in the second
			// loop, this time from its own start.
			for (int row = selectedRow; row < QDVRU.RowCount; row++)
			{
				rowItem = QDVRU.GetResourceUsageRowItem(row);
				// Loop through the resources columns.
				// If any column is overaloacted goto that column
				// No more overallocations, try the next row
				if (GotoOverallocation(rowItem, ref workTime, ref scrollGrid))
					return true;
			}
			// No more overallocations search at the top of the rows
			for (int row = 0; row <= selectedRow; row++)
			{
				rowItem = QDVRU.GetResourceUsageRowItem(row);
				// Loop through the resources columns.
				// If any column is overaloacted goto that column
				// No more overallocations, return false
				if (GotoOverallocation(rowItem, ref workTime, ref scrollGrid))
					return true;
			}
			// All given rows have been scanned and no overallocations found
			return false;
		}
		/// <summary>
		/// Check the current resource for overallocations
		/// </summary>
		/// <param name="rowItem"></param>
		/// <returns></returns>
		private bool GotoOverallocation(ResourceUsageRowItem rowItem, ref DateTime start, ref bool scrollGrid)
		{
			// Assignment rows are skipped. Start is reset so that the next resource row begins at
			// its own start.
			if (rowItem.Assignment != null) // Only search resources
			{
				// Start search from begining of day of rowitem
				start = DateTime.MinValue;
				return false;
			}

			// Start from begining of rowItem

			if (start == DateTime.MinValue)
			{
				// A resource with no valid start cannot be scanned, so the search moves on to the
				// next row.
				if (!rowItem.Resource.DMPR.ResourceStart.isValid)
				{
					scrollGrid = true;
					start = DateTime.MinValue;
					return false;
				}
				start = rowItem.Resource.DMPR.ResourceStart.Date.Date;
			}
			// Only group headers and resources flagged as overallocated are scanned.
			if (rowItem.Resource.IsGroupHeader || rowItem.Resource.DMPR.ResourceOverAllocated)
			{
				while (start < rowItem.Resource.DMPR.ResourceFinish.Date)
				{
					// Steps through one sheet column at a time. With day columns, start D 00:00
					// gives finish D+1 00:00, and the next check begins at that finish.
					DateTime finish = RUSDGV.GetColumnFinishDate(start);
					if (rowItem.Resource.DMPR.IsOverallocated(start, finish))
					{
						try
						{
							// Any exception while bringing the row into view is ignored, so the
							// sheet still scrolls and selects the cell.
							if(scrollGrid)
								QDVRU.SetRowItemVisible(rowItem, true, 3);
						}
						catch
						{
						}
						ScrollToDate(start);
						RUSDGV.SelectCell(RUSDGV.GetRowIndex(rowItem), start);
						return true;
					}
					start = finish;
				}
			}
			// Later rows are searched from their own start and are brought into view in the list
			// when found.
			scrollGrid = true;
			start = DateTime.MinValue;
			return false;
		}
		#region Constructors
		/// <summary>
		/// InitializeComponent creates both grids before Initialize runs.
		/// </summary>
		public ResourceUsageControl()
		{
			InitializeComponent();
			Initialize();
		}
		#endregion Constructors
		#region Persistence
		enum StoreEnumerations
		{
			ENDLIST = 1000
		};
		// Stores this control's info into the ArrayList AL.
		//--------------------------------------------------------------------			
		public override void Store(ArrayList AL)
		{
			// Layout: type name, base entries, type name again, ENDLIST. Restore reads the entries
			// back in this order.
			AL.Add(this.GetType().ToString());
			base.Store(AL);
			AL.Add(GetType().ToString());
			AL.Add(StoreEnumerations.ENDLIST);
		}

		// Returns the index of where the next object is to be restored from
		// and restores this control's info from the ArrayList AL.
		//-------------------------------------------------------------------- 
		public override int Restore(ArrayList AL, int index)
		{
			int i = index;

			// A missing leading marker returns the original index, so nothing is consumed.
			if (AL[i++].ToString() != this.GetType().ToString())
				return index;

			i = base.Restore(AL, i);
			// If the second marker is absent after the base entries, the index where it was
			// expected is returned.
			if (AL[i].ToString() != this.GetType().ToString())
				return i;
			i++;
			int val;
			// Reads and discards entries up to and including ENDLIST, and returns the index just
			// past it.
			do
			{
				val = (int)AL[i++];
			}
			while (val != (int)StoreEnumerations.ENDLIST);

			return i;
		}
		#endregion Persistence

		/// <summary>
		/// Each child is disposed and set to null, so a second Dispose call skips it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.resourceUsageGridDataGridView != null)
				{
					this.resourceUsageGridDataGridView.Dispose();
					this.resourceUsageGridDataGridView = null;
				}
				if (this.resourceUsageSheetDataGridView != null)
				{
					this.resourceUsageSheetDataGridView.Dispose();
					this.resourceUsageSheetDataGridView = null;
				}
				if (this.splitContainer1 != null)
				{
					this.splitContainer1.Dispose();
					this.splitContainer1 = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The list is placed in the left split panel and the sheet in the right one. The list
		/// scrolls horizontally only; the sheet has no scroll bars and no column headers. Both
		/// grids run in virtual mode.
		/// </summary>
		private void InitializeComponent()
		{
			ProjectTransactionHelper projectTransactionHelper1 = new ProjectTransactionHelper();
			GanttDateTimeFormatter.FormatInfo formatInfo1 = new GanttDateTimeFormatter.FormatInfo();
			GanttDateTimeFormatter.FormatInfo formatInfo2 = new GanttDateTimeFormatter.FormatInfo();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			ProjectTransactionHelper projectTransactionHelper2 = new ProjectTransactionHelper();
			this.resourceUsageGridDataGridView = new DashBoard.QuickDataGridViewResourceUsageControl();
			this.resourceUsageSheetDataGridView = new DashBoard.ResourceUsageSheetDataGridViewControl();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourceUsageGridDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceUsageSheetDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.resourceUsageGridDataGridView);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.resourceUsageSheetDataGridView);
			// 
			// QDVRU
			// 
			this.resourceUsageGridDataGridView.AllowAcceptance = false;
			this.resourceUsageGridDataGridView.AllowRowMove = false;
			this.resourceUsageGridDataGridView.AllowTransactions = true;
			this.resourceUsageGridDataGridView.AllowUserToAddRows = false;
			this.resourceUsageGridDataGridView.AllowUserToDeleteRows = false;
			this.resourceUsageGridDataGridView.AllowUserToOrderColumns = true;
			this.resourceUsageGridDataGridView.AllowUserToResizeRows = false;
			this.resourceUsageGridDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceUsageGridDataGridView.AutoFilterEnable = false;
			this.resourceUsageGridDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.resourceUsageGridDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.resourceUsageGridDataGridView.editedResource = null;
			this.resourceUsageGridDataGridView.FirstDisplayedRowItem = null;
			this.resourceUsageGridDataGridView.Location = new System.Drawing.Point(0, 13);
			this.resourceUsageGridDataGridView.Name = "QDV";
			this.resourceUsageGridDataGridView.RowHeadersVisible = false;
			this.resourceUsageGridDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.resourceUsageGridDataGridView.SelectedResource = null;
			this.resourceUsageGridDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.resourceUsageGridDataGridView.ShowCellToolTips = false;
			this.resourceUsageGridDataGridView.ShowChangedBorder = true;
			this.resourceUsageGridDataGridView.ShowOnlyAssignmentsWithChanges = false;
			this.resourceUsageGridDataGridView.Size = new System.Drawing.Size(450, 244);
			this.resourceUsageGridDataGridView.TabIndex = 0;
			this.resourceUsageGridDataGridView.Transactions = null;
			this.resourceUsageGridDataGridView.TransactionSettings = projectTransactionHelper1;
			this.resourceUsageGridDataGridView.VirtualMode = true;
			// 
			// USDGV
			// 
			this.resourceUsageSheetDataGridView.AllowAcceptance = false;
			this.resourceUsageSheetDataGridView.AllowRowMove = false;
			this.resourceUsageSheetDataGridView.AllowTransactions = true;
			this.resourceUsageSheetDataGridView.AllowUserToAddRows = false;
			this.resourceUsageSheetDataGridView.AllowUserToDeleteRows = false;
			this.resourceUsageSheetDataGridView.AllowUserToOrderColumns = true;
			this.resourceUsageSheetDataGridView.AllowUserToResizeColumns = false;
			this.resourceUsageSheetDataGridView.AllowUserToResizeRows = false;
			this.resourceUsageSheetDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceUsageSheetDataGridView.AutoFilterEnable = false;
			this.resourceUsageSheetDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.resourceUsageSheetDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.resourceUsageSheetDataGridView.ColumnHeadersVisible = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.resourceUsageSheetDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
			this.resourceUsageSheetDataGridView.FirstDisplayedRowItem = null;
			this.resourceUsageSheetDataGridView.Location = new System.Drawing.Point(0, 39);
			this.resourceUsageSheetDataGridView.Name = "USDGV";
			this.resourceUsageSheetDataGridView.RowHeadersVisible = false;
			this.resourceUsageSheetDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.resourceUsageSheetDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.resourceUsageSheetDataGridView.ShowCellToolTips = false;
			this.resourceUsageSheetDataGridView.ShowChangedBorder = true;
			this.resourceUsageSheetDataGridView.Size = new System.Drawing.Size(103, 201);
			this.resourceUsageSheetDataGridView.TabIndex = 11;
			this.resourceUsageSheetDataGridView.Transactions = null;
			this.resourceUsageSheetDataGridView.TransactionSettings = projectTransactionHelper2;
			this.resourceUsageSheetDataGridView.VirtualMode = true;
			// 
			// ResourceUsageControl
			// 
			this.Name = "ResourceUsageControl";
			this.Size = new System.Drawing.Size(574, 257);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.resourceUsageGridDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceUsageSheetDataGridView)).EndInit();
			this.ResumeLayout(false);
			
		}
	}
}
