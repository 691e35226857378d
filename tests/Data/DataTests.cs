/*
 * Exercises the plan data layer end to end. Each test writes a plan into its own temporary folder
 * and opens it through Creator and the worker-thread load. It then checks the tasks, resources,
 * assignments and calendars, and goes on to reloads, secure files, subprojects, grouping, sorting
 * and the packing of values to text. Every manager a test opens is recorded so Dispose can release
 * it, and settings a test changes are reloaded there so the next test starts from stored values.
 * Tests that depend on a background reload poll with WaitFor instead of checking once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using DashBoard;
using Xunit;

namespace Tests.Data
{
    /// <summary>
    /// The plan model and its data managers: opening plans as the viewer does (Creator, then the
    /// load on a worker thread), reloading, secure files, and grouping, sorting and filtering.
    /// </summary>
    public class DataTests : IDisposable
    {
        // Week of Monday 4 March 2024; "Pack" holds two tasks, "Move in" follows it.
        private const string Plan = @"<?xml version=""1.0""?>
<Project xmlns=""http://schemas.microsoft.com/project"">
 <Title>Office move</Title><CalendarUID>1</CalendarUID><MinutesPerDay>480</MinutesPerDay><MinutesPerWeek>2400</MinutesPerWeek><DaysPerMonth>20</DaysPerMonth>
 <Calendars><Calendar><UID>1</UID><Name>Standard</Name><IsBaseCalendar>1</IsBaseCalendar><WeekDays>
  <WeekDay><DayType>1</DayType><DayWorking>0</DayWorking></WeekDay><WeekDay><DayType>7</DayType><DayWorking>0</DayWorking></WeekDay>
  <WeekDay><DayType>2</DayType><DayWorking>1</DayWorking></WeekDay><WeekDay><DayType>3</DayType><DayWorking>1</DayWorking></WeekDay>
  <WeekDay><DayType>4</DayType><DayWorking>1</DayWorking></WeekDay><WeekDay><DayType>5</DayType><DayWorking>1</DayWorking></WeekDay>
  <WeekDay><DayType>6</DayType><DayWorking>1</DayWorking></WeekDay></WeekDays></Calendar></Calendars>
 <Tasks>
  <Task><UID>0</UID><ID>0</ID><Name>Office move</Name><OutlineLevel>0</OutlineLevel><Summary>1</Summary></Task>
  <Task><UID>1</UID><ID>1</ID><Name>Pack</Name><OutlineLevel>1</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-06T17:00:00</Finish><Duration>PT24H0M0S</Duration><DurationFormat>7</DurationFormat><PercentComplete>50</PercentComplete></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Pack desks</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish><Duration>PT16H0M0S</Duration><DurationFormat>7</DurationFormat><Work>PT16H0M0S</Work><PercentComplete>100</PercentComplete></Task>
  <Task><UID>3</UID><ID>3</ID><Name>Pack files</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-06T08:00:00</Start><Finish>2024-03-06T17:00:00</Finish><Duration>PT8H0M0S</Duration><DurationFormat>7</DurationFormat><Work>PT8H0M0S</Work><PredecessorLink><PredecessorUID>2</PredecessorUID><Type>1</Type></PredecessorLink></Task>
  <Task><UID>4</UID><ID>4</ID><Name>Move in</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-07T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><Duration>PT16H0M0S</Duration><DurationFormat>7</DurationFormat><Work>PT32H0M0S</Work><Milestone>1</Milestone><PredecessorLink><PredecessorUID>1</PredecessorUID><Type>1</Type></PredecessorLink></Task>
 </Tasks>
 <Resources><Resource><UID>1</UID><ID>1</ID><Name>Ann</Name><MaxUnits>1.00</MaxUnits></Resource><Resource><UID>2</UID><ID>2</ID><Name>Bob</Name><MaxUnits>1.00</MaxUnits></Resource></Resources>
 <Assignments>
  <Assignment><UID>1</UID><TaskUID>2</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish></Assignment>
  <Assignment><UID>2</UID><TaskUID>3</TaskUID><ResourceUID>2</ResourceUID><Units>1</Units><Work>PT8H0M0S</Work><Start>2024-03-06T08:00:00</Start><Finish>2024-03-06T17:00:00</Finish></Assignment>
  <Assignment><UID>3</UID><TaskUID>4</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><Start>2024-03-07T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish></Assignment>
  <Assignment><UID>4</UID><TaskUID>4</TaskUID><ResourceUID>2</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><Start>2024-03-07T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish></Assignment>
 </Assignments>
</Project>";

        /// <summary>
        /// A GUID makes the folder unique to each test instance, so tests do not share plan files
        /// even when they use the same file name.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DataTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds every manager a test opens so Dispose can pass each one to Destructor. Open adds
        /// to it, and the secure-file test adds its manager itself because it does not use Open.
        /// </summary>
        private readonly List<DataManagerProject> opened = new List<DataManagerProject>();

        public DataTests()
        {
            // Write puts files straight into this folder, so the folder must exist before any test
            // runs.
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Managers are released before their folder is deleted; a loaded manager watches its
            // file for changes, as the reload test shows.
            foreach (DataManagerProject dmp in opened)
                DataManagerProject.Destructor(dmp);
            // Reloading the stored settings undoes in-memory changes a test made, such as
            // Registered in the secure-file test.
            DashBoard.Properties.Settings.Default.Reload();
            // Deletion is best effort: an IOException from a file still in use is swallowed so
            // that cleanup does not fail the test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private string Write(string name, string text)
        {
            // File.WriteAllText overwrites any earlier file with the same name and returns
            // nothing, so the full path is built here and handed back.
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Opens the plan as a viewer does: the shared manager from Creator, loaded on a worker
        /// thread, ready when it tells its listeners.
        /// </summary>
        private DataManagerProject Open(string path)
        {
            // The manager is added to the list before loading, so Dispose still releases it if the
            // load assertion below fails.
            DataManagerProject dmp = DataManagerProject.Creator(path, null);
            opened.Add(dmp);
            // Starts unsignalled; the handler sets it on the first data-modified event, which
            // marks a finished load.
            ManualResetEvent loaded = new ManualResetEvent(false);
            DataManagerBase.DMDataModifiedEventHandler handler = delegate { loaded.Set(); };
            // The handler is subscribed before InitializeAsync so that an event raised quickly on
            // the worker thread is not missed.
            dmp.DMDataModifiedEvent += handler;
            dmp.InitializeAsync();
            // Waits at most 30 seconds, so a load that never reports fails the test instead of
            // hanging it.
            Assert.True(loaded.WaitOne(30000), "the plan did not load");
            // After unsubscribing, later modifications such as reloads no longer signal this
            // event.
            dmp.DMDataModifiedEvent -= handler;
            return dmp;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Polls every 100 ms for at most 300 tries, about 30 seconds. The final call to
            // condition gives the result as it stands after the last sleep.
            for (int i = 0; i < 300 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void OpeningAnXmlPlanGivesItsTaskTreeResourcesAssignmentsAndCalendar()
        {
            // GetTasks(false) leaves out the root summary with UID 0, and the other four tasks
            // come back in file order.
            DataManagerProject dmp = Open(Write("plan.xml", Plan));

            Assert.True(dmp.IsValid);
            Assert.Equal("Office move", dmp.GetProject().ProjectTitle);
            List<DMPTask> tasks = dmp.GetTasks(false);
            Assert.Equal(new[] { "Pack", "Pack desks", "Pack files", "Move in" }, tasks.ConvertAll(t => t.TaskName).ToArray());
            // Pack files is at outline level 2 directly under Pack, so its parent is Pack's unique
            // ID 1.
            Assert.Equal(1, dmp.GetTask(3).TaskParentUniqueID);
            Assert.Equal(2, dmp.GetTask(3).TaskPredecessorList[0].UniqueTaskID);
            // Pack's 24 hours of working time equal three 480-minute days, which is 1440 minutes.
            Assert.Equal(3 * 480.0, dmp.GetTask(1).TaskDuration.TotalMinutes);
            // Date holds the full finish time, including 17:00, not only the day.
            Assert.Equal(new DateTime(2024, 3, 8, 17, 0, 0), dmp.GetTask(4).TaskFinish.Date);
            // The two assignments on task 4 print as a comma-joined list of names with no spaces.
            Assert.Equal("Ann,Bob", dmp.GetTask(4).TaskResourceAssignments.ToString());
            // The first resource is assigned to tasks 2 and 4.
            Assert.Equal(2, dmp.GetResourceByName("Ann").TaskResourceAssignments.Count);
            Assert.Equal("Standard", dmp.GetCalendar(1).Name);
        }

        [Fact]
        public void OpeningAnMpxPlanGivesTheSameTasks()
        {
            // The same XML goes through the MPXJ MSPDI reader and then the MPX writer, so one plan
            // is compared across two formats.
            global::net.sf.mpxj.ProjectFile file = new global::net.sf.mpxj.mspdi.MSPDIReader().read(Write("plan.xml", Plan));
            string mpx = Path.Combine(dir, "plan.mpx");
            new global::net.sf.mpxj.mpx.MPXWriter().write(file, mpx);

            DataManagerProject dmp = Open(mpx);

            Assert.True(dmp.IsValid);
            Assert.Equal(4, dmp.GetTasks(false).Count);
            // Task 3's only assignment survives the conversion.
            Assert.Equal("Bob", dmp.GetTask(3).TaskResourceAssignments.ToString());
            // Eight working hours are 480 minutes.
            Assert.Equal(8 * 60.0, dmp.GetTask(3).TaskDuration.TotalMinutes);
        }

        [Fact]
        public void AnMppPlanReachesTheMppReaderWhichRefusesIt()
        {
            // The .mpp extension selects the reader, but the content is not a real plan. Open
            // still returns, so a failed load still raises the data-modified event, and the
            // manager is left invalid instead of throwing.
            DataManagerProject dmp = Open(Write("plan.mpp", "\u00D0\u00CF binary"));

            Assert.False(dmp.IsValid);
        }

        [Fact]
        public void APlanReloadsWhenItsFileChanges()
        {
            string path = Write("plan.xml", Plan);
            DataManagerProject dmp = Open(path);

            // No reload is called here; overwriting the file is the only trigger, so the manager
            // must notice the change on its own.
            File.WriteAllText(path, Plan.Replace("Pack files", "Pack all files"));

            // A reload fills a fresh task list, so the task may be missing while it runs.
            Assert.True(WaitFor(() => { DMPTask task = dmp.GetTask(3); return task != null && task.TaskName == "Pack all files"; }));
        }

        [Fact]
        public void WritingThePlanHoldsTheReloadBackUntilItIsDone()
        {
            string path = Write("plan.xml", Plan);
            DataManagerProject dmp = Open(path);

            // DisableReload holds back reloads while the file is being written.
            dmp.DisableReload();
            File.WriteAllText(path, Plan.Replace("Move in", "Unpack"));
            // Eight seconds gives a reload set off by the file change plenty of time to run if it
            // were not held back.
            Thread.Sleep(8000);
            Assert.Equal("Move in", dmp.GetTask(4).TaskName);
            // The next assertion reads the name at once, without WaitFor, so EnableReload must
            // finish the pending reload before it returns.
            dmp.EnableReload();

            Assert.Equal("Unpack", dmp.GetTask(4).TaskName);
        }

        [Fact]
        public void ASecurePlanAsksForItsPasswordAndOpensWithIt()
        {
            // Secure plans open in the premium viewer only; the free viewer refuses them unasked.
            DashBoard.Properties.Settings.Default.Registered = true;
            // The plan XML is read into a secure container, given participant and admin passwords,
            // and saved under the admin password.
            ObraRo.SecureProjectFile secure = new ObraRo.SecureProjectFile();
            Assert.True(secure.ReadFileData(string.Empty, Write("plan.xml", Plan)));
            secure.UpdateParticipantPassword(string.Empty, "view");
            secure.UpdateAdminPassword(string.Empty, "admin");
            string path = Path.Combine(dir, "plan.xml.lpsec");
            Assert.True(ObraRo.SecureFile.SaveSecureFile("admin", path, secure));
            // Records each password type requested, to show that exactly one secure-file prompt
            // happens.
            List<DataManagerProject.PasswordType> asked = new List<DataManagerProject.PasswordType>();
            // Built directly instead of through Open: this load runs synchronously through
            // InitializeWithCachedData, and the password handler must be attached first.
            DataManagerProject dmp = DataManagerProject.Creator(path, null);
            opened.Add(dmp);
            dmp.PasswordNeededEvent += delegate(DataManagerProject sender, DataManagerProject.PasswordType type) { asked.Add(type); };

            // With no password set, the load stops with the manager invalid and raises
            // PasswordNeededEvent once.
            dmp.InitializeWithCachedData();
            Assert.False(dmp.IsValid);
            Assert.Equal(new[] { DataManagerProject.PasswordType.SECUREFILE_PASSWORD }, asked.ToArray());

            // After the participant password is supplied, a forced reload opens the plan with all
            // four tasks.
            dmp.SecureFilePassword = "view";
            dmp.ForceReloadData();
            Assert.True(dmp.IsValid);
            Assert.Equal(4, dmp.GetTasks(false).Count);
        }

        [Fact]
        public void ASubprojectTheFileNamesOpensBesideItUnderItsTask()
        {
            // The subproject is written beside the master, under the file name the master refers
            // to.
            Write("move.xml", Plan);
            // The master keeps the plan's header and calendar but has its own two tasks. The
            // second task names a subproject by a path in another folder; only the file name
            // matches the file in the test folder.
            string master = Plan.Substring(0, Plan.IndexOf("<Tasks>")) + @"<Tasks>
  <Task><UID>1</UID><ID>1</ID><Name>Kick-off</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-01T08:00:00</Start><Finish>2024-03-01T17:00:00</Finish><Duration>PT8H0M0S</Duration></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Office move</Name><OutlineLevel>1</OutlineLevel><IsSubproject>1</IsSubproject><SubprojectName>C:\Plans\move.xml</SubprojectName><Start>2024-03-04T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><Duration>PT40H0M0S</Duration></Task>
 </Tasks></Project>";

            DataManagerProject dmp = Open(Write("master.xml", master));

            // The subproject's own load tells the master's listeners too, before the master is done.
            Assert.True(WaitFor(() => dmp.IsValid && dmp.GetTasks(false).Count == 6));
            // One subproject manager is created for the single subproject task.
            Assert.Equal(1, dmp.SubProjectDMPs.Count);
            List<DMPTask> tasks = dmp.GetTasks(false);
            Assert.Equal(new[] { "Kick-off", "Office move", "Pack", "Pack desks", "Pack files", "Move in" }, tasks.ConvertAll(t => t.TaskName).ToArray());
            // The subproject's top-level task hangs under the master's subproject task, and its
            // nested tasks keep their own parents: Pack files stays under Pack.
            Assert.Equal(tasks[1].TaskUniqueID, tasks[2].TaskParentUniqueID);
            Assert.Equal(tasks[2].TaskUniqueID, tasks[4].TaskParentUniqueID);
            // Assignments come across together with the subproject's tasks.
            Assert.Equal("Ann,Bob", tasks[5].TaskResourceAssignments.ToString());
        }

        [Fact]
        public void TasksGroupSortAndFilterThroughTheModel()
        {
            DataManagerProject dmp = Open(Write("plan.xml", Plan));
            // A single group level, keyed on TaskPercentComplete.
            GroupBy group = new GroupBy();
            GroupItem byComplete = new GroupItem(typeof(DMPTask));
            byComplete.SortColumn = "TaskPercentComplete";
            group.Groups.Add(byComplete);

            // Header rows are wrapped in brackets to tell them apart from task rows.
            List<string> rows = dmp.GetGroupedTasks(dmp.GetTasks(false), group).ConvertAll(r => r.IsGroupHeader ? "[" + r.TaskName + "]" : r.TaskName);
            // The two tasks at 0% come first, then the one at 100%. Pack, the summary at 50%,
            // appears in no group.
            Assert.Equal(new[] { "[% Complete : 0%]", "Pack files", "Move in", "[% Complete : 100%]", "Pack desks" }, rows.ToArray());

            // Sorts by the named property as text: "Move in" comes before "Pack", and "Pack" comes
            // before "Pack desks" because a prefix sorts first.
            List<DMPTask> sorted = DataManagerProject.GetSortedTasks(dmp.GetTasks(false), "TaskName", ListSortDirection.Ascending, false);
            Assert.Equal(new[] { "Move in", "Pack", "Pack desks", "Pack files" }, sorted.ConvertAll(t => t.TaskName).ToArray());

            // Only task 4 is flagged as a milestone.
            Assert.Equal(new[] { "Move in" }, dmp.GetMilestoneTasks().ConvertAll(t => t.TaskName).ToArray());
            // Resource 2 is assigned to tasks 3 and 4, and they come back in task order.
            Assert.Equal(new[] { "Pack files", "Move in" }, dmp.GetTasksByResourceUniqueID(2).ConvertAll(t => t.TaskName).ToArray());
        }

        [Fact]
        public void PercentGroupsSplitAtNoneSomeAndAll()
        {
            // Percent intervals form three bands: exactly 0, anything above 0 and below 100, and
            // exactly 100.
            GroupIntervalPercent percent = new GroupIntervalPercent();

            Assert.Equal("0%", percent.GetIntervalDescriptor(0.0));
            Assert.Equal("1% - 99%", percent.GetIntervalDescriptor(0.5));
            Assert.Equal("1% - 99%", percent.GetIntervalDescriptor(99.0));
            Assert.Equal("100%", percent.GetIntervalDescriptor(100.0));
            // The middle band's start does not take in 100, so a complete task is not grouped with
            // partly done ones.
            Assert.False(percent.InInterval(percent.GetIntervalStart(50.0), 100.0));
        }

        [Fact]
        public void NumberIntervalsStartAtStartAtAndKeepLowerValuesApart()
        {
            // Bands are 100 wide and begin at 500. The value 699 falls in the band starting at 600
            // (500 + 100), which takes 650 but not 700.
            GroupInterval interval = new GroupIntervalNumber();
            interval.SetGroupOn(GroupInterval.GroupOnType.INTERVAL);
            interval.Interval = 100;
            interval.StartAt = 500;

            Assert.Equal(600.0, interval.GetIntervalStart(699));
            Assert.True(interval.InInterval(600.0, 650));
            Assert.False(interval.InInterval(600.0, 700));
            // Values below StartAt are not banded: 300 comes back as its own start.
            Assert.Equal(300.0, interval.GetIntervalStart(300));
        }

        [Fact]
        public void DurationIntervalsByWeeksAndMonthsSpanFiveAndThirtyDays()
        {
            // Weeks are 5-day working weeks: 7 days falls in the band starting at 5 days, labelled
            // 1 to under 2 weeks.
            GroupIntervalDuration interval = new GroupIntervalDuration();
            interval.GroupOn = GroupIntervalDuration.GroupOnType.WEEKS;

            Assert.Equal(TimeSpan.FromDays(5), interval.GetIntervalStart(TimeSpan.FromDays(7)));
            Assert.Equal("1 wks < 2 wks", interval.GetIntervalDescriptor(TimeSpan.FromDays(7)));

            // With 30-day months, 45 days is 1.5 months, so it lands in the 1-to-2-month band.
            interval.GroupOn = GroupIntervalDuration.GroupOnType.MONTHS;
            Assert.Equal("1 mons < 2 mons", interval.GetIntervalDescriptor(TimeSpan.FromDays(45)));
        }

        [Fact]
        public void TheOrganizersGroupsRestoreAsTheyWereStored()
        {
            // Each predefined group set is stored to a flat list and restored into a new GroupBy.
            foreach (GroupBy stored in ProjectOrganizer.AllGroups)
            {
                ArrayList list = new ArrayList();
                stored.Store(list);
                GroupBy restored = new GroupBy();

                // Restore returns the index after the last item it read. Starting from 0, that
                // must equal the list length, meaning every stored item was consumed.
                Assert.Equal(list.Count, restored.Restore(list, 0));
                // Each level must come back with the same interval type.
                Assert.Equal(stored.Groups.ConvertAll(g => g.Interval.GetType()), restored.Groups.ConvertAll(g => g.Interval.GetType()));
            }
        }

        [Fact]
        public void AnUnsetDateReadsAsNaAndPacksBackUnset()
        {
            // The invalid date survives a pack-and-unpack round trip as an invalid date that
            // compares equal to the original.
            DMPDateTime unset = DMPDateTime.InvalidDate;
            DMPDateTime read = new DMPDateTime();
            read.UnpackString(unset.PackString(), null);

            Assert.Equal("NA", unset.ToString());
            Assert.False(read.isValid);
            Assert.Equal(0, read.CompareTo(unset));
            // The same instance is reused, so unpacking a valid date must overwrite the earlier
            // invalid state.
            DMPDateTime set = new DMPDateTime(new DateTime(2024, 3, 4, 8, 0, 0));
            read.UnpackString(set.PackString(), null);
            Assert.Equal(set, read);
        }

        [Fact]
        public void UntickingCompleteTakesTheTaskBackToNoProgress()
        {
            DataManagerProject dmp = Open(Write("plan.xml", Plan));
            DMPTask packDesks = dmp.GetTasks(false).Find(t => t.TaskName == "Pack desks");
            // Pack desks is 100% complete in the file, so it starts out complete.
            Assert.True(packDesks.TaskComplete);

            // SetProperty reports success, and unticking drops percent complete to 0, not to some
            // partial value.
            Assert.True(packDesks.SetProperty("TaskComplete", false));
            Assert.False(packDesks.TaskComplete);
            Assert.Equal(0.0, packDesks.TaskPercentComplete);
        }

        [Fact]
        public void TimephasedWorkSuggestedOnACloneStaysOffTheTask()
        {
            DataManagerProject dmp = Open(Write("plan.xml", Plan));
            DMPTask packDesks = dmp.GetTasks(false).Find(t => t.TaskName == "Pack desks");
            DateTime start = new DateTime(2024, 3, 4), finish = new DateTime(2024, 3, 5);
            // The packed planned work is kept as text so it can be compared after the clone has
            // been changed.
            string planned = packDesks.GetTimephasedCompletedWork(start, finish, false).PackString();

            ((DMPTask)packDesks.Clone()).SetSuggestedCompletedWork(new DMPDuration(TimeSpan.FromHours(3)), start, finish);
            // Work suggested on the clone must not show on the original, even when it is queried
            // again with true as the last argument.
            Assert.Equal(planned, packDesks.GetTimephasedCompletedWork(start, finish, true).PackString());
        }

        [Fact]
        public void ATaskOutsideAPlanFindsNoParentInAListWithoutIt()
        {
            // A task whose parent ID matches nothing in the given list gets null back, not an
            // exception.
            DMPTask task = new DMPTask();
            task.TaskUniqueID = 2;
            task.TaskParentUniqueID = 1;
            Assert.Null(task.GetParentTask(new List<DMPTask>()));
        }

        [Fact]
        public void RatesPackBackWithTheirAmountAndUnitInAnyCulture()
        {
            // The culture is saved here and restored in finally, so later tests on this thread
            // keep their own culture.
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // German culture writes 12.5 with a comma, so the amount comes back intact only if
                // packing and unpacking agree on the format.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                DMPResourceRate yearly = new DMPResourceRate(DMPResourceRate.RATEUNIT.YEARS);
                yearly.Amount = 12.5;
                DMPResourceRate read = new DMPResourceRate();
                read.UnpackString(yearly.PackString(), null);

                Assert.Equal(DMPResourceRate.RATEUNIT.YEARS, read.RateUnit);
                Assert.Equal(12.5, read.Amount);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
