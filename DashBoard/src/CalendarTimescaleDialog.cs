/*
 * Lets the user edit how a calendar control draws its month, week and day headings, the text rows
 * and bars of each date box, and the background shading of six day types, with a live preview for
 * each. Initialize fills the option lists. LoadAll then builds working style objects from the
 * calendar's styles and sets the controls to match, with the initializing flag muting the change
 * handlers while it does so. Each change handler saves control values into a working style and
 * repaints one sample: the heading panel, the date-box sample (style 0) or the shading sample
 * (current exception type). OK writes everything into the calendar's own styles through SaveAll,
 * and the two default buttons either write to the static defaults or reload from them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DashBoard;
using ObraRo;

namespace DashBoard
{
    public partial class CalendarTimescaleDialog : Form
    {
        /// <summary>
        /// The designer adds no items to the combo boxes, so Initialize must run before the dialog
        /// is shown for the lists and samples to have content.
        /// </summary>
        public CalendarTimescaleDialog()
        {
            InitializeComponent();
            GraphicsServices.FixScaling(this);

            this.Icon = ApplicationIcons.favicon;

            this.helpProvider1.SetHelpKeyword(this, "CalendarTimescale.htm");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            Statistics.Increment(Statistics.STATISTICS_FIELDS.CALENDAR_TIMESCALE_SETTINGS_OPENED);
        }

        /// <summary>
        /// While true, every Update*Sample method returns at once. This stops SelectedIndex and
        /// DataSource changes made during setup from saving half-loaded control values back into
        /// the styles.
        /// </summary>
        bool initializing;
        /// <summary>
        /// Paint moves this back to a Sunday (or forward to the Monday for a five-day week), so
        /// after the first paint it no longer holds the value passed to Initialize.
        /// </summary>
        DateTime date = DateTime.Today;
        DateTime projectStartDate = DateTime.Today;
        DateTime projectEndDate = DateTime.Today;
        DMPCalendar workingTimeCalendar;
        List<DMPCalendar> calendars = new List<DMPCalendar>();
        CalendarControl calendar;

        /// <summary>
        /// Working copies that the dialog edits. They reach the calendar only through SaveAll.
        /// </summary>
        CalendarStyle calendarStyle = new CalendarStyle();
        /// <summary>
        /// One style per row of exceptionTypeListBox, in the same order, which gives six entries.
        /// Only BackBrushStyle differs between them once edited. The date-box row settings are
        /// written identically into all of them.
        /// </summary>
        CalendarDayStyle[] calendarDayStyles = new CalendarDayStyle[] {
            new CalendarDayStyle(),
            new CalendarDayStyle(new BrushStyleItem(HatchStyle.Percent25, Color.Silver)),
            new CalendarDayStyle(new BrushStyleItem(HatchStyle.Percent50, Color.Silver)),
            new CalendarDayStyle(new BrushStyleItem(true, false, Color.Aqua)),
            new CalendarDayStyle(new BrushStyleItem(HatchStyle.Percent25, Color.Aqua)),
            new CalendarDayStyle(new BrushStyleItem(HatchStyle.LightDownwardDiagonal, Color.Blue))
        };

        /// <summary>
        /// Layout sizes for the heading sample. Paint recomputes weekWidth, dayHeaderHeight and
        /// dayWidth from the current fonts and panel width. dayHeight stays at 75.
        /// </summary>
        int weekWidth = 50;
        int dayHeaderHeight = 20;
        int dayWidth = 125;
        int dayHeight = 75;

        /// <summary>
        /// Scratch style holding the unsaved Week Headings choices. Only the sample panel reads it,
        /// so the preview can change without touching calendarStyle.
        /// </summary>
        CalendarStyle weekHeadingsStyle = new CalendarStyle();
        Font weekHeadingFont;
        Font dayHeadingFont;
        List<GanttDateTimeFormatter.FormatInfo> monthTitles;
        List<GanttDateTimeFormatter.FormatInfo> dayTitles;
        List<GanttDateTimeFormatter.FormatInfo> weekTitles;

        List<GanttDateTimeFormatter.FormatInfo> topLeftRowFormats;
        List<GanttDateTimeFormatter.FormatInfo> topRightRowFormats;
        List<GanttDateTimeFormatter.FormatInfo> bottomLeftRowFormats;
        List<GanttDateTimeFormatter.FormatInfo> bottomRightRowFormats;
        /// <summary>
        /// Each combo box gets its own brush and colour list, filled once during initialization.
        /// </summary>
        List<BrushStyleItem> topBrushes = new List<BrushStyleItem>();
        List<BrushStyleItem> bottomBrushes = new List<BrushStyleItem>();
        List<Color> topColors = new List<Color>();
        List<Color> bottomColors = new List<Color>();

        CalendarDayStyle dateShadingStyle = new CalendarDayStyle();
        /// <summary>
        /// Index of the exception type whose shading the pattern and colour combo boxes currently
        /// show. It starts at 0.
        /// </summary>
        int exceptionTypeIndex;
        List<BrushStyleItem> dateShadingBrushes = new List<BrushStyleItem>();
        List<Color> dateShadingColors = new List<Color>();

        /// <summary>
        /// Stores the context, binds all option lists with change handlers muted, then loads the
        /// calendar's current styles into the controls.
        /// </summary>
        public void Initialize(CalendarControl calendar, DMPCalendar workingTimeCalendar, List<DMPCalendar> calendars, DateTime date, DateTime projectStartDate, DateTime projectEndDate)
        {
            this.calendar = calendar;
            this.workingTimeCalendar = workingTimeCalendar;
            this.calendars = calendars;
            this.date = date;
            this.projectStartDate = projectStartDate;
            this.projectEndDate = projectEndDate;
            initializing = true;
            InitializeWeekHeadings();
            InitializeDateBoxes();
            InitializeDateShading();
            initializing = false;
            // Runs after initializing is cleared because LoadAll manages the flag itself and must
            // end by refreshing the samples.
            LoadAll(calendar.CalendarStyle, calendar.CalendarDayStyles);
        }

        /// <summary>
        /// Precondition: CalendarDayStyles must have no more than six entries, since each one
        /// overwrites the matching slot of calendarDayStyles. Controls are set with handlers muted,
        /// and then each sample is refreshed once.
        /// </summary>
        void LoadAll(CalendarStyle CalendarStyle, CalendarDayStyle[] CalendarDayStyles)
        {
            this.calendarStyle = new CalendarStyle(CalendarStyle);
            for (int i = 0; i < CalendarDayStyles.Length; ++i)
                this.calendarDayStyles[i] = new CalendarDayStyle(CalendarDayStyles[i]);

            // Without muting, setting the first combo box would trigger a save of the other, not
            // yet loaded, controls into every style.
            initializing = true;
            LoadWeekHeadingsStyle();
            LoadDateBoxesStyle();
            LoadDateShadingStyle();
            initializing = false;

            UpdateCalendarSample();
            UpdateDateBoxSample();
            UpdateDateShadingSample();
        }

        /// <summary>
        /// The button's DialogResult closes the dialog after this handler runs. Cancel skips it, so
        /// the working copies are simply discarded.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            SaveAll(calendar.CalendarStyle, calendar.CalendarDayStyles);

            // With no selected item, such as when the saved calendar's UniqueID was not found, the
            // calendar's working-time calendar is left unchanged.
            if (workingTimeCalendarComboBox.SelectedItem != null)
                calendar.WorkingTimeCalendar = (DMPCalendar)workingTimeCalendarComboBox.SelectedItem;
        }

        /// <summary>
        /// Writes the dialog state into the target styles. Each target day style receives the same
        /// date-box rows from the controls and its own back brush from the matching working copy.
        /// </summary>
        void SaveAll(CalendarStyle CalendarStyle, CalendarDayStyle[] CalendarDayStyles)
        {
            SaveWeekHeadingsStyle(CalendarStyle);
            SaveDateShadingStyle(CalendarDayStyles[this.exceptionTypeIndex]);
            // Like LoadAll, this indexes calendarDayStyles by the target's length, so the target
            // must not have more than six entries.
            for (int i = 0; i < CalendarDayStyles.Length; ++i)
            {
                CalendarDayStyle SaveStyle = CalendarDayStyles[i];
                SaveDateBoxesStyle(SaveStyle);
                SaveStyle.BackBrushStyle = new BrushStyleItem(calendarDayStyles[i].BackBrushStyle);
            }
        }

        #region Week Headings
        /// <summary>
        /// Pixel row just under the read-only month heading box, leaving a 3-pixel gap. The
        /// day-name headers start here.
        /// </summary>
        int DayHeaderTop { get { return monthHeadingTextBox.Bottom + 3; } }
        /// <summary>
        /// Week headings start below the day-name header row.
        /// </summary>
        int CalendarDayTop { get { return DayHeaderTop + dayHeaderHeight; } }

        /// <summary>
        /// IndexOf returns -1 when a stored format is not in the list, which leaves that combo box
        /// with no selection. A later save would then store null.
        /// </summary>
        void LoadWeekHeadingsStyle()
        {
            this.monthTitleComboBox.SelectedIndex = monthTitles.IndexOf(calendarStyle.MonthFormat);
            this.dayTitleComboBox.SelectedIndex = dayTitles.IndexOf(calendarStyle.DayFormat);
            this.weekTitleComboBox.SelectedIndex = weekTitles.IndexOf(calendarStyle.WeekFormat);
            // Any week type other than FIVE_DAY_WEEK is shown as seven days.
            if (calendarStyle.TypeOfWeek == CalendarStyle.WeekType.FIVE_DAY_WEEK)
                this.week5RadioButton.Checked = true;
            else
                this.week7RadioButton.Checked = true;
        }

        void SaveWeekHeadingsStyle(CalendarStyle style)
        {
            style.MonthFormat = (GanttDateTimeFormatter.FormatInfo)monthTitleComboBox.SelectedItem;
            style.DayFormat = (GanttDateTimeFormatter.FormatInfo)dayTitleComboBox.SelectedItem;
            style.WeekFormat = (GanttDateTimeFormatter.FormatInfo)weekTitleComboBox.SelectedItem;
            if (week5RadioButton.Checked)
                style.TypeOfWeek = CalendarStyle.WeekType.FIVE_DAY_WEEK;
            else
                style.TypeOfWeek = CalendarStyle.WeekType.SEVEN_DAY_WEEK;
        }

        /// <summary>
        /// Day names use the form font. Week titles use a 7-point font of the same family, to fit
        /// the narrow week column.
        /// </summary>
        void InitializeWeekHeadings()
        {
            this.dayHeadingFont = this.Font;
            this.weekHeadingFont = new Font(this.Font.FontFamily, 7);

            this.monthTitles = GanttDateTimeFormatter.GetZoomFormats(GanttInterfaceHelperClass.ZOOMUNIT.MONTH);
            this.monthTitleComboBox.DataSource = this.monthTitles;
            this.monthTitleComboBox.DisplayMember = "UserString";

            this.dayTitles = GanttDateTimeFormatter.GetCalendaryDayTitleFormats();
            this.dayTitleComboBox.DataSource = this.dayTitles;
            this.dayTitleComboBox.DisplayMember = "UserString";

            this.weekTitles = GanttDateTimeFormatter.GetZoomFormats(GanttInterfaceHelperClass.ZOOMUNIT.WEEK);
            this.weekTitleComboBox.DataSource = this.weekTitles;
            this.weekTitleComboBox.DisplayMember = "UserString";
        }

        /// <summary>
        /// Every Week Headings control routes to UpdateCalendarSample. Switching radio buttons
        /// raises both CheckedChanged events, so the sample redraws twice.
        /// </summary>
        private void monthTitleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCalendarSample();
        }

        private void dayTitleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCalendarSample();
        }

        private void weekTitleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCalendarSample();
        }

        private void week7RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCalendarSample();
        }

        private void week5RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCalendarSample();
        }

        /// <summary>
        /// Copies the current choices into weekHeadingsStyle, updates the month text and forces an
        /// immediate repaint of the panel.
        /// </summary>
        void UpdateCalendarSample()
        {
            if (initializing)
                return;
            SaveWeekHeadingsStyle(weekHeadingsStyle);
            UpdateCalendarHeading();
            calendarSamplePanel.Refresh();
        }

        /// <summary>
        /// Steps forward from date, one day at a time, until it has advanced WeekDayCount days or
        /// has entered the next month, and titles the heading with the day it reaches. For example,
        /// Oct 29 with a 7-day week stops at Nov 1, giving November; Oct 10 stops at Oct 17, giving
        /// October.
        /// </summary>
        void UpdateCalendarHeading()
        {
            DateTime temp = this.date;
            for (int i = 0; i < this.weekHeadingsStyle.WeekDayCount; ++i)
            {
                if (temp.Month != date.Month)
                    break;
                temp += TimeSpan.FromDays(1);
            }
            monthHeadingTextBox.Text = GanttDateTimeFormatter.DateFormat(temp, projectStartDate, projectEndDate, weekHeadingsStyle.MonthFormat);
        }

        /// <summary>
        /// Draws one sample week: a week title cell on the left, then a row of day-name headers,
        /// then a border around the area below the month heading.
        /// </summary>
        private void calendarSamplePanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The week column is the measured width of the format's longest string in the week
            // font plus 10 pixels, and never less than 10.
            weekWidth = (int)Math.Max(10, g.MeasureString(weekHeadingsStyle.WeekFormat.MaxLengthString, weekHeadingFont).Width + 10);
            dayHeaderHeight = (int)(g.MeasureString("Wy", this.Font).Height + 4); // measure some letters for height
            // Integer division, so any leftover pixels stay unused. For example, a 550-pixel panel
            // with a 60-pixel week column and 7 days gives 490 / 7 = 70.
            dayWidth = (calendarSamplePanel.Width - weekWidth) / weekHeadingsStyle.WeekDayCount;

            // move to sunday
            while (date.DayOfWeek != DayOfWeek.Sunday)
                date -= TimeSpan.FromDays(1);

            // The loop above steps back at most six days to reach a Sunday. A five-day week then
            // starts on the following Monday.
            if (weekHeadingsStyle.TypeOfWeek == CalendarStyle.WeekType.FIVE_DAY_WEEK)
                date += TimeSpan.FromDays(1);

            // paint week
            int x = 0;
            // The week cell sits below the day-name header row, level with where the day boxes
            // would be.
            int y = CalendarDayTop;
            DateTime temp2 = this.date;
            PaintWeekHeading(g, temp2, x, y);
            y += calendarSamplePanel.Height;
            x += weekWidth;

            // paint headings and boxes
            y = DayHeaderTop;
            DateTime temp = this.date;
            // Seven-day weeks add the Sunday before, and the Saturday after, the five weekdays
            // painted unconditionally below. This gives 7 or 5 headers.
            if (weekHeadingsStyle.TypeOfWeek == CalendarStyle.WeekType.SEVEN_DAY_WEEK)
            {
                PaintDayOfWeekHeading(g, temp, x, y);
                x += dayWidth;
                temp += TimeSpan.FromDays(1);
            }
            PaintDayOfWeekHeading(g, temp, x, y);
            x += dayWidth;
            temp += TimeSpan.FromDays(1);

            PaintDayOfWeekHeading(g, temp, x, y);
            x += dayWidth;
            temp += TimeSpan.FromDays(1);

            PaintDayOfWeekHeading(g, temp, x, y);
            x += dayWidth;
            temp += TimeSpan.FromDays(1);

            PaintDayOfWeekHeading(g, temp, x, y);
            x += dayWidth;
            temp += TimeSpan.FromDays(1);

            PaintDayOfWeekHeading(g, temp, x, y);
            x += dayWidth;
            temp += TimeSpan.FromDays(1);

            if (weekHeadingsStyle.TypeOfWeek == CalendarStyle.WeekType.SEVEN_DAY_WEEK)
            {
                PaintDayOfWeekHeading(g, temp, x, y);
                x += dayWidth;
                temp += TimeSpan.FromDays(1);
            }

            // paint border
            g.DrawRectangle(weekHeadingsStyle.BorderPen, 0, DayHeaderTop, calendarSamplePanel.Width - 1, calendarSamplePanel.Height - DayHeaderTop - 1);
        }

        /// <summary>
        /// Fills, outlines and labels one header cell with DayFormat. The text is laid out in the
        /// cell rectangle using the style's DayStringFormat.
        /// </summary>
        void PaintDayOfWeekHeading(Graphics g, DateTime dayOfWeek, int x, int y)
        {
            g.FillRectangle(SystemBrushes.Control, x, y, dayWidth, dayHeaderHeight);
            g.DrawRectangle(weekHeadingsStyle.BorderPen, x, y, dayWidth, dayHeaderHeight);
            g.DrawString(GanttDateTimeFormatter.DateFormat(dayOfWeek, projectStartDate, projectEndDate, weekHeadingsStyle.DayFormat), dayHeadingFont, Brushes.Black, new RectangleF(x, y, dayWidth, dayHeaderHeight), weekHeadingsStyle.DayStringFormat);
        }

        /// <summary>
        /// Same pattern as the day headers, but the cell is weekWidth by dayHeight, drawn in the
        /// small week font, and formatted with WeekFormat.
        /// </summary>
        void PaintWeekHeading(Graphics g, DateTime week, int x, int y)
        {
            g.FillRectangle(SystemBrushes.Control, x, y, weekWidth, dayHeight);
            g.DrawRectangle(weekHeadingsStyle.BorderPen, x, y, weekWidth, dayHeight);
            g.DrawString(GanttDateTimeFormatter.DateFormat(week, projectStartDate, projectEndDate, weekHeadingsStyle.WeekFormat), weekHeadingFont, Brushes.Black, new RectangleF(x, y, weekWidth, dayHeight), weekHeadingsStyle.DayStringFormat);
        }

        #endregion

        #region Date Boxes

        /// <summary>
        /// Reads from style 0 because every day style carries the same row settings (see
        /// UpdateDateBoxSample).
        /// </summary>
        void LoadDateBoxesStyle()
        {
            CalendarDayStyle style = calendarDayStyles[0];

            this.topLeftComboBox.SelectedIndex = topLeftRowFormats.IndexOf(style.TopLeftFormat);
            this.topRightComboBox.SelectedIndex = topRightRowFormats.IndexOf(style.TopRightFormat);
            this.bottomLeftComboBox.SelectedIndex = bottomLeftRowFormats.IndexOf(style.BottomLeftFormat);
            this.bottomRightComboBox.SelectedIndex = bottomRightRowFormats.IndexOf(style.BottomRightFormat);
            // The pattern lookup compares against a copy recoloured to Black, so the bar's actual
            // colour does not affect which pattern is selected. The colour is matched separately
            // in the next combo box.
            BrushStyleItem temp = new BrushStyleItem(style.TopBarBrushStyle);
            temp.Color = Color.Black;
            this.topHatchStyleComboBox.SelectedIndex = topBrushes.IndexOf(temp);
            this.topColorComboBox.SelectedIndex = topColors.IndexOf(style.TopBarBrushStyle.Color);
            temp = new BrushStyleItem(style.BottomBarBrushStyle);
            temp.Color = Color.Black;
            this.bottomHatchStyleComboBox.SelectedIndex = bottomBrushes.IndexOf(temp);
            this.bottomColorComboBox.SelectedIndex = bottomColors.IndexOf(style.BottomBarBrushStyle.Color);
        }

        /// <summary>
        /// A format combo box without a selection stores null. Brush fields are left untouched when
        /// their combo box has no selection.
        /// </summary>
        void SaveDateBoxesStyle(CalendarDayStyle style)
        {
            style.TopLeftFormat = (GanttDateTimeFormatter.FormatInfo)topLeftComboBox.SelectedItem;
            style.TopRightFormat = (GanttDateTimeFormatter.FormatInfo)topRightComboBox.SelectedItem;
            style.BottomLeftFormat = (GanttDateTimeFormatter.FormatInfo)bottomLeftComboBox.SelectedItem;
            style.BottomRightFormat = (GanttDateTimeFormatter.FormatInfo)bottomRightComboBox.SelectedItem;
            // The pattern replaces the whole brush object, so the colour must be applied after it.
            // In the other order, the chosen colour would be lost with the old brush.
            if (topHatchStyleComboBox.SelectedItem != null)
                style.TopBarBrushStyle = new BrushStyleItem((BrushStyleItem)topHatchStyleComboBox.SelectedItem);
            if (topColorComboBox.SelectedItem != null)
                style.TopBarBrushStyle.Color = Color.FromName((string)(topColorComboBox.SelectedItem));
            if (bottomHatchStyleComboBox.SelectedItem != null)
                style.BottomBarBrushStyle = new BrushStyleItem((BrushStyleItem)bottomHatchStyleComboBox.SelectedItem);
            if (bottomColorComboBox.SelectedItem != null)
                style.BottomBarBrushStyle.Color = Color.FromName((string)(bottomColorComboBox.SelectedItem));
        }

        /// <summary>
        /// The sample shows the overflow indicator even though the designer turned it off.
        /// </summary>
        void InitializeDateBoxes()
        {
            dateBoxSampleCalendarDayControl.ShowOverflowIndicator = true;

            // Each combo box gets its own list. Combo boxes bound to one shared list would share a
            // currency position and change selection together.
            topLeftRowFormats = GetDayRowFormats();
            this.topLeftComboBox.DataSource = topLeftRowFormats;
            this.topLeftComboBox.DisplayMember = "UserString";

            topRightRowFormats = GetDayRowFormats();
            this.topRightComboBox.DataSource = topRightRowFormats;
            this.topRightComboBox.DisplayMember = "UserString";

            bottomLeftRowFormats = GetDayRowFormats();
            this.bottomLeftComboBox.DataSource = bottomLeftRowFormats;
            this.bottomLeftComboBox.DisplayMember = "UserString";

            bottomRightRowFormats = GetDayRowFormats();
            this.bottomRightComboBox.DataSource = bottomRightRowFormats;
            this.bottomRightComboBox.DisplayMember = "UserString";

            // Each pattern combo box gets its own list, filled with ProjectBrushes.
            topBrushes.AddRange(BrushStyleItem.ProjectBrushes);
            this.topHatchStyleComboBox.Brushes = topBrushes;
            this.topHatchStyleComboBox.InitializeDropDown(false);

            bottomBrushes.AddRange(BrushStyleItem.ProjectBrushes);
            this.bottomHatchStyleComboBox.Brushes = bottomBrushes;
            this.bottomHatchStyleComboBox.InitializeDropDown(false);

            this.topColorComboBox.Colors = topColors;
            this.topColorComboBox.InitializeDropDown(false, true);

            this.bottomColorComboBox.Colors = bottomColors;
            this.bottomColorComboBox.InitializeDropDown(false, true);
        }

        /// <summary>
        /// Builds the choices for a date-box row: day formats first, then year, half-year, quarter,
        /// month, trimonth and week formats not already present by display text. The overflow
        /// indicator format is placed at the top.
        /// </summary>
        List<GanttDateTimeFormatter.FormatInfo> GetDayRowFormats()
        {
            List<GanttDateTimeFormatter.FormatInfo> rowFormats = GanttDateTimeFormatter.GetZoomFormats(GanttInterfaceHelperClass.ZOOMUNIT.DAY, false);
            AddUniqueFormats(rowFormats, GanttDateTimeFormatter.GetZoomFormats(GanttInterfaceHelperClass.ZOOMUNIT.YEAR, false));
            AddUniqueFormats(rowFormats, GanttDateTimeFormatter.GetZoomFormats(GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false));
            AddUniqueFormats(rowFormats, GanttDateTimeFormatter.GetZoomFormats(GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false));
            AddUniqueFormats(rowFormats, GanttDateTimeFormatter.GetZoomFormats(GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false));
            AddUniqueFormats(rowFormats, GanttDateTimeFormatter.GetZoomFormats(GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false));
            AddUniqueFormats(rowFormats, GanttDateTimeFormatter.GetZoomFormats(GanttInterfaceHelperClass.ZOOMUNIT.WEEK));
            rowFormats.Insert(0, GanttDateTimeFormatter.OverflowIndicatorFormat);
            return rowFormats;
        }

        /// <summary>
        /// Skips any format whose UserString already appears in destination, so the first one with
        /// a given text wins. Because destination grows as it goes, duplicates within source are
        /// dropped too.
        /// </summary>
        void AddUniqueFormats(List<GanttDateTimeFormatter.FormatInfo> destination, List<GanttDateTimeFormatter.FormatInfo> source)
        {
            foreach (GanttDateTimeFormatter.FormatInfo format in source)
                if (!destination.Exists(f => f.UserString == format.UserString))
                    destination.Add(format);
        }

        private void topLeftComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateBoxSample();
        }

        private void topRightComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateBoxSample();
        }

        private void topHatchStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateBoxSample();
        }

        private void topColorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateBoxSample();
        }

        private void bottomLeftComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateBoxSample();
        }

        private void bottomRightComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateBoxSample();
        }

        private void bottomHatchStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateBoxSample();
        }

        private void bottomColorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateBoxSample();
        }

        /// <summary>
        /// Every change on the Date Boxes page runs through here.
        /// </summary>
        void UpdateDateBoxSample()
        {
            if (initializing)
                return;
            // Saves into all six styles, not just the previewed one, so the top and bottom row
            // settings stay the same for every exception type.
            foreach (CalendarDayStyle style in calendarDayStyles)
                SaveDateBoxesStyle(style);
            dateBoxSampleCalendarDayControl.Style = calendarDayStyles[0];
            dateBoxSampleCalendarDayControl.Refresh();
        }

        #endregion

        #region Date Shading

        /// <summary>
        /// Same Black-recolouring lookup as the date boxes, applied to the back brush of the
        /// selected exception type.
        /// </summary>
        void LoadDateShadingStyle()
        {
            CalendarDayStyle style = calendarDayStyles[this.exceptionTypeIndex];

            BrushStyleItem temp = new BrushStyleItem(style.BackBrushStyle);
            temp.Color = Color.Black;
            this.exceptionTypeHatchStyleComboBox.SelectedIndex = dateShadingBrushes.IndexOf(temp);
            this.exceptionTypeColorComboBox.SelectedIndex = dateShadingColors.IndexOf(style.BackBrushStyle.Color);
        }

        /// <summary>
        /// As with the bars, the pattern must be set before the colour, because setting the pattern
        /// replaces the brush.
        /// </summary>
        void SaveDateShadingStyle(CalendarDayStyle style)
        {
            if (exceptionTypeHatchStyleComboBox.SelectedItem != null)
                style.BackBrushStyle = new BrushStyleItem((BrushStyleItem)exceptionTypeHatchStyleComboBox.SelectedItem);
            if (exceptionTypeColorComboBox.SelectedItem != null)
                style.BackBrushStyle.Color = Color.FromName((string)(exceptionTypeColorComboBox.SelectedItem));
        }

        void InitializeDateShading()
        {
            // Selects the first exception type. The handler this raises does nothing, because
            // initializing is set.
            this.exceptionTypeListBox.SelectedIndex = this.exceptionTypeIndex;

            this.dateShadingBrushes.AddRange(BrushStyleItem.ProjectBrushes);
            this.exceptionTypeHatchStyleComboBox.Brushes = dateShadingBrushes;
            this.exceptionTypeHatchStyleComboBox.InitializeDropDown(false);

            this.exceptionTypeColorComboBox.Colors = dateShadingColors;
            this.exceptionTypeColorComboBox.InitializeDropDown(false, true);

            // Selects the calendar with the same UniqueID as workingTimeCalendar. If there is
            // none, FindIndex gives -1 and the combo box has no selection, so OK leaves the
            // calendar's setting as it was.
            workingTimeCalendarComboBox.DataSource = calendars;
            workingTimeCalendarComboBox.DisplayMember = "Name";
            if (workingTimeCalendar != null)
                workingTimeCalendarComboBox.SelectedIndex = calendars.FindIndex(cal => cal.UniqueID == workingTimeCalendar.UniqueID);
        }

        private void exceptionTypeHatchStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateShadingSample();
        }

        private void exceptionTypeColorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateShadingSample();
        }

        private void exceptionTypeListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDateShadingSample();
        }

        /// <summary>
        /// Handles both shading edits and changes of exception type, in an order that keeps each
        /// type's edits.
        /// </summary>
        void UpdateDateShadingSample()
        {
            if (initializing)
                return;
            // Runs before the index changes, so pending pattern and colour choices are stored in
            // the previously selected type. For example, on moving from row 0 to row 3, the combo
            // values go into style 0 and then the combos show style 3.
            SaveDateShadingStyle(calendarDayStyles[this.exceptionTypeIndex]);
            if (exceptionTypeListBox.SelectedIndex != -1 && exceptionTypeListBox.SelectedIndex != this.exceptionTypeIndex)
            {
                this.exceptionTypeIndex = exceptionTypeListBox.SelectedIndex;
                // Muted so that loading the new type's values into the combo boxes does not
                // re-enter here and save them back.
                initializing = true;
                LoadDateShadingStyle();
                initializing = false;
            }
            dateShadingSampleCalendarDayControl.Style = calendarDayStyles[this.exceptionTypeIndex];
            dateShadingSampleCalendarDayControl.Refresh();
        }

        #endregion

        /// <summary>
        /// Writes the current dialog state into the static default styles and then persists them.
        /// The calendar being edited is not changed.
        /// </summary>
        private void setToDefaultButton_Click(object sender, EventArgs e)
        {
            SaveAll(CalendarControl.DefaultCalendarStyle, CalendarControl.DefaultCalendarDayStyles);
            CalendarControl.SaveDefaultCalendarSettings();
        }

        /// <summary>
        /// Reloads the working copies and controls from the defaults. The calendar changes only if
        /// OK is pressed, and the working-time calendar choice is left alone.
        /// </summary>
        private void resetToDefaultButton_Click(object sender, EventArgs e)
        {
            LoadAll(CalendarControl.DefaultCalendarStyle, CalendarControl.DefaultCalendarDayStyles);
        }
    }
}
