/*
 * Exercises the Bugzilla account, filter, bug-list and viewer code against a BugzillaSite that an
 * HttpListener serves on a free loopback port chosen for each test instance. The constructor
 * resets the settings, writes the bug XML to a fresh temp folder, loads it into a BugStore and
 * starts accepting requests, and Serve hands each request to the site. Load creates every
 * DataManagerBugzilla through Creator and records it. Dispose passes each recorded manager to
 * Destructor before it closes the listener, reloads the settings and deletes the folder. The
 * collection name is shared with other classes that touch the DashBoard settings, so xUnit does
 * not run them in parallel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BugzillaServerStandIn;
using DashBoard;
using DashBoard.Properties;
using Xunit;

namespace Tests.Bugzilla
{
    /// <summary>
    /// Bugzilla accounts, filters, the bug list viewer, bug details and printing, against the
    /// Bugzilla stand-in served on 127.0.0.1.
    /// </summary>
    [Collection("DashBoard settings")]
    public class BugzillaTests : IDisposable
    {
        /// <summary>
        /// Login is required here. The second user's login holds a plus and its password an
        /// ampersand, written as &amp;amp; in the XML. Only bug 1 is both in the Viewer product and
        /// NEW, and only it has a comment and a text attachment.
        /// </summary>
        private const string Bugs = @"<bugzilla requirelogin=""true"">
  <user login=""ann@example.org"" password=""pw"" realname=""Ann"" />
  <user login=""bob+bugs@example.org"" password=""fish&amp;chips"" realname=""Bob"" />
  <bug id=""1"" product=""Viewer"" bug_status=""NEW"" resolution="""" priority=""P1"" assigned_to=""ann@example.org"" short_desc=""Bars drawn late"" opendate=""2024-03-01 09:15:00"">
    <comment who=""ann@example.org"" when=""2024-03-01 09:15:00"">Starts on Monday.</comment>
    <attachment id=""7"" filename=""steps.txt"" type=""text/plain"" desc=""Steps"">open the plan</attachment>
  </bug>
  <bug id=""2"" product=""Viewer"" bug_status=""RESOLVED"" resolution=""FIXED"" priority=""P2"" assigned_to=""ann@example.org"" short_desc=""Dates sort as text"" />
  <bug id=""3"" product=""Server"" bug_status=""NEW"" resolution="""" priority=""P3"" assigned_to=""ann@example.org"" short_desc=""Session kept after logout"" />
</bugzilla>";

        /// <summary>
        /// Each test gets its own folder, since xUnit builds a new instance for every test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "BugzillaTests" + Guid.NewGuid().ToString("N"));
        private readonly HttpListener listener = new HttpListener();
        private readonly string url;
        /// <summary>
        /// Every manager that Load creates, kept so that Dispose can release it.
        /// </summary>
        private readonly List<DataManagerBugzilla> opened = new List<DataManagerBugzilla>();

        public BugzillaTests()
        {
            // Every test starts from default settings; Reload in Dispose drops the values a test
            // changed in memory.
            Settings.Default.Reset();
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "bugs.xml"), Bugs);
            // Binding to port 0 lets the system pick a free port, and the probe is stopped again
            // so that HttpListener can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            BugzillaSite site = new BugzillaSite(BugStore.Load(Path.Combine(dir, "bugs.xml")), url);
            listener.Prefixes.Add(url);
            listener.Start();
            // The site travels as the async state, so Serve reaches it without a field.
            listener.BeginGetContext(Serve, site);
        }

        public void Dispose()
        {
            foreach (DataManagerBugzilla dmb in opened)
                DataManagerBugzilla.Destructor(dmb);
            listener.Close();
            Settings.Default.Reload();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// EndGetContext throws once Dispose has closed the listener, which ends the chain of
        /// accepts. The next accept starts before the current request is handled, so another
        /// request can be taken while this one is served.
        /// </summary>
        private void Serve(IAsyncResult request)
        {
            HttpListenerContext context;
            try { context = listener.EndGetContext(request); }
            catch (Exception) { return; }
            listener.BeginGetContext(Serve, request.AsyncState);
            ((BugzillaSite)request.AsyncState).Handle(context);
        }

        /// <summary>
        /// Builds an account for the first user against the site, with login required; tests change
        /// Login to use the other user.
        /// </summary>
        private BugzillaAccount Account(string password)
        {
            BugzillaAccount account = new BugzillaAccount();
            account.BugzillaURL = url;
            account.needLogin = true;
            account.Login = "ann@example.org";
            account.Password = password;
            return account;
        }

        /// <summary>
        /// Matches the Viewer product in its open states, which among the served bugs is only bug
        /// 1.
        /// </summary>
        private static BugzillaFilter OpenViewerBugs()
        {
            BugzillaFilter filter = new BugzillaFilter();
            filter.FilterName = "Open viewer bugs";
            filter.Product.Add("Viewer");
            filter.Status.AddRange(new[] { "NEW", "ASSIGNED", "REOPENED" });
            return filter;
        }

        /// <summary>
        /// The manager goes into opened before anything else, so Dispose releases it even if a
        /// later step throws. The tests read the results as soon as Initialize returns.
        /// </summary>
        private DataManagerBugzilla Load(BugzillaAccount account, BugzillaFilter filter)
        {
            DataManagerBugzilla dmb = DataManagerBugzilla.Creator(account, filter);
            opened.Add(dmb);
            dmb.SetColumns(this, DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_BUGZILLA_COLUMNS));
            dmb.Initialize();
            return dmb;
        }

        [Fact]
        public void AWrongPasswordGetsNoBugList()
        {
            // A refused login still counts as loaded, but the data is not valid and is marked
            // unavailable.
            DataManagerBugzilla dmb = Load(Account("wrong"), OpenViewerBugs());

            Assert.True(dmb.IsDataLoaded);
            Assert.False(dmb.IsValid);
            Assert.Equal(DataEncapsulator.DataAvailabilityStates.UNAVAILABLE, dmb.GetDataAvailability());
        }

        [Fact]
        public void ALoginAndPasswordWithReservedCharactersGetTheBugList()
        {
            // In a query string a plus reads as a space and an ampersand starts a new parameter,
            // so both values reach the site intact only if the request encodes them.
            BugzillaAccount account = Account("fish&chips");
            account.Login = "bob+bugs@example.org";
            DataManagerBugzilla dmb = Load(account, OpenViewerBugs());

            Assert.True(dmb.IsValid);
        }

        [Fact]
        public void AFilterFindsOnlyItsBugsWithTheColumnsAskedFor()
        {
            DataManagerBugzilla dmb = Load(Account("pw"), OpenViewerBugs());

            Assert.True(dmb.IsValid);
            // Single also checks the count, because bug 2 is resolved and bug 3 belongs to another
            // product.
            DataRow bug = dmb.BugzillaBugz.Rows.Cast<DataRow>().Single();
            Assert.Equal(1, bug["BGZID"]);
            Assert.Equal("Bars drawn late", bug["BGZShortDescription"]);
            Assert.Equal("P1", bug["BGZPriority"]);
            // The table has a product column, but the test expects it to stay empty, since the
            // default Bugzilla column set does not ask for it.
            Assert.Equal(DBNull.Value, bug["BGZProduct"]);
        }

        [Fact]
        public void AccountsAndFiltersAreStoredInTheSettingsAndRestored()
        {
            // The organizer's lists are static and shared, so they are cleared first, and the
            // stored list is later restored into emptied lists.
            BugzillaOrganizer.Accounts.Clear();
            BugzillaOrganizer.Filters.Clear();
            BugzillaAccount account = Account("pw");
            account.Settings.UseCustomDateFormat = true;
            account.Settings.CustomDateFormat = "yyyy/MM/dd";
            BugzillaOrganizer.Accounts.Add(account);
            BugzillaFilter filter = OpenViewerBugs();
            filter.Email1 = "ann";
            filter.Email1Type.Add(BugzillaFilter.Email1Types[0]);
            BugzillaOrganizer.Filters.Add(filter);
            ArrayList stored = new ArrayList();
            new BugzillaOrganizer().Store(stored);

            BugzillaOrganizer.Accounts.Clear();
            BugzillaOrganizer.Filters.Clear();
            new BugzillaOrganizer().Restore(stored);

            // Lookups go by UniqueID, so the ID must survive the round trip. ToString gives the
            // login, then " @ ", then the URL.
            BugzillaAccount restoredAccount = BugzillaOrganizer.GetAccount(account.UniqueID);
            Assert.Equal("ann@example.org @ " + url, restoredAccount.ToString());
            Assert.Equal("yyyy/MM/dd", restoredAccount.Settings.CustomDateFormat);
            BugzillaFilter restoredFilter = BugzillaOrganizer.GetFilter(filter.UniqueID);
            Assert.Equal(filter.GetURL(), restoredFilter.GetURL());
            Assert.Contains("&emailassigned_to1=1&emailtype1=substring&email1=ann", restoredFilter.GetURL());
            // The built-in filters come back only when the stored list held none.
            Assert.Equal(3, BugzillaOrganizer.Filters.Count);
        }

        [Fact]
        public void TheViewerShowsTheFilteredBugsTheirDetailsAndPrintsThem()
        {
            // Status NEW with no product matches bugs 1 and 3, which is why the grid waits for two
            // rows.
            BugzillaFilter filter = new BugzillaFilter();
            filter.Status.Add("NEW");
            // As DashboardController.Initialize leaves it at the start.
            Settings.Default.RecentlyOpenedProjects = new ArrayList();
            using (DashboardOrganiserForm form = new DashboardOrganiserForm())
            {
                form.Size = new System.Drawing.Size(1400, 900);
                form.Show();
                DashboardController controller = new DashboardController();
                form.RegisterController(controller);
                BugzillaAccount account = Account("pw");
                MonitorControlBugzilla viewer = new MonitorControlBugzilla(account, filter);
                form.AddMonitors(new List<MonitorControlBase> { viewer });
                QuickDataGridViewBugzillaControl grid = Find<QuickDataGridViewBugzillaControl>(viewer);
                // DoEvents pumps the form's messages between polls, so the asynchronous load can
                // post its rows.
                Assert.True(WaitFor(() => { Application.DoEvents(); return grid.RowCount == 2; }));
                Assert.True(DashboardController.GetMonitorList().Single(mc => mc.Monitor == viewer).IsBugzillaMonitor);
                // Both rows are NEW bugs, so the first row takes its background from
                // BugzillaNewColor.
                Assert.Equal(Settings.Default.BugzillaNewColor, grid.QuickRowStyles[0].BackgroundColor);

                // Viewers come back at the next start while their account and filter exist.
                BugzillaOrganizer.Accounts.Add(account);
                BugzillaOrganizer.Filters.Add(filter);
                ArrayList stored = new ArrayList();
                viewer.StoreMonitor(stored);
                MonitorControlBugzilla restored = new MonitorControlBugzilla();
                // RestoreMonitor returns the position after what it read, so matching the count
                // means it consumed the whole stored list.
                Assert.Equal(stored.Count, restored.RestoreMonitor(stored, 0));
                Assert.Equal(viewer.MonitorMenuName, restored.MonitorMenuName);
                restored.Cleanup();
                BugzillaOrganizer.Accounts.Remove(account);
                // Once the account is gone, the same stored data still restores, but the viewer is
                // not valid.
                restored = new MonitorControlBugzilla();
                restored.RestoreMonitor(stored, 0);
                Assert.False(restored.IsMonitorValid);
                BugzillaOrganizer.Filters.Remove(filter);

                viewer.ShowBugDetails("1");
                // The details grid is whichever DataGridView in the viewer is not the bug-list
                // grid.
                DataGridView details = Find<DataGridView>(viewer, g => !(g is QuickDataGridViewBugzillaControl));
                Assert.True(WaitFor(() => { Application.DoEvents(); return details.RowCount > 0; }));
                DataTable table = (DataTable)details.DataSource;
                Assert.Contains(table.Rows.Cast<DataRow>(), r => (string)r["Name"] == "short_desc" && (string)r["Value"] == "Bars drawn late");
                // The attachment row holds a local file path in its Attachment column. That file's
                // text matches the attachment body served for bug 1.
                DataRow attachment = table.Rows.Cast<DataRow>().Single(r => r["Attachment"] is string);
                Assert.Equal("open the plan", File.ReadAllText((string)attachment["Attachment"]));

                // printDoc is private, so reflection reads it; PreviewPrintController renders the
                // pages in memory without a printer.
                PrintDocument printDoc = (PrintDocument)typeof(MonitorControlBugzilla).GetField("printDoc", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
                printDoc.PrintController = new PreviewPrintController();
                printDoc.Print();
                BugzillaPrinter printer = (BugzillaPrinter)typeof(MonitorControlBugzilla).GetField("bugzillaPrinter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
                string output = Path.Combine(dir, "print.xml");
                printer.TextOutputter.Save(output);
                string text = File.ReadAllText(output);
                // Bug 3's title in the output shows that the printout covers the listed bugs, not
                // only the one whose details were shown.
                Assert.Contains("Session kept after logout", text);
                Assert.Contains("Bug is NEW or ASSIGNED.", text);
                controller.CloseMonitors(true, true);
            }
        }

        /// <summary>
        /// Polls every 100 ms, at most 300 times, which is about 30 seconds, then evaluates once
        /// more so the result reflects the last state. For example, a condition that turns true on
        /// the fifth poll returns true after about half a second.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }

        /// <summary>
        /// Searches depth-first, testing each control before its children. It returns the first T
        /// that match accepts, or any T when match is null, and null when nothing matches.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T;
                if (found != null && (match == null || match(found)))
                    return found;
                found = Find<T>(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
