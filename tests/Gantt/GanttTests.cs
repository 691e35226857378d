/*
 * Drives a real viewer window for each test. The constructor resets settings, opens a four-task
 * plan through the organiser form, waits for the viewer's project to load and refreshes it so the
 * Gantt chart has a time scale; Dispose closes the monitors and reloads the stored settings. Tests
 * reach the viewer's inner controls by name through Field. They check the chart by printing it to
 * a bitmap and sampling pixels, turning dates into pixel columns and task rows into pixel lines.
 * Settings dialogs are modal, so AnswerDialog runs a watcher thread that finds the dialog, changes
 * it and clicks OK on the dialog's own thread while the opening call blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.CustomGantt;
using DashBoard.Properties;
using Xunit;
using static Tests.TestSupport;

namespace Tests.Gantt
{
    /// <summary>
    /// The Gantt chart beside the task table and the calendar view of a viewer: bars at their
    /// dates, zoom, timescale and go to, the settings dialogs, and tasks on their calendar days.
    /// </summary>
    [Collection("DashBoard settings")]
    public class GanttTests : IDisposable
    {
        // Pack (5-8 Mar, done) -> Move (11-15 Mar, 60 % done) -> Unpack (18-22 Mar) -> Moved in (milestone, 22 Mar); 25 Mar a holiday.
        private const string Plan = @"<?xml version=""1.0""?>
<Project xmlns=""http://schemas.microsoft.com/project"">
 <Title>Move</Title><CalendarUID>1</CalendarUID><MinutesPerDay>480</MinutesPerDay><MinutesPerWeek>2400</MinutesPerWeek><DaysPerMonth>20</DaysPerMonth>
 <Calendars><Calendar><UID>1</UID><Name>Standard</Name><IsBaseCalendar>1</IsBaseCalendar><WeekDays>
  <WeekDay><DayType>1</DayType><DayWorking>0</DayWorking></WeekDay><WeekDay><DayType>7</DayType><DayWorking>0</DayWorking></WeekDay>
  <WeekDay><DayType>2</DayType><DayWorking>1</DayWorking></WeekDay><WeekDay><DayType>3</DayType><DayWorking>1</DayWorking></WeekDay>
  <WeekDay><DayType>4</DayType><DayWorking>1</DayWorking></WeekDay><WeekDay><DayType>5</DayType><DayWorking>1</DayWorking></WeekDay>
  <WeekDay><DayType>6</DayType><DayWorking>1</DayWorking></WeekDay></WeekDays>
  <Exceptions><Exception><TimePeriod><FromDate>2024-03-25T00:00:00</FromDate><ToDate>2024-03-25T23:59:00</ToDate></TimePeriod><DayWorking>0</DayWorking></Exception></Exceptions></Calendar></Calendars>
 <Tasks>
  <Task><UID>0</UID><ID>0</ID><Name>Move</Name><OutlineLevel>0</OutlineLevel><Summary>1</Summary><Start>2024-03-05T08:00:00</Start><Finish>2024-03-22T17:00:00</Finish></Task>
  <Task><UID>1</UID><ID>1</ID><Name>Pack</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-05T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><Duration>PT32H0M0S</Duration><PercentComplete>100</PercentComplete><ActualStart>2024-03-05T08:00:00</ActualStart><ActualFinish>2024-03-08T17:00:00</ActualFinish></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Move</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-11T08:00:00</Start><Finish>2024-03-15T17:00:00</Finish><Duration>PT40H0M0S</Duration><PercentComplete>60</PercentComplete><ActualStart>2024-03-11T08:00:00</ActualStart><PredecessorLink><PredecessorUID>1</PredecessorUID><Type>1</Type></PredecessorLink></Task>
  <Task><UID>3</UID><ID>3</ID><Name>Unpack</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-18T08:00:00</Start><Finish>2024-03-22T17:00:00</Finish><Duration>PT40H0M0S</Duration><PredecessorLink><PredecessorUID>2</PredecessorUID><Type>1</Type></PredecessorLink></Task>
  <Task><UID>4</UID><ID>4</ID><Name>Moved in</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-22T17:00:00</Start><Finish>2024-03-22T17:00:00</Finish><Duration>PT0H0M0S</Duration><Milestone>1</Milestone><PredecessorLink><PredecessorUID>3</PredecessorUID><Type>1</Type></PredecessorLink></Task>
 </Tasks>
 <Resources><Resource><UID>1</UID><ID>1</ID><Name>Ann</Name><MaxUnits>1.00</MaxUnits></Resource></Resources>
 <Assignments><Assignment><UID>1</UID><TaskUID>2</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT40H0M0S</Work><Start>2024-03-11T08:00:00</Start><Finish>2024-03-15T17:00:00</Finish></Assignment></Assignments>
</Project>";

        /// <summary>
        /// A GUID makes this folder unique to each test instance.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "gantt-tests-" + Guid.NewGuid());
        private readonly DashboardOrganiserForm form;
        /// <summary>
        /// Registered with the form so the viewer it opens joins the monitor list; Dispose closes
        /// those monitors through it.
        /// </summary>
        private readonly DashboardController controller = new DashboardController();
        /// <summary>
        /// The viewer that opened the plan file, cast to the project viewer type the tests need.
        /// </summary>
        private readonly MonitorControlProject2 monitor;
        private readonly GanttControl gantt;

        public GanttTests()
        {
            // Resetting to defaults keeps zoom, styles or premium flags left by earlier tests from
            // carrying over; Dispose reloads the stored values afterwards.
            Settings.Default.Reset();
            // Opening the plan starts from an empty recent list.
            Settings.Default.RecentlyOpenedProjects = new System.Collections.ArrayList();
            Directory.CreateDirectory(folder);
            form = new DashboardOrganiserForm();
            form.RegisterController(controller);
            // The form is shown so its controls get handles and sizes; the pixel checks need a
            // chart that has been drawn.
            form.Show();
            string file = Path.Combine(folder, "move.xml");
            File.WriteAllText(file, Plan);
            form.OpenProjectFiles(new List<string> { file });
            // Single throws unless exactly one viewer holds this file, so the open must have
            // created exactly one viewer.
            MonitorContainer viewer = DashboardController.GetMonitorList().Single(mc => ((MonitorControlProjectBase)mc.Monitor).FileNames.Contains(file));
            monitor = (MonitorControlProject2)viewer.Monitor;
            // The project start appearing means the plan has loaded into the viewer.
            WaitFor(() => ((IGantt)monitor).GetProjectStartDate() == new DateTime(2024, 3, 5, 8, 0, 0));
            gantt = Field<GanttControl>(monitor, "ganttControl1");
            // A refresh of the viewer loads the task table and raises the chart's data-ready event.
            monitor.refresh();
            // A positive time per pixel shows the chart has laid out its time scale.
            WaitFor(() => gantt.GetTimePerPixel() > TimeSpan.Zero);
        }

        public void Dispose()
        {
            // Monitors are closed before the form that owns them is disposed.
            controller.CloseMonitors(true, true);
            form.Dispose();
            Settings.Default.Reload();
            Directory.Delete(folder, true);
        }



        private IGanttTask Task(string name)
        {
            // Last is used because both the root summary and task 2 are named Move; if both are
            // visible, the later row is the task's own row.
            return ((IGantt)monitor).GetVisibleTaskList().Last(t => ((DMPTask)t).TaskName == name);
        }

        /// <summary>
        /// Clicks OK on the dialog of type T once it opens, after applying a change to it.
        /// </summary>
        private static void AnswerDialog<T>(Action<T> change, Action open) where T : Form
        {
            // done is set once the opening call returns, and answered once the dialog has been
            // found; either one ends the watcher loop.
            bool done = false, answered = false;
            Thread answer = new Thread(() =>
            {
                while (!done && !answered)
                {
                    try
                    {
                        // The forms are listed on the watcher thread; listing can throw if a form
                        // opens or closes at that moment, which the catch below absorbs.
                        T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                        // The handle must exist before BeginInvoke can marshal work onto the
                        // dialog's thread.
                        if (dialog != null && dialog.IsHandleCreated)
                        {
                            // Marked answered before the invoke is queued, so the dialog is not
                            // answered twice.
                            answered = true;
                            // The change and the click run on the dialog's UI thread; the modal
                            // loop inside open processes them and closes the dialog.
                            dialog.BeginInvoke(new MethodInvoker(() => { change(dialog); OkButton(dialog).PerformClick(); }));
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // The open forms changed while they were listed.
                    }
                    // Checks ten times a second until the dialog appears or open returns.
                    Thread.Sleep(100);
                }
            });
            // The watcher starts before open, because open blocks until the modal dialog closes.
            answer.Start();
            try
            {
                open();
            }
            finally
            {
                // If open returns or throws without the dialog appearing, done stops the watcher
                // and Join waits for it to end.
                done = true;
                answer.Join();
            }
        }

        private static IButtonControl OkButton(Control owner)
        {
            // The form's AcceptButton comes first. Otherwise a depth-first search looks for a
            // Button whose DialogResult is OK or that is named okButton, and null means none was
            // found.
            if (owner is Form && ((Form)owner).AcceptButton != null)
                return ((Form)owner).AcceptButton;
            foreach (Control c in owner.Controls)
            {
                // A control that does not match is searched recursively, so buttons inside panels
                // are found too.
                IButtonControl ok = (c is Button && (((Button)c).DialogResult == DialogResult.OK || c.Name == "okButton")) ? (Button)c : OkButton(c);
                if (ok != null)
                    return ok;
            }
            return null;
        }

        /// <summary>
        /// The horizontal extent of the bar around x in a task's row, as the chart prints itself:
        /// dark pixels (gaps of one allowed, for hatched bars) in the lower part of the bar, below
        /// where link lines come in.
        /// </summary>
        private Tuple<int, int> PrintedBar(IGanttTask task, float x)
        {
            IGantt source = monitor;
            using (Bitmap page = Printed())
            {
                // The row's top is the header height plus the row index times the row height.
                // Adding the row offset, 15 more when top text is shown, and a further 14 puts the
                // sample line in the lower part of the bar.
                int y = gantt.HeaderHeight + source.GetVisibleTaskList().IndexOf(task) * source.GetTaskHeight()
                    + source.GetGanttRowOffset(1) + (source.GetGanttTopTextUsed(1) ? 15 : 0) + 14;
                // Dark means brightness below 0.6 inside the page; columns off the page count as
                // light, which ends the scan.
                Func<int, bool> dark = i => i >= 0 && i < page.Width && page.GetPixel(i, y).GetBrightness() < 0.6f;
                // The extent grows from x in each direction while either of the next two pixels is
                // dark. A single light pixel is bridged (dark, light, dark continues), while two
                // light pixels in a row stop it.
                int left = (int)x, right = (int)x;
                while (dark(left - 1) || dark(left - 2)) left--;
                while (dark(right + 1) || dark(right + 2)) right++;
                return Tuple.Create(left, right);
            }
        }

        private Bitmap Printed()
        {
            // The bitmap is the chart's size; the caller disposes it, as PrintedBar does with
            // using.
            Bitmap page = new Bitmap(gantt.Width, gantt.Height);
            using (Graphics g = Graphics.FromImage(page))
            {
                // The location is set to the origin for the print and restored afterwards, so the
                // drawing starts at the bitmap's origin.
                Point location = gantt.Location;
                gantt.Location = Point.Empty;
                gantt.Print(g);
                gantt.Location = location;
            }
            return page;
        }

        [Fact]
        public void BarsStandAtTheirTasksDates()
        {
            // Pixel columns for the Monday Move starts and the Saturday after its Friday finish;
            // their midpoint lies inside the bar.
            float monday = gantt.ConvertDateToPixel(new DateTime(2024, 3, 11));
            float saturday = gantt.ConvertDateToPixel(new DateTime(2024, 3, 16));
            Tuple<int, int> bar = PrintedBar(Task("Move"), (monday + saturday) / 2);

            // Bars are rounded to whole days: 11 March 00:00 to the end of 15 March.
            Assert.InRange(bar.Item1, monday - 2, monday + 2);
            // The right end may fall up to 3 pixels short of the Saturday column, one more than is
            // allowed on the left.
            Assert.InRange(bar.Item2, saturday - 3, saturday + 2);
            // The milestone's diamond is centred on its date.
            float at = gantt.ConvertDateToPixel(new DateTime(2024, 3, 22, 17, 0, 0));
            // The milestone's dark extent is measured around its date, and its centre must be
            // within 2 pixels of that date.
            Tuple<int, int> milestone = PrintedBar(Task("Moved in"), at);
            Assert.InRange((milestone.Item1 + milestone.Item2) / 2f, at - 2, at + 2);
        }

        [Fact]
        public void ProgressIsDrawnOverTheDonePartOfEachBar()
        {
            // 60 % of Move's 40 hours from 11 March: done through the end of 13 March, not the start of the 14th.
            Assert.Equal(new DateTime(2024, 3, 13, 17, 0, 0), Task("Move").GetPercentDateComplete());
            // Pack is complete, so its percent-complete date is its finish.
            Assert.Equal(new DateTime(2024, 3, 8, 17, 0, 0), Task("Pack").GetPercentDateComplete());
            IGantt source = monitor;
            using (Bitmap page = Printed())
            {
                // The progress bar is the dark grey strip inside the task's bar.
                Func<string, int, bool> progress = (name, day) =>
                {
                    // Midday puts the column inside the day rather than on a border between days.
                    int x = (int)gantt.ConvertDateToPixel(new DateTime(2024, 3, day, 12, 0, 0));
                    int top = gantt.HeaderHeight + source.GetVisibleTaskList().IndexOf(Task(name)) * source.GetTaskHeight();
                    // Scans the whole row height for a neutral grey darker than 0.5 brightness;
                    // requiring R = G = B tells the progress strip apart from coloured bars.
                    return Enumerable.Range(top, source.GetTaskHeight()).Select(y => page.GetPixel(x, y))
                        .Any(c => c.R == c.G && c.G == c.B && c.GetBrightness() < 0.5f);
                };
                Assert.True(progress("Pack", 7));
                Assert.True(progress("Move", 13));
                // The day after Move's 60% point shows no progress.
                Assert.False(progress("Move", 14));
            }
        }

        [Fact]
        public void ZoomAndTimescaleChangeTheScaleAndGoToTaskScrollsToIt()
        {
            TimeSpan scale = gantt.GetTimePerPixel();
            // Zooming in lowers the time per pixel; two zoom-outs from there leave the scale above
            // where it started.
            gantt.ZoomIn();
            Assert.True(gantt.GetTimePerPixel() < scale);
            gantt.ZoomOut();
            gantt.ZoomOut();
            Assert.True(gantt.GetTimePerPixel() > scale);

            // Setting the bottom tier to weeks also sets the middle tier to months.
            gantt.SetTimescale(GanttInterfaceHelperClass.ZOOMUNIT.WEEK);
            Assert.Equal(GanttInterfaceHelperClass.ZOOMUNIT.WEEK, gantt.BottomTimeline.Zoom);
            Assert.Equal(GanttInterfaceHelperClass.ZOOMUNIT.MONTH, gantt.MiddleTimeline.Zoom);

            gantt.SetTimescale(GanttInterfaceHelperClass.ZOOMUNIT.DAY);
            // Going far past the plan first means GotoTask has to scroll back to the task.
            gantt.GotoDate(new DateTime(2025, 1, 1));
            IGanttTask unpack = Task("Unpack");
            gantt.GotoTask(unpack);
            float x = gantt.ConvertDateToPixel(unpack.GetStartDate());
            // The task's start must land in the left half of the chart, at least one pixel in.
            Assert.InRange(x, 1, gantt.Width / 2);
        }

        [Fact]
        public void ZoomOutGoesOnFromHalfYearsToYears()
        {
            // Capped at 30 steps, so a zoom that stops short of years fails the assertion instead
            // of looping forever.
            for (int step = 0; step < 30 && gantt.BottomTimeline.Zoom != GanttInterfaceHelperClass.ZOOMUNIT.YEAR; step++)
                gantt.ZoomOut();
            Assert.Equal(GanttInterfaceHelperClass.ZOOMUNIT.YEAR, gantt.BottomTimeline.Zoom);
        }

        [Fact]
        public void ZoomDialogOpensOnTheTwoWeekAndThreeMonthPresets()
        {
            // A unit together with a count checks the matching preset radio button.
            using (GanttZoomDialog d = new GanttZoomDialog(GanttInterfaceHelperClass.ZOOMSELECTION.REGULARZOOM, GanttInterfaceHelperClass.ZOOMUNIT.WEEK, 2))
                Assert.True(Field<RadioButton>(d, "Week2RadioButton").Checked);
            using (GanttZoomDialog d = new GanttZoomDialog(GanttInterfaceHelperClass.ZOOMSELECTION.REGULARZOOM, GanttInterfaceHelperClass.ZOOMUNIT.MONTH, 3))
                Assert.True(Field<RadioButton>(d, "Month3RadioButton").Checked);
        }

        [Fact]
        public void LayoutAndZoomDialogsApplyTheirSettings()
        {
            // The dialog number chooses the dialog: 3 opens layout, 2 zoom, 1 timescale and 4 bar
            // styles, as the dialog types answered here show.
            AnswerDialog<GanttLayoutDialog>(d => d.LinkStyle = GanttInterfaceHelperClass.LinkStyle.END_START, () => gantt.ShowGanttDialog(3));
            Assert.Equal(GanttInterfaceHelperClass.LinkStyle.END_START, ((IGantt)monitor).GetLinkStyle());

            AnswerDialog<GanttZoomDialog>(d => Field<RadioButton>(d, "EntireProjectRadioButton").Checked = true, () => gantt.ShowGanttDialog(2));
            Assert.Equal(GanttInterfaceHelperClass.ZOOMSELECTION.ENTIREPROJECT, ((IGantt)monitor).GetZoomSelection());
            // Entire project widens the visible range to cover the whole plan on both sides.
            Assert.True(gantt.StartVisibleDate < new DateTime(2024, 3, 5) && gantt.EndVisibleDate > new DateTime(2024, 3, 22));
        }

        [Fact]
        public void CalendarShowsTasksOnTheirDaysAndItsZoomDialogApplies()
        {
            // Selecting the calendar tab leads the calendar to build its task controls; the wait
            // polls until some exist.
            Field<TabControl>(monitor, "tabControl1").SelectedTab = Field<TabPage>(monitor, "calendarTabPage");
            CalendarControl calendar = Field<CalendarControl>(monitor, "calendarControl1");
            WaitFor(() => Field<List<CalendarTaskControl>>(calendar, "taskControls").Count > 0);

            List<CalendarDayControl> days = Field<List<CalendarDayControl>>(calendar, "dayControls");
            CalendarTaskControl move = Field<List<CalendarTaskControl>>(calendar, "taskControls").Single(c => c.Task.GetName() == "Move");
            // Move's control must start within 5 pixels of its Monday cell's left edge, end within
            // 5 pixels of its Friday cell's right edge, and sit inside the Monday row.
            Rectangle monday = days.Single(d => d.Date == new DateTime(2024, 3, 11)).Bounds;
            Rectangle friday = days.Single(d => d.Date == new DateTime(2024, 3, 15)).Bounds;
            Assert.InRange(move.Left, monday.Left, monday.Left + 5);
            Assert.InRange(move.Right, friday.Right - 5, friday.Right);
            Assert.InRange(move.Top, monday.Top, monday.Bottom);

            // The Weeks value chosen in the dialog becomes the number of visible weeks.
            AnswerDialog<CalendarZoomDialog>(d => d.Weeks = 2, () => calendar.ShowCalendarDialog(CalendarControl.ICalendarDialog.ZOOM));
            Assert.Equal(2, calendar.VisibleWeeks);
        }

        [Fact]
        public void ACalendarRestoresWhatItStored()
        {
            CalendarControl calendar = Field<CalendarControl>(monitor, "calendarControl1");
            calendar.GotoDate(new DateTime(2024, 3, 20));
            calendar.ZoomIn();
            calendar.CalendarTaskStyles[(int)CalendarControl.TaskType.CRITICALTASK].Type = CalendarTaskStyle.BarType.LINE;
            // A colour the font dialog gives back from RGB values has no name of its own.
            Color brown = Color.FromArgb(153, 102, 51);
            calendar.CalendarTaskStyles[(int)CalendarControl.TaskType.CRITICALTASK].TextColor = brown;
            calendar.CalendarStyle.MonthColor = brown;
            calendar.CalendarDayStyles[0].TopLeftColor = brown;
            // StoreCalendar appends to a flat list. RestoreCalendar reads from an index and
            // returns where it stopped, which must be the end of the list.
            ArrayList record = new ArrayList();
            calendar.StoreCalendar(record);

            using (CalendarControl copy = new CalendarControl())
            {
                Assert.Equal(record.Count, copy.RestoreCalendar(record, 0));
                Assert.Equal(calendar.VisibleWeeks, copy.VisibleWeeks);
                // Going to a Wednesday makes that week's Sunday the first visible week.
                Assert.Equal(new DateTime(2024, 3, 17), copy.FirstVisibleWeek);
                Assert.Equal(CalendarTaskStyle.BarType.LINE, copy.CalendarTaskStyles[(int)CalendarControl.TaskType.CRITICALTASK].Type);
                // Colours are compared by ARGB value, which ignores whether a Color is named.
                Assert.Equal(brown.ToArgb(), copy.CalendarTaskStyles[(int)CalendarControl.TaskType.CRITICALTASK].TextColor.ToArgb());
                Assert.Equal(brown.ToArgb(), copy.CalendarStyle.MonthColor.ToArgb());
                Assert.Equal(brown.ToArgb(), copy.CalendarDayStyles[0].TopLeftColor.ToArgb());
            }
        }

        [Fact]
        public void TheDeadlineStyleShowsOnlyForTasksWithADeadline()
        {
            // Single fails unless exactly one default style is named Deadline.
            GanttBarStyleItem deadline = ProjectOrganizer.GanttBarStyles.Single(s => s.Name == "Deadline");
            DMPTask task = (DMPTask)Task("Move");

            Assert.False(deadline.StyleApplies(task));
            // Giving the task a deadline is enough to make the style apply.
            task.TaskDeadline = new DMPDateTime(new DateTime(2024, 3, 20));
            Assert.True(deadline.StyleApplies(task));
        }

        [Fact]
        public void LinksAreDrawnUnlessTheLayoutHidesThem()
        {
            // Pack ends at the start of 9 March; its link runs down just after the bar's end,
            // across the row boundary into Move's row.
            IGantt source = monitor;
            // Five pixels right of the end of Pack's bar, on the top edge of Move's row, where the
            // link crosses the row boundary.
            int x = (int)gantt.ConvertDateToPixel(new DateTime(2024, 3, 9)) + 5;
            int y = gantt.HeaderHeight + source.GetVisibleTaskList().IndexOf(Task("Move")) * source.GetTaskHeight();
            // Each call prints the chart again, so the current link style is what gets sampled:
            // five columns around x, looking for brightness below 0.6.
            Func<bool> linked = () => { using (Bitmap page = Printed()) return Enumerable.Range(x - 2, 5).Any(i => page.GetPixel(i, y).GetBrightness() < 0.6f); };
            source.SetLinkStyle(GanttInterfaceHelperClass.LinkStyle.END_START);
            Assert.True(linked());
            source.SetLinkStyle(GanttInterfaceHelperClass.LinkStyle.NONE);
            Assert.False(linked());
        }

        [Fact]
        public void WeekendsAndHolidaysAreShaded()
        {
            using (Bitmap page = Printed())
            {
                // Samples midday of each day, two pixels below the header.
                Func<int, Color> day = d => page.GetPixel((int)gantt.ConvertDateToPixel(new DateTime(2024, 3, d, 12, 0, 0)), gantt.HeaderHeight + 2);
                // A Saturday and the holiday Monday are shaded the same light grey, while the
                // Tuesday after the holiday stays white.
                Assert.Equal(Color.FromArgb(235, 235, 235).ToArgb(), day(23).ToArgb());
                Assert.Equal(Color.FromArgb(235, 235, 235).ToArgb(), day(25).ToArgb());
                Assert.Equal(Color.White.ToArgb(), day(26).ToArgb());
            }
        }

        [Fact]
        public void TimescaleAndBarStyleDialogsApplyTheirSettings()
        {
            // The tier units are set directly on the dialog's properties before OK is clicked.
            AnswerDialog<GanttTimescaleDialog>(d => { d.TopTierUnits = GanttInterfaceHelperClass.ZOOMUNIT.QUARTER; d.MiddleTierUnits = GanttInterfaceHelperClass.ZOOMUNIT.MONTH; },
                () => gantt.ShowGanttDialog(1));
            Assert.Equal(GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, gantt.TopTimeline.Zoom);
            Assert.Equal(GanttInterfaceHelperClass.ZOOMUNIT.MONTH, gantt.MiddleTimeline.Zoom);

            AnswerDialog<GanttBarStylesDialog>(d =>
            {
                ColorComboBox color = Field<ColorComboBox>(d, "middleColorComboBox");
                // Selects red by ARGB value from the combo's own colour list.
                color.SelectedIndex = color.Colors.FindIndex(c => c.ToArgb() == Color.Red.ToArgb());
            }, () => gantt.ShowGanttDialog(4));
            Assert.Equal(Color.Red.ToArgb(), ((IGantt)monitor).GetBarStyles()[0].MiddleStyle.Color.ToArgb());
            // The viewer's styles are its own: the defaults keep their colour.
            Assert.NotEqual(Color.Red.ToArgb(), ProjectOrganizer.GanttBarStyles[0].MiddleStyle.Color.ToArgb());
        }

        [Fact]
        public void GoToTodayScrollsThereBehindThePremiumGate()
        {
            // A trial that ends tomorrow opens the premium gate for go to today.
            Settings.Default.PremiumViewerTrialEnabled = true;
            Settings.Default.PremiumViewerTrialExpirationDate = DateTime.Today.AddDays(1);
            Field<ToolStripItem>(monitor, "ganttGotoCurrentDateToolStripButton").PerformClick();
            // The current time must land in the left half of the chart.
            Assert.InRange(gantt.ConvertDateToPixel(DateTime.Now), 0, gantt.Width / 2);
        }

        [Fact]
        public void TheLegendListsTheStylesShownInIt()
        {
            // The legend stays open after the click, so it is found among the open forms and
            // disposed by the using block.
            Field<ToolStripItem>(monitor, "ShowLegendToolStripMenuItem").PerformClick();
            using (TransactionLegendDialog legend = Application.OpenForms.OfType<TransactionLegendDialog>().Single())
            {
                List<string> names = Field<GanttLegendControl>(legend, "ganttLegendControl1").Controls.OfType<Label>().Select(l => l.Text).ToList();
                Assert.Contains("Task", names);
                Assert.Contains("Milestone", names);
                // No legend label starts with an asterisk.
                Assert.DoesNotContain(names, n => n.StartsWith("*"));
            }
        }

        [Fact]
        public void CalendarGoToTaskListAndBarStyleDialogsApply()
        {
            Field<TabControl>(monitor, "tabControl1").SelectedTab = Field<TabPage>(monitor, "calendarTabPage");
            CalendarControl calendar = Field<CalendarControl>(monitor, "calendarControl1");
            WaitFor(() => Field<List<CalendarTaskControl>>(calendar, "taskControls").Count > 0);
            // Going to a Wednesday shows its week starting from the Sunday.
            AnswerDialog<CalendarGotoDialog>(d => d.Date = new DateTime(2024, 3, 20), () => calendar.ShowCalendarDialog(CalendarControl.ICalendarDialog.GOTO));
            Assert.Equal(new DateTime(2024, 3, 17), calendar.FirstVisibleWeek);

            // The task list holds the tasks of the day gone to; the one chosen is selected.
            AnswerDialog<CalendarTaskListDialog>(d =>
            {
                ListView list = d.Controls.OfType<ListView>().Single();
                // The second column of the list holds the task name.
                list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Unpack").Selected = true;
            }, () => calendar.ShowCalendarDialog(CalendarControl.ICalendarDialog.TASKLIST));
            Assert.Equal("Unpack", calendar.SelectedTask.GetName());

            AnswerDialog<CalendarBarStylesDialog>(d =>
            {
                // The list index of a task type equals its TaskType value.
                Field<ListBox>(d, "taskTypeListBox").SelectedIndex = (int)CalendarControl.TaskType.MILESTONETASK;
                ColorComboBox color = Field<ColorComboBox>(d, "colorComboBox");
                color.SelectedIndex = color.Colors.FindIndex(c => c.ToArgb() == Color.Red.ToArgb());
            }, () => calendar.ShowCalendarDialog(CalendarControl.ICalendarDialog.BAR_STYLES));
            // The chosen colour becomes the milestone style's brush colour.
            Assert.Equal(Color.Red.ToArgb(), calendar.CalendarTaskStyles[(int)CalendarControl.TaskType.MILESTONETASK].BrushStyle.Color.ToArgb());
        }
    }
}
