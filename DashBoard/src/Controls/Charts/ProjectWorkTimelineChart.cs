/*
 * Draws a WinForms chart of cumulative planned work, in hours, summed over the allowed project
 * sources and stepped through time from the earliest project start to just past the latest finish.
 * The constructor builds chart1 with its named series, callouts and legend in InitializeComponent,
 * passes it to the base class through Initialize, then restores default settings. Reload, which
 * this class overrides, refills the Work series, anchors the Expected and Current callouts, and
 * sets both threshold lines and their colours from the gap between planned-to-date and completed
 * work. Store and Restore write and read this control's block of a shared settings list, marked by
 * the type name at the start and an end marker at the end.
 */
namespace DashBoard.Controls.Charts
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Dundas.Charting.WinControl;
	using Logging = ObraRo.Logging;

    /// <summary>
    /// Timeline chart of cumulative planned work in hours across the selected projects, with
    /// callouts for planned work to date and for the point where the planned curve reaches the
    /// completed work.
    /// </summary>
    public class ProjectWorkTimelineChart
        : BaseChartControl
    {
        /// <summary>
        /// One static array shared by every instance and returned as UsedTaskFields.
        /// </summary>
        private static string[] usedTaskFields = new string[] {
            "TaskActualWork",
            "TaskBaselineWork",
            "TaskRemainingWork",
            "TaskWork",
        };

        /// <summary>
        /// The static array is returned by reference and not copied, so a change to an element of
        /// the returned array is seen by every instance.
        /// </summary>
        protected override string[] UsedTaskFields
        {
            get
            {
                return ProjectWorkTimelineChart.usedTaskFields;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because Initialize passes chart1 on, and chart1 is
        /// created there.
        /// </summary>
        public ProjectWorkTimelineChart()
            : base()
        {
            // InitializeComponent also gives the series and annotations the names "Work", "Actual
            // Work", "Expected" and "Current", which Reload and the tooltip handler use as lookup
            // keys.
            InitializeComponent();

            Initialize();

            // Runs last, after chart1 exists and Initialize has passed it to the base class.
            RestoreDefaultSettings(true);
        }

        private void Initialize()
        {
            // ShowThreshold is turned on once here. ShowThreshold2 is left to Reload, which turns
            // it on or off on each rebuild depending on whether planned and completed work differ.
            ShowThreshold = true;
            ThresholdDarken = false;
            Threshold2Darken = false;

            // Works good for Time Line
            EnableZoom = true;

            HighlightOnMouseOver = false;
            Support3D = false;
            // Support3D is off and IsTimeline is on, to suit the DateTime X values that Reload
            // plots.
            IsTimeline = true;

            ConfigureShowValues(false);

            // Calls the base-class overload that takes the chart, which is a different method from
            // this parameterless one. chart1 is only non-null here because InitializeComponent has
            // already run.
            Initialize(chart1);
        }

        /// <summary>
        /// Only Reload reads or writes this field, and it reassigns it for each source before using
        /// it, so a value left over from an earlier reload is never read.
        /// </summary>
        DMPTask overviewTask;

        /// <summary>
        /// Rebuilds the planned-work curve, both callouts and the two threshold lines. Series and
        /// annotations are looked up by the Name values set in InitializeComponent, so those
        /// strings must stay in step. A failure in one source is swallowed and that source is left
        /// out of the totals; any other failure is logged.
        /// </summary>
        protected override void Reload(bool resetZoom)
        {
            try
            {
                // Returning here leaves the existing points untouched, so the chart keeps whatever
                // it last drew.
                if (IsDisposed || !InitializeCompleted) return;

                // Both series are emptied before refilling, so repeated reloads do not pile up
                // points.
                chart1.Series["Work"].Points.Clear();
                chart1.Series["Actual Work"].Points.Clear();

                // These are sentinels for the min/max scan. If no source is valid, startDate stays
                // MaxValue and the plotting block below is skipped.
                startDate = System.DateTime.MaxValue;
                finishDate = System.DateTime.MinValue;

                // The date range covers every valid source, including sources that IsSourceAllowed
                // later rejects from the totals.
                if (sources != null)
                {
                    foreach (DashBoard.Controls.Dashboards.IProjectDashboardSource s in sources)
                    {
                        DataManagerProject dmp = s.DMP;

                        // An invalid source neither widens the date range nor adds to any total.
                        if (dmp.IsValid)
                        {
                            DateTime sd = dmp.GetProjectStartDate();

                            if (startDate > sd) startDate = sd;

                            DateTime fd = dmp.GetProjectEndDate();

                            if (finishDate < fd) finishDate = fd;
                        }
                    }

                    TimeSpan ts = System.TimeSpan.FromDays(1);

                    // The maximum set here is provisional. After the stepping loop it is replaced
                    // by the end of the last step, which can lie past finishDate.
                    chart1.ChartAreas[0].AxisX.Minimum = startDate.ToOADate();
                    chart1.ChartAreas[0].AxisX.Maximum = finishDate.ToOADate();

                    //---------------------Total Task Time------------
                    double sum = 0;
                    {
                        //---------------------Expected Total Time------------
                        double totalsum = 0;
                        {
                            //---------------------Actual Total Time------------
                            double sumActual = 0;

                            // st stays fixed at the earliest start. It is the lower bound for both
                            // totals and the start of the stepping loop.
                            DateTime st = startDate;
                            {
                                // Planned work is summed only up to now. Completed work is summed
                                // up to finishDate.
                                DateTime et = DateTime.Now;

                                if (startDate != DateTime.MaxValue)
                                {
                                    // Both series start at zero on the earliest start date.
                                    chart1.Series["Work"].Points.AddXY(st, sum);
                                    chart1.Series["Actual Work"].Points.AddXY(st, sumActual);

                                    // First pass: totalsum collects planned work from st to now,
                                    // and sumActual collects completed work from st to finishDate,
                                    // for each allowed source. Both stay constant during the
                                    // stepping loop below.
                                    foreach (DashBoard.Controls.Dashboards.IProjectDashboardSource s in sources)
                                    {
                                        try
                                        {
                                            DataManagerProject dmp = s.DMP;

                                            // The same filter is applied again in the stepping
                                            // pass, so both passes count the same sources.
                                            if (!dmp.IsValid || !IsSourceAllowed(s)) continue;

                                            // When a task with original unique ID 0 exists, its
                                            // totals alone stand for the project. Otherwise only
                                            // outline level 1 tasks are added, and deeper levels
                                            // are skipped.
                                            overviewTask = dmp.GetTaskByOriginalUniqueID(0);

                                            if (overviewTask != null)
                                            {
                                                // Do Expected Work
                                                totalsum +=
                                                    overviewTask.GetPlannedWork(st, et);

                                                // Do Actual Work
                                                sumActual +=
                                                    overviewTask.GetCompletedWork(st, finishDate);
                                            }
                                            else
                                            {
                                                List<DMPTask> tasks = dmp.Tasks;

                                                // A source with neither an overview task nor a task
                                                // list adds nothing.
                                                if (tasks == null) continue;

                                                foreach (DMPTask t in tasks)
                                                {
                                                    if (t.TaskOutlineLevel == 1)
                                                    {
                                                        // Do Expected Work
                                                        totalsum +=
                                                            t.GetPlannedWork(st, et);

                                                        // Do Actual Work
                                                        sumActual +=
                                                            t.GetCompletedWork(st, finishDate);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }

                                    // This holds the cumulative planned total at the start of the
                                    // current step and is used for interpolation below.
                                    double currentPercent = 0;

                                    // Date ponter
                                    int currentPointerIndex = -1;
                                    // The value -1 means not yet placed. The names are crossed:
                                    // currentPointerIndex anchors the annotation named Expected,
                                    // and expectedPointerIndex anchors the one named Current.
                                    int expectedPointerIndex = -1;

                                    // At the top of each step this equals now. It is kept
                                    // separately so that the interpolation can add an offset to
                                    // the step start.
                                    DateTime actualtimepointer = st;

                                    // Steps of Interval run while the step start is before
                                    // finishDate, so the last step can end beyond it. For example,
                                    // with a 10-day range and a 3-day Interval, the steps end at
                                    // days 3, 6, 9 and 12. The last point is on day 12, and the
                                    // axis maximum is moved there.
                                    for (DateTime now = st; now < finishDate; )
                                    {
                                        // Step values are taken as minutes and plotted as hours.
                                        // For example, 4800 minutes shows as 80 hours.
                                        et = now + Interval;

                                        // Second pass, once per step: sum is never reset, so it
                                        // holds the planned work from st to the end of this step,
                                        // added up over all allowed sources.
                                        foreach (DashBoard.Controls.Dashboards.IProjectDashboardSource s in sources)
                                        {
                                            try
                                            {
                                                DataManagerProject dmp = s.DMP;

                                                if (!dmp.IsValid || !IsSourceAllowed(s)) continue;

                                                // The choice between the overview task and the
                                                // level-1 tasks matches the first pass, so sum and
                                                // totalsum are measured the same way.
                                                overviewTask = dmp.GetTaskByOriginalUniqueID(0);

                                                if (overviewTask != null)
                                                {
                                                    // Do Expected Work
                                                    sum +=
                                                        overviewTask.GetPlannedWork(now, et);
                                                }
                                                else
                                                {
                                                    List<DMPTask> tasks = dmp.Tasks;

                                                    if (tasks == null) continue;

                                                    foreach (DMPTask t in tasks)
                                                    {
                                                        if (t.TaskOutlineLevel == 1)
                                                        {
                                                            // Do Expected Work
                                                            sum +=
                                                                t.GetPlannedWork(now, et);
                                                        }
                                                    }
                                                }

                                                //assumption: the greater the time span, the more inaccurate it would seem.
                                                //new algo: find percentage at current time, assum that it didn't won't later, then
                                                //calculate days at which time expected = actual.
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }

                                        // In the first step that ends after now, a point is
                                        // inserted at the current time. Its Y is the planned work
                                        // to date (totalsum), so the Expected callout marks where
                                        // the plan says the project should be now.
                                        if (currentPointerIndex == -1 && et > DateTime.Now)
                                        {
                                            // AddXY returns the index of the new point, and this
                                            // index is kept for anchoring. The point's X is the
                                            // current time, while its Y is totalsum rather than an
                                            // interpolated value of sum.
                                            currentPointerIndex =
                                                chart1.Series["Work"].Points.AddXY(
                                                    System.DateTime.Now,
                                                    TimeSpan.FromMinutes(totalsum).TotalHours);
                                        }

                                        // The first step where cumulative planned work passes
                                        // completed work gets a point placed by linear
                                        // interpolation inside that step. For example, with 600
                                        // minutes planned before the step, 1200 after it and 900
                                        // completed, percent is 0.5. With a one-day Interval the
                                        // point falls 12 hours after the step start, at Y 15
                                        // hours. Because the previous total is at most sumActual,
                                        // percent stays in [0, 1) and the point stays inside the
                                        // step.
                                        if (expectedPointerIndex == -1 && sum > sumActual)
                                        {
                                            // The denominator is always positive. This block first
                                            // runs in a step where the previous cumulative total
                                            // was at most sumActual and the new one is above it.
                                            double percent = (sumActual - currentPercent) / (sum - currentPercent);

                                            TimeSpan ts2 = this.Interval;

                                            // The offset is the interpolation fraction of one
                                            // Interval, measured from the step start.
                                            System.TimeSpan ts3 = System.TimeSpan.FromHours(percent * ts2.TotalHours);

                                            // The Y value is sumActual in hours, so this point
                                            // lies on the straight line between the step's two
                                            // endpoints.
                                            expectedPointerIndex =
                                                chart1.Series["Work"].Points.AddXY(
                                                    actualtimepointer + ts3,
                                                    TimeSpan.FromMinutes(sumActual).TotalHours);
                                        }

                                        // The step's own point is added after any inserted point,
                                        // so X values stay increasing within the step.
                                        int pi = chart1.Series["Work"].Points
                                            .AddXY(
                                                et,
                                                TimeSpan.FromMinutes(sum).TotalHours);

                                        if (currentPointerIndex == -1 && et > System.DateTime.Now)
                                        {
                                            currentPointerIndex = pi;
                                        }

                                        if (expectedPointerIndex == -1 && sum > sumActual)
                                        {
                                            expectedPointerIndex = pi;
                                        }

                                        // The start of the next step is needed by the
                                        // interpolation above.
                                        actualtimepointer = et;
                                        now = et;
                                        // The cumulative total at the end of this step becomes the
                                        // previous total for the next step's interpolation.
                                        currentPercent = sum;
                                    }

                                    // If the range is empty, no step runs and et still holds
                                    // DateTime.Now from above, so the axis maximum becomes the
                                    // current time.
                                    chart1.ChartAreas[0].AxisX.Maximum = et.ToOADate();

                                    // Now falls after every step, so the Expected callout goes on
                                    // the last point.
                                    if (currentPointerIndex == -1)
                                    {
                                        // If we are already passed the current point.. then config cursor to end of work
                                        currentPointerIndex =
                                            chart1.Series["Work"].Points.Count - 1;
                                    }

                                    // Planned work never exceeded completed work, so the Current
                                    // callout goes on the last point.
                                    if (expectedPointerIndex == -1)
                                    {
                                        // If we never pass the current point in the actual work
                                        expectedPointerIndex =
                                            chart1.Series["Work"].Points.Count - 1;
                                    }

                                    // ThresholdValue is the completed hours and Threshold2Value is
                                    // the hours planned to date. Their order decides behind or
                                    // ahead below.
                                    ThresholdValue = TimeSpan.FromMinutes(sumActual).TotalHours;
                                    Threshold2Value = TimeSpan.FromMinutes(totalsum).TotalHours;

                                    if (currentPointerIndex != -1)
                                    {
                                        // The anchor is a point of the Work series, found by the
                                        // index recorded above.
                                        chart1.Annotations["Expected"].Anchor(
                                           chart1.Series["Work"].Points[currentPointerIndex]);
                                    }
                                    else
                                    {
                                        chart1.Annotations["Expected"].X = finishDate.ToOADate();
                                        chart1.Annotations["Expected"].Y = Threshold2Value;
                                    }

                                    if (expectedPointerIndex != -1)
                                    {
                                        chart1.Annotations["Current"].Anchor(
                                           chart1.Series["Work"].Points[expectedPointerIndex]);
                                    }
                                    else
                                    {
                                        chart1.Annotations["Current"].X = finishDate.ToOADate();
                                        chart1.Annotations["Current"].Y = ThresholdValue;
                                    }

                                    bool isBar = false;

                                    // isBar is true for line and spline types. Those get solid
                                    // colours, and other types get a darker green and a
                                    // semi-transparent red (alpha 100).
                                    isBar = (chart1.Series["Work"].Type == SeriesChartType.Line ||
                                        chart1.Series["Work"].Type == SeriesChartType.Spline);

                                    // More planned than done means behind schedule. Red matches
                                    // the "Late" legend item, and the callouts swap their
                                    // alignment with the sign of the gap.
                                    if (Threshold2Value > ThresholdValue)
                                    {
                                        // Behind schedule: the Expected callout's Y (totalsum) is
                                        // higher than the Current callout's Y (sumActual), so the
                                        // two alignments place them on opposite sides.
                                        ShowThreshold2 = true;

                                        if (isBar)
                                        {
                                            this.ThresholdColor = System.Drawing.Color.Green;
                                            this.Threshold2Color = System.Drawing.Color.Red;
                                        }
                                        else
                                        {
                                            this.ThresholdColor = System.Drawing.Color.FromArgb(0, 120, 0);
                                            this.Threshold2Color = System.Drawing.Color.FromArgb(100, 250, 0, 0);
                                        }

                                        this.ThresholdLineColor = System.Drawing.Color.Red;

                                        chart1.Annotations["Current"].AnchorAlignment =
                                            System.Drawing.ContentAlignment.TopLeft;

                                        chart1.Annotations["Expected"].AnchorAlignment =
                                            System.Drawing.ContentAlignment.BottomRight;
                                    }
                                    else if (Threshold2Value < ThresholdValue)
                                    {
                                        // Ahead of schedule: the same alignments are swapped,
                                        // because the Current callout now sits higher.
                                        ShowThreshold2 = true;

                                        if (isBar)
                                        {
                                            this.ThresholdColor = System.Drawing.Color.Green;
                                            this.Threshold2Color = System.Drawing.Color.Green;
                                        }
                                        else
                                        {
                                            this.ThresholdColor = System.Drawing.Color.FromArgb(0, 180, 0);
                                            this.Threshold2Color = System.Drawing.Color.FromArgb(0, 120, 0);
                                        }

                                        // Green matches the colour of the "Ahead" legend item.
                                        this.ThresholdLineColor = System.Drawing.Color.Green;

                                        chart1.Annotations["Current"].AnchorAlignment =
                                            System.Drawing.ContentAlignment.BottomRight;

                                        chart1.Annotations["Expected"].AnchorAlignment =
                                            System.Drawing.ContentAlignment.TopLeft;
                                    }
                                    else
                                    {
                                        // With no gap, only one threshold line is shown.
                                        ShowThreshold2 = false;

                                        chart1.Annotations["Current"].AnchorAlignment =
                                            System.Drawing.ContentAlignment.BottomRight;

                                        chart1.Annotations["Expected"].AnchorAlignment =
                                            System.Drawing.ContentAlignment.BottomLeft;
                                    }
                                }
                            }
                        }
                    }
                }

                // Config the "zoom out" button
                UpdateZoom(resetZoom);

                // The chart area is recalculated after the axis limits and points change, and then
                // the control is repainted.
                chart1.ChartAreas[0].ReCalc();

                chart1.Invalidate();
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
		}

        /// <summary>
        /// The source's title is appended when a single source is set.
        /// </summary>
        public override string GetTitle()
        {
            // source is the single-source field and is separate from the sources collection that
            // Reload iterates over.
            if (source != null)
            {
                return "Work Timeline - " + GetSourceTitle(source, false);
            }

            return "Work Timeline";
        }

        /// <summary>
        /// resetZoom is not read here. The only difference is that ItemCount is 3 while the X axis
        /// is zoomed and 2 otherwise. MaxItems is 2 in both cases.
        /// </summary>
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

        private void chart1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // The zooming will handle this

                    break;
            }
        }

        /// <summary>
        /// Only data-point hits on the two named series get text. Any other element or series name
        /// leaves e.Text as it was. The value is printed with the default ToString format and not
        /// with the series' "#.#" label format.
        /// </summary>
        private void chart1_GetToolTipText(object sender, Dundas.Charting.WinControl.ToolTipEventArgs e)
        {
            switch (e.HitTestResult.ChartElementType)
            {
                case ChartElementType.DataPoint:
                    string name = e.HitTestResult.Series.Name;

                    switch (name)
                    {
                        case "Work":
                            // Y values are already in hours, converted from minutes in Reload.
                            e.Text = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex].GetValueY(0).ToString()
                                + " hours of planned work.";
                            break;

                        case "Actual Work":
                            e.Text = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex].GetValueY(0).ToString()
                                + " hours of actual completed work.";
                            break;
                    }
                    break;
            }
        }

        protected override int AddContextMenuItems()
        {
            // Adds nothing of its own and returns the base result unchanged.
            return base.AddContextMenuItems();
        }

        protected override void ContextMenuOpening(object sender, CancelEventArgs e)
        {
            base.ContextMenuOpening(sender, e);
        }

        protected override void ConfigureMaxWidth()
        {
            // Passes a fixed width of 120 to the base overload.
            ConfigureMaxWidth(120);
        }

        #region ScheduleChart Persistence Methods
        /// <summary>
        /// Terminates this control's block in the saved settings list.
        /// </summary>
        enum StoreEnumerations
        {
            /// <summary>
            /// Restore compares entries as ints, so an extra int entry equal to 1000 placed before
            /// the real marker would end its skip loop early.
            /// </summary>
            ENDLIST = 1000,
        };

        /// <summary>
        /// Layout: the type name, then the base class entries, then ENDLIST. Restore reads the
        /// entries in the same order.
        /// </summary>
        public override void Store(System.Collections.ArrayList AL)
        {
            // The type name comes first, so Restore can tell whether the next block belongs to
            // this control before reading anything else.
            AL.Add(this.GetType().ToString());

            // The base class writes its entries between the type name and the end marker.
            base.Store(AL);

            AL.Add(StoreEnumerations.ENDLIST);
        }

        public override int Restore(System.Collections.ArrayList AL, int index)
        {
            int i = index;

            // On a type mismatch the original index is returned, so nothing counts as consumed and
            // the caller can hand the entry to another control.
            if (AL[i++].ToString() != this.GetType().ToString()) return index; //Not one of ours!!

            // The base consumes its own entries and returns the index that follows them.
            i = base.Restore(AL, i);

            int j;

            // Skips any entries up to and including ENDLIST, so a block with extra int entries
            // still loads. Each entry must be an int or an int-based enum, or the cast throws.
            do
            {
                // If the block has no ENDLIST, the loop reads past the end of the list, and
                // ArrayList throws an out-of-range exception.
                j = (int)AL[i++];
            }
            while (j != (int)StoreEnumerations.ENDLIST);

            // Returns the index just after ENDLIST, where the next control's block starts.
            return i;
        }
        #endregion

        #region Class Designer Vars ----------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose, and base disposal follows in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds chart1 in full before adding it to Controls. The variable calloutAnnotationLate
        /// is the annotation named "Expected", and only the Name strings, not the variable names,
        /// must match the lookups in Reload and the tooltip handler. The "Late" and "Ahead" legend
        /// items are custom entries, not series, so they show red and green whether or not the
        /// threshold lines are visible.
        /// </summary>
        private void InitializeComponent()
        {
            Dundas.Charting.WinControl.CalloutAnnotation calloutAnnotationLate = new Dundas.Charting.WinControl.CalloutAnnotation();
            Dundas.Charting.WinControl.CalloutAnnotation calloutAnnotationCurrent = new Dundas.Charting.WinControl.CalloutAnnotation();
            Dundas.Charting.WinControl.ChartArea chartAreaDefault = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.Legend legendDefault = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.LegendItem legendItemLate = new Dundas.Charting.WinControl.LegendItem();
            Dundas.Charting.WinControl.LegendItem legendItemAhead = new Dundas.Charting.WinControl.LegendItem();
            Dundas.Charting.WinControl.Series seriesPlannedWork = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series seriesActualWork = new Dundas.Charting.WinControl.Series();
            chart1 = new Dundas.Charting.WinControl.Chart();
            ((System.ComponentModel.ISupportInitialize)(chart1)).BeginInit();
            this.SuspendLayout();

            chart1.AlwaysRecreateHotregions = true;
            chart1.Anchor = ((System.Windows.Forms.AnchorStyles)
                ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            calloutAnnotationLate.AllowAnchorMoving = false;
            calloutAnnotationLate.AxisXName = "Default\\rX";
            calloutAnnotationLate.Name = "Expected";
            calloutAnnotationLate.SmartLabels.Enabled = true;
            calloutAnnotationLate.SmartLabels.HideOverlapped = false;
            calloutAnnotationLate.Text = "Expected actual work.";
            calloutAnnotationLate.YAxisName = "Default\\rY";
            calloutAnnotationCurrent.AllowAnchorMoving = false;
            calloutAnnotationCurrent.AxisXName = "Default\\rX";
            calloutAnnotationCurrent.Name = "Current";
            calloutAnnotationCurrent.SmartLabels.Enabled = true;
            calloutAnnotationCurrent.SmartLabels.HideOverlapped = false;
            calloutAnnotationCurrent.Text = "Current actual work.";
            calloutAnnotationCurrent.YAxisName = "Default\\rY";
            chart1.Annotations.Add(calloutAnnotationLate);
            chart1.Annotations.Add(calloutAnnotationCurrent);
            chart1.BackColor = System.Drawing.Color.Gainsboro;
            chart1.BackGradientEndColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(178)), ((System.Byte)(151)));
            chart1.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
            chartAreaDefault.Area3DStyle.Light = Dundas.Charting.WinControl.LightStyle.Realistic;
            chartAreaDefault.Area3DStyle.WallWidth = 0;
            chartAreaDefault.AxisX.LabelStyle.Format = "d";
            chartAreaDefault.AxisX.LabelStyle.Interval = 0;
            chartAreaDefault.AxisX.LabelStyle.IntervalOffset = 0;
            chartAreaDefault.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisX.LineColor = System.Drawing.Color.Gray;
            chartAreaDefault.AxisX.MajorGrid.Interval = 0;
            chartAreaDefault.AxisX.MajorGrid.IntervalOffset = 0;
            chartAreaDefault.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartAreaDefault.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartAreaDefault.AxisX.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
            chartAreaDefault.AxisX.MajorTickMark.Enabled = false;
            chartAreaDefault.AxisX.MajorTickMark.Interval = 0;
            chartAreaDefault.AxisX.MajorTickMark.IntervalOffset = 0;
            chartAreaDefault.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartAreaDefault.AxisX.Margin = false;
            chartAreaDefault.AxisX.MinorTickMark.Size = 2F;
            chartAreaDefault.AxisX.ScrollBar.Buttons = Dundas.Charting.WinControl.ScrollBarButtonStyle.SmallScroll;
            chartAreaDefault.AxisX2.LabelStyle.Interval = 0;
            chartAreaDefault.AxisX2.LabelStyle.IntervalOffset = 0;
            chartAreaDefault.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisX2.MajorGrid.Interval = 0;
            chartAreaDefault.AxisX2.MajorGrid.IntervalOffset = 0;
            chartAreaDefault.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisX2.MajorTickMark.Interval = 0;
            chartAreaDefault.AxisX2.MajorTickMark.IntervalOffset = 0;
            chartAreaDefault.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY.LabelStyle.Interval = 0;
            chartAreaDefault.AxisY.LabelStyle.IntervalOffset = 0;
            chartAreaDefault.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY.LineColor = System.Drawing.Color.Gray;
            chartAreaDefault.AxisY.MajorGrid.Interval = 0;
            chartAreaDefault.AxisY.MajorGrid.IntervalOffset = 0;
            chartAreaDefault.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartAreaDefault.AxisY.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
            chartAreaDefault.AxisY.MajorTickMark.Enabled = false;
            chartAreaDefault.AxisY.MajorTickMark.Interval = 0;
            chartAreaDefault.AxisY.MajorTickMark.IntervalOffset = 0;
            chartAreaDefault.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY.MinorTickMark.Size = 2F;
            chartAreaDefault.AxisY.Title = "Work in hours";
            chartAreaDefault.AxisY2.LabelStyle.Interval = 0;
            chartAreaDefault.AxisY2.LabelStyle.IntervalOffset = 0;
            chartAreaDefault.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY2.MajorGrid.Interval = 0;
            chartAreaDefault.AxisY2.MajorGrid.IntervalOffset = 0;
            chartAreaDefault.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY2.MajorTickMark.Interval = 0;
            chartAreaDefault.AxisY2.MajorTickMark.IntervalOffset = 0;
            chartAreaDefault.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartAreaDefault.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(204)), ((System.Byte)(179)));
            chartAreaDefault.BorderColor = System.Drawing.Color.Empty;
            chartAreaDefault.Name = "Default";
            chartAreaDefault.ShadowOffset = 1;
            chart1.ChartAreas.Add(chartAreaDefault);
            legendDefault.Alignment = System.Drawing.StringAlignment.Center;
            legendDefault.BackColor = System.Drawing.Color.Transparent;
            legendItemLate.BorderColor = System.Drawing.Color.Empty;
            legendItemLate.BorderWidth = 4;
            legendItemLate.Color = System.Drawing.Color.Red;
            legendItemLate.Name = "Late";
            legendItemLate.Style = Dundas.Charting.WinControl.LegendImageStyle.Line;
            legendItemLate.ToolTip = "Amount of work behind schedule.";
            legendItemAhead.BorderWidth = 4;
            legendItemAhead.Color = System.Drawing.Color.Green;
            legendItemAhead.Name = "Ahead";
            legendItemAhead.Style = Dundas.Charting.WinControl.LegendImageStyle.Line;
            legendItemAhead.ToolTip = "Amount of work completed ahead of schedule.";
            legendDefault.CustomItems.Add(legendItemLate);
            legendDefault.CustomItems.Add(legendItemAhead);
            legendDefault.Docking = Dundas.Charting.WinControl.LegendDocking.Top;
            legendDefault.Name = "Default";
            chart1.Legends.Add(legendDefault);
            chart1.Location = new System.Drawing.Point(0, 27);
            chart1.Name = "chart1";
            chart1.Palette = Dundas.Charting.WinControl.ChartColorPalette.None;
            chart1.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Gold,
        System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(0)), ((System.Byte)(120)), ((System.Byte)(0)))};

            seriesPlannedWork.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            seriesPlannedWork.BorderWidth = 4;
            seriesPlannedWork.ChartType = "Line";
            seriesPlannedWork.CustomAttributes = "DrawingStyle=LightToDark";
            seriesPlannedWork.LabelFormat = "#.#";
            seriesPlannedWork.Name = "Work";
            seriesPlannedWork.PaletteCustomColors = new System.Drawing.Color[0];
            seriesPlannedWork.ShadowColor = System.Drawing.Color.Gray;
            seriesPlannedWork.ShadowOffset = 1;
            seriesPlannedWork.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.Yes;
            seriesPlannedWork.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            seriesPlannedWork.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            seriesPlannedWork.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
            seriesPlannedWork.SmartLabels.Enabled = true;
            seriesPlannedWork.SmartLabels.MaxMovingDistance = 5;
            seriesPlannedWork.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            seriesActualWork.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            seriesActualWork.BorderWidth = 4;
            seriesActualWork.ChartType = "Line";
            seriesActualWork.CustomAttributes = "DrawingStyle=LightToDark";
            seriesActualWork.Name = "Actual Work";
            seriesActualWork.PaletteCustomColors = new System.Drawing.Color[0];
            seriesActualWork.ShadowOffset = 1;
            seriesActualWork.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            seriesActualWork.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            seriesActualWork.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
            seriesActualWork.SmartLabels.Enabled = true;
            seriesActualWork.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            chart1.Series.Add(seriesPlannedWork);
            chart1.Series.Add(seriesActualWork);
            chart1.Size = new System.Drawing.Size(367, 265);
            chart1.SuppressExceptions = true;
            chart1.TabIndex = 4;
            chart1.Text = "chart1";
            this.Controls.Add(chart1);
            this.Name = "ProjectWorkTimelineChart";
            this.Size = new System.Drawing.Size(367, 292);
            this.Controls.SetChildIndex(chart1, 0);
            ((System.ComponentModel.ISupportInitialize)(chart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Null until InitializeComponent runs, which is why the constructor calls that method
        /// first.
        /// </summary>
        private Dundas.Charting.WinControl.Chart chart1;
        #endregion ---------------------------------------------------------------------------
    }
}
