/*
 * Shows how many project resources are overallocated versus not, as a Dundas chart on the
 * dashboard base chart control. Reload has two modes: a stacked column per project when several
 * projects are loaded and none is selected, or a single pie when one project is drilled into or
 * values are combined. Counts come from each source's resource list, filtered by IsSourceAllowed.
 * Double-clicking or the context menu either drills into a project or opens a filtered resource
 * viewer for the hit pie slice. Store and Restore write and read the chart's settings around an
 * end marker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DashBoard.Controls.Dashboards;

using Dundas.Charting.WinControl;
using Logging = ObraRo.Logging;

namespace DashBoard.Controls
{
	/// <summary>
	/// Summary description for ProjectResourceStatusChart.
	/// </summary>
	public class ProjectResourceStatusChart :
		DashBoard.Controls.Charts.BaseChartControl
	{
		private Dundas.Charting.WinControl.Chart chart1;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The order matters: the designer creates chart1, the shared filters must exist before any
		/// drill-down, and Initialize hands chart1 to the base class before defaults are restored.
		/// </summary>
		public ProjectResourceStatusChart()
		{
			InitializeComponent();
			CreateFilters();
			Initialize();
			RestoreDefaultSettings(true);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
			Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.DataPoint dataPoint1 = new Dundas.Charting.WinControl.DataPoint(0, 0);
			Dundas.Charting.WinControl.DataPoint dataPoint2 = new Dundas.Charting.WinControl.DataPoint(0, 0);
			Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series3 = new Dundas.Charting.WinControl.Series();
			this.chart1 = new Dundas.Charting.WinControl.Chart();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
			this.SuspendLayout();
			// 
			// chart1
			// 
			this.chart1.AlwaysRecreateHotregions = true;
			this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.chart1.BackColor = System.Drawing.Color.Gainsboro;
			this.chart1.BackGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(178)), ((System.Byte)(151)));
			this.chart1.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
			chartArea1.AxisX.Interval = 1;
			chartArea1.AxisX.LabelStyle.Interval = 1;
			chartArea1.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.Interval = 1;
			chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.Interval = 1;
			chartArea1.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.Silver;
			chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Silver;
			chartArea1.AxisX.ScrollBar.Buttons = Dundas.Charting.WinControl.ScrollBarButtonStyle.SmallScroll;
			chartArea1.AxisX2.LabelStyle.Interval = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.Interval = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.Interval = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.Interval = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.Interval = 0;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.Interval = 0;
			chartArea1.AxisY.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.Silver;
			chartArea1.AxisY.MajorTickMark.LineWidth = 2;
			chartArea1.AxisY2.LabelStyle.Interval = 0;
			chartArea1.AxisY2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.Interval = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.Interval = 0;
			chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.BackColor = System.Drawing.Color.Transparent;
			chartArea1.Name = "Default";
			this.chart1.ChartAreas.Add(chartArea1);
			legend1.Alignment = System.Drawing.StringAlignment.Center;
			legend1.BackColor = System.Drawing.Color.Transparent;
			legend1.Docking = Dundas.Charting.WinControl.LegendDocking.Top;
			legend1.DockInsideChartArea = false;
			legend1.DockToChartArea = "Default";
			legend1.FontColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			legend1.Name = "Default";
			this.chart1.Legends.Add(legend1);
			this.chart1.Location = new System.Drawing.Point(0, 27);
			this.chart1.Name = "chart1";
			this.chart1.Palette = Dundas.Charting.WinControl.ChartColorPalette.None;
			series1.BorderColor = System.Drawing.Color.DimGray;
			series1.ChartType = "Pie";
			series1.CustomAttributes = "DrawingStyle=Cylinder, PieDrawingStyle=Concave";
			series1.Name = "Status";
			series1.PaletteCustomColors = new System.Drawing.Color[0];
			dataPoint1.Color = System.Drawing.Color.Green;
			dataPoint1.Label = "";
			dataPoint1.LegendText = "Not Overallocated";
			dataPoint2.Color = System.Drawing.Color.Red;
			dataPoint2.Label = "";
			dataPoint2.LegendText = "Overallocated";
			series1.Points.Add(dataPoint1);
			series1.Points.Add(dataPoint2);
			series1.ShowLabelAsValue = true;
			series1.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
			series1.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
			series1.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
			series1.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
			series1.SmartLabels.Enabled = true;
			series2.BorderColor = System.Drawing.Color.DimGray;
			series2.ChartType = "Pie";
			series2.Color = System.Drawing.Color.Green;
			series2.CustomAttributes = "DrawingStyle=Cylinder";
			series2.LegendText = "Not Overallocated";
			series2.Name = "NotOverallocated";
			series2.PaletteCustomColors = new System.Drawing.Color[0];
			series2.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
			series2.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
			series2.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
			series2.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
			series2.SmartLabels.Enabled = true;
			series3.BorderColor = System.Drawing.Color.DimGray;
			series3.ChartType = "Pie";
			series3.Color = System.Drawing.Color.Red;
			series3.CustomAttributes = "DrawingStyle=Cylinder";
			series3.LegendText = "Overallocated";
			series3.Name = "Overallocated";
			series3.PaletteCustomColors = new System.Drawing.Color[0];
			series3.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
			series3.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
			series3.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
			series3.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
			series3.SmartLabels.Enabled = true;
			this.chart1.Series.Add(series1);
			this.chart1.Series.Add(series2);
			this.chart1.Series.Add(series3);
			this.chart1.Size = new System.Drawing.Size(502, 241);
			this.chart1.SuppressExceptions = true;
			this.chart1.TabIndex = 259;
			this.chart1.Text = "chart1";
			this.chart1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDoubleClick);
			// 
			// ProjectResourceStatusChart
			// 
			this.Controls.Add(this.chart1);
			this.Name = "ProjectResourceStatusChart";
			this.Size = new System.Drawing.Size(502, 268);
			this.Controls.SetChildIndex(this.chart1, 0);
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Values match the point order of the "Status" series: point 0 is not overallocated, point
		/// 1 is overallocated. A hit point index is cast straight to this enum, so reordering
		/// either breaks drill-down.
		/// </summary>
		private enum ResourceTypeIndex
		{
			NOTOVERALLOCATED,
			OVERALLOCATED,
		}

		/// <summary>
		/// Index of the pie point under the mouse at the last double-click or menu opening, or -1
		/// when no usable point was hit.
		/// </summary>
		private int contextMenuHitIndex = -1;

		#region Fields

		/// <summary>
		/// Working totals filled by UpdateCounts and IncrementCounts, then read right away by
		/// Reload.
		/// </summary>
		private int overallocatedCount;
		private int notOverallocatedCount;

		/// <summary>
		/// Static, so every instance of this chart shares one pair of filters.
		/// </summary>
		private static ProjectFilter OverallocatedResourcesFilter;
		private static ProjectFilter NotOverallocatedResourcesFilter;

		/// <summary>
		/// Each filter is built only if still null, so later constructions reuse the first pair.
		/// </summary>
		private static void CreateFilters()
		{
			if (OverallocatedResourcesFilter == null)
			{
				OverallocatedResourcesFilter = new ProjectFilter();
				OverallocatedResourcesFilter.FilterName = "Overallocated resources";
				OverallocatedResourcesFilter.OverallocatedResources = true;
				OverallocatedResourcesFilter.NotOverallocatedResources = false;
			}
			if (NotOverallocatedResourcesFilter == null)
			{
				NotOverallocatedResourcesFilter = new ProjectFilter();
				NotOverallocatedResourcesFilter.FilterName = "Resources not overallocated";
				NotOverallocatedResourcesFilter.OverallocatedResources = false;
				NotOverallocatedResourcesFilter.NotOverallocatedResources = true;
			}
		}

		/// <summary>
		/// Gets the names of the DMP resource fields used by the chart.
		/// </summary>
		protected override string[] UsedResourceFields
		{
			get
			{
				return usedResourceFields;
			}
		}
		private static string[] usedResourceFields = new string[]
			{
				"ResourceOverAllocated",
			};

		#endregion

		/// <summary>
		/// Flags must be set before the base Initialize(chart1) call so it sees the drill-down and
		/// combine support.
		/// </summary>
		private void Initialize()
		{
			ExplodeOnClick = true;
			SupportDrillDown = true;
			SupportCombineValues = true;
			ConfigureCombineValues(false);
			Initialize(chart1);
		}

		#region Reload

		/// <summary>
		/// Forces the chart to reload all the data.
		/// </summary>
		protected override void Reload(bool resetZoom)
		{
			// Any exception is logged and not rethrown, so a bad source can leave the chart partly
			// updated but never reaches the caller.
			try
			{
				if (this.IsDisposed || !InitializeCompleted)
				{
					return;
				}

				// Only these two series are cleared; "Status" keeps its two designer points, whose
				// values are overwritten below, so its point indices stay fixed.
				chart1.Series["NotOverallocated"].Points.Clear();
				chart1.Series["Overallocated"].Points.Clear();

				if (sources != null && sources.Count > 0)
				{
					// if we are not drilled down on a specific project, then aggregate the data for all projects
					if (source == null && sources.Count > 1 && !CombineValues)
					{
						EnableZoom = true;
						source = null;
						chart1.Series["NotOverallocated"].Type = Dundas.Charting.WinControl.SeriesChartType.StackedColumn;
						chart1.Series["Overallocated"].Type = Dundas.Charting.WinControl.SeriesChartType.StackedColumn;
						chart1.Series["Status"].Type = Dundas.Charting.WinControl.SeriesChartType.StackedColumn;

						chart1.Series["NotOverallocated"].Enabled = true;
						chart1.Series["Overallocated"].Enabled = true;
						chart1.Series["Status"].Enabled = false;

						// One X entry per project. For example, a project with 4 resources, 1 of
						// them overallocated, adds a column with a green part of 3 and a red part
						// of 1, labelled with the project title.
						for (int i = 0; i < sources.Count; i++)
						{
							IProjectDashboardSource s = sources[i];
							UpdateCounts(s);

							// add summary for this project
							string name = GetSourceTitle(s);

							int point = chart1.Series["NotOverallocated"].Points.AddXY(name, notOverallocatedCount);
							chart1.Series["NotOverallocated"].Points[point].ToolTip = notOverallocatedCount.ToString() + " resources that are not overallocated." + Environment.NewLine + Environment.NewLine + "Double-click to drill down.";

							point = chart1.Series["Overallocated"].Points.AddXY(name, overallocatedCount);
							chart1.Series["Overallocated"].Points[point].ToolTip = overallocatedCount.ToString() + " overallocated resources." + Environment.NewLine + Environment.NewLine + "Double-click to drill down.";
						}

						UpdateZoom(resetZoom);
					}
					else if (source != null || CombineValues)
					{
						// Pie mode turns off the two per-project series and shows only "Status".
						EnableZoom = false;
						chart1.Series["NotOverallocated"].Type = Dundas.Charting.WinControl.SeriesChartType.Pie;
						chart1.Series["Overallocated"].Type = Dundas.Charting.WinControl.SeriesChartType.Pie;
						chart1.Series["Status"].Type = Dundas.Charting.WinControl.SeriesChartType.Pie;

						chart1.Series["NotOverallocated"].Enabled = false;
						chart1.Series["Overallocated"].Enabled = false;
						chart1.Series["Status"].Enabled = true;

						// just look at that project
						string toolTip = string.Empty;

						// A single drilled-in project gets a header in the tooltip; if its DMP
						// project is null, the counts are not refreshed and keep their earlier
						// values.
						if (!CombineValues && source != null)
						{
							DMPProject DmpProject = source.DMP.GetProject();
							if (DmpProject != null)
							{
								toolTip += "Project '" + DmpProject.ProjectTitle + "':" + Environment.NewLine + Environment.NewLine;
								UpdateCounts(source);
							}
						}
						else
						{
							// Combined mode sums every source: counts are reset once, then
							// IncrementCounts adds to them without resetting.
							overallocatedCount = 0;
							notOverallocatedCount = 0;

							for (int i = 0; i < sources.Count; i++)
							{
								IProjectDashboardSource s = sources[i];
								IncrementCounts(s);
							}
						}

						toolTip += notOverallocatedCount.ToString() + " resources that are not overallocated" + Environment.NewLine + overallocatedCount.ToString() + " overallocated resources";
						toolTip += Environment.NewLine + Environment.NewLine + "Double-click to drill down.";

						// Both slices share one tooltip listing both totals.
						chart1.Series["Status"].Points[0].SetValueY(0, notOverallocatedCount);
						chart1.Series["Status"].Points[0].ToolTip = toolTip;

						chart1.Series["Status"].Points[1].SetValueY(0, overallocatedCount);
						chart1.Series["Status"].Points[1].ToolTip = toolTip;

						UpdateZoom(resetZoom, 1);
					}
				}

				drillOutToolStripButton.Enabled = CanDrillOut();

				ConfigureShowValues();

				chart1.ChartAreas[0].ReCalc();
				chart1.Invalidate();
				SendTitleChangedEvent();
			}
			catch (Exception exc)
			{
				Logging.Log(exc);
			}
		}

		/// <summary>
		/// Resets the totals before counting, so each call gives the counts of one source only.
		/// </summary>
		private void UpdateCounts(IProjectDashboardSource s)
		{
			overallocatedCount = 0;
			notOverallocatedCount = 0;

			IncrementCounts(s);
		}

		/// <summary>
		/// Adds to the current totals without clearing them.
		/// </summary>
		private void IncrementCounts(IProjectDashboardSource s)
		{
			// Null sources, invalid DMP data and sources the base class does not allow add
			// nothing.
			if (s == null || !s.DMP.IsValid || !IsSourceAllowed(s))
			{
				return;
			}

			List<DMPResource> Resources = s.DMP.Resources;

			if (Resources == null)
			{
				return;
			}

			foreach (DMPResource Resource in Resources)
			{
				if (Resource.ResourceOverAllocated)
				{
					overallocatedCount++;
				}
				else
				{
					notOverallocatedCount++;
				}
			}
		}

		#endregion

		/// <summary>
		/// Sets whether data point values should be displayed or hidden.
		/// </summary>
		protected override void ConfigureShowValues(bool showValues)
		{
			base.ConfigureShowValues(showValues);

			// A point shows its value label only when values are on and its Y value is above zero,
			// so empty slices and column parts stay unlabelled.
			foreach (DataPoint dp in chart1.Series["Status"].Points)
			{
				dp.ShowLabelAsValue = showValues && dp.GetValueY(0) > 0;
			}
			foreach (DataPoint dp in chart1.Series["NotOverallocated"].Points)
			{
				dp.ShowLabelAsValue = showValues && dp.GetValueY(0) > 0;
			}
			foreach (DataPoint dp in chart1.Series["Overallocated"].Points)
			{
				dp.ShowLabelAsValue = showValues && dp.GetValueY(0) > 0;
			}
		}

		/// <summary>
		/// Returns the title of the capability for the current project.
		/// </summary>
		public override string GetTitle()
		{
			// The project title is added when a project is selected, unless values are combined
			// across more than one source.
			if (source != null && (!CombineValues || sources == null || sources.Count == 1))
			{
				return "Resource Status - " + GetSourceTitle(source, false);
			}

			return "Resource Status";
		}

		#region Drilldown

		/// <summary>
		/// The hit index must be computed before DrillDown, since DrillDown chooses its branch from
		/// it.
		/// </summary>
		private void chart1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				contextMenuHitIndex = GetHitPointIndex();
				DrillDown();
			}
		}

		protected override void DrillDown()
		{
			DrillDown(GetHitTestSource());
		}

		/// <summary>
		/// Three cases: on a hit slice of a single project's pie, open the resource viewer for that
		/// project with the matching filter; on a hit slice of the combined pie, open it for all
		/// sources; otherwise, if a project was hit in the column view, select it and reload as a
		/// pie.
		/// </summary>
		private void DrillDown(IProjectDashboardSource s)
		{
			if (source != null && !CombineValues && contextMenuHitIndex != -1)
			{
				// This local list hides the field of the same name inside this block.
				List<DashBoard.Controls.Dashboards.IProjectDashboardSource> sources = new List<IProjectDashboardSource>();
				sources.Add(source);

				switch ((ResourceTypeIndex)contextMenuHitIndex)
				{
					case ResourceTypeIndex.NOTOVERALLOCATED:
						OpenViewerResourceFilter(sources, NotOverallocatedResourcesFilter);
						break;

					case ResourceTypeIndex.OVERALLOCATED:
						OpenViewerResourceFilter(sources, OverallocatedResourcesFilter);
						break;

					default:
						break;
				}
			}
			else if (CombineValues && sources.Count > 0 && contextMenuHitIndex != -1)
			{
				switch ((ResourceTypeIndex)contextMenuHitIndex)
				{
					case ResourceTypeIndex.NOTOVERALLOCATED:
						OpenViewerResourceFilter(sources, NotOverallocatedResourcesFilter);
						break;

					case ResourceTypeIndex.OVERALLOCATED:
						OpenViewerResourceFilter(sources, OverallocatedResourcesFilter);
						break;

					default:
						break;
				}
			}
			else if (s != null)
			{
				// Zoom is reset because the chart switches from columns to a pie.
				source = s;
				Reload(true);
			}
		}

		/// <summary>
		/// Clearing the selected project returns Reload to the column view, or to the combined pie
		/// when values are combined.
		/// </summary>
		protected override void DrillOut()
		{
			source = null;
			Reload(true);
		}

		protected override bool ShowHandCursor(HitTestResult result)
		{
			return CanDrillDown(GetHitTestSource());
		}

		/// <summary>
		/// True when a pie point was hit on a source, or when several projects are loaded and none
		/// is selected yet.
		/// </summary>
		private bool CanDrillDown(IProjectDashboardSource s)
		{
			return ((s != null && contextMenuHitIndex != -1) || (source == null && sources != null && sources.Count > 1));
		}

		/// <summary>
		/// Drilling out only makes sense after drilling into one of several projects, and never
		/// while values are combined.
		/// </summary>
		private bool CanDrillOut()
		{
			return !CombineValues && (source != null && sources != null && sources.Count > 1);
		}

		/// <summary>
		/// Returns the hit point index only in pie mode; in the column view it returns -1, so
		/// drill-down selects a project instead of opening the viewer.
		/// </summary>
		private int GetHitPointIndex()
		{
			Point pt = Chart.PointToClient(Control.MousePosition);
			HitTestResult result = Chart.HitTest(pt.X, pt.Y);
			if (result.ChartElementType == ChartElementType.DataPoint)
			{
				if (source != null || (CombineValues && sources.Count > 0))
				{
					return result.PointIndex;
				}
			}

			return -1;
		}

		protected override int AddContextMenuItems()
		{
			return base.AddContextMenuItems();
		}

		/// <summary>
		/// The hit index is recomputed here so the menu's drill-down acts on the right-clicked
		/// slice and not on an earlier double-click.
		/// </summary>
		protected override void ContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			base.ContextMenuOpening(sender, e);

			contextMenuHitIndex = GetHitPointIndex();

			drillDownToolStripMenuItem.Enabled = CanDrillDown(contextMenuSource);
			drillOutToolStripMenuItem.Enabled = CanDrillOut();
		}

		protected override void drillDownToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DrillDown(contextMenuSource);
		}

		#endregion

		#region Store and Restore

		/// <summary>
		/// Layout is the type name, the base data, then the ENDLIST marker that Restore scans for.
		/// </summary>
		public override void Store(ArrayList AL)
		{
			AL.Add(this.GetType().ToString());
			base.Store(AL);
			AL.Add(StoreEnumerations.ENDLIST);
		}
		private enum StoreEnumerations
		{
			ENDLIST = 1000, ///< The ENDLIST enumeration
		}

		/// <summary>
		/// If the first entry is not this type's name, the original index is returned and nothing
		/// is consumed. Otherwise, for example, with the type at 5 and base data at 6 to 8, the
		/// base returns 9, the marker at 9 is read, and 10 is returned.
		/// </summary>
		public override int Restore(ArrayList AL, int index)
		{
			int i = index;
			if (AL[i++].ToString() != this.GetType().ToString())
			{
				return index;
			}

			i = base.Restore(AL, i);
			int storeEnum;
			// Skips any entries left before the marker; each entry read here must be boxed as an
			// int or the cast throws.
			do {
				storeEnum = (int)AL[i++];
			} while (storeEnum != (int)StoreEnumerations.ENDLIST);

			return i;
		}

		#endregion

	}
}
