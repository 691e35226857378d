/*
 * Draws a Windows Forms chart of four project durations in days: planned, baseline, actual and
 * remaining. Reload clears the four named series and then either adds one point per source or, in
 * combined mode, sums all sources into a single point. Each project's figures come from its task
 * with original unique ID 0 when that task exists. Otherwise they are derived from the
 * outline-level-1 tasks and from calendar 1 working time between the earliest start and the latest
 * finish. Store and Restore place the base state between the type name and an end marker.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;



using Dundas.Charting.WinControl;
using MelnoTia.LiveProject;
using MelnoTia.LiveProject.Localization;
using Logging = ObraRo.Logging;

namespace DashBoard.Controls.Charts
{
    /// <summary>
    /// Relies on members inherited from the base chart control, such as sources, source,
    /// CombineValues, GetSourceTitle and UpdateZoom, which Reload and GetTitle read.
    /// </summary>
    public class ProjectDurationChart : DashBoard.Controls.Charts.BaseChartControl
    {
        private System.ComponentModel.IContainer components;
        private Dundas.Charting.WinControl.Chart chart1;

        /// <summary>
        /// Is overwritten for every source during Reload and is only read within that same
        /// iteration, so it carries no meaning between calls.
        /// </summary>
        private DMPTask overviewTask;

        /// <summary>
        /// The order matters: InitializeComponent must create chart1 before Initialize passes it to
        /// the base, and default settings are restored only after that.
        /// </summary>
        public ProjectDurationChart()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            Initialize();

            RestoreDefaultSettings(true);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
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
            chartArea1.AxisX.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisX.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.ScrollBar.Buttons = Dundas.Charting.WinControl.ScrollBarButtonStyle.SmallScroll;
            chartArea1.AxisY.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.MajorTickMark.LineWidth = 2;
            chartArea1.AxisY.Title = "Days";
            chartArea1.AxisY.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(204)))), ((int)(((byte)(179)))));
            chartArea1.Name = "Default";
            chartArea1.ShadowOffset = 1;
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.Docking = Dundas.Charting.WinControl.LegendDocking.Top;
            legend1.DockInsideChartArea = false;
            legend1.DockToChartArea = "Default";
            legend1.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            legend1.Name = "Default";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 27);
            this.chart1.Name = "chart1";
            this.chart1.Palette = Dundas.Charting.WinControl.ChartColorPalette.Excel;
            this.chart1.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.DarkSeaGreen,
        System.Drawing.Color.Gold,
        System.Drawing.Color.Green,
        System.Drawing.Color.Khaki};
            series1.BorderColor = System.Drawing.Color.DimGray;
            series1.CustomAttributes = "DrawingStyle=Emboss";
            series1.LabelFormat = ".#";
            series1.Name = "Planned";
            series1.PaletteCustomColors = new System.Drawing.Color[0];
            series1.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.Yes;
            series1.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series1.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series1.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.None;
            series1.SmartLabels.Enabled = true;
            series2.BorderColor = System.Drawing.Color.DimGray;
            series2.CustomAttributes = "DrawingStyle=Emboss";
            series2.LabelFormat = ".#";
            series2.Name = "Baseline";
            series2.PaletteCustomColors = new System.Drawing.Color[0];
            series2.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.Yes;
            series2.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series2.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series2.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.None;
            series2.SmartLabels.Enabled = true;
            series3.BorderColor = System.Drawing.Color.DimGray;
            series3.CustomAttributes = "DrawingStyle=Emboss";
            series3.LabelFormat = ".#";
            series3.Name = "Actual";
            series3.PaletteCustomColors = new System.Drawing.Color[0];
            series3.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.Yes;
            series3.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series3.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series3.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.None;
            series3.SmartLabels.Enabled = true;
            series4.BorderColor = System.Drawing.Color.DimGray;
            series4.CustomAttributes = "DrawingStyle=Emboss";
            series4.LabelFormat = ".#";
            series4.Name = "Remaining";
            series4.PaletteCustomColors = new System.Drawing.Color[0];
            series4.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.Yes;
            series4.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series4.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series4.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.None;
            series4.SmartLabels.Enabled = true;
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            this.chart1.Series.Add(series4);
            this.chart1.Size = new System.Drawing.Size(394, 236);
            this.chart1.SuppressExceptions = true;
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.MouseDoubleClick += new MouseEventHandler(this.chart1_MouseDoubleClick);

            // 
            // ProjectDurationChart
            // 
            this.Controls.Add(this.chart1);
            this.Name = "ProjectDurationChart";
            this.Size = new System.Drawing.Size(394, 263);
            this.Controls.SetChildIndex(this.chart1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Returns the static field list below, naming the four DMPTask durations that Reload
        /// reads.
        /// </summary>
        protected override string[] UsedTaskFields
        {
            get
            {
                return usedTaskFields;
            }
        }

        /// <summary>
        /// Turns on support for combining sources, calls ConfigureCombineValues with false, then
        /// registers chart1 with the base control.
        /// </summary>
        private void Initialize()
        {
            SupportCombineValues = true;
            ConfigureCombineValues(false);
            Initialize(chart1);
        }

        /// <summary>
        /// Keep these names in step with the properties that Reload reads from DMPTask.
        /// </summary>
        static string[] usedTaskFields = {
											 "TaskActualDuration",
											 "TaskBaselineDuration",
											 "TaskRemainingDuration",
											"TaskDuration"
										 };

        /// <summary>
        /// Rebuilds every point from scratch, so calling it repeatedly gives the same chart for the
        /// same sources.
        /// </summary>
        override protected void Reload(bool resetZoom)
        {
            try
            {
                // Stops before any series lookup while the control is disposed or the base
                // initialisation has not finished.
                if (IsDisposed || !InitializeCompleted)
                    return;

                // Clearing first keeps a reload from appending duplicate points to the series
                // names that InitializeComponent created.
                this.chart1.Series["Planned"].Points.Clear();
                this.chart1.Series["Baseline"].Points.Clear();
                this.chart1.Series["Actual"].Points.Clear();
                this.chart1.Series["Remaining"].Points.Clear();

                // With no source list the chart stays empty, but the zoom update, recalculation
                // and title event still run.
                if (sources != null)
                {
                    if (!CombineValues)
                    {
                        // Per-source mode gives each source its own category on the X axis, with
                        // one bar in each of the four series.
                        foreach (DashBoard.Controls.Dashboards.IProjectDashboardSource s in sources)
                        {
                            // A failing source is logged and the loop moves on, so one bad project
                            // does not blank the whole chart.
                            try
                            {
                                DataManagerProject DMP = s.DMP;
                                double plandur = 0.0;
                                double basedur = 0.0;
                                double actdur = 0.0;
                                double remdur = 0.0;

                                // The title is fetched before the validity check, so an invalid or
                                // disallowed source still gets a point with all four values at
                                // zero.
                                string ProjectName = GetSourceTitle(s);

                                if (DMP.IsValid && IsSourceAllowed(s))
                                {
                                    // When the task with original unique ID 0 exists, its four
                                    // durations are used directly in days and the fallback below
                                    // is skipped.
                                    overviewTask = DMP.GetTaskByOriginalUniqueID(0);
                                    if (overviewTask != null)
                                    {
                                        plandur = overviewTask.TaskDuration.TotalDays;
                                        basedur = overviewTask.TaskBaselineDuration.TotalDays;
                                        actdur = overviewTask.TaskActualDuration.TotalDays;
                                        remdur = overviewTask.TaskRemainingDuration.TotalDays;
                                    }
                                    else
                                    {
                                        // The fallback scans the task list and keeps the earliest
                                        // start, the latest finish and the extreme baseline dates
                                        // among top-level tasks.
                                        DMPDateTime ProjectStart = null;
                                        DMPDateTime ProjectFinish = null;
                                        DMPDateTime ProjectBaselineStart = null;
                                        DMPDateTime ProjectBaselineFinish = null;
                                        List<DMPTask> tasks = DMP.Tasks;
                                        if (tasks != null)
                                        {
                                            foreach (DMPTask task in tasks)
                                            {
                                                // Only outline level 1 is counted, so subtasks are
                                                // not added on top of their parents.
                                                if (task.TaskOutlineLevel == 1)
                                                {
                                                    // A null bound takes the first task's date; after
                                                    // that, CompareTo keeps the minimum start and the
                                                    // maximum finish.
                                                    if (ProjectStart == null || task.TaskStart.CompareTo(ProjectStart) < 0)
                                                        ProjectStart = task.TaskStart;
                                                    if (ProjectFinish == null || task.TaskFinish.CompareTo(ProjectFinish) > 0)
                                                        ProjectFinish = task.TaskFinish;
                                                    if (ProjectBaselineStart == null || task.TaskBaselineStart.CompareTo(ProjectBaselineStart) < 0)
                                                        ProjectBaselineStart = task.TaskBaselineStart;
                                                    if (ProjectBaselineFinish == null || task.TaskBaselineFinish.CompareTo(ProjectBaselineFinish) > 0)
                                                        ProjectBaselineFinish = task.TaskBaselineFinish;
                                                    // These sums feed only the percentage below; the
                                                    // later steps replace the summed planned, baseline
                                                    // and remaining values.
                                                    plandur = plandur + task.TaskDuration.TotalDays;
                                                    basedur = basedur + task.TaskBaselineDuration.TotalDays;
                                                    actdur = actdur + task.TaskActualDuration.TotalDays;
                                                    remdur = remdur + task.TaskRemainingDuration.TotalDays;
                                                }
                                            }
                                        }

                                        // Percent complete is summed actual divided by summed
                                        // planned; for example 20 of 80 days gives 25. The guard
                                        // leaves it at 0 when nothing is planned.
                                        double projectPC = 0;
                                        if (plandur > 0)
                                            projectPC = (actdur / plandur) * 100;

                                        // Planned becomes calendar 1 working time from the
                                        // earliest start to the latest finish. It stays 0 if
                                        // either date is missing or invalid, or if the calendar is
                                        // null.
                                        plandur = 0;
                                          DMPCalendar c = DMP.GetCalendar(1);
                                        if (ProjectStart != null && ProjectStart.isValid && ProjectFinish != null && ProjectFinish.isValid && c != null)
                                        plandur = DMP.GetCalendar(1).GetWork(ProjectStart, ProjectFinish).TotalDays;
                                        // The summed baseline is also discarded and rebuilt from
                                        // the baseline span in the same way.
                                        basedur = 0;
                                          if (ProjectBaselineStart != null && ProjectBaselineStart.isValid && ProjectBaselineFinish != null && ProjectBaselineFinish.isValid && c != null)
                                        basedur = DMP.GetCalendar(1).GetWork(ProjectBaselineStart, ProjectBaselineFinish).TotalDays;
                                        // Actual is the span scaled by the percentage and
                                        // remaining is the rest; a 40-day span at 25 percent gives
                                        // 10 actual and 30 remaining.
                                        actdur = plandur * (projectPC / 100);
                                        remdur = plandur - actdur;
                                    }
                            }

                                // AddXY returns the new point's index, which is used to set its
                                // tooltip. Tooltips print the raw double, while labels use the
                                // ".#" format.
                                int index = this.chart1.Series["Planned"].Points.AddXY(ProjectName, new object[] { plandur });
                                (this.chart1.Series["Planned"].Points[index]).ToolTip = "Current planned duration of the project is " + plandur.ToString() + " days.";

                                index = this.chart1.Series["Baseline"].Points.AddXY(ProjectName, new object[] { basedur });
                                (this.chart1.Series["Baseline"].Points[index]).ToolTip = "Baseline duration of the project is " + basedur.ToString() + " days.";

                                index = this.chart1.Series["Actual"].Points.AddXY(ProjectName, new object[] { actdur });
                                (this.chart1.Series["Actual"].Points[index]).ToolTip = "Actual completed duration of the project is " + actdur.ToString() + " days.";

                                index = this.chart1.Series["Remaining"].Points.AddXY(ProjectName, new object[] { remdur });
                                (this.chart1.Series["Remaining"].Points[index]).ToolTip = "Remaining duration of the project is " + remdur.ToString() + " days.";
                            }
                            catch (Exception ex)
                            {
                                Logging.Log(ex);
                            }
                        }

                    }
                    else
                    {
                      
                        // Combined mode adds every allowed source into one running total per
                        // series and plots a single category.
                        double plandur = 0;
                        double basedur = 0;
                        double actdur = 0;
                        double remdur = 0;
                        // An empty source list also gets the label "Multiple projects", along with
                        // four zero points.
                        string ProjectName = sources.Count == 1 ? GetSourceTitle(sources[0]) : "Multiple projects";
                        foreach (DashBoard.Controls.Dashboards.IProjectDashboardSource s in sources)
                        {
                            try
                            {
                                DataManagerProject DMP = s.DMP;

                                // Here an invalid or disallowed source adds nothing, rather than
                                // adding a zero point as in per-source mode.
                                if (DMP.IsValid && IsSourceAllowed(s))
                                {
                                    overviewTask = DMP.GetTaskByOriginalUniqueID(0);
                                    if (overviewTask != null)
                                    {
                                        plandur = plandur + overviewTask.TaskDuration.TotalDays;
                                        basedur = basedur + overviewTask.TaskBaselineDuration.TotalDays;
                                        actdur = actdur + overviewTask.TaskActualDuration.TotalDays;
                                        remdur = remdur + overviewTask.TaskRemainingDuration.TotalDays;
                                    }
                                    else
                                    {
                                        DMPDateTime ProjectStart = null;
                                        DMPDateTime ProjectFinish = null;
                                        DMPDateTime ProjectBaselineStart = null;
                                        DMPDateTime ProjectBaselineFinish = null;
                                        // These per-project sums exist only to compute this
                                        // project's percentage; baseline and remaining durations
                                        // are not summed in this branch.
                                        double projectPlan = 0;
                                        double projectActual = 0;
                                        List<DMPTask> tasks = DMP.Tasks;
                                        if (tasks != null)
                                        {
                                            foreach (DMPTask task in tasks)
                                            {
                                                if (task.TaskOutlineLevel == 1)
                                                {
                                                    if (ProjectStart == null || task.TaskStart.CompareTo(ProjectStart) < 0)
                                                        ProjectStart = task.TaskStart;
                                                    if (ProjectFinish == null || task.TaskFinish.CompareTo(ProjectFinish) > 0)
                                                        ProjectFinish = task.TaskFinish;
                                                    if (ProjectBaselineStart == null || task.TaskBaselineStart.CompareTo(ProjectBaselineStart) < 0)
                                                        ProjectBaselineStart = task.TaskBaselineStart;
                                                    if (ProjectBaselineFinish == null || task.TaskBaselineFinish.CompareTo(ProjectBaselineFinish) > 0)
                                                        ProjectBaselineFinish = task.TaskBaselineFinish;
                                                   projectPlan = projectPlan + task.TaskDuration.TotalDays;
                                                   projectActual = projectActual + task.TaskActualDuration.TotalDays;
                                                }
                                            }
                                        }

                                        double projectPC = 0;
                                        if (projectPlan > 0)
                                            projectPC = (projectActual / projectPlan) * 100;

                                        DMPCalendar c = DMP.GetCalendar(1);
                                        double projectDur = 0;
                                        if (ProjectStart != null && ProjectStart.isValid && ProjectFinish != null && ProjectFinish.isValid && c != null)
                                            projectDur = DMP.GetCalendar(1).GetWork(ProjectStart, ProjectFinish).TotalDays;
                                        // The project span is added even when it stayed 0 because
                                        // of missing dates or a missing calendar.
                                        plandur = plandur + projectDur;
                                        // Baseline time is added only when both baseline dates and
                                        // the calendar are usable.
                                        if (ProjectBaselineStart != null && ProjectBaselineStart.isValid && ProjectBaselineFinish != null && ProjectBaselineFinish.isValid && c != null)
                                            basedur = basedur + DMP.GetCalendar(1).GetWork(ProjectBaselineStart, ProjectBaselineFinish).TotalDays;
                                        // The same scaling as per-source mode applies per project
                                        // before adding: a span of 30 at 50 percent adds 15 to
                                        // actual and 15 to remaining.
                                        double projectActDur = projectDur * (projectPC / 100);
                                        actdur = actdur + projectActDur;
                                        remdur = remdur + (projectDur - projectActDur);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logging.Log(ex);
                            }
                        }
                        // The totals are plotted once, after the loop, so a source that threw
                        // part-way still leaves its earlier additions in the totals.
                        int index = this.chart1.Series["Planned"].Points.AddXY(ProjectName, new object[] { plandur });
                        (this.chart1.Series["Planned"].Points[index]).ToolTip = "Current planned duration of the project is " + plandur.ToString() + " days.";

                        index = this.chart1.Series["Baseline"].Points.AddXY(ProjectName, new object[] { basedur });
                        (this.chart1.Series["Baseline"].Points[index]).ToolTip = "Baseline duration of the project is " + basedur.ToString() + " days.";

                        index = this.chart1.Series["Actual"].Points.AddXY(ProjectName, new object[] { actdur });
                        (this.chart1.Series["Actual"].Points[index]).ToolTip = "Actual completed duration of the project is " + actdur.ToString() + " days.";

                        index = this.chart1.Series["Remaining"].Points.AddXY(ProjectName, new object[] { remdur });
                        (this.chart1.Series["Remaining"].Points[index]).ToolTip = "Remaining duration of the project is " + remdur.ToString() + " days.";
                    }
                    
                   
                }

                // Zoom, recalculation and repaint run after all points exist. The title event
                // follows because GetTitle depends on the sources.
                UpdateZoom(resetZoom);


                this.chart1.ChartAreas[0].ReCalc();
                this.chart1.Invalidate();
                SendTitleChangedEvent();
            }
            catch (System.Exception ex)
            {
                // Any error outside the per-source handlers, such as a missing series name, is
                // logged, and the chart is left as it stood.
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Names the source only when a source is set and either values are not combined or there
        /// is at most one source; otherwise it returns the plain title.
        /// </summary>
        public override string GetTitle()
        {
            if (source != null)
                if (!CombineValues || sources == null || sources.Count==1)
                    return "Duration - " + GetSourceTitle(source, false);
            return "Duration";
        }

        #region Form event handlers

        /// <summary>
        /// The left-button case has an empty body, and other buttons match no case, so a
        /// double-click currently changes nothing.
        /// </summary>
        private void chart1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:

                    break;
            }
        }


        /// <summary>
        /// Its only member, ENDLIST, has the value 1000 and marks the end of this control's entries
        /// in a stored list.
        /// </summary>
        private enum StoreEnumerations
        {
            ENDLIST = 1000
        } ;

        #endregion

        /// <summary>
        /// Adds no items of its own and returns whatever count the base reports.
        /// </summary>
        protected override int AddContextMenuItems()
        {
            return base.AddContextMenuItems();
        }

        /// <summary>
        /// Adds no behaviour before or after the base handler.
        /// </summary>
        protected override void ContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {

            base.ContextMenuOpening(sender, e);
        }

        /// <summary>
        /// Passes a fixed limit of 120 to the base overload.
        /// </summary>
        protected override void ConfigureMaxWidth()
        {
            base.ConfigureMaxWidth(120);
        }
        #region Store
        // The following section describes the store schema for storing and restoring this window.
        //
        // StoreEnumerations:
        //      Enumerations that represent the format of the store file.  The actual binary format
        //      for each enumeration is always:
        //      enumeration - (integer)
        //      Value       - ???
        //      The ENDLIST enumeration marks the end of the enumeration list.

        public override void Store(ArrayList AL)
        {
            // The layout is the type name, then the base entries, then ENDLIST; Restore must read
            // in exactly this order.
            AL.Add(this.GetType().ToString());
            base.Store(AL);
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Returns the given index unchanged when the entry there is not this type's name, so the
        /// caller can tell that nothing was consumed.
        /// </summary>
        public override int Restore(ArrayList AL, int index)
        {

            int I = index;
            if (AL[I++].ToString() != this.GetType().ToString())
                return index;
            // The base reads its own entries and returns the position just after them.
            I = base.Restore(AL, I);

            // Entries are skipped until ENDLIST, so the returned index points just past the
            // marker. For example, the list [name, base entries, 1000] ends right after 1000.
            int entry;
            do
            {
                entry = (int)AL[I++];
            } while ((StoreEnumerations)entry != StoreEnumerations.ENDLIST);
            return I;
        }
        #endregion Store
    }
}
