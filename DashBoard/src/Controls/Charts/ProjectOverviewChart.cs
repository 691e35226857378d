/*
 * Chart control that draws one Gantt row per task of the selected source, or one per valid,
 * allowed project when only the sources list is set. Reload fills rows, then adds for each row a
 * Remaining bar from start to finish, a Completed bar over it up to the done share, and
 * zero-length Milestones points whose diamonds mark milestones; X is the row index plus one. The
 * rows list ties hit tests, double-clicks and the preferred height back to tasks and sources, so
 * it must stay in point order. ShowMilestones lives in a context-menu item, which Store and
 * Restore save.
 */
namespace DashBoard.Controls.Charts
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;

	using Dundas.Charting.WinControl;
	using DashBoard.Controls.Dashboards;
	using MelnoTia.LiveProject.UI;
	using MelnoTia.LiveProject.Localization;
	using Logging = ObraRo.Logging;

	/// <summary>
	/// Gantt chart of a project's tasks over time, each bar filled as far as the task is complete,
	/// with milestones as diamonds. With several projects and none selected, each project is one
	/// bar. A double-click shows the task or project in a viewer.
	/// </summary>
	public class ProjectOverviewChart : BaseChartControl
	{
		private static string[] usedTaskFields = new string[] {
			"TaskName",
			"TaskStart",
			"TaskFinish",
			"TaskPercentComplete",
			"TaskNotes",
		};

		protected override string[] UsedTaskFields
		{
			get { return usedTaskFields; }
		}

		/// <summary>
		/// The task or source behind each row, in point order.
		/// </summary>
		private List<object> rows = new List<object>();

		/// <summary>
		/// Pixels per row in GetPreferredHeight.
		/// </summary>
		private const int RowHeight = 20;

		/// <summary>
		/// Its Checked state is the only storage of ShowMilestones; Store and Restore go through
		/// the property.
		/// </summary>
		private ToolStripMenuItem showMilestoneTasksToolStripMenuItem = new ToolStripMenuItem();

		public bool ShowMilestones
		{
			get { return showMilestoneTasksToolStripMenuItem.Checked; }
			set { showMilestoneTasksToolStripMenuItem.Checked = value; }
		}

		public ProjectOverviewChart()
		{
			InitializeComponent();

			Initialize();

			RestoreDefaultSettings(true);
		}

		private void Initialize()
		{
			MaxItems = 30;
			Support3D = false;
			HighlightOnMouseOver = false;
			SupportAutoSize = true;
			SupportLimitWidth = true;
			PrintInReverse = true;
			PrintLandScapeSize = 30;
			PrintPortraitSize = 50;
			// The bars' values are dates, which make no labels.
			SupportValues = false;
			ConfigureShowValues(false);
			Initialize(chart1);
		}

		/// <summary>
		/// Rows are added bottom up, since the Gantt chart draws its first point at the bottom: the
		/// first task ends up on top.
		/// </summary>
		protected override void Reload(bool resetZoom)
		{
			try
			{
				if (IsDisposed || !InitializeCompleted) return;

				chart1.Series["Remaining"].Points.Clear();
				chart1.Series["Completed"].Points.Clear();
				chart1.Series["Milestones"].Points.Clear();
				// Kept to tell whether the preferred height changed once rows are rebuilt.
				int previousRows = rows.Count;
				rows.Clear();

				if (source != null)
				{
					if (source.DMP.IsValid && IsSourceAllowed(source))
					{
						List<DMPTask> tasks = source.DMP.GetTasks(false);
						int maxTasks = DashBoard.Properties.Settings.Default.MaxProjectOverviewTasks;
						if (tasks.Count > maxTasks)
						{
							ShowMaxTasksExceeded(tasks.Count, maxTasks);
							// The cap keeps the first tasks in list order, before milestones are
							// filtered out, so fewer than maxTasks rows may remain.
							tasks = tasks.GetRange(0, maxTasks);
						}
						foreach (DMPTask t in tasks)
						{
							// With ShowMilestones on, a milestone task gets its own row and also a
							// diamond on that row.
							if (!t.TaskMilestone || ShowMilestones)
								rows.Add(t);
						}
					}
				}
				else if (sources != null)
				{
					foreach (IProjectDashboardSource s in sources)
					{
						if (s.DMP.IsValid && IsSourceAllowed(s))
							rows.Add(s);
					}
				}
				rows.Reverse();

				double minDate = double.MaxValue;
				double maxDate = double.MinValue;
				for (int i = 0; i < rows.Count; i++)
				{
					DateTime start, finish;
					double percent;
					string label, toolTip;
					List<DMPTask> milestones = new List<DMPTask>();
					if (rows[i] is DMPTask)
					{
						DMPTask t = (DMPTask)rows[i];
						start = t.TaskStart.Date;
						finish = t.TaskFinish.Date;
						percent = t.TaskPercentComplete;
						// Two spaces per outline level below 1 indent the label: level 3 gives
						// four spaces, level 0 or 1 none.
						label = new string(' ', Math.Max(0, t.TaskOutlineLevel - 1) * 2) + t.TaskName;
						toolTip = GetToolTip(t.TaskName, start, finish, percent, t.TaskNotesString);
						if (t.TaskMilestone)
							milestones.Add(t);
					}
					else
					{
						IProjectDashboardSource s = (IProjectDashboardSource)rows[i];
						start = s.DMP.GetProjectStartDate();
						finish = s.DMP.GetProjectEndDate();
						DMPProject project = s.DMP.GetProject();
						percent = project != null ? project.ProjectPercentComplete : 0;
						label = GetSourceTitle(s);
						toolTip = GetToolTip(label, start, finish, percent, null);
						// A project row shows all its milestone tasks as diamonds on its single
						// bar.
						if (ShowMilestones)
							milestones.AddRange(s.DMP.GetMilestoneTasks());
					}
					if (TruncateLabels)
						label = CommonFunctions.GetTruncatedString(label, 20, true);

					double x = i + 1;
					// Start plus the done share of the length: a 10-day task at 40% ends its green
					// bar 4 days after start, and anything over 100% is capped at the finish.
					double completed = start.ToOADate() + (finish - start).TotalDays * Math.Min(100, percent) / 100;
					// Gantt points take the row as X and two Y values, start and end, as OLE
					// Automation dates, so the Y axis carries the dates.
					int pointIndex = chart1.Series["Remaining"].Points.AddXY(x, start.ToOADate(), finish.ToOADate());
					DataPoint point = chart1.Series["Remaining"].Points[pointIndex];
					point.AxisLabel = label;
					point.ToolTip = toolTip;
					// A task that should have finished by now is red.
					if (percent < 100 && finish.Date < DateTime.Today)
						point.Color = Color.Red;

					pointIndex = chart1.Series["Completed"].Points.AddXY(x, start.ToOADate(), completed);
					chart1.Series["Completed"].Points[pointIndex].ToolTip = toolTip;
					// An empty point draws no green bar for a task not yet started.
					chart1.Series["Completed"].Points[pointIndex].Empty = percent <= 0;

					foreach (DMPTask m in milestones)
					{
						// A new task is skipped; the rest get a zero-length bar at their finish
						// day, and only its diamond shows since the series color is transparent.
						if (m.isNew) continue;
						double when = m.TaskFinish.Date.ToOADate();
						pointIndex = chart1.Series["Milestones"].Points.AddXY(x, when, when);
						chart1.Series["Milestones"].Points[pointIndex].ToolTip = "Milestone: " + m.TaskName + " (" + m.TaskFinish.Date.ToShortDateString() + ")";
						// Green once complete, red when the finish day has passed, otherwise gold
						// as in the legend.
						chart1.Series["Milestones"].Points[pointIndex].MarkerColor = m.TaskPercentComplete >= 100 ? Color.Green : (m.TaskFinish.Date < DateTime.Today ? Color.Red : Color.Gold);
					}

					minDate = Math.Min(minDate, start.ToOADate());
					maxDate = Math.Max(maxDate, finish.ToOADate());
				}

				if (rows.Count > 0)
				{
					chart1.ChartAreas[0].AxisY.Minimum = Math.Floor(minDate);
					// Whole days bound the axis, at least one day wide: if every row starts and
					// ends on the same day, the maximum becomes the next day.
					chart1.ChartAreas[0].AxisY.Maximum = Math.Ceiling(Math.Max(maxDate, minDate + 1));
				}

				// Unless the width is limited to the screen, the width buttons can make the chart
				// wider than the dashboard, and the control scrolls.
				bool wide = !LimitWidth && PreferredMinimumWidth > ClientSize.Width;
				AutoScroll = wide;
				if (wide)
				{
					chart1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
					chart1.Width = PreferredMinimumWidth;
				}
				else
				{
					chart1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
					chart1.Width = ClientSize.Width;
				}

				UpdateZoom(resetZoom, rows.Count);
				// Height depends only on the row count, so the event fires only when that count
				// changes.
				if (rows.Count != previousRows)
					SendPreferredHeightChangedEvent();
				SendTitleChangedEvent();

				chart1.ChartAreas[0].ReCalc();
				chart1.Invalidate();
			}
			catch (Exception ex)
			{
				Logging.Log(ex);
			}
		}

		/// <summary>
		/// Notes are cut to the configured length and wrapped at the configured width.
		/// </summary>
		private static string GetToolTip(string name, DateTime start, DateTime finish, double percent, string notes)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(name).Append(Environment.NewLine);
			sb.Append(start.ToShortDateString()).Append(" - ").Append(finish.ToShortDateString()).Append(Environment.NewLine);
			// P0 multiplies by 100, so the percent is divided first and 45 prints as a whole 45
			// percent.
			sb.Append((percent / 100).ToString("P0")).Append(" complete.");
			if (!string.IsNullOrEmpty(notes))
			{
				int maxLength = DashBoard.Properties.Settings.Default.OverviewChartNotesTruncatedLength;
				// At least 1 so the wrapping loop always advances.
				int width = Math.Max(1, DashBoard.Properties.Settings.Default.OverviewChartMaxNotesWidth);
				// The cut comes before wrapping, so the "..." is wrapped with the text; 25
				// characters at width 10 give lines of 10, 10 and 5.
				if (notes.Length > maxLength)
					notes = notes.Substring(0, maxLength) + "...";
				// This extra break leaves a blank line between the dates and the notes, since each
				// chunk also starts on a new line.
				sb.Append(Environment.NewLine);
				for (int i = 0; i < notes.Length; i += width)
					sb.Append(Environment.NewLine).Append(notes.Substring(i, Math.Min(width, notes.Length - i)));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Shown while the chart is on screen, unless the user chose not to see it again.
		/// </summary>
		private void ShowMaxTasksExceeded(int taskCount, int maxTasks)
		{
			// Nothing is shown for a hidden chart or one without a window handle, which
			// BeginInvoke needs.
			if (!DashBoard.Properties.Settings.Default.ShowProjectOverviewChartMaxTasksExceeded || !Visible || !IsHandleCreated)
				return;

			// Posted to run after Reload returns rather than opening a modal dialog in the middle
			// of it; the setting is checked again in case it was turned off before the message
			// runs.
			BeginInvoke(new MethodInvoker(delegate
			{
				if (!DashBoard.Properties.Settings.Default.ShowProjectOverviewChartMaxTasksExceeded)
					return;
				using (MessageCheckBox mcb = MessageCheckBox.CreateOKAndDontShowAgainCheckBox(ApplicationIcons.favicon))
				{
					mcb.MessageBoxTitle = strings.ApplicationName;
					mcb.Message = "The project has " + taskCount + " tasks. The project overview chart shows the first " + maxTasks + ".";
					mcb.ShowDialog(this);
					// Ticking the check box turns the setting off for later reloads.
					DashBoard.Properties.Settings.Default.ShowProjectOverviewChartMaxTasksExceeded = !mcb.IsChecked;
				}
			}));
		}

		public override string GetTitle()
		{
			if (source != null)
				return "Project Overview - " + GetSourceTitle(source, false);

			return "Project Overview";
		}

		/// <summary>
		/// As tall as its rows need.
		/// </summary>
		public override int GetPreferredHeight(int suggestedHeight)
		{
			// Ten rows ask for 10 * 20 + 110 = 310 pixels, but never less than MinimumHeight.
			return GetPreferredHeight(ChartSizeType.VERTICAL_MINIMAL, Math.Max(MinimumHeight, rows.Count * RowHeight + 110));
		}

		protected override void ConfigureAutoSize()
		{
			ConfigureAutoSize(true);
		}

		private object GetHitTestRow()
		{
			Point p = chart1.PointToClient(Control.MousePosition);
			HitTestResult result = chart1.HitTest(p.X, p.Y);
			if ((result.ChartElementType == ChartElementType.DataPoint || result.ChartElementType == ChartElementType.DataPointLabel) && result.Series != null)
			{
				// X was set to row index plus one, so subtracting 1 finds the row; completed and
				// milestone points share their row's X.
				int row = (int)result.Series.Points[result.PointIndex].XValue - 1;
				if (row >= 0 && row < rows.Count)
					return rows[row];
			}
			return null;
		}

		protected override IProjectDashboardSource GetHitTestSource()
		{
			object row = GetHitTestRow();
			if (row is DMPTask)
				return ((DMPTask)row).DMP;
			if (row is IProjectDashboardSource)
				return (IProjectDashboardSource)row;
			return base.GetHitTestSource();
		}

		protected override bool ShowHandCursor(HitTestResult result)
		{
			// Returns true whatever is under the mouse.
			return true;
		}

		private void chart1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;

			object row = GetHitTestRow();
			if (row is DMPTask)
				OpenViewerTask(((DMPTask)row).DMP, (DMPTask)row);
			else if (row is IProjectDashboardSource)
				OpenViewer((IProjectDashboardSource)row);
		}

		protected override int AddContextMenuItems()
		{
			int index = base.AddContextMenuItems();

			showMilestoneTasksToolStripMenuItem.Text = "Show milestone tasks";
			showMilestoneTasksToolStripMenuItem.CheckOnClick = true;
			// Milestones show by default; CheckOnClick toggles Checked before Click, so the Reload
			// in the handler sees the new state.
			showMilestoneTasksToolStripMenuItem.Checked = true;
			showMilestoneTasksToolStripMenuItem.Click += new EventHandler(showMilestoneTasksToolStripMenuItem_Click);
			contextMenuStrip1.Items.Insert(index++, showMilestoneTasksToolStripMenuItem);

			// Returned so that items added after this one go below it.
			return index;
		}

		private void showMilestoneTasksToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Reload(true);
		}

		#region Storage
		private enum StoreEnumerations
		{
			SHOWMILESTONES,
			ENDLIST = 1000,
		}

		public override void Store(ArrayList AL)
		{
			AL.Add(GetType().ToString());
			base.Store(AL);
			// Each setting is a tag followed by its value, ending with ENDLIST.
			AL.Add(StoreEnumerations.SHOWMILESTONES); AL.Add(ShowMilestones);
			AL.Add(StoreEnumerations.ENDLIST);
		}

		public override int Restore(ArrayList AL, int index)
		{
			int i = index;
			if (AL[i++].ToString() != GetType().ToString()) return index;

			i = base.Restore(AL, i);

			while (true)
			{
				// Reads tag and value pairs until ENDLIST, which returns the index after it.
				switch ((StoreEnumerations)AL[i++])
				{
					case StoreEnumerations.SHOWMILESTONES:
						ShowMilestones = (bool)AL[i++];
						break;
					case StoreEnumerations.ENDLIST:
						return i;
				}
			}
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

		private void InitializeComponent()
		{
			ChartArea chartArea1 = new ChartArea();
			Legend legend1 = new Legend();
			LegendItem legendItem1 = new LegendItem();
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
			chartArea1.AxisX.Interval = 1;
			chartArea1.AxisX.LabelsAutoFitStyle = LabelsAutoFitStyle.DecreaseFont;
			chartArea1.AxisX.LineColor = Color.Gray;
			chartArea1.AxisX.MajorGrid.Enabled = false;
			chartArea1.AxisX.MajorTickMark.Enabled = false;
			chartArea1.AxisX.ScrollBar.Buttons = ScrollBarButtonStyle.SmallScroll;
			chartArea1.AxisY.LineColor = Color.Gray;
			chartArea1.AxisY.MajorGrid.LineColor = Color.Gray;
			chartArea1.AxisY.MajorGrid.LineStyle = ChartDashStyle.Dash;
			chartArea1.AxisY.MajorTickMark.Enabled = false;
			chartArea1.BackColor = Color.FromArgb(212, 204, 179);
			chartArea1.BorderColor = Color.Empty;
			chartArea1.Name = "Default";
			chartArea1.ShadowOffset = 1;
			this.chart1.ChartAreas.Add(chartArea1);
			legend1.Alignment = StringAlignment.Center;
			legend1.BackColor = Color.Transparent;
			legendItem1.MarkerBorderColor = Color.Black;
			legendItem1.MarkerColor = Color.Gold;
			legendItem1.MarkerSize = 10;
			legendItem1.MarkerStyle = MarkerStyle.Diamond;
			legendItem1.Name = "Milestone";
			legendItem1.Style = LegendImageStyle.Marker;
			legend1.CustomItems.Add(legendItem1);
			legend1.Docking = LegendDocking.Top;
			legend1.Name = "Default";
			this.chart1.Legends.Add(legend1);
			this.chart1.Location = new Point(0, 27);
			this.chart1.Name = "chart1";
			series1.BorderColor = Color.DimGray;
			series1.ChartType = "Gantt";
			series1.Color = Color.Khaki;
			series1.CustomAttributes = "DrawSideBySide=False";
			series1.Name = "Remaining";
			series1.YValueType = ChartValueTypes.DateTime;
			series1.YValuesPerPoint = 2;
			series2.BorderColor = Color.DimGray;
			series2.ChartType = "Gantt";
			series2.Color = Color.Green;
			series2.CustomAttributes = "DrawSideBySide=False";
			series2.Name = "Completed";
			series2.YValuesPerPoint = 2;
			series3.ChartType = "Gantt";
			series3.Color = Color.Transparent;
			series3.CustomAttributes = "DrawSideBySide=False";
			series3.MarkerBorderColor = Color.Black;
			series3.MarkerSize = 10;
			series3.MarkerStyle = MarkerStyle.Diamond;
			series3.Name = "Milestones";
			series3.ShowInLegend = false;
			series3.YValuesPerPoint = 2;
			this.chart1.Series.Add(series1);
			this.chart1.Series.Add(series2);
			this.chart1.Series.Add(series3);
			this.chart1.Size = new Size(410, 250);
			this.chart1.SuppressExceptions = true;
			this.chart1.TabIndex = 4;
			this.chart1.Text = "chart1";
			this.chart1.MouseDoubleClick += new MouseEventHandler(this.chart1_MouseDoubleClick);
			// 
			// ProjectOverviewChart
			// 
			this.Controls.Add(this.chart1);
			this.Name = "ProjectOverviewChart";
			this.Size = new Size(410, 277);
			this.Controls.SetChildIndex(this.chart1, 0);
			((ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
