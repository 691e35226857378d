/*
 * Compares planned, baselined, actual and remaining work, in days, for the project sources held by
 * the base class. Reload clears the four named series built in the designer file. It then adds one
 * X position per source, or sums every allowed source into a single position, and finally
 * refreshes zoom, axes and title. Each source's figures come from its project summary task when
 * one exists, otherwise from its top-level tasks. Store and Restore frame the base class's saved
 * settings with the type name and an end marker, so they must be read back in the same order.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using Dundas.Charting.WinControl;
using MelnoTia.Windows.PInvokes;
using DashBoard.Controls.Dashboards;
using Logging = ObraRo.Logging;

namespace DashBoard.Controls.Charts
{
	public partial class ProjectWorkChart : BaseChartControl
	{
		/// <summary>
		/// InitializeComponent must run first because it creates chart1, which Initialize passes to
		/// the base class; default settings are restored only after that.
		/// </summary>
		public ProjectWorkChart()
		{
			InitializeComponent();
			Initialize();
			RestoreDefaultSettings(true);
		}

		/// <summary>
		/// Declares that this chart supports combining, passes false to ConfigureCombineValues, and
		/// only then hands chart1 to the base class.
		/// </summary>
		private void Initialize()
		{
			// Combined values means that a single chart contains multiple projects,
			// as opposed to one chart per project
			SupportCombineValues = true;
			ConfigureCombineValues(false);

			// Set the reference to the chart to use for initialization
			Initialize(chart1);
		}

		#region Data management (retrieval, loading, updating)
		/// <summary>
		/// resetZoom is passed straight to UpdateZoom; an exception outside the per-source blocks
		/// is logged and the rest of the refresh is skipped.
		/// </summary>
		protected override void Reload(bool resetZoom)
		{
			try
			{
				// Reload requests that arrive while the control is disposed or before base
				// initialization has finished are ignored.
				if (IsDisposed || !InitializeCompleted)
				{
					return;
				}
				
				//always clear the data
				chart1.Series["Work"].Points.Clear();
				chart1.Series["Baseline"].Points.Clear();
				chart1.Series["Actual"].Points.Clear();
				chart1.Series["Remaining"].Points.Clear();

				// With no sources the series stay empty, but zoom, axes and title are still
				// refreshed below.
				if (sources != null)
				{
	                int pointIndex;

					if (!CombineValues)
					{
						// One X position per source, labelled by GetSourceTitle; a source that is
						// invalid or not allowed still gets a position, with all four values at
						// zero.
						foreach (IProjectDashboardSource source in sources)
						{
	                        // Errors are caught per source, so one failing project is logged and
	                        // the loop moves on to the next.
	                        try
	                        {

	                            DataManagerProject DMP = source.DMP;
	                            double totalWork = 0.0;
	                            double totalBaseline = 0.0;
	                            double totalActual = 0.0;
	                            double totalRemaining = 0.0;
	                            string sourceTitle = GetSourceTitle(source);

	                            if (DMP.IsValid && IsSourceAllowed(source))
	                            {
	                                // The task with original unique ID 0 supplies the project
	                                // totals; its work TimeSpans are converted with TotalDays, so
	                                // 36 hours of work becomes 1.5.
	                                overviewTask = DMP.GetTaskByOriginalUniqueID(0);
	                                if (overviewTask != null)
	                                {
	                                    totalWork = overviewTask.TaskWork.TotalDays;
	                                    totalBaseline = overviewTask.TaskBaselineWork.TotalDays;
	                                    totalActual = overviewTask.TaskActualWork.TotalDays;
	                                    totalRemaining = overviewTask.TaskRemainingWork.TotalDays;
	                                }
	                                else
	                                {
	                                    // No project summary task: add up the top-level tasks instead
	                                    List<DMPTask> children = DMP.Tasks;
	                                    if (children != null)
	                                    {
	                                        foreach (DMPTask child in children)
	                                        {
	                                            // Only level 1 tasks are added, e.g. two top-level
	                                            // tasks of 2 and 3 work days give totalWork 5,
	                                            // whatever their subtasks hold.
	                                            if (child.TaskOutlineLevel == 1)
	                                            {
	                                                totalWork += child.TaskWork.TotalDays;
	                                                totalBaseline += child.TaskBaselineWork.TotalDays;
	                                                totalActual += child.TaskActualWork.TotalDays;
	                                                totalRemaining += child.TaskRemainingWork.TotalDays;
	                                            }
	                                        }
	                                    }
	                                }
	                            }

	                            // AddXY returns the new point's index, used to attach a tooltip
	                            // such as "1.5 days of planned work."; the number comes from
	                            // double.ToString, so it follows the current culture and is not
	                            // rounded like the ".#" label format set in the designer.
	                            pointIndex = chart1.Series["Work"].Points.AddXY(sourceTitle, totalWork);
	                            chart1.Series["Work"].Points[pointIndex].ToolTip = totalWork.ToString() + " days of planned work.";

	                            pointIndex = chart1.Series["Baseline"].Points.AddXY(sourceTitle, totalBaseline);
	                            chart1.Series["Baseline"].Points[pointIndex].ToolTip = totalBaseline.ToString() + " days of baselined work.";

	                            pointIndex = chart1.Series["Actual"].Points.AddXY(sourceTitle, totalActual);
	                            chart1.Series["Actual"].Points[pointIndex].ToolTip = totalActual.ToString() + " days of actual completed work.";

	                            pointIndex = chart1.Series["Remaining"].Points.AddXY(sourceTitle, totalRemaining);
	                            chart1.Series["Remaining"].Points[pointIndex].ToolTip = totalRemaining.ToString() + " days of work remaining.";
	                        }
	                        catch (Exception e1) { Logging.Log(e1); }
	                    }
	                }
	                else
	                {
	                    // In combined mode one set of totals accumulates across all allowed
	                    // sources and is drawn as a single X position.
	                    double totalWork = 0.0;
	                    double totalBaseline = 0.0;
	                    double totalActual = 0.0;
	                    double totalRemaining = 0.0;
	                    // A lone source keeps its own title; zero or several sources are labelled
	                    // "Multiple projects", so an empty list still yields one all-zero
	                    // position.
	                    string sourceTitle = sources.Count == 1 ? GetSourceTitle(sources[0]) : "Multiple projects";

	                    foreach (IProjectDashboardSource source in sources)
	                    {
	                        try
	                        {
	                            DataManagerProject DMP = source.DMP;

	                            if (DMP.IsValid && IsSourceAllowed(source))
	                            {
	                                // Same summary-or-level-1 rule as the per-source branch, but
	                                // added to running totals, e.g. summaries of 10 and 4 work
	                                // days give one Work point of 14.
	                                overviewTask = DMP.GetTaskByOriginalUniqueID(0);
	                                if (overviewTask != null)
	                                {
	                                    totalWork += overviewTask.TaskWork.TotalDays;
	                                    totalBaseline += overviewTask.TaskBaselineWork.TotalDays;
	                                    totalActual += overviewTask.TaskActualWork.TotalDays;
	                                    totalRemaining += overviewTask.TaskRemainingWork.TotalDays;
	                                }
	                                else
	                                {
	                                    // No project summary task: add up the top-level tasks instead
	                                    List<DMPTask> children = DMP.Tasks;
	                                    if (children != null)
	                                    {
	                                        foreach (DMPTask child in children)
	                                        {
	                                            if (child.TaskOutlineLevel == 1)
	                                            {
	                                                totalWork += child.TaskWork.TotalDays;
	                                                totalBaseline += child.TaskBaselineWork.TotalDays;
	                                                totalActual += child.TaskActualWork.TotalDays;
	                                                totalRemaining += child.TaskRemainingWork.TotalDays;
	                                            }
	                                        }
	                                    }
	                                }
	                            }
	                        }
	                        catch (Exception e1) { Logging.Log(e1); }
	                    }

	                    {
	                        // Added once, after every source has been summed.
	                        pointIndex = chart1.Series["Work"].Points.AddXY(sourceTitle, totalWork);
	                        chart1.Series["Work"].Points[pointIndex].ToolTip = totalWork.ToString() + " days of planned work.";

	                        pointIndex = chart1.Series["Baseline"].Points.AddXY(sourceTitle, totalBaseline);
	                        chart1.Series["Baseline"].Points[pointIndex].ToolTip = totalBaseline.ToString() + " days of baselined work.";

	                        pointIndex = chart1.Series["Actual"].Points.AddXY(sourceTitle, totalActual);
	                        chart1.Series["Actual"].Points[pointIndex].ToolTip = totalActual.ToString() + " days of actual completed work.";

	                        pointIndex = chart1.Series["Remaining"].Points.AddXY(sourceTitle, totalRemaining);
	                        chart1.Series["Remaining"].Points[pointIndex].ToolTip = totalRemaining.ToString() + " days of work remaining.";
	                    }
	                }
				}

				// The combined branch adds exactly one X position, and only that mode passes 1 to
				// UpdateZoom.
				if (CombineValues)
				{
					UpdateZoom(resetZoom, 1);
				}
				else
				{
					UpdateZoom(resetZoom);
				}

				// Axes are recalculated for the new values before the chart is repainted.
				chart1.ChartAreas[0].ReCalc();
				chart1.Invalidate();

				// Raised on every reload because GetTitle depends on the source list and on
				// CombineValues.
				SendTitleChangedEvent();
			}
			catch (Exception e1) { Logging.Log(e1); }
		}
		#endregion

		#region Presentation
		/// <summary>
		/// The source is named when values are not combined, the list is null, or it has one entry;
		/// otherwise, and whenever source is null, the title is just "Work".
		/// </summary>
		public override string GetTitle()
		{
			if (source != null)
			{
				if (!CombineValues || sources == null || sources.Count == 1)
				{
					return "Work - " + GetSourceTitle(source, false);
				}
			}

			return "Work";
		}

		/// <summary>
		/// Every button reaches the default case, so a double-click on the chart does nothing here.
		/// </summary>
		private void chart1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				default:
					break;
			}
		}
		#endregion

		#region Context menu
		/// <summary>
		/// Adds no items of its own; the base class's result is returned unchanged.
		/// </summary>
		protected override int AddContextMenuItems()
		{
			return base.AddContextMenuItems();
		}

		protected override void ContextMenuOpening(object sender, CancelEventArgs e)
		{
			base.ContextMenuOpening(sender, e);
		}
		#endregion

		#region Resize the chart
		protected override void ConfigureMaxWidth()
		{
			// Passes a fixed 120 to the base class's width configuration.
			ConfigureMaxWidth(120);
		}
		#endregion

		#region Store/Restore
		private enum StoreEnumerations
		{
			ENDLIST = 1000
		};

		/// <summary>
		/// Writes the type name, then whatever the base class stores, then ENDLIST; Restore expects
		/// exactly this layout.
		/// </summary>
		public override void Store(System.Collections.ArrayList AL)
		{
			AL.Add(this.GetType().ToString());

			base.Store(AL);

			AL.Add(StoreEnumerations.ENDLIST);
		}

		public override int Restore(System.Collections.ArrayList AL, int index)
		{
			int i = index;
			int check;

			// A different type name means the data is not for this chart, so the original index is
			// returned and nothing is consumed.
			if (AL[i++].ToString() != this.GetType().ToString()) return index;

			i = base.Restore(AL, i);

			// Skips any entries left after the base data, up to and including ENDLIST (1000), so
			// the returned index points just past this chart's block.
			do
			{
				check = (int)AL[i++];
			}
			while (check != (int)StoreEnumerations.ENDLIST);

			return i;
		}
		#endregion
	}
}
