/*
 * Draws two line series over time: how many tasks are open and how many are closed at each step
 * from the earliest start to the latest finish of the valid projects. Reload collects the
 * non-summary tasks of the allowed sources, then walks the dates one Interval at a time and
 * classes each task with GetClosed and GetStart. The other members connect the chart to the base
 * control: zoom counts, the title, a tooltip for each point, and Store and Restore, which wrap the
 * base settings between the type name and an end marker.
 */
namespace DashBoard.Controls.Charts
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Dundas.Charting.WinControl;
	using DashBoard.Controls.Dashboards;
	using Logging = ObraRo.Logging;

	/// <summary>
	/// Timeline chart of the number of open and of closed tasks over the selected projects.
	/// </summary>
	public class ProjectTasksOpenClosedChart : BaseChartControl
	{
		/// <summary>
		/// The task fields that GetStart and GetClosed read, passed to the base through
		/// UsedTaskFields.
		/// </summary>
		private static string[] usedTaskFields = new string[] {
			"TaskActualFinish",
			"TaskActualStart",
			"TaskFinish",
			"TaskPercentComplete",
			"TaskStart",
		};

		protected override string[] UsedTaskFields
		{
			get { return usedTaskFields; }
		}

		/// <summary>
		/// Initialize passes chart1 to the base, so it has to run after InitializeComponent has
		/// built the chart; default settings are restored last, once the control is configured.
		/// </summary>
		public ProjectTasksOpenClosedChart()
		{
			InitializeComponent();

			Initialize();

			RestoreDefaultSettings(true);
		}

		private void Initialize()
		{
			EnableZoom = true;
			HighlightOnMouseOver = false;
			Support3D = false;
			IsTimeline = true;
			ConfigureShowValues(false);
			Initialize(chart1);
		}

		/// <summary>
		/// The day a task counts as started: its actual start when it has one, otherwise its
		/// planned start.
		/// </summary>
		private static DateTime GetStart(DMPTask t)
		{
			return t.TaskActualStart.isValid ? t.TaskActualStart.Date : t.TaskStart.Date;
		}

		/// <summary>
		/// The day a completed task closed: its actual finish when it has one, otherwise its
		/// planned finish. A task not complete has not closed.
		/// </summary>
		private static DateTime GetClosed(DMPTask t)
		{
			// A task under 100 percent gets DateTime.MaxValue, which no step date reaches, so it
			// is never counted as closed.
			if (t.TaskPercentComplete < 100)
				return DateTime.MaxValue;
			return t.TaskActualFinish.isValid ? t.TaskActualFinish.Date : t.TaskFinish.Date;
		}

		/// <summary>
		/// One point per period from the earliest project start to the latest finish, counting at
		/// the end of each period the tasks that have started but not closed (open) and the tasks
		/// that have closed. Summary tasks are not counted.
		/// </summary>
		protected override void Reload(bool resetZoom)
		{
			try
			{
				// A reload before setup has finished, or after disposal, does nothing.
				if (IsDisposed || !InitializeCompleted) return;

				chart1.Series["Open"].Points.Clear();
				chart1.Series["Closed"].Points.Clear();

				// Both ends start at their extremes so the first valid source sets them; with no
				// valid source they stay crossed and no points are drawn.
				startDate = DateTime.MaxValue;
				finishDate = DateTime.MinValue;
				List<DMPTask> tasks = new List<DMPTask>();
				// The range covers every valid source, but tasks come only from sources that
				// IsSourceAllowed accepts.
				if (sources != null)
				{
					foreach (IProjectDashboardSource s in sources)
					{
						if (!s.DMP.IsValid) continue;

						DateTime sd = s.DMP.GetProjectStartDate();
						if (startDate > sd) startDate = sd;

						DateTime fd = s.DMP.GetProjectEndDate();
						if (finishDate < fd) finishDate = fd;

						if (IsSourceAllowed(s))
							tasks.AddRange(s.DMP.GetTasks(false).FindAll(delegate(DMPTask t) { return !t.TaskSummary; }));
					}
				}

				if (startDate < finishDate)
				{
					chart1.ChartAreas[0].AxisX.Minimum = startDate.ToOADate();

					DateTime date = startDate;
					while (true)
					{
						int open = 0;
						int closed = 0;
						// Closed is tested first, so a task is never counted as both. A task that
						// has not started by this date counts in neither series. Example: a task
						// started on day 2 and closed on day 5 is open at day 3 and closed at day
						// 5 and after.
						foreach (DMPTask t in tasks)
						{
							if (GetClosed(t) <= date)
								closed++;
							else if (GetStart(t) <= date)
								open++;
						}
						chart1.Series["Open"].Points.AddXY(date, open);
						chart1.Series["Closed"].Points.AddXY(date, closed);

						// The test comes after the points are added, so the last point falls at or
						// past finishDate. Example: start day 0, finish day 20 and a 7-day
						// Interval give points at days 0, 7, 14 and 21, and the axis ends at day
						// 21.
						if (date >= finishDate) break;
						date = date + Interval;
					}
					chart1.ChartAreas[0].AxisX.Maximum = date.ToOADate();
				}

				UpdateZoom(resetZoom);
				SendTitleChangedEvent();

				chart1.ChartAreas[0].ReCalc();
				chart1.Invalidate();
			}
			catch (Exception ex)
			{
				// Any failure is logged, and the chart keeps whatever points were added before it.
				Logging.Log(ex);
			}
		}

		public override string GetTitle()
		{
			if (source != null)
				return "Tasks Open/Closed - " + GetSourceTitle(source, false);

			return "Tasks Open/Closed";
		}

		protected override void UpdateZoom(bool resetZoom)
		{
			// When zoomed in, ItemCount is 3 instead of 2; MaxItems is 2 in both cases.
			if (chart1.ChartAreas[0].AxisX.View.IsZoomed)
			{
				ItemCount = 3;
				MaxItems = 2;
			}
			else
			{
				ItemCount = 2;
				MaxItems = 2;
			}
		}

		private void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
		{
			if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint)
			{
				DataPoint point = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex];
				// The text reads like "5 open tasks on" followed by the point's short date, with
				// the X value converted back from an OLE Automation date.
				e.Text = point.GetValueY(0).ToString() + " " + e.HitTestResult.Series.Name.ToLower() + " tasks on " + DateTime.FromOADate(point.XValue).ToShortDateString() + ".";
			}
		}

		protected override void ConfigureMaxWidth()
		{
			ConfigureMaxWidth(120);
		}

		#region Storage
		private enum StoreEnumerations
		{
			ENDLIST = 1000,
		}

		public override void Store(ArrayList AL)
		{
			// The type name comes first so Restore can recognise its own block; the end marker
			// closes that block.
			AL.Add(GetType().ToString());
			base.Store(AL);
			AL.Add(StoreEnumerations.ENDLIST);
		}

		public override int Restore(ArrayList AL, int index)
		{
			int i = index;
			// A block of another type consumes nothing, and the original index is returned.
			if (AL[i++].ToString() != GetType().ToString()) return index;

			i = base.Restore(AL, i);

			int value;
			// Entries after the base data are skipped up to and including the end marker, and the
			// index just past the marker is returned.
			do
			{
				value = (int)AL[i++];
			} while (value != (int)StoreEnumerations.ENDLIST);

			return i;
		}
		#endregion

		#region Designer
		private IContainer components = null;
		private Chart chart1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reload and the tooltip look up the series by the names Open and Closed set here. With no
		/// palette, the custom colours go to the series in order: gold for Open, dark green for
		/// Closed.
		/// </summary>
		private void InitializeComponent()
		{
			ChartArea chartArea1 = new ChartArea();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			Series series2 = new Series();
			this.chart1 = new Chart();
			((ISupportInitialize)(this.chart1)).BeginInit();
			this.SuspendLayout();
			// 
			// chart1
			// 
			this.chart1.AlwaysRecreateHotregions = true;
			this.chart1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.chart1.BackColor = Color.Gainsboro;
			this.chart1.BackGradientEndColor = Color.FromArgb(189, 178, 151);
			this.chart1.BackGradientType = GradientType.TopBottom;
			chartArea1.Area3DStyle.Light = LightStyle.Realistic;
			chartArea1.Area3DStyle.WallWidth = 0;
			chartArea1.AxisX.LabelStyle.Format = "d";
			chartArea1.AxisX.LineColor = Color.Gray;
			chartArea1.AxisX.MajorGrid.LineColor = Color.Gray;
			chartArea1.AxisX.MajorGrid.LineStyle = ChartDashStyle.Dash;
			chartArea1.AxisX.MajorTickMark.Enabled = false;
			chartArea1.AxisX.Margin = false;
			chartArea1.AxisX.ScrollBar.Buttons = ScrollBarButtonStyle.SmallScroll;
			chartArea1.AxisY.LineColor = Color.Gray;
			chartArea1.AxisY.MajorGrid.LineColor = Color.Gray;
			chartArea1.AxisY.MajorGrid.LineStyle = ChartDashStyle.Dash;
			chartArea1.AxisY.MajorTickMark.Enabled = false;
			chartArea1.AxisY.Title = "Tasks";
			chartArea1.BackColor = Color.FromArgb(212, 204, 179);
			chartArea1.BorderColor = Color.Empty;
			chartArea1.Name = "Default";
			chartArea1.ShadowOffset = 1;
			this.chart1.ChartAreas.Add(chartArea1);
			legend1.Alignment = StringAlignment.Center;
			legend1.BackColor = Color.Transparent;
			legend1.Docking = LegendDocking.Top;
			legend1.Name = "Default";
			this.chart1.Legends.Add(legend1);
			this.chart1.Location = new Point(0, 27);
			this.chart1.Name = "chart1";
			this.chart1.Palette = ChartColorPalette.None;
			this.chart1.PaletteCustomColors = new Color[] { Color.Gold, Color.FromArgb(0, 120, 0) };
			series1.BorderColor = Color.FromArgb(64, 64, 64);
			series1.BorderWidth = 4;
			series1.ChartType = "Line";
			series1.CustomAttributes = "DrawingStyle=LightToDark";
			series1.Name = "Open";
			series1.ShadowColor = Color.Gray;
			series1.ShadowOffset = 1;
			series1.SmartLabels.Enabled = true;
			series1.XValueType = ChartValueTypes.DateTime;
			series2.BorderColor = Color.FromArgb(64, 64, 64);
			series2.BorderWidth = 4;
			series2.ChartType = "Line";
			series2.CustomAttributes = "DrawingStyle=LightToDark";
			series2.Name = "Closed";
			series2.ShadowOffset = 1;
			series2.SmartLabels.Enabled = true;
			series2.XValueType = ChartValueTypes.DateTime;
			this.chart1.Series.Add(series1);
			this.chart1.Series.Add(series2);
			this.chart1.Size = new Size(367, 265);
			this.chart1.SuppressExceptions = true;
			this.chart1.TabIndex = 4;
			this.chart1.Text = "chart1";
			this.chart1.GetToolTipText += new Chart.ToolTipEventHandler(this.chart1_GetToolTipText);
			// 
			// ProjectTasksOpenClosedChart
			// 
			this.Controls.Add(this.chart1);
			this.Name = "ProjectTasksOpenClosedChart";
			this.Size = new Size(367, 292);
			this.Controls.SetChildIndex(this.chart1, 0);
			((ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
