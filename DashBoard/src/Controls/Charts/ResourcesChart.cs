/*
 * Builds a horizontal bar chart with three bars per resource: work, actual work and remaining
 * work, in hours. Reload gathers the resources of the allowed sources, sorts them by name and
 * groups them into bars, one resource per bar or, with CombineValues, every resource of the same
 * name in one bar. It then sums each bar's hours into the three series. The bars list keeps each
 * bar's resources at its point index, so a double-click can use the hit index to find the
 * resources and open them in a viewer.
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
	/// Bar chart of each resource's work, actual work and remaining work in hours. With combined
	/// values, resources of the same name in several projects share one bar. A double-click on a
	/// bar shows the resource in a viewer.
	/// </summary>
	public class ResourcesChart : BaseChartControl
	{
		/// <summary>
		/// Reload reads the name for grouping and labels, and the three work values that are summed
		/// per bar.
		/// </summary>
		private static string[] usedResourceFields = new string[] {
			"ResourceName",
			"ResourceWork",
			"ResourceActualWork",
			"ResourceRemainingWork",
		};

		protected override string[] UsedResourceFields
		{
			get { return usedResourceFields; }
		}

		/// <summary>
		/// The resources behind each bar, in point order.
		/// </summary>
		private List<List<DMPResource>> bars = new List<List<DMPResource>>();

		public ResourcesChart()
		{
			// Initialize hands chart1 to the base, so it has to run after InitializeComponent.
			InitializeComponent();

			Initialize();

			RestoreDefaultSettings(true);
		}

		private void Initialize()
		{
			MaxItems = 10;
			// Reload merges same-named resources only when CombineValues is set.
			SupportCombineValues = true;
			ConfigureCombineValues(true);
			PrintInReverse = true;
			PrintLandScapeSize = 10;
			PrintPortraitSize = 20;
			Initialize(chart1);
		}

		/// <summary>
		/// Bars run top to bottom in name order, so the list is filled in reverse: the bar chart
		/// draws the first point at the bottom.
		/// </summary>
		protected override void Reload(bool resetZoom)
		{
			try
			{
				if (IsDisposed || !InitializeCompleted) return;

				chart1.Series["Work"].Points.Clear();
				chart1.Series["Actual Work"].Points.Clear();
				chart1.Series["Remaining Work"].Points.Clear();
				// bars is rebuilt together with the series, so bar i stays point i of every
				// series; GetHitTestBar depends on this.
				bars.Clear();

				List<DMPResource> resources = new List<DMPResource>();
				if (sources != null)
				{
					foreach (IProjectDashboardSource s in sources)
					{
						if (s.DMP.IsValid && IsSourceAllowed(s) && s.DMP.Resources != null)
							resources.AddRange(s.DMP.Resources);
					}
				}
				resources = DMPResourceData.GetSortedResources(resources, "ResourceName", ListSortDirection.Descending);

				// Names are compared ignoring case, and only with the last bar's first resource,
				// so equal names merge only when they are adjacent. Example: two resources named
				// Ann in two projects, with 10 and 5 hours of work, become one bar of 15 hours.
				foreach (DMPResource resource in resources)
				{
					// Sorting by name puts same-named resources next to each other.
					if (CombineValues && bars.Count > 0 && string.Compare(bars[bars.Count - 1][0].ResourceName, resource.ResourceName, true) == 0)
						bars[bars.Count - 1].Add(resource);
					else
						bars.Add(new List<DMPResource>(new DMPResource[] { resource }));
				}

				foreach (List<DMPResource> bar in bars)
				{
					double work = 0;
					double actualWork = 0;
					double remainingWork = 0;
					foreach (DMPResource resource in bar)
					{
						// Each work value is summed in hours through TotalHours.
						work += resource.ResourceWork.TotalHours;
						actualWork += resource.ResourceActualWork.TotalHours;
						remainingWork += resource.ResourceRemainingWork.TotalHours;
					}

					// Only the axis label is cut to 20 characters; the tooltips keep the full name
					// of the bar's first resource.
					string name = TruncateLabels ? CommonFunctions.GetTruncatedString(bar[0].ResourceName, 20, true) : bar[0].ResourceName;
					int pointIndex = chart1.Series["Work"].Points.AddXY(name, work);
					chart1.Series["Work"].Points[pointIndex].ToolTip = bar[0].ResourceName + ": " + work.ToString("0.#") + " hours of work.";
					pointIndex = chart1.Series["Actual Work"].Points.AddXY(name, actualWork);
					chart1.Series["Actual Work"].Points[pointIndex].ToolTip = bar[0].ResourceName + ": " + actualWork.ToString("0.#") + " hours of actual work.";
					pointIndex = chart1.Series["Remaining Work"].Points.AddXY(name, remainingWork);
					chart1.Series["Remaining Work"].Points[pointIndex].ToolTip = bar[0].ResourceName + ": " + remainingWork.ToString("0.#") + " hours of remaining work.";
				}

				// The bar count is passed on to the base zoom handling.
				UpdateZoom(resetZoom, bars.Count);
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
				return "Resources - " + GetSourceTitle(source, false);

			return "Resources";
		}

		/// <summary>
		/// The resources of the bar under the mouse, or null.
		/// </summary>
		private List<DMPResource> GetHitTestBar()
		{
			// The current mouse position is converted into chart client coordinates for the hit
			// test.
			Point p = chart1.PointToClient(Control.MousePosition);
			HitTestResult result = chart1.HitTest(p.X, p.Y);
			// A hit on a bar or on its label counts. The index check returns null for a point that
			// has no matching bar.
			if ((result.ChartElementType == ChartElementType.DataPoint || result.ChartElementType == ChartElementType.DataPointLabel) &&
				result.PointIndex >= 0 && result.PointIndex < bars.Count)
				return bars[result.PointIndex];
			return null;
		}

		protected override bool ShowHandCursor(HitTestResult result)
		{
			// The hand cursor is shown whatever is under the mouse.
			return true;
		}

		private void chart1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a left double-click opens a viewer.
			if (e.Button != MouseButtons.Left) return;

			List<DMPResource> bar = GetHitTestBar();
			if (bar == null) return;

			// The resource is shown in a viewer of every project it belongs to.
			List<IProjectDashboardSource> barSources = new List<IProjectDashboardSource>();
			foreach (DMPResource resource in bar)
				barSources.Add(resource.DMP);
			// The viewer shows the bar's first resource, with the projects of every resource in
			// the bar.
			OpenViewerResource(barSources, bar[0]);
		}

		protected override void ConfigureMaxWidth()
		{
			ConfigureMaxWidth(40);
		}

		#region Storage
		private enum StoreEnumerations
		{
			ENDLIST = 1000,
		}

		public override void Store(ArrayList AL)
		{
			AL.Add(GetType().ToString());
			base.Store(AL);
			AL.Add(StoreEnumerations.ENDLIST);
		}

		public override int Restore(ArrayList AL, int index)
		{
			int i = index;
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
		/// Reload looks up the three series by the names set here. Work takes its colour from the
		/// palette, Actual Work and Remaining Work use fixed colours, and an X interval of 1 labels
		/// every bar.
		/// </summary>
		private void InitializeComponent()
		{
			ChartArea chartArea1 = new ChartArea();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			Series series2 = new Series();
			Series series3 = new Series();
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
			chartArea1.AxisX.Interval = 1;
			chartArea1.AxisX.LabelsAutoFitStyle = LabelsAutoFitStyle.DecreaseFont | LabelsAutoFitStyle.WordWrap;
			chartArea1.AxisX.LineColor = Color.Gray;
			chartArea1.AxisX.MajorGrid.Enabled = false;
			chartArea1.AxisX.MajorTickMark.Enabled = false;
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
			this.chart1.Palette = ChartColorPalette.Dundas;
			series1.BorderColor = Color.DimGray;
			series1.ChartType = "Bar";
			series1.LabelFormat = "#.#";
			series1.Name = "Work";
			series2.BorderColor = Color.DimGray;
			series2.ChartType = "Bar";
			series2.Color = Color.Green;
			series2.LabelFormat = "#.#";
			series2.Name = "Actual Work";
			series3.BorderColor = Color.DimGray;
			series3.ChartType = "Bar";
			series3.Color = Color.Khaki;
			series3.LabelFormat = "#.#";
			series3.Name = "Remaining Work";
			this.chart1.Series.Add(series1);
			this.chart1.Series.Add(series2);
			this.chart1.Series.Add(series3);
			this.chart1.Size = new Size(410, 250);
			this.chart1.SuppressExceptions = true;
			this.chart1.TabIndex = 4;
			this.chart1.Text = "chart1";
			this.chart1.MouseDoubleClick += new MouseEventHandler(this.chart1_MouseDoubleClick);
			// 
			// ResourcesChart
			// 
			this.Controls.Add(this.chart1);
			this.Name = "ResourcesChart";
			this.Size = new Size(410, 277);
			this.Controls.SetChildIndex(this.chart1, 0);
			((ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
