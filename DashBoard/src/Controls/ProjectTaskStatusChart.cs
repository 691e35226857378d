/*
 * Counts the tasks of each dashboard source by status and draws the counts either as stacked bars,
 * one bar per source, or as a four-slice pie for the selected source or for all sources added
 * together. Reload chooses the mode from the selected source, the number of sources and
 * CombineValues. It fills the four counter fields through UpdateCounts or IncrementCounts and
 * reads them right after. A double-click or the context menu first records the hit slice in
 * contextMenuHitIndex, and DrillDown then reads it to open a status-filtered task list or to
 * select a project and reload. Store and Restore write and read this chart's entries in a shared
 * list, ending with a marker value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Dundas.Charting.WinControl;

using DashBoard.Controls.Dashboards;
using Logging = ObraRo.Logging;

namespace DashBoard.Controls
{
    /// <summary>
    /// Dashboard chart that counts each source's tasks by status and shows them as one stacked bar
    /// per project, or as a single four-slice pie for one project or for all sources combined.
    /// </summary>
    public class ProjectTaskStatusChart : DashBoard.Controls.Charts.BaseChartControl
    {
        /// <summary>
        /// Restore reads entries as ints until it meets ENDLIST, so this marker ends this chart's
        /// stored data.
        /// </summary>
        private enum StoreEnumerations
        {
            ENDLIST = 1000
        }

        /// <summary>
        /// These values must match the order of the four points of the "Status" series built in
        /// InitializeComponent (Complete, In Progress, Future, Late), because a hit point index on
        /// the pie is cast straight to this enum.
        /// </summary>
        private enum TaskTypeIndex
        {
            COMPLETED = 0,
            INPROGRESS = 1,
            FUTURE = 2,
            LATE = 3
        }

        /// <summary>
        /// These four counters are shared state. UpdateCounts and IncrementCounts write them, and
        /// Reload reads them right away for one bar or for the pie, so between calls they hold the
        /// last counted totals.
        /// </summary>
        private int completedCount;
        private int inProgressCount;
        private int futureCount;
        private int lateCount;
        /// <summary>
        /// A value of -1 means no status slice is hit. The double-click handler and
        /// ContextMenuOpening set it from GetHitPointIndex, and DrillDown and CanDrillDown read it.
        /// In pie mode it holds a slice index from 0 to 3.
        /// </summary>
        private int contextMenuHitIndex = -1;

        /// <summary>
        /// These filters are static, so every chart instance shares them. CreateFilters builds each
        /// one only while it is still null.
        /// </summary>
        private static ProjectFilter CompletedTasksFilter;
        private static ProjectFilter InProgressTasksFilter;
        private static ProjectFilter FutureTasksFilter;
        private static ProjectFilter LateTasksFilter;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// chart1 holds five series. Complete, InProgress, Future and Late carry one point per
        /// source in bar mode, and Status carries the four fixed pie points.
        /// </summary>
        private Dundas.Charting.WinControl.Chart chart1;

        /// <summary>
        /// Each filter that is still null is built with ParentTasks set and exactly one of the four
        /// status flags true. Filters already built by another instance are reused as they are.
        /// </summary>
        private static void CreateFilters()
        {
            if (CompletedTasksFilter == null)
            {
                CompletedTasksFilter = new ProjectFilter();
                CompletedTasksFilter.FilterName = "Completed tasks";
                CompletedTasksFilter.ParentTasks = true;
                CompletedTasksFilter.CompletedTasks = true;
                CompletedTasksFilter.LateTasks = false;
                CompletedTasksFilter.InProgressTasks = false;
                CompletedTasksFilter.FutureTasks = false;
            }

            if (InProgressTasksFilter == null)
            {
                InProgressTasksFilter = new ProjectFilter();
                InProgressTasksFilter.FilterName = "In progress tasks";
                InProgressTasksFilter.ParentTasks = true;
                InProgressTasksFilter.CompletedTasks = false;
                InProgressTasksFilter.LateTasks = false;
                InProgressTasksFilter.InProgressTasks = true;
                InProgressTasksFilter.FutureTasks = false;
            }

            if (FutureTasksFilter == null)
            {
                FutureTasksFilter = new ProjectFilter();
                FutureTasksFilter.FilterName = "Future tasks";
                FutureTasksFilter.ParentTasks = true;
                FutureTasksFilter.CompletedTasks = false;
                FutureTasksFilter.LateTasks = false;
                FutureTasksFilter.InProgressTasks = false;
                FutureTasksFilter.FutureTasks = true;
            }

            if (LateTasksFilter == null)
            {
                LateTasksFilter = new ProjectFilter();
                LateTasksFilter.FilterName = "Late tasks";
                LateTasksFilter.ParentTasks = true;
                LateTasksFilter.CompletedTasks = false;
                LateTasksFilter.LateTasks = true;
                LateTasksFilter.InProgressTasks = false;
                LateTasksFilter.FutureTasks = false;
            }
        }

        public ProjectTaskStatusChart()
        {
            // InitializeComponent must run first because Initialize passes chart1 to the base
            // class and would otherwise pass null.
            InitializeComponent();

            // The filters must exist before any drill-down, because DrillDown passes them straight
            // to OpenViewerTaskFilter.
            CreateFilters();

            Initialize();

            RestoreDefaultSettings(true);
        }

        /// <summary>
        /// Sets explode-on-click, drill-down and combine-values support on this control, then
        /// passes chart1 to the base class through the Initialize(chart1) overload.
        /// </summary>
        private void Initialize()
        {
            ExplodeOnClick = true;
            SupportDrillDown = true;
            SupportCombineValues = true;
            ConfigureCombineValues(false);

            Initialize(chart1);
        }

        /// <summary>
        /// Declares TaskStatus as the only task field this chart reads, which matches the field
        /// IncrementCounts switches on.
        /// </summary>
        protected override string[] UsedTaskFields
        {
            get
            {
                return usedTaskFields;
            }
        }

        private static string[] usedTaskFields = new string[] { "TaskStatus" };

        /// <summary>
        /// Reload rebuilds the chart from sources and the selected source. With more than one
        /// source, no project selected and values not combined, it draws stacked bars. With a
        /// selected project or combined values, it draws the pie. In the remaining case, one source
        /// with no selection and values not combined, neither branch runs and only the clearing
        /// above takes effect. The closing steps run in every case.
        /// </summary>
        protected override void Reload(bool resetZoom)
        {
            try
            {
                // Reload can be reached before setup finishes or after disposal, and then it does
                // nothing.
                if (this.IsDisposed || (InitializeCompleted == false))
                    return;

                // Only the four per-status series are cleared. The "Status" series keeps its four
                // fixed points, which the pie branch overwrites with SetValueY.
                chart1.Series["Complete"].Points.Clear();
                chart1.Series["InProgress"].Points.Clear();
                chart1.Series["Future"].Points.Clear();
                chart1.Series["Late"].Points.Clear();

                if (sources != null && sources.Count > 0)
                {
                    // Stacked bars are used only when no project is selected, there is more than
                    // one source and values are not combined. Each source then adds one point to
                    // each status series, so point indexes follow the order of sources.
                    if (source == null && sources.Count > 1 && CombineValues == false)
                    {
                        EnableZoom = true;
                        source = null;

                        chart1.Series["Complete"].Type = Dundas.Charting.WinControl.SeriesChartType.StackedBar;
                        chart1.Series["InProgress"].Type = Dundas.Charting.WinControl.SeriesChartType.StackedBar;
                        chart1.Series["Future"].Type = Dundas.Charting.WinControl.SeriesChartType.StackedBar;
                        chart1.Series["Late"].Type = Dundas.Charting.WinControl.SeriesChartType.StackedBar;
                        chart1.Series["Status"].Type = Dundas.Charting.WinControl.SeriesChartType.StackedBar;

                        // The Status series is hidden in bar mode because its four fixed points
                        // make sense only as pie slices.
                        chart1.Series["Status"].Enabled = false;
                        chart1.Series["Complete"].Enabled = true;
                        chart1.Series["InProgress"].Enabled = true;
                        chart1.Series["Future"].Enabled = true;
                        chart1.Series["Late"].Enabled = true;

                        // Each pass resets the counters through UpdateCounts, so every bar shows
                        // only that source's tasks. For example, a source with 2 complete tasks
                        // and 1 late task gets segments 2, 0, 0 and 1.
                        for (int i = 0; i < sources.Count; ++i)
                        {
                            IProjectDashboardSource s = sources[i];

                            UpdateCounts(s);

                            string title = GetSourceTitle(s);

                            int pointIndex;
                            pointIndex = chart1.Series["Complete"].Points.AddXY(title, completedCount);
                            chart1.Series["Complete"].Points[pointIndex].ToolTip = completedCount.ToString() + " completed tasks." + Environment.NewLine + Environment.NewLine + "Double-click to drill down.";

                            pointIndex = chart1.Series["InProgress"].Points.AddXY(title, inProgressCount);
                            chart1.Series["InProgress"].Points[pointIndex].ToolTip = inProgressCount.ToString() + " in progress tasks." + Environment.NewLine + Environment.NewLine + "Double-click to drill down.";

                            pointIndex = chart1.Series["Future"].Points.AddXY(title, futureCount);
                            chart1.Series["Future"].Points[pointIndex].ToolTip = futureCount.ToString() + " future (haven't started yet) tasks." + Environment.NewLine + Environment.NewLine + "Double-click to drill down.";

                            pointIndex = chart1.Series["Late"].Points.AddXY(title, lateCount);
                            chart1.Series["Late"].Points[pointIndex].ToolTip = lateCount.ToString() + " late tasks." + Environment.NewLine + Environment.NewLine + "Double-click to drill down.";
                        }

                        UpdateZoom(resetZoom);
                    }
                    else if (source != null || CombineValues == true)
                    {
                        // In pie mode only the Status series is visible, so the chart shows one
                        // pie whose four slices are the counters.
                        EnableZoom = false;
                        chart1.Series["Complete"].Type = Dundas.Charting.WinControl.SeriesChartType.Pie;
                        chart1.Series["InProgress"].Type = Dundas.Charting.WinControl.SeriesChartType.Pie;
                        chart1.Series["Future"].Type = Dundas.Charting.WinControl.SeriesChartType.Pie;
                        chart1.Series["Late"].Type = Dundas.Charting.WinControl.SeriesChartType.Pie;
                        chart1.Series["Status"].Type = Dundas.Charting.WinControl.SeriesChartType.Pie;

                        chart1.Series["Complete"].Enabled = false;
                        chart1.Series["InProgress"].Enabled = false;
                        chart1.Series["Future"].Enabled = false;
                        chart1.Series["Late"].Enabled = false;
                        chart1.Series["Status"].Enabled = true;

                        // tt collects the shared tooltip text. It gets a project header only when
                        // a single existing project is charted.
                        string tt = string.Empty;

                        if (CombineValues == false && source != null)
                        {
                            DMPProject p = source.DMP.GetProject();

                            // The counts are updated only when the project exists. If it is
                            // missing, the counts left from the previous reload are displayed.
                            if (p != null)
                            {
                                tt += "Project '" + p.ProjectTitle + "':" + Environment.NewLine + Environment.NewLine;

                                UpdateCounts(source);
                            }
                        }
                        else
                        {
                            // The totals are reset once here and then accumulated over every
                            // source. For example, sources with 3 and 5 completed tasks give a
                            // slice of 8.
                            completedCount = 0;
                            inProgressCount = 0;
                            futureCount = 0;
                            lateCount = 0;

                            for (int i = 0; i < sources.Count; ++i)
                            {
                                IProjectDashboardSource s = sources[i];
                                IncrementCounts(s);
                            }
                        }
                        // All four slices get the same tooltip, which lists every count.
                        tt += completedCount.ToString() + " completed tasks" + Environment.NewLine
                            + inProgressCount.ToString() + " in progress tasks" + Environment.NewLine
                            + futureCount.ToString() + " future (haven't started yet) tasks" + Environment.NewLine
                            + lateCount.ToString() + " late tasks";

                        tt += Environment.NewLine + Environment.NewLine + "Double-click to drill down.";

                        // Indexes 0 to 3 here follow the TaskTypeIndex order, which DrillDown
                        // relies on.
                        chart1.Series["Status"].Points[0].SetValueY(0, completedCount);
                        chart1.Series["Status"].Points[0].ToolTip = tt;
                        chart1.Series["Status"].Points[1].SetValueY(0, inProgressCount);
                        chart1.Series["Status"].Points[1].ToolTip = tt;
                        chart1.Series["Status"].Points[2].SetValueY(0, futureCount);
                        chart1.Series["Status"].Points[2].ToolTip = tt;
                        chart1.Series["Status"].Points[3].SetValueY(0, lateCount);
                        chart1.Series["Status"].Points[3].ToolTip = tt;

                        UpdateZoom(resetZoom, 1);
                    }
                }

                // Drill-out availability depends on source and sources, which may have just
                // changed, so it is refreshed after every reload.
                drillOutToolStripButton.Enabled = CanDrillOut();
                ConfigureShowValues();

                // The area is recalculated before Invalidate so the repaint uses the new series
                // types and values. The title is announced last because GetTitle depends on the
                // current source.
                chart1.ChartAreas[0].ReCalc();
                chart1.Invalidate();
                SendTitleChangedEvent();
            }
            catch (Exception ex)
            {
                // Any failure while reloading is logged and swallowed, so the chart may be left
                // partly filled.
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Resets the counters and then counts a single source.
        /// </summary>
        private void UpdateCounts(IProjectDashboardSource s)
        {
            completedCount = 0;
            inProgressCount = 0;
            futureCount = 0;
            lateCount = 0;

            // Without the reset above, the previous source's counts would be added into this
            // source's bar.
            IncrementCounts(s);
        }

        /// <summary>
        /// Adds to the counters without resetting them. Null, invalid or disallowed sources add
        /// nothing, and a task whose status is none of the four types is not counted.
        /// </summary>
        private void IncrementCounts(IProjectDashboardSource s)
        {
            // The checks run left to right, so IsSourceAllowed is called only for a non-null
            // source whose DMP is valid.
            if (s == null || s.DMP.IsValid == false || IsSourceAllowed(s) == false)
                return;

            DataManagerProject dm = s.DMP;

            var allTasks = dm.GetTasks(false);

            // A null task list adds nothing, just as an invalid source does.
            if (allTasks == null)
                return;

            foreach(var t in allTasks)
            {
                // Each task raises at most one counter. For example, tasks with statuses
                // COMPLETED, LATE and LATE add 1 to completedCount and 2 to lateCount.
                switch (t.TaskStatus.StatusType)
                {
                    case DMPTaskStatus.STATUSTYPES.COMPLETED:
                        {
                            completedCount++;
                        }
                        break;
                    case DMPTaskStatus.STATUSTYPES.IN_PROGRESS:
                        {
                            inProgressCount++;
                        }
                        break;
                    case DMPTaskStatus.STATUSTYPES.FUTURE:
                        {
                            futureCount++;
                        }
                        break;
                    case DMPTaskStatus.STATUSTYPES.LATE:
                        {
                            lateCount++;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Labels are set on all five series after the base class handles the flag. Series that the
        /// current mode has cleared simply have no points to loop over, so the call works the same
        /// in bar mode and in pie mode.
        /// </summary>
        protected override void ConfigureShowValues(bool showValues)
        {
            base.ConfigureShowValues(showValues);

            foreach (DataPoint dp in chart1.Series["Status"].Points)
            {
                // Value labels are shown only for non-zero values, so empty slices and bar
                // segments stay unlabelled.
                dp.ShowLabelAsValue = showValues && (dp.GetValueY(0) > 0);
            }

            foreach (DataPoint dp in chart1.Series["Complete"].Points)
            {
                dp.ShowLabelAsValue = showValues && (dp.GetValueY(0) > 0);
            }

            foreach (DataPoint dp in chart1.Series["InProgress"].Points)
            {
                dp.ShowLabelAsValue = showValues && (dp.GetValueY(0) > 0);
            }

            foreach (DataPoint dp in chart1.Series["Future"].Points)
            {
                dp.ShowLabelAsValue = showValues && (dp.GetValueY(0) > 0);
            }

            foreach (DataPoint dp in chart1.Series["Late"].Points)
            {
                dp.ShowLabelAsValue = showValues && (dp.GetValueY(0) > 0);
            }
        }

        /// <summary>
        /// For example, with a source selected and values not combined, the title becomes "Task
        /// Status - " followed by GetSourceTitle(source, false). With no source selected, it is
        /// just "Task Status".
        /// </summary>
        public override string GetTitle()
        {
            if (source != null)
            {
                // When values are combined across several sources, the generic title is kept even
                // if a project is selected.
                if (CombineValues == false || sources == null || sources.Count == 1)
                {
                    return "Task Status - " + GetSourceTitle(source, false);
                }
            }

            return "Task Status";
        }

        private void chart1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Only a left-button double-click drills down. Other buttons are ignored.
        /// </summary>
        private void chart1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The hit index is recorded before DrillDown, because DrillDown reads it from the
                // field.
                contextMenuHitIndex = GetHitPointIndex();

                DrillDown();
            }
        }

        /// <summary>
        /// Sends the base class's drill-down request to the private overload, together with the
        /// source that GetHitTestSource returns.
        /// </summary>
        protected override void DrillDown()
        {
            DrillDown(GetHitTestSource());
        }

        /// <summary>
        /// Checks three cases in order: a slice of a single project's pie, a slice of the combined
        /// pie, and otherwise selecting a source. In bar mode GetHitPointIndex gives -1, so
        /// double-clicking a bar reaches the last branch, makes that bar's source the selection and
        /// reloads into its pie.
        /// </summary>
        private void DrillDown(IProjectDashboardSource s)
        {
            // On a single project's pie, the hit slice opens the task list for that project
            // filtered to the slice's status.
            if (source != null && CombineValues == false && contextMenuHitIndex != -1)
            {
                // OpenViewerTaskFilter takes a list, so the one selected source is wrapped in a
                // one-item list.
                List<IProjectDashboardSource> list = new List<IProjectDashboardSource>();
                list.Add(source);

                // An index outside 0 to 3 matches no case, and nothing opens.
                switch (contextMenuHitIndex)
                {
                    case (int)TaskTypeIndex.COMPLETED:
                        OpenViewerTaskFilter(list, CompletedTasksFilter);
                        break;
                    case (int)TaskTypeIndex.INPROGRESS:
                        OpenViewerTaskFilter(list, InProgressTasksFilter);
                        break;
                    case (int)TaskTypeIndex.FUTURE:
                        OpenViewerTaskFilter(list, FutureTasksFilter);
                        break;
                    case (int)TaskTypeIndex.LATE:
                        OpenViewerTaskFilter(list, LateTasksFilter);
                        break;
                }
            }
            else if (CombineValues && sources.Count > 0 && contextMenuHitIndex != -1)
            {
                // All sources go to the viewer, which matches the combined pie that added them
                // together.
                switch (contextMenuHitIndex)
                {
                    case (int)TaskTypeIndex.COMPLETED:
                        OpenViewerTaskFilter(sources, CompletedTasksFilter);
                        break;
                    case (int)TaskTypeIndex.INPROGRESS:
                        OpenViewerTaskFilter(sources, InProgressTasksFilter);
                        break;
                    case (int)TaskTypeIndex.FUTURE:
                        OpenViewerTaskFilter(sources, FutureTasksFilter);
                        break;
                    case (int)TaskTypeIndex.LATE:
                        OpenViewerTaskFilter(sources, LateTasksFilter);
                        break;
                }
            }
            else if (s != null)
            {
                // Setting source sends the next Reload into the pie branch. Passing true to Reload
                // resets the zoom.
                source = s;
                Reload(true);
            }
        }

        protected override void DrillOut()
        {
           // Clearing the selected project returns to the stacked bars, or to the combined pie if
           // values are combined.
           source = null;
            Reload(true);
        }
        
        /// <summary>
        /// The hand cursor shows exactly when CanDrillDown would allow a drill on the source under
        /// the hit test, using the hit index as it was last recorded.
        /// </summary>
        protected override bool ShowHandCursor(HitTestResult result)
        {
            return CanDrillDown(GetHitTestSource());
        }

        /// <summary>
        /// For example, in bar mode with three sources and no project selected, the second half is
        /// true whatever s is.
        /// </summary>
        private bool CanDrillDown(IProjectDashboardSource s)
        {
            // && binds tighter than ||. Drilling is possible either on a status slice, or when the
            // bar view has projects to pick from.
            return s != null && contextMenuHitIndex != -1 || source == null && sources != null && sources.Count > 1;
        }

        private bool CanDrillOut()
        {
            // Drilling out needs a selected project in the uncombined view and more than one
            // source to return to.
            return CombineValues == false && source != null && sources != null && sources.Count > 1;
        }

        /// <summary>
        /// Converts the current mouse position to Chart client coordinates and hit-tests there. It
        /// returns -1 for anything other than a data point, such as the legend or the background.
        /// </summary>
        private int GetHitPointIndex()
        {
            Point p = Chart.PointToClient(Control.MousePosition);
            HitTestResult r = Chart.HitTest(p.X, p.Y);

            if (r.ChartElementType == ChartElementType.DataPoint)
            {
                // A point index counts as a status only in pie mode. In bar mode it would be a
                // project index, so -1 is returned.
                if (source != null || (CombineValues && sources.Count > 0))
                    return r.PointIndex;
            }

            return -1;
        }

        /// <summary>
        /// Adds no items of its own and returns the base count unchanged.
        /// </summary>
        protected override int AddContextMenuItems()
        {
            return base.AddContextMenuItems();
        }

        /// <summary>
        /// The menu items are enabled only after the hit index is refreshed, because CanDrillDown
        /// reads that field.
        /// </summary>
        protected override void ContextMenuOpening(object sender, CancelEventArgs e)
        {
            base.ContextMenuOpening(sender, e);

            // Recorded here so that the Drill Down menu item acts on the slice under the cursor
            // when the menu opened.
            contextMenuHitIndex = GetHitPointIndex();

            drillDownToolStripMenuItem.Enabled = CanDrillDown(contextMenuSource);
            drillOutToolStripMenuItem.Enabled = CanDrillOut();
        }

        /// <summary>
        /// Acts on contextMenuSource and on the hit index recorded when the menu opened, not on the
        /// current mouse position.
        /// </summary>
        protected override void drillDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DrillDown(contextMenuSource);
        }

        /// <summary>
        /// Layout: type name, then the base data, then the ENDLIST marker. Restore depends on this
        /// order.
        /// </summary>
        public override void Store(System.Collections.ArrayList AL)
        {
            //Save the type
            AL.Add(this.GetType().ToString());

            base.Store(AL);

            AL.Add(ProjectTaskStatusChart.StoreEnumerations.ENDLIST);
        }


        /// <summary>
        /// If the entry at index is not this type's name, index comes back unchanged. For example,
        /// starting at 5 with two base entries, the type name is at 5, base.Restore reads 6 and 7
        /// and returns 8, ENDLIST is at 8, and 9 is returned.
        /// </summary>
        public override int Restore(System.Collections.ArrayList AL, int index)
        {
            int i = index;

            //Skip past the type
            if (AL[i++].ToString() != this.GetType().ToString())
                return index;
            
            i = base.Restore(AL, i);

            int val;
            // Every entry between the base data and ENDLIST is read as an int and discarded. The
            // returned index points just past the marker.
            do
            {
                val = (int)AL[i++];
            }
            while (val != (int)StoreEnumerations.ENDLIST);

            return i;
        }

        /// <summary>
        /// Designer components are disposed only when disposing is true. The base Dispose runs in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds chart1 with one chart area named TaskStatus, a legend docked at the top and five
        /// series that start as pies. The Status series gets four zero-valued points colored and
        /// labeled Complete, In Progress, Future and Late in that order, which Reload and
        /// TaskTypeIndex depend on. BeginInit/EndInit and SuspendLayout/ResumeLayout surround the
        /// setup so it is applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series3 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series4 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series5 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.DataPoint dataPoint1 = new Dundas.Charting.WinControl.DataPoint(0, 0);
            Dundas.Charting.WinControl.DataPoint dataPoint2 = new Dundas.Charting.WinControl.DataPoint(0, 0);
            Dundas.Charting.WinControl.DataPoint dataPoint3 = new Dundas.Charting.WinControl.DataPoint(0, 0);
            Dundas.Charting.WinControl.DataPoint dataPoint4 = new Dundas.Charting.WinControl.DataPoint(0, 0);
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
            chartArea1.Area3DStyle.Light = Dundas.Charting.WinControl.LightStyle.Realistic;
            chartArea1.AxisX.Interval = 1;
            chartArea1.AxisX.LabelStyle.Interval = 0;
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.Interval = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.Interval = 0;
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
            chartArea1.Name = "TaskStatus";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.Docking = Dundas.Charting.WinControl.LegendDocking.Top;
            legend1.DockInsideChartArea = false;
            legend1.DockToChartArea = "TaskStatus";
            legend1.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            legend1.Name = "Default";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 27);
            this.chart1.Name = "chart1";
            this.chart1.Palette = Dundas.Charting.WinControl.ChartColorPalette.None;
            series1.BorderColor = System.Drawing.Color.DimGray;
            series1.ChartArea = "TaskStatus";
            series1.ChartType = "Pie";
            series1.Color = System.Drawing.Color.Green;
            series1.CustomAttributes = "DrawingStyle=Cylinder, PieDrawingStyle=Concave";
            series1.LegendText = "Complete";
            series1.Name = "Complete";
            series1.PaletteCustomColors = new System.Drawing.Color[0];
            series1.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.Yes;
            series1.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series1.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series1.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
            series1.SmartLabels.Enabled = true;
            series2.BorderColor = System.Drawing.Color.DimGray;
            series2.ChartArea = "TaskStatus";
            series2.ChartType = "Pie";
            series2.Color = System.Drawing.Color.Khaki;
            series2.CustomAttributes = "DrawingStyle=Cylinder";
            series2.LegendText = "In Progress";
            series2.Name = "InProgress";
            series2.PaletteCustomColors = new System.Drawing.Color[0];
            series2.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.Yes;
            series2.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series2.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series2.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
            series2.SmartLabels.Enabled = true;
            series3.BorderColor = System.Drawing.Color.DimGray;
            series3.ChartArea = "TaskStatus";
            series3.ChartType = "Pie";
            series3.Color = System.Drawing.Color.Gold;
            series3.CustomAttributes = "DrawingStyle=Cylinder";
            series3.LegendText = "Future";
            series3.Name = "Future";
            series3.PaletteCustomColors = new System.Drawing.Color[0];
            series3.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.Yes;
            series3.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series3.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series3.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
            series3.SmartLabels.Enabled = true;
            series4.BorderColor = System.Drawing.Color.DimGray;
            series4.ChartArea = "TaskStatus";
            series4.ChartType = "Pie";
            series4.Color = System.Drawing.Color.Red;
            series4.CustomAttributes = "DrawingStyle=Cylinder";
            series4.LegendText = "Late";
            series4.Name = "Late";
            series4.PaletteCustomColors = new System.Drawing.Color[0];
            series4.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.Yes;
            series4.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series4.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series4.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
            series4.SmartLabels.Enabled = true;
            series5.BorderColor = System.Drawing.Color.DimGray;
            series5.ChartArea = "TaskStatus";
            series5.ChartType = "Pie";
            series5.CustomAttributes = "DrawingStyle=Cylinder, PieDrawingStyle=Concave";
            series5.Name = "Status";
            series5.PaletteCustomColors = new System.Drawing.Color[0];
            dataPoint1.Color = System.Drawing.Color.Green;
            dataPoint1.LegendText = "Complete";
            dataPoint2.Color = System.Drawing.Color.Khaki;
            dataPoint2.LegendText = "In Progress";
            dataPoint3.Color = System.Drawing.Color.Gold;
            dataPoint3.Label = "";
            dataPoint3.LegendText = "Future";
            dataPoint4.Color = System.Drawing.Color.Red;
            dataPoint4.LegendText = "Late";
            series5.Points.Add(dataPoint1);
            series5.Points.Add(dataPoint2);
            series5.Points.Add(dataPoint3);
            series5.Points.Add(dataPoint4);
            series5.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.Yes;
            series5.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series5.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series5.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
            series5.SmartLabels.Enabled = true;
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            this.chart1.Series.Add(series4);
            this.chart1.Series.Add(series5);
            this.chart1.Size = new System.Drawing.Size(411, 241);
            this.chart1.SuppressExceptions = true;
            this.chart1.TabIndex = 1;
            this.chart1.Text = "Task Status";
            this.chart1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDoubleClick);
            this.chart1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseClick);
            // 
            // ProjectTaskStatusChart
            // 
            this.Controls.Add(this.chart1);
            this.Name = "ProjectTaskStatusChart";
            this.Size = new System.Drawing.Size(411, 268);
            this.Controls.SetChildIndex(this.chart1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
