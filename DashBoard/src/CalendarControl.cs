/*
 * Shows project tasks on a scrollable grid of week rows and holds the styles the grid is drawn
 * with. Tasks come from the ICalendarSource through LoadTasks. LayoutCalendar rebuilds one day
 * control per visible day and one bar control per placed task, with PlaceWeek assigning lanes,
 * while weeksPanel_Paint draws the grid lines underneath. PrintWeeks reuses the same placement and
 * grid drawing onto any Graphics. Nothing is laid out until OnCalendarDataIsReady has succeeded
 * once and set dataLoaded. The static defaults load from the settings when the type is first used
 * and seed every new instance; StoreCalendar and RestoreCalendar write and read a tagged
 * ArrayList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// The calendar view: a month title, the day names, and weeks of day boxes holding a bar per
    /// task on the days it runs. A task that runs over several days of a week gets one bar across
    /// them; the bar loses its left or right edge where the task goes on into the week before or
    /// after. Days whose tasks do not all fit show the overflow indicator. The tasks, calendars
    /// and project dates come from the ICalendarSource.
    /// </summary>
    public class CalendarControl : UserControl
    {
        #region Enumerations
        /// <summary>
        /// Indexes CalendarTaskStyles; the first that applies to a task decides its bar.
        /// </summary>
        public enum TaskType
        {
            REGULARTASK,
            CRITICALTASK,
            MILESTONETASK,
            MARKED_TASK,
            SUMMARYTASK,
            PROJECTSUMMARYTASK,
            EXTERNALTASK
        }

        /// <summary>
        /// Indexes CalendarDayStyles, in the order of DMPCalendar.TypeOfDay.
        /// </summary>
        public enum CELL_STYLE
        {
            NORMAL,
            NON_WORKING,
            NONDEFAULT_WORKING,
            RESOURCE_WORKING,
            RESOURCE_NON_WORKING,
            RESOURCE_NONDEFAULT_WORKING
        }

        /// <summary>
        /// Selects which dialog ShowCalendarDialog opens.
        /// </summary>
        public enum ICalendarDialog
        {
            GOTO,
            ZOOM,
            TIMESCALE,
            TEXT_STYLES,
            TASKLIST,
            BAR_STYLES
        }

        /// <summary>
        /// Tags in the stored ArrayList. Each tag is followed by its own data, and ENDLIST closes a
        /// block.
        /// </summary>
        private enum StoreEnumerations
        {
            CALENDAR_STYLE,
            DAY_STYLE,
            TASK_STYLE,
            WEEKS,
            FIRST_WEEK,
            WORKING_CALENDAR,
            ENDLIST = 1000
        }
        #endregion

        #region Default styles
        /// <summary>
        /// Shared by every calendar. Each instance builds its own style objects from these when it
        /// is constructed, so changing a default only affects calendars created afterwards and
        /// dialogs that reset to defaults.
        /// </summary>
        public static CalendarStyle DefaultCalendarStyle = new CalendarStyle();
        public static CalendarDayStyle[] DefaultCalendarDayStyles = NewDayStyles();
        public static CalendarTaskStyle[] DefaultCalendarTaskStyles = NewTaskStyles();

        static CalendarControl()
        {
            // Runs before the type is first used, after the field initialisers above, so the
            // stored settings overwrite the built-in defaults. A failure is logged and leaves the
            // built-in styles, or whatever part was restored before the failure.
            try
            {
                ArrayList AL = DashBoard.Properties.Settings.Default.CalendarDefaultSettings;
                if (AL != null && AL.Count > 0)
                    RestoreStyles(AL, 0, DefaultCalendarStyle, DefaultCalendarDayStyles, DefaultCalendarTaskStyles);
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Working days plain; non-working and non-default working days of the base calendar in
        /// grey, those of a resource calendar in aqua and blue.
        /// </summary>
        private static CalendarDayStyle[] NewDayStyles()
        {
            // In CELL_STYLE order, because GetDayStyle indexes this array by the day type.
            return new CalendarDayStyle[] {
                new CalendarDayStyle(),
                new CalendarDayStyle(new BrushStyleItem(HatchStyle.Percent25, Color.Silver)),
                new CalendarDayStyle(new BrushStyleItem(HatchStyle.Percent50, Color.Silver)),
                new CalendarDayStyle(new BrushStyleItem(true, false, Color.Aqua)),
                new CalendarDayStyle(new BrushStyleItem(HatchStyle.Percent25, Color.Aqua)),
                new CalendarDayStyle(new BrushStyleItem(HatchStyle.LightDownwardDiagonal, Color.Blue))
            };
        }

        private static CalendarTaskStyle[] NewTaskStyles()
        {
            // Sized by the number of TaskType values and filled by enum value, so each slot
            // matches its task type. Summary tasks get a line, project summaries no bar, and the
            // others a bar.
            CalendarTaskStyle[] styles = new CalendarTaskStyle[Enum.GetValues(typeof(TaskType)).Length];
            styles[(int)TaskType.REGULARTASK] = new CalendarTaskStyle(CalendarTaskStyle.BarType.BAR, new BrushStyleItem(HatchStyle.Percent25, Color.Blue), NameField());
            styles[(int)TaskType.CRITICALTASK] = new CalendarTaskStyle(CalendarTaskStyle.BarType.BAR, new BrushStyleItem(HatchStyle.Percent25, Color.Red), NameField());
            styles[(int)TaskType.MILESTONETASK] = new CalendarTaskStyle(CalendarTaskStyle.BarType.BAR, new BrushStyleItem(true, false, Color.Black), NameField(), Color.White);
            styles[(int)TaskType.MARKED_TASK] = new CalendarTaskStyle(CalendarTaskStyle.BarType.BAR, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue), NameField());
            styles[(int)TaskType.SUMMARYTASK] = new CalendarTaskStyle(CalendarTaskStyle.BarType.LINE, new BrushStyleItem(true, false, Color.Black), NameField());
            styles[(int)TaskType.PROJECTSUMMARYTASK] = new CalendarTaskStyle(CalendarTaskStyle.BarType.NONE, new BrushStyleItem(true, false, Color.Gray), NameField());
            styles[(int)TaskType.EXTERNALTASK] = new CalendarTaskStyle(CalendarTaskStyle.BarType.BAR, new BrushStyleItem(HatchStyle.Percent25, Color.Gray), NameField());
            return styles;
        }

        private static List<VisibleGanttAttribute> NameField()
        {
            // Returns a new list on every call, so the styles never share one field list.
            return new List<VisibleGanttAttribute>(new VisibleGanttAttribute[] { VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "TaskName") });
        }

        /// <summary>
        /// Keeps the default styles in the settings; new calendars start from them.
        /// </summary>
        public static void SaveDefaultCalendarSettings()
        {
            try
            {
                ArrayList AL = new ArrayList();
                StoreStyles(AL, DefaultCalendarStyle, DefaultCalendarDayStyles, DefaultCalendarTaskStyles);
                // This replaces the value held in the settings object.
                DashBoard.Properties.Settings.Default.CalendarDefaultSettings = AL;
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        private static void StoreStyles(ArrayList AL, CalendarStyle calendarStyle, CalendarDayStyle[] dayStyles, CalendarTaskStyle[] taskStyles)
        {
            // Block layout: CALENDAR_STYLE and its data; then DAY_STYLE, index, data for each day
            // style; then TASK_STYLE, index, data for each task style; then ENDLIST. Storing the
            // index lets RestoreStyles put each entry back in its own slot.
            AL.Add(StoreEnumerations.CALENDAR_STYLE);
            calendarStyle.StoreCalendarStyle(AL);
            for (int i = 0; i < dayStyles.Length; i++)
            {
                AL.Add(StoreEnumerations.DAY_STYLE);
                AL.Add(i);
                dayStyles[i].StoreCalendarDayStyle(AL);
            }
            for (int i = 0; i < taskStyles.Length; i++)
            {
                AL.Add(StoreEnumerations.TASK_STYLE);
                AL.Add(i);
                taskStyles[i].StoreCalendarTaskStyle(AL);
            }
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Reads what StoreStyles wrote into the given style objects and returns the index past
        /// its ENDLIST.
        /// </summary>
        private static int RestoreStyles(ArrayList AL, int index, CalendarStyle calendarStyle, CalendarDayStyle[] dayStyles, CalendarTaskStyle[] taskStyles)
        {
            int i = index;
            while (true)
            {
                // Each case moves i past its tag, and each Restore method returns the index just
                // after its own data. A stored index outside the style arrays throws; the static
                // constructor catches and logs such errors.
                switch ((StoreEnumerations)AL[i++])
                {
                    case StoreEnumerations.CALENDAR_STYLE:
                        i = calendarStyle.RestoreCalendarStyle(AL, i);
                        break;
                    case StoreEnumerations.DAY_STYLE:
                        {
                            int day = (int)AL[i++];
                            i = dayStyles[day].RestoreCalendarDayStyle(AL, i);
                            break;
                        }
                    case StoreEnumerations.TASK_STYLE:
                        {
                            int task = (int)AL[i++];
                            i = taskStyles[task].RestoreCalendarTaskStyle(AL, i);
                            break;
                        }
                    case StoreEnumerations.ENDLIST:
                        return i;
                }
            }
        }
        #endregion

        #region Variables
        private ICalendarSource source;
        private List<ICalendarTask> tasks = new List<ICalendarTask>();
        private List<TaskHighlightSection> highlights = new List<TaskHighlightSection>();
        /// <summary>
        /// Each calendar starts from its own CalendarStyle built from the default.
        /// </summary>
        private CalendarStyle calendarStyle = new CalendarStyle(DefaultCalendarStyle);
        private CalendarDayStyle[] calendarDayStyles;
        private CalendarTaskStyle[] calendarTaskStyles;
        private DMPCalendar workingTimeCalendar;
        /// <summary>
        /// The ID is kept apart from the calendar object. RestoreCalendar sets only the ID, and the
        /// next data load finds the matching calendar. -1 means none was chosen.
        /// </summary>
        private int workingTimeCalendarID = -1;

        private DateTime startProjectDate = DateTime.Today;
        private DateTime endProjectDate = DateTime.Today;
        /// <summary>
        /// MinValue means no week has been shown yet; the first data load then starts at the
        /// project's start week.
        /// </summary>
        private DateTime firstWeek = DateTime.MinValue;
        /// <summary>
        /// The day that Goto, the task list and GetCurrentDay work from. Clicks and selections move
        /// it.
        /// </summary>
        private DateTime currentDay = DateTime.Today;
        private ICalendarTask selectedTask;
        private int weeks = 4;
        /// <summary>
        /// Stays false until a full load succeeds. Layout, painting, the scroll bar and the wheel
        /// all do nothing before then.
        /// </summary>
        private bool dataLoaded;

        private Label monthLabel;
        private Panel weeksPanel;
        private VScrollBar vScrollBar;
        private ToolTip toolTip;
        /// <summary>
        /// The week that scroll bar value 0 stands for. UpdateScrollBar sets it and
        /// vScrollBar_Scroll counts weeks from it.
        /// </summary>
        private DateTime scrollRangeStart;
        private List<CalendarDayControl> dayControls = new List<CalendarDayControl>();
        private List<CalendarTaskControl> taskControls = new List<CalendarTaskControl>();
        /// <summary>
        /// A day control that is not placed in any panel. It is reused to read the bar margins of a
        /// day style and to paint days when printing.
        /// </summary>
        private CalendarDayControl printDay = new CalendarDayControl();

        /// <summary>
        /// The zoom steps used by ZoomIn and ZoomOut.
        /// </summary>
        private static readonly int[] ZoomWeeks = { 1, 2, 4, 6 };
        /// <summary>
        /// Lower bound on a week row's height, which also holds with FitToWindow on.
        /// </summary>
        private const int MinimumWeekHeight = 40;
        #endregion

        #region Construction
        public CalendarControl()
        {
            // Each instance gets its own style objects built from the defaults, so dialogs editing
            // this calendar leave the defaults and other calendars untouched.
            calendarDayStyles = new CalendarDayStyle[DefaultCalendarDayStyles.Length];
            for (int i = 0; i < calendarDayStyles.Length; i++)
                calendarDayStyles[i] = new CalendarDayStyle(DefaultCalendarDayStyles[i]);
            calendarTaskStyles = new CalendarTaskStyle[DefaultCalendarTaskStyles.Length];
            for (int i = 0; i < calendarTaskStyles.Length; i++)
                calendarTaskStyles[i] = new CalendarTaskStyle(DefaultCalendarTaskStyles[i]);
            InitializeComponent();
        }

        /// <summary>
        /// The panel is added first, so docking gives the month label the top and the scroll bar
        /// the right side before the panel fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.monthLabel = new Label();
            this.weeksPanel = new DoubleBufferedPanel();
            this.vScrollBar = new VScrollBar();
            this.toolTip = new ToolTip();
            this.SuspendLayout();
            this.monthLabel.Dock = DockStyle.Top;
            this.monthLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.monthLabel.Height = 24;
            this.vScrollBar.Dock = DockStyle.Right;
            this.vScrollBar.Scroll += new ScrollEventHandler(vScrollBar_Scroll);
            this.weeksPanel.Dock = DockStyle.Fill;
            this.weeksPanel.BackColor = Color.White;
            this.weeksPanel.Paint += new PaintEventHandler(weeksPanel_Paint);
            this.weeksPanel.Resize += new EventHandler(weeksPanel_Resize);
            this.weeksPanel.MouseWheel += new MouseEventHandler(weeksPanel_MouseWheel);
            this.Controls.Add(this.weeksPanel);
            this.Controls.Add(this.vScrollBar);
            this.Controls.Add(this.monthLabel);
            this.Name = "CalendarControl";
            this.Size = new Size(500, 400);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Paints without flicker while the day and task controls are rebuilt.
        /// </summary>
        private class DoubleBufferedPanel : Panel
        {
            public DoubleBufferedPanel()
            {
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Neither is a child control, so both are disposed here.
                toolTip.Dispose();
                printDay.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        /// <summary>
        /// These return the live objects and arrays. Dialogs edit them in place, and the change
        /// shows on the next layout.
        /// </summary>
        public CalendarStyle CalendarStyle { get { return calendarStyle; } }
        public CalendarDayStyle[] CalendarDayStyles { get { return calendarDayStyles; } }
        public CalendarTaskStyle[] CalendarTaskStyles { get { return calendarTaskStyles; } }

        /// <summary>
        /// The calendar whose working and non-working days shade the day boxes. Until one is
        /// chosen it is the source's project calendar.
        /// </summary>
        public DMPCalendar WorkingTimeCalendar
        {
            get { return workingTimeCalendar; }
            set
            {
                workingTimeCalendar = value;
                // Clearing it also clears the ID, so the next data load falls back to the source's
                // calendar.
                workingTimeCalendarID = value != null ? value.UniqueID : -1;
            }
        }

        public bool FitToWindow
        {
            get { return calendarStyle.FitToWindow; }
            set
            {
                calendarStyle.FitToWindow = value;
                // Row heights depend on this setting, so the layout is rebuilt at once.
                LayoutCalendar();
            }
        }

        /// <summary>
        /// The selected task. Setting it brings its week into view and marks its bars.
        /// </summary>
        public ICalendarTask SelectedTask
        {
            get { return selectedTask; }
            set
            {
                selectedTask = value;
                // Before the first load, only the field is set; LayoutCalendar marks the bars
                // later.
                if (value != null && dataLoaded)
                {
                    DateTime start = value.GetStartDate();
                    // A task already in view stays where it is.
                    if (DMPDateTime.IsValid(start) && !taskControls.Exists(c => value.Equals(c.Task)))
                    {
                        // The view jumps so the task's start week becomes the top row.
                        firstWeek = GetFirstDayOfWeek(start);
                        LayoutCalendar();
                    }
                    currentDay = start.Date;
                }
                // A task that spans weeks has one bar per week, and every one of them is marked.
                foreach (CalendarTaskControl c in taskControls)
                    c.Selected = value != null && value.Equals(c.Task);
            }
        }

        /// <summary>
        /// Number of weeks shown; the zoom changes it.
        /// </summary>
        public int VisibleWeeks { get { return weeks; } }
        public DateTime FirstVisibleWeek { get { return firstWeek; } }

        private int DayHeaderHeight
        {
            // The day name row is the line height of the day font, or the control font, plus 4
            // pixels.
            get { return (calendarStyle.DayFont ?? Font).Height + 4; }
        }

        private int WeekHeadingWidth
        {
            get
            {
                // An empty week format removes the heading column, so the days start at x = 0.
                if (string.IsNullOrEmpty(calendarStyle.WeekFormat.FormatString))
                    return 0;
                using (Graphics g = CreateGraphics())
                    return (int)g.MeasureString(calendarStyle.WeekFormat.MaxLengthString, calendarStyle.WeekFont ?? Font).Width + 10;
            }
        }

        private int LaneHeight
        {
            get
            {
                // A lane fits the tallest font among the task styles and the control font, plus 4.
                // Example: fonts 13 and 16 high give a 20-pixel lane.
                int h = Font.Height;
                foreach (CalendarTaskStyle style in calendarTaskStyles)
                    if (style.Font != null)
                        h = Math.Max(h, style.Font.Height);
                return h + 4;
            }
        }

        /// <summary>
        /// Height of a week row as shown, which printing can repeat.
        /// </summary>
        public int WeekHeight
        {
            get
            {
                // With FitToWindow, the panel height under the day row is split among the weeks.
                // Example: a 500-high panel, a 20-high day row and 4 weeks give 120 each.
                // Otherwise a row holds three lanes between the bar margins. Either way the height
                // is at least 40.
                if (calendarStyle.FitToWindow)
                    return Math.Max(MinimumWeekHeight, (weeksPanel.Height - DayHeaderHeight) / Math.Max(1, weeks));
                return Math.Max(MinimumWeekHeight, BarsTop + 3 * LaneHeight + BarsBottom);
            }
        }

        private int BarsTop
        {
            get
            {
                // The margins come from the first day style, which printDay takes on so it can
                // report that style's top and bottom bar heights. One pixel is added, matching the
                // one-pixel inset of each day box.
                printDay.Style = calendarDayStyles[0];
                return printDay.TopBarHeight + 1;
            }
        }

        private int BarsBottom
        {
            get
            {
                printDay.Style = calendarDayStyles[0];
                return printDay.BottomBarHeight + 1;
            }
        }
        #endregion

        #region Source and data
        public void SetICalendarSource(ICalendarSource source)
        {
            // Only stores the source. Nothing loads until OnCalendarDataIsReady runs.
            this.source = source;
        }

        /// <summary>
        /// Full reload from the source. The first load shows the weeks from the project start.
        /// </summary>
        public void OnCalendarDataIsReady()
        {
            if (this.IsDisposed || source == null)
                return;
            // Called from another thread, it posts itself to the UI thread and returns at once.
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnCalendarDataIsReady));
                return;
            }
            try
            {
                startProjectDate = source.GetProjectStartDate();
                endProjectDate = source.GetProjectEndDate();
                // A chosen calendar is kept. Otherwise the one with the remembered ID is used, or
                // else the source's own calendar.
                if (workingTimeCalendar == null)
                {
                    List<DMPCalendar> calendars = source.GetCalendars();
                    workingTimeCalendar = (calendars != null) ? calendars.Find(c => c.UniqueID == workingTimeCalendarID) : null;
                    if (workingTimeCalendar == null)
                        workingTimeCalendar = source.GetCalendar();
                }
                // Later loads keep the week the user is looking at.
                if (firstWeek == DateTime.MinValue)
                {
                    firstWeek = GetFirstDayOfWeek(startProjectDate);
                    currentDay = startProjectDate.Date;
                }
                LoadTasks();
                dataLoaded = true;
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            // Runs even when the load threw; LayoutCalendar returns early if no load has ever
            // succeeded.
            LayoutCalendar();
        }

        public void OnCalendarVisibleTasksChanged()
        {
            // Ignored until the first full load, which sets firstWeek and the project dates.
            if (this.IsDisposed || source == null || !dataLoaded)
                return;
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnCalendarVisibleTasksChanged));
                return;
            }
            LoadTasks();
            LayoutCalendar();
        }

        public void OnCalendarTransactionsAdded()
        {
            OnCalendarVisibleTasksChanged();
        }

        private void LoadTasks()
        {
            // A null list from the source counts as empty. Tasks hidden from the calendar, or
            // without a valid start or finish, get no bars and are left out of the task list
            // dialog.
            tasks = source.GetVisibleTaskList() ?? new List<ICalendarTask>();
            tasks.RemoveAll(t => t == null || t.IsCalendarHidden() || !DMPDateTime.IsValid(t.GetStartDate()) || !DMPDateTime.IsValid(t.GetFinishDate()));
        }

        public void AddTaskHighlightSection(TaskHighlightSection section)
        {
            // A null or already present section is not added, but the bars are refreshed either
            // way.
            if (section != null && !highlights.Contains(section))
                highlights.Add(section);
            UpdateHighlights();
        }

        public void ClearTaskHighlights()
        {
            highlights.Clear();
            UpdateHighlights();
        }

        /// <summary>
        /// Removes the task from every highlight section; sections left empty are dropped.
        /// </summary>
        public void ClearTaskHighlights(ICalendarTask task)
        {
            if (task == null)
                return;
            foreach (TaskHighlightSection section in highlights)
                section.TaskHighlights.Remove(task.GetUniqueID());
            highlights.RemoveAll(section => section.TaskHighlights.Count == 0);
            UpdateHighlights();
        }

        private List<TaskHighlightSection> GetHighlights(ICalendarTask task)
        {
            // Sections come back in the order they were added.
            return highlights.FindAll(section => section.TaskHighlights.ContainsKey(task.GetUniqueID()));
        }

        private void UpdateHighlights()
        {
            foreach (CalendarTaskControl c in taskControls)
            {
                c.Highlights = GetHighlights(c.Task);
                toolTip.SetToolTip(c, c.GetTooltipText());
                c.Invalidate();
            }
        }
        #endregion

        #region Weeks and placement
        /// <summary>
        /// The first day shown for the week holding date: Sunday, or Monday in a five day week.
        /// </summary>
        public DateTime GetFirstDayOfWeek(DateTime date)
        {
            DateTime day = date.Date;
            // Steps back to Sunday, at most six days. In a five day week the row starts on the
            // Monday after. Example: a Wednesday goes back three days to Sunday, and a five day
            // week then gives Monday. A Sunday date in a five day week therefore belongs to the
            // row that starts the next day.
            while (day.DayOfWeek != DayOfWeek.Sunday)
                day = day.AddDays(-1);
            if (calendarStyle.TypeOfWeek == CalendarStyle.WeekType.FIVE_DAY_WEEK)
                day = day.AddDays(1);
            return day;
        }

        /// <summary>
        /// The last day a task occupies; a finish at midnight ends on the day before.
        /// </summary>
        private static DateTime LastDay(ICalendarTask task)
        {
            DateTime start = task.GetStartDate();
            DateTime finish = task.GetFinishDate();
            // Example: a start on Monday at 08:00 and a finish on Wednesday at 00:00 give Tuesday.
            // A zero-length task at midnight keeps its own day, because its finish is not after
            // its start.
            if (finish > start && finish.TimeOfDay == TimeSpan.Zero)
                finish = finish.AddTicks(-1);
            return finish.Date;
        }

        /// <summary>
        /// One task bar in one week: the day columns it covers, its lane, and whether the task
        /// starts and ends inside them.
        /// </summary>
        private class Placement
        {
            public ICalendarTask Task;
            public int FirstColumn;
            public int LastColumn;
            public int Lane;
            public bool DrawStart;
            public bool DrawEnd;
        }

        /// <summary>
        /// Places the tasks of a week in lanes: earlier and longer tasks first, each in the first
        /// lane still free on its days. With month set, only that month's days are used.
        /// </summary>
        private List<Placement> PlaceWeek(DateTime weekStart, int month)
        {
            // Columns are day offsets from weekStart, from 0 to WeekDayCount - 1.
            int days = calendarStyle.WeekDayCount;
            int firstInMonth = 0, lastInMonth = days - 1;
            if (month != 0)
            {
                while (firstInMonth < days && weekStart.AddDays(firstInMonth).Month != month) firstInMonth++;
                while (lastInMonth >= 0 && weekStart.AddDays(lastInMonth).Month != month) lastInMonth--;
            }
            List<Placement> placements = new List<Placement>();
            foreach (ICalendarTask task in tasks)
            {
                // first and last may fall outside the week, as negative numbers or past the last
                // column. Clamping keeps the visible part, and DrawStart and DrawEnd record
                // whether the real ends are in view. Example: a task from the Friday before to
                // this Tuesday gives first -2, clamped to 0, so DrawStart is false.
                int first = (task.GetStartDate().Date - weekStart).Days;
                int last = (LastDay(task) - weekStart).Days;
                int firstColumn = Math.Max(first, firstInMonth);
                int lastColumn = Math.Min(last, lastInMonth);
                if (firstColumn > lastColumn)
                    continue;
                Placement p = new Placement();
                p.Task = task;
                p.FirstColumn = firstColumn;
                p.LastColumn = lastColumn;
                p.DrawStart = first == firstColumn;
                p.DrawEnd = last == lastColumn;
                placements.Add(p);
            }
            placements.Sort(delegate(Placement a, Placement b)
            {
                int c = a.FirstColumn.CompareTo(b.FirstColumn);
                if (c == 0) c = b.LastColumn.CompareTo(a.LastColumn);
                if (c == 0) c = a.Task.GetID().CompareTo(b.Task.GetID());
                return c;
            });
            List<int> laneEnds = new List<int>();
            foreach (Placement p in placements)
            {
                // A lane is free when its last bar ended before this bar's first column. Example:
                // bars on columns 0-2, 1-1 and 3-4 take lanes 0, 1 and 0. The number of lanes is
                // not capped here; the caller decides which lanes fit.
                int lane = laneEnds.FindIndex(end => end < p.FirstColumn);
                if (lane < 0)
                {
                    lane = laneEnds.Count;
                    laneEnds.Add(p.LastColumn);
                }
                else
                    laneEnds[lane] = p.LastColumn;
                p.Lane = lane;
            }
            return placements;
        }

        /// <summary>
        /// The style a task's bar is drawn with, by the first kind that applies.
        /// </summary>
        public CalendarTaskStyle GetTaskStyle(ICalendarTask task)
        {
            // The checks run from project summary down to critical, so a critical milestone gets
            // the milestone style, and a task that matches none gets the regular style.
            TaskType type = TaskType.REGULARTASK;
            if (task.IsProjectSummary())
                type = TaskType.PROJECTSUMMARYTASK;
            else if (task.IsTaskSummary())
                type = TaskType.SUMMARYTASK;
            else if (task.IsMilestoneTask())
                type = TaskType.MILESTONETASK;
            else if (task.IsExternal())
                type = TaskType.EXTERNALTASK;
            else if (task.IsMarked())
                type = TaskType.MARKED_TASK;
            else if (task.IsTaskCritical())
                type = TaskType.CRITICALTASK;
            return calendarTaskStyles[(int)type];
        }

        private CalendarDayStyle GetDayStyle(DateTime day)
        {
            if (workingTimeCalendar != null)
            {
                try
                {
                    // The day type is cast to an index in CELL_STYLE order. If the lookup throws,
                    // the error is logged and the day is drawn as a normal day.
                    return calendarDayStyles[(int)workingTimeCalendar.GetTypeOfDay(day)];
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }
            }
            return calendarDayStyles[(int)CELL_STYLE.NORMAL];
        }
        #endregion

        #region Layout (screen)
        private void weeksPanel_Resize(object sender, EventArgs e)
        {
            LayoutCalendar();
        }

        /// <summary>
        /// Rebuilds the day boxes and task bars for the weeks in view.
        /// </summary>
        private void LayoutCalendar()
        {
            if (!dataLoaded || this.IsDisposed)
                return;
            // The old day and task controls are disposed, which takes them off the panel, and
            // everything is built anew.
            weeksPanel.SuspendLayout();
            foreach (Control c in dayControls)
                c.Dispose();
            foreach (Control c in taskControls)
                c.Dispose();
            dayControls.Clear();
            taskControls.Clear();

            int days = calendarStyle.WeekDayCount;
            int left = WeekHeadingWidth;
            // Example: a 720-wide panel, a 20-wide heading and 7 days give 100 per day; any
            // remainder is left empty on the right.
            int dayWidth = Math.Max(1, (weeksPanel.ClientSize.Width - left) / days);
            int weekHeight = WeekHeight;
            int laneHeight = LaneHeight;
            int barsTop = BarsTop;
            // The number of lanes that fit between the bar margins. Example: a 120-high row,
            // margins of 18 and 6, and 20-high lanes give 4.
            int lanes = Math.Max(0, (weekHeight - barsTop - BarsBottom) / laneHeight);
            int y = DayHeaderHeight;
            // Rows that would start below the panel's bottom get no controls, which matters when
            // FitToWindow is off.
            for (int week = 0; week < weeks && y < weeksPanel.ClientSize.Height; week++)
            {
                DateTime weekStart = firstWeek.AddDays(7 * week);
                CalendarDayControl[] weekDays = new CalendarDayControl[days];
                for (int column = 0; column < days; column++)
                {
                    DateTime day = weekStart.AddDays(column);
                    CalendarDayControl dayControl = new CalendarDayControl();
                    // Each box sits one pixel inside its grid cell, so the borders drawn by
                    // DrawGrid stay visible.
                    dayControl.SetBounds(left + column * dayWidth + 1, y + 1, dayWidth - 1, weekHeight - 1);
                    dayControl.Date = day;
                    dayControl.Style = GetDayStyle(day);
                    dayControl.ProjectStartDate = startProjectDate;
                    dayControl.ProjectEndDate = endProjectDate;
                    dayControl.Font = Font;
                    dayControl.ContextMenuStrip = this.ContextMenuStrip;
                    dayControl.MouseDown += new MouseEventHandler(dayControl_MouseDown);
                    dayControl.DoubleClick += new EventHandler(dayControl_DoubleClick);
                    weekDays[column] = dayControl;
                    dayControls.Add(dayControl);
                }
                foreach (Placement p in PlaceWeek(weekStart, 0))
                {
                    // Bars in lanes that do not fit are not created; their days show the overflow
                    // indicator instead.
                    if (p.Lane >= lanes)
                    {
                        for (int column = p.FirstColumn; column <= p.LastColumn; column++)
                            weekDays[column].ShowOverflowIndicator = true;
                        continue;
                    }
                    CalendarTaskControl taskControl = new CalendarTaskControl(p.Task, p.DrawStart, p.DrawEnd);
                    taskControl.Style = GetTaskStyle(p.Task);
                    taskControl.Font = Font;
                    taskControl.Highlights = GetHighlights(p.Task);
                    // The bar starts 3 pixels into its first column and ends 2 pixels short of the
                    // last column's right edge. It leaves one pixel above and below within its
                    // lane.
                    taskControl.SetBounds(left + p.FirstColumn * dayWidth + 3, y + barsTop + p.Lane * laneHeight + 1,
                        (p.LastColumn - p.FirstColumn + 1) * dayWidth - 5, laneHeight - 2);
                    taskControl.ContextMenuStrip = this.ContextMenuStrip;
                    taskControl.MouseDown += new MouseEventHandler(taskControl_MouseDown);
                    toolTip.SetToolTip(taskControl, taskControl.GetTooltipText());
                    taskControls.Add(taskControl);
                }
                y += weekHeight;
            }
            // Task bars lie over the day boxes.
            weeksPanel.Controls.AddRange(taskControls.ToArray());
            weeksPanel.Controls.AddRange(dayControls.ToArray());
            // The bars are new controls, so the selection is applied to them again.
            foreach (CalendarTaskControl c in taskControls)
                c.Selected = selectedTask != null && selectedTask.Equals(c.Task);
            weeksPanel.ResumeLayout();

            monthLabel.Font = calendarStyle.MonthFont ?? new Font(Font, FontStyle.Bold);
            monthLabel.ForeColor = calendarStyle.MonthColor;
            // The title names the month computed by MonthShown, in the calendar's month format.
            monthLabel.Text = GanttDateTimeFormatter.DateFormat(MonthShown(firstWeek, weeks), startProjectDate, endProjectDate, calendarStyle.MonthFormat);
            UpdateScrollBar();
            weeksPanel.Invalidate();
        }

        /// <summary>
        /// The month most of the shown days fall in (its first day), for the title.
        /// </summary>
        private DateTime MonthShown(DateTime start, int weekCount)
        {
            // Takes the middle of the shown days. Example: 4 weeks from the 28th of a 31-day
            // month; 27 / 2 = 13.5 days on is the 10th of the next month, so that month is named.
            DateTime middle = start.AddDays(Math.Max(0, weekCount * 7 - 1) / 2.0);
            return new DateTime(middle.Year, middle.Month, 1);
        }

        private void weeksPanel_Paint(object sender, PaintEventArgs e)
        {
            if (!dataLoaded)
                return;
            int height = WeekHeight;
            // Enough rows to cover the panel, rounded up so a partly visible row still gets
            // borders, but no more than weeks and at least one. Example: a 430-high panel, a
            // 20-high day row and 120-high weeks give ceil(410 / 120) = 4.
            int shown = Math.Min(weeks, Math.Max(1, (int)Math.Ceiling((weeksPanel.ClientSize.Height - DayHeaderHeight) / (double)height)));
            DrawGrid(e.Graphics, new Rectangle(0, 0, weeksPanel.ClientSize.Width, weeksPanel.ClientSize.Height),
                firstWeek, shown, height, WeekHeadingWidth, (weeksPanel.ClientSize.Width - WeekHeadingWidth) / calendarStyle.WeekDayCount);
        }

        /// <summary>
        /// The day name row, the week headings and the borders of the day boxes.
        /// </summary>
        private void DrawGrid(Graphics g, Rectangle bounds, DateTime start, int weekCount, int weekHeight, int left, int dayWidth)
        {
            int days = calendarStyle.WeekDayCount;
            int headerHeight = DayHeaderHeight;
            Font dayFont = calendarStyle.DayFont ?? Font;
            Font weekFont = calendarStyle.WeekFont ?? Font;
            using (Brush dayBrush = new SolidBrush(calendarStyle.DayColor))
            using (Brush weekBrush = new SolidBrush(calendarStyle.WeekColor))
            {
                // Day names are formatted from the dates of the first row.
                for (int column = 0; column < days; column++)
                {
                    Rectangle r = new Rectangle(bounds.X + left + column * dayWidth, bounds.Y, dayWidth, headerHeight);
                    g.FillRectangle(SystemBrushes.Control, r);
                    g.DrawRectangle(calendarStyle.BorderPen, r);
                    g.DrawString(GanttDateTimeFormatter.DateFormat(start.AddDays(column), startProjectDate, endProjectDate, calendarStyle.DayFormat),
                        dayFont, dayBrush, r, calendarStyle.DayStringFormat);
                }
                for (int week = 0; week < weekCount; week++)
                {
                    int y = bounds.Y + headerHeight + week * weekHeight;
                    // A heading is drawn only when the heading column has a width, which means a
                    // week format is set.
                    if (left > 0)
                    {
                        Rectangle r = new Rectangle(bounds.X, y, left, weekHeight);
                        g.FillRectangle(SystemBrushes.Control, r);
                        g.DrawRectangle(calendarStyle.BorderPen, r);
                        g.DrawString(GanttDateTimeFormatter.DateFormat(start.AddDays(7 * week), startProjectDate, endProjectDate, calendarStyle.WeekFormat),
                            weekFont, weekBrush, r, calendarStyle.DayStringFormat);
                    }
                    // Borders are drawn on the full cells; the day controls sit one pixel inside
                    // them.
                    for (int column = 0; column < days; column++)
                        g.DrawRectangle(calendarStyle.BorderPen, bounds.X + left + column * dayWidth, y, dayWidth, weekHeight);
                }
            }
        }
        #endregion

        #region Mouse, scrolling and zoom
        private void taskControl_MouseDown(object sender, MouseEventArgs e)
        {
            CalendarTaskControl c = (CalendarTaskControl)sender;
            // Clicking inside a multi-day bar makes the day under the pointer the current day.
            currentDay = DayAt(c, e.Location);
            SelectedTask = c.Task;
        }

        private void dayControl_MouseDown(object sender, MouseEventArgs e)
        {
            currentDay = ((CalendarDayControl)sender).Date;
            // A click on a day outside any bar clears the selection.
            SelectedTask = null;
        }

        private void dayControl_DoubleClick(object sender, EventArgs e)
        {
            currentDay = ((CalendarDayControl)sender).Date;
            ShowCalendarDialog(ICalendarDialog.TASKLIST);
        }

        private DateTime DayAt(Control c, Point p)
        {
            // Converts from the clicked control's coordinates to the panel's, where the day box
            // bounds are kept.
            Point inPanel = weeksPanel.PointToClient(c.PointToScreen(p));
            CalendarDayControl day = dayControls.Find(d => d.Bounds.Contains(inPanel));
            // A point outside every box leaves the current day as it was.
            return day != null ? day.Date : currentDay;
        }

        /// <summary>
        /// The task under the mouse (and it becomes the selection) when atMouse is set, else the
        /// selected task.
        /// </summary>
        public ICalendarTask GetCurrentTask(bool atMouse)
        {
            if (!atMouse)
                return selectedTask;
            // The cursor position is converted into panel coordinates. With no bar there, null
            // comes back and the selection is left unchanged.
            Point p = weeksPanel.PointToClient(Cursor.Position);
            CalendarTaskControl c = taskControls.Find(t => t.Bounds.Contains(p));
            if (c == null)
                return null;
            SelectedTask = c.Task;
            return c.Task;
        }

        /// <summary>
        /// The day under the mouse (which becomes the current day) when atMouse is set, else the
        /// current day.
        /// </summary>
        public DateTime GetCurrentDay(bool atMouse)
        {
            if (atMouse)
            {
                Point p = weeksPanel.PointToClient(Cursor.Position);
                // Outside every box, the current day is left unchanged.
                CalendarDayControl day = dayControls.Find(d => d.Bounds.Contains(p));
                if (day != null)
                    currentDay = day.Date;
            }
            return currentDay;
        }

        private void UpdateScrollBar()
        {
            // The range starts two weeks before the project's start week, or at the shown week if
            // that is earlier. It ends about two weeks past the project's last week. Example: a
            // project ending 10 weeks after its start week gives (84 / 7) + 3 = 15 steps, and
            // showing the start week puts the value at 2.
            scrollRangeStart = GetFirstDayOfWeek(startProjectDate).AddDays(-14);
            if (firstWeek < scrollRangeStart)
                scrollRangeStart = firstWeek;
            int total = Math.Max(weeks, (GetFirstDayOfWeek(endProjectDate) - scrollRangeStart).Days / 7 + 3);
            int value = (firstWeek - scrollRangeStart).Days / 7;
            vScrollBar.Minimum = 0;
            // The maximum always covers the shown weeks, so a view past the project's end stays in
            // range.
            vScrollBar.Maximum = Math.Max(total, value + weeks);
            vScrollBar.LargeChange = Math.Max(1, weeks);
            vScrollBar.SmallChange = 1;
            // The highest value a user can reach is Maximum - LargeChange + 1, so the value is
            // clamped between that and 0.
            vScrollBar.Value = Math.Max(0, Math.Min(value, vScrollBar.Maximum - vScrollBar.LargeChange + 1));
        }

        private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue == e.OldValue || !dataLoaded)
                return;
            // Example: value 3 puts the week three weeks after scrollRangeStart at the top.
            firstWeek = scrollRangeStart.AddDays(7 * e.NewValue);
            LayoutCalendar();
        }

        private void weeksPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!dataLoaded)
                return;
            // One week per wheel event, whatever the size of the delta: up goes back, down goes
            // forward.
            firstWeek = firstWeek.AddDays(e.Delta > 0 ? -7 : 7);
            LayoutCalendar();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Wheel events on the control itself scroll as if they came from the panel.
            weeksPanel_MouseWheel(this, e);
        }

        /// <summary>
        /// Shows the week holding the date at the top; it becomes the current day.
        /// </summary>
        public void GotoDate(DateTime date)
        {
            // Invalid dates are ignored.
            if (!DMPDateTime.IsValid(date))
                return;
            currentDay = date.Date;
            firstWeek = GetFirstDayOfWeek(date);
            LayoutCalendar();
        }

        /// <summary>
        /// Fewer weeks: 6, 4, 2, 1 (and down by 6 above 6).
        /// </summary>
        public void ZoomIn()
        {
            // Next smaller step. Examples: 4 gives 2, 5 gives 4, 1 stays 1; above 6 the count
            // drops by 6 but not below 6, so 20 gives 14 and 8 gives 6.
            int i = Array.FindLastIndex(ZoomWeeks, w => w < weeks);
            SetWeeks(weeks > 6 ? Math.Max(6, weeks - 6) : (i >= 0 ? ZoomWeeks[i] : 1));
        }

        public void ZoomOut()
        {
            // Next larger step; from 6 on, 6 more weeks up to 52. Examples: 3 gives 4, 6 gives 12,
            // 50 gives 52, and 52 stays 52.
            int i = Array.FindIndex(ZoomWeeks, w => w > weeks);
            SetWeeks(i >= 0 ? ZoomWeeks[i] : Math.Min(52, weeks + 6));
        }

        private void SetWeeks(int count)
        {
            // At least one week. LayoutCalendar also uses this count as the scroll bar's page
            // size.
            weeks = Math.Max(1, count);
            LayoutCalendar();
        }
        #endregion

        #region Dialogs
        private delegate void ShowCalendarDialogDeleg(ICalendarDialog dialog);

        public void ShowCalendarDialog(ICalendarDialog dialog)
        {
            // Called from another thread, it queues itself on the UI thread and returns before the
            // dialog is shown.
            if (this.InvokeRequired)
            {
                BeginInvoke(new ShowCalendarDialogDeleg(ShowCalendarDialog), new object[] { dialog });
                return;
            }
            switch (dialog)
            {
                case ICalendarDialog.GOTO:
                    using (CalendarGotoDialog gotoDialog = new CalendarGotoDialog())
                    {
                        gotoDialog.Date = currentDay;
                        if (gotoDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            // An ID above 0 that the source finds takes precedence over the date,
                            // and selecting the task brings it into view.
                            ICalendarTask task = (gotoDialog.ID > 0 && source != null) ? source.GetTaskByID(gotoDialog.ID) : null;
                            if (task != null)
                                SelectedTask = task;
                            else
                                GotoDate(gotoDialog.Date);
                        }
                    }
                    break;
                case ICalendarDialog.ZOOM:
                    using (CalendarZoomDialog zoomDialog = new CalendarZoomDialog())
                    {
                        zoomDialog.Weeks = weeks;
                        zoomDialog.FromDate = firstWeek;
                        // The range ends on the last day of the last shown week.
                        zoomDialog.ToDate = firstWeek.AddDays(7 * weeks - 1);
                        if (zoomDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            if (zoomDialog.ZoomByDates)
                            {
                                firstWeek = GetFirstDayOfWeek(zoomDialog.FromDate);
                                // Counts the weeks from the start week through the week of ToDate.
                                // Example: both dates in the same week give 1. A ToDate before
                                // FromDate gives a count that SetWeeks raises to 1.
                                SetWeeks((GetFirstDayOfWeek(zoomDialog.ToDate) - firstWeek).Days / 7 + 1);
                            }
                            else
                                SetWeeks(zoomDialog.Weeks);
                        }
                    }
                    break;
                case ICalendarDialog.TIMESCALE:
                    using (CalendarTimescaleDialog timescaleDialog = new CalendarTimescaleDialog())
                    {
                        timescaleDialog.Initialize(this, workingTimeCalendar, source != null ? source.GetCalendars() : new List<DMPCalendar>(),
                            currentDay, startProjectDate, endProjectDate);
                        if (timescaleDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            // Re-aligns the top row to the week type, which the dialog may have
                            // changed. Example: a Sunday start under a new five day week becomes
                            // the Monday after, and a Monday start under a seven day week becomes
                            // the Sunday before.
                            firstWeek = GetFirstDayOfWeek(firstWeek.AddDays(1));
                            LayoutCalendar();
                        }
                    }
                    break;
                case ICalendarDialog.TEXT_STYLES:
                    using (CalendarTextStyleDialog textStyleDialog = new CalendarTextStyleDialog())
                    {
                        textStyleDialog.Initialize(this);
                        if (textStyleDialog.ShowDialog(this) == DialogResult.OK)
                            LayoutCalendar();
                    }
                    break;
                case ICalendarDialog.TASKLIST:
                    // Lists the loaded tasks running on the current day, using the same first and
                    // last day rules as the bars.
                    using (CalendarTaskListDialog taskListDialog = new CalendarTaskListDialog(currentDay,
                        tasks.FindAll(t => t.GetStartDate().Date <= currentDay && LastDay(t) >= currentDay)))
                    {
                        if (taskListDialog.ShowDialog(this) == DialogResult.OK && taskListDialog.SelectedTask != null)
                            SelectedTask = taskListDialog.SelectedTask;
                    }
                    break;
                case ICalendarDialog.BAR_STYLES:
                    using (CalendarBarStylesDialog barStylesDialog = new CalendarBarStylesDialog(this))
                    {
                        if (barStylesDialog.ShowDialog(this) == DialogResult.OK)
                            LayoutCalendar();
                    }
                    break;
            }
        }
        #endregion

        #region Store and restore
        /// <summary>
        /// The type name, the styles, the zoom, the first week shown and the working time
        /// calendar, then ENDLIST. RestoreCalendar reads it back.
        /// </summary>
        public void StoreCalendar(ArrayList AL)
        {
            // The type's full name leads the block, so RestoreCalendar can tell whether the
            // entries are its own.
            AL.Add(GetType().ToString());
            StoreStyles(AL, calendarStyle, calendarDayStyles, calendarTaskStyles);
            AL.Add(StoreEnumerations.WEEKS);
            AL.Add(weeks);
            AL.Add(StoreEnumerations.FIRST_WEEK);
            AL.Add(firstWeek);
            AL.Add(StoreEnumerations.WORKING_CALENDAR);
            AL.Add(workingTimeCalendarID);
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Returns the index past what StoreCalendar wrote, or index itself when the list does
        /// not start with this type's name.
        /// </summary>
        public int RestoreCalendar(ArrayList AL, int index)
        {
            int i = index;
            // On a mismatch nothing more is read, and the unchanged index shows the caller that
            // nothing was consumed.
            if (AL[i++].ToString() != GetType().ToString())
                return index;
            i = RestoreStyles(AL, i, calendarStyle, calendarDayStyles, calendarTaskStyles);
            while (true)
            {
                switch ((StoreEnumerations)AL[i++])
                {
                    case StoreEnumerations.WEEKS:
                        // A stored week count below 1 is raised to 1.
                        weeks = Math.Max(1, (int)AL[i++]);
                        break;
                    case StoreEnumerations.FIRST_WEEK:
                        // The week is taken as stored, without re-aligning it to the week type.
                        firstWeek = (DateTime)AL[i++];
                        break;
                    case StoreEnumerations.WORKING_CALENDAR:
                        workingTimeCalendarID = (int)AL[i++];
                        // The calendar object is dropped, so the next data load looks it up by the
                        // restored ID.
                        workingTimeCalendar = null;
                        break;
                    case StoreEnumerations.ENDLIST:
                        return i;
                }
            }
        }
        #endregion

        #region Printing
        /// <summary>
        /// Draws weekCount weeks from the week of start into bounds, each weekHeight high, as the
        /// screen shows them: day names, week headings, day boxes and task bars. With month set
        /// (1-12) only that month's days are drawn. Tasks that do not fit are added to
        /// overflowTasks once each. Text goes through textOutputter when one is given.
        /// </summary>
        public void PrintWeeks(Graphics g, Rectangle bounds, DateTime start, int weekCount, int weekHeight, int month,
            List<ICalendarTask> overflowTasks, PrintTextOutputter textOutputter)
        {
            // Aligned to the week type, so printing starts on the same weekday as a screen row.
            start = GetFirstDayOfWeek(start);
            int days = calendarStyle.WeekDayCount;
            int left = WeekHeadingWidth;
            int dayWidth = Math.Max(1, (bounds.Width - left) / days);
            int laneHeight = LaneHeight;
            int barsTop = BarsTop;
            // Lanes come from the given row height, so a taller printed row shows more bars than
            // the screen does.
            int lanes = Math.Max(0, (weekHeight - barsTop - BarsBottom) / laneHeight);
            DrawGrid(g, bounds, start, weekCount, weekHeight, left, dayWidth);
            {
                for (int week = 0; week < weekCount; week++)
                {
                    DateTime weekStart = start.AddDays(7 * week);
                    int y = bounds.Y + DayHeaderHeight + week * weekHeight;
                    List<Placement> placements = PlaceWeek(weekStart, month);
                    for (int column = 0; column < days; column++)
                    {
                        DateTime day = weekStart.AddDays(column);
                        printDay.Date = day;
                        printDay.Style = GetDayStyle(day);
                        printDay.Font = Font;
                        // Days outside the month are painted blank; their borders were already
                        // drawn by DrawGrid.
                        printDay.Blank = month != 0 && day.Month != month;
                        // A column shows the indicator when any bar that does not fit covers it.
                        printDay.ShowOverflowIndicator = placements.Exists(p => p.Lane >= lanes && p.FirstColumn <= column && p.LastColumn >= column);
                        printDay.ProjectStartDate = startProjectDate;
                        printDay.ProjectEndDate = endProjectDate;
                        printDay.DoPaint(g, new Rectangle(bounds.X + left + column * dayWidth + 1, y + 1, dayWidth - 1, weekHeight - 1));
                    }
                    // Cleared so the shared day control is not left blank for its next use.
                    printDay.Blank = false;
                    foreach (Placement p in placements)
                    {
                        if (p.Lane >= lanes)
                        {
                            // A task goes into overflowTasks once, however many weeks it overflows
                            // in; with a null list this step is skipped.
                            if (overflowTasks != null && !overflowTasks.Contains(p.Task))
                                overflowTasks.Add(p.Task);
                            continue;
                        }
                        // A temporary bar control is built for each placement, printed into g at
                        // its bounds, and disposed.
                        using (CalendarTaskControl taskControl = new CalendarTaskControl(p.Task, p.DrawStart, p.DrawEnd))
                        {
                            taskControl.Font = Font;
                            taskControl.TextOutputter = textOutputter;
                            taskControl.Style = GetTaskStyle(p.Task);
                            taskControl.Highlights = GetHighlights(p.Task);
                            taskControl.SetBounds(bounds.X + left + p.FirstColumn * dayWidth + 3, y + barsTop + p.Lane * laneHeight + 1,
                                (p.LastColumn - p.FirstColumn + 1) * dayWidth - 5, laneHeight - 2);
                            taskControl.Print(g);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
