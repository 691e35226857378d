/*
 * Tests the program's collaboration-server features against a local server process started with
 * its own free port and data folder. The constructor points the program's selected server location
 * and login cache at that server. It also starts a timer whose AnswerDialogs plays the user: it
 * fills login, invitation and commit dialogs, answers message boxes and records their text, and
 * passes resource dialogs to the test's answer delegate. Most tests skip the refused login with
 * LogInBehindTheCheck, then drive controls through private handlers and wait for the server's data
 * file (Stored, TakesPart) or the program's cache to change. Dispose waits for the server to go
 * quiet, then restores the program's server location, login cache and settings.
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
using System.Xml.Linq;
using DashBoard;
using DashBoard.net.liveprojectserver;
using ExplorerControlLibrary;
using Xunit;
using static Tests.TestSupport;

namespace Tests.Server
{
    /// <summary>
    /// The collaboration server jobs against the server stand-in (seed: owner@example.com/owner,
    /// administrator; member@example.com/member; folder "Projects" (10) with the plan
    /// "Office Move.xml" (11) and a suggestion with a note from the member). The account has no
    /// licence, so a login is refused by the program's licence check; the other jobs start behind
    /// it with the session a login leaves.
    /// </summary>
    [Collection("DashBoard settings")]
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, holding the server's data folder and the local files
        /// the tests write.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ServerTests" + Guid.NewGuid().ToString("N"));
        private readonly int port;
        private Process server;
        private readonly Form host = new Form();
        private readonly System.Windows.Forms.Timer answers = new System.Windows.Forms.Timer();
        /// <summary>
        /// Forms that have already been answered. HashSet.Add returns false for a form already in
        /// the set, so each dialog is answered only once.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// The text of each message box in the order shown, which tests compare with the program's
        /// error messages.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// The program's own server location and login cache, kept so Dispose can put them back.
        /// </summary>
        private readonly ServerLocation programsServer = ServerLocationCache.Instance.SelectedServerLocation;
        private readonly UserLoginCache programsLoginCache = UserLoginCache.Instance;
        private string loginPassword;
        /// <summary>
        /// logins counts every login dialog shown. Only the first loginsToAnswer of them are filled
        /// in, and the rest are cancelled.
        /// </summary>
        private int logins, loginsToAnswer = 1;
        private bool forgotPasswordShown;
        /// <summary>
        /// A test's own handling for the resource dialogs and the secure file wizard. When it is
        /// null, those dialogs fall through to the general cases.
        /// </summary>
        private Action<Form> answer;
        /// <summary>
        /// Updated whenever the server writes a line of output, which Dispose uses to see when the
        /// server has gone quiet.
        /// </summary>
        private DateTime lastAnswer;

        public ServerTests()
        {
            // Binding to port 0 lets the system choose a free port. The port is read back and the
            // listener stopped, so the server process can bind to it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The server is started before the program is pointed at it.
            StartServer();
            ServerLocation location = new ServerLocation();
            location.Name = "stand-in";
            location.LiveProjectServerURL = "http://127.0.0.1:" + port + "/LiveProjectServer/LiveProjectService.asmx";
            ServerLocationCache.Instance.SelectedServerLocation = location;
            // A fresh login cache, so users saved by the program do not change how a login goes,
            // and AutoLogin is turned off so no login starts by itself.
            UserLoginCache.Instance = new UserLoginCache();
            DashBoard.Properties.Settings.Default.AutoLogin = false;
            host.Show();
            // The host form is marked as answered so the timer never treats it as a dialog.
            answered.Add(host);
            // The timer ticks on the UI thread every 100 ms, so dialogs are answered while the
            // test thread runs the program's own message loops.
            answers.Interval = 100;
            answers.Tick += AnswerDialogs;
            answers.Start();
        }

        public void Dispose()
        {
            // The program's last calls (an action's refresh, its result) are answered before the server stops.
            for (DateTime end = DateTime.Now.AddSeconds(10); DateTime.Now - lastAnswer < TimeSpan.FromSeconds(0.5) && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            answers.Dispose();
            host.Dispose();
            // Removes the cached server data the logins wrote for user ids 2 and 3.
            foreach (string user in new string[] { "2", "3" })
                File.Delete(Path.Combine(Path.Combine(ObraRo.IOServices.UserAppDataPath, "Cache"), "ServerData" + user + ".LPData"));
            // Logs out of the program state directly, then restores the program's login cache,
            // server location and settings.
            UserAccountServer.CurrentAccount = null;
            AccountLogin.LoggedIn = false;
            UserLoginCache.Instance = programsLoginCache;
            ServerLocationCache.Instance.SelectedServerLocation = programsServer;
            DashBoard.Properties.Settings.Default.Reload();
            // The server is stopped before its folder is deleted. A failed delete only leaves the
            // folder behind and does not fail the test.
            StopServer();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private void StartServer()
        {
            // Runs the server from the test folder under mono, with the chosen port and the data
            // folder inside dir.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveProjectServer.exe")
                + "\" --port " + port + " --data \"" + Path.Combine(dir, "data") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading the first line blocks until the server prints its banner, so the tests only
            // start once it is running.
            Assert.StartsWith("LiveProject server stand-in", server.StandardOutput.ReadLine());
            StreamReader output = server.StandardOutput;
            // A background thread keeps reading the server's output, so a full pipe never stops
            // the server, and stamps lastAnswer for each line. Being a background thread, it does
            // not keep the test process alive.
            new Thread(() => { while (output.ReadLine() != null) lastAnswer = DateTime.Now; }) { IsBackground = true }.Start();
        }

        private void StopServer()
        {
            // A test that stopped the server itself leaves nothing to kill.
            if (server.HasExited)
                return;
            server.Kill();
            server.WaitForExit();
        }

        /// <summary>
        /// Asks the server for the user's full record with the given login and asserts the call
        /// worked. The result carries the server's data for the user.
        /// </summary>
        private static LPSUser ServerUser(string email, string password)
        {
            LPSUser user = new LPSUser();
            user.user_data.email = email;
            user.user_data.password = password;
            Assert.True(new LiveProjectServer(user).GetUserInformation(ref user).Success);
            return user;
        }

        /// <summary>
        /// The session a login leaves once the licence check has passed: the user, the server data
        /// and the feature settings.
        /// </summary>
        private static void LogInBehindTheCheck(string email, string password)
        {
            LPSUser user = ServerUser(email, password);
            UserAccountServer account = new UserAccountServer();
            account.user = user;
            account.dataManager = new DataManagerServerData(user);
            UserAccountServer.CurrentAccount = account;
            account.dataManager.InitializeWithCachedData();
            AccountLogin.LoggedIn = true;
            FeatureController.SetupFeatureAccessSettings();
        }

        /// <summary>
        /// Searches the whole control tree and returns the first control of that name. It throws if
        /// there is none.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Calls a private event handler with a null sender, as a click on its button would.
        /// </summary>
        private static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
        }


        /// <summary>
        /// Answers as a user would: the login dialog with owner@example.com and loginPassword
        /// loginsToAnswer times and "Exit" after, the forgotten-password notice with Cancel; message boxes (their text is kept) with OK, Yes to going on
        /// offline and Cancel to retrying a failed connection; the log message of an upload; the
        /// invitation of new@example.com.
        /// </summary>
        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                // Hidden forms are skipped before Add is called, so they are not marked and are
                // answered once they become visible.
                if (!open.Visible || !answered.Add(open))
                    continue;
                Form dialog = open;
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    if (answer != null && (dialog is ServerResourceDialog || dialog is SecureFileWizard))
                        answer(dialog);
                    else if (dialog is UserLoginToAccountDialog)
                    {
                        // With the default of 1, the first login dialog is filled in and any later
                        // one is cancelled. With 3, the first three are filled in.
                        if (logins++ >= loginsToAnswer)
                        {
                            dialog.DialogResult = DialogResult.Cancel;
                            return;
                        }
                        ((UserLoginToAccountDialog)dialog).Email = "owner@example.com";
                        Find<TextBox>(dialog, "passwordTextBox").Text = loginPassword;
                        // The dialog's private login handler runs, as if its button had been
                        // pressed.
                        Click(dialog, "loginButton_Click");
                    }
                    else if (dialog is ForgotPasswordDialog)
                    {
                        // The forgotten-password notice is recorded and then cancelled.
                        forgotPasswordShown = true;
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                    else if (dialog is ResourceCommitDialog)
                    {
                        ((ResourceCommitDialog)dialog).LogMessage = "Added.";
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    }
                    else if (dialog is CreateInvitationDialog)
                    {
                        ((CreateInvitationDialog)dialog).Emails = new List<string> { "new@example.com" };
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "Invite").PerformClick();
                    }
                    else if (dialog.GetType().Name.Contains("MessageBox"))
                    {
                        string text = (string)dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                        messages.Add(text);
                        // The checks run in order: text with "Connection" gets Cancel, so a failed
                        // connection is not retried; text with "offline" gets Yes, so the program
                        // goes on offline; anything else gets OK. Text holding both words gets
                        // Cancel.
                        dialog.DialogResult = text.Contains("Connection") ? DialogResult.Cancel : text.Contains("offline") ? DialogResult.Yes : DialogResult.OK;
                    }
                });
            }
        }

        /// <summary>
        /// Runs the program's own login with the given password. Every login here is refused by the
        /// licence check, so nobody may be logged in afterwards. Returns what the login call
        /// returned.
        /// </summary>
        private bool Login(string password)
        {
            loginPassword = password;
            bool result = AccountLogin.Login(false);
            Assert.False(AccountLogin.LoggedIn);
            Assert.Null(UserAccountServer.CurrentAccount);
            return result;
        }

        [Fact]
        public void LoginIsRefusedByTheLicenceCheck()
        {
            // A host name instead of the loopback address, so the login also goes through name
            // resolution.
            ServerLocationCache.Instance.SelectedServerLocation.LiveProjectServerURL = "http://localhost:" + port + "/LiveProjectServer/LiveProjectService.asmx";
            Assert.False(Login("owner"));
            Assert.Equal(new[] { "Subscription expired." }, messages);
            // A refused login must not be added to the login cache.
            Assert.Equal(0, UserLoginCache.Instance.UserCount);
        }

        [Fact]
        public void WrongPasswordGivesTheProgramsErrorAndTheThirdOffersHelp()
        {
            // The wrong password is tried three times, and each time the program shows its
            // authentication error. After the third, the forgotten-password notice appears.
            loginsToAnswer = 3;
            Assert.False(Login("wrong"));
            Assert.Equal(Enumerable.Repeat("Account login authentication failed.", 3), messages);
            Assert.True(forgotPasswordShown);
            Assert.Equal(3, logins);
        }

        [Fact]
        public void OfflineLoginFromTheCacheMeetsTheSameLicenceCheck()
        {
            // The owner is cached first, then the server is stopped, so the only way to log in is
            // offline from the cache. The cached user is removed even when the login throws.
            UserLoginCache.Instance.AddUser(ServerUser("owner@example.com", "owner"));
            StopServer();
            try
            {
                Assert.False(Login("owner"));
            }
            finally
            {
                UserLoginCache.Instance.RemoveUser("owner@example.com", "owner");
            }
            // The connection error comes first and is cancelled, then the offline prompt is
            // answered Yes, and the cached login then meets the same licence check.
            Assert.StartsWith("Connection to server failed", messages[0]);
            Assert.Equal(new[] { "Account login continue offline.", "Subscription expired." }, messages.Skip(1));
        }

        [Fact]
        public void LogoutTakesTheUsersTabAndItsButtonsAway()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            using (DashboardOrganiserForm form = new DashboardOrganiserForm())
            {
                form.Show();
                // The user management toolbar is shown for the logged-in owner, so its invite
                // button is visible before logout.
                form.ActivateUserManagement();
                ToolStrip toolbar = (ToolStrip)typeof(DashboardOrganiserForm).GetField("toolStrip1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Func<bool> inviteShown = () => toolbar.Items.Cast<ToolStripItem>().Any(i => i.Text == "Invite users" && i.Visible);
                Assert.True(inviteShown());

                AccountLogin.Logout();

                Assert.False(AccountLogin.LoggedIn);
                // After logout the invite button is gone from the toolbar, not just hidden, and
                // the log-in button is visible again.
                Assert.False(toolbar.Items.Cast<ToolStripItem>().Any(i => i.Text == "Invite users"));
                Assert.True(toolbar.Items.Cast<ToolStripItem>().Single(i => i.Text == "Log in").Visible);
            }
        }


        [Fact]
        public void ChosenServerLocationIsAddedAndTheDefaultStaysFixed()
        {
            using (SelectServerDialog dialog = new SelectServerDialog())
            {
                dialog.Show();
                // With the default location selected, its address cannot be edited and it cannot
                // be removed.
                Assert.False(Field<TextBox>(dialog, "serverUrlTextBox").Enabled);
                Assert.False(Field<Button>(dialog, "removeButton").Enabled);

                // Adds a location, fills in its name and address, and confirms the dialog.
                Click(dialog, "addButton_Click");
                Field<TextBox>(dialog, "nameTextBox").Text = "Office server";
                Field<TextBox>(dialog, "serverUrlTextBox").Text = "http://office.example/LiveProjectServer/LiveProjectService.asmx";
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();

                ServerLocation chosen = dialog.SelectedServerLocation;
                // The added location is taken out of the shared cache, so the program's list stays
                // as it was for later tests.
                ServerLocationCache.Instance.ServerLocations.Remove(chosen);
                Assert.Equal("Office server", chosen.Name);
                Assert.Equal("http://office.example/LiveProjectServer/LiveProjectService.asmx", chosen.LiveProjectServerURL);
                Assert.True(chosen.AllowDeletion);
            }
        }

        [Fact]
        public void ServerCallsGoThroughTheProxySet()
        {
            DashBoard.Properties.Settings settings = DashBoard.Properties.Settings.Default;
            IWebProxy programsProxy = DownloaderLibrary.ConfigurationSettings.Proxy;
            // The proxy settings before the test, restored in the finally block.
            object[] before = { settings.ProxyAutomaticallyDetect, settings.ProxyUrl, settings.ProxyPort, settings.ProxyBypassLocal, settings.ProxyUseDefaultCredentials };
            try
            {
                // Loopback addresses never go through a proxy, so the server has a name here, one
                // no name server knows. The stand-in itself takes the proxy's place: it is sent
                // the whole URL, as a proxy is.
                ServerLocationCache.Instance.SelectedServerLocation.LiveProjectServerURL = "http://lps.example:" + port + "/LiveProjectServer/LiveProjectService.asmx";
                // The proxy dialog is modal, so a timer fills it in once it is shown. The timer
                // stops on its first fill.
                System.Windows.Forms.Timer fill = new System.Windows.Forms.Timer { Interval = 100 };
                fill.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Proxy Settings" && f.Visible);
                    if (dialog == null) return;
                    fill.Stop();
                    Field<CheckBox>(dialog, "detectCheckBox").Checked = false;
                    Field<TextBox>(dialog, "urlTextBox").Text = "127.0.0.1";
                    Field<NumericUpDown>(dialog, "portUpDown").Value = port;
                    Field<CheckBox>(dialog, "bypassCheckBox").Checked = false;
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                };
                fill.Start();
                // Shows the proxy dialog and applies the settings the timer entered.
                LiveProjectProxy.ConfigureProxy(host);

                // A refused login with the licence message shows that the server answered through
                // the proxy.
                Assert.False(Login("owner"));
                Assert.Equal(new[] { "Subscription expired." }, messages);
            }
            finally
            {
                // The settings are restored and saved, and the program's proxy object is put back,
                // even if the test fails.
                settings.ProxyAutomaticallyDetect = (bool)before[0];
                settings.ProxyUrl = (string)before[1];
                settings.ProxyPort = (int)before[2];
                settings.ProxyBypassLocal = (bool)before[3];
                settings.ProxyUseDefaultCredentials = (bool)before[4];
                DashboardController.SaveSettings();
                DownloaderLibrary.ConfigurationSettings.Proxy = programsProxy;
            }
        }

        [Fact]
        public void ExplorerListsTheServerFilesAndOpensAPlanInAViewer()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            DashBoard.Properties.Settings.Default.RecentlyOpenedProjects = new System.Collections.ArrayList();
            DashboardController controller = new DashboardController();
            DashboardOrganiserForm form = new DashboardOrganiserForm();
            form.RegisterController(controller);
            form.Show();
            try
            {
                LPSExplorerControl explorer = new LPSExplorerControl();
                host.Controls.Add(explorer);
                explorer.Activated();
                TreeView tree = Find<TreeView>(explorer, "treeView");
                // The tree shows the one top folder once the explorer has loaded it, which can
                // take up to 60 seconds.
                WaitFor(() => tree.Nodes.Count == 1, 60);
                Assert.Equal("Projects", tree.Nodes[0].Text);
                tree.SelectedNode = tree.Nodes[0];
                ListView list = Find<ListView>(explorer, "listView");
                WaitFor(() => list.Items.Count == 1, 60);
                Assert.Equal("Office Move.xml", list.Items[0].Text);

                // Opens the listed plan as the explorer's private open handler does, with a list
                // of one resource.
                typeof(LPSExplorerControl).GetMethod("OpenViewers", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(explorer, new object[] { new List<IExplorerResource> { (IExplorerResource)list.Items[0].Tag } });

                MonitorContainer viewer = DashboardController.GetMonitorList().Single();
                WaitFor(() => viewer.IsMonitorReady, 60);
                Assert.Equal("Office Move.xml", viewer.MonitorName);
                TreeView plan = (TreeView)viewer.Monitor.GetType().GetField("projectTree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer.Monitor);
                // The plan's top-level tasks are checked under the root node of the viewer's task
                // tree.
                Assert.Equal(new[] { "Plan the move", "Pack the boxes", "Move in" }, plan.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
            finally
            {
                controller.CloseMonitors(true, true);
                form.Dispose();
            }
        }

        [Fact]
        public void AddedFileIsPublishedWithProgress()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            string file = Path.Combine(dir, "Budget.xml");
            // A file of about 300 KiB, so the upload reports several progress steps.
            File.WriteAllText(file, "<Budget>" + new string('x', 300 * 1024) + "</Budget>");
            List<int> progress = new List<int>();
            LPSReturnStatus published = null;
            LPSResource added = null;
            // The progress handler can run on another thread, so the list is locked for each add.
            LiveProjectServer.PublishProgressDeleg onProgress = (lps, r, source, percent, sent, total) => { lock (progress) progress.Add(percent); };
            LiveProjectServer.PublishCompletedDeleg onCompleted = (lps, r, source, result, cancelled) => published = result;
            LiveProjectServer.PublishProgressEvent += onProgress;
            LiveProjectServer.PublishCompletedEvent += onCompleted;
            try
            {
                DataManagerServerDataFacade facade = new DataManagerServerDataFacade();
                facade.CreateResourcesCompletedEvent += (result, results, created) => added = created.Single();
                // The file is added under folder 10 from the cache. The false flag is passed as it
                // stands.
                Assert.True(facade.CreateResources(new List<string> { file }, UserAccountServer.Cache.GetResource(10), false));
                WaitFor(() => published != null && added != null, 60);
            }
            finally
            {
                // The publish events are static, so the handlers are removed even on failure,
                // which keeps them from firing in later tests.
                LiveProjectServer.PublishProgressEvent -= onProgress;
                LiveProjectServer.PublishCompletedEvent -= onCompleted;
            }
            Assert.True(published.Success);
            // At least five progress reports, ending at 100 percent. The failure message lists
            // every report.
            Assert.True(progress.Count >= 5 && progress.Last() == 100, string.Join(",", progress));

            Assert.Equal("Budget.xml", added.resource_data.resource_name);
            string back = Path.Combine(dir, "back.xml");
            bool cancel = false;
            // Downloading the new resource and comparing its text shows that the whole file
            // reached the server.
            Assert.True(new LiveProjectServer().DownloadFile(added, back, null, false, ref cancel).Success);
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(back));
        }

        [Fact]
        public void UsersAreInvitedUpdatedRemovedAndPasswordsReset()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            UserManagementControl users = new UserManagementControl();
            host.Controls.Add(users);
            users.Activated();
            ListView list = Find<ListView>(users, "listView");
            Func<string[]> emails = () => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            Action<string> select = email => { foreach (ListViewItem i in list.Items) i.Selected = i.Text == email; };
            // Counts the server's outbox files whose name ends with the recipient's address, as a
            // string for the equality checks below.
            Func<string, string> mail = to => Directory.GetFiles(Path.Combine(dir, "data", "outbox"), "*" + to + ".txt").Length.ToString();

            // The invitation dialog is answered by AnswerDialogs with the new address.
            users.InviteUsers();
            WaitFor(() => users.Enabled && emails().Contains("new@example.com"), 60);

            select("member@example.com");
            UserManagementObj member = (UserManagementObj)Find<PropertyGrid>(users, "propertyGrid").SelectedObject;
            member.FirstName = "Mia";
            // SomethingChanged marks the edited user so the update button sends the change.
            member.SomethingChanged();
            Click(users, "updateUserToolStripButton_Click");
            WaitFor(() => users.Enabled && UserAccountServer.Cache.Users.Exists(u => u.user_data.first_name == "Mia"), 60);

            select("member@example.com");
            // After the reset, the old password must be refused with a login error.
            Click(users, "resetPasswordToolStripButton_Click");
            WaitFor(() => users.Enabled, 60);
            LPSUser old = new LPSUser();
            old.user_data.email = "member@example.com";
            old.user_data.password = "member";
            Assert.Equal(STATUS_TYPES.LOGIN_ERROR, new LiveProjectServer(old).GetUserInformation(ref old).data.status);

            select("member@example.com");
            Click(users, "deleteUserToolStripButton_Click");
            WaitFor(() => users.Enabled && !emails().Contains("member@example.com"), 60);

            // The invited user has been added and the member removed. One mail went to the invited
            // user, and one to the member for the password reset.
            Assert.Equal(new[] { "new@example.com", "owner@example.com" }, emails().OrderBy(e => e));
            Assert.Equal("1", mail("new@example.com"));
            Assert.Equal("1", mail("member@example.com"));
        }

        // Making a user administrator sends the user's other edits of the same apply as well.
        [Fact]
        public void AnAdministratorIsMadeWithTheUsersOtherEdits()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            UserManagementControl users = new UserManagementControl();
            host.Controls.Add(users);
            users.Activated();
            ListView list = Find<ListView>(users, "listView");
            WaitFor(() => users.Enabled && list.Items.Count > 1, 60);
            Func<LPSUser> cached = () => UserAccountServer.Cache.Users.Find(u => u.user_data.email == "member@example.com");
            Func<UserManagementObj> select = () =>
            {
                foreach (ListViewItem i in list.Items) i.Selected = i.Text == "member@example.com";
                return (UserManagementObj)Find<PropertyGrid>(users, "propertyGrid").SelectedObject;
            };

            UserManagementObj member = select();
            // The member first gets the collaboration licence, stored by the server as licence
            // type 2.
            member.UserLicenseType = UserManagementObj.USER_LICENSE_TYPE.COLLABORATION;
            member.SomethingChanged();
            Click(users, "updateUserToolStripButton_Click");
            WaitFor(() => users.Enabled && cached().user_data.license_type == 2, 60);

            member = select();
            // Administrator and a new first name are changed together and sent in one update, and
            // both must reach the cache.
            member.Administrator = true;
            member.FirstName = "Mia";
            member.SomethingChanged();
            Click(users, "updateUserToolStripButton_Click");
            WaitFor(() => users.Enabled && UserAccountServer.Cache.IsRoot(cached()), 60);
            Assert.True(UserAccountServer.Cache.IsRoot(cached()));
            Assert.Equal("Mia", cached().user_data.first_name);
        }

        [Fact]
        public void NoteVaultTabComesWithACollaborationLicence()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            using (DashboardOrganiserForm form = new DashboardOrganiserForm())
            {
                TabControl tabs = (TabControl)typeof(DashboardOrganiserForm).GetField("tabControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // Without a licence in the cache, the form has no Messages tab.
                Assert.DoesNotContain(tabs.TabPages.Cast<TabPage>(), t => t.Text == "Messages");
            }

            // The licence the server's account would carry.
            UserAccountServer.Cache.License = new ServerLicense();
            UserAccountServer.Cache.AccountType = ACCOUNT_TYPES.PROFESSIONAL;
            using (DashboardOrganiserForm form = new DashboardOrganiserForm())
            {
                TabControl tabs = (TabControl)typeof(DashboardOrganiserForm).GetField("tabControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                TabPage notes = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Messages");
                DashBoard.Controls.NoteVaultMessagesControl control = notes.Controls.OfType<DashBoard.Controls.NoteVaultMessagesControl>().Single();
                control.Reload();
                ListViewItem message = Find<ListView>(control, "messagesListView").Items.Cast<ListViewItem>().Single();
                Assert.Contains("The packing is half done.", message.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Assert.Contains("Mark Member", message.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            }
        }

        /// <summary>
        /// The namespace of the elements in the server's store file.
        /// </summary>
        private static readonly XNamespace Lps = "http://liveprojectserver.net/";

        /// <summary>
        /// What the server has stored of a kind (ServerResource, ServerParticipant), read from its data folder.
        /// </summary>
        private XElement[] Stored(string kind)
        {
            // Reads every element of the given kind from the server's store file. A missing file,
            // or one the server is writing at that moment, gives an IOException and an empty
            // result, so the WaitFor loops try again.
            try { return XDocument.Load(Path.Combine(dir, "data", "store.xml")).Descendants(Lps + kind).ToArray(); }
            catch (IOException) { return new XElement[0]; }
        }

        private static string Of(XElement stored, string name)
        {
            // Null when the element is missing.
            return (string)stored.Element(Lps + name);
        }

        private bool TakesPart(string resource, string user, bool manager)
        {
            // True when the user takes part in the resource. When manager is true, the user must
            // also be its manager. When manager is false, any participation counts.
            return Stored("ServerParticipant").Any(p => Of(p, "resource_id") == resource && Of(p, "user_id") == user && (!manager || Of(p, "is_manager") == "true"));
        }

        /// <summary>
        /// A new server file or folder in the folder Projects; a file holds a copy of the plan.
        /// </summary>
        private uint AddToServer(string name, RESOURCE_TYPES type)
        {
            LiveProjectServer owner = new LiveProjectServer(ServerUser("owner@example.com", "owner"));
            LPSResource plan = new LPSResource(), added = new LPSResource();
            plan.resource_data.resource_id = 11;
            string file = Path.Combine(dir, name);
            bool cancelled = false;
            added.resource_data.resource_name = name;
            added.resource_data.resource_type = type;
            added.resource_data.parent_resource = 10;
            added.resource_data.original_file_location = file;
            List<LPSResource> list = new List<LPSResource> { added };
            List<LPSReturnStatus> statuses;
            Assert.True(owner.AddResources(ref list, out statuses).Success);
            if (type == RESOURCE_TYPES.FILE)
            {
                Assert.True(owner.DownloadFile(plan, file, null, false, ref cancelled).Success);
                Assert.True(owner.PublishFile(list[0], file, null, "Copied.", ref cancelled).Success);
            }
            return list[0].resource_data.resource_id;
        }

        /// <summary>
        /// An explorer with the top folder selected and its list filled. It then waits three more
        /// seconds, so the list does not change under a test that is already using it.
        /// </summary>
        private LPSExplorerControl Explorer()
        {
            LPSExplorerControl explorer = new LPSExplorerControl();
            host.Controls.Add(explorer);
            explorer.Activated();
            TreeView tree = Find<TreeView>(explorer, "treeView");
            WaitFor(() => tree.Nodes.Count == 1, 60);
            tree.SelectedNode = tree.Nodes[0];
            WaitFor(() => Find<ListView>(explorer, "listView").Items.Count > 0, 60);
            // The server's answer to the explorer's first refresh lays the list out again.
            DateTime settled = DateTime.Now.AddSeconds(3);
            WaitFor(() => DateTime.Now > settled);
            return explorer;
        }

        /// <summary>
        /// The explorer's context menu on the named list items (none: on the folder selected in
        /// the tree), and a click on one of its items.
        /// </summary>
        private void Menu(LPSExplorerControl explorer, string item, params string[] names)
        {
            ListView list = Find<ListView>(explorer, "listView");
            // Waits until every named item is listed, then selects exactly those items. With no
            // names, nothing in the list is selected and the tree is the source.
            WaitFor(() => names.All(n => list.Items.Cast<ListViewItem>().Any(i => i.Text == n)), 60);
            foreach (ListViewItem i in list.Items)
                i.Selected = names.Contains(i.Text);
            ContextMenuStrip menu = Field<ContextMenuStrip>(explorer, "contextMenuStrip");
            Control source = names.Length > 0 ? (Control)list : Find<TreeView>(explorer, "treeView");
            // As a right click on the control opens it under Mono: the control first, then the menu
            // (at the screen's top, where the whole menu fits).
            typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { source });
            menu.Show(source, source.PointToClient(System.Drawing.Point.Empty));
            ToolStripMenuItem menuItem = Field<ToolStripMenuItem>(explorer, item);
            // The item's name is the failure message when the item is not available.
            Assert.True(menuItem.Available, item);
            menuItem.PerformClick();
            // The click on the item shows its dialog, which the answer delegate handles, so the
            // menu is closed after the click returns.
            menu.Close();
        }

        private static void OK(Form dialog)
        {
            // Confirms a dialog with its first button labelled OK or Close.
            dialog.Controls.OfType<Button>().First(b => b.Text == "OK" || b.Text == "Close").PerformClick();
        }

        [Fact]
        public void PropertiesRenameAServerFileAndChangeItsManager()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            LPSExplorerControl explorer = Explorer();
            // The properties dialog gets a new name and has the member chosen as the file's
            // manager.
            answer = dialog =>
            {
                Field<TextBox>(dialog, "nameTextBox").Text = "Office Move 2.xml";
                ComboBox manager = Field<ComboBox>(dialog, "managerComboBox");
                manager.SelectedItem = manager.Items.Cast<LPSUser>().Single(u => u.user_data.email == "member@example.com");
                OK(dialog);
            };
            Menu(explorer, "propertiesToolStripMenuItem", "Office Move.xml");
            // In the server's store, the plan is renamed, user 3 is now its manager and user 2 no
            // longer is.
            WaitFor(() => Stored("ServerResource").Any(r => Of(r, "resource_id") == "11" && Of(r, "resource_name") == "Office Move 2.xml")
                && TakesPart("11", "3", true) && !TakesPart("11", "2", true), 60);
            // The explorer shows the new name once its refresh after the change is answered.
            WaitFor(() => Find<ListView>(explorer, "listView").Items.Cast<ListViewItem>().Any(i => i.Text == "Office Move 2.xml"), 60);
        }

        [Fact]
        public void AccessRightsGiveASecondUserAFolderAndTakeItAway()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            LPSExplorerControl explorer = Explorer();
            // Each time the dialog is shown, it toggles the member's check, so the first call
            // grants access and the second takes it away.
            answer = dialog =>
            {
                CheckedListBox users = Field<CheckedListBox>(dialog, "usersListBox");
                int member = users.Items.Cast<LPSUser>().ToList().FindIndex(u => u.user_data.email == "member@example.com");
                users.SetItemChecked(member, !users.GetItemChecked(member));
                OK(dialog);
            };
            // True when the program's cache lists user 3 on folder 10. Both the store and the
            // cache must agree after each change.
            Func<bool> inCache = () => UserAccountServer.Cache.Participants.Exists(p => p.participant_data.resource_id == 10 && p.participant_data.user_id == 3);
            Menu(explorer, "accessRightsToolStripMenuItem");
            WaitFor(() => TakesPart("10", "3", false) && inCache(), 60);

            Menu(explorer, "accessRightsToolStripMenuItem");
            WaitFor(() => !TakesPart("10", "3", false) && !inCache(), 60);
            // The owner is still manager of the folder after the member is removed.
            Assert.True(TakesPart("10", "2", true));
        }

        [Fact]
        public void LogOfAFileListsItsPublishes()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            string file = Path.Combine(dir, "plan.xml");
            bool cancelled = false;
            // Two more versions are published, each with its own log message, after the plan's
            // first version.
            foreach (string message in new[] { "Dates moved.", "Boxes added." })
            {
                File.WriteAllText(file, message);
                Assert.True(new LiveProjectServer().PublishFile(UserAccountServer.Cache.GetResource(11), file, null, message, ref cancelled).Success);
            }
            LPSExplorerControl explorer = Explorer();
            string[] lines = null;
            answer = dialog =>
            {
                // The log dialog loads its entries after it is shown, so a timer waits for three
                // rows before reading them and closing the dialog.
                System.Windows.Forms.Timer shown = new System.Windows.Forms.Timer { Interval = 100 };
                shown.Tick += delegate
                {
                    ListView log = Field<ListView>(dialog, "logListView");
                    if (log.Items.Count < 3) return;
                    shown.Dispose();
                    // Each row is read as its first column, then the third and fourth sub-items.
                    lines = log.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text + " " + i.SubItems[3].Text).ToArray();
                    OK(dialog);
                };
                shown.Start();
            };
            Menu(explorer, "showLogToolStripMenuItem", "Office Move.xml");
            // The versions are numbered in order, starting with the first version and followed by
            // the two publishes made above.
            Assert.Equal(new[] { "1 Olivia Owner First version.", "2 Olivia Owner Dates moved.", "3 Olivia Owner Boxes added." }, lines);
        }

        [Fact]
        public void FileDroppedOntoAFolderMovesThere()
        {
            // A second folder under Projects, which is the drop target.
            string archive = AddToServer("Archive", RESOURCE_TYPES.WORKAREA).ToString();
            LogInBehindTheCheck("owner@example.com", "owner");
            LPSExplorerControl explorer = Explorer();
            TreeView tree = Find<TreeView>(explorer, "treeView");
            ListView list = Find<ListView>(explorer, "listView");
            // Waits until the tree has the new folder under Projects and the list shows both the
            // folder and the plan.
            WaitFor(() => tree.Nodes[0].Nodes.Count == 1 && list.Items.Count == 2, 60);
            tree.Nodes[0].Expand();
            // Expanding the node and pumping messages lays the node out, so its bounds give Drop a
            // point on it.
            Application.DoEvents();

            ListViewItem plan = list.Items.Cast<ListViewItem>().Single(i => i.Text == "Office Move.xml");
            plan.Selected = true;
            Drop(explorer, (IExplorerResource)plan.Tag, tree.Nodes[0].Nodes[0]);

            // The server's store must show the plan's parent changed to the new folder.
            WaitFor(() => Stored("ServerResource").Any(r => Of(r, "resource_id") == "11" && Of(r, "parent_resource") == archive), 60);
            // The explorer's refresh after the move takes the plan out of the Projects list.
            WaitFor(() => list.Items.Count == 1 && list.Items[0].Text == "Archive", 60);
        }

        /// <summary>
        /// The resource dragged over the tree node and dropped there, as a move.
        /// </summary>
        private static void Drop(LPSExplorerControl explorer, IExplorerResource resource, TreeNode node)
        {
            // A point five pixels inside the node, in screen coordinates, as drag events carry
            // them.
            System.Drawing.Point over = node.TreeView.PointToScreen(new System.Drawing.Point(node.Bounds.X + 5, node.Bounds.Y + 5));
            // The drag data object is the explorer library's own type, created by reflection with
            // a list of one resource. It allows every effect and asks for a move.
            DragEventArgs drop = new DragEventArgs((IDataObject)Activator.CreateInstance(typeof(ExplorerControl).Assembly.GetType("ExplorerControlLibrary.ExplorerDataObject"),
                new List<IExplorerResource> { resource }), 0, over.X, over.Y, DragDropEffects.All, DragDropEffects.Move);
            // The same event arguments go first to the drag-over handler and then to the drop
            // handler, as a real drag does.
            foreach (string handler in new[] { "OnDragOver", "OnDragDrop" })
                typeof(ExplorerControl).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(DragEventArgs) }, null)
                    .Invoke(explorer, new object[] { node.TreeView, drop });
        }

        [Fact]
        public void FolderDroppedOntoItsSubfolderIsRefusedAndTheTreeStays()
        {
            AddToServer("Archive", RESOURCE_TYPES.WORKAREA);
            LogInBehindTheCheck("owner@example.com", "owner");
            LPSExplorerControl explorer = Explorer();
            TreeView tree = Find<TreeView>(explorer, "treeView");
            WaitFor(() => tree.Nodes[0].Nodes.Count == 1, 60);
            tree.Nodes[0].Expand();
            Application.DoEvents();

            // The top folder itself is dropped on its own subfolder.
            Drop(explorer, (IExplorerResource)tree.Nodes[0].Tag, tree.Nodes[0].Nodes[0]);

            // The program shows its refusal, and the folder's parent stays 0.
            WaitFor(() => messages.Contains("Projects cannot be moved into itself or one of its subfolders.") && UserAccountServer.Cache.GetResource(10).resource_data.parent_resource == 0, 60);
            WaitFor(() => tree.Nodes.Count == 1 && tree.Nodes[0].Text == "Projects" && tree.Nodes[0].Nodes.Count == 1 && tree.Nodes[0].Nodes[0].Text == "Archive", 60);
        }

        [Fact]
        public void NewFolderIsCreatedUnderTheNameTypedInTheList()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            LPSExplorerControl explorer = Explorer();
            Field<ToolStripButton>(explorer, "createNewFolderToolStripButton").PerformClick();
            // The list's inner item control, and the edit box it shows when a new name is typed,
            // both read from fields of the list control.
            object items = Field<object>(Find<ListView>(explorer, "listView"), "item_control");
            TextBox edit = null;
            WaitFor(() => (edit = Field<TextBox>(items, "edit_text_box")) != null && edit.Visible, 60);

            // The name typed into the list's edit box, ended with Enter.
            edit.Text = "Archive";
            // Enter is sent through the box's key handler, which ends the edit and creates the
            // folder with the typed name.
            typeof(TextBox).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { new KeyEventArgs(Keys.Enter) });
            WaitFor(() => Stored("ServerResource").Any(r => Of(r, "resource_name") == "Archive" && Of(r, "parent_resource") == "10"), 60);
            // The explorer's refresh after the create puts the folder in the tree.
            TreeView tree = Find<TreeView>(explorer, "treeView");
            WaitFor(() => tree.Nodes[0].Nodes.Cast<TreeNode>().Any(n => n.Text == "Archive"), 60);
        }

        [Fact]
        public void TwoServerPlansGoToThePortfolio()
        {
            // A second plan is added on the server, so two plans can be selected together.
            AddToServer("Second Move.xml", RESOURCE_TYPES.FILE);
            LogInBehindTheCheck("owner@example.com", "owner");
            DashboardOrganiserForm form = new DashboardOrganiserForm();
            form.Show();
            try
            {
                LPSExplorerControl explorer = Explorer();
                Menu(explorer, "addToPortfolioToolStripMenuItem", "Office Move.xml", "Second Move.xml");
                List<DashBoard.Controls.Dashboards.IProjectDashboardSource> sources = null;
                // Waits until the portfolio dashboard lists two sources and both have loaded their
                // data, then compares their server names in sorted order.
                WaitFor(() => (sources = Field<List<DashBoard.Controls.Dashboards.IProjectDashboardSource>>(ProjectPortfolioDashboard(), "sources")) != null
                    && sources.Count == 2 && sources.All(s => s.DMP.IsDataLoaded), 60);
                Assert.Equal(new[] { "Office Move.xml", "Second Move.xml" }, sources.Select(s => s.DMP.GetServerResource().resource_data.resource_name).OrderBy(n => n));
            }
            finally
            {
                form.Dispose();
            }
        }

        private static DashBoard.Controls.Dashboards.ProjectPortfolioDashboard ProjectPortfolioDashboard()
        {
            return DashBoard.Controls.Dashboards.ProjectPortfolioDashboard.Instance;
        }

        [Fact]
        public void ServerPlanIsSecuredByTheViewersWizard()
        {
            // A premium trial that expires today is turned on so that the secure file wizard is
            // offered.
            DashBoard.Properties.Settings.Default.PremiumViewerTrialEnabled = true;
            DashBoard.Properties.Settings.Default.PremiumViewerTrialExpirationDate = DateTime.Today;
            LogInBehindTheCheck("owner@example.com", "owner");
            LPSExplorerControl explorer = Explorer();
            string secure = Path.Combine(dir, "Office Move.xml.lpsec");
            answer = dialog =>
            {
                Field<TextBox>(dialog, "targetTextBox").Text = secure;
                // The same administrator password goes into both the password box and its
                // confirmation.
                Field<TextBox>(dialog, "adminPasswordTextBox").Text = Field<TextBox>(dialog, "adminConfirmTextBox").Text = "admin";
                Field<Button>(dialog, "finishButton").PerformClick();
            };
            Menu(explorer, "secureFileToolStripMenuItem", "Office Move.xml");
            // Opening the secured file with the administrator password must give back the plan's
            // text.
            ObraRo.SecureProjectFile secured = (ObraRo.SecureProjectFile)ObraRo.SecureFile.GetSecureFile(secure, false);
            Assert.Contains("Plan the move", System.Text.Encoding.UTF8.GetString(secured.GetFileData("admin")));
        }

        [Fact]
        public void ServerPlanSettingsAreKeptForItsResource()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            LPSExplorerControl explorer = Explorer();
            answer = dialog =>
            {
                // The settings dialog turns on required comments, and the setting must be stored
                // under the plan's id, 11.
                Field<CheckBox>(dialog, "commentRequiredCheckBox").Checked = true;
                OK(dialog);
            };
            Menu(explorer, "projectSettingsToolStripMenuItem", "Office Move.xml");
            Assert.True(ProjectSettingsProvider.Instance.LoadSettings(11).CommentRequired);
        }

        [Fact]
        public void MessagesTabComesWithTheLoginInTheRunningWindow()
        {
            LogInBehindTheCheck("owner@example.com", "owner");
            using (DashboardOrganiserForm form = new DashboardOrganiserForm())
            {
                form.Show();
                TabControl tabs = (TabControl)typeof(DashboardOrganiserForm).GetField("tabControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Func<bool> messages = () => tabs.TabPages.Cast<TabPage>().Any(t => t.Text == "Messages");
                Assert.False(messages());

                // The login a collaboration licence lets through.
                UserAccountServer.Cache.License = new ServerLicense();
                UserAccountServer.Cache.AccountType = ACCOUNT_TYPES.PROFESSIONAL;
                ((Delegate)typeof(AccountLogin).GetField("LoginEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).DynamicInvoke();
                Assert.True(messages());
            }
        }
    }
}
