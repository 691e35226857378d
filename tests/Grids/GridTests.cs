/*
 * Writes a small plan to a per-test temporary folder, loads it through DataManagerProject as a
 * viewer does, and shows it in a task table docked in a visible form. Each test then drives that
 * table, a resource table or a usage sheet and checks the rows, cells or dates they produce. Usage
 * sheets get their rows, columns and dates from UsageSource. Mouse clicks are simulated by
 * invoking protected WinForms handlers through reflection. The constructor and Dispose bracket
 * every test, and the xUnit collection keeps this class from running in parallel with others that
 * change Settings.Default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.Controls;
using DashBoard.Properties;
using Xunit;

namespace Tests.Grids
{
    /// <summary>
    /// The tables of a viewer: the task table with its outline, sorting, filters and column
    /// layout, the resource table, the usage sheets, and inline editing.
    /// </summary>
    [Collection("DashBoard settings")]
    public class GridTests : IDisposable
    {
        /// <summary>
        /// A Microsoft Project XML plan with 8-hour days and the two DayType values for the weekend
        /// marked non-working. Root summary Move holds summary Pack (Pack desks, two days; Pack
        /// files, one day) and Unpack (two days). Ann works Pack desks and Unpack, Bob works only
        /// Unpack, and Pack files has no assignment. Unpack's two assignments carry timephased work
        /// of 16 hours each over its two days.
        /// </summary>
        private const string Plan = @"<?xml version=""1.0""?>
<Project xmlns=""http://schemas.microsoft.com/project"">
 <Title>Move</Title><CalendarUID>1</CalendarUID><MinutesPerDay>480</MinutesPerDay><MinutesPerWeek>2400</MinutesPerWeek><DaysPerMonth>20</DaysPerMonth>
 <Calendars><Calendar><UID>1</UID><Name>Standard</Name><IsBaseCalendar>1</IsBaseCalendar><WeekDays>
  <WeekDay><DayType>1</DayType><DayWorking>0</DayWorking></WeekDay><WeekDay><DayType>7</DayType><DayWorking>0</DayWorking></WeekDay>
  <WeekDay><DayType>2</DayType><DayWorking>1</DayWorking></WeekDay><WeekDay><DayType>3</DayType><DayWorking>1</DayWorking></WeekDay>
  <WeekDay><DayType>4</DayType><DayWorking>1</DayWorking></WeekDay><WeekDay><DayType>5</DayType><DayWorking>1</DayWorking></WeekDay>
  <WeekDay><DayType>6</DayType><DayWorking>1</DayWorking></WeekDay></WeekDays></Calendar></Calendars>
 <Tasks>
  <Task><UID>0</UID><ID>0</ID><Name>Move</Name><OutlineLevel>0</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish></Task>
  <Task><UID>1</UID><ID>1</ID><Name>Pack</Name><OutlineLevel>1</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-06T17:00:00</Finish><Duration>PT24H0M0S</Duration></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Pack desks</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish><Duration>PT16H0M0S</Duration><Work>PT16H0M0S</Work></Task>
  <Task><UID>3</UID><ID>3</ID><Name>Pack files</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-06T08:00:00</Start><Finish>2024-03-06T17:00:00</Finish><Duration>PT8H0M0S</Duration><Work>PT8H0M0S</Work></Task>
  <Task><UID>4</UID><ID>4</ID><Name>Unpack</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-07T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><Duration>PT16H0M0S</Duration><Work>PT32H0M0S</Work></Task>
 </Tasks>
 <Resources><Resource><UID>1</UID><ID>1</ID><Name>Ann</Name><MaxUnits>1.00</MaxUnits></Resource><Resource><UID>2</UID><ID>2</ID><Name>Bob</Name><MaxUnits>1.00</MaxUnits></Resource></Resources>
 <Assignments>
  <Assignment><UID>1</UID><TaskUID>2</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish></Assignment>
  <Assignment><UID>2</UID><TaskUID>4</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><Start>2024-03-07T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><TimephasedData><Type>1</Type><UID>2</UID><Start>2024-03-07T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><Unit>2</Unit><Value>PT16H0M0S</Value></TimephasedData></Assignment>
  <Assignment><UID>3</UID><TaskUID>4</TaskUID><ResourceUID>2</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><Start>2024-03-07T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><TimephasedData><Type>1</Type><UID>3</UID><Start>2024-03-07T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><Unit>2</Unit><Value>PT16H0M0S</Value></TimephasedData></Assignment>
 </Assignments>
</Project>";

        /// <summary>
        /// A fresh GUID per test instance, so tests never share or overwrite each other's plan
        /// files; Dispose deletes the folder with its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "grid-tests-" + Guid.NewGuid());
        private readonly DataManagerProject dmp;
        private readonly Form form = new Form();
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from this freshly loaded
        /// table.
        /// </summary>
        private readonly QuickDataGridViewProjectControl Tasks = new QuickDataGridViewProjectControl();

        /// <summary>
        /// Opens the plan as a viewer does (Creator, then the load on a worker thread) and shows
        /// it in a task table with the default columns.
        /// </summary>
        public GridTests()
        {
            // Starts from default settings with an empty recent-projects list; Dispose calls
            // Reload so these changes last only for the test.
            Settings.Default.Reset();
            Settings.Default.RecentlyOpenedProjects = new System.Collections.ArrayList();
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "move.xml");
            File.WriteAllText(file, Plan);
            // Creator only creates the manager; the plan is read by InitializeAsync on a worker
            // thread.
            dmp = DataManagerProject.Creator(file, null);
            ManualResetEvent loaded = new ManualResetEvent(false);
            // The handler is attached before InitializeAsync starts, so a load that finishes
            // quickly still sets the event.
            DataManagerBase.DMDataModifiedEventHandler handler = delegate { loaded.Set(); };
            dmp.DMDataModifiedEvent += handler;
            dmp.InitializeAsync();
            // Gives the load up to 30 seconds, then fails with a message instead of hanging the
            // run.
            Assert.True(loaded.WaitOne(30000), "the plan did not load");
            // Detached so later data changes made by the tests do not keep signalling an event
            // nobody waits on.
            dmp.DMDataModifiedEvent -= handler;

            form.Size = new System.Drawing.Size(900, 400);
            Tasks.Dock = DockStyle.Fill;
            form.Controls.Add(Tasks);
            form.Show();
            Tasks.Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS));
            // Loads the one project with no filter; the table then lists the four tasks below the
            // root summary.
            Tasks.LoadProject(new List<DataManagerProject> { dmp }, null, null);
        }

        public void Dispose()
        {
            // The form is disposed first, taking the task table with it, before the data manager
            // it shows is destroyed.
            form.Dispose();
            DataManagerProject.Destructor(dmp);
            Settings.Default.Reload();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Replaces whatever the form holds, normally the task table, with the control under test;
        /// DoEvents lets pending layout and paint messages run before the test reads from it.
        /// </summary>
        private void Show(Control control)
        {
            form.Controls.Clear();
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            Application.DoEvents();
        }

        /// <summary>
        /// Names of the rows currently visible, in display order, so rows under a collapsed summary
        /// or group header are left out.
        /// </summary>
        private static List<string> VisibleNames(QuickDataGridViewProjectControl grid)
        {
            return grid.GetAllVisibleTasks().Select(t => t.TaskName).ToList();
        }

        /// <summary>
        /// Single throws if the name is missing or appears twice. The TaskName cell holds a
        /// TreeBranch, which carries the outline indentation and the expand or collapse state.
        /// </summary>
        private static TreeBranch NameCell(QuickDataGridViewProjectControl grid, string name)
        {
            int row = grid.GetRowIndex(grid.GetAllTasks().Single(t => t.TaskName == name));
            return (TreeBranch)grid.GetCellValue(row, grid.Columns["TaskName"].Index);
        }

        /// <summary>
        /// The usage sheets ask their owner which rows and details to show.
        /// </summary>
        private class UsageSource : ITaskUsageSource, IResourceUsageSource
        {
            /// <summary>
            /// Every member reads this one project; DMPs wraps it in a new list on each call.
            /// </summary>
            private readonly DataManagerProject dmp;
            public UsageSource(DataManagerProject dmp) { this.dmp = dmp; }
            public List<DataManagerProject> DMPs { get { return new List<DataManagerProject> { dmp }; } }
            /// <summary>
            /// Shows every task and every resource, so the sheets list the whole plan.
            /// </summary>
            public bool ShowTask(DMPTask task) { return true; }
            public bool ShowResource(ResourceUsageRowItem rowItem) { return true; }
            List<string> ITaskUsageSource.GetVisibleColumns() { return DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_TASK_USAGE_COLUMNS); }
            List<string> IResourceUsageSource.GetVisibleColumns() { return DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_USAGE_COLUMNS); }
            /// <summary>
            /// Only the work detail, so each sheet row carries work values per day.
            /// </summary>
            public List<string> GetDetails() { return new List<string> { "TaskWork" }; }
            /// <summary>
            /// The visible range runs three days past the project finish, so the sheet has columns
            /// after the last working day.
            /// </summary>
            public DateTime GetVisibleStartDate() { return new DateTime(2024, 3, 4); }
            public DateTime GetVisibleEndDate() { return new DateTime(2024, 3, 11); }
            public DateTime GetProjectStartDate() { return new DateTime(2024, 3, 4); }
            public DateTime GetProjectEndDate() { return new DateTime(2024, 3, 8); }
            /// <summary>
            /// Matches the plan's calendar, which keeps the weekend as non-working.
            /// </summary>
            public List<DayOfWeek> GetNonWorkDays() { return new List<DayOfWeek> { DayOfWeek.Saturday, DayOfWeek.Sunday }; }
            public List<GanttInterfaceHelperClass.StartStopDate> GetNonWorkDayExceptions() { return new List<GanttInterfaceHelperClass.StartStopDate>(); }
        }

        /// <summary>
        /// The root summary task is not listed, only the four tasks below it. Collapsing Pack hides
        /// its two children; toggling again brings all four back.
        /// </summary>
        [Fact]
        public void TaskTableShowsTheOutlineAndCollapsesASummaryTask()
        {
            Assert.Equal(new[] { "Pack", "Pack desks", "Pack files", "Unpack" }, VisibleNames(Tasks));
            TreeBranch pack = NameCell(Tasks, "Pack");
            Assert.True(pack.ShowGraphics);
            Assert.Equal(pack.Indentations + 1, NameCell(Tasks, "Pack desks").Indentations);

            pack.ToggleExpansion();
            Assert.Equal(new[] { "Pack", "Unpack" }, VisibleNames(Tasks));
            pack.ToggleExpansion();
            Assert.Equal(4, VisibleNames(Tasks).Count);
        }

        /// <summary>
        /// Only Pack files matches. With ShowParentTree on, its summary Pack is kept above it; with
        /// it off, only the match remains. The flag is set before each reload because the filter is
        /// applied by LoadProject.
        /// </summary>
        [Fact]
        public void FilterKeepsTheSummaryTasksAboveWithParentTree()
        {
            Tasks.ShowParentTree = true;
            Tasks.LoadProject(Tasks.DMPs, t => t.TaskName.EndsWith("files"), null);
            Assert.Equal(new[] { "Pack", "Pack files" }, VisibleNames(Tasks));

            Tasks.ShowParentTree = false;
            Tasks.LoadProject(Tasks.DMPs, t => t.TaskName.EndsWith("files"), null);
            Assert.Equal(new[] { "Pack files" }, VisibleNames(Tasks));
        }

        /// <summary>
        /// Grouping by duration puts Pack desks and Unpack, both 16 hours, under one header row,
        /// found as the header whose next row is Pack desks. Collapsing that header hides Unpack
        /// while Pack files, with 8 hours, sits in another group and stays visible.
        /// </summary>
        [Fact]
        public void GroupingAddsHeaderRowsThatCollapse()
        {
            GroupItem byDuration = new GroupItem(typeof(DMPTask));
            byDuration.SortColumn = "TaskDuration";
            Tasks.Group = new GroupBy();
            Tasks.Group.Groups.Add(byDuration);
            Tasks.LoadProject(Tasks.DMPs, null, null);

            List<DMPTask> rows = Tasks.GetAllTasks();
            DMPTask twoDays = rows.Single(t => t.IsGroupHeader && rows[rows.IndexOf(t) + 1].TaskName == "Pack desks");
            Assert.Equal(new[] { "Pack desks", "Unpack" }, rows.Skip(rows.IndexOf(twoDays) + 1).TakeWhile(t => !t.IsGroupHeader).Select(t => t.TaskName));

            NameCell(Tasks, twoDays.TaskName).ToggleExpansion();
            Assert.DoesNotContain("Unpack", VisibleNames(Tasks));
            Assert.Contains("Pack files", VisibleNames(Tasks));
        }

        [Fact]
        public void SortingByNameAndSearchingFindTasks()
        {
            // With the outline off, sorting orders all tasks in one flat list instead of within
            // their parents.
            Tasks.KeepProjectOutline = false;
            Tasks.Sort(Tasks.Columns["TaskName"], ListSortDirection.Descending);
            Assert.Equal(new[] { "Unpack", "Pack files", "Pack desks", "Pack" }, VisibleNames(Tasks));

            // Search moves the current cell to the matching row and returns true, or returns false
            // when no task matches.
            Assert.True(Tasks.Search("desks"));
            Assert.Equal("Pack desks", Tasks.GetTask(Tasks.CurrentCell.RowIndex).TaskName);
            Assert.False(Tasks.Search("nowhere"));
        }

        [Fact]
        public void ClickingTheNameHeaderSortsByTheTaskNames()
        {
            Tasks.KeepProjectOutline = false;
            // Renaming Unpack to Aaa makes the ascending name order differ from the outline order,
            // so the test can tell that the click sorted.
            Tasks.GetAllTasks().Single(t => t.TaskName == "Unpack").TaskName = "Aaa";
            MethodInfo click = typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // Row index -1 is the column header row; the click is a single left-button press.
            DataGridViewCellMouseEventArgs left = new DataGridViewCellMouseEventArgs(Tasks.Columns["TaskName"].Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));

            // The first click sorts ascending, and a second click on the same header reverses it.
            click.Invoke(Tasks, new object[] { left });
            Assert.Equal(new[] { "Aaa", "Pack", "Pack desks", "Pack files" }, VisibleNames(Tasks));
            click.Invoke(Tasks, new object[] { left });
            Assert.Equal(new[] { "Pack files", "Pack desks", "Pack", "Aaa" }, VisibleNames(Tasks));
        }

        [Fact]
        public void ColumnAutoFilterHidesOtherRowsAndClearingItShowsThemAgain()
        {
            Tasks.AutoFilterEnable = true;
            DataGridViewColumnHeaderCellPlus header = (DataGridViewColumnHeaderCellPlus)Tasks.Columns["TaskName"].HeaderCell;
            // GetFilterValues offers the column's distinct values, which include every task name.
            Assert.Contains("Pack files", Tasks.GetFilterValues(header).Values);

            header.Filter = new AlarmCondition { Comparison = AlarmCondition.ComparisonType.CONTAINS, Value = "files" };
            // The header filter takes effect when the project is reloaded.
            Tasks.LoadProject(Tasks.DMPs, null, null);
            Assert.Equal(new[] { "Pack files" }, VisibleNames(Tasks));

            // Turning auto filter off shows all four tasks again without a reload.
            Tasks.AutoFilterEnable = false;
            Assert.Equal(4, VisibleNames(Tasks).Count);
        }

        [Fact]
        public void ClickingAHeadersFilterButtonOpensItsValuesAndPickingOneFilters()
        {
            Tasks.AutoFilterEnable = true;
            // Refresh lays out and paints the headers so the header's display rectangle is up to
            // date.
            Tasks.Refresh();
            System.Drawing.Rectangle name = Tasks.GetCellDisplayRectangle(Tasks.Columns["TaskName"].Index, -1, false);
            MethodInfo click = typeof(DataGridView).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // The test relies on a click 9 pixels in from the header's left edge, just below its
            // middle, landing on the filter button.
            click.Invoke(Tasks, new object[] { new MouseEventArgs(MouseButtons.Left, 1, name.X + 9, name.Y + name.Height / 2 + 2, 0) });

            // The value list is a ListBox added to the grid's own controls; exactly one must be
            // visible after the click.
            ListBox list = Tasks.Controls.OfType<ListBox>().Single(l => l.Visible);
            list.SelectedItem = "Pack files";
            // A click on the list applies the selected value as the column's filter.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
            Assert.Equal(new[] { "Pack files" }, VisibleNames(Tasks));
        }

        [Fact]
        public void ColumnLayoutIsStoredAndRestoredInAnotherTable()
        {
            Tasks.Columns["TaskName"].Width = 222;
            // Moves the name column to the last display position, so both width and order must
            // survive the round trip.
            Tasks.Columns["TaskName"].DisplayIndex = Tasks.ColumnCount - 1;
            ArrayList record = new ArrayList();
            Tasks.StoreTableConfiguration(record);

            using (QuickDataGridViewProjectControl other = new QuickDataGridViewProjectControl())
            {
                // The other table gets the same columns in alphabetical order, so matching order
                // afterwards can only come from the restored record.
                other.Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS, Tasks.GetVisibleColumns().OrderBy(c => c).ToList());
                // Restore reads from index 0 and returns record.Count here, meaning every stored
                // entry was consumed.
                Assert.Equal(record.Count, other.RestoreTableConfiguration(record, 0));
                other.LoadProject(Tasks.DMPs, null, null);
                Assert.Equal(222, other.Columns["TaskName"].Width);
                Assert.Equal(Tasks.GetVisibleColumns(), other.GetVisibleColumns());
            }
        }

        [Fact]
        public void InlineEditShowsTheEditedCopyAndCancelLeavesThePlanAlone()
        {
            DMPTask task = Tasks.GetAllTasks().Single(t => t.TaskName == "Unpack");
            // Starting an inline edit creates editedTask, a copy of the task that the row shows
            // while editing.
            Assert.True(Tasks.InlineEditBeginEdit(task));
            Tasks.editedTask.SetProperty("TaskName", "Unpack boxes");

            // The row displays the copy's name while the original task keeps its own.
            Assert.Equal("Unpack boxes", NameCell(Tasks, "Unpack").Text);
            Tasks.CancelInlineEdit();
            // Cancelling ends the edit, which resets EditRowIndex to -1, and the row shows the
            // original task again.
            Assert.Equal(-1, Tasks.EditRowIndex);
            Assert.Equal("Unpack", NameCell(Tasks, "Unpack").Text);
            Assert.Equal("Unpack", task.TaskName);
        }

        [Fact]
        public void EditingTheDurationOfAnAsSoonAsPossibleTaskKeepsItsStartAndFreesTheFinish()
        {
            DMPTask task = Tasks.GetAllTasks().Single(t => t.TaskName == "Pack files");
            // TestSupport.Field reads the dialog's private controls by field name.
            using (EditTaskDialog dialog = new EditTaskDialog(dmp, task, DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK, new List<DMPTask>()))
            {
                Assert.Equal((int)DMPTaskConstraintType.CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE, Tests.TestSupport.Field<ComboBox>(dialog, "ConstraintCombobox").SelectedIndex);
                // Typing a new duration into an as-soon-as-possible task keeps the start checked
                // and leaves the finish unchecked, free for recalculation.
                Tests.TestSupport.Field<DurationTextField>(dialog, "DurationNumericUpDown").Text = "2 days";

                Assert.True(Tests.TestSupport.Field<DateTimePicker>(dialog, "startDateTimePicker").Checked);
                Assert.False(Tests.TestSupport.Field<DateTimePicker>(dialog, "finishDateTimePicker").Checked);
                Assert.True(dialog.Task.isStartValid);
            }
        }

        [Fact]
        public void ResourceTableListsThePlansResources()
        {
            // Show swaps the task table out of the form for this resource table.
            QuickDataGridViewProjectResourceControl resources = new QuickDataGridViewProjectResourceControl();
            Show(resources);
            resources.Initialize(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_COLUMNS, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_RESOURCE_COLUMNS));
            resources.LoadProject(Tasks.DMPs, null);

            // Resources appear in ID order, so row 1 holds Bob.
            Assert.Equal(new[] { "Ann", "Bob" }, resources.GetAllResources().Select(r => r.ResourceName));
            Assert.Equal("Bob", resources.GetCellValue(1, resources.Columns["ResourceName"].Index).ToString());
        }

        [Fact]
        public void ResourceUsageSheetShowsEachResourcesAssignmentsAndFindsNoOverallocation()
        {
            ResourceUsageControl usage = new ResourceUsageControl();
            Show(usage);
            usage.SetIResourceUsageSource(new UsageSource(dmp));
            usage.OnDataIsReady();
            Application.DoEvents();

            List<ResourceUsageRowItem> rows = usage.QDVRU.GetRowItems();
            // Rows without an assignment are resource rows. The Unassigned row comes first and
            // holds Pack files, the only task with nobody on it; then Ann with her two tasks and
            // Bob with Unpack.
            Assert.Equal(new[] { "Unassigned", "Pack files", "Ann", "Pack desks", "Unpack", "Bob", "Unpack" },
                rows.Select(r => r.Assignment == null ? r.Resource.DMPR.ResourceName : r.Assignment.Task.TaskName));
            // Ann's two assignments fall on different days and each uses one unit of her 1.00, so
            // nothing is overallocated.
            Assert.False(usage.GotoOverallocatedTask());
        }

        [Fact]
        public void TaskUsageSheetShowsAssignmentsUnderTasksAndWorkPerDay()
        {
            TaskUsageControl usage = new TaskUsageControl();
            Show(usage);
            usage.SetITaskUsageSource(new UsageSource(dmp));
            usage.OnDataIsReady();
            Application.DoEvents();

            List<TaskUsageRowItem> rows = usage.QDVTU.GetRowItems();
            // The task row for Unpack, as opposed to its assignment rows, which follow it
            // directly.
            int unpack = rows.FindIndex(r => r.Assignment == null && r.Task.TaskName == "Unpack");
            Assert.Equal(new[] { "Ann", "Bob" }, rows.Skip(unpack + 1).Take(2).Select(r => r.Assignment.ResourceName));

            TaskUsageSheetDataGridViewControl sheet = usage.TUSDGV;
            // With the sheet starting on Unpack's first day, column 1 holds that day's 16 hours, 8
            // from each assignment, and column 3, the day after Unpack ends, is empty.
            sheet.SetStartDate(new DateTime(2024, 3, 7));
            Assert.Equal("16 hrs", sheet.GetCellValue(sheet.GetRowIndex(rows[unpack]), 1).ToString());
            Assert.Equal(string.Empty, sheet.GetCellValue(sheet.GetRowIndex(rows[unpack]), 3).ToString());
            // A date after the sheet's start selects the day that holds it.
            sheet.SelectCell(sheet.GetRowIndex(rows[unpack]), new DateTime(2024, 3, 8, 12, 0, 0));
            // Noon on Unpack's second day falls inside that day's column, so column 2 is selected.
            Assert.Equal(2, sheet.CurrentCell.ColumnIndex);
        }

        [Fact]
        public void UsageSheetScrollBarArrowMovesTheSheetOneDividerEachWay()
        {
            TaskUsageControl usage = new TaskUsageControl();
            // Narrow enough that the plan's days do not all fit and the thumb has room to move.
            form.Width = 600;
            Show(usage);
            usage.SetITaskUsageSource(new UsageSource(dmp));
            usage.OnDataIsReady();
            Application.DoEvents();
            // The sheet's horizontal scroll bar, a private field of the control.
            HScrollBar bar = Tests.TestSupport.Field<HScrollBar>(usage, "HorizontalScrollbar_USDGV");
            DateTime start = usage.USDGV.GetStartDate();

            // A click as the mouse makes it: pressed and released over the right arrow, then the left.
            Action<int> click = x =>
            {
                // Down and up in that order at the same point, at the bar's vertical middle, as a
                // real click delivers them.
                foreach (string step in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, bar.Height / 2, 0) });
            };
            // Two pixels from the right edge is the right arrow; it moves the sheet's start one
            // day later.
            click(bar.Width - 2);
            Assert.Equal(start.AddDays(1), usage.USDGV.GetStartDate());
            // Two pixels from the left edge is the left arrow, which moves the start back one day
            // to where it began.
            click(2);
            Assert.Equal(start, usage.USDGV.GetStartDate());
        }

        [Fact]
        public void TaskUsageSheetStaysWhereItWasWhenItsViewerTabIsLeftAndShownAgain()
        {
            // Turns on a premium trial that ends tomorrow, before the organiser and its viewers
            // are created.
            Settings.Default.PremiumViewerTrialEnabled = true;
            Settings.Default.PremiumViewerTrialExpirationDate = DateTime.Today.AddDays(1);
            DashboardController controller = new DashboardController();
            using (DashboardOrganiserForm organiser = new DashboardOrganiserForm())
            {
                organiser.RegisterController(controller);
                organiser.Show();
                try
                {
                    // Two copies of the plan give two viewer tabs, so the first can be left and
                    // shown again.
                    foreach (string name in new[] { "first.xml", "second.xml" })
                    {
                        File.WriteAllText(Path.Combine(folder, name), Plan);
                        organiser.OpenProjectFiles(new List<string> { Path.Combine(folder, name) });
                    }
                    // Waits until every open viewer reports itself ready before touching their
                    // tabs.
                    Tests.TestSupport.WaitFor(() => DashboardController.GetMonitorList().All(v => v.IsMonitorReady));
                    TabControl viewers = Tests.TestSupport.Field<TabControl>(organiser, "projectMonitorsTabControl");
                    TabPage first = viewers.TabPages[0];
                    viewers.SelectedTab = first;
                    MonitorControlBase monitor = ((MonitorContainer)first.Tag).Monitor;
                    // Inside the first viewer, switches to its task usage tab and records where
                    // that sheet starts.
                    Tests.TestSupport.Field<TabControl>(monitor, "tabControl1").SelectedTab = Tests.TestSupport.Field<TabPage>(monitor, "taskUsageTabPage");
                    TaskUsageControl usage = Tests.TestSupport.Field<TaskUsageControl>(monitor, "taskUsageControl1");
                    DateTime start = usage.USDGV.GetStartDate();

                    // Leaves the first viewer and returns to it twice; the sheet's start must not
                    // drift.
                    for (int i = 0; i < 2; i++)
                    {
                        viewers.SelectedTab = viewers.TabPages[1];
                        viewers.SelectedTab = first;
                    }
                    Assert.Equal(start, usage.USDGV.GetStartDate());
                }
                finally
                {
                    // In finally so the viewers are closed even when an assertion fails.
                    controller.CloseMonitors(true, true);
                }
            }
        }
    }
}
