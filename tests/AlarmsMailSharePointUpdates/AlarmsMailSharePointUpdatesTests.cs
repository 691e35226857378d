/*
 * Exercises task alarms, mail built from templates, browsing of and uploading to a SharePoint
 * site, and the update check, all against the two-task, two-resource project XML held in Plan.
 * Each test writes its files into its own temporary directory and opens plans through Open, which
 * returns only after the first data-modified event. Asynchronous outcomes are polled with WaitFor.
 * The constructor resets the shared Settings.Default, and Dispose reloads it, releases every
 * opened project and deletes the directory, so tests in this settings collection must not run in
 * parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.Properties;
using SharePointLibrary;
using Xunit;

namespace Tests.AlarmsMailSharePointUpdates
{
    /// <summary>
    /// Task alarms, mail to resources, SharePoint sites and the update check, each through the
    /// classes the program's menus and viewers use.
    /// </summary>
    [Collection("DashBoard settings")]
    public class AlarmsMailSharePointUpdatesTests : IDisposable
    {
        /// <summary>
        /// Task 1 is assigned to resource 1 and task 2 to resource 2 through the Assignment UIDs.
        /// Both tasks start at 0 percent complete, which the alarm test raises to 60 for task 2
        /// only.
        /// </summary>
        private const string Plan = @"<?xml version=""1.0""?>
<Project xmlns=""http://schemas.microsoft.com/project"">
 <Title>Office move</Title><CalendarUID>1</CalendarUID>
 <Calendars><Calendar><UID>1</UID><Name>Standard</Name><IsBaseCalendar>1</IsBaseCalendar></Calendar></Calendars>
 <Tasks>
  <Task><UID>1</UID><ID>1</ID><Name>Pack desks</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish><Duration>PT16H0M0S</Duration><DurationFormat>7</DurationFormat><PercentComplete>0</PercentComplete></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Pack files</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-06T08:00:00</Start><Finish>2024-03-06T17:00:00</Finish><Duration>PT8H0M0S</Duration><DurationFormat>7</DurationFormat><PercentComplete>0</PercentComplete></Task>
 </Tasks>
 <Resources><Resource><UID>1</UID><ID>1</ID><Name>Ann</Name><EmailAddress>ann@example.com</EmailAddress></Resource><Resource><UID>2</UID><ID>2</ID><Name>Bob</Name><EmailAddress>bob@example.com</EmailAddress></Resource></Resources>
 <Assignments>
  <Assignment><UID>1</UID><TaskUID>1</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units></Assignment>
  <Assignment><UID>2</UID><TaskUID>2</TaskUID><ResourceUID>2</ResourceUID><Units>1</Units></Assignment>
 </Assignments>
</Project>";

        /// <summary>
        /// The tests change this shared instance, so the constructor resets it and Dispose reloads
        /// it.
        /// </summary>
        private readonly Settings settings = Settings.Default;
        /// <summary>
        /// The GUID in N format (32 hex digits, no dashes) gives each test instance a directory of
        /// its own. Because xUnit builds a new instance per test, plans, sites and logs never
        /// collide between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "AlarmsMailSharePointUpdatesTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every project opened through Open is kept here so that Dispose can release it even when
        /// an assertion fails midway.
        /// </summary>
        private readonly List<DataManagerProject> opened = new List<DataManagerProject>();

        public AlarmsMailSharePointUpdatesTests()
        {
            settings.Reset();
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            foreach (DataManagerProject dmp in opened)
                DataManagerProject.Destructor(dmp);
            // Reload sets the in-memory values back to the stored ones, dropping whatever the test
            // assigned.
            settings.Reload();
            // Deletion is best effort: an IOException is swallowed so that a directory that cannot
            // yet be removed never fails the test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The handler is subscribed before InitializeAsync so that a fast load cannot raise the
        /// event before anyone listens. It is removed afterwards so that later reloads do not set
        /// the spent event.
        /// </summary>
        private DataManagerProject Open(string path)
        {
            DataManagerProject dmp = DataManagerProject.Creator(path, null);
            opened.Add(dmp);
            ManualResetEvent loaded = new ManualResetEvent(false);
            DataManagerBase.DMDataModifiedEventHandler handler = delegate { loaded.Set(); };
            dmp.DMDataModifiedEvent += handler;
            dmp.InitializeAsync();
            Assert.True(loaded.WaitOne(30000), "the plan did not load");
            dmp.DMDataModifiedEvent -= handler;
            return dmp;
        }

        /// <summary>
        /// Polls at most 300 times, 100 ms apart, which is about 30 seconds. It stops early once
        /// the condition holds and returns one final evaluation, so the caller's assertion sees the
        /// latest state.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the operating system pick an unused loopback port. The
            // listener is stopped at once so that the server process can bind that port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Starts the SharePoint stand-in in a process of its own, serving root on port, and
        /// waits until it listens.
        /// </summary>
        private static Process StartSite(int port, string root)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharePointServer.exe");
            // Starts the current process's executable with the quoted server assembly path as its
            // first argument. The root path is quoted too, so a root containing spaces stays one
            // argument.
            ProcessStartInfo info = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + exe + "\" --port " + port + " --root \"" + root + "\"");
            info.UseShellExecute = false;
            Process server = Process.Start(info);
            // The server counts as ready once a TCP connect succeeds. A SocketException means it
            // is not listening yet, and WaitFor retries for about 30 seconds.
            Assert.True(WaitFor(() =>
            {
                try { using (new TcpClient("127.0.0.1", port)) return true; }
                catch (SocketException) { return false; }
            }), "the SharePoint stand-in did not start");
            return server;
        }

        [Fact]
        public void ATaskAlarmTriggersWhenItsConditionHoldsAfterAReloadAndNotOtherwise()
        {
            string path = Write("plan.xml", Plan);
            DataManagerProject dmp = Open(path);
            ProjectTaskAlarm alarm = new ProjectTaskAlarm();
            alarm.AlarmName = "Half done";
            alarm.Alert = ProjectTaskAlarm.AlertType.HIGHLIGHT | ProjectTaskAlarm.AlertType.OUTLOOK_LIKE;
            // This is the alarm's single AND condition: task percent complete of 50 or more.
            AlarmCondition condition = new AlarmCondition();
            condition.Field = "TaskPercentComplete";
            condition.Comparison = AlarmCondition.ComparisonType.GREATER_OR_EQUAL;
            condition.Value = 50.0;
            alarm.AndConditions.Add(condition);
            ProjectTaskAlarmInstance instance = new ProjectTaskAlarmInstance();
            instance.Alarm = alarm;
            List<string> triggered = new List<string>();
            // Each notice is recorded as task name, a colon and the number of changed properties.
            // The list is locked because WaitFor reads it while the handler may add to it.
            instance.AlarmTriggered += delegate(object sender, List<AlarmInstance<DMPTask>.Data> data)
            {
                lock (triggered) data.ForEach(d => triggered.Add(d.newValue.TaskName + ":" + d.changedProperties.Count));
            };
            dmp.AddAlarm(instance);

            // This renames task 2 and leaves its percent complete at 0, below 50, so the reload
            // must not trigger the alarm.
            File.WriteAllText(path, Plan.Replace("Pack files", "Pack all files"));
            // A reload fills a fresh task list, so the task may be missing while it runs.
            Assert.True(WaitFor(() => { DMPTask task = dmp.GetTask(2); return task != null && task.TaskName == "Pack all files"; }));
            // A half-second pause gives a late alarm event time to arrive before the test asserts
            // that none did.
            Thread.Sleep(500);
            Assert.Empty(triggered);

            // Only task 2's PercentComplete changes, from 0 to 60. The long search span includes
            // the task name, so task 1's element, which also ends in 0, stays untouched.
            File.WriteAllText(path, Plan.Replace("<Name>Pack files</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-06T08:00:00</Start><Finish>2024-03-06T17:00:00</Finish><Duration>PT8H0M0S</Duration><DurationFormat>7</DurationFormat><PercentComplete>0",
                "<Name>Pack files</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-06T08:00:00</Start><Finish>2024-03-06T17:00:00</Finish><Duration>PT8H0M0S</Duration><DurationFormat>7</DurationFormat><PercentComplete>60"));
            Assert.True(WaitFor(() => { lock (triggered) return triggered.Count > 0; }));
            // Only task 2 is reported, once, under its name from the new file. Task 1 stays at 0
            // and never meets the condition.
            Assert.Equal(new[] { "Pack files:1" }, triggered.ToArray());
        }

        [Fact]
        public void ClickingAnAlarmNoticeBringsTheViewerWhoseTasksTrippedItForward()
        {
            settings.RecentlyOpenedProjects = new System.Collections.ArrayList();
            // The previous singleton is kept so that the finally block can put it back.
            DashboardController before = DashboardController.Instance;
            DashboardController controller = DashboardController.Instance = new DashboardController();
            AlarmMonitorForm.Creator();
            ProjectTaskAlarm alarm = new ProjectTaskAlarm { AlarmName = "Any change", Alert = ProjectTaskAlarm.AlertType.OUTLOOK_LIKE };
            // The alarm is registered globally, which is why the finally block removes it from
            // ProjectOrganizer.Alarms.
            ProjectTaskAlarm.AddAlarm(alarm);
            using (DashboardOrganiserForm organiser = new DashboardOrganiserForm())
            {
                organiser.RegisterController(controller);
                organiser.Show();
                try
                {
                    string first = Write("first.xml", Plan);
                    organiser.OpenProjectFiles(new List<string> { first });
                    MonitorContainer viewer = DashboardController.GetMonitorList().Single();
                    TestSupport.WaitFor(() => viewer.IsMonitorReady);
                    // The drop-down is shown before its items are searched. Clicking the item
                    // whose text matches the alarm name selects that alarm for this viewer.
                    ToolStripMenuItem select = TestSupport.Field<ToolStripMenuItem>(viewer.Monitor, "selectAlarmsToolStripMenuItem");
                    select.ShowDropDown();
                    select.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == alarm.AlarmName).PerformClick();
                    // Opening a second plan selects that plan's tab, so the first viewer is in the
                    // background when its alarm fires.
                    organiser.OpenProjectFiles(new List<string> { Write("second.xml", Plan) });
                    TabControl viewers = TestSupport.Field<TabControl>(organiser, "projectMonitorsTabControl");
                    Assert.NotSame(viewer, viewers.SelectedTab.Tag);

                    // The notice is modal; a timer clicks it from within its message loop.
                    System.Windows.Forms.Timer clicker = new System.Windows.Forms.Timer { Interval = 100 };
                    clicker.Tick += delegate
                    {
                        NotifyForm notice = Application.OpenForms.OfType<NotifyForm>().FirstOrDefault();
                        if (notice == null) return;
                        clicker.Stop();
                        // OnMouseClick is protected on Control, so reflection calls it to simulate
                        // a single left click at (5,5) on the notice's alert control.
                        typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(notice.AlertControl, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    };
                    clicker.Start();
                    // This rename is a change the condition-less alarm reacts to. Clicking the
                    // resulting notice should bring the first viewer's tab back to the front.
                    File.WriteAllText(first, Plan.Replace("Pack files", "Pack all files"));
                    TestSupport.WaitFor(() => viewers.SelectedTab.Tag == viewer);

                    // A viewer in a window of its own, hidden as its close box leaves it, and the main window in the tray:
                    // the notice shows the viewer's window and leaves the main window in the tray.
                    viewer.Detach();
                    viewer.OwnerMonitorForm.Hide();
                    organiser.Hide();
                    // The same timer is restarted to click the second notice.
                    clicker.Start();
                    // Writing the original plan back reverses the rename, which is another change
                    // that fires the alarm.
                    File.WriteAllText(first, Plan);
                    TestSupport.WaitFor(() => viewer.OwnerMonitorForm.Visible);
                    Assert.False(organiser.Visible);
                    clicker.Dispose();
                }
                finally
                {
                    // The cleanup runs even after a failed assertion: it closes the viewers and
                    // the alarm monitor, restores the controller singleton and unregisters the
                    // alarm, so later tests start without them.
                    controller.CloseMonitors(true, true);
                    DashboardController.CloseAlarmMonitorForm();
                    DashboardController.Instance = before;
                    ProjectOrganizer.Alarms.Remove(alarm);
                }
            }
        }

        [Fact]
        public void AMailToSelectedResourcesFillsTheTemplateWithTheirTasks()
        {
            DataManagerProject dmp = Open(Write("plan.xml", Plan));
            MailOrganizer.AddAllDefaults();
            MailOrganizer mailer = new MailOrganizer();
            // A new session starts before any BuildMail call, so the parts built next make up one
            // mail.
            mailer.StartNewMailSession();

            // The mail is built in three passes, one object type each: tasks, then the resource,
            // then the project. Only task 1 is passed, so task 2 must not appear in the body.
            mailer.BuildMail(new DMPTask(), new List<IMailTemplateObject> { dmp.GetTask(1) }, true);
            mailer.BuildMail(new DMPResource(), new List<IMailTemplateObject> { dmp.GetResourceByName("Ann") }, false);
            mailer.BuildMail(new DMPProject(), new List<IMailTemplateObject> { dmp.GetProject() }, false);
            string mailto = mailer.GenerateMail();

            // The result is a percent-encoded mailto URL, with space as %20, colon as %3A and
            // comma as %2C. The subject carries the project title and the body opens with the
            // resource name.
            Assert.StartsWith("mailto:ann@example.com?subject=Office%20move%3A%20your%20tasks&body=Hello%20Ann%2C", mailto);
            // %0D%0A is a CRLF, so the task line starts on its own line of the body.
            Assert.Contains("%0D%0APack%20desks%3A%20", mailto);
            Assert.DoesNotContain("Pack%20files", mailto);
        }

        [Fact]
        public void ASharePointSiteIsBrowsedAFilePlanOpensAndAFileIsUploaded()
        {
            string site = Path.Combine(dir, "site");
            // The served site holds one folder, Plans, that contains the plan file.
            Directory.CreateDirectory(Path.Combine(site, "Plans"));
            File.WriteAllText(Path.Combine(site, "Plans", "plan.xml"), Plan);
            int port = FreePort();
            Process server = StartSite(port, site);
            try
            {
                // The sites file is pointed into the test directory before the organizer is
                // fetched and the new site is added to it.
                SharePointOrganizer.SitesFileName = Path.Combine(dir, "sites.xml");
                SharePointOrganizer organizer = DataManagerSharePointData.Instance.Organizer;
                organizer.Sites.Add(new SharePointSite("Team", "http://127.0.0.1:" + port + "/", null, null));

                ManualResetEvent refreshed = new ManualResetEvent(false);
                SharePointReturnStatus result = null;
                DataManagerSharePointData.Instance.RefreshAsync(this, SharePointOrganizer.SharePointDataType.ProjectData, true,
                    delegate(DataManagerSharePointData sender, SharePointReturnStatus r, SharePointOrganizer.SharePointDataType types) { result = r; refreshed.Set(); });
                Assert.True(refreshed.WaitOne(30000));
                Assert.True(result.Result, result.GetErrorMessage());
                // The site added above is the last in the list. Its resources come back as one
                // flat list, with the folder structure carried by Parent.
                List<SharePointResource> all = organizer.Sites[organizer.Sites.Count - 1].GetAllResources();
                SharePointResource plans = all.Find(r => r.Name == "Plans");
                SharePointResource plan = all.Find(r => r.Name == "plan.xml");
                Assert.Equal(SharePointResource.ResourceType.Directory, plans.TypeOfResource);
                Assert.Same(plans, plan.Parent);

                // The plan is opened straight from its URL on the site, through the same Open
                // helper as local files.
                DataManagerProject dmp = Open(plan.Url);
                Assert.Equal("Pack desks", dmp.GetTask(1).TaskName);

                DataManagerSharePointFacade facade = new DataManagerSharePointFacade();
                ManualResetEvent uploaded = new ManualResetEvent(false);
                List<SharePointReturnStatus> results = null;
                facade.CreateResourcesCompletedEvent += delegate(SharePointReturnStatus r, List<SharePointReturnStatus> created, List<SharePointResource> resources) { results = created; uploaded.Set(); };
                // The uploaded file is created inside the Plans folder resource found above.
                facade.CreateResources(new List<string> { Write("notes.txt", "minutes") }, plans, false);
                Assert.True(uploaded.WaitOne(30000));
                Assert.True(results[0].Result, results[0].GetErrorMessage());
                // Reading the file under the served root confirms that the upload reached disk in
                // the Plans folder.
                Assert.Equal("minutes", File.ReadAllText(Path.Combine(site, "Plans", "notes.txt")));
            }
            finally
            {
                // The server process is killed and awaited even on failure, so it does not outlive
                // the test or hold the directory open.
                server.Kill();
                server.WaitForExit();
            }
        }

        /// <summary>
        /// The update XML is read from the setting's URL; a file:// one keeps the test clear of
        /// the network (the program reads an http:// one the same way, through WebClient).
        /// </summary>
        [Fact]
        public void TheUpdateCheckReportsANewerVersionInTheServedXmlAndNoneWhenEqual()
        {
            string xml = Path.Combine(dir, "LiveProjectUpdate.xml");
            // This writes the update XML with the given version in the assemblyIdentity element,
            // replacing any earlier content.
            Action<string> serve = version => File.WriteAllText(xml, "<update><assemblyIdentity name=\"LiveProject\" version=\"" + version + "\"/></update>");
            // AbsoluteUri turns the local path into a file URI for the setting.
            settings.LiveProjectUpdateLocation = new Uri(xml).AbsoluteUri;
            serve("4.6.0.0");
            using (CheckVersionOptionsControl page = new CheckVersionOptionsControl())
            {
                // The private click handler is invoked through reflection with a null sender, as
                // the button would invoke it.
                MethodInfo check = typeof(CheckVersionOptionsControl).GetMethod("CheckForUpdatesButton_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                Label found = (Label)typeof(CheckVersionOptionsControl).GetField("NewVersionFoundLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                check.Invoke(page, new object[] { null, EventArgs.Empty });
                Assert.Equal("New version found: 4.6.0.0", found.Text);
            }

            serve("4.5.0.0");
            string version = null;
            Assert.False(LiveProjectUpdate.IsNewVersionAvailable(ref version));
            Assert.Equal("4.5.0.0", version);

            serve("4.6.0.0");
            settings.LastSkippedRelease = "4.6.0.0";
            Assert.False(LiveProjectUpdate.IsNewVersionAvailable(ref version));
        }

        // Two checks on one Options page, equal then newer: the second shows its own version and button.
        [Fact]
        public void EachUpdateCheckOnTheOptionsPageShowsItsOwnResult()
        {
            string xml = Path.Combine(dir, "LiveProjectUpdate.xml");
            settings.LiveProjectUpdateLocation = new Uri(xml).AbsoluteUri;
            using (CheckVersionOptionsControl page = new CheckVersionOptionsControl())
            {
                MethodInfo check = typeof(CheckVersionOptionsControl).GetMethod("CheckForUpdatesButton_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                // This XML has no name attribute, and the check still reads its version.
                File.WriteAllText(xml, "<update><assemblyIdentity version=\"4.5.0.0\"/></update>");
                check.Invoke(page, new object[] { null, EventArgs.Empty });
                Assert.Equal("You have the latest version !", TestSupport.Field<Label>(page, "NewVersionFoundLabel").Text);

                File.WriteAllText(xml, "<update><assemblyIdentity version=\"4.6.0.0\"/></update>");
                check.Invoke(page, new object[] { null, EventArgs.Empty });
                Assert.Equal("New version found: 4.6.0.0", TestSupport.Field<Label>(page, "NewVersionFoundLabel").Text);
                // A newer version also reveals the update-now button, which the earlier equal
                // check did not require.
                Assert.True(TestSupport.Field<Button>(page, "NewUpdateNowButton").Visible);
            }
        }

        // Under Mono a web link and a mail to resources reach xdg-open, here one on PATH that records its argument.
        [Fact]
        public void AWebLinkAndAMailToResourcesGoToXdgOpen()
        {
            string log = Path.Combine(dir, "xdg.log");
            // The script appends its first argument to the log file. The log path is single-quoted
            // inside the script so the shell keeps it as one word.
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
            // Without the execute bit the script on PATH could not be run.
            Process.Start("chmod", "+x \"" + Path.Combine(dir, "xdg-open") + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The test directory is prepended with the Unix colon separator, so this xdg-open is
            // found before any system one.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                DataManagerProject dmp = Open(Write("plan.xml", Plan));
                MailOrganizer.AddAllDefaults();
                MailOrganizer mailer = new MailOrganizer();
                mailer.StartNewMailSession();
                mailer.BuildMail(new DMPResource(), new List<IMailTemplateObject> { dmp.GetResourceByName("Ann") }, false);
                string mailto = mailer.GenerateMail();
                CommonFunctions.LaunchURL("https://www.example.com/support");

                // Waits until both launches, the mail and the web link, have each written one
                // line.
                Assert.True(WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Length == 2));
                Assert.Contains(mailto, File.ReadAllLines(log));
                Assert.Contains("https://www.example.com/support", File.ReadAllLines(log));
            }
            finally
            {
                // PATH is restored even on failure, so later tests run the system's own xdg-open.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
