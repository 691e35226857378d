/*
 * Runs the change-suggestion workflow end to end against a local server process, driving the
 * dashboard's own controls on a visible host form. For each test, the constructor copies the seed
 * and its embedded plan into a fresh temp folder, starts the server on a free loopback port and
 * starts a timer that answers the dialogs a flow raises, recording what they showed. Tests sign in
 * with LogIn, send suggestions with SendSuggestion or open the tab with OpenSuggestions, and press
 * buttons. They then check the plan on disk, the project application or the server's copy read
 * through ServerSuggestion. Dispose waits for background work, restores the global state the test
 * changed and stops the server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.Controls;
using DashBoard.net.liveprojectserver;
using MileMex;
using Xunit;
using static Tests.TestSupport;

namespace Tests.Suggestions
{
    /// <summary>
    /// Change suggestions against the collaboration server stand-in: its seed holds the plan
    /// "Office Move.xml" (resource 11, managed by owner@example.com) and one pending suggestion
    /// from member@example.com to set task 2's percent complete to 50. The plan is written where
    /// the manager keeps it, so accepted changes can be written into it. The sign-in itself is
    /// behind the licence check, so the tests start behind it with the session it sets up.
    /// </summary>
    public class SuggestionsTests : IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder, so plan, seed and server data are never shared
        /// between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "SuggestionsTests" + Guid.NewGuid().ToString("N"));
        private readonly string plan;
        private readonly int port;
        /// <summary>
        /// Not readonly: the offline test stops this process and starts a new one.
        /// </summary>
        private Process server;
        private readonly Form host = new Form();
        /// <summary>
        /// A Windows Forms timer ticks on the thread that created it, including while a modal
        /// dialog's loop runs there.
        /// </summary>
        private readonly System.Windows.Forms.Timer answers = new System.Windows.Forms.Timer();
        /// <summary>
        /// Forms already handled; HashSet.Add returns false for a repeat, so each dialog is
        /// answered once.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// Filled by AnswerDialogs as "task name: field count", for example "Pack the boxes: 1".
        /// </summary>
        private string detailsShown;
        private string noticeShown;
        private string asked;
        /// <summary>
        /// Captured before the constructor replaces it, so Dispose can put the program's own
        /// location back.
        /// </summary>
        private readonly ServerLocation programsServer = ServerLocationCache.Instance.SelectedServerLocation;
        /// <summary>
        /// Field initializers run before the constructor body, so this count is taken before the
        /// server or the flows start any work.
        /// </summary>
        private readonly int busyAtStart = BusyWorkers();

        public SuggestionsTests()
        {
            Directory.CreateDirectory(dir);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string seed = File.ReadAllText(Path.Combine(bin, "LiveProjectServer.seed.xml"));
            // "<![CDATA[" is 9 characters long, so start lands on the plan's first character. With
            // the marker at 100, start is 109; with the first "]]>" at 500, the plan is 391
            // characters.
            int start = seed.IndexOf("<![CDATA[") + 9;
            plan = Path.Combine(dir, "Office Move.xml");
            File.WriteAllText(plan, seed.Substring(start, seed.IndexOf("]]>") - start));
            // The seed names the plan by a fixed path; pointing it at the temp copy makes the
            // server send the manager to the file the test reads back.
            File.WriteAllText(Path.Combine(dir, "seed.xml"), seed.Replace(@"C:\Plans\Office Move.xml", plan));

            // Port 0 makes the OS choose an unused loopback port. The listener is stopped again so
            // the server can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            StartServer();

            ServerLocation location = new ServerLocation();
            location.Name = "stand-in";
            location.LiveProjectServerURL = "http://127.0.0.1:" + port + "/LiveProjectServer/LiveProjectService.asmx";
            // This is process-wide: every LiveProjectServer call after this goes to the local
            // server.
            ServerLocationCache.Instance.SelectedServerLocation = location;

            // With this on, the updater writes the plan file itself; two tests turn it off to go
            // through the project application instead.
            DashBoard.Properties.Settings.Default.UseLPToUpdateProjectPlans = true;
            // Publishing after an update runs in the background, which is why Dispose waits for
            // the thread pool to settle.
            DashBoard.Properties.Settings.Default.AutoPublishAfterUpdate = true;
            host.Show();
            // The host is marked as answered so the timer never treats it as a dialog.
            answered.Add(host);
            answers.Interval = 100;
            answers.Tick += AnswerDialogs;
            answers.Start();
            // Clears what an earlier test left on disk, so the data manager built in LogIn starts
            // from the server's data.
            DeleteCachedServerData();
        }

        /// <summary>
        /// The server data kept on disk for the two seeded users, so each test starts from the
        /// server's.
        /// </summary>
        private static void DeleteCachedServerData()
        {
            // One cache file per seeded user, named by that user's number.
            foreach (string user in new string[] { "2", "3" })
                File.Delete(Path.Combine(Path.Combine(ObraRo.IOServices.UserAppDataPath, "Cache"), "ServerData" + user + ".LPData"));
        }

        public void Dispose()
        {
            // What a flow leaves running in the background (the publish after an update) ends
            // before the server stops.
            WaitFor(() => BusyWorkers() <= busyAtStart, 60);
            // The timer goes first, so no dialog is answered while the rest is torn down.
            answers.Dispose();
            host.Dispose();
            DeleteCachedServerData();
            // Signs out at the static level, so the next test starts with no account.
            UserAccountServer.CurrentAccount = null;
            AccountLogin.LoggedIn = false;
            ServerLocationCache.Instance.SelectedServerLocation = programsServer;
            // Reload drops the setting changes the test made in memory and returns to the
            // persisted values.
            DashBoard.Properties.Settings.Default.Reload();
            // The server is stopped before the folder is deleted because its data folder lives
            // inside it.
            StopServer();
            // A folder still in use is left in the temp directory rather than failing the test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static int BusyWorkers()
        {
            // Busy worker threads are the maximum minus those available; for example, a maximum of
            // 32767 with 32764 available gives 3. The I/O counts are read and ignored.
            int idle, io, all;
            ThreadPool.GetAvailableThreads(out idle, out io);
            ThreadPool.GetMaxThreads(out all, out io);
            return all - idle;
        }

        private void StartServer()
        {
            // Runs the server under mono with the chosen port, a data folder inside the temp
            // folder and the rewritten seed. Standard output is redirected so readiness can be
            // read.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveProjectServer.exe")
                + "\" --port " + port + " --data \"" + Path.Combine(dir, "data") + "\" --seed \"" + Path.Combine(dir, "seed.xml") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine blocks until the server prints its banner, so no test calls it before it
            // listens. Any other first line fails the test here.
            Assert.StartsWith("LiveProject server stand-in", server.StandardOutput.ReadLine());
            // The server logs every call: its output is drained so it never waits on a full pipe.
            StreamReader output = server.StandardOutput;
            // A background thread, so it never keeps the test host alive; ReadToEnd returns when
            // the process exits.
            new Thread(() => output.ReadToEnd()) { IsBackground = true }.Start();
        }

        private void StopServer()
        {
            // WaitForExit after Kill makes sure the port and files are released before a restart
            // or the folder delete.
            server.Kill();
            server.WaitForExit();
        }

        /// <summary>
        /// The session a successful sign-in leaves: the user as the server knows them and the
        /// server data they may see.
        /// </summary>
        private void LogIn(string email, string password)
        {
            // Only email and password are set; GetUserInformation fills in the rest by ref. The
            // assert fails the test if the server rejects the sign-in.
            LPSUser user = new LPSUser();
            user.user_data.email = email;
            user.user_data.password = password;
            Assert.True(new LiveProjectServer(user).GetUserInformation(ref user).Success);
            UserAccountServer account = new UserAccountServer();
            account.user = user;
            account.dataManager = new DataManagerServerData(user);
            // Calling LogIn again switches users by replacing the current account outright, with
            // no sign-out in between.
            UserAccountServer.CurrentAccount = account;
            account.dataManager.InitializeWithCachedData();
            AccountLogin.LoggedIn = true;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants. A missing name throws on index 0, and a wrong type throws
            // on the cast, so the test fails at that call.
            return (T)root.Controls.Find(name, true)[0];
        }

        private static int Count<T>(Control root)
        {
            int count = 0;
            // Counts every descendant of type T, nested or not, but never root itself. A field
            // directly under root plus a panel holding two fields gives 1 + 2 = 3.
            foreach (Control child in root.Controls)
                count += (child is T ? 1 : 0) + Count<T>(child);
            return count;
        }

        /// <summary>
        /// Runs the window's messages until done says so.
        /// </summary>

        /// <summary>
        /// Answers the dialogs these flows ask, as a user would: a suggestion's details (all
        /// accepted), the log message publishing asks for, the orphan list (all rejected) and
        /// notices. It runs on this thread's timer, which
        /// also ticks while a dialog is modal here.
        /// </summary>
        private void AnswerDialogs(object sender, EventArgs e)
        {
            // The actions are queued with BeginInvoke rather than run here, so OpenForms does not
            // change while it is being enumerated.
            foreach (Form open in Application.OpenForms)
            {
                // Invisible forms are skipped without being recorded, so they are answered on a
                // later tick once they are shown.
                if (!open.Visible || !answered.Add(open))
                    continue;
                // A local copy gives each queued delegate its own dialog.
                Form dialog = open;
                // Runs after this tick on the dialog's thread, which may be inside that dialog's
                // own modal loop.
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    if (dialog is ResourceCommitDialog)
                    {
                        ((ResourceCommitDialog)dialog).LogMessage = "Suggestions written.";
                        // The commit dialog is closed through its button whose text is "OK", after
                        // the log message has been filled in.
                        foreach (Control c in dialog.Controls)
                            if (c.Text == "OK") ((Button)c).PerformClick();
                    }
                    else if (dialog is TransactionAcceptDialog)
                    {
                        // The field-control count is the number of changed fields the details
                        // dialog lists for the task.
                        detailsShown = Find<Label>(dialog, "taskNameLabel").Text + ": " + Count<TransactionFieldControl>(dialog);
                        Find<Button>(dialog, "acceptAllButton").PerformClick();
                        Find<Button>(dialog, "doneButton").PerformClick();
                    }
                    else if (dialog is TransactionOrphanManagementDialog)
                    {
                        // Every orphaned suggestion is rejected before the dialog is closed.
                        Find<Button>(dialog, "RejectAllButton").PerformClick();
                        Find<Button>(dialog, "DoneButton").PerformClick();
                    }
                    else if (dialog is NotifyForm)
                    {
                        // The notice's text is taken from the alert control's first child before
                        // the form is closed, so the flow can continue.
                        noticeShown = ((NotifyForm)dialog).AlertControl.Controls[0].Text;
                        dialog.Close();
                    }
                    else if (dialog is MelnoTia.LiveProject.UI.MessageCheckBox)
                    {
                        asked = ((MelnoTia.LiveProject.UI.MessageCheckBox)dialog).Message;
                        // Cancel declines the question; the tests assert only on what was asked.
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                    else if (dialog.GetType().Name.Contains("MessageBox"))
                    {
                        // Any other form whose type name contains "MessageBox" is confirmed with
                        // OK.
                        dialog.DialogResult = DialogResult.OK;
                    }
                });
            }
        }

        /// <summary>
        /// The suggestion as the server keeps it, by task or by its id.
        /// </summary>
        private static ServerTransaction ServerSuggestion(uint taskUniqueId, uint id)
        {
            ServerTransaction[] all = null;
            // The 11 is the plan's resource. Callers pass either a task with id 0 or 0 with a
            // suggestion id; all[0] throws if the call left the array null or empty.
            new LiveProjectServer().Invoke(delegate(LiveProjectServiceWseProxy ws) { return ws.GetAllTransactionsForTask(11, taskUniqueId, id, out all); });
            return all[0];
        }

        /// <summary>
        /// A team member's change suggestion, sent as the task editor sends it once its checks
        /// pass; offline keeps it here when the server can't be reached.
        /// </summary>
        private LPSReturnStatus SendSuggestion(uint taskUniqueId, string property, string before, string after, bool offline, TRANSACTION_TYPES type = TRANSACTION_TYPES.PROJECT_CHANGE)
        {
            LPSTransaction suggestion = new LPSTransaction();
            // Every suggestion sent here is for the plan's resource 11.
            suggestion.transaction_data.resource_id = 11;
            suggestion.transaction_data.transaction_type = type;
            // One detail changes one property of one task, with before and after values as
            // strings.
            LPSTransactionDetails detail = new LPSTransactionDetails();
            detail.transaction_data.unique_task_id = taskUniqueId;
            detail.transaction_data.property = property;
            detail.transaction_data.value_before = before;
            detail.transaction_data.value_after = after;
            DataManagerServerDataFacade facade = new DataManagerServerDataFacade();
            facade.RefreshAfterAction = false;
            LPSReturnStatus result = null;
            // The completion handler is subscribed before AddTransactions, so a result that
            // arrives at once is not missed.
            facade.AddTransactionsCompletedEvent += delegate(LPSReturnStatus R, LPSTransaction T, LPSTransactionNote N) { result = R; };
            // The offline flag goes straight to the facade; no note is attached.
            facade.AddTransactions(suggestion, new List<LPSTransactionDetails> { detail }, null, offline);
            // Waits until the completion event has set result, up to a limit of 60.
            WaitFor(() => result != null, 60);
            return result;
        }

        /// <summary>
        /// The Suggestions tab as the main window shows it, with the plan's suggestions opened.
        /// </summary>
        private ProjectTransactionOverviewControl OpenSuggestions(out ListView projects)
        {
            ProjectChangesControl changes = new ProjectChangesControl();
            // These are set as the main window sets them, before the control is added to the host
            // and gets its handles.
            changes.StatusStrip = new StatusStripPlusControl();
            changes.Dock = DockStyle.Fill;
            host.Controls.Add(changes);
            changes.AddToolStripItems(new MenuStrip(), new ToolStrip());
            // Activated is what fills the tab, including the projects list read below.
            changes.Activated();
            projects = Find<ListView>(changes, "projectsListView");
            ProjectTransactionOverviewControl overview = Find<ProjectTransactionOverviewControl>(changes, "projectTransactionOverviewControl");
            // Initialized from the cached resource and suggestions that LogIn loaded; the assert
            // fails the test if that step reports failure.
            Assert.True(overview.Initialize(UserAccountServer.Cache.GetResource(11), UserAccountServer.Cache.Transactions));
            overview.Enabled = true;
            return overview;
        }

        private static void Update(ProjectTransactionOverviewControl overview)
        {
            bool done = false;
            // Subscribed before the click so the completion is never missed.
            overview.UpdateCompletedEvent += delegate { done = true; };
            overview.UpdateButton.PerformClick();
            WaitFor(() => done, 60);
        }

        private int PercentComplete(uint taskUniqueId)
        {
            // Reads back the plan file the updater wrote, through the plan library's Java API,
            // which needs a boxed Integer for the id.
            net.sf.mpxj.ProjectFile written = new net.sf.mpxj.mspdi.MSPDIReader().read(plan);
            return written.getTaskByUniqueID(java.lang.Integer.valueOf((int)taskUniqueId)).getPercentageComplete().intValue();
        }

        [Fact]
        public void ManagerAcceptsSuggestionAndUpdaterWritesItIntoThePlan()
        {
            LogIn("owner@example.com", "owner");
            ListView projects;
            ProjectTransactionOverviewControl overview = OpenSuggestions(out projects);
            Assert.Equal("Office Move.xml", projects.Items[0].Text);
            // The second column is the count of pending suggestions, here only the seeded one.
            Assert.Equal("1", projects.Items[0].SubItems[1].Text);

            // The suggestion's details, accepted there.
            QuickDataGridViewTaskUsageControl tasks = Find<TaskUsageControl>(overview, "taskUsageControl1").QDVTU;
            // Opening task 2's changes raises the details dialog, which AnswerDialogs records and
            // accepts in full.
            tasks.ShowChanges(tasks.GetAllTasks().Find(t => t.TaskUniqueID == 2));
            Assert.Equal("Pack the boxes: 1", detailsShown);
            Update(overview);

            Assert.Equal(50, PercentComplete(2));
            // Looked up by suggestion id 20 with no task.
            ServerTransaction answered = ServerSuggestion(0, 20);
            Assert.Equal(TD_STATUS.ACCEPTED, answered.details[0].status);
            Assert.True(answered.complete);
        }

        [Fact]
        public void ALinkThatJoinsAChainAtTwoPointsIsWrittenIntoThePlan()
        {
            // "Move in" follows "Pack the boxes", which follows "Plan the move": also linking it
            // to "Plan the move" makes no loop.
            LogIn("member@example.com", "member");
            // The after value adds ";1;" to the existing ";2;" entry, so task 3 keeps its link to
            // task 2 and gains one to task 1.
            Assert.True(SendSuggestion(3, "TaskPredecessorList", ";2;", ";2;,;1;", false).Success);
            LogIn("owner@example.com", "owner");
            ListView projects;
            ProjectTransactionOverviewControl overview = OpenSuggestions(out projects);

            // Accepts the suggestions that are not in conflict with the plan, which includes the
            // new link.
            Find<Button>(overview, "SelectWithoutConflictButton").PerformClick();
            Update(overview);

            net.sf.mpxj.ProjectFile written = new net.sf.mpxj.mspdi.MSPDIReader().read(plan);
            // Both links must have been written, not just the new one.
            Assert.Equal(2, written.getTaskByUniqueID(java.lang.Integer.valueOf(3)).getPredecessors().size());
        }

        [Fact]
        public void AcceptAllAsksAboutTheResourceSuggestionsOfTheOtherTab()
        {
            // Adds a resource with UID 1 to the plan, so the resource suggestion below points at a
            // resource that exists.
            File.WriteAllText(plan, File.ReadAllText(plan).Replace("</Tasks>", "</Tasks><Resources><Resource><UID>1</UID><ID>1</ID><Name>Ann</Name></Resource></Resources>"));
            LogIn("member@example.com", "member");
            // Sent as a resource change, so it lands in the resource grid, not in the task tab
            // shown.
            Assert.True(SendSuggestion(1, "ResourceName", "Ann", "Anna", false, TRANSACTION_TYPES.PROJECT_CHANGE_RESOURCE).Success);
            LogIn("owner@example.com", "owner");
            ListView projects;
            ProjectTransactionOverviewControl overview = OpenSuggestions(out projects);

            // The task tab is shown; the resource grid's suggestion is asked about.
            Find<Button>(overview, "SelectWithoutConflictButton").PerformClick();

            // The question is recorded by AnswerDialogs and answered with Cancel.
            Assert.Equal("Accept all resource suggestions as well?", asked);
        }

        [Fact]
        public void ManagerRejectsSuggestionAndThePlanStays()
        {
            LogIn("owner@example.com", "owner");
            ListView projects;
            ProjectTransactionOverviewControl overview = OpenSuggestions(out projects);

            // Keeping the current values rejects the pending suggestion.
            Find<Button>(overview, "SelectCurrentValuesButton").PerformClick();
            Update(overview);

            // Task 2's percent complete stays at the plan's 0.
            Assert.Equal(0, PercentComplete(2));
            ServerTransaction answered = ServerSuggestion(0, 20);
            Assert.Equal(TD_STATUS.REJECTED, answered.details[0].status);
            Assert.True(answered.complete);
        }

        [Fact]
        public void UpdateThroughMSProjectReachesTheProjectApplication()
        {
            // Updates go through the project application instead of the plan file.
            DashBoard.Properties.Settings.Default.UseLPToUpdateProjectPlans = false;
            // The stand-in reads no files: the plan's tasks are given to it as MS Project shows them.
            Microsoft.Office.Interop.MSProject.ApplicationClass msProject = new Microsoft.Office.Interop.MSProject.ApplicationClass();
            // The three tasks are added by name so the application holds the plan's tasks with
            // their unique ids.
            msProject.FileOpen(plan);
            Microsoft.Office.Interop.MSProject.Project open = msProject.ActiveProject;
            foreach (string name in new string[] { "Plan the move", "Pack the boxes", "Move in" })
                open.Tasks.Add(name);
            LogIn("owner@example.com", "owner");
            ListView projects;
            ProjectTransactionOverviewControl overview = OpenSuggestions(out projects);

            Find<Button>(overview, "SelectWithoutConflictButton").PerformClick();
            Update(overview);

            // The accepted 50 must reach task 2 in the application, and the project must be saved.
            Assert.Equal(50, Convert.ToInt32(open.Tasks.UniqueID[2].PercentComplete));
            Assert.True(open.Saved);
            Assert.Equal(TD_STATUS.ACCEPTED, ServerSuggestion(0, 20).details[0].status);
            // The stand-in is one per machine, as MS Project: nothing stays open for later tests.
            msProject.Quit();
        }

        [Fact]
        public void RejectingATimephasedSuggestionInTheReviewPutsThePlansValueBack()
        {
            DashBoard.Properties.Settings.Default.UseLPToUpdateProjectPlans = false;
            // Makes the review accept timephased changes before the user has answered.
            DashBoard.Properties.Settings.Default.IRAutoAcceptTPChangesByDefault = true;
            // As the program's start leaves it: the grid looks the rejected change up there afterwards.
            DashBoard.Properties.Settings.Default.ClearedTransactionDetailIDs = new System.Collections.ArrayList();
            Microsoft.Office.Interop.MSProject.ApplicationClass msProject = new Microsoft.Office.Interop.MSProject.ApplicationClass();
            msProject.FileOpen(plan);
            Microsoft.Office.Interop.MSProject.Project open = msProject.ActiveProject;
            foreach (string name in new string[] { "Plan the move", "Pack the boxes", "Move in" })
                open.Tasks.Add(name);
            DateTime day = new DateTime(2024, 3, 4);
            // Task 1's daily work for that one day; index 1 is the first value of the collection.
            Microsoft.Office.Interop.MSProject.TimeScaleValue work = open.Tasks.UniqueID[1].TimeScaleData(day, day,
                Microsoft.Office.Interop.MSProject.PjTaskTimescaledData.pjTaskTimescaledWork, Microsoft.Office.Interop.MSProject.PjTimescaleUnit.pjTimescaleDays, 1)[1];
            // The plan's value before the change; the review's accepted write is expected to
            // double it to 480.
            work.Value = 240.0;
            LogIn("member@example.com", "member");
            // The property names the change's start and end by the day's ticks, here the same day
            // twice.
            Assert.True(SendSuggestion(1, "TaskTimephasedPlanned:" + day.Ticks + ":" + day.Ticks, "0.4:0:0", "0.8:0:0", false).Success);
            LogIn("owner@example.com", "owner");
            ListView projects;
            ProjectTransactionOverviewControl overview = OpenSuggestions(out projects);
            bool done = false;
            overview.UpdateCompletedEvent += delegate { done = true; };

            // The review accepts the change by default and writes it; the user then rejects it.
            Find<Button>(overview, "interactiveUpdateButton").PerformClick();
            // The review has accepted and written the change once the day's work reads 480.
            WaitFor(() => Convert.ToDouble(work.Value) == 480, 60);
            ProjectUpdaterDialog review = ProjectUpdaterDialog.Instance;
            // The review's pending answer is private, so it is read through reflection.
            FieldInfo action = typeof(ProjectUpdaterDialog).GetField("userAction", BindingFlags.Instance | BindingFlags.NonPublic);
            // The check box is set on the review's own thread through Invoke.
            review.Invoke((MethodInvoker)delegate { Find<CheckBox>(review, "rejectCheckBox").Checked = true; });
            // The review has taken the rejection once the dialog's answer is back to none.
            WaitFor(() => (ProjectUpdater.UserActions)action.GetValue(review) == ProjectUpdater.UserActions.NONE, 60);
            // Done is pressed only after the rejection has been taken, so the review finishes with
            // the change undone.
            review.Invoke((MethodInvoker)delegate { Find<Button>(review, "doneButton").PerformClick(); });
            WaitFor(() => done, 60);

            msProject.Quit();
            // Disposing the usage sheet with a timephased row resizes its header after the grid
            // beside it is gone (TaskUsageControl.Dispose), so the tab is taken off undisposed.
            host.Controls.Clear();
            // Rejecting in the review has restored the day's original 240.
            Assert.Equal(240.0, Convert.ToDouble(work.Value));
        }

        [Fact]
        public void CommentIsAddedToSuggestion()
        {
            LogIn("member@example.com", "member");
            TransactionCommentControl comments = new TransactionCommentControl();
            host.Controls.Add(comments);
            // Opens the comment thread for resource 11, task 2 and suggestion 20.
            comments.Initialize(11, 2, 20, true, new DMPTask());
            comments.GetComments();
            RichTextBox thread = Find<RichTextBox>(comments, "commentsTextBox");
            // The seeded comment must appear, and the control must be enabled again, before a
            // reply is typed.
            WaitFor(() => comments.Enabled && thread.Text.Contains("The packing is half done."), 60);

            Find<TextBox>(comments, "replyTextBox").Text = "The boxes arrive on Tuesday.";
            Find<Button>(comments, "sendReplyButton").PerformClick();

            WaitFor(() => comments.Enabled && thread.Text.Contains("The boxes arrive on Tuesday."), 60);
            // The seeded note plus the reply.
            Assert.Equal(2, ServerSuggestion(0, 20).notes.Length);
        }

        [Fact]
        public void OwnersCommentLeavesTheOpenSuggestionsAsTheyWere()
        {
            LogIn("owner@example.com", "owner");
            // As the accept dialog sends it for a task of the plan: by the task, with no suggestion id.
            TransactionCommentControl comments = new TransactionCommentControl();
            host.Controls.Add(comments);
            // Suggestion id 0 ties the comment to the task only.
            comments.Initialize(11, 2, 0, true, new DMPTask());
            Find<TextBox>(comments, "replyTextBox").Text = "Half done is fine.";
            Find<Button>(comments, "sendReplyButton").PerformClick();
            WaitFor(() => comments.Enabled && Find<RichTextBox>(comments, "commentsTextBox").Text.Contains("Half done is fine."), 60);

            // Signing in again reloads from the server, so the count shows whether the comment
            // changed the open suggestions.
            LogIn("owner@example.com", "owner");
            ListView projects;
            OpenSuggestions(out projects);
            Assert.Equal("1", projects.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void SuggestionOnAMissingTaskIsRejectedAsOrphan()
        {
            LogIn("member@example.com", "member");
            // Task 99 is not in the plan, so the suggestion has no task to apply to.
            Assert.True(SendSuggestion(99, "TaskName", "Unpack", "Unpack all", false).Success);
            LogIn("owner@example.com", "owner");
            ListView projects;
            ProjectTransactionOverviewControl overview = OpenSuggestions(out projects);
            Button orphans = Find<Button>(overview, "OrphanButton");
            // The orphan button shows only while such a suggestion is pending.
            Assert.True(orphans.Visible);

            // The orphan dialog opens and is answered with Reject all by AnswerDialogs.
            orphans.PerformClick();

            Assert.Equal(TD_STATUS.REJECTED, ServerSuggestion(99, 0).details[0].status);
            // With no orphan left, the button hides again.
            Assert.False(orphans.Visible);
        }

        [Fact]
        public void ANewSuggestionBringsItsManagerTheNotice()
        {
            // Turned off so the notice raises no sound during the test.
            DashBoard.Properties.Settings.Default.AlertSound = false;
            DashboardController programs = DashboardController.Instance;
            // The program's controller is kept and a fresh one installed; the finally block puts
            // the original back.
            DashboardController.Instance = new DashboardController();
            AlarmTransactionForm.Creator();
            // The instance is captured now, because the finally block clears the static one.
            AlarmTransactionForm alarms = AlarmTransactionForm.Instance;
            try
            {
                // As the program's start ends.
                ((Delegate)typeof(DashboardController).GetField("DashboardStartupCompleteDeleg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(DashboardController.Instance)).DynamicInvoke();

                // Signing in after startup has completed is what must bring the notice for the
                // pending suggestion.
                LogIn("owner@example.com", "owner");

                Assert.True(DashBoard.Properties.Settings.Default.NewTransactions);
                Assert.StartsWith("Change received:" + Environment.NewLine + "Resource: Office Move.xml" + Environment.NewLine + "From: member@example.com", noticeShown);
            }
            finally
            {
                // The form lets go of the server data as when it is closed, once no refresh runs.
                WaitFor(() => BusyWorkers() <= busyAtStart, 60);
                // Releases the server data the way closing the form would, through the same
                // private handler.
                typeof(AlarmTransactionForm).GetMethod("DataManagerRemovedEvent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(alarms, new object[] { UserAccountServer.CurrentDataManager });
                foreach (string name in new string[] { "DataManagerAddedEvent", "DataManagerRemovedEvent" })
                {
                    // The form's handlers are on the static events of DataManagerBase, so they are
                    // removed with a null target and delegates built from the same method names.
                    EventInfo added = typeof(DataManagerBase).GetEvent(name);
                    added.RemoveEventHandler(null, Delegate.CreateDelegate(added.EventHandlerType, alarms, name));
                }
                alarms.Dispose();
                // Clears the singleton so the next Creator call builds a new form.
                AlarmTransactionForm.Instance = null;
                DashboardController.Instance = programs;
            }
        }

        [Fact]
        public void SuggestionMadeOfflineIsSentOnReconnect()
        {
            LogIn("member@example.com", "member");
            // With the server stopped, sending cannot reach it.
            StopServer();
            // The offline cache must be on, or an offline suggestion has nowhere to stay.
            DashBoard.Properties.Settings.Default.CacheOfflineTransactions = true;
            LPSReturnStatus kept = SendSuggestion(3, "TaskPercentComplete", "0", "20", true);
            // A kept suggestion reports "Offline" instead of a server status.
            Assert.Equal("Offline", kept.CustomStatusCode);
            // Exactly one suggestion is kept, the one just sent.
            Assert.Single(UserAccountServer.Cache.OfflineTransactions);

            StartServer();
            // Signing in again with the server back is what sends the kept suggestion.
            LogIn("member@example.com", "member");

            Assert.Empty(UserAccountServer.Cache.OfflineTransactions);
            // The server now holds task 3's suggestion with the after value sent offline.
            Assert.Equal("20", ServerSuggestion(3, 0).details[0].value_after);
        }
    }
}
