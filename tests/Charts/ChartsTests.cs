/*
 * Exercises the dashboard and portfolio charts against a real plan. Each test writes an MSPDI plan
 * into a private temporary folder and opens it through DataManagerProject, waiting until its first
 * data-modified event. It then hosts a dashboard on a shown form, finds chart controls by type
 * through a recursive search of the control tree, and reads values straight from the Dundas series
 * points. Settings.Default is shared across tests: it is reset in the constructor and reloaded in
 * Dispose, and the xUnit collection keeps these tests from running in parallel with others in it.
 * Forms and opened plans are recorded so Dispose can release them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.Controls.Charts;
using DashBoard.Controls.Dashboards;
using DashBoard.Properties;
using Xunit;

namespace Tests.Charts
{
    /// <summary>
    /// The dashboard tab and the portfolio tab: charts computed from a plan, charts added and removed
    /// from the charts menu, several plans' summaries in the portfolio (premium, started behind the gate).
    /// </summary>
    [Collection("DashBoard settings")]
    public class ChartsTests : IDisposable
    {
        // Two tasks done, one half done, two to come and a milestone; Ann 48 h (32 done), Bob 64 h (28 done).
        // Costs are in cents, as Project writes them.
        private const string Plan = @"<?xml version=""1.0""?>
<Project xmlns=""http://schemas.microsoft.com/project"">
 <Title>Office move</Title><CalendarUID>1</CalendarUID><MinutesPerDay>480</MinutesPerDay><MinutesPerWeek>2400</MinutesPerWeek><DaysPerMonth>20</DaysPerMonth>
 <StartDate>2024-03-04T08:00:00</StartDate><FinishDate>2024-03-15T17:00:00</FinishDate><CurrencySymbol>$</CurrencySymbol>
 <Calendars><Calendar><UID>1</UID><Name>Standard</Name><IsBaseCalendar>1</IsBaseCalendar><BaseCalendarUID>-1</BaseCalendarUID></Calendar></Calendars>
 <Tasks>
  <Task><UID>0</UID><ID>0</ID><Name>Office move</Name><OutlineLevel>0</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-15T17:00:00</Finish><Duration>PT80H0M0S</Duration><ActualDuration>PT40H0M0S</ActualDuration><RemainingDuration>PT40H0M0S</RemainingDuration><Work>PT112H0M0S</Work><ActualWork>PT60H0M0S</ActualWork><RemainingWork>PT52H0M0S</RemainingWork><Cost>496000</Cost><ActualCost>272000</ActualCost><RemainingCost>224000</RemainingCost><PercentComplete>50</PercentComplete><ActualStart>2024-03-04T08:00:00</ActualStart>
   <Baseline><Number>0</Number><Start>2024-03-04T08:00:00</Start><Finish>2024-03-15T17:00:00</Finish><Duration>PT80H0M0S</Duration><Work>PT104H0M0S</Work><Cost>464000</Cost></Baseline></Task>
  <Task><UID>1</UID><ID>1</ID><Name>Plan move</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish><Duration>PT16H0M0S</Duration><Work>PT16H0M0S</Work><ActualWork>PT16H0M0S</ActualWork><RemainingWork>PT0H0M0S</RemainingWork><Cost>80000</Cost><ActualCost>80000</ActualCost><RemainingCost>0</RemainingCost><PercentComplete>100</PercentComplete><ActualStart>2024-03-04T08:00:00</ActualStart><ActualFinish>2024-03-05T17:00:00</ActualFinish></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Pack desks</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-06T08:00:00</Start><Finish>2024-03-07T17:00:00</Finish><Duration>PT16H0M0S</Duration><Work>PT32H0M0S</Work><ActualWork>PT32H0M0S</ActualWork><RemainingWork>PT0H0M0S</RemainingWork><Cost>144000</Cost><ActualCost>144000</ActualCost><RemainingCost>0</RemainingCost><PercentComplete>100</PercentComplete><ActualStart>2024-03-06T08:00:00</ActualStart><ActualFinish>2024-03-07T17:00:00</ActualFinish></Task>
  <Task><UID>3</UID><ID>3</ID><Name>Move furniture</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-08T08:00:00</Start><Finish>2024-03-12T17:00:00</Finish><Duration>PT24H0M0S</Duration><Work>PT24H0M0S</Work><ActualWork>PT12H0M0S</ActualWork><RemainingWork>PT12H0M0S</RemainingWork><Cost>96000</Cost><ActualCost>48000</ActualCost><RemainingCost>48000</RemainingCost><PercentComplete>50</PercentComplete><ActualStart>2024-03-08T08:00:00</ActualStart></Task>
  <Task><UID>4</UID><ID>4</ID><Name>Set up IT</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-13T08:00:00</Start><Finish>2024-03-14T17:00:00</Finish><Duration>PT16H0M0S</Duration><Work>PT16H0M0S</Work><RemainingWork>PT16H0M0S</RemainingWork><Cost>80000</Cost><RemainingCost>80000</RemainingCost></Task>
  <Task><UID>5</UID><ID>5</ID><Name>Unpack</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-13T08:00:00</Start><Finish>2024-03-15T17:00:00</Finish><Duration>PT24H0M0S</Duration><Work>PT24H0M0S</Work><RemainingWork>PT24H0M0S</RemainingWork><Cost>96000</Cost><RemainingCost>96000</RemainingCost></Task>
  <Task><UID>6</UID><ID>6</ID><Name>Moved in</Name><OutlineLevel>1</OutlineLevel><Milestone>1</Milestone><Start>2024-03-15T17:00:00</Start><Finish>2024-03-15T17:00:00</Finish><Duration>PT0H0M0S</Duration></Task>
 </Tasks>
 <Resources>
  <Resource><UID>1</UID><ID>1</ID><Name>Ann</Name><MaxUnits>1.00</MaxUnits><StandardRate>50</StandardRate><Work>PT48H0M0S</Work><ActualWork>PT32H0M0S</ActualWork><RemainingWork>PT16H0M0S</RemainingWork><Cost>240000</Cost></Resource>
  <Resource><UID>2</UID><ID>2</ID><Name>Bob</Name><MaxUnits>1.00</MaxUnits><StandardRate>40</StandardRate><Work>PT64H0M0S</Work><ActualWork>PT28H0M0S</ActualWork><RemainingWork>PT36H0M0S</RemainingWork><Cost>256000</Cost></Resource>
 </Resources>
 <Assignments>
  <Assignment><UID>1</UID><TaskUID>1</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><ActualWork>PT16H0M0S</ActualWork><RemainingWork>PT0H0M0S</RemainingWork><Cost>80000</Cost><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish></Assignment>
  <Assignment><UID>2</UID><TaskUID>2</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><ActualWork>PT16H0M0S</ActualWork><RemainingWork>PT0H0M0S</RemainingWork><Cost>80000</Cost><Start>2024-03-06T08:00:00</Start><Finish>2024-03-07T17:00:00</Finish></Assignment>
  <Assignment><UID>3</UID><TaskUID>2</TaskUID><ResourceUID>2</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><ActualWork>PT16H0M0S</ActualWork><RemainingWork>PT0H0M0S</RemainingWork><Cost>64000</Cost><Start>2024-03-06T08:00:00</Start><Finish>2024-03-07T17:00:00</Finish></Assignment>
  <Assignment><UID>4</UID><TaskUID>3</TaskUID><ResourceUID>2</ResourceUID><Units>1</Units><Work>PT24H0M0S</Work><ActualWork>PT12H0M0S</ActualWork><RemainingWork>PT12H0M0S</RemainingWork><Cost>96000</Cost><Start>2024-03-08T08:00:00</Start><Finish>2024-03-12T17:00:00</Finish></Assignment>
  <Assignment><UID>5</UID><TaskUID>4</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work><RemainingWork>PT16H0M0S</RemainingWork><Cost>80000</Cost><Start>2024-03-13T08:00:00</Start><Finish>2024-03-14T17:00:00</Finish></Assignment>
  <Assignment><UID>6</UID><TaskUID>5</TaskUID><ResourceUID>2</ResourceUID><Units>1</Units><Work>PT24H0M0S</Work><RemainingWork>PT24H0M0S</RemainingWork><Cost>96000</Cost><Start>2024-03-13T08:00:00</Start><Finish>2024-03-15T17:00:00</Finish></Assignment>
 </Assignments>
</Project>";

        /// <summary>
        /// A fresh GUID per test instance gives each test its own folder, so plan files written by
        /// different tests never collide; Dispose deletes it recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "charts-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Forms and dashboards a test creates, disposed in Dispose whether the test passed or not.
        /// </summary>
        private readonly List<IDisposable> made = new List<IDisposable>();
        /// <summary>
        /// Plans opened by Open, each released with DataManagerProject.Destructor in Dispose.
        /// </summary>
        private readonly List<DataManagerProject> opened = new List<DataManagerProject>();

        public ChartsTests()
        {
            // Starts every test from default settings, so premium-trial values set by one test are
            // not seen by the next.
            Settings.Default.Reset();
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Forms are disposed first, then the plans they displayed. Reload then rereads the stored
        /// settings, discarding in-memory changes such as the trial flags, and the folder is
        /// removed with its plan files.
        /// </summary>
        public void Dispose()
        {
            foreach (IDisposable d in made) d.Dispose();
            foreach (DataManagerProject dmp in opened) DataManagerProject.Destructor(dmp);
            Settings.Default.Reload();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The name becomes the file name, which the portfolio shows as the plan's axis label
        /// ("north", "south"). Any variant of the plan text can be passed in place of Plan.
        /// </summary>
        private DataManagerProject Open(string name, string plan = Plan)
        {
            string path = Path.Combine(dir, name + ".xml");
            File.WriteAllText(path, plan);
            DataManagerProject dmp = DataManagerProject.Creator(path, null);
            // Recorded before waiting, so Dispose still releases the plan if the load assertion
            // below fails.
            opened.Add(dmp);
            ManualResetEvent loaded = new ManualResetEvent(false);
            // Subscribed before InitializeAsync starts, so a load that finishes at once still sets
            // the event.
            DataManagerBase.DMDataModifiedEventHandler handler = delegate { loaded.Set(); };
            dmp.DMDataModifiedEvent += handler;
            dmp.InitializeAsync();
            // Waits at most 30 seconds; the handler is removed afterwards so later modifications
            // don't touch the spent event.
            Assert.True(loaded.WaitOne(30000), "the plan did not load");
            dmp.DMDataModifiedEvent -= handler;
            return dmp;
        }

        /// <summary>
        /// Depth-first, parent before children: a matching control is returned without searching
        /// inside it, and null comes back when no descendant matches.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null) return found;
            }
            return null;
        }

        private static Dundas.Charting.WinControl.DataPointCollection Points(BaseChartControl chart, string series)
        {
            // Takes the first Dundas Chart inside the wrapper control and returns the named
            // series' points.
            return Find<Dundas.Charting.WinControl.Chart>(chart).Series[series].Points;
        }

        private ProjectDashboard ShowDashboard(IProjectDashboardSource source)
        {
            // The dashboard fills a form that is shown and recorded for disposal, and is then
            // reloaded with the single source.
            ProjectDashboard dashboard = new ProjectDashboard { Dock = DockStyle.Fill };
            Form form = new Form();
            made.Add(form);
            form.Controls.Add(dashboard);
            form.Show();
            dashboard.Reload(new List<IProjectDashboardSource> { source });
            return dashboard;
        }

        [Fact]
        public void DashboardChartsShowValuesComputedFromThePlan()
        {
            ProjectDashboard dashboard = ShowDashboard(Open("office"));

            var work = Points(Find<ResourcesChart>(dashboard), "Work");
            // Resources come in descending order of work (Bob 64 h, Ann 48 h), and Actual Work
            // follows that same order (28, 32).
            Assert.Equal(new[] { "Bob:64", "Ann:48" }, work.Select(p => p.AxisLabel + ":" + p.YValues[0]));
            Assert.Equal(new[] { 28.0, 32.0 }, Points(Find<ResourcesChart>(dashboard), "Actual Work").Select(p => p.YValues[0]));
            // Costs are read from the plan in cents: 496000 planned and 272000 actual become 4960
            // and 2720.
            Assert.Equal(4960.0, Points(Find<ProjectCostChart>(dashboard), "Planned").Single().YValues[0]);
            Assert.Equal(2720.0, Points(Find<ProjectCostChart>(dashboard), "Actual").Single().YValues[0]);
            // The last point counts tasks at that date. Plan move and Pack desks are complete (2
            // closed), while Move furniture, Set up IT, Unpack and Moved in are not (4 open); the
            // summary task is not counted.
            Assert.Equal(2.0, Points(Find<ProjectTasksOpenClosedChart>(dashboard), "Closed").Last().YValues[0]);
            Assert.Equal(4.0, Points(Find<ProjectTasksOpenClosedChart>(dashboard), "Open").Last().YValues[0]);
        }

        [Fact]
        public void ProgressRowsAreColouredByTheirOwnTasksLateness()
        {
            // All is past its finish but "Set up IT", moved to finish in 2099: only its row stays unmarked.
            ProjectDashboard dashboard = ShowDashboard(Open("office", Plan.Replace("2024-03-14T17", "2099-03-14T17")));

            ProjectProgressChart progress = Find<ProjectProgressChart>(dashboard);
            // Pairs each row's label from the Completed series with the colour of its Remaining
            // point.
            var rows = Points(progress, "Completed").Zip(Points(progress, "Remaining"), (c, r) => c.AxisLabel + ":" + r.Color.Name);
            // Rows run from the highest ID down and are labelled "(ID) Name". Late rows are Red,
            // while the one on time stays Khaki.
            Assert.Equal(new[] { "(6) Moved in:Red", "(5) Unpack:Red", "(4) Set up IT:Khaki", "(3) Move furniture:Red", "(2) Pack desks:Red", "(1) Plan move:Red" }, rows);
        }

        [Fact]
        public void ChartsMenuRemovesAndAddsAChart()
        {
            // The dashboard is never put on a form. Its menu items and buttons are private fields,
            // so they are read by reflection.
            ProjectDashboard dashboard = new ProjectDashboard();
            made.Add(dashboard);
            ToolStripMenuItem cost = (ToolStripMenuItem)typeof(ProjectDashboard).GetField("costLoadTimelineChartToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dashboard);
            Assert.True(cost.Checked);
            // Each column count keeps its own layout, here one for one column and one for three.
            ToolStripButton one = (ToolStripButton)typeof(DashboardBaseControl).GetField("oneColumnToolStripButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dashboard);
            ToolStripButton three = (ToolStripButton)typeof(DashboardBaseControl).GetField("threeColumnsToolStripButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dashboard);
            // Starts with one column and then switches to three, so both layouts exist before the
            // chart is removed.
            one.PerformClick();
            three.PerformClick();

            // The chart is removed in the three-column layout, yet after switching to one column
            // it is still absent. So the menu choice applies to every column count, not only the
            // current one.
            cost.PerformClick();
            Assert.Null(Find<ProjectCostLoadTimelineChart>(dashboard));
            Assert.False(cost.Checked);
            one.PerformClick();
            Assert.Null(Find<ProjectCostLoadTimelineChart>(dashboard));

            // The chart is re-added while one column is shown and then appears in the three-column
            // layout too.
            cost.PerformClick();
            three.PerformClick();
            Assert.NotNull(Find<ProjectCostLoadTimelineChart>(dashboard));
            Assert.True(cost.Checked);
        }

        [Fact]
        public void PortfolioHoldsSeveralPlansSummaries()
        {
            // Turns on the premium trial, expiring today, before the main form is built, so the
            // portfolio can be used within this test.
            Settings.Default.PremiumViewerTrialEnabled = true;
            Settings.Default.PremiumViewerTrialExpirationDate = DateTime.Today;
            DashboardOrganiserForm form = new DashboardOrganiserForm();
            made.Add(form);
            form.Show();
            ProjectPortfolioDashboard portfolio = ProjectPortfolioDashboard.Instance;
            // Only one DataManagerProject is opened for north, so adding it again below passes the
            // same object.
            DataManagerProject north = Open("north");

            portfolio.AddSource(north);
            portfolio.AddSource(Open("south"));
            // The duplicate adds no second point: the Work series has one label per plan.
            portfolio.AddSource(north);

            Assert.Equal(new[] { "north", "south" }, Points(Find<ProjectWorkChart>(portfolio), "Work").Select(p => p.AxisLabel));
            // Both plans come from the same text, so each plan's planned cost is 496000 cents,
            // shown as 4960.
            Assert.Equal(new[] { 4960.0, 4960.0 }, Points(Find<ProjectCostChart>(portfolio), "Planned").Select(p => p.YValues[0]));

            // On its tab the portfolio's charts menu shows in the main window's tool strip.
            form.ShowProjectPortfolio();
            // Processes pending window messages so the tab change takes effect before visibility
            // is checked. A tool strip item reports Visible only when its parents are shown too.
            Application.DoEvents();
            Assert.True(((ToolStripItem)typeof(DashboardBaseControl).GetField("chartsToolStripDropDownButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(portfolio)).Visible);
        }
    }
}
