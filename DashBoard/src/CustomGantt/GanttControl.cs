using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard.CustomGantt
{
    /// <summary>
    /// The Gantt chart beside the task table: three timescale tiers over a bar pane whose rows
    /// line up with the table's rows. Everything it shows comes from its IGantt source; the
    /// timescale, zoom, layout and bar style dialogs write their choices back into the source.
    /// The same control prints itself onto a page (Print), which is how ProjectPrinter uses it.
    /// </summary>
    public class GanttControl : UserControl, IPrintable
    {
        #region Delegates
        public delegate void DataReadyEventHandler();
        public delegate void DataVisibleTasksChangedEventHandler();
        public delegate void DataTransactionsAddedEventHandler();
        public delegate void DrawLocationEventHandler(int verticalOffset);
        /// <summary>
        /// 1 timescale, 2 zoom, 3 layout, 4 bar styles.
        /// </summary>
        public delegate void DialogEventHandler(int dialog);
        #endregion

        #region Variables
        private IContainer components = null;
        private CalendarHeaderControl topTimeline;
        private CalendarHeaderControl middleTimeline;
        private CalendarHeaderControl bottomTimeline;
        private HScrollBar hScrollBar;

        private IGantt source;

        /// <summary>
        /// When false (printing), the visible dates are taken exactly as the source gives them:
        /// no rounding to dividers, no scaling to the width and no scroll bar.
        /// </summary>
        public bool AllowVisibleAreaAdjustment = true;

        /// <summary>
        /// When set, bar labels are drawn through it instead of straight onto the Graphics.
        /// </summary>
        public PrintTextOutputter TextOutputter;

        private DateTime startProjectDate = DateTime.Today;
        private DateTime endProjectDate = DateTime.Today.AddDays(1);
        private DateTime scrollRangeStart;
        private int verticalOffset = 0;
        private int taskHeight = 22;
        private bool dataLoaded = false;
        private bool topEnabled = true;
        private bool middleEnabled = true;
        private List<IGanttTask> tasks = new List<IGanttTask>();

        /// <summary>
        /// The bar extent of each task drawn in the last paint, and the colour its links take.
        /// Link lines are drawn between these.
        /// </summary>
        private Dictionary<IGanttTask, Rectangle> taskRectangles = new Dictionary<IGanttTask, Rectangle>();
        private Dictionary<IGanttTask, Color> taskColors = new Dictionary<IGanttTask, Color>();

        private const int MinimumTierHeight = 13;
        private const int BarContainerHeight = 22;
        private const int TextRowHeight = 15;
        private const int LinkGap = 5;
        #endregion

        #region Construction
        public GanttControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.topTimeline = new CalendarHeaderControl();
            this.middleTimeline = new CalendarHeaderControl();
            this.bottomTimeline = new CalendarHeaderControl();
            this.hScrollBar = new HScrollBar();
            this.SuspendLayout();

            this.topTimeline.FormatTier = GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT;
            this.topTimeline.Zoom = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
            this.topTimeline.BackColor = SystemColors.Control;
            this.topTimeline.Name = "TopTimeline";
            this.middleTimeline.FormatTier = GanttDateTimeFormatter.FORMAT_TIERS.MIDDLE_FORMAT;
            this.middleTimeline.Zoom = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
            this.middleTimeline.BackColor = SystemColors.Control;
            this.middleTimeline.Name = "MiddleTimeline";
            this.bottomTimeline.FormatTier = GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT;
            this.bottomTimeline.Zoom = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
            this.bottomTimeline.BackColor = SystemColors.Control;
            this.bottomTimeline.Name = "BottomTimeline";

            this.hScrollBar.Dock = DockStyle.Bottom;
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Scroll += new ScrollEventHandler(hScrollBar_Scroll);

            this.Controls.Add(this.topTimeline);
            this.Controls.Add(this.middleTimeline);
            this.Controls.Add(this.bottomTimeline);
            this.Controls.Add(this.hScrollBar);
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Name = "GanttControl";
            this.Size = new Size(400, 200);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetIGanttSource(null);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        public CalendarHeaderControl TopTimeline { get { return topTimeline; } }
        public CalendarHeaderControl MiddleTimeline { get { return middleTimeline; } }
        public CalendarHeaderControl BottomTimeline { get { return bottomTimeline; } }

        public DateTime StartVisibleDate { get { return bottomTimeline.StartVisibleDate; } }
        public DateTime EndVisibleDate { get { return bottomTimeline.EndVisibleDate; } }

        /// <summary>
        /// Height of the timescale above the bars. Beside a table it matches the table's column
        /// header, so the first bar row lines up with the first table row.
        /// </summary>
        public int HeaderHeight
        {
            get
            {
                if (source != null && source.AlignWithAdjacentTable())
                    return Math.Max(source.GetColumnHeaderHeight(), MinimumTierHeight);
                return EnabledTierCount * MinimumTierHeight;
            }
        }

        private int EnabledTierCount
        {
            get
            {
                int count = 1;
                if (source == null || source.GetTopCalendarHeaderEnabled()) count++;
                if (source == null || source.GetMiddleCalendarHeaderEnabled()) count++;
                return count;
            }
        }

        /// <summary>
        /// The bar pane, below the timescale and above the scroll bar.
        /// </summary>
        private Rectangle BarPane
        {
            get
            {
                int bottom = AllowVisibleAreaAdjustment ? Height - hScrollBar.Height : Height;
                return new Rectangle(0, HeaderHeight, Width, Math.Max(0, bottom - HeaderHeight));
            }
        }

        /// <summary>
        /// The time one pixel of the bar pane stands for.
        /// </summary>
        public TimeSpan GetTimePerPixel()
        {
            return TimeSpan.FromTicks((long)bottomTimeline.GetScale());
        }

        /// <summary>
        /// The x position of a date in the bar pane (and in the timescale above it).
        /// </summary>
        public float ConvertDateToPixel(DateTime date)
        {
            return (float)bottomTimeline.ConvertDateToPixelD(date);
        }

        #endregion

        #region Source and its events
        /// <summary>
        /// Attaches the control to its source (null detaches). The source raises the events
        /// that make the chart reload, follow the table's scrolling and open the dialogs.
        /// </summary>
        public void SetIGanttSource(IGantt newSource)
        {
            if (source != null)
            {
                source.UnsubscribeFromDataReadyEvent(OnDataReady);
                source.UnsubscribeFromVisibleTasksChangedEvent(OnVisibleTasksChanged);
                source.UnsubscribeFromTransactionsAddedEvent(OnTransactionsAdded);
                source.UnsubscribeFromSetDrawLocationEvent(OnSetDrawLocation);
                source.UnsubscribeToDialogEvents(ShowGanttDialog);
            }
            source = newSource;
            if (source != null)
            {
                source.SubscribeToDataReadyEvent(OnDataReady);
                source.SubscribeToVisibleTasksChangedEvent(OnVisibleTasksChanged);
                source.SubscribeToTransactionsAddedEvent(OnTransactionsAdded);
                source.SubscribeToSetDrawLocationEvent(OnSetDrawLocation);
                source.SubscribeToDialogEvents(ShowGanttDialog);
            }
        }

        /// <summary>
        /// Full reload: tasks, row height, project dates and the timescale. Calls from other
        /// threads are queued onto the UI thread.
        /// </summary>
        public void OnDataReady()
        {
            if (this.IsDisposed || source == null)
                return;
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnDataReady));
                return;
            }
            try
            {
                LoadTasks();
                startProjectDate = source.GetProjectStartDate();
                endProjectDate = source.GetProjectEndDate();
                // An empty or reversed project still gets a one day range, so the scale is never
                // zero.
                if (endProjectDate <= startProjectDate)
                    endProjectDate = startProjectDate.AddDays(1);

                // The tiers need room for their labels; a shorter table header is raised.
                if (source.AlignWithAdjacentTable() && AllowVisibleAreaAdjustment)
                {
                    int needed = EnabledTierCount * MinimumTierHeight;
                    if (source.GetColumnHeaderHeight() < needed)
                        source.SetColumnHeaderHeight(needed);
                }
                LayoutTimelines();

                if (!AllowVisibleAreaAdjustment)
                {
                    ApplyTimescale(source.GetVisibleStartDate(), source.GetVisibleEndDate(), false);
                }
                else
                {
                    GanttInterfaceHelperClass.ZOOMSELECTION selection = source.GetZoomSelection();
                    DateTime start = source.GetVisibleStartDate();
                    // A chart not yet scrolled starts one bottom divider before the project.
                    if (start == startProjectDate)
                        start = GanttInterfaceHelperClass.AddToPeriod(source.GetBottomCalendarHeaderUnits(), start, -Math.Max(1, source.GetBottomCalendarHeaderUnitCount()));
                    if (selection == GanttInterfaceHelperClass.ZOOMSELECTION.SETBYPARENT)
                        ApplyTimescale(start, start.AddDays(1), true);
                    else
                        ApplyZoom(selection, source.GetZoom(), source.GetZoomUnits());
                }
                dataLoaded = true;
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            Invalidate();
        }

        public void OnVisibleTasksChanged()
        {
            if (this.IsDisposed || source == null)
                return;
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnVisibleTasksChanged));
                return;
            }
            LoadTasks();
            Invalidate();
        }

        public void OnTransactionsAdded()
        {
            OnVisibleTasksChanged();
        }

        /// <summary>
        /// The table's vertical scroll offset in pixels; the bar rows move with it.
        /// </summary>
        public void OnSetDrawLocation(int verticalOffset)
        {
            this.verticalOffset = verticalOffset;
            if (!this.IsDisposed)
                Invalidate();
        }

        private void LoadTasks()
        {
            tasks = source.GetVisibleTaskList() ?? new List<IGanttTask>();
            taskHeight = source.GetTaskHeight();
            if (taskHeight <= 0)
                taskHeight = BarContainerHeight;
        }
        #endregion

        #region Timescale
        /// <summary>
        /// Places the enabled tiers over the header height, sharing it evenly; the bottom tier
        /// takes what is left over.
        /// </summary>
        private void LayoutTimelines()
        {
            topEnabled = source == null || source.GetTopCalendarHeaderEnabled();
            middleEnabled = source == null || source.GetMiddleCalendarHeaderEnabled();
            int headerHeight = HeaderHeight;
            int tierHeight = headerHeight / EnabledTierCount;
            int y = 0;
            topTimeline.Visible = topEnabled;
            middleTimeline.Visible = middleEnabled;
            if (topEnabled)
            {
                topTimeline.SetBounds(0, y, Width, tierHeight);
                y += tierHeight;
            }
            if (middleEnabled)
            {
                middleTimeline.SetBounds(0, y, Width, tierHeight);
                y += tierHeight;
            }
            bottomTimeline.SetBounds(0, y, Width, headerHeight - y);
            hScrollBar.Visible = AllowVisibleAreaAdjustment;
        }

        /// <summary>
        /// Lays the three tiers out from the source's timescale settings. With scaleEnd the end
        /// date follows from the width, each bottom divider getting the width of its label;
        /// otherwise the range is shown exactly as given.
        /// </summary>
        private void ApplyTimescale(DateTime start, DateTime end, bool scaleEnd)
        {
            CalendarHeaderControl[] tiers = { topTimeline, middleTimeline, bottomTimeline };
            foreach (CalendarHeaderControl tier in tiers)
                tier.SetBaseParameters(startProjectDate, startProjectDate, endProjectDate);

            bottomTimeline.Formatter = source.GetBottomCalendarHeaderFormatting();
            bottomTimeline.Alignment = source.GetBottomCalendarHeaderAlignment();
            bottomTimeline.ShowTickLines = source.GetBottomCalendarHeaderTickLines();
            middleTimeline.Formatter = source.GetMiddleCalendarHeaderFormatting();
            middleTimeline.Alignment = source.GetMiddleCalendarHeaderAlignment();
            middleTimeline.ShowTickLines = source.GetMiddleCalendarHeaderTickLines();
            topTimeline.Formatter = source.GetTopCalendarHeaderFormatting();
            topTimeline.Alignment = source.GetTopCalendarHeaderAlignment();
            topTimeline.ShowTickLines = source.GetTopCalendarHeaderTickLines();

            bool adjust = AllowVisibleAreaAdjustment;
            bottomTimeline.Initialize(start, end, source.GetBottomCalendarHeaderUnits(), Math.Max(1, source.GetBottomCalendarHeaderUnitCount()),
                adjust, adjust && scaleEnd, false, false, false, false);
            start = bottomTimeline.StartVisibleDate;
            end = bottomTimeline.EndVisibleDate;
            middleTimeline.Initialize(start, end, source.GetMiddleCalendarHeaderUnits(), Math.Max(1, source.GetMiddleCalendarHeaderUnitCount()),
                false, false, false, false, false, false);
            topTimeline.Initialize(start, end, source.GetTopCalendarHeaderUnits(), Math.Max(1, source.GetTopCalendarHeaderUnitCount()),
                false, false, false, false, false, false);
            VisibleRangeChanged();
        }

        /// <summary>
        /// Frames the range the zoom asks for (the project, the selected tasks, or a number of
        /// units from the current start), lets the bottom tier pick the units that fit, and
        /// stores the resulting timescale in the source.
        /// </summary>
        private void ApplyZoom(GanttInterfaceHelperClass.ZOOMSELECTION selection, GanttInterfaceHelperClass.ZOOMUNIT zoom, int zoomUnits)
        {
            DateTime start = source.GetVisibleStartDate();
            DateTime end = GanttInterfaceHelperClass.AddToPeriod(zoom, start, Math.Max(1, zoomUnits));
            switch (selection)
            {
                case GanttInterfaceHelperClass.ZOOMSELECTION.ENTIREPROJECT:
                    start = startProjectDate - ProjectBuffer();
                    end = endProjectDate + ProjectBuffer();
                    break;
                case GanttInterfaceHelperClass.ZOOMSELECTION.SELECTEDTASK:
                    GanttInterfaceHelperClass.StartStopDate span = source.GetSelectedTaskTimeSpan();
                    if (span.isValid)
                    {
                        TimeSpan buffer = TimeSpan.FromTicks(Math.Max(TimeSpan.FromHours(1).Ticks, (span.StopDate - span.StartDate).Ticks / 10));
                        start = span.StartDate - buffer;
                        end = span.StopDate + buffer;
                    }
                    break;
            }
            if (end <= start)
                end = start.AddDays(1);

            foreach (CalendarHeaderControl tier in new CalendarHeaderControl[] { topTimeline, middleTimeline, bottomTimeline })
                tier.SetBaseParameters(startProjectDate, startProjectDate, endProjectDate);
            bottomTimeline.Initialize(start, end, GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, 1, true, false, true, true, false, true);
            GanttInterfaceHelperClass.ZOOMUNIT bottomUnits = bottomTimeline.Zoom;
            int bottomCount = Math.Max(1, bottomTimeline.UnitsPerDivider);
            GanttInterfaceHelperClass.ZOOMUNIT middleUnits, topUnits;
            GanttDateTimeFormatter.FormatInfo bottomFormat, middleFormat, topFormat;
            GetTiersForBottomUnits(ref bottomUnits, out middleUnits, out topUnits, out bottomFormat, out middleFormat, out topFormat);
            StoreTimescale(bottomUnits, bottomCount, bottomFormat, middleUnits, 1, middleFormat, topUnits, 1, topFormat);
            ApplyTimescale(start, end, false);
        }

        /// <summary>
        /// The space shown before and after the project: the source's hint, a percentage of the
        /// project length.
        /// </summary>
        private TimeSpan ProjectBuffer()
        {
            double hint = source.GetBufferTimeSpanHint(bottomTimeline.Zoom);
            return TimeSpan.FromTicks((long)((endProjectDate - startProjectDate).Ticks * hint / 100.0));
        }

        /// <summary>
        /// The middle and top tiers and the formats that go with a bottom tier unit. Half years
        /// and years repeat their unit on every tier and differ only in format.
        /// </summary>
        private static void GetTiersForBottomUnits(ref GanttInterfaceHelperClass.ZOOMUNIT bottomUnits,
            out GanttInterfaceHelperClass.ZOOMUNIT middleUnits, out GanttInterfaceHelperClass.ZOOMUNIT topUnits,
            out GanttDateTimeFormatter.FormatInfo bottomFormat, out GanttDateTimeFormatter.FormatInfo middleFormat, out GanttDateTimeFormatter.FormatInfo topFormat)
        {
            switch (bottomUnits)
            {
                case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:
                    middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.HOUR;
                    topUnits = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:
                    middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
                    topUnits = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.DAY:
                    middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
                    topUnits = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:
                case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:
                    middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
                    topUnits = GanttInterfaceHelperClass.ZOOMUNIT.QUARTER;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:
                    middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.QUARTER;
                    topUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:
                    middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR;
                    topUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:
                    middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR;
                    topUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                    bottomFormat = GanttDateTimeFormatter.GetFormatInfo("H1 '02, H2 '02, ...", bottomUnits);
                    middleFormat = GanttDateTimeFormatter.GetFormatInfo("H1, H2, H3, ... (From Start)", middleUnits);
                    topFormat = GanttDateTimeFormatter.GetFormatInfo("2002, 2003, ...", topUnits);
                    return;
                default:
                    bottomUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                    middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                    topUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                    bottomFormat = GanttDateTimeFormatter.GetFormatInfo("2002, 2003, ...", bottomUnits);
                    middleFormat = GanttDateTimeFormatter.GetFormatInfo("Y1, Y2, Y3, ... (From Start)", middleUnits);
                    topFormat = GanttDateTimeFormatter.GetFormatInfo("'02, '03, ...", topUnits);
                    return;
            }
            bottomFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(bottomUnits, GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT);
            middleFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(middleUnits, GanttDateTimeFormatter.FORMAT_TIERS.MIDDLE_FORMAT);
            topFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(topUnits, GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT);
        }

        private void StoreTimescale(GanttInterfaceHelperClass.ZOOMUNIT bottomUnits, int bottomCount, GanttDateTimeFormatter.FormatInfo bottomFormat,
            GanttInterfaceHelperClass.ZOOMUNIT middleUnits, int middleCount, GanttDateTimeFormatter.FormatInfo middleFormat,
            GanttInterfaceHelperClass.ZOOMUNIT topUnits, int topCount, GanttDateTimeFormatter.FormatInfo topFormat)
        {
            source.SetBottomCalendarHeaderUnits(bottomUnits);
            source.SetBottomCalendarHeaderUnitCount(bottomCount);
            source.SetBottomCalendarHeaderFormatting(bottomFormat);
            source.SetMiddleCalendarHeaderUnits(middleUnits);
            source.SetMiddleCalendarHeaderUnitCount(middleCount);
            source.SetMiddleCalendarHeaderFormatting(middleFormat);
            source.SetTopCalendarHeaderUnits(topUnits);
            source.SetTopCalendarHeaderUnitCount(topCount);
            source.SetTopCalendarHeaderFormatting(topFormat);
        }

        /// <summary>
        /// A new timescale chosen from the menus: the bottom tier takes the unit, the tiers above
        /// it the next coarser units, and the scale follows the tiers again.
        /// </summary>
        public void SetTimescale(GanttInterfaceHelperClass.ZOOMUNIT bottomUnits)
        {
            if (source == null)
                return;
            GanttInterfaceHelperClass.ZOOMUNIT middleUnits, topUnits;
            GanttDateTimeFormatter.FormatInfo bottomFormat, middleFormat, topFormat;
            GetTiersForBottomUnits(ref bottomUnits, out middleUnits, out topUnits, out bottomFormat, out middleFormat, out topFormat);
            StoreTimescale(bottomUnits, 1, bottomFormat, middleUnits, 1, middleFormat, topUnits, 1, topFormat);
            TimescaleChanged();
        }

        public void ZoomIn()
        {
            Zoom(true);
        }

        public void ZoomOut()
        {
            Zoom(false);
        }

        /// <summary>
        /// One step finer or coarser on all three tiers. The helper returns false when there
        /// is no further step, and nothing changes then.
        /// </summary>
        private void Zoom(bool zoomIn)
        {
            if (source == null)
                return;
            GanttInterfaceHelperClass.ZOOMUNIT bottomUnits = bottomTimeline.Zoom;
            int bottomCount = bottomTimeline.UnitsPerDivider;
            GanttInterfaceHelperClass.ZOOMUNIT middleUnits = middleTimeline.Zoom;
            int middleCount = middleTimeline.UnitsPerDivider;
            GanttInterfaceHelperClass.ZOOMUNIT topUnits = topTimeline.Zoom;
            int topCount = topTimeline.UnitsPerDivider;
            bool changed = zoomIn
                ? GanttInterfaceHelperClass.ZoomIn(ref bottomUnits, ref bottomCount, ref middleUnits, ref middleCount, ref topUnits, ref topCount)
                : GanttInterfaceHelperClass.ZoomOut(ref bottomUnits, ref bottomCount, ref middleUnits, ref middleCount, ref topUnits, ref topCount);
            if (!changed)
                return;
            StoreTimescale(bottomUnits, bottomCount, GanttDateTimeFormatter.GetDefaultZoomFormat(bottomUnits, GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT),
                middleUnits, middleCount, GanttDateTimeFormatter.GetDefaultZoomFormat(middleUnits, GanttDateTimeFormatter.FORMAT_TIERS.MIDDLE_FORMAT),
                topUnits, topCount, GanttDateTimeFormatter.GetDefaultZoomFormat(topUnits, GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT));
            TimescaleChanged();
        }

        /// <summary>
        /// The tiers now decide the scale; the view keeps its start date.
        /// </summary>
        private void TimescaleChanged()
        {
            source.SetZoomSelection(GanttInterfaceHelperClass.ZOOMSELECTION.SETBYPARENT);
            if (dataLoaded)
                source.SetVisibleStartDate(StartVisibleDate);
            OnDataReady();
        }

        /// <summary>
        /// After any change of the visible range: the source learns it, and the scroll bar is
        /// set over the project plus its buffer.
        /// </summary>
        private void VisibleRangeChanged()
        {
            if (!AllowVisibleAreaAdjustment || source == null)
                return;
            source.SetVisibleStartDate(StartVisibleDate);
            source.SetVisibleEndDate(EndVisibleDate);
            UpdateScrollBar();
        }

        private void UpdateScrollBar()
        {
            double ticksPerPixel = bottomTimeline.GetScale();
            if (ticksPerPixel <= 0)
                return;
            TimeSpan buffer = ProjectBuffer();
            scrollRangeStart = startProjectDate - buffer;
            if (StartVisibleDate < scrollRangeStart)
                scrollRangeStart = StartVisibleDate;
            DateTime rangeEnd = endProjectDate + buffer;
            if (EndVisibleDate > rangeEnd)
                rangeEnd = EndVisibleDate;
            int visible = Math.Max(1, (int)((EndVisibleDate - StartVisibleDate).Ticks / ticksPerPixel));
            int total = Math.Max(visible, (int)((rangeEnd - scrollRangeStart).Ticks / ticksPerPixel));
            hScrollBar.Minimum = 0;
            hScrollBar.Maximum = total;
            hScrollBar.LargeChange = visible;
            hScrollBar.SmallChange = Math.Max(1, (int)bottomTimeline.BlockWidth[0]);
            hScrollBar.Value = Math.Max(0, Math.Min(total - visible + 1, (int)((StartVisibleDate - scrollRangeStart).Ticks / ticksPerPixel)));
        }

        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue == e.OldValue || !dataLoaded)
                return;
            ScrollTo(scrollRangeStart.AddTicks((long)(e.NewValue * bottomTimeline.GetScale())));
        }

        /// <summary>
        /// Moves the visible range to start at the date, keeping its length.
        /// </summary>
        private void ScrollTo(DateTime start)
        {
            bottomTimeline.DoScroll(start);
            middleTimeline.DoScroll(bottomTimeline.StartVisibleDate);
            topTimeline.DoScroll(bottomTimeline.StartVisibleDate);
            if (AllowVisibleAreaAdjustment && source != null)
            {
                source.SetVisibleStartDate(StartVisibleDate);
                source.SetVisibleEndDate(EndVisibleDate);
            }
            Invalidate(true);
        }

        /// <summary>
        /// Scrolls so the date shows one bottom divider from the left edge. DateTime.MinValue
        /// means no date and is ignored.
        /// </summary>
        public void GotoDate(DateTime date)
        {
            if (!dataLoaded || !DMPDateTime.IsValid(date))
                return;
            DateTime start = GanttInterfaceHelperClass.AddToPeriod(bottomTimeline.Zoom, date, -bottomTimeline.UnitsPerDivider);
            // Days and longer units start at midnight, so the dividers keep their places.
            if (bottomTimeline.Zoom <= GanttInterfaceHelperClass.ZOOMUNIT.DAY)
                start = start.Date;
            ScrollTo(start);
            UpdateScrollBar();
        }

        /// <summary>
        /// Scrolls to the start of the task's bar.
        /// </summary>
        public void GotoTask(IGanttTask task)
        {
            if (task != null)
                GotoDate(task.GetStartDate());
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (source == null)
                return;
            LayoutTimelines();
            if (dataLoaded && AllowVisibleAreaAdjustment)
            {
                // The scale stays; dividers are added or removed to fill the new width.
                bottomTimeline.ResizeHeader();
                middleTimeline.Initialize(StartVisibleDate, EndVisibleDate, middleTimeline.Zoom, middleTimeline.UnitsPerDivider, false, false, false, false, false, false);
                topTimeline.Initialize(StartVisibleDate, EndVisibleDate, topTimeline.Zoom, topTimeline.UnitsPerDivider, false, false, false, false, false, false);
                VisibleRangeChanged();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (source != null)
                source.MouseWheelEvent(e);
        }
        #endregion

        #region Dialogs
        private delegate void ShowGanttDialogDeleg(int dialog);

        /// <summary>
        /// Opens a settings dialog: 1 timescale, 2 zoom, 3 layout, 4 bar styles. Choices made
        /// with OK go into the source and the chart reloads.
        /// </summary>
        public void ShowGanttDialog(int dialog)
        {
            if (source == null)
                return;
            if (this.InvokeRequired)
            {
                BeginInvoke(new ShowGanttDialogDeleg(ShowGanttDialog), new object[] { dialog });
                return;
            }
            switch (dialog)
            {
                case 1:
                    ShowTimescaleDialog();
                    break;
                case 2:
                    ShowZoomDialog();
                    break;
                case 3:
                    ShowLayoutDialog();
                    break;
                case 4:
                    ShowBarStylesDialog();
                    break;
            }
        }

        private void ShowTimescaleDialog()
        {
            using (GanttTimescaleDialog dialog = new GanttTimescaleDialog())
            {
                dialog.TopTierUnits = source.GetTopCalendarHeaderUnits();
                dialog.TopTierCount = source.GetTopCalendarHeaderUnitCount();
                dialog.TopTierTickLines = source.GetTopCalendarHeaderTickLines();
                dialog.TopTierAlignment = source.GetTopCalendarHeaderAlignment();
                dialog.TopTierFormatting = source.GetTopCalendarHeaderFormatting();
                dialog.MiddleTierUnits = source.GetMiddleCalendarHeaderUnits();
                dialog.MiddleTierCount = source.GetMiddleCalendarHeaderUnitCount();
                dialog.MiddleTierTickLines = source.GetMiddleCalendarHeaderTickLines();
                dialog.MiddleTierAlignment = source.GetMiddleCalendarHeaderAlignment();
                dialog.MiddleTierFormatting = source.GetMiddleCalendarHeaderFormatting();
                dialog.BottomTierUnits = source.GetBottomCalendarHeaderUnits();
                dialog.BottomTierCount = source.GetBottomCalendarHeaderUnitCount();
                dialog.BottomTierTickLines = source.GetBottomCalendarHeaderTickLines();
                dialog.BottomTierAlignment = source.GetBottomCalendarHeaderAlignment();
                dialog.BottomTierFormatting = source.GetBottomCalendarHeaderFormatting();
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // Units go in before formatting, which the source reads against them.
                source.SetTopCalendarHeaderUnits(dialog.TopTierUnits);
                source.SetTopCalendarHeaderUnitCount(dialog.TopTierCount);
                source.SetTopCalendarHeaderTickLines(dialog.TopTierTickLines);
                source.SetTopCalendarHeaderAlignment(dialog.TopTierAlignment);
                source.SetTopCalendarHeaderFormatting(dialog.TopTierFormatting);
                source.SetMiddleCalendarHeaderUnits(dialog.MiddleTierUnits);
                source.SetMiddleCalendarHeaderUnitCount(dialog.MiddleTierCount);
                source.SetMiddleCalendarHeaderTickLines(dialog.MiddleTierTickLines);
                source.SetMiddleCalendarHeaderAlignment(dialog.MiddleTierAlignment);
                source.SetMiddleCalendarHeaderFormatting(dialog.MiddleTierFormatting);
                source.SetBottomCalendarHeaderUnits(dialog.BottomTierUnits);
                source.SetBottomCalendarHeaderUnitCount(dialog.BottomTierCount);
                source.SetBottomCalendarHeaderTickLines(dialog.BottomTierTickLines);
                source.SetBottomCalendarHeaderAlignment(dialog.BottomTierAlignment);
                source.SetBottomCalendarHeaderFormatting(dialog.BottomTierFormatting);
                TimescaleChanged();
            }
        }

        private void ShowZoomDialog()
        {
            GanttInterfaceHelperClass.ZOOMSELECTION selection = source.GetZoomSelection();
            GanttInterfaceHelperClass.ZOOMUNIT zoom = source.GetZoom();
            int zoomUnits = source.GetZoomUnits();
            // A timescale set by the tiers is offered as the span it shows now.
            if (selection == GanttInterfaceHelperClass.ZOOMSELECTION.SETBYPARENT)
            {
                selection = GanttInterfaceHelperClass.ZOOMSELECTION.REGULARZOOM;
                zoom = bottomTimeline.Zoom;
                zoomUnits = Math.Max(1, Math.Min(9999, bottomTimeline.GetTotalDividers() * bottomTimeline.UnitsPerDivider));
            }
            using (GanttZoomDialog dialog = new GanttZoomDialog(selection, zoom, zoomUnits))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // One minute would leave the bottom tier nothing finer to divide into.
                int units = (dialog.Zoom == GanttInterfaceHelperClass.ZOOMUNIT.MINUTE && dialog.ZoomUnits == 1) ? 2 : dialog.ZoomUnits;
                source.SetZoomSelection(dialog.ZoomSelection);
                source.SetZoom(dialog.Zoom);
                source.SetZoomUnits(units);
                if (dataLoaded)
                    source.SetVisibleStartDate(StartVisibleDate);
                OnDataReady();
            }
        }

        private void ShowLayoutDialog()
        {
            using (GanttLayoutDialog dialog = new GanttLayoutDialog())
            {
                dialog.LinkStyle = source.GetLinkStyle();
                // Always-rollup first: turning it off clears the hide-rollup box.
                dialog.AlwaysRollUp = source.GetAlwaysRollUp();
                dialog.HideRollupBarsWhenSummaryExpanded = source.GetHideRollupBarsWhenSummaryExpanded();
                dialog.RoundBarsToWholeDays = source.GetRoundBarsToWholeDays();
                dialog.ShowBarSplits = source.GetShowTaskSplits();
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                source.SetLinkStyle(dialog.LinkStyle);
                source.SetAlwaysRollUp(dialog.AlwaysRollUp);
                source.SetHideRollupBarsWhenSummaryExpanded(dialog.HideRollupBarsWhenSummaryExpanded);
                source.SetRoundBarsToWholeDays(dialog.RoundBarsToWholeDays);
                source.SetShowTaskSplits(dialog.ShowBarSplits);
                Invalidate();
            }
        }

        private void ShowBarStylesDialog()
        {
            using (GanttBarStylesDialog dialog = new GanttBarStylesDialog(source))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                source.SetBarStyles(dialog.BarStyles);
                // Row heights depend on the styles, so the owner reloads and the chart with it.
                source.TaskStylesChanged();
                OnDataReady();
            }
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle pane = BarPane;
            Region oldClip = e.Graphics.Clip;
            e.Graphics.SetClip(pane, CombineMode.Intersect);
            DrawBars(e.Graphics, pane);
            e.Graphics.SetClip(oldClip, CombineMode.Replace);
        }

        /// <summary>
        /// Draws the chart onto a page at Location and Size: the visible tiers, then the bars.
        /// </summary>
        public void Print(Graphics g)
        {
            Region oldClip = g.Clip;
            g.TranslateTransform(Location.X, Location.Y);
            g.SetClip(new Rectangle(0, 0, Width, Height), CombineMode.Intersect);
            g.FillRectangle(Brushes.White, 0, 0, Width, Height);
            if (topEnabled)
                topTimeline.Print(g);
            if (middleEnabled)
                middleTimeline.Print(g);
            bottomTimeline.Print(g);
            Rectangle pane = new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight));
            g.SetClip(pane, CombineMode.Intersect);
            DrawBars(g, pane);
            g.TranslateTransform(-Location.X, -Location.Y);
            g.SetClip(oldClip, CombineMode.Replace);
        }

        /// <summary>
        /// The bar pane: non-working days, the today line, a row per visible task with its bars
        /// and labels, then the link lines between them.
        /// </summary>
        private void DrawBars(Graphics g, Rectangle pane)
        {
            g.FillRectangle(Brushes.White, pane);
            taskRectangles.Clear();
            taskColors.Clear();
            if (source == null || !dataLoaded || bottomTimeline.GetScale() <= 0)
                return;

            DrawNonWorkingTime(g, pane);

            List<GanttBarStyleItem> styles = source.UseProjectGanttBarStyles ? source.GetProjectBarStyles() : source.GetBarStyles();
            if (styles == null)
                styles = new List<GanttBarStyleItem>();
            bool roundToWholeDays = source.GetRoundBarsToWholeDays();
            bool showSplits = source.GetShowTaskSplits();
            bool alwaysRollUp = source.GetAlwaysRollUp();
            bool hideRollup = source.GetHideRollupBarsWhenSummaryExpanded();

            for (int row = 0; row < tasks.Count; row++)
            {
                IGanttTask task = tasks[row];
                if (task == null || task.IsHidden() || task.isForcedHidden())
                    continue;
                int rowTop = pane.Top + row * taskHeight - verticalOffset;
                // Rows off the pane are still measured for their links, but draw no labels.
                bool onPane = rowTop < pane.Bottom && rowTop + taskHeight > pane.Top;
                for (int index = 0; index < styles.Count; index++)
                {
                    GanttBarStyleItem style = source.GetBarStyleException(task, index) ?? styles[index];
                    GanttBarStyleItem.DrawTaskArgs args = new GanttBarStyleItem.DrawTaskArgs();
                    args.g = g;
                    args.convertDateToPixel = ConvertDateToPixel;
                    args.roundToWholeDays = roundToWholeDays;
                    args.showBarSplits = showSplits;
                    args.showRolledUp = !(hideRollup && task.IsTaskSummary() && source.isExpanded(task));
                    args.showRolledUpAlways = alwaysRollUp;
                    args.height = BarContainerHeight;
                    args.y = rowTop + source.GetGanttRowOffset(style.Row) + (source.GetGanttTopTextUsed(style.Row) ? TextRowHeight : 0);
                    args.drawTexts = onPane;
                    args.textFont = this.Font;
                    args.textBrush = Brushes.Black;
                    args.textOutputter = TextOutputter;
                    args.relationColor = Color.Empty;
                    Rectangle r = style.DrawTask(args, task);
                    if (!r.IsEmpty && !taskRectangles.ContainsKey(task))
                    {
                        taskRectangles[task] = r;
                        taskColors[task] = args.relationColor.IsEmpty ? Color.Blue : args.relationColor;
                    }
                }
            }

            DrawLinks(g);
            DrawTodayLine(g, pane);
        }

        /// <summary>
        /// Shades the days the calendar does not work, when a day is at least two pixels wide:
        /// non-working weekdays and non-working exceptions (a holiday, say).
        /// </summary>
        private void DrawNonWorkingTime(Graphics g, Rectangle pane)
        {
            List<DayOfWeek> nonWorkDays = source.GetNonWorkDays() ?? new List<DayOfWeek>();
            if (TimeSpan.FromDays(1).Ticks / bottomTimeline.GetScale() < 2)
                return;
            List<GanttInterfaceHelperClass.StartStopDate> exceptions = source.GetNonWorkDayExceptions() ?? new List<GanttInterfaceHelperClass.StartStopDate>();
            using (Brush brush = new SolidBrush(Color.FromArgb(235, 235, 235)))
            {
                for (DateTime day = StartVisibleDate.Date; day < EndVisibleDate; day = day.AddDays(1))
                {
                    if (!nonWorkDays.Contains(day.DayOfWeek) && !exceptions.Exists(x => day >= x.StartDate.Date && day <= x.StopDate.Date))
                        continue;
                    float x1 = ConvertDateToPixel(day);
                    float x2 = ConvertDateToPixel(day.AddDays(1));
                    g.FillRectangle(brush, x1, pane.Top, x2 - x1, pane.Height);
                }
            }
        }

        private void DrawTodayLine(Graphics g, Rectangle pane)
        {
            DateTime now = DateTime.Now;
            if (now < StartVisibleDate || now > EndVisibleDate)
                return;
            float x = ConvertDateToPixel(now);
            using (Pen pen = new Pen(Color.Red))
            {
                pen.DashStyle = DashStyle.Dash;
                g.DrawLine(pen, x, pane.Top, x, pane.Bottom);
            }
        }

        /// <summary>
        /// Draws a line from each drawn predecessor to its successor, in the predecessor bar's
        /// colour. END_TOP runs from the predecessor across to above the successor and down onto
        /// it; END_START (and every link END_TOP cannot reach) goes into the successor from the
        /// side. Start-start, finish-finish and start-finish links use the matching bar ends.
        /// </summary>
        private void DrawLinks(Graphics g)
        {
            GanttInterfaceHelperClass.LinkStyle linkStyle = source.GetLinkStyle();
            if (linkStyle == GanttInterfaceHelperClass.LinkStyle.NONE)
                return;
            foreach (KeyValuePair<IGanttTask, Rectangle> successor in taskRectangles)
            {
                List<GanttInterfaceHelperClass.RelationShip> predecessors = successor.Key.GetTaskPredecessors();
                if (predecessors == null)
                    continue;
                foreach (GanttInterfaceHelperClass.RelationShip relation in predecessors)
                {
                    Rectangle pred;
                    if (relation.Predecessor == null || !taskRectangles.TryGetValue(relation.Predecessor, out pred))
                        continue;
                    using (Pen pen = new Pen(taskColors[relation.Predecessor]))
                    using (Brush brush = new SolidBrush(pen.Color))
                    {
                        DrawLink(g, pen, brush, pred, successor.Value, relation.RelationType, linkStyle);
                    }
                }
            }
        }

        private static void DrawLink(Graphics g, Pen pen, Brush brush, Rectangle pred, Rectangle succ,
            GanttInterfaceHelperClass.RELATIONTYPE type, GanttInterfaceHelperClass.LinkStyle linkStyle)
        {
            int predMid = pred.Top + pred.Height / 2;
            int succMid = succ.Top + succ.Height / 2;
            bool down = succMid >= predMid;
            // The row boundary between the two bars, where a detour runs.
            int between = down ? pred.Bottom : pred.Top;
            bool fromEnd = type == GanttInterfaceHelperClass.RELATIONTYPE.FINISH_START || type == GanttInterfaceHelperClass.RELATIONTYPE.FINISH_FINISH
                || type == GanttInterfaceHelperClass.RELATIONTYPE.NOT_SET;
            bool toStart = type == GanttInterfaceHelperClass.RELATIONTYPE.FINISH_START || type == GanttInterfaceHelperClass.RELATIONTYPE.START_START
                || type == GanttInterfaceHelperClass.RELATIONTYPE.NOT_SET;
            int x1 = fromEnd ? pred.Right : pred.Left;
            int x2 = toStart ? succ.Left : succ.Right;
            List<Point> points = new List<Point>();
            points.Add(new Point(x1, predMid));

            if (fromEnd && toStart && linkStyle == GanttInterfaceHelperClass.LinkStyle.END_TOP && x2 + 3 >= x1 + LinkGap)
            {
                // Across to above the successor's start, then down (or up) onto its bar.
                int x = x2 + 3;
                int y = down ? succMid - 5 : succMid + 5;
                points.Add(new Point(x, predMid));
                points.Add(new Point(x, y));
                g.DrawLines(pen, points.ToArray());
                DrawArrow(g, brush, new Point(x, y), down ? ArrowDirection.Down : ArrowDirection.Up);
                return;
            }

            int outX = fromEnd ? x1 + LinkGap : x1 - LinkGap;
            int inX = toStart ? x2 - LinkGap : x2 + LinkGap;
            if (toStart == fromEnd || (toStart ? inX >= outX : inX <= outX))
            {
                // A clear way in: out, down to the successor's row and straight in.
                int x = toStart == fromEnd ? (toStart ? Math.Min(outX, inX) : Math.Max(outX, inX)) : outX;
                points.Add(new Point(x, predMid));
                points.Add(new Point(x, succMid));
            }
            else
            {
                // The successor lies behind the way out: go round through the row boundary.
                points.Add(new Point(outX, predMid));
                points.Add(new Point(outX, between));
                points.Add(new Point(inX, between));
                points.Add(new Point(inX, succMid));
            }
            points.Add(new Point(x2, succMid));
            g.DrawLines(pen, points.ToArray());
            DrawArrow(g, brush, new Point(x2, succMid), toStart ? ArrowDirection.Right : ArrowDirection.Left);
        }

        private enum ArrowDirection { Up, Down, Left, Right }

        private static void DrawArrow(Graphics g, Brush brush, Point tip, ArrowDirection direction)
        {
            Point[] head;
            switch (direction)
            {
                case ArrowDirection.Down:
                    head = new Point[] { tip, new Point(tip.X - 3, tip.Y - 4), new Point(tip.X + 3, tip.Y - 4) };
                    break;
                case ArrowDirection.Up:
                    head = new Point[] { tip, new Point(tip.X - 3, tip.Y + 4), new Point(tip.X + 3, tip.Y + 4) };
                    break;
                case ArrowDirection.Left:
                    head = new Point[] { tip, new Point(tip.X + 4, tip.Y - 3), new Point(tip.X + 4, tip.Y + 3) };
                    break;
                default:
                    head = new Point[] { tip, new Point(tip.X - 4, tip.Y - 3), new Point(tip.X - 4, tip.Y + 3) };
                    break;
            }
            g.FillPolygon(brush, head);
        }

        #endregion
    }
}
