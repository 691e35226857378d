/*
 * Plots, for each period between the earliest start and the latest finish of the valid projects,
 * the planned and the completed work in hours. Reload first takes the date range from every valid
 * source. It then steps through the periods, summing the work of each allowed source's top tasks
 * from GetTopTasks for each period, and finally sets the threshold line and its Average callout to
 * the mean. The tooltip, zoom counts, title and the Store and Restore framing follow the same
 * pattern as the other timeline charts.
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
	/// Timeline chart of the work planned and the work completed in each period, in hours, over
	/// the selected projects, with the average planned work per period as a threshold line.
	/// </summary>
	public class ProjectWorkLoadTimelineChart : BaseChartControl
	{
		private static string[] usedTaskFields = new string[] {
			"TaskActualWork",
			"TaskRemainingWork",
			"TaskWork",
		};

		protected override string[] UsedTaskFields
		{
			get { return usedTaskFields; }
		}

		/// <summary>
		/// Initialize hands chart1 to the base, so it has to run after InitializeComponent.
		/// </summary>
		public ProjectWorkLoadTimelineChart()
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
			// The threshold line is switched on here; each Reload sets its height, ThresholdValue,
			// to the average planned hours per point.
			ShowThreshold = true;
			ThresholdOverlayDirection = Dundas.Extensions.ThresholdOverlayLocation.None;
			ThresholdColor = Color.DarkGray;
			IsTimeline = true;
			ConfigureShowValues(false);
			Initialize(chart1);
		}

		/// <summary>
		/// The tasks whose work stands for a project: the project summary task (original unique
		/// ID 0) when there is one, otherwise the outline level 1 tasks.
		/// </summary>
		private static List<DMPTask> GetTopTasks(DataManagerProject dmp)
		{
			List<DMPTask> tasks = new List<DMPTask>();
			// A project that has neither the ID 0 task nor a task list returns an empty list and
			// adds no work.
			DMPTask overviewTask = dmp.GetTaskByOriginalUniqueID(0);
			if (overviewTask != null)
				tasks.Add(overviewTask);
			else if (dmp.Tasks != null)
				tasks.AddRange(dmp.Tasks.FindAll(delegate(DMPTask t) { return t.TaskOutlineLevel == 1; }));
			return tasks;
		}

		/// <summary>
		/// One point per period from the earliest project start to the latest finish, each holding
		/// the work of that period only. Work is summed in minutes and plotted in hours.
		/// </summary>
		protected override void Reload(bool resetZoom)
		{
			try
			{
				if (IsDisposed || !InitializeCompleted) return;

				chart1.Series["Work"].Points.Clear();
				chart1.Series["Actual Work"].Points.Clear();

				startDate = DateTime.MaxValue;
				finishDate = DateTime.MinValue;
				// This loop only sets the date range, over every valid source; work is gathered
				// per period below, from allowed sources only.
				if (sources != null)
				{
					foreach (IProjectDashboardSource s in sources)
					{
						if (!s.DMP.IsValid) continue;

						DateTime sd = s.DMP.GetProjectStartDate();
						if (startDate > sd) startDate = sd;

						DateTime fd = s.DMP.GetProjectEndDate();
						if (finishDate < fd) finishDate = fd;
					}
				}

				if (startDate < finishDate)
				{
					chart1.ChartAreas[0].AxisX.Minimum = startDate.ToOADate();

					double totalWork = 0;
					// The zero point at startDate starts both lines, because every later point is
					// plotted at the end of its period.
					chart1.Series["Work"].Points.AddXY(startDate, 0);
					chart1.Series["Actual Work"].Points.AddXY(startDate, 0);

					DateTime date2 = startDate;
					// Each period runs from date up to date2, and its point is placed at date2.
					// Example: start day 0, finish day 10 and a 7-day Interval give periods 0 to 7
					// and 7 to 14, points at days 0, 7 and 14, and an axis ending at day 14.
					for (DateTime date = startDate; date < finishDate; date = date2)
					{
						date2 = date + Interval;
						double plannedWork = 0;
						double actualWork = 0;
						foreach (IProjectDashboardSource s in sources)
						{
							// A source that fails is left out of this period.
							try
							{
								if (!s.DMP.IsValid || !IsSourceAllowed(s)) continue;

								foreach (DMPTask t in GetTopTasks(s.DMP))
								{
									plannedWork += t.GetPlannedWork(date, date2);
									actualWork += t.GetCompletedWork(date, date2);
								}
							}
							catch (Exception)
							{
							}
						}
						totalWork += plannedWork;

						// TimeSpan.FromMinutes(...).TotalHours divides by 60, so 90 minutes plot
						// as 1.5 hours.
						chart1.Series["Work"].Points.AddXY(date2, TimeSpan.FromMinutes(plannedWork).TotalHours);
						chart1.Series["Actual Work"].Points.AddXY(date2, TimeSpan.FromMinutes(actualWork).TotalHours);
					}
					chart1.ChartAreas[0].AxisX.Maximum = date2.ToOADate();

					// The average counts the zero point at the start, as the resource chart does.
					ThresholdValue = TimeSpan.FromMinutes(totalWork).TotalHours / chart1.Series["Work"].Points.Count;
					// Example: periods of 10 and 20 planned hours give three points, so the
					// average is 30 / 3 = 10. The Average callout is pinned at the left edge of
					// the axis at that height.
					chart1.Annotations["Average"].AnchorX = startDate.ToOADate();
					chart1.Annotations["Average"].AnchorY = ThresholdValue;
				}

				// Zoom, title and redraw run even when there was no range to plot.
				UpdateZoom(resetZoom);
				SendTitleChangedEvent();

				chart1.ChartAreas[0].ReCalc();
				chart1.Invalidate();
			}
			catch (Exception ex)
			{
				Logging.Log(ex);
			}
		}

		public override string GetTitle()
		{
			if (source != null)
				return "Work Load Timeline - " + GetSourceTitle(source, false);

			return "Work Load Timeline";
		}

		protected override void UpdateZoom(bool resetZoom)
		{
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
				// "0.#" keeps at most one decimal, so 12.34 hours show as 12.3.
				string hours = point.GetValueY(0).ToString("0.#");
				string period = DateTime.FromOADate(point.XValue).ToShortDateString();
				switch (e.HitTestResult.Series.Name)
				{
					case "Work":
						e.Text = hours + " hours of planned work in the period ending " + period + ".";
						break;
					case "Actual Work":
						e.Text = hours + " hours of actual completed work in the period ending " + period + ".";
						break;
				}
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
			// The type name leads the block and the end marker closes it; Restore expects exactly
			// this layout.
			AL.Add(GetType().ToString());
			base.Store(AL);
			AL.Add(StoreEnumerations.ENDLIST);
		}

		public override int Restore(ArrayList AL, int index)
		{
			int i = index;
			// A block of another type consumes nothing. Otherwise the base data is read and the
			// remaining entries are skipped through the end marker.
			if (AL[i++].ToString() != GetType().ToString()) return index;

			i = base.Restore(AL, i);

			int value;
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
		/// Reload and the tooltip look up the series Work and Actual Work and the callout Average
		/// by these names. The second palette colour has alpha 100, so the actual-work line is
		/// drawn partly transparent.
		/// </summary>
		private void InitializeComponent()
		{
			CalloutAnnotation calloutAnnotation1 = new CalloutAnnotation();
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
			calloutAnnotation1.AllowAnchorMoving = false;
			calloutAnnotation1.AxisXName = "Default\\rX";
			calloutAnnotation1.Name = "Average";
			calloutAnnotation1.SmartLabels.Enabled = true;
			calloutAnnotation1.SmartLabels.HideOverlapped = false;
			calloutAnnotation1.Text = "Average";
			calloutAnnotation1.YAxisName = "Default\\rY";
			this.chart1.Annotations.Add(calloutAnnotation1);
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
			chartArea1.AxisY.Title = "Work in hours";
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
			this.chart1.PaletteCustomColors = new Color[] { Color.Gold, Color.FromArgb(100, 0, 120, 0) };
			series1.BorderColor = Color.FromArgb(64, 64, 64);
			series1.BorderWidth = 4;
			series1.ChartType = "Line";
			series1.CustomAttributes = "DrawingStyle=LightToDark";
			series1.LabelFormat = "#.#";
			series1.Name = "Work";
			series1.ShadowColor = Color.Gray;
			series1.ShadowOffset = 1;
			series1.SmartLabels.Enabled = true;
			series1.XValueType = ChartValueTypes.DateTime;
			series2.BorderColor = Color.FromArgb(64, 64, 64);
			series2.BorderWidth = 4;
			series2.ChartType = "Line";
			series2.CustomAttributes = "DrawingStyle=LightToDark";
			series2.LabelFormat = "#.#";
			series2.Name = "Actual Work";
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
			// ProjectWorkLoadTimelineChart
			// 
			this.Controls.Add(this.chart1);
			this.Name = "ProjectWorkLoadTimelineChart";
			this.Size = new Size(367, 292);
			this.Controls.SetChildIndex(this.chart1, 0);
			((ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
