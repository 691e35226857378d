/*
 * Builds the printed calendar one page at a time, driven by the base class's PrintPage callback.
 * The first call runs BuildPages, which turns the date range into pages of WeekBlocks. Each call
 * then goes through PrintNextPage: the title, then either the next run of overflow lines or the
 * next calendar page with its legend, then the footer. DrawCalendarPage passes each block to
 * CalendarControl.PrintWeeks, which fills a per-page list with tasks that did not fit.
 * MakeOverflowLines turns those tasks into lines, and any pending lines are always drained before
 * the next calendar page starts. The pages, calendarPage and overflowIndex fields carry the
 * position across calls, and pages is built only while it is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Logging = ObraRo.Logging;

namespace DashBoard
{
    /// <summary>
    /// Prints the calendar view: a month (or two) per page, a number of weeks per page, or as many
    /// weeks as fit at the height shown on screen. The calendar draws the weeks itself
    /// (CalendarControl.PrintWeeks); this class lays them out on the pages, adds the title, the
    /// month or date heading, the legend of bar styles and the footer, and lists the tasks that did
    /// not fit into their day boxes after every page or after the last one.
    /// </summary>
    public class ProjectCalendarPrinter : PrinterBase
    {
        /// <summary>
        /// First, bold line of every overflow list. MakeOverflowLines adds it only when there is at
        /// least one task.
        /// </summary>
        private const string OverflowHeading = "Tasks that did not fit in the calendar";
        /// <summary>
        /// Matched by index with Calendar.CalendarTaskStyles. DrawLegend draws only as many entries
        /// as both arrays have.
        /// </summary>
        private static readonly string[] LegendTexts = { "Task", "Critical task", "Milestone", "Marked task", "Summary task", "Project summary", "External task" };

        protected CalendarControl Calendar;
        protected ICalendarSource Source;

        /// <summary>
        /// When true, BuildPages takes the range from the source's project start and end dates and
        /// ignores TimescaleFromDate and TimescaleToDate.
        /// </summary>
        public bool TimescaleEntireProject = true;
        public bool TimescaleSelectedDates;
        public DateTime TimescaleFromDate;
        public DateTime TimescaleToDate;

        public bool PrintLegend = true;
        public bool PrintTitle = true;

        /// <summary>
        /// BuildPages checks MonthsPerPageEnabled before WeeksPerPageEnabled. When both are false,
        /// the number of weeks comes from the on-screen week height.
        /// </summary>
        public bool MonthsPerPageEnabled = true;
        public int MonthsPerPage = 1;
        public bool WeeksPerPageEnabled;
        public int WeeksPerPage = 4;
        /// <summary>
        /// Used only when neither months nor weeks per page is enabled. Each week is then drawn at
        /// Calendar.WeekHeight instead of being stretched to fill its block.
        /// </summary>
        public bool WeekHeightAsScreen;
        /// <summary>
        /// Affects month pages only, where it makes WeekBlock.Month the month number passed to
        /// PrintWeeks.
        /// </summary>
        public bool OnlyShowDaysInMonth;

        /// <summary>
        /// When false, PrintWeeks gets a null list and no overflow lines are ever made.
        /// </summary>
        public bool ShowOverflowTasks;
        /// <summary>
        /// When true, each calendar page's overflow is listed right after that page. Otherwise
        /// tasks collect across all pages and are listed once, after the last calendar page.
        /// </summary>
        public bool ShowOverflowTasksAfterEveryPage;
        public bool ShowOverflowTasksAfterLastPage = true;
        public bool GroupOverflowTasksByDate;

        /// <summary>
        /// Weeks drawn together under one heading. Month is 1-12 when only that month's days are
        /// drawn, otherwise 0.
        /// </summary>
        private class WeekBlock
        {
            /// <summary>
            /// First day of the first drawn week, as returned by Calendar.GetFirstDayOfWeek.
            /// </summary>
            public DateTime Start;
            public int Weeks;
            public int Month;
            public string Heading;
        }

        /// <summary>
        /// One line of the overflow list. Bold lines are headings and are drawn without indent.
        /// </summary>
        private class OverflowLine
        {
            public string Text;
            public bool Bold;
        }

        /// <summary>
        /// Null until the first PrintPage call. Each inner list holds the blocks of one calendar
        /// page.
        /// </summary>
        private List<List<WeekBlock>> pages;
        /// <summary>
        /// Index in pages of the next calendar page to draw.
        /// </summary>
        private int calendarPage;
        /// <summary>
        /// Tasks gathered for the single list after the last page, with no duplicates. In
        /// every-page mode it is cleared after each page.
        /// </summary>
        private List<ICalendarTask> overflowTasks = new List<ICalendarTask>();
        /// <summary>
        /// Lines from overflowIndex onward are still to be drawn. While any remain, PrintNextPage
        /// draws them instead of the next calendar page.
        /// </summary>
        private List<OverflowLine> overflowLines = new List<OverflowLine>();
        private int overflowIndex;

        public ProjectCalendarPrinter(CalendarControl calendar, ICalendarSource source, PrintDocument printDoc, string title)
            : base(printDoc, title)
        {
            this.Calendar = calendar;
            this.Source = source;
        }

        #region Layout
        /// <summary>
        /// Height of the day-name row the calendar draws above the weeks, unscaled.
        /// </summary>
        private int DayHeaderHeight
        {
            // Uses the control font when the style sets no day font. The result is 4 more than the
            // font height, so a 13-unit font gives 17.
            get { return (Calendar.CalendarStyle.DayFont ?? Calendar.Font).Height + 4; }
        }

        private float GetHeadingHeight(Graphics g)
        {
            // A heading row is 1.6 times the height of one line of the base font, measured on the
            // sample text "Wy".
            return CalculateTextSize(g, "Wy", GetBaseFont()).Height * 1.6f;
        }

        /// <summary>
        /// Height left for the weeks on a page, in page units.
        /// </summary>
        private float GetCalendarAreaHeight(Graphics g)
        {
            // Both BuildPages and DrawCalendarPage use this value, so the week count chosen for
            // as-on-screen mode matches the space the blocks later share. The legend height is
            // zero when the legend is off.
            float height = clientAreaHeight - GetFooterHeight(g) - GetLegendHeight(g);
            if (PrintTitle) height -= GetTitleHeight(g);
            return height;
        }

        /// <summary>
        /// Splits the printed dates into pages of week blocks.
        /// </summary>
        private void BuildPages(Graphics g)
        {
            pages = new List<List<WeekBlock>>();
            // A reversed range shrinks to its start date, so at least one month or one week page
            // is made.
            DateTime start = TimescaleEntireProject ? Source.GetProjectStartDate() : TimescaleFromDate;
            DateTime end = TimescaleEntireProject ? Source.GetProjectEndDate() : TimescaleToDate;
            if (end < start) end = start;

            if (MonthsPerPageEnabled)
            {
                // A zero or negative MonthsPerPage still gives one month per page.
                int monthsPerPage = Math.Max(1, MonthsPerPage);
                List<WeekBlock> page = null;
                // Starts from the first of the start month. A new page begins when the current one
                // holds monthsPerPage blocks. Example: with two per page, January to March gives
                // the pages [Jan, Feb] and [Mar].
                for (DateTime month = new DateTime(start.Year, start.Month, 1); month <= end; month = month.AddMonths(1))
                {
                    if (page == null || page.Count == monthsPerPage)
                    {
                        page = new List<WeekBlock>();
                        pages.Add(page);
                    }
                    WeekBlock block = new WeekBlock();
                    block.Start = Calendar.GetFirstDayOfWeek(month);
                    // Counts from the week holding the 1st to the week holding the last day.
                    // Example: if the last day's week starts 28 days after the first week's start,
                    // the block has 28 / 7 + 1 = 5 weeks.
                    block.Weeks = (Calendar.GetFirstDayOfWeek(month.AddMonths(1).AddDays(-1)) - block.Start).Days / 7 + 1;
                    block.Month = OnlyShowDaysInMonth ? month.Month : 0;
                    // The heading uses the month format and always passes the project's start and
                    // end dates, even when a selected range is printed.
                    block.Heading = GanttDateTimeFormatter.DateFormat(month, Source.GetProjectStartDate(), Source.GetProjectEndDate(), Calendar.CalendarStyle.MonthFormat);
                    page.Add(block);
                }
                // Month mode returns here, so the week count and week height settings have no
                // effect.
                return;
            }

            int weeksPerPage;
            if (WeeksPerPageEnabled)
                weeksPerPage = Math.Max(1, WeeksPerPage);
            else
            {
                // As on screen: as many weeks of the shown height as fit below the heading.
                float height = (GetCalendarAreaHeight(g) - GetHeadingHeight(g)) / ScaleFactor - DayHeaderHeight;
                // Example: 700 units left at scale 1, a 17-unit day header and a WeekHeight of 100
                // give (int)(683 / 100) = 6 weeks. The Max calls keep at least one week and avoid
                // dividing by zero.
                weeksPerPage = Math.Max(1, (int)(height / Math.Max(1, Calendar.WeekHeight)));
            }
            // Each step makes a page with a single block, starting at the week that holds the
            // start date. The last page can run past the end date.
            for (DateTime week = Calendar.GetFirstDayOfWeek(start); week <= end; week = week.AddDays(7 * weeksPerPage))
            {
                WeekBlock block = new WeekBlock();
                block.Start = week;
                block.Weeks = weeksPerPage;
                // The heading spans the block's first to last day, which is start plus 27 days for
                // four weeks.
                block.Heading = week.ToShortDateString() + " - " + week.AddDays(7 * weeksPerPage - 1).ToShortDateString();
                pages.Add(new List<WeekBlock>(new WeekBlock[] { block }));
            }
        }
        #endregion

        #region Pages
        public override bool PrintPage(Graphics g)
        {
            try
            {
                // Layout measures text, so it waits for the first Graphics handed to PrintPage.
                if (pages == null) BuildPages(g);
                bool skip, more;
                do
                {
                    // Pages outside the chosen range are laid out, so the overflow lists and
                    // page numbers stay the same, and then wiped.
                    skip = !PrintThisPage();
                    more = PrintNextPage(g);
                    if (skip) g.Clear(Color.White);
                }
                while (skip && more);
                // Another page is reported only when this class has more to draw and the base
                // class's MorePagesToPrint also returns true.
                return more && MorePagesToPrint();
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown to the user, and returning false ends the print
                // job.
                Logging.Log(ex);
                MelnoTia.LiveProject.UI.MessageBoxes.PrintingFailed(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Prints the next calendar or overflow page and returns whether another page follows.
        /// </summary>
        private bool PrintNextPage(Graphics g)
        {
            // The outputter gets the 1-based number of the page about to be drawn, while
            // pageNumber itself moves on only after the footer.
            TextOutputter.SetPageNumber(pageNumber + 1);
            titlePrintedForPage = false;
            footerPrintedForPage = false;
            // DrawLegend returns early once legendPrintedForPage is set, so clearing it here
            // allows one legend on this page.
            legendPrintedForPage = false;
            currentY = topMargin;
            if (PrintTitle) DrawTitle(g);

            // Pending overflow lines come first. An overflow page gets the title and footer but no
            // calendar and no legend.
            if (overflowIndex < overflowLines.Count)
            {
                DrawOverflowLines(g);
            }
            else if (calendarPage < pages.Count)
            {
                // A fresh list for this page collects the tasks PrintWeeks could not fit.
                List<ICalendarTask> pageOverflow = new List<ICalendarTask>();
                DrawCalendarPage(g, pages[calendarPage], pageOverflow);
                calendarPage++;
                DrawLegend(g);
                if (ShowOverflowTasks)
                {
                    foreach (ICalendarTask task in pageOverflow)
                        if (!overflowTasks.Contains(task)) overflowTasks.Add(task);
                    if (ShowOverflowTasksAfterEveryPage)
                    {
                        // MakeOverflowLines sorts the list and resets overflowIndex, so the next
                        // call prints these lines before the following calendar page.
                        MakeOverflowLines(pageOverflow);
                        overflowTasks.Clear();
                    }
                    else if (calendarPage == pages.Count)
                        MakeOverflowLines(overflowTasks);
                }
            }
            DrawFooter(g);
            pageNumber++;
            // Example: three calendar pages, every-page overflow, and a list after page 2 that
            // needs two pages print as calendar, calendar, overflow, overflow, calendar.
            return overflowIndex < overflowLines.Count || calendarPage < pages.Count;
        }

        /// <summary>
        /// Draws bold single-line text, centred vertically in a row of heading height across the
        /// client width, then moves currentY below the row.
        /// </summary>
        private void DrawHeading(Graphics g, string text)
        {
            float height = GetHeadingHeight(g);
            using (Font font = new Font(GetBaseFont(), FontStyle.Bold))
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                format.FormatFlags = StringFormatFlags.NoWrap;
                DrawText(g, text, font, Brushes.Black, new RectangleF(leftMargin, currentY, clientAreaWidth, height), format);
            }
            currentY += height;
        }

        /// <summary>
        /// Shares the calendar area between the blocks of the page. The calendar draws each block
        /// unscaled under a scale transform, so its bounds are divided by ScaleFactor.
        /// </summary>
        private void DrawCalendarPage(Graphics g, List<WeekBlock> blocks, List<ICalendarTask> pageOverflow)
        {
            // Each block gets an equal share of the area, heading included. Example: 900 units and
            // two months per page give 450 units each.
            float blockHeight = GetCalendarAreaHeight(g) / blocks.Count;
            foreach (WeekBlock block in blocks)
            {
                float top = currentY;
                DrawHeading(g, block.Heading);
                // The weeks get whatever height the heading left in the block.
                float weeksHeight = blockHeight - (currentY - top);
                int weekHeight;
                // Screen height is kept only in as-on-screen mode, where BuildPages already chose
                // a week count that fits. Otherwise the rows are stretched. Example: 420 units at
                // scale 1, a 17-unit header and 5 weeks give (420 - 17) / 5 = 80.
                if (WeekHeightAsScreen && !MonthsPerPageEnabled && !WeeksPerPageEnabled)
                    weekHeight = Calendar.WeekHeight;
                else
                    weekHeight = Math.Max(1, (int)((weeksHeight / ScaleFactor - DayHeaderHeight) / block.Weeks));

                // Example: a 100-unit left margin at scale 2 becomes 50, and the scale transform
                // below puts it back at 100 on the page.
                Rectangle bounds = new Rectangle((int)(leftMargin / ScaleFactor), (int)(currentY / ScaleFactor),
                    (int)(clientAreaWidth / ScaleFactor), DayHeaderHeight + block.Weeks * weekHeight);
                // The page transform is saved and restored, so the scale applies only inside
                // PrintWeeks and not to the headings, legend or footer.
                System.Drawing.Drawing2D.Matrix page = g.Transform;
                g.ScaleTransform(ScaleFactor, ScaleFactor);
                Calendar.PrintWeeks(g, bounds, block.Start, block.Weeks, weekHeight, block.Month, ShowOverflowTasks ? pageOverflow : null, TextOutputter);
                g.Transform = page;
                // The next block starts at a fixed offset, whatever height the calendar actually
                // drew.
                currentY = top + blockHeight;
            }
        }

        /// <summary>
        /// The overflow list: tasks by start date, under a line for each date when grouped.
        /// </summary>
        private void MakeOverflowLines(List<ICalendarTask> tasks)
        {
            // Clearing the lines and resetting the index drops any lines not yet drawn.
            overflowLines.Clear();
            overflowIndex = 0;
            // An empty task list gives no lines, not even the heading, so no overflow page
            // follows.
            if (tasks.Count == 0) return;
            // Sorts by start date, then by ID, so tasks that start together still come out in a
            // fixed order.
            tasks.Sort(delegate(ICalendarTask a, ICalendarTask b)
            {
                int c = a.GetStartDate().CompareTo(b.GetStartDate());
                return c != 0 ? c : a.GetID().CompareTo(b.GetID());
            });
            AddOverflowLine(OverflowHeading, true);
            // Starting at DateTime.MinValue makes the first grouped task open a date line.
            DateTime day = DateTime.MinValue;
            foreach (ICalendarTask task in tasks)
            {
                if (GroupOverflowTasksByDate && task.GetStartDate().Date != day)
                {
                    day = task.GetStartDate().Date;
                    AddOverflowLine(day.ToLongDateString(), true);
                }
                string text = task.GetID().ToString() + "  " + task.GetName();
                // Ungrouped lines carry their own date range, because no date line stands above
                // them.
                if (!GroupOverflowTasksByDate)
                    text += "  (" + task.GetStartDate().ToShortDateString() + " - " + task.GetFinishDate().ToShortDateString() + ")";
                AddOverflowLine(text, false);
            }
        }

        private void AddOverflowLine(string text, bool bold)
        {
            OverflowLine line = new OverflowLine();
            line.Text = text;
            line.Bold = bold;
            overflowLines.Add(line);
        }

        private void DrawOverflowLines(Graphics g)
        {
            // Lines stop above the footer. No legend space is kept, because overflow pages draw no
            // legend.
            float bottom = pageHeight - bottomMargin - GetFooterHeight(g);
            Font baseFont = GetBaseFont();
            using (Font boldFont = new Font(baseFont, FontStyle.Bold))
            using (StringFormat format = new StringFormat())
            {
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisCharacter;
                // One height, 1.2 times a bold line, is used for every row, so bold and plain rows
                // line up.
                float lineHeight = CalculateTextSize(g, "Wy", boldFont).Height * 1.2f;
                // Stops before a line would cross the bottom. overflowIndex keeps the position, so
                // the next page resumes at the next line.
                while (overflowIndex < overflowLines.Count && currentY + lineHeight <= bottom)
                {
                    OverflowLine line = overflowLines[overflowIndex++];
                    // Task lines are indented by one line height under the bold headings.
                    float indent = line.Bold ? 0 : lineHeight;
                    DrawText(g, line.Text, line.Bold ? boldFont : baseFont, Brushes.Black,
                        new RectangleF(leftMargin + indent, currentY, clientAreaWidth - indent, lineHeight), format);
                    currentY += lineHeight;
                }
            }
        }
        #endregion

        #region Legend
        protected override float GetLegendHeight(Graphics g)
        {
            // Zero when the legend is off, so GetCalendarAreaHeight gives that space to the
            // calendar.
            if (!PrintLegend) return 0;
            // Three line heights hold the two legend rows.
            return CalculateTextSize(g, "Wy", GetBaseFont()).Height * 3f;
        }

        /// <summary>
        /// One sample bar per task style with its name, in two rows along the bottom of the page.
        /// </summary>
        protected override void DrawLegend(Graphics g)
        {
            if (!PrintLegend || legendPrintedForPage) return;
            legendPrintedForPage = true;
            float height = GetLegendHeight(g);
            // The legend is anchored to the bottom margin rather than to currentY.
            float top = pageHeight - bottomMargin - height;
            CalendarTaskStyle[] styles = Calendar.CalendarTaskStyles;
            int count = Math.Min(styles.Length, LegendTexts.Length);
            // Entries fill the top row first. With seven entries there are four columns: entries 0
            // to 3 on top and 4 to 6 below.
            int columns = (count + 1) / 2;
            float width = clientAreaWidth / columns;
            float rowHeight = height / 2;
            float barHeight = rowHeight * 0.6f;
            // The sample bar is 0.6 of a row high and twice as wide as it is high. Its label
            // starts half a bar height to the right of the bar.
            float barWidth = barHeight * 2;
            using (Font font = GetLegendFont(g))
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisCharacter;
                for (int i = 0; i < count; i++)
                {
                    float x = leftMargin + (i % columns) * width;
                    float y = top + (i / columns) * rowHeight;
                    RectangleF bar = new RectangleF(x, y + (rowHeight - barHeight) / 2, barWidth, barHeight);
                    using (Brush brush = styles[i].BrushStyle.Brush)
                        g.FillRectangle(brush, bar);
                    g.DrawRectangle(Pens.Black, bar.X, bar.Y, bar.Width, bar.Height);
                    DrawText(g, LegendTexts[i], font, Brushes.Black,
                        new RectangleF(bar.Right + barHeight / 2, y, width - barWidth - barHeight, rowHeight), format);
                }
            }
        }
        #endregion

        public override void LogPrintSettings()
        {
            // All settings go into one string before logging. If a step throws, the part already
            // built is logged with the exception, and the base settings are logged in either case.
            string settings = "ProjectCalendarPrinter settings:" + Environment.NewLine;
            try
            {
                settings += "TimescaleEntireProject:" + TimescaleEntireProject.ToString() + Environment.NewLine;
                settings += "TimescaleSelectedDates:" + TimescaleSelectedDates.ToString() + Environment.NewLine;
                settings += "TimescaleFromDate:" + TimescaleFromDate.ToString() + Environment.NewLine;
                settings += "TimescaleToDate:" + TimescaleToDate.ToString() + Environment.NewLine;
                settings += "PrintLegend:" + PrintLegend.ToString() + Environment.NewLine;
                settings += "PrintTitle:" + PrintTitle.ToString() + Environment.NewLine;
                settings += "MonthsPerPageEnabled:" + MonthsPerPageEnabled.ToString() + Environment.NewLine;
                settings += "MonthsPerPage:" + MonthsPerPage.ToString() + Environment.NewLine;
                settings += "WeeksPerPageEnabled:" + WeeksPerPageEnabled.ToString() + Environment.NewLine;
                settings += "WeeksPerPage:" + WeeksPerPage.ToString() + Environment.NewLine;
                settings += "WeekHeightAsScreen:" + WeekHeightAsScreen.ToString() + Environment.NewLine;
                settings += "OnlyShowDaysInMonth:" + OnlyShowDaysInMonth.ToString() + Environment.NewLine;
                settings += "ShowOverflowTasks:" + ShowOverflowTasks.ToString() + Environment.NewLine;
                settings += "ShowOverflowTasksAfterEveryPage:" + ShowOverflowTasksAfterEveryPage.ToString() + Environment.NewLine;
                settings += "ShowOverflowTasksAfterLastPage:" + ShowOverflowTasksAfterLastPage.ToString() + Environment.NewLine;
                settings += "GroupOverflowTasksByDate:" + GroupOverflowTasksByDate.ToString() + Environment.NewLine;
                Logging.Log(settings);
            }
            catch (Exception ex)
            {
                Logging.Log(settings);
                Logging.Log(ex);
            }
            base.LogPrintSettings();
        }
    }
}
