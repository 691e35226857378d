/*
 * Draws a Gantt-style progress chart in which each row is a task or a project. Each row has a
 * green completed bar, a remaining bar coloured by schedule slip, a one-point-wide
 * expected-progress mark and diamond milestone markers. Reload rebuilds the four named series in
 * one of two ways: from the child tasks of the drilled-into task of the current source, or from
 * every source when no single source is chosen and there are several. The row objects are kept in
 * point order in summaryTasks or sources, so GetHitTestTask can map the point under the cursor
 * back to its task or source for tooltips, drill down, drill out and the viewer. Drill state lives
 * in task, taskUniqueID and source. Store and Restore persist the two menu checks and the task ID,
 * which the next Reload resolves.
 */
namespace DashBoard.Controls.Charts {
	using Dundas.Charting.WinControl;
	using DashBoard.Controls.Dashboards;
	using MelnoTia.Windows.PInvokes;
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using LiveProjectClassLibrary;
	using Logging = ObraRo.Logging;

	public class ProjectProgressChart : DashBoard.Controls.Charts.BaseChartControl {
		/// <summary>
		/// Unique ID of the task whose children form the rows, with 0 for the top level. Restore
		/// can set it before any task object exists.
		/// </summary>
		private int taskUniqueID;
		/// <summary>
		/// The drilled-into task, or null at the top level and in the all-projects view. Reload
		/// copies its ID into taskUniqueID, so drill code only needs to change this field.
		/// </summary>
		private DMPTask task;
		/// <summary>
		/// Rows of the task view in the order their points were added. It is emptied in the
		/// all-projects view, so hit testing there uses sources instead.
		/// </summary>
		private System.Collections.Generic.List<DMPTask> summaryTasks = new System.Collections.Generic.List<DMPTask>();
		/// <summary>
		/// The single task field this chart reads, handed to the base class through UsedTaskFields.
		/// </summary>
		private static string[] usedTaskFields = new string[] {
				"TaskPercentComplete"};
		/// <summary>
		/// This is the inverse of the "Show summary tasks only" menu check.
		/// </summary>
		private bool ShowNonSummaryTasks {
			get {
				return (summaryOnlyToolStrilMenuItem.Checked == false);
			}
			set {
				summaryOnlyToolStrilMenuItem.Checked = (value == false);
			}
		}
		/// <summary>
		/// Backed directly by the menu check, so the menu and this property are one piece of state.
		/// AddContextMenuItems turns it on by default.
		/// </summary>
		public bool ShowMilestones {
			get {
				return showMilestoneTasksToolStripMenuItem.Checked;
			}
			set {
				showMilestoneTasksToolStripMenuItem.Checked = value;
			}
		}
		protected override string[] UsedTaskFields {
			get {
				return usedTaskFields;
			}
		}
		/// <summary>
		/// These items are created at field initialisation, so the two properties above can be read
		/// or set before the items are placed in the context menu.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem summaryOnlyToolStrilMenuItem = new ToolStripMenuItem();
		private System.Windows.Forms.ToolStripMenuItem showMilestoneTasksToolStripMenuItem = new ToolStripMenuItem();
		private System.Windows.Forms.ToolStripButton homeToolStripButton = new ToolStripButton();

		/// <summary>
		/// The order matters. InitializeComponent creates chart1 and its series, Initialize passes
		/// chart1 to the base class, and only then are the defaults restored.
		/// </summary>
		public ProjectProgressChart() {
			InitializeComponent();
			Initialize();
			RestoreDefaultSettings(true);
		}

		/// <summary>
		/// Sets the base-class options for this chart, then hands chart1 to the base Initialize, so
		/// chart1 must already exist.
		/// </summary>
		private void Initialize() {
			MaxItems = 10;
			SupportDrillDown = true;
			SupportAutoSize = true;
			PrintInReverse = true;
			PrintLandScapeSize = 10;
			PrintPortraitSize = 20;
			Initialize(this.chart1);
		}

		protected override void Reload(bool resetZoom) {
			try {
				// Does nothing until InitializeCompleted is set, or once the control is disposed.
				if (this.IsDisposed || !InitializeCompleted)
					return;

				// All four series are emptied first. Otherwise points from the previous reload
				// would remain and point indexes would no longer line up with summaryTasks or
				// sources.
				this.chart1.Series["Completed"].Points.Clear();
				this.chart1.Series["Remaining"].Points.Clear();
				this.chart1.Series["Expected"].Points.Clear();
				this.chart1.Series["GanttMilestone"].Points.Clear();

				// The X value of the current row, starting at 1. GetHitTestTask subtracts 1 from a
				// milestone's X value to get back to the row.
				int index = 1;

				if (source != null) {
					if (source.DMP.IsValid && IsSourceAllowed(source)) {
						// Fetched once per reload and filtered for each row below.
						List<DMPTask> milestones = source.DMP.GetMilestoneTasks();

						// A live task object wins. Otherwise the ID set by Restore is resolved
						// here, and an ID that no longer resolves falls back to 0, the top level.
						if (task != null)
							taskUniqueID = task.TaskUniqueID;
						else
							task = source.DMP.GetTask(taskUniqueID);

						if (task == null)
							taskUniqueID = 0;

						// The child tasks of taskUniqueID, filtered by the summary-only setting.
						// This list is never null.
						summaryTasks = GetCurrentTasks();
						// Points are added in this list's order, so point i of Completed matches
						// summaryTasks[i]. GetHitTestTask relies on that match.
						summaryTasks.Reverse();
						if (summaryTasks != null) {
							foreach (DMPTask t in summaryTasks) {
								// Rows start Khaki. They turn red when the finish is more than a
								// day after the baseline finish, for example a baseline finish on
								// the 10th with a finish on the 12th, or when today is past the
								// finish date.
								Color color = System.Drawing.Color.Khaki;
								if (t.TaskBaselineStart.isValid && t.TaskBaselineFinish.isValid) {
									TimeSpan dur = t.TaskFinish.Date - t.TaskBaselineFinish.Date;
									if (dur > TimeSpan.FromDays(1.0))
										color = System.Drawing.Color.Red;
								}
								if (System.DateTime.Today > t.TaskFinish.Date)
									color = System.Drawing.Color.Red;

								// With TruncateLabels set, the axis label is cut to 20 characters.
								string axisLabel = TruncateLabels ? CommonFunctions.GetTruncatedString(t.ToString(), 20, true) : t.ToString();
								// For a non-milestone row, the milestones for which
								// DMPTaskData.isAncestor(milestone, t) holds are placed on that
								// row, positioned against the row task's start and finish.
								if (t.TaskMilestone == false && ShowMilestones) {
									List<DMPTask> tempMilestones = milestones.FindAll(delegate(DMPTask milestone) { return DMPTaskData.isAncestor(milestone, t); });
									tempMilestones.Reverse();
									index = AddMilestones(tempMilestones, index, t.TaskStart.Date, t.TaskFinish.Date);
								}
								// Completed runs from 0.01 to the percent complete, and Remaining
								// from there to 100, so the two bars together fill the row. For
								// 40% complete they span 0.01–40 and 40–100, labelled "40%" and
								// "60%".
								int pointIndex = this.chart1.Series["Completed"].Points.AddXY(index, 0.01, t.TaskPercentComplete);
								this.chart1.Series["Completed"].Points[pointIndex].AxisLabel = axisLabel;
								// Percent converted to a fraction for the P0 format: 40 gives 0.4,
								// shown as "40%".
								double percent = (double)t.TaskPercentComplete / 100.0;
								// A zero share gets no label text.
								this.chart1.Series["Completed"].Points[pointIndex].Label = percent != 0 ? percent.ToString("P0") : string.Empty;

								pointIndex = this.chart1.Series["Remaining"].Points.AddXY(index, Math.Max(0.01, t.TaskPercentComplete), 100.0);
								double remain = 1.0 - percent;
								this.chart1.Series["Remaining"].Points[pointIndex].Label = remain != 0 ? remain.ToString("P0") : string.Empty;
								this.chart1.Series["Remaining"].Points[pointIndex].Color = color;

								// This uses the current time of day, so the expected value grows
								// during the day, whereas the colour checks compare whole dates.
								TimeSpan elapsed = System.DateTime.Now - t.TaskStart.Date;
								double expected;
								if (t.TaskDuration.TotalDays != 0) {
									// This is the share of the planned duration already elapsed,
									// capped at 100. A task started 5 days ago with a 20-day
									// duration gives 25. A start in the future gives a negative
									// value, which the 0.01 floor below absorbs.
									expected = Math.Min(100.0, elapsed.TotalDays / t.TaskDuration.TotalDays * 100.0);
								}
								else
									expected = t.TaskFinish.Date <= System.DateTime.Now ? 100.0 : 0.0;

								// The expected mark is drawn as a bar one percentage point wide.
								// Expected 45 gives 45 to 46, and expected 100 gives 99 to 100, so
								// the mark never runs past the axis maximum of 100.
								pointIndex = this.chart1.Series["Expected"].Points.AddXY(index, Math.Max(0.01, Math.Min(99.0, expected)), Math.Max(0.01, Math.Min(100.0, expected + 1.0)));
								// Converted to a fraction only for the tooltip text; the bar was
								// already placed using the 0–100 value.
								expected = expected / 100.0;
								this.chart1.Series["Expected"].Points[pointIndex].ToolTip = "Expected: " + expected.ToString("P0");

								// Exactly one row per task, with no gaps in X. This keeps point
								// index i equal to row i.
								index++;
							}
						}
					}
				}
				else {
					// The all-projects view is built only for more than one source, and it clears
					// any task drill state.
					if (this.sources != null && this.sources.Count > 1) {
						// Leaving the task view resets every drill field, so a later drill into a
						// source starts at its top-level tasks.
						task = null;
						taskUniqueID = 0;
						this.summaryTasks.Clear();

						// Sorted descending by title. As with summaryTasks, point i then matches
						// sources[i] for hit testing.
						this.sources.Sort(
							(DashBoard.Controls.Dashboards.IProjectDashboardSource S1, DashBoard.Controls.Dashboards.IProjectDashboardSource S2) => {
								// Sorts this.sources in place, comparing S2 with S1 to get
								// descending order. The shared list keeps this order after Reload.
								return GetSourceTitle(S2).CompareTo(GetSourceTitle(S1));
							}
						);

						foreach (DashBoard.Controls.Dashboards.IProjectDashboardSource S in this.sources) {
							// A failure on one source is logged and the loop moves on. Because
							// index++ is inside the try, the failed source does not advance the
							// row.
							try {
								// These defaults let a source that is invalid or not allowed still
								// get a row at 0% in Khaki, but with no expected mark and no
								// milestones.
								double pct = 0;
								TimeSpan dur = TimeSpan.Zero;
								DateTime start = System.DateTime.Today;
								DateTime finish = System.DateTime.Today;
								Color color = System.Drawing.Color.Khaki;

								if (S.DMP.IsValid && IsSourceAllowed(S)) {
									DMPProject project = S.DMP.GetProject();
									if (project != null) {
										pct = project.ProjectPercentComplete;
										dur = TimeSpan.FromDays(project.ProjectDuration.TotalDays);
									}
									start = S.DMP.GetProjectStartDate();
									finish = S.DMP.GetProjectEndDate();

									// The root task, ID 0, supplies the project colour using the
									// same slip and overdue rules as a task row.
									DMPTask root = S.DMP.GetTask(0);
									if (root != null) {
										if (root.TaskBaselineStart.isValid && root.TaskBaselineFinish.isValid) {
											TimeSpan sv = root.TaskFinish.Date - root.TaskBaselineFinish.Date;
											if (sv > TimeSpan.FromDays(1.0))
												color = System.Drawing.Color.Red;
										}

										if (System.DateTime.Today > root.TaskFinish.Date)
											color = System.Drawing.Color.Red;
									}

									if (ShowMilestones) {
										List<DMPTask> milestones = S.DMP.GetMilestoneTasks();
										milestones.Reverse();
										// The project's milestones are placed on the project's
										// row, positioned against the project start and end dates.
										index = AddMilestones(milestones, index, start, finish);
									}
								}

								string axisLabel = GetSourceTitle(S);
								int pointIndex = this.chart1.Series["Completed"].Points.AddXY(index, 0.01, pct);
								this.chart1.Series["Completed"].Points[pointIndex].AxisLabel = axisLabel;
								double percent = (double)pct / 100.0;
								this.chart1.Series["Completed"].Points[pointIndex].Label = percent != 0 ? percent.ToString("P0") : string.Empty;

								pointIndex = this.chart1.Series["Remaining"].Points.AddXY(index, Math.Max(0.01, pct), 100.0);
								double remain = 1.0 - percent;
								this.chart1.Series["Remaining"].Points[pointIndex].Label = remain != 0 ? remain.ToString("P0") : string.Empty;
								this.chart1.Series["Remaining"].Points[pointIndex].Color = color;

								// Only valid, allowed sources get an expected mark, so the
								// Expected series can have fewer points than Completed in this
								// view.
								if (S.DMP.IsValid && IsSourceAllowed(S)) {
									TimeSpan elapsed = System.DateTime.Now - start;
									double expected;
									if (dur.TotalDays != 0) {
										expected = Math.Min(100.0, elapsed.TotalDays / dur.TotalDays * 100.0);
									}
									else
										expected = finish <= System.DateTime.Now ? 100.0 : 0.0;
									pointIndex = this.chart1.Series["Expected"].Points.AddXY(index, Math.Max(0.01, Math.Min(99.0, expected)), Math.Max(0.01, Math.Min(100.0, expected + 1.0)));
									expected = expected / 100.0;
									this.chart1.Series["Expected"].Points[pointIndex].ToolTip = "Expected: " + expected.ToString("P0");
								}
								index++;
							}
							catch (Exception exp) {
								Logging.Log(exp);
							}
						}
					}
				}

				this.drillOutToolStripButton.Enabled = CanDrillOut();
				// Calls the parameterless overload below, which sets the Home and drill-out
				// buttons; it does not change point labels.
				ConfigureShowValues();

				// ReCalc recomputes the chart area for the new points before Invalidate requests a
				// repaint.
				this.chart1.ChartAreas[0].ReCalc();
				this.chart1.Invalidate();

				// In task view the zoom also takes the row count.
				if (source != null)
					UpdateZoom(resetZoom, this.summaryTasks.Count);
				else
					UpdateZoom(resetZoom);

				// Drill state may have changed, and the title depends on task and source.
				SendTitleChangedEvent();
			}
			catch (Exception exp) {
				Logging.Log(exp);
			}
		}

		/// <summary>
		/// Adds one diamond point per milestone at X = index. Both Y values are equal to the
		/// milestone's position, so only the marker shows. Colour follows baseline variance,
		/// completion and lateness.
		/// </summary>
		private int AddMilestones(List<DMPTask> milestones, int index, DateTime projectStart, DateTime projectFinish) {
			int currentIndex = index;
			if (milestones != null) {
				foreach (DMPTask t in milestones) {
					// New milestones get no marker.
					if (t.isNew)
						continue;

					DateTime milestoneStart = t.TaskStart.Date;
					DateTime milestoneFinish = t.TaskFinish.Date;
					bool isComplete = t.TaskPercentComplete == 100.0;

					Color color;
					// With a baseline, a finish more than a day late is red and one more than a
					// day early is light green. For example, 3 days after the baseline finish
					// gives red and 3 days before gives light green; within a day gives gold.
					if (t.TaskBaselineStart.isValid && t.TaskBaselineFinish.isValid) {
						TimeSpan variance = t.TaskFinish.Date - t.TaskBaselineFinish.Date;
						if (variance > TimeSpan.FromDays(1.0))
							color = System.Drawing.Color.Red;
						else if (variance < TimeSpan.FromDays(-1.0))
							color = System.Drawing.Color.LightGreen;
						else
							color = System.Drawing.Color.Gold;
					}
					else {
						// Without a baseline, a finish less than a day ago or in the future gives
						// gold, and one a day or more ago gives red.
						TimeSpan elapsed = System.DateTime.Today - milestoneFinish;
						if (elapsed < TimeSpan.FromDays(1.0))
							color = System.Drawing.Color.Gold;
						else
							if (elapsed > TimeSpan.Zero)
								color = System.Drawing.Color.Red;
							else
								color = System.Drawing.Color.LightGreen;
					}
					// Completion and lateness override the variance colour. A milestone at 100% is
					// always green, and an unfinished one past its finish date is always red.
					if (isComplete)
						color = System.Drawing.Color.Green;
					else 
						if (DateTime.Today > milestoneFinish)
							color = System.Drawing.Color.Red;

					TimeSpan projLength = projectFinish - projectStart;
					TimeSpan milestoneLen = milestoneFinish - projectStart;
					// This is the position of the milestone finish along the start-to-finish span,
					// capped at 100. A 30-day span with a milestone finishing 12 days after the
					// start gives 40.
					double value = Math.Min(100, (milestoneLen.TotalDays / projLength.TotalDays * 100));
					// A milestone before the start gives a negative value, which the 0.01 floor
					// places at the very start of the row.
					int pointIndex = this.chart1.Series["GanttMilestone"].Points.AddXY(index, Math.Max(0.01, value), Math.Max(0.01, value));
					// The label stays empty, and the milestone's name goes into ToolTip.
					// chart1_GetToolTipText reads it back to build the "Milestone:" text.
					this.chart1.Series["GanttMilestone"].Points[pointIndex].Label = String.Empty;
					this.chart1.Series["GanttMilestone"].Points[pointIndex].ToolTip = t.ToString();
					this.chart1.Series["GanttMilestone"].Points[pointIndex].ShowLabelAsValue = false;
					// A per-point marker colour replaces the blue series default set in
					// InitializeComponent.
					this.chart1.Series["GanttMilestone"].Points[pointIndex].MarkerColor = color;
				}
			}
			// Returns the index unchanged, so every milestone sits on the same row as the bar
			// added next. The caller advances the row itself.
			return currentIndex;
		}

		private void chart1_PostPaint(object sender, ChartPaintEventArgs e) {
		}

		/// <summary>
		/// Labels are shown only for bars with a non-zero end value, and only when showValues is
		/// on.
		/// </summary>
		protected override void ConfigureShowValues(bool showValues) {
			this.showValuesToolStripMenuItem.Checked = showValues;

			foreach (DataPoint point in this.chart1.Series["Completed"].Points) {
				// Completed bars ending at 0 and Remaining bars starting at 100 are marked empty,
				// so a task at 0% or 100% shows only one bar.
				point.ShowLabelAsValue = showValues && point.GetValueY(1) > 0.0;
				point.Empty = point.GetValueY(1) == 0.0;
			}
			foreach (DataPoint point in this.chart1.Series["Remaining"].Points) {
				point.ShowLabelAsValue = showValues && point.GetValueY(1) > 0.0;
				point.Empty = point.GetValueY(0) == 100.0;
			}
		}

		/// <summary>
		/// Titles follow the drill state: "Progress" for all projects, "Progress - " plus the
		/// source title at a project's top level, and "Progress - " plus the task name when drilled
		/// into a task.
		/// </summary>
		public override string GetTitle() {
			if (task == null || task.TaskUniqueID == 0) {
				if (source != null)
					return "Progress - " + GetSourceTitle(source, false);

				return "Progress";
			}

			return "Progress - " + task.ToString();
		}

		public override int GetPreferredHeight(int suggestedHeight) {
			return GetPreferredHeight(ChartSizeType.VERTICAL, suggestedHeight);
		}

		#region chart
		/// <summary>
		/// A left double-click drills into the row under the cursor, using the live hit test
		/// instead of the stored context-menu task.
		/// </summary>
		private void chart1_MouseDoubleClick(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left)
				DrillDown();
		}

		/// <summary>
		/// Milestones are checked first. When the cursor is over one, the tooltip shows only that
		/// milestone and returns. Otherwise the row under the cursor is described.
		/// </summary>
		private void chart1_GetToolTipText(object sender, ToolTipEventArgs e) {
			try {
				foreach (DataPoint point in this.chart1.Series["GanttMilestone"].Points) {
					// Both Y values of a milestone point are equal, so the first one gives the
					// marker's position.
					double XX = this.chart1.ChartAreas[0].AxisX.ValueToPixelPosition(point.XValue);
					double YY = this.chart1.ChartAreas[0].AxisY.ValueToPixelPosition(point.YValues[0]);

					// The Gantt chart draws its X axis vertically. So the X-axis pixel position is
					// compared with the mouse Y, and the Y-axis position with the mouse X, within
					// a 10-pixel square around each milestone marker.
					if (XX >= (e.Y - 5) && XX <= (e.Y + 5) && YY >= (e.X - 5) && YY <= (e.X + 5)) {
						e.Text = "Milestone: " + point.ToolTip + System.Environment.NewLine + System.Environment.NewLine;

						return;
					}
				}

				object o = GetHitTestTask();
				if (o != null) {
					// When e.Text already holds text, the row description follows it after a blank
					// line.
					if (e.Text != string.Empty)
						e.Text = e.Text + System.Environment.NewLine + System.Environment.NewLine;

					if (o is DMPTask) {
						DMPTask t = (DMPTask)o;
						e.Text = e.Text + "Progress for task: '" + t.ToString() + "'" + System.Environment.NewLine + t.TaskPercentComplete.ToString() + "% compeleted.";
					}
					else {
						// GetHitTestTask returns only entries of summaryTasks or sources, so any
						// object that is not a task is a source.
						DashBoard.Controls.Dashboards.IProjectDashboardSource S = (DashBoard.Controls.Dashboards.IProjectDashboardSource)o;
						DMPProject project = S.DMP.GetProject();
						if (project != null)
							e.Text = e.Text + "Progress for project: '" + project.ProjectTitle + "'" + System.Environment.NewLine + project.ProjectPercentComplete.ToString() + "% compeleted.";
					}

					// CanDrillDown accepts any non-null object, so every described row gets the
					// double-click hint.
					if (CanDrillDown(o))
						e.Text = e.Text + System.Environment.NewLine + System.Environment.NewLine + "Double-click to drill down.";
				}
			}
			catch (Exception exp) {
				Logging.Log(exp);
			}
		}
		#endregion

		/// <summary>
		/// Home is enabled when there is a source list or a task below the top level. Drill-out is
		/// enabled when drilled into a task or when a single source is chosen.
		/// </summary>
		private void ConfigureShowValues() {
			this.homeToolStripButton.Enabled = (sources != null || taskUniqueID != 0);
			this.drillOutToolStripButton.Enabled = (taskUniqueID != 0 || source != null);

		}
		/// <summary>
		/// Inserts the two items right after the base items and returns the index after them for
		/// further inserts.
		/// </summary>
		protected override int AddContextMenuItems() {
			int index = base.AddContextMenuItems();

			this.summaryOnlyToolStrilMenuItem.Text = "Show summary tasks only";
			this.summaryOnlyToolStrilMenuItem.CheckOnClick = true;
			// Defaults are all tasks shown and milestones on. CheckOnClick makes each click toggle
			// the check before the Click handler reloads.
			this.summaryOnlyToolStrilMenuItem.Checked = false;
			this.summaryOnlyToolStrilMenuItem.Click += new EventHandler(summaryOnlyToolStrilMenuItem_Click);
			this.contextMenuStrip1.Items.Insert(index++, this.summaryOnlyToolStrilMenuItem);

			this.showMilestoneTasksToolStripMenuItem.Text = "Show milestone tasks";
			this.showMilestoneTasksToolStripMenuItem.CheckOnClick = true;
			this.showMilestoneTasksToolStripMenuItem.Checked = true;
			this.showMilestoneTasksToolStripMenuItem.Click += new EventHandler(showMilestoneTasksToolStripMenuItem_Click);
			this.contextMenuStrip1.Items.Insert(index++, this.showMilestoneTasksToolStripMenuItem);

			return index;
		}

		#region Context menu
		/// <summary>
		/// Either a DMPTask, a source, or null. It is set each time the menu opens and read by the
		/// menu item handlers.
		/// </summary>
		private object contextMenuTask = null;
		/// <summary>
		/// The task under the cursor is captured here, while the cursor is still over the chart. By
		/// the time a menu item is clicked the cursor is over the menu, so drill down and
		/// ShowInViewer use this stored value.
		/// </summary>
		protected override void ContextMenuOpening(object sender, CancelEventArgs e) {
			base.ContextMenuOpening(sender, e);

			// find task under the cursor
			this.contextMenuTask = GetHitTestTask();

			drillDownToolStripMenuItem.Enabled = CanDrillDown(contextMenuTask);
			drillOutToolStripMenuItem.Enabled = CanDrillOut();

			// When the cursor was not on a task row, the viewer item falls back to the
			// drilled-into task, and it is hidden when there is neither.
			if (contextMenuTask != null && contextMenuTask is DMPTask) {
				this.showInViewerToolStripMenuItem.Visible = true;
				this.openViewerToolStripSeparator.Visible = true;
				this.showInViewerToolStripMenuItem.Text = "Show '" + ((DMPTask)this.contextMenuTask).TaskName + "' in viewer";
			}
			else {
				if (task != null) {
					this.showInViewerToolStripMenuItem.Visible = true;
					this.openViewerToolStripSeparator.Visible = true;
					this.showInViewerToolStripMenuItem.Text = "Show '" + this.task.TaskName + "' in viewer";
				}
				else {
					this.showInViewerToolStripMenuItem.Visible = false;
					this.openViewerToolStripSeparator.Visible = false;
				}
			}
		}
		/// <summary>
		/// Uses the object captured when the menu opened, because the cursor is now over the menu.
		/// </summary>
		protected override void drillDownToolStripMenuItem_Click(object sender, EventArgs e) {
			DrillDown(this.contextMenuTask);
		}

		private void summaryOnlyToolStrilMenuItem_Click(object sender, EventArgs e) {
			// CheckOnClick has already toggled the check when Click fires, so Reload sees the new
			// setting.
			this.Reload(true);
		}
		/// <summary>
		/// Same as the summary item: the check has already flipped, and the chart reloads with the
		/// zoom reset.
		/// </summary>
		private void showMilestoneTasksToolStripMenuItem_Click(object sender, EventArgs e) {
			this.Reload(true);
		}
		#endregion

		protected override void DrillDown() {
			DrillDown(GetHitTestTask());
		}

		/// <summary>
		/// Drilling into a source sets source and reloads. taskUniqueID is already 0 from the
		/// all-projects reload, so that project's top-level tasks appear.
		/// </summary>
		private void DrillDown(object t) {
			if (t != null && CanDrillDown(t)) {
				if (t is DMPTask) {
					// A task with no child rows under the current filter opens in the viewer
					// instead of becoming an empty drill level.
					if (GetCurrentTasks(((DMPTask)t).TaskUniqueID).Count == 0)
						OpenViewerTask(((DMPTask)t).DMP, (DMPTask)t);
					else {
						task = (DMPTask)t;
						Reload(true);
					}
				}
				else {
					source = (DashBoard.Controls.Dashboards.IProjectDashboardSource)t;
					Reload(true);
				}
			}
		}

		/// <summary>
		/// Home goes back to the top level: all projects when there are several, otherwise the
		/// project's top tasks.
		/// </summary>
		protected override void AddToolStripItems() {
			base.AddToolStripItems();
			this.homeToolStripButton.Text = "Home";
			this.homeToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.homeToolStripButton.Click += delegate(object sender, EventArgs e) {
				// Both drill fields are cleared, because Reload would otherwise resolve a non-zero
				// taskUniqueID back into a task.
				task = null;
				taskUniqueID = 0;
				if (sources != null && sources.Count > 1)
					source = null;
				Reload(true);
			};
			// Inserted at position 0, so Home is the first toolbar item.
			this.toolStrip1.Items.Insert(0, this.homeToolStripButton);
		}

		/// <summary>
		/// Only task needs changing here, because Reload copies the new task's ID into
		/// taskUniqueID.
		/// </summary>
		protected override void DrillOut() {
			// Drilling out of a task steps to its parent. At the root task (ID 0), or when there
			// is no parent, it returns to the all-projects view, but only when there is more than
			// one source.
			if (task != null) {
				if (task.TaskUniqueID != 0)
					task = task.GetParentTask();
				else
					if (sources != null && sources.Count > 1)
						source = null;
			}

			if (task == null)
				if (sources != null && sources.Count > 1)
					source = null;

			Reload(true);
		}

		/// <summary>
		/// Opens the row picked when the menu opened, or else the drilled-into task. With neither,
		/// nothing opens.
		/// </summary>
		protected override void ShowInViewer(DashBoard.Controls.Dashboards.IProjectDashboardSource source) {
			if (contextMenuTask != null && contextMenuTask is DMPTask)
				OpenViewerTask(((DMPTask)contextMenuTask).DMP, (DMPTask)contextMenuTask);
			else {
				if (task != null)
					OpenViewerTask(task.DMP, task);
			}
		}

		/// <summary>
		/// The hand cursor appears over any row, whether it is a task or a source.
		/// </summary>
		protected override bool ShowHandCursor(HitTestResult result) {
			return CanDrillDown(GetHitTestTask());
		}

		private List<DMPTask> GetCurrentTasks() {
			return GetCurrentTasks(taskUniqueID);
		}
		/// <summary>
		/// The parameter hides the field of the same name, so DrillDown can count the children of
		/// another task without changing the drill state.
		/// </summary>
		private List<DMPTask> GetCurrentTasks(int taskUniqueID) {
			if (this.source != null && this.source.DMP != null) {
				List<DMPTask> tasks = this.source.DMP.GetTasks(false);
				if (tasks != null) {
					// Returns the direct children of the given parent ID. With "summary only"
					// checked, non-summary tasks are left out. The list is empty when there is no
					// source.
					return tasks.FindAll(delegate(DMPTask t) { return t.TaskParentUniqueID == taskUniqueID && (ShowNonSummaryTasks || t.TaskSummary); });
				}
			}
			return new List<DMPTask>();
		}
		/// <summary>
		/// Any non-null row can be drilled into. DrillDown itself decides whether that means a new
		/// level or the viewer.
		/// </summary>
		private bool CanDrillDown(object task) {
			if (task == null)
				return false;

			return true;
		}
		/// <summary>
		/// Drill-out is possible below the root task, or from a single source back to the
		/// all-projects view when there are several sources.
		/// </summary>
		private bool CanDrillOut() {
			return (task != null && task.TaskUniqueID != 0) || (source != null && sources != null && this.sources.Count > 1);
		}

		/// <summary>
		/// Bar points map to rows by point index, because each row adds one point to each bar
		/// series in order. Milestone points do not, since a row can have several, so their X value
		/// minus 1 is used. For example, a milestone at X 3 maps to row index 2.
		/// </summary>
		private object GetHitTestTask() {
			Point currentSeriesCursorLocation = this.chart1.PointToClient(Control.MousePosition);
			HitTestResult result = this.chart1.HitTest(currentSeriesCursorLocation.X, currentSeriesCursorLocation.Y);
			int index = result.PointIndex;

			// Only data points and their labels count, so hovering over axis labels or empty space
			// returns null.
			if (result.ChartElementType == Dundas.Charting.WinControl.ChartElementType.DataPoint || result.ChartElementType == Dundas.Charting.WinControl.ChartElementType.DataPointLabel) {
				if (result.Series != null && result.Series.Name == "GanttMilestone")
					index = (int)result.Series.Points[index].XValue - 1;

				if (this.source != null) {
					if (index >= 0 && index < summaryTasks.Count)
						return summaryTasks[index];
				}
				else {
					if (this.sources != null && index >= 0 && index < sources.Count)
						return sources[index];
				}
			}
			return null;
		}
		/// <summary>
		/// Returns the source for the task or project under the cursor, falling back to the base
		/// class when nothing is hit.
		/// </summary>
		protected override DashBoard.Controls.Dashboards.IProjectDashboardSource GetHitTestSource() {
			// While drilled into a task, the source is always that task's, whatever is under the
			// cursor.
			if (task != null)
				return task.DMP;

			object o = GetHitTestTask();
			if (o != null) {
				if (o is DMPTask)
					return ((DMPTask)o).DMP;
				else
					if (o is DashBoard.Controls.Dashboards.IProjectDashboardSource)
						return (DashBoard.Controls.Dashboards.IProjectDashboardSource)o;
			}

			return base.GetHitTestSource();
		}

		protected override void ConfigureAutoSize() {
			ConfigureAutoSize(true);
		}

		#region Store/Restore
		/// <summary>
		/// ENDLIST is fixed at 1000, apart from the data tags.
		/// </summary>
		enum StoreEnumerations {
			SHOWNONSUMMARYTASKS,
			TASKUNIQUEID,
			SHOWMILESTONES,
			ENDLIST = 1000
		}

		/// <summary>
		/// Layout: type name, then base settings, then tag/value pairs ended by ENDLIST. Restore
		/// accepts the pairs in any order, but stored tags must keep their enum numbers, so new
		/// tags go after SHOWMILESTONES.
		/// </summary>
		public override void Store(ArrayList AL) {
			// The type name is written first so that Restore can recognise its own block.
			AL.Add(this.GetType().ToString());
			base.Store(AL);

			AL.Add(StoreEnumerations.SHOWNONSUMMARYTASKS); AL.Add(this.ShowNonSummaryTasks);
			AL.Add(StoreEnumerations.SHOWMILESTONES); AL.Add(this.ShowMilestones);
			// 0 stands for the top level, with no task drilled into.
			AL.Add(StoreEnumerations.TASKUNIQUEID); AL.Add(this.task != null ? this.task.TaskUniqueID : 0);
			AL.Add(StoreEnumerations.ENDLIST);
		}

		public override int Restore(ArrayList AL, int index) {
			int currentIndex = index;

			// A type name that doesn't match consumes nothing and returns the original index.
			if (AL[currentIndex++].ToString() != this.GetType().ToString())
				return index;

			currentIndex = base.Restore(AL, currentIndex);

			bool done = false;
			while (!done) {
				// Each tag is followed by one value, which its case reads; ENDLIST has no value
				// and ends the loop.
				switch ((StoreEnumerations)AL[currentIndex++]) {
					case StoreEnumerations.SHOWNONSUMMARYTASKS:
						this.ShowNonSummaryTasks = (bool)AL[currentIndex++];
						break;
					case StoreEnumerations.SHOWMILESTONES:
						this.ShowMilestones = (bool)AL[currentIndex++];
						break;
					case StoreEnumerations.TASKUNIQUEID:
						// Only the ID is restored here; Reload resolves it into a task.
						taskUniqueID = (int)AL[currentIndex++];
						break;
					case StoreEnumerations.ENDLIST:
						done = true;
						break;
				}
			}
			return currentIndex;
		}
		#endregion
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds chart1 with one chart area whose Y axis runs to 100 with labels such as "40%". It
		/// adds a legend with a custom diamond Milestone item and four Gantt series with two Y
		/// values each. Reload depends on the series names Remaining, Completed, GanttMilestone and
		/// Expected.
		/// </summary>
		private void InitializeComponent() {
			Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
			Dundas.Charting.WinControl.LegendItem legendItem1 = new Dundas.Charting.WinControl.LegendItem();
			Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series3 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series4 = new Dundas.Charting.WinControl.Series();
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
			this.chart1.BackGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(178)))), ((int)(((byte)(151)))));
			this.chart1.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
			chartArea1.AxisX.Interval = 1;
			chartArea1.AxisX.LabelsAutoFitMinFontSize = 7;
			chartArea1.AxisX.LabelsAutoFitStyle = ((Dundas.Charting.WinControl.LabelsAutoFitStyle)((((Dundas.Charting.WinControl.LabelsAutoFitStyle.DecreaseFont | Dundas.Charting.WinControl.LabelsAutoFitStyle.LabelsAngleStep30)
						| Dundas.Charting.WinControl.LabelsAutoFitStyle.LabelsAngleStep45)
						| Dundas.Charting.WinControl.LabelsAutoFitStyle.WordWrap)));
			chartArea1.AxisX.LabelStyle.Interval = 1D;
			chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.LabelStyle.ShowEndLabels = false;
			chartArea1.AxisX.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisX.MajorGrid.Interval = 0D;
			chartArea1.AxisX.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisX.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
			chartArea1.AxisX.MajorTickMark.Interval = 1;
			chartArea1.AxisX.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.Silver;
			chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Silver;
			chartArea1.AxisX.ScrollBar.Buttons = Dundas.Charting.WinControl.ScrollBarButtonStyle.SmallScroll;
			chartArea1.AxisX.View.MinSize = 1;
			chartArea1.AxisX2.LabelStyle.Interval = 0D;
			chartArea1.AxisX2.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.Interval = 0D;
			chartArea1.AxisX2.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.Interval = 0D;
			chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.Format = "0'%'";
			chartArea1.AxisY.LabelStyle.Interval = 0D;
			chartArea1.AxisY.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisY.MajorGrid.Interval = 0D;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisY.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
			chartArea1.AxisY.MajorTickMark.Interval = 0D;
			chartArea1.AxisY.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.Silver;
			chartArea1.AxisY.MajorTickMark.LineWidth = 2;
			chartArea1.AxisY.Maximum = 100;
			chartArea1.AxisY2.LabelStyle.Interval = 0D;
			chartArea1.AxisY2.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.Interval = 0D;
			chartArea1.AxisY2.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.Interval = 0D;
			chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(204)))), ((int)(((byte)(179)))));
			chartArea1.Name = "Default";
			chartArea1.ShadowOffset = 1;
			this.chart1.ChartAreas.Add(chartArea1);
			legend1.Alignment = System.Drawing.StringAlignment.Center;
			legend1.BackColor = System.Drawing.Color.Transparent;
			legendItem1.MarkerBorderColor = System.Drawing.Color.Black;
			legendItem1.MarkerColor = System.Drawing.Color.Black;
			legendItem1.MarkerSize = 10;
			legendItem1.MarkerStyle = Dundas.Charting.WinControl.MarkerStyle.Diamond;
			legendItem1.Name = "Milestone";
			legendItem1.Style = Dundas.Charting.WinControl.LegendImageStyle.Marker;
			legend1.CustomItems.Add(legendItem1);
			legend1.Docking = Dundas.Charting.WinControl.LegendDocking.Top;
			legend1.DockInsideChartArea = false;
			legend1.DockToChartArea = "Default";
			legend1.Name = "Default";
			this.chart1.Legends.Add(legend1);
			this.chart1.Location = new System.Drawing.Point(0, 27);
			this.chart1.Name = "chart1";
			this.chart1.Palette = Dundas.Charting.WinControl.ChartColorPalette.Dundas;
			series1.BorderColor = System.Drawing.Color.DimGray;
			series1.ChartType = "Gantt";
			series1.Color = System.Drawing.Color.Khaki;
			series1.CustomAttributes = "EmptyPointValue=Zero, DrawSideBySide=False";
			series1.LabelFormat = "P0";
			series1.Name = "Remaining";
			series1.PaletteCustomColors = new System.Drawing.Color[0];
			series1.YValuesPerPoint = 2;
			series2.BorderColor = System.Drawing.Color.DimGray;
			series2.ChartType = "Gantt";
			series2.Color = System.Drawing.Color.Green;
			series2.CustomAttributes = "DrawingStyle=LightToDark, EmptyPointValue=Zero, DrawSideBySide=False";
			series2.LabelFormat = "P0";
			series2.Name = "Completed";
			series2.PaletteCustomColors = new System.Drawing.Color[0];
			series2.YValuesPerPoint = 2;
			series3.ChartType = "Gantt";
			series3.Color =  System.Drawing.Color.Transparent;
			series3.CustomAttributes = "EmptyPointValue=Zero, DrawSideBySide=False";
			series3.LabelFormat = "P0";
			series3.MarkerBorderColor = System.Drawing.Color.Black;
			series3.MarkerColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			series3.MarkerSize = 10;
			series3.MarkerStyle = Dundas.Charting.WinControl.MarkerStyle.Diamond;
			series3.Name = "GanttMilestone";
			series3.PaletteCustomColors = new System.Drawing.Color[0];
			series3.ShowInLegend = false;
			series3.YValuesPerPoint = 2;
			series4.ChartType = "Gantt";
			series4.Color = System.Drawing.Color.Blue;
			series4.Name = "Expected";
			series4.PaletteCustomColors = new System.Drawing.Color[0];
			series4.ShowInLegend = false;
			series4.ToolTip = "Expected value";
			series4.YValuesPerPoint = 2;
			this.chart1.Series.Add(series1);
			this.chart1.Series.Add(series2);
			this.chart1.Series.Add(series3);
			this.chart1.Series.Add(series4);
			this.chart1.Size = new System.Drawing.Size(410, 250);
			this.chart1.SuppressExceptions = true;
			this.chart1.TabIndex = 259;
			this.chart1.Text = "chart1";
			this.chart1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDoubleClick);
			this.chart1.PostPaint += new Dundas.Charting.WinControl.PaintEventHandler(this.chart1_PostPaint);
			this.chart1.GetToolTipText += new Dundas.Charting.WinControl.Chart.ToolTipEventHandler(this.chart1_GetToolTipText);
			// 
			// ProjectProgressChart
			// 
			this.Controls.Add(this.chart1);
			this.Name = "ProjectProgressChart";
			this.Size = new System.Drawing.Size(410, 277);
			this.Controls.SetChildIndex(this.chart1, 0);
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The chart that holds all four series. InitializeComponent creates it, and every method
		/// here reads it.
		/// </summary>
		private Dundas.Charting.WinControl.Chart chart1;
	}
}
