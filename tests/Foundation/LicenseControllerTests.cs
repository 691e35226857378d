/*
 * Checks licence rules through the static LicenseController and the shared settings, which the
 * constructor resets and Dispose reloads. TaskLimitApplies opens a five-task plan with the limit
 * set to three in a fresh dashboard, while a background thread closes every modal form, then reads
 * the viewer's private flag for whether tasks were cut. The tests compare a plain start with an
 * upgrade from an older installed version, check that the trial ends after its expiry day, and
 * follow a registered install through the support check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.Properties;
using Xunit;

namespace Tests.Foundation
{
    [Collection("DashBoard settings")]
    public class LicenseControllerTests : IDisposable
    {
        /// <summary>
        /// The Default settings object is shared by every test in the collection, so each test
        /// starts from Reset and ends with Reload.
        /// </summary>
        Settings settings = Settings.Default;

        public LicenseControllerTests()
        {
            settings.Reset();
        }

        public void Dispose()
        {
            settings.Reload();
        }

        // Opens a five-task plan in a viewer tab as a command-line file is opened, the task limit
        // set to three, and tells whether the viewer cut the plan (its note answered Cancel).
        bool TaskLimitApplies()
        {
            // Three is below the plan's five tasks, so the cut happens whenever the limit is in
            // force.
            settings.FreeProjectViewerTaskLimit = 3;
            settings.RecentlyOpenedProjects = new System.Collections.ArrayList();
            string folder = Path.Combine(Path.GetTempPath(), "limit-" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(Directory.CreateDirectory(folder).FullName, "five.xml");
            // Writes five one-day tasks, Step 1 to Step 5, all at outline level 1.
            File.WriteAllText(file, "<?xml version=\"1.0\"?><Project xmlns=\"http://schemas.microsoft.com/project\"><Tasks>" + string.Concat(Enumerable.Range(1, 5).Select(i =>
                "<Task><UID>" + i + "</UID><ID>" + i + "</ID><Name>Step " + i + "</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-04T17:00:00</Finish></Task>")) + "</Tasks></Project>");
            DashboardController controller = new DashboardController();
            DashboardOrganiserForm form = new DashboardOrganiserForm();
            form.RegisterController(controller);
            form.Show();
            bool done = false;
            Thread answer = new Thread(() =>
            {
                while (!done)
                {
                    // Any modal form with a handle is closed on its own thread; the
                    // InvalidOperationException catch covers the open-form list changing while it
                    // is copied.
                    try { foreach (Form note in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.IsHandleCreated).ToList()) note.BeginInvoke(new MethodInvoker(note.Close)); }
                    catch (InvalidOperationException) { }
                    Thread.Sleep(200);
                }
            });
            answer.Start();
            try
            {
                form.OpenProjectFiles(new List<string> { file });
                MonitorContainer viewer = DashboardController.GetMonitorList().Single(mc => ((MonitorControlProjectBase)mc.Monitor).FileNames.Contains(file));
                // Pumps messages up to 400 times at 50 ms, about 20 seconds, because the viewer
                // loads while this thread must keep processing messages.
                for (int i = 0; i < 400 && !viewer.IsMonitorReady; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.True(viewer.IsMonitorReady);
                // numberOfTasksLimited is private, so it is read by reflection from the viewer's
                // monitor.
                return (bool)typeof(MonitorControlProject2).GetField("numberOfTasksLimited", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer.Monitor);
            }
            finally
            {
                // Stops the closer thread, closes the viewer and removes the plan even when an
                // assert fails.
                done = true;
                answer.Join();
                controller.CloseMonitors(true, true);
                form.Dispose();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PlainStartIsTheFreeViewerWithTheTaskLimit()
        {
            // The flag is derived as at start; the test expects the reset installed version not to
            // count as older, so the limit applies.
            settings.LimitNumberOfTasksForFree = !LicenseController.IsLastInstalledVersionOlderThan("4.4.5.0");

            Assert.True(TaskLimitApplies());
            Assert.Equal("LiveProject Free Viewer", LicenseController.GetLicenseTypeString());
        }

        [Fact]
        public void UpgradeFromBefore445KeepsNoTaskLimit()
        {
            settings.LastInstalledVersion = "4.4.0.0";
            settings.LimitNumberOfTasksForFree = !LicenseController.IsLastInstalledVersionOlderThan("4.4.5.0");

            Assert.False(TaskLimitApplies());
        }

        [Fact]
        public void TrialExpiryTurnsPremiumOff()
        {
            settings.PremiumViewerTrialEnabled = true;
            settings.PremiumViewerTrialExpirationDate = DateTime.Today;
            Assert.True(LicenseController.IsPremium());
            Assert.True(LicenseController.IsPremiumViewerTrial());

            // One day past expiry ends both the trial and premium.
            settings.PremiumViewerTrialExpirationDate = DateTime.Today.AddDays(-1);
            Assert.False(LicenseController.IsPremium());
            Assert.False(LicenseController.IsPremiumViewerTrial());
        }

        [Fact]
        public void RegisteredIsPremiumUntilTheServiceRefuses()
        {
            settings.Registered = true;
            Assert.True(LicenseController.IsPremium());
            Assert.Equal("LiveProject Premium Viewer", LicenseController.GetLicenseTypeString(true));

            // The support check returns true yet clears Registered, after which premium is off.
            Assert.True(LicenseController.CheckSupport());
            Assert.False(settings.Registered);
            Assert.False(LicenseController.IsPremium());
        }
    }
}
