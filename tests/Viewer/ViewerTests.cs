/*
 * Drives the DashBoard main window end to end. Each test writes a small plan into its own temp
 * folder, opens it the way start-up files are opened and waits for the viewer to load. It then
 * works the viewer through its controls, private fields and non-public handlers reached by
 * reflection. Settings are reset before each test and reloaded after it, and every viewer is
 * closed in Dispose. The shared collection keeps these tests from running at the same time as
 * others in it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.Properties;
using Xunit;
using static Tests.TestSupport;

namespace Tests.Viewer
{
    /// <summary>
    /// The viewer host: plans opened from the start path land in viewer tabs of the main window,
    /// which switch views, detach into windows and back, close, come back at the next start, and
    /// search on F3.
    /// </summary>
    [Collection("DashBoard settings")]
    public class ViewerTests : IDisposable
    {
        /// <summary>
        /// A plan with a project summary, a Phase summary over Design (half done, assigned to Ann)
        /// and Build (with a hyperlink), one base calendar and one resource; the tests rely on
        /// these names and on Build having UID and ID 3.
        /// </summary>
        private const string Plan = @"<?xml version=""1.0""?>
<Project xmlns=""http://schemas.microsoft.com/project"">
 <Title>Tiny</Title><CalendarUID>1</CalendarUID><MinutesPerDay>480</MinutesPerDay><MinutesPerWeek>2400</MinutesPerWeek><DaysPerMonth>20</DaysPerMonth>
 <Calendars><Calendar><UID>1</UID><Name>Standard</Name><IsBaseCalendar>1</IsBaseCalendar><BaseCalendarUID>-1</BaseCalendarUID></Calendar></Calendars>
 <Tasks>
  <Task><UID>0</UID><ID>0</ID><Name>Tiny</Name><OutlineLevel>0</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish></Task>
  <Task><UID>1</UID><ID>1</ID><Name>Phase</Name><OutlineLevel>1</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Design</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish><Duration>PT16H0M0S</Duration><PercentComplete>50</PercentComplete></Task>
  <Task><UID>3</UID><ID>3</ID><Name>Build</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-06T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><Duration>PT24H0M0S</Duration><Hyperlink>Site</Hyperlink><HyperlinkAddress>https://www.example.com/build</HyperlinkAddress></Task>
 </Tasks>
 <Resources><Resource><UID>1</UID><ID>1</ID><Name>Ann</Name><MaxUnits>1.00</MaxUnits></Resource></Resources>
 <Assignments><Assignment><UID>1</UID><TaskUID>2</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work></Assignment></Assignments>
</Project>";

        /// <summary>
        /// A new folder for each test instance; xUnit builds a fresh instance for every test, so
        /// files never collide across tests.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "viewer-tests-" + Guid.NewGuid());
        /// <summary>
        /// Assigned in the constructor rather than at declaration so the form is built only after
        /// the settings are reset.
        /// </summary>
        private readonly DashboardOrganiserForm form;
        private readonly DashboardController controller = new DashboardController();

        public ViewerTests()
        {
            // Reset returns settings to their defaults, then the recent list is replaced by an
            // empty one so the recently-opened assertions start from nothing.
            Settings.Default.Reset();
            Settings.Default.RecentlyOpenedProjects = new System.Collections.ArrayList();
            Directory.CreateDirectory(folder);
            form = new DashboardOrganiserForm();
            form.RegisterController(controller);
            form.Show();
        }

        public void Dispose()
        {
            // Closes every viewer first so none is left in the static monitor list for the next
            // test.
            controller.CloseMonitors(true, true);
            form.Dispose();
            // Reload replaces in-memory values with the stored ones, dropping changes the test
            // made without saving, such as the trial flags.
            Settings.Default.Reload();
            // The recursive delete also removes the xdg-open script and log written by the
            // hyperlink test.
            Directory.Delete(folder, true);
        }

        private string PlanFile(string name)
        {
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, Plan);
            return file;
        }


        private static void Toggle(object owner, string handler)
        {
            // Invokes a non-public event handler by name with a null sender and EventArgs.Empty,
            // for toggles the test cannot click.
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
        }


        /// <summary>
        /// Opens plans the way command-line files are opened and waits for their data.
        /// </summary>
        private MonitorContainer Open(params string[] names)
        {
            List<string> files = names.Select(PlanFile).ToList();
            form.OpenProjectFiles(files);
            // Finds the viewer by the first file only; Single fails the test if no viewer, or more
            // than one, holds that file.
            MonitorContainer viewer = DashboardController.GetMonitorList().Single(mc => ((MonitorControlProjectBase)mc.Monitor).FileNames.Contains(files[0]));
            // Loading completes while WaitFor pumps messages; the test fails if the viewer is not
            // ready within 20 seconds.
            WaitFor(() => viewer.IsMonitorReady);
            return viewer;
        }

        private TabControl ViewerTabs
        {
            get { return Field<TabControl>(form, "projectMonitorsTabControl"); }
        }

        [Fact]
        public void PlanOpenedAtStartShowsInAViewerTabWithTreeStatusAndTabs()
        {
            MonitorContainer viewer = Open("tiny.xml");

            Assert.Equal("tiny.xml", viewer.MonitorName);
            // The selected tab's Tag holds the viewer it shows, which is how the tests map tabs
            // back to viewers.
            Assert.Same(viewer, ViewerTabs.SelectedTab.Tag);
            TreeView tree = Field<TreeView>(viewer.Monitor, "projectTree");
            Assert.Equal("Tiny", tree.Nodes[0].Text);
            // The root node is the project summary and its first child is Phase, whose children
            // are the two work tasks in plan order.
            Assert.Equal(new[] { "Design", "Build" }, tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.True(Field<StatusBarControl>(viewer.Monitor, "SBC").Visible);
            TabControl views = Field<TabControl>(viewer.Monitor, "tabControl1");
            Assert.Same(Field<TabPage>(viewer.Monitor, "tasksTabPage"), views.SelectedTab);
            Assert.Contains(Field<TabPage>(viewer.Monitor, "resourcesTabPage"), views.TabPages.Cast<TabPage>());
        }

        [Fact]
        public void SwitchingTabsLoadsEachView()
        {
            MonitorContainer viewer = Open("tiny.xml");
            TabControl views = Field<TabControl>(viewer.Monitor, "tabControl1");

            views.SelectedTab = Field<TabPage>(viewer.Monitor, "resourcesTabPage");
            // One pass of the message loop is all the test allows before it expects the resource
            // grid to be loaded.
            Application.DoEvents();

            Assert.Equal("Ann", Field<QuickDataGridViewProjectResourceControl>(viewer.Monitor, "QDVResource").GetAllResources().Single().ResourceName);
            Assert.True(Field<bool>(viewer.Monitor, "resourceViewLoaded"));
        }

        [Fact]
        public void ViewerDetachesIntoAWindowAndComesBack()
        {
            MonitorContainer viewer = Open("tiny.xml");

            // Detaching moves the viewer out of the tab control into its own MonitorForm titled
            // with the viewer's name.
            viewer.Detach();
            Assert.NotNull(viewer.OwnerMonitorForm);
            Assert.True(viewer.OwnerMonitorForm.Visible);
            Assert.Equal("tiny.xml", viewer.OwnerMonitorForm.Text);
            Assert.Equal(0, ViewerTabs.TabCount);

            MonitorForm window = viewer.OwnerMonitorForm;
            // Attach is expected to dispose that window and put the viewer back as the selected
            // tab.
            viewer.Attach();
            Assert.Null(viewer.OwnerMonitorForm);
            Assert.True(window.IsDisposed);
            Assert.Same(viewer, ViewerTabs.SelectedTab.Tag);
        }

        [Fact]
        public void ViewersCloseOneByOneAndAllAtOnce()
        {
            MonitorContainer first = Open("first.xml");
            Open("second.xml");
            Open("third.xml");

            // Closing one viewer disposes it and removes both its tab and its entry in the monitor
            // list.
            first.Close();
            Assert.Equal(2, DashboardController.GetMonitorList().Count);
            Assert.Equal(2, ViewerTabs.TabCount);
            Assert.True(first.IsDisposed);

            controller.CloseMonitors(true, false);
            Assert.Empty(DashboardController.GetMonitorList());
            Assert.Equal(0, ViewerTabs.TabCount);
        }

        [Fact]
        public void ClosingTheSelectedOfTwoViewersShowsTheOther()
        {
            Settings.Default.PremiumViewerTrialEnabled = true;
            Settings.Default.PremiumViewerTrialExpirationDate = DateTime.Today.AddDays(1);
            MonitorContainer first = Open("first.xml");
            MonitorContainer second = Open("second.xml");
            // Selects the first tab so that closing it must move the selection to the other
            // viewer.
            ViewerTabs.SelectedIndex = 0;

            first.Close();
            Assert.Same(second, ViewerTabs.SelectedTab.Tag);
            Assert.True(second.Visible);
        }

        [Fact]
        public void RecentFilesReopenAndTheTrayListActivatesViewers()
        {
            MonitorContainer first = Open("first.xml");
            Open("second.xml");

            // The tray icon's "Show all viewers" list names every open viewer; picking one brings it forward.
            ToolStripItemCollection tray = Field<ToolStripMenuItem>(form, "ShowAllToolStripMenuItem").DropDownItems;
            // Items are matched by viewer name, so this needs the open viewers' names to differ.
            tray.Cast<ToolStripItem>().Single(item => item.Text == first.MonitorName).PerformClick();
            Assert.Same(first, ViewerTabs.SelectedTab.Tag);

            // File > Recently opened lists the latest first and opens a closed plan again.
            ToolStripItemCollection recent = Field<ToolStripMenuItem>(form, "recentlyOpenedToolStripMenuItem").DropDownItems;
            // Full paths, newest first: second.xml was opened last.
            Assert.Equal(new[] { Path.Combine(folder, "second.xml"), Path.Combine(folder, "first.xml") }, recent.Cast<ToolStripItem>().Select(item => item.Text));
            controller.CloseMonitors(true, true);
            // Index 1 is first.xml, opened again after every viewer was closed.
            recent[1].PerformClick();
            MonitorContainer reopened = DashboardController.GetMonitorList().Single();
            Assert.Equal(new[] { Path.Combine(folder, "first.xml") }, ((MonitorControlProjectBase)reopened.Monitor).FileNames);
            WaitFor(() => reopened.IsMonitorReady);
        }

        // Stores the open viewers as an exit does, closes them and restores them in a new controller.
        private void StoreExitAndRestore(int restoreCount)
        {
            // Store fills this list with each viewer's settings, and the new controller restores
            // from the same list.
            ArrayList record = new ArrayList();
            // Store_DashBoardController is private, so it is called by reflection with the record
            // and false.
            typeof(DashboardController).GetMethod("Store_DashBoardController", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controller, new object[] { record, false });
            controller.CloseMonitors(true, false);

            DashboardController next = new DashboardController();
            // Sets the new controller's private Organizer field to this form by hand before the
            // form registers it.
            typeof(DashboardController).GetField("Organizer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(next, form);
            form.RegisterController(next);
            // restoreCount is passed straight through: -1 in one test and 1 in the other, where
            // only the first stored viewer is expected back.
            typeof(DashboardController).GetMethod("Restore_DashBoardController", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(next, new object[] { record, restoreCount });
        }

        [Fact]
        public void OpenViewersAreRestoredAtTheNextStart()
        {
            MonitorContainer viewer = Open("tiny.xml");
            // Detached before storing, so the restore is expected to bring the viewer back in its
            // own window.
            viewer.Detach();
            StoreExitAndRestore(-1);

            MonitorContainer restored = DashboardController.GetMonitorList().Single();
            Assert.Equal(new[] { Path.Combine(folder, "tiny.xml") }, ((MonitorControlProjectBase)restored.Monitor).FileNames);
            Assert.NotNull(restored.OwnerMonitorForm);
            // The window may appear after loading ends, so both conditions are polled together.
            WaitFor(() => restored.IsMonitorReady && restored.OwnerMonitorForm.Visible);
            Assert.Equal("Tiny", Field<TreeView>(restored.Monitor, "projectTree").Nodes[0].Text);
        }

        // With RestoreXProjects 1 the detached viewer beyond the cap neither loads nor shows its window.
        [Fact]
        public void OnlyViewersWithinTheCapComeBackAtTheNextStart()
        {
            Open("a.xml");
            // Only b.xml is detached, so any MonitorForm seen later could come only from it.
            Open("b.xml").Detach();
            StoreExitAndRestore(1);

            MonitorContainer restored = DashboardController.GetMonitorList().Single();
            Assert.Equal(new[] { Path.Combine(folder, "a.xml") }, ((MonitorControlProjectBase)restored.Monitor).FileNames);
            WaitFor(() => restored.IsMonitorReady);
            // About a second of pumping (50 × 20 ms) gives a late window time to appear before the
            // check.
            for (int n = 0; n < 50; n++) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is MonitorForm);
        }

        [Fact]
        public void F3SearchesTheActiveViewerWhichAsksTheFreeViewerToSubscribe()
        {
            MonitorContainer viewer = Open("tiny.xml");
            // Empty is set by hand next to Text so that the box counts as holding a search term.
            DashBoard.Controls.SearchToolStripTextBox search = Field<DashBoard.Controls.SearchToolStripTextBox>(viewer.Monitor, "ganttSearchToolStripTextBox");
            search.Text = "Build";
            search.Empty = false;
            bool asked = false, done = false;
            // A second thread watches the open forms and closes any PleaseSubscribeDialog through
            // BeginInvoke, which runs Close on the dialog's own thread; asked records that one
            // appeared.
            Thread closer = new Thread(() =>
            {
                while (!done)
                {
                    try
                    {
                        // ToList copies the forms at once, but listing can still throw if they
                        // change meanwhile, which the catch absorbs.
                        foreach (Form open in Application.OpenForms.Cast<Form>().OfType<PleaseSubscribeDialog>().ToList())
                        {
                            asked = true;
                            open.BeginInvoke(new MethodInvoker(open.Close));
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // The open forms changed while they were listed.
                    }
                    Thread.Sleep(100);
                }
            });
            closer.Start();
            try
            {
                // ProcessCmdKey is protected, so F3 is delivered by reflection with an empty
                // Message.
                typeof(DashboardOrganiserForm).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new Message(), Keys.F3 });
            }
            finally
            {
                // Stops the watcher even if key handling throws, and waits for it to end before
                // asserting.
                done = true;
                closer.Join();
            }

            // Search is a premium feature: the free viewer is asked to subscribe and the match is not selected
            // (a loaded grid's current row is its first).
            Assert.True(asked);
            Assert.NotEqual("Build", Field<QuickDataGridViewProjectControl>(viewer.Monitor, "QDV").SelectedTask?.TaskName);
        }

        [Fact]
        public void ATableChosenFromTheTasksMenuShowsItsColumnsAtOnce()
        {
            MonitorContainer viewer = Open("tiny.xml");
            QuickDataGridViewProjectControl grid = Field<QuickDataGridViewProjectControl>(viewer.Monitor, "QDV");
            Application.DoEvents();
            bool painted = false;
            // Subscribed after one pump so that only a paint following the table change counts.
            grid.Paint += delegate { painted = true; };

            Field<ToolStripDropDownItem>(viewer.Monitor, "tasksButton").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Cost").PerformClick();
            // A paint shows that the grid redrew after the Cost table was chosen.
            WaitFor(() => painted);
            Assert.True(grid.Columns["TaskFixedCost"].Visible);
        }

        [Fact]
        public void UsageDetailsMenuShowsItsItemsAndAppliesTheOnePickedBehindThePremiumGate()
        {
            Settings.Default.PremiumViewerTrialEnabled = true;
            Settings.Default.PremiumViewerTrialExpirationDate = DateTime.Today.AddDays(1);
            MonitorContainer viewer = Open("tiny.xml");
            Field<TabControl>(viewer.Monitor, "tabControl1").SelectedTab = Field<TabPage>(viewer.Monitor, "taskUsageTabPage");
            ToolStripDropDownItem details = Field<ToolStripDropDownItem>(viewer.Monitor, "taskUsageDetailsToolStripDropDownButton");
            ToolStripItem cost = Field<ToolStripItem>(viewer.Monitor, "taskUsageCostToolStripMenuItem");

            // A ToolStripItem reports Visible only while its owner is shown, so the check below
            // proves the item was moved into the open drop-down.
            details.ShowDropDown();
            Application.DoEvents();
            Assert.True(cost.Visible);
            cost.PerformClick();
            details.HideDropDown();

            // Picking Cost adds its field name to the list of usage details the view shows.
            Assert.Contains("TaskCost", Field<List<string>>(viewer.Monitor, "TaskUsageDetails"));
            // Closed, the drop-down hands the item back to the Task Usage settings menu.
            Assert.Contains(cost, Field<ToolStripMenuItem>(viewer.Monitor, "taskUsageSettingsToolStripMenuItem").DropDownItems.Cast<ToolStripItem>());
        }

        [Fact]
        public void AColourRuleColoursTheRowsMatchingItNow()
        {
            MonitorContainer viewer = Open("tiny.xml");
            CustomColorRule rule = new CustomColorRule { Color = System.Drawing.Color.Gold };
            using (CustomColorRuleDialog dialog = new CustomColorRuleDialog(rule))
            {
                dialog.Show();
                AlarmConditionsControl conditions = Field<AlarmConditionsControl>(dialog, "conditionsControl");
                Field<Button>(conditions, "newConditionButton").PerformClick();
                AlarmConditionControl condition = Field<TableLayoutPanel>(conditions, "conditionFieldsTableLayoutPanel").Controls.OfType<AlarmConditionControl>().Single();
                NumericUpDownPlus value = Field<NumericUpDownPlus>(condition, "valueNumericUpDownPlus");
                // The dialog opens wide enough for a whole condition row: the Value box is not squeezed out of sight.
                Assert.True(value.Width >= Field<ComboBox>(condition, "fieldComboBox").Width);
                value.Value = 50;
                // The accept button writes the condition into rule before the dialog is disposed.
                dialog.AcceptButton.PerformClick();
            }
            // The first field offered is % Complete, compared with "equals".
            Assert.Equal("TaskPercentComplete", rule.AndConditions.Single().Field);

            // CustomColorRules is static and shared, so the rule is removed in finally even when
            // an assertion fails.
            ProjectOrganizer.CustomColorRules.Add(rule);
            try
            {
                viewer.Monitor.refresh();
                QuickDataGridViewProjectControl grid = Field<QuickDataGridViewProjectControl>(viewer.Monitor, "QDV");
                // Looks up a task's row by name and reads that row's background from
                // QuickRowStyles.
                Func<string, System.Drawing.Color> colour = name => grid.QuickRowStyles[grid.GetRowIndex(grid.GetAllTasks().Single(t => t.TaskName == name))].BackgroundColor;
                // Design holds % Complete 50 and so matches the rule; Build has no such value and
                // must not.
                WaitFor(() => colour("Design") == System.Drawing.Color.Gold);
                Assert.NotEqual(System.Drawing.Color.Gold, colour("Build"));
            }
            finally
            {
                ProjectOrganizer.CustomColorRules.Remove(rule);
            }
        }

        [Fact]
        public void AnAlarmPickedFromSelectAlarmsTurnsActiveAndHighlightsTheTasksItCatches()
        {
            MonitorContainer viewer = Open("tiny.xml");
            ToolStripMenuItem select = Field<ToolStripMenuItem>(viewer.Monitor, "selectAlarmsToolStripMenuItem");
            select.ShowDropDown();
            select.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Highlight all changes").PerformClick();
            Assert.Equal("Alarms [Active]", Field<ToolStripItem>(viewer.Monitor, "alarmsButton").Text);

            // Renames Build on disk; the viewer is expected to notice the file change and
            // highlight that task.
            File.WriteAllText(Path.Combine(folder, "tiny.xml"), Plan.Replace("<Name>Build</Name>", "<Name>Build walls</Name>"));
            QuickDataGridViewProjectControl grid = Field<QuickDataGridViewProjectControl>(viewer.Monitor, "QDV");
            // TaskHighlights is keyed by task number, and key 3 is Build, whose UID and ID are
            // both 3.
            WaitFor(() => Field<List<TaskHighlightSection>>(grid, "TaskHighlights").Any(s => s.TaskHighlights.ContainsKey(3)));
        }

        [Fact]
        public void StoredViewerKeepsItsViewColumnsAndPanels()
        {
            MonitorContainer viewer = Open("tiny.xml");
            MonitorControlProject2 monitor = (MonitorControlProject2)viewer.Monitor;
            // Changes four things before storing: the selected view, a removed column, and the
            // status and tree panels toggled.
            Field<TabControl>(monitor, "tabControl1").SelectedTab = Field<TabPage>(monitor, "resourcesTabPage");
            Field<List<string>>(monitor, "CurrentColumns").Remove("TaskName");
            Toggle(monitor, "statusToggle_Click");
            Toggle(monitor, "treeToggle_Click");
            // Panel states are read after toggling rather than assumed, since a toggle flips
            // whatever state the viewer started in.
            bool statusHidden = Field<SplitContainer>(monitor, "monitorSplitContainer").Panel1Collapsed;
            bool treeHidden = Field<SplitContainer>(monitor, "treeSplitContainer").Panel1Collapsed;

            ArrayList record = new ArrayList();
            monitor.StoreMonitor(record);
            using (MonitorControlProject2 copy = new MonitorControlProject2())
            {
                // RestoreMonitor returns the position after its last entry; starting from 0, that
                // must equal Count, so store and restore agree on how many entries there are.
                Assert.Equal(record.Count, copy.RestoreMonitor(record, 0));

                Assert.Same(Field<TabPage>(copy, "resourcesTabPage"), Field<TabControl>(copy, "tabControl1").SelectedTab);
                Assert.DoesNotContain("TaskName", Field<List<string>>(copy, "CurrentColumns"));
                Assert.Equal(statusHidden, Field<SplitContainer>(copy, "monitorSplitContainer").Panel1Collapsed);
                Assert.Equal(treeHidden, Field<SplitContainer>(copy, "treeSplitContainer").Panel1Collapsed);
                Assert.False(treeHidden);
            }
        }

        // Under Mono a hyperlink cell's address reaches xdg-open, here one on PATH that records its argument.
        [Fact]
        public void AClickOnAHyperlinkCellOpensItsAddress()
        {
            string log = Path.Combine(folder, "xdg.log");
            // A shell script named xdg-open appends its first argument and a newline to the log.
            File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(folder, "xdg-open") + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Puts the test folder first on PATH so this script is found before any installed one;
            // the old PATH comes back in finally.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                MonitorContainer viewer = Open("tiny.xml");
                // Chooses the Hyperlink table so the TaskHyperlink column exists in the grid.
                Field<ToolStripDropDownItem>(viewer.Monitor, "tasksButton").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Hyperlink").PerformClick();
                QuickDataGridViewProjectControl grid = Field<QuickDataGridViewProjectControl>(viewer.Monitor, "QDV");
                DataGridViewCellEventArgs click = new DataGridViewCellEventArgs(grid.Columns["TaskHyperlink"].Index, grid.GetRowIndex(grid.GetAllTasks().Single(t => t.TaskName == "Build")));
                // OnCellClick is protected on DataGridView, so the click on Build's hyperlink cell
                // is raised by reflection.
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });

                // Waits for a full line, since the script may still be writing when the file first
                // appears.
                WaitFor(() => File.Exists(log) && File.ReadAllText(log).EndsWith("\n"));
                Assert.Equal("https://www.example.com/build", File.ReadAllText(log).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
