/*
 * Shows resources and their task assignments as a timephased usage grid, where every row item is
 * expanded into one grid row per entry in Details and the columns after the first are date buckets
 * resolved by GetColumnDates. Grid row index and row item index convert through multiplication and
 * integer division by Details.Count, and the lookup, painting, styling and value methods all rely
 * on that mapping. GetCellValue computes work, cost, overallocation and availability per bucket
 * and stores them in caches, which ResetCache clears when edit mode starts. Edits flow from
 * StartEditing through OnCellValuePushed into suggested assignment work. Painting marks resource
 * rows, change states, overallocated cells and the item being edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using ObraRo;
using System.Text;

namespace DashBoard
{
	public class ResourceUsageSheetDataGridViewControl : UsageSheetDataGridViewControl
	{
		private const int RowBuffer = 80;

		// public delegate
		public delegate void ResourceUpdatedDeleg( DMPResource task ) ;

		// public event
		public event ResourceUpdatedDeleg ResourceUpdatedEvent ;

		/// <summary>
		/// Marker written after this class's configuration entries; RestoreTableConfiguration skips
		/// entries until it reads this value.
		/// </summary>
		private enum StoreEnumerations { ENDLIST = 1000 };
		// <summary> 
		// Required designer variable.
		// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Copies RowItems into a new typed list, casting each entry, so callers can change the
		/// returned list without touching the grid's own items; an entry of another type would
		/// throw InvalidCastException inside the loop.
		/// </summary>
		public List<ResourceUsageRowItem> GetRowItems()
		{
			List<ResourceUsageRowItem> items = new List<ResourceUsageRowItem>();
			foreach (ResourceUsageRowItem item in RowItems)
			{
				items.Add(item);
			}
			return items;
		}

		/// <summary>
		/// Maps between the top visible grid row and its row item. The getter returns null while no
		/// row is scrolled into view (index -1). The setter scrolls so the item's first detail row
		/// is on top, and does nothing while the control has no height or when the item is not in
		/// RowItems.
		/// </summary>
		public ResourceUsageRowItem FirstDisplayedRowItem
		{
			get
			{
				if (FirstDisplayedScrollingRowIndex != -1)
				{
					return GetResourceUsageRowItem(FirstDisplayedScrollingRowIndex);
				}
				return null;
			}
			set
			{
				if (Height > 0 && this.RowItems.Contains(value))
				{
					// Math.Max keeps the index at the item's own position when Details is empty;
					// with four details, item 3 scrolls to grid row 12.
					int rowIndex = RowItems.IndexOf(value) * Math.Max(1, Details.Count);
					// Scrolling is skipped when the computed row lies beyond the rows the grid
					// currently has.
					if (rowIndex != -1 && rowIndex < RowCount)
					{
						FirstDisplayedScrollingRowIndex = rowIndex;
					}
				}
			}
		}

		/// <summary>
		/// Returns the underlying resource of the row item found by GetCurrentRowItem, or null when
		/// there is no item or it has no resource.
		/// </summary>
		public DMPResource GetCurrentResource()
		{
			ResourceUsageRowItem currentRowItem = GetCurrentRowItem();
			if (currentRowItem != null && currentRowItem.Resource != null)
			{
				return currentRowItem.Resource.DMPR;
			}
			return null;
		}

		/// <summary>
		/// Falls back through several sources in order: the current cell, the row under the mouse
		/// pointer, the last cell the mouse entered, the first selected row, then the first
		/// selected cell. Returns null when none of them yields a row.
		/// </summary>
		public ResourceUsageRowItem GetCurrentRowItem()
		{
			DataGridViewCell cell = GetCurrentCell();
			if (cell != null)
			{
				return GetResourceUsageRowItem(cell.RowIndex);
			}

			Point p = PointToClient(Control.MousePosition);
			// Hit-tests at the horizontal middle of the control using the pointer's vertical
			// position, so only the row the pointer is level with matters, not the column it is
			// over.
			DataGridView.HitTestInfo hit = HitTest(Width / 2, p.Y);
			if (hit.RowIndex != -1)
			{
				return GetResourceUsageRowItem(hit.RowIndex);
			}

			if (LastCellMouseEntered != null && LastCellMouseEntered.RowIndex != -1)
			{
				return GetResourceUsageRowItem(LastCellMouseEntered.RowIndex);
			}

			if (SelectedRows.Count > 0)
			{
				return GetResourceUsageRowItem(SelectedRows[0].Index);
			}

			if (SelectedCells.Count > 0)
			{
				return GetResourceUsageRowItem(SelectedCells[0].RowIndex);
			}

			return null;
		}

		/// <summary>
		/// Returns the first grid row of the first row item whose resource equals the given one.
		/// That item may be a resource row or an assignment row, depending on its order in
		/// RowItems. Returns -1 when the resource is null or not found. With three details, item 2
		/// yields row 6.
		/// </summary>
		public int GetRowIndex(DMPResource resource)
		{
			if (resource != null)
			{
				for (int i = 0;i < RowItems.Count;i++)
				{
					if (((ResourceUsageRowItem)RowItems[i]).Resource.DMPR.Equals(resource))
					{
						return i * Details.Count;
					}
				}
			}
			return -1;
		}

		public int GetRowIndex(DMPResourceUI resource)
		{
			if (resource != null)
			{
				return GetRowIndex(resource.DMPR);
			}
			return -1;
		}

		/// <summary>
		/// Matches the assignment by reference and returns the first detail row of the matching
		/// item, or -1.
		/// </summary>
		public int GetRowIndex(DMPAssignment assignment)
		{
			if (assignment != null)
			{
				for (int i = 0;i < RowItems.Count;i++)
				{
					if (((ResourceUsageRowItem)RowItems[i]).Assignment != null && ((ResourceUsageRowItem)RowItems[i]).Assignment == assignment)
					{
						return i * Details.Count;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Assignment rows are located by their assignment. Rows without one are located by their
		/// resource, which finds the first item holding that resource.
		/// </summary>
		public int GetRowIndex(ResourceUsageRowItem rowItem)
		{
			if (rowItem != null)
			{
				if (rowItem.Assignment != null)
				{
					return GetRowIndex(rowItem.Assignment);
				}
				return GetRowIndex(rowItem.Resource.DMPR);
			}
			return -1;
		}

		/// <summary>
		/// Casts whatever GetRowItem returns for the grid row; a null result stays null.
		/// </summary>
		public ResourceUsageRowItem GetResourceUsageRowItem(int rowIndex)
		{
			return (ResourceUsageRowItem)GetRowItem(rowIndex);
		}

		/// <summary>
		/// The getter prefers the current row, then the first selected row, then the first selected
		/// cell.
		/// </summary>
		public ResourceUsageRowItem SelectedRowItem
		{
			get
			{
				if (CurrentRow != null)
				{
					return GetResourceUsageRowItem(CurrentRow.Index);
				}
				else if (SelectedRows.Count > 0)
				{
					return GetResourceUsageRowItem(SelectedRows[0].Index);
				}
				else if (SelectedCells.Count > 0)
				{
					return GetResourceUsageRowItem(SelectedCells[0].RowIndex);
				}
				return null;
			}
			set
			{
				if (value != null)
				{
					// When the item is not found, GetRowIndex gives -1 and the indexer throws. The
					// exception is swallowed, so the current cell stays unchanged.
					try
					{
						// this sets CurrentRow and the first selected Cell to the first cell in the new row
						this.CurrentCell = this[0, GetRowIndex(value)];
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Invalidates only the first detail row of the resource's first item. It reports true
		/// whenever the row was found, even if invalidation threw.
		/// </summary>
		public bool InvalidateTask(DMPResource resource)
		{
			int rowIndex = GetRowIndex(resource);

			if (rowIndex != -1)
			{
				try
				{
					InvalidateRow(rowIndex);
				}
				catch (Exception)
				{
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Hatched fill drawn behind rows whose item has no assignment, that is, resource summary
		/// rows.
		/// </summary>
		private Brush resourceRowBrush = new HatchBrush(HatchStyle.Percent25, Color.Yellow, Color.White);
		/// <summary>
		/// Remembers for each cell whether its date bucket is overallocated, so painting does not
		/// recompute it; ResetCache replaces it.
		/// </summary>
		protected RecentDictionary<UsageSheetDataGridViewControl.CellIndex, bool> overallocatedCellCache = new RecentDictionary<UsageSheetDataGridViewControl.CellIndex, bool>();

		public ResourceUsageSheetDataGridViewControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Passes the source control to the base and wires the same click handler as the default
		/// constructor.
		/// </summary>
		public ResourceUsageSheetDataGridViewControl(ResourceUsageSheetDataGridViewControl copy)
			: base(copy)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Typed view of the base's editedUsageRowItem. It holds the item being edited, which
		/// GetCellValue substitutes for matching rows and OnRowPostPaint frames. Reading it throws
		/// InvalidCastException if the base field holds another type.
		/// </summary>
		public ResourceUsageRowItem editedRowItem
		{
			get
			{
				return (ResourceUsageRowItem)editedUsageRowItem;
			}

			set
			{
				editedUsageRowItem = value;
			}
		}

		/// <summary>
		/// Invalidate(true) repaints the whole control and its children, so the edit frame and the
		/// substituted values appear at once.
		/// </summary>
		public override void StartEditing(object rowItem)
		{
			this.editedRowItem = (ResourceUsageRowItem)rowItem;
			this.Invalidate(true);
		}

		/// <summary>
		/// Also clearing EditRowIndex lets painting and value lookup treat every row as normal
		/// again.
		/// </summary>
		public override void EndEditing()
		{
			this.editedRowItem = null;
			this.EditRowIndex = -1;
			this.Invalidate(true);
		}

		/// <summary>
		/// Caches are cleared before edit mode starts, so values computed before the edit cannot be
		/// served while it runs.
		/// </summary>
		protected override void StartEditMode(int rowIndex)
		{
			ResetCache();
			base.StartEditMode(rowIndex);
		}

		/// <summary>
		/// Only Work and Actual Work detail rows accept input; any other detail is refused before
		/// the base rules are checked. CurrentCell must be set when this is called.
		/// </summary>
		protected override bool CannotEdit()
		{
			string propertyName = Details[CurrentCell.RowIndex % Details.Count];
			if (propertyName != "TaskWork" && propertyName != "TaskActualWork")
			{
				return true;
			}
			return base.CannotEdit();
		}

		protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
		{
			base.OnCellValidating(e);
		}

		/// <summary>
		/// After the base handles the push, writes the typed value into the edited item's
		/// assignment as suggested planned or completed work for the column's date range. Nothing
		/// is written when there is no edited item, Details is empty, or the item has no
		/// assignment. The string is parsed with the project and the assignment's material flag and
		/// label.
		/// </summary>
		protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
		{
			base.OnCellValuePushed(e);

			if (editedRowItem != null && Details.Count > 0)
			{
				string propertyName = Details[e.RowIndex % Details.Count];
				DateTime rowStart, rowFinish;
				GetColumnDates(e.ColumnIndex, out rowStart, out rowFinish);

				DataManagerProject dmp = GetDMP(e.RowIndex);
				if (dmp == null)
				{
					return; // Should never get in here.
				}
				switch (propertyName)
				{
					case "TaskWork":
						if (editedRowItem.Assignment != null)
						{
							editedRowItem.Assignment.SetSuggestedPlannedWork(DMPDuration.FromStringNullOnInvalid((string)e.Value, dmp, editedRowItem.Assignment.IsMaterial, editedRowItem.Assignment.MaterialLabel), rowStart, rowFinish);
						}
						break;
					case "TaskActualWork":
						if (editedRowItem.Assignment != null)
						{
							editedRowItem.Assignment.SetSuggestedCompletedWork(DMPDuration.FromStringNullOnInvalid((string)e.Value, dmp, editedRowItem.Assignment.IsMaterial, editedRowItem.Assignment.MaterialLabel), rowStart, rowFinish);
						}
						break;
				}
				// Repaints the row so that GetCellValue shows the new suggested value.
				InvalidateRow(e.RowIndex);
			}
		}

		/// <summary>
		/// The edited row keeps default painting. In other rows, only unselected cells in bucket
		/// columns (not column 0) get custom treatment.
		/// </summary>
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);

			if (e.RowIndex == EditRowIndex)
			{
				return;
			}

			ResourceUsageRowItem rowItem = GetResourceUsageRowItem(e.RowIndex);

			if (e.ColumnIndex > 0 && rowItem != null)
			{
				if ((e.State & DataGridViewElementStates.Selected) == 0)
				{
					// A pending change for the cell takes precedence over the overallocation
					// colouring.
					ChangeListDescriptor cd = GetChangesForCell(e.RowIndex, e.ColumnIndex);
					if (cd != null)
					{
						QuickDataGridViewControl.RowTagInfo.CellChange cellChange = new QuickDataGridViewControl.RowTagInfo.CellChange();
						UpdateCellStyle(cd, cellChange);
						// Filling a rectangle one pixel narrower and shorter than the cell leaves
						// its right and bottom grid lines visible.
						Rectangle bounds = e.CellBounds;
						bounds.Height -= 1;
						bounds.Width -= 1;
						e.PaintBackground(e.CellBounds, false);
						using (SolidBrush brush = new SolidBrush(cellChange.CellBackgroundColor))
						{
							e.Graphics.FillRectangle(brush, bounds);
						}
						e.PaintContent(e.CellBounds);
						if (cellChange.PaintHighlightBorder)
						{
							PaintCellHighlightBorder(e.Graphics, e.CellBounds, cellChange.HighlightBorderColor, cellChange.HighlightBorderThickness);
						}
						// Setting Handled stops the grid's own painting from drawing over the
						// change colours.
						e.Handled = true;
					}
					else if (IsOverallocated(e.RowIndex, e.ColumnIndex))
					{
						// Handled stays false, so the grid still paints the cell itself, using the
						// red foreground style.
						e.CellStyle.ForeColor = Color.Red;
						e.PaintContent(e.CellBounds);
					}
				}
			}
		}

		/// <summary>
		/// Paints a custom background for every row except the edited one.
		/// </summary>
		protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
		{
			base.OnRowPrePaint(e);
			if (e.RowIndex != EditRowIndex)
			{
				// The width stops at the right edge of the last visible column, allowing for
				// horizontal scrolling, so the fill does not run into empty grid area.
				Rectangle rowBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - HorizontalScrollingOffset + 1, e.RowBounds.Height);

				ResourceUsageRowItem rowTag = GetResourceUsageRowItem(e.RowIndex);
				if (rowTag != null)
				{
					if (rowTag.Assignment == null)
					{
						// Background is left out of the paint parts so the hatch fill drawn next
						// is not overwritten; the remaining parts still paint on top of it.
						e.PaintParts = DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground;
						e.Graphics.FillRectangle(resourceRowBrush, rowBounds);
					}
				}
				else
				{
					// Grid rows beyond the last row item paint only the control background.
					e.PaintParts = DataGridViewPaintParts.None;
					e.Graphics.FillRectangle(BackgroundBrush, rowBounds);
				}
			}
		}

		/// <summary>
		/// Draws a 2-pixel black frame around the detail rows of the item being edited. Rows match
		/// when their resource IDs agree and either both have no assignment or both assignments
		/// share a task ID.
		/// </summary>
		protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
		{
			if (editedRowItem == null)
			{
				return;
			}

			ResourceUsageRowItem rowItem = GetResourceUsageRowItem(e.RowIndex);
			if (rowItem != null && editedRowItem.Resource.DMPR.ResourceUniqueID == rowItem.Resource.DMPR.ResourceUniqueID)
			{
				if ((editedRowItem.Assignment == null && rowItem.Assignment == null) || (editedRowItem.Assignment != null && rowItem.Assignment != null && editedRowItem.Assignment.TaskUniqueID == rowItem.Assignment.TaskUniqueID))
				{

					int top = e.RowBounds.Top;
					int bottom = e.RowBounds.Bottom;
					int left = e.RowBounds.Left;
					int right = Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - HorizontalScrollingOffset + 1;

					Rectangle rowBounds = new Rectangle(left, top, right - left, bottom - top);

					// Flags the first and last detail rows so the frame's top and bottom edges
					// fall on the outer rows of the item; with three details, that is rows 6 and 8
					// for item 2.
					bool isFirstRowDetail = e.RowIndex % Details.Count == 0;
					bool isLastRowDetail = e.RowIndex % Details.Count == Details.Count - 1;

					PaintCellHighlightBorder(e.Graphics, rowBounds, Color.Black, 2, false, false, isFirstRowDetail, isLastRowDetail);
				}
			}
		}

		/// <summary>
		/// Resource summary rows use the yellow hatch in the label column and in work columns.
		/// Non-work columns and assignment rows use the base brush. A new brush is created on every
		/// call.
		/// </summary>
		public override Brush GetCellBackBrush(int columnIndex, int rowIndex)
		{
			ResourceUsageRowItem rowItem = GetResourceUsageRowItem(rowIndex);
			if (rowItem != null && rowItem.Assignment == null)
			{
				if ((columnIndex == 0) || !IsNonWorkColumn(columnIndex))
				{
					return new HatchBrush(HatchStyle.Percent25, Color.Yellow, Color.White);
				}
			}
			return base.GetCellBackBrush(columnIndex, rowIndex);
		}

		/// <summary>
		/// Adds 49 usage columns named "1" to "49" after any columns the base provides.
		/// </summary>
		protected override void CreateColumns()
		{
			for (int colIndex = 1; colIndex < 50; ++colIndex)
			{
				DataGridViewTaskUsageColumn newCol = new DataGridViewTaskUsageColumn();
				newCol.Name = colIndex.ToString();
				this.Columns.Add(newCol);
			}
		}

		/// <summary>
		/// Returns at once when there are no items or rows, or while an object is being edited.
		/// FreezePainting is cleared after the catch, so painting resumes even when an exception is
		/// logged.
		/// </summary>
		public override void RefreshChangedRows()
		{
			if (RowItems == null || Rows.Count == 0 || editedObject != null)
			{
				return;
			}
			FreezePainting = true;
			try
			{
				int rowIndex = 0;
				foreach (ResourceUsageRowItem row in RowItems)
				{
					// Only rows whose item has no assignment are restyled and repainted here.
					if (row.Assignment == null)
					{
						SetResourceStyle(row, rowIndex);
						InvalidateRow(rowIndex);
					}
					++rowIndex;
				}
			}
			catch (Exception ex)
			{
				Logging.Log(ex);
			}
			FreezePainting = false;
		}

		/// <summary>
		/// Does nothing unless the resource has pending changes and acceptance is allowed. When the
		/// dialog closes with OK, the resource's rows are restyled and ResourceUpdatedEvent is
		/// raised with the resource.
		/// </summary>
		public void ShowChanges(DMPResource resource)
		{
			if (!resource.HasChanges)
				return;

			if (this.AllowAcceptance)
			{
				using (TransactionAcceptDialog TAD = new TransactionAcceptDialog(resource.DMP, resource, true))
				{
					if (TAD.ShowDialog(this) == DialogResult.OK)
					{
						this.SetResourceStyle(resource);
						if (ResourceUpdatedEvent != null)
						{
							this.ResourceUpdatedEvent(resource);
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces the overallocation cache with a new one constructed with 5000, then lets the
		/// base clear its own caches.
		/// </summary>
		protected override void ResetCache()
		{
			this.overallocatedCellCache = null;
			this.overallocatedCellCache = new RecentDictionary<CellIndex,bool>(5000);
			base.ResetCache();
		}

		/// <summary>
		/// Supplies each cell's value. Column 0 gives the label for the row's detail; other columns
		/// give the detail's value for the row item and the column's date range. An empty string is
		/// returned when there is nothing to show or when an exception is logged.
		/// </summary>
		public override object GetCellValue(int rowIndex, int columnIndex)
		{
			// Guards the modulo below against division by zero when no details are configured.
			if (Details.Count == 0)
			{
				return string.Empty;
			}
			if (columnIndex == 0)
			{
				string propertyName = Details[rowIndex % Details.Count];
				switch (propertyName)
				{
					case "TaskActualWork":
						return "Act. Work";
					case "TaskWork":
						return "Work";
					case "TaskCumulativeWork":
						return "Cum. Work";
					case "TaskActualCost":
						return "Act. Cost";
					case "TaskCost":
						return "Cost";
					case "ResourceOverallocation":
						return "Overallocation";
					case "ResourceRemainingAvailability":
						return "Rem. Availability";
					default:
						return string.Empty;
				}
			}

			try
			{
				ResourceUsageRowItem rowItem = GetResourceUsageRowItem(rowIndex);
				if (rowItem == null)
				{
					return string.Empty;
				}

				bool rowIsEdited = false;
				// While a row is in edit mode, rows matching the edited item are computed from it
				// instead, so uncommitted edits show. Resources match by ResourceUniqueID, or by
				// NewSuggestedID when new. Assignments match when both are null or both share a
				// task ID.
				if (EditRowIndex != -1 && editedRowItem != null)
				{
					if (((rowItem.Assignment == null && editedRowItem.Assignment == null) || (rowItem.Assignment != null && editedRowItem.Assignment != null && rowItem.Assignment.TaskUniqueID == editedRowItem.Assignment.TaskUniqueID))
						&& ((!rowItem.Resource.DMPR.isNew && rowItem.Resource.DMPR.ResourceUniqueID == editedRowItem.Resource.DMPR.ResourceUniqueID) || (rowItem.Resource.DMPR.isNew && rowItem.Resource.DMPR.NewSuggestedID == editedRowItem.Resource.DMPR.NewSuggestedID)))
					{
						rowItem = editedRowItem;
						rowIsEdited = true;
					}
				}

				DateTime rowStart, rowFinish;
				GetColumnDates(columnIndex, out rowStart, out rowFinish);
				// A bucket counts as non-work only if both its first and last instants are
				// non-work. The 1 ms shifts keep both checks inside the bucket: a day from
				// midnight to midnight tests 00:00:00.001 and 23:59:59.999 of that day.
				bool isNonWorkDate = this.isNonWorkDate(rowStart + TimeSpan.FromMilliseconds(1)) &&
					this.isNonWorkDate(rowFinish - TimeSpan.FromMilliseconds(1));

				DMPResourceUI resource = rowItem.Resource;
				DMPAssignment assignment = rowItem.Assignment;
				DataManagerProject dmp = resource.DMPR.DMP;
				// Suggested values are always used for the edited row, and for other rows only
				// when the transaction settings ask for them.
				bool selectSuggestions = rowIsEdited || TransactionSettings.ShowSuggestedValue;

				if (dmp == null || (assignment == null && resource == null))
				{
					return string.Empty;
				}

				// Each detail occupies its own grid row, so cache keys built from the row index
				// and dates never collide between the details of one item.
				switch (Details[rowIndex % Details.Count])
				{
					#region Work Actual
					case "TaskActualWork":
						{
							CellIndex cachedCellIndex = new CellIndex(rowIndex, rowStart, rowFinish);
							// Caching is off while an item is edited and whenever the assignment
							// has a suggested completed value for the bucket, so a cached figure
							// never hides a suggestion.
							bool canCache = editedRowItem == null && (assignment == null || assignment.GetSuggestedTimephasedCompleted(rowStart, rowFinish) == null);
							double fullCompletedMinutes = 0;

							if (canCache && cellCache.Contains(cachedCellIndex))
							{
								fullCompletedMinutes = cellCache[cachedCellIndex];
							}
							else
							{
								DMPDuration FCW = null;
								if (assignment != null)
								{
									FCW = assignment.GetCompletedWork(rowStart, rowFinish, selectSuggestions);
								}
								else if (resource != null)
								{
									FCW = resource.DMPR.GetCompletedWork(rowStart, rowFinish, selectSuggestions);
								}
								// A missing value, or zero on a non-work bucket, shows blank
								// rather than zero.
								if (FCW == null || (isNonWorkDate && FCW.TotalMinutes == 0))
								{
									return string.Empty;
								}
								fullCompletedMinutes = FCW.TotalMinutes;
							}

							if (canCache)
							{
								cellCache[cachedCellIndex] = fullCompletedMinutes;
							}
							// Material resources show quantities with their material label; other
							// resources use the project's work format. Both formats take minutes.
							if (resource.DMPR.ResourceType.ResourceType == DMPResourceType.RESOURCETYPE.MATERIAL)
							{
								return DMPDuration.MaterialWorkFromTotalMinutes(dmp, fullCompletedMinutes, resource.DMPR.ResourceMaterialLabel, false);
							}
							return DMPDuration.WorkFromTotalMinutes(dmp, fullCompletedMinutes);
						}
					#endregion
					#region Work
					case "TaskWork":
						{
							CellIndex cachedCellIndex = new CellIndex(rowIndex, rowStart, rowFinish);
							// Follows the same rule as Actual Work, checked against suggested
							// planned values.
							bool canCache = editedRowItem == null && (assignment == null || assignment.GetSuggestedTimephasedPlanned(rowStart, rowFinish) == null);
							double fullPlannedMinutes = 0;

							if (canCache && cellCache.Contains(cachedCellIndex))
							{
								fullPlannedMinutes = cellCache[cachedCellIndex];
							}
							else
							{
								DMPDuration FPW = null;
								if (assignment != null)
								{
									FPW = assignment.GetPlannedWork(rowStart, rowFinish, selectSuggestions);
								}
								else if (resource != null)
								{
									FPW = resource.DMPR.GetPlannedWork(rowStart, rowFinish, selectSuggestions);
								}
								if (FPW == null || (isNonWorkDate && FPW.TotalMinutes == 0))
								{
									return string.Empty;
								}
								fullPlannedMinutes = FPW.TotalMinutes;
							}
							if (canCache)
							{
								cellCache[cachedCellIndex] = fullPlannedMinutes;
							}
							if (resource.DMPR.ResourceType.ResourceType == DMPResourceType.RESOURCETYPE.MATERIAL)
							{
								return DMPDuration.MaterialWorkFromTotalMinutes(dmp, fullPlannedMinutes, resource.DMPR.ResourceMaterialLabel, false);
							}
							return DMPDuration.WorkFromTotalMinutes(dmp, fullPlannedMinutes);
						}
					#endregion
					#region Cumulative Work
					case "TaskCumulativeWork":
						{
							// Buckets ending before the assignment or resource starts are blank.
							// Once the item has finished, its total work is shown directly without
							// any calculation.
							if ((assignment != null && assignment.AssignmentStart.CompareTo(rowFinish) > 0) || (resource != null && resource.DMPR.ResourceStart.CompareTo(rowFinish) > 0))
							{
								return string.Empty;
							}

							if (assignment != null && assignment.AssignmentFinish.CompareTo(rowFinish) < 0)
							{
								if (assignment.IsMaterial)
								{
									// Material totals are shown in hours with up to two decimals;
									// the "#.##" format gives an empty string for zero.
									return assignment.AssignmentWork.TotalHours.ToString("#.##");
								}
								return assignment.AssignmentWork;
							}
							else if (resource != null && resource.DMPR.ResourceFinish.CompareTo(rowFinish) < 0)
							{
								return resource.DMPR.ResourceWork;
							}

							// Cumulative values are cached by row and bucket end date, computed
							// without suggestions, and reused for later buckets.
							CumulativeWorkCellIndex cachedCellIndex = new CumulativeWorkCellIndex(rowIndex, rowFinish);
							double fullCumulativeMinutes = 0.0;
							if (cumulativeWorkCellCache.Contains(cachedCellIndex))
							{
								fullCumulativeMinutes = cumulativeWorkCellCache[cachedCellIndex];
							}
							else
							{
								// When a cached total ends exactly at this bucket's start, only
								// this bucket's planned work is added: 480 cached plus 240 gives
								// 720 minutes. Non-work buckets add nothing.
								CumulativeWorkCellIndex cachedCellIndex2 = new CumulativeWorkCellIndex(rowIndex, rowStart);
								if (cumulativeWorkCellCache.Contains(cachedCellIndex2))
								{
									fullCumulativeMinutes = cumulativeWorkCellCache[cachedCellIndex2];
									if (!isNonWorkDate)
									{
										DMPDuration CML = null;
										if (assignment != null)
										{
											CML = assignment.GetPlannedWork(rowStart, rowFinish, false);
										}
										else if (resource != null)
										{
											CML = resource.DMPR.GetPlannedWork(rowStart, rowFinish, false);
										}
										if (CML != null)
										{
											fullCumulativeMinutes += CML.TotalMinutes;
										}
									}
								}
								else
								{
									DMPDuration CML = null;
									// Otherwise the total is computed from the earlier of the
									// project start and the item's start, up to the bucket end.
									DateTime projStart = dmp.GetProjectStartDate();
									if (assignment != null)
									{
										if (assignment.AssignmentStart.Date < projStart)
											projStart = assignment.AssignmentStart.Date;
										CML = assignment.GetPlannedWork(projStart, rowFinish, false);
									}
									else if (resource != null)
									{
										if (resource.DMPR.ResourceStart.Date < projStart)
											projStart = resource.DMPR.ResourceStart.Date;
										CML = resource.DMPR.GetCumulativeWork(projStart, rowFinish);
									}
									if (CML != null)
									{
										fullCumulativeMinutes = CML.TotalMinutes;
									}
								}
							}

							// Only positive totals are cached and shown; zero falls through to the
							// blank result at the end.
							if (fullCumulativeMinutes > 0)
							{
								cumulativeWorkCellCache[cachedCellIndex] = fullCumulativeMinutes;
								if (resource.DMPR.ResourceType.ResourceType == DMPResourceType.RESOURCETYPE.MATERIAL)
								{
									return DMPDuration.MaterialWorkFromTotalMinutes(dmp, fullCumulativeMinutes, resource.DMPR.ResourceMaterialLabel, false);
								}
								return DMPDuration.WorkFromTotalMinutes(dmp, fullCumulativeMinutes);
							}
							break;
						}
					#endregion
					#region Actual Cost
					case "TaskActualCost":
						{
							// Costs are blank outside the assignment's or resource's period. The
							// resource check also applies to assignment rows, since resource is
							// always set by this point.
							if ((assignment != null && !assignment.IsDuringAssignment(rowStart, rowFinish)) || (resource != null && !resource.DMPR.IsDuringResource(rowStart, rowFinish)))
							{
								return string.Empty;
							}

							CellIndex cachedCellIndex = new CellIndex(rowIndex, rowStart, rowFinish);

							double fullActualCost = 0;
							if (cellCache.Contains(cachedCellIndex))
							{
								fullActualCost = cellCache[cachedCellIndex];
							}
							else
							{
								if (assignment != null)
								{
									fullActualCost = assignment.GetActualCost(rowStart, rowFinish);
								}
								else if (resource != null)
								{
									fullActualCost = resource.DMPR.GetActualCost(rowStart, rowFinish);
								}
								// A zero cost on a non-work bucket is blank at once. Zero on a
								// work bucket also ends blank, because only positive costs are
								// cached and returned.
								if (isNonWorkDate && fullActualCost == 0)
								{
									return string.Empty;
								}
							}

							if (fullActualCost > 0)
							{
								cellCache[cachedCellIndex] = fullActualCost;
								return dmp.GetCostString(fullActualCost);
							}
							break;
						}
					#endregion
					#region Cost
					case "TaskCost":
						{
							if ((assignment != null && !assignment.IsDuringAssignment(rowStart, rowFinish)) || (resource != null && !resource.DMPR.IsDuringResource(rowStart, rowFinish)))
							{
								return string.Empty;
							}

							CellIndex cachedCellIndex = new CellIndex(rowIndex, rowStart, rowFinish);

							double fullCost = 0;
							if (cellCache.Contains(cachedCellIndex))
							{
								fullCost = cellCache[cachedCellIndex];
							}
							else
							{
								if (assignment != null)
								{
									fullCost = assignment.GetCost(rowStart, rowFinish);
								}
								else if (resource != null)
								{
									fullCost = resource.DMPR.GetCost(rowStart, rowFinish);
								}
								if (isNonWorkDate && fullCost == 0)
								{
									return string.Empty;
								}
							}

							if (fullCost > 0)
							{
								cellCache[cachedCellIndex] = fullCost;
								return dmp.GetCostString(fullCost);
							}
							break;
						}
					#endregion
					#region ResourceOverallocation
					case "ResourceOverallocation":
						if (assignment != null)
						{
							return string.Empty;
						}
						else
						{
							CellIndex cachedCellIndex = new CellIndex(rowIndex, rowStart, rowFinish);
							// canCache comes from a bool comparison, so it is never null; caching
							// is off only while an item is being edited.
							bool? canCache = editedRowItem == null;
							double fullOverallocationMinutes = 0;
							if ((canCache == null || canCache.Value) && cellCache.Contains(cachedCellIndex))
							{
								fullOverallocationMinutes = cellCache[cachedCellIndex];
							}
							else
							{
								DMPDuration overallocation = null;
								if (resource != null)
								{
									overallocation = resource.DMPR.GetOverallocation(rowStart, rowFinish, false);
								}

								// Breaking out of the switch returns an empty string.
								if (overallocation == null || (isNonWorkDate && overallocation.TotalMinutes == 0))
								{
									break;
								}
								fullOverallocationMinutes = overallocation.TotalMinutes;
							}

							if (canCache == null || canCache.Value)
							{
								cellCache[cachedCellIndex] = fullOverallocationMinutes;
							}
							if (resource.DMPR.ResourceType.ResourceType == DMPResourceType.RESOURCETYPE.MATERIAL)
							{
								// Material figures are minutes divided by 60; 90 minutes shows
								// "1.5".
								return (fullOverallocationMinutes / 60).ToString("#.##");
							}
							return DMPDuration.WorkFromTotalMinutes(dmp, fullOverallocationMinutes);
						}
					#endregion
					#region Remaining Availability
					// Uses the same caching and formatting rules as overallocation, applied to the
					// resource's remaining availability.
					case "ResourceRemainingAvailability":
						if (assignment != null)
						{
							return string.Empty;
						}
						else
						{
							CellIndex cachedCellIndex = new CellIndex(rowIndex, rowStart, rowFinish);
							bool? canCache = editedRowItem == null;
							double fullRemainingMinutes = 0;
							if ((canCache == null || canCache.Value) && cellCache.Contains(cachedCellIndex))
							{
								fullRemainingMinutes = cellCache[cachedCellIndex];
							}
							else
							{
								DMPDuration overallocation = null;
								if (resource != null)
								{
									overallocation = resource.DMPR.GetRemainingAvailability(rowStart, rowFinish);
								}
								if (overallocation == null || (isNonWorkDate && overallocation.TotalMinutes == 0))
								{
									break;
								}
								fullRemainingMinutes = overallocation.TotalMinutes;
							}

							if (canCache == null || canCache.Value)
							{
								cellCache[cachedCellIndex] = fullRemainingMinutes;
							}
							if (resource.DMPR.ResourceType.ResourceType == DMPResourceType.RESOURCETYPE.MATERIAL)
							{
								return (fullRemainingMinutes / 60).ToString("#.##");
							}
							return DMPDuration.WorkFromTotalMinutes(dmp, fullRemainingMinutes);
						}
					#endregion
				}
			}
			catch (Exception ex)
			{
				Logging.Log(ex);
			}
			return string.Empty;
		}

		/// <summary>
		/// Maps a grid row to its row item by integer division: with four details, rows 8 to 11
		/// belong to item 2. Negative rows give null. Rows past the last item, or an empty item
		/// list or Details, defer to the base.
		/// </summary>
		public override object GetRowItem(int rowIndex)
		{
			if (rowIndex < 0)
			{
				return null;
			}
			if (this.RowItems.Count > 0 && Details.Count > 0)
			{
				// The division is already integral, so Math.Floor does not change the result.
				int realRowIndex = (int)Math.Floor((double)(rowIndex / Details.Count));
				if (realRowIndex < RowItems.Count)
					return RowItems[realRowIndex];
			}
			return base.GetRowItem(rowIndex);
		}

		#region Styles

		/// <summary>
		/// Sizes the quick styles for every grid row, restyles and invalidates each detail row,
		/// then calls Update to repaint immediately. Exceptions are logged.
		/// </summary>
		protected override void SetQuickStyles()
		{
			try
			{
				ExpandQuickStyles(RowCount);

				for (int iRow = 0;iRow < RowItems.Count;++iRow)
				{
					for (int rowCount = 0; rowCount < Details.Count; ++rowCount)
					{
						int rowIndex = iRow * Details.Count + rowCount;
						SetResourceStyle(GetResourceUsageRowItem(iRow), rowIndex);
						InvalidateRow(rowIndex);
					}
				}
				Update();
			}
			catch (Exception ex)
			{
				Logging.Log(ex);
			}
		}

		/// <summary>
		/// Restyles and repaints every detail row of the first item holding the resource, then
		/// forces an immediate repaint. Does nothing for a null resource.
		/// </summary>
		public void SetResourceStyle(DMPResource resource)
		{
			if (resource == null)
				return;
			int rowIndex = GetRowIndex(resource);
			if (rowIndex != -1)
			{
				for (int rowCount = 0; rowCount < Details.Count; ++rowCount)
				{
					int newRowIndex = rowIndex + rowCount;
					SetResourceStyle(GetResourceUsageRowItem(rowIndex), newRowIndex);
					InvalidateRow(newRowIndex);
				}
			}
			Update();
		}

		private void SetResourceStyle(ResourceUsageRowItem row, int rowIndex)
		{
			UpdateNonQuickStyles(row, rowIndex);
		}

		/// <summary>
		/// Rows beyond the grid's current row count are ignored. Both kinds of row get black text;
		/// assignment rows also reset their font to the grid's default.
		/// </summary>
		private void UpdateNonQuickStyles(ResourceUsageRowItem row, int rowIndex)
		{
			if (row != null && Rows.Count > rowIndex)
			{
				if (row.Assignment != null)
				{
					Rows[rowIndex].DefaultCellStyle.Font = DefaultCellStyle.Font;
					Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black;
				}
				else
				{
					Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black;
				}
			}
		}
		#endregion Styles

		/// <summary>
		/// Answers for each cell and its date bucket. The assignment or resource is asked once, and
		/// later calls are served from overallocatedCellCache until it is reset.
		/// </summary>
		private bool IsOverallocated(int rowIndex, int columnIndex)
		{
			DateTime start, finish;
			ResourceUsageRowItem resourceRow = GetResourceUsageRowItem(rowIndex);
			if (resourceRow == null) return false;

			GetColumnDates(columnIndex, out start, out finish);
			CellIndex cellIndex = new CellIndex(rowIndex, start, finish);

			if (!overallocatedCellCache.Contains(cellIndex))
			{
				if (resourceRow.Assignment != null)
				{
					overallocatedCellCache[cellIndex] = resourceRow.Assignment.IsOverallocated(start, finish);
				}
				else
				{
					overallocatedCellCache[cellIndex] = resourceRow.Resource.DMPR.IsOverallocated(start, finish);
				}
			}
			return overallocatedCellCache[cellIndex];
		}

		/// <summary>
		/// Chooses the cell colour from the first matching state: accepted, rejected, user
		/// selection, detail errors, conflicts, otherwise the change's suggested colour. Accepted
		/// and rejected changes are coloured only when the transaction settings show them. The
		/// highlight border is requested when ShowChangedBorder is on and the settings show the
		/// change.
		/// </summary>
		private void UpdateCellStyle(ChangeListDescriptor CD, QuickDataGridViewControl.RowTagInfo.CellChange CT)
		{
			if (CD.IsAccepted)
			{
				if (this.TransactionSettings.ShowAccepted(CD))
				{
					CT.CellBackgroundColor = DashBoard.Properties.Settings.Default.ColorAcceptedTransaction;
				}
			}
			else if (CD.IsRejected)
			{
				if (this.TransactionSettings.ShowRejected(CD))
				{
					CT.CellBackgroundColor = DashBoard.Properties.Settings.Default.ColorRejectedTransaction;
				}
			}
			else if (CD.UserMadeSelection)
			{
				// With a user selection, a chosen value is coloured as accepted and no value as
				// rejected.
				if (CD.SelectedValue != null)
				{
					CT.CellBackgroundColor = DashBoard.Properties.Settings.Default.ColorAcceptedTransaction;
				}
				else
				{
					CT.CellBackgroundColor = DashBoard.Properties.Settings.Default.ColorRejectedTransaction;
				}
			}
			else if (CD.hasDetailErrors)
			{
				CT.CellBackgroundColor = DashBoard.Properties.Settings.Default.ColorErrorTransaction;
			}
			else if (CD.hasConflicts)
			{
				CT.CellBackgroundColor = DashBoard.Properties.Settings.Default.ColorConflictedTransaction;
			}
			else
			{
				CT.CellBackgroundColor = CD.SuggestedColor;
			}

			if (ShowChangedBorder && this.TransactionSettings.ShowChanged(CD))
			{
				CT.PaintHighlightBorder = true;
			}
			else
			{
				CT.PaintHighlightBorder = false;
			}
		}

		/// <summary>
		/// When a cell is given, changes are looked up by its position; obj is passed to the base
		/// only when there is no cell.
		/// </summary>
		public override ChangeListDescriptor GetChangesForCell(DMBase obj, DataGridViewCell cell)
		{
			if (cell != null)
			{
				return GetChangesForCell(cell.RowIndex, cell.ColumnIndex);
			}
			return base.GetChangesForCell(obj, cell);
		}

		/// <summary>
		/// Only Work and Actual Work rows of assignments have cell-level changes: the suggested
		/// planned or completed value for the column's date range. Everything else yields null.
		/// </summary>
		public ChangeListDescriptor GetChangesForCell(int rowIndex, int columnIndex)
		{
			ChangeListDescriptor change = null;
			ResourceUsageRowItem row = GetResourceUsageRowItem(rowIndex);
			if (row != null)
			{
				string propertyName = Details[rowIndex % Details.Count];
				DateTime rowStart, rowFinish;
				GetColumnDates(columnIndex, out rowStart, out rowFinish);
				switch (propertyName)
				{
					case "TaskWork":
						if (row.Assignment != null)
						{
							change = row.Assignment.GetSuggestedTimephasedPlanned(rowStart, rowFinish);
						}
						break;
					case "TaskActualWork":
						if (row.Assignment != null)
						{
							change = row.Assignment.GetSuggestedTimephasedCompleted(rowStart, rowFinish);
						}
						break;
				}
			}
			return change;
		}

		public override string GetCellProperty(System.Windows.Forms.DataGridViewCell currentCell)
		{
			return GetCellProperty(currentCell.RowIndex, currentCell.ColumnIndex);
		}

		/// <summary>
		/// Returns the detail name. For assignment Work and Actual Work rows, it is replaced by the
		/// timephased property name for the column's date range.
		/// </summary>
		public string GetCellProperty(int rowIndex, int columnIndex)
		{
			string propertyName = Details[rowIndex % Details.Count];

			ResourceUsageRowItem rowItem = GetResourceUsageRowItem(rowIndex);
			if (rowItem != null)
			{
				DateTime rowStart, rowFinish;
				GetColumnDates(columnIndex, out rowStart, out rowFinish);
				switch (propertyName)
				{
					case "TaskWork":
						if (rowItem.Assignment != null)
						{
							propertyName = rowItem.Assignment.GetTimephasedPlannedProperty(rowStart, rowFinish);
						}
						break;
					case "TaskActualWork":
						if (rowItem.Assignment != null)
						{
							propertyName = rowItem.Assignment.GetTimephasedCompletedProperty(rowStart, rowFinish);
						}
						break;
				}
			}
			return propertyName;
		}

		#region Events

		/// <summary>
		/// Clicks are ignored while editing and on headers (negative indices). Otherwise, when
		/// transactions are allowed, the change dialog opens for the clicked row's resource.
		/// </summary>
		private void OnCellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (IsCurrentCellInEditMode || editedObject != null)
				return;

			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;

			ResourceUsageRowItem rowItem = GetResourceUsageRowItem(e.RowIndex);
			DMPResource resource = rowItem != null ? rowItem.Resource.DMPR : null;
			if (resource != null && AllowTransactions)
			{
				ShowChanges(resource);
			}
		}

		/// <summary>
		/// Builds the tooltip as sections separated by blank lines. It starts with the assignment
		/// or resource name, then the cell's displayed value for work and cost details. Then come
		/// any cell change, new-resource notice and delete change, first for the resource, then for
		/// the assignment's task. Overallocation and remaining availability rows show only the name
		/// and the changes.
		/// </summary>
		protected override string OnCellToolTipTextNeeded(int columnIndex, int rowIndex)
		{
			if (IsCurrentCellInEditMode || editedObject != null ||
				columnIndex <= 0 || rowIndex < 0)
			{
				return string.Empty;
			}

			ResourceUsageRowItem rowItem = GetResourceUsageRowItem(rowIndex);
			if (rowItem == null)
			{
				return string.Empty;
			}
			DMPResource resource = rowItem.Resource.DMPR;
			DMPAssignment assignment = rowItem.Assignment;
			DMPTask task = assignment != null ? assignment.Task : null;

			if (resource == null)
			{
				return string.Empty;
			}

			StringBuilder builder = new StringBuilder();
			if (assignment != null)
			{
				builder.Append("Assignment: " + assignment.ResourceName);
			}
			else
			{
				builder.Append("Resource: " + resource.ResourceName);
			}

			string detail = null;
			switch (Details[rowIndex % Details.Count])
			{
				case "TaskActualWork":
					detail = "Actual Work";
					break;
				case "TaskWork":
					detail = "Work";
					break;
				case "TaskCumulativeWork":
					detail = "Cumulative Work";
					break;
				case "TaskActualCost":
					detail = "Actual Cost";
					break;
				case "TaskCost":
					detail = "Cost";
					break;
			}
			// Uses the displayed cell value so the tooltip matches what GetCellValue produced.
			object val = this[columnIndex, rowIndex].Value;
			if (detail != null && val != null && val.ToString().Length > 0)
			{
				if (builder != null && builder.Length > 0)
				{
					builder.Append(Environment.NewLine + Environment.NewLine);
				}
				builder.Append(detail + ": " + val.ToString());
			}

			#region Resource Changes
			if (resource != null && resource.HasChanges)
			{
				ChangeListDescriptor change = GetChangesForCell(rowIndex, columnIndex);
				if (change != null)
				{
					if (builder != null && builder.Length > 0)
					{
						builder.Append(Environment.NewLine + Environment.NewLine);
					}
					builder.Append(change.ToString());
				}
				if (resource.isNew)
				{
					// The new-resource sentence takes its sender and time from the resource's
					// first change.
					change = resource.changes[0];
					if (builder != null && builder.Length > 0)
					{
						builder.Append(Environment.NewLine + Environment.NewLine);
					}
					builder.Append("New resource sent by " + change.GetSender(0) + " at " + change.GetSent(0) + ".");
				}

				// Looks up the change with an empty property name; it is added only when it is
				// marked as a delete.
				change = ChangeListDescriptor.GetChange(resource.changes, string.Empty);
				if (change != null && change.IsDeleteTask)
				{
					if (builder != null && builder.Length > 0)
					{
						builder.Append(Environment.NewLine + Environment.NewLine);
					}
					builder.Append(change.ToString());
				}
			}
			#endregion

			#region Task Changes
			if (task != null && task.HasChanges)
			{
				ChangeListDescriptor change = GetChangesForCell(rowIndex, columnIndex);
				if (change != null)
				{
					if (builder != null && builder.Length > 0)
					{
						builder.Append(Environment.NewLine + Environment.NewLine);
					}
					builder.Append(change.ToString());
				}
				change = ChangeListDescriptor.GetChange(task.changes, string.Empty);
				if (change != null && change.IsDeleteTask)
				{
					if (builder != null && builder.Length > 0)
					{
						builder.Append(Environment.NewLine + Environment.NewLine);
					}
					builder.Append(change.ToString());
				}
			}
			#endregion
			return builder.ToString();
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Appends this class's section after the base entries: its type name, then the end marker.
		/// </summary>
		internal override void StoreTableConfiguration(ArrayList AL)
		{
			base.StoreTableConfiguration(AL);
			// Phase 1000 - Child Class
			AL.Add(this.GetType().ToString());
			AL.Add(StoreEnumerations.ENDLIST);
		}

		/// <summary>
		/// Reads the base section, then checks that the next entry is this class's type name; on a
		/// mismatch the index passed in is returned. Otherwise, entries are skipped up to and
		/// including the end marker, and the index just after it is returned.
		/// </summary>
		internal override int RestoreTableConfiguration(ArrayList AL, int index)
		{
			int Return_Index = base.RestoreTableConfiguration(AL, index);

			// Restore Phase 2 - Child Class

			if (AL[Return_Index++].ToString() != this.GetType().ToString())
				return index;

			int v;

			while (true)
			{
				// Each entry is unboxed as an int; a list that ends before the marker throws when
				// indexed past its end.
				v = (int)AL[Return_Index++];
				if ((int)v == (int)StoreEnumerations.ENDLIST)
					break;
			}

			// Restore successfully done.  Return incremented value as next index
			return Return_Index;
		}

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on explicit disposal; the base is always
			// disposed.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();

			this.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);

			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
