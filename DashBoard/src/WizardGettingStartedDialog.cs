/*
 * Runs a three-step getting-started wizard: upload project files to the account, invite up to two
 * colleagues, then open viewers on what was uploaded. A WizardState field decides which step's
 * group box is shown and what the shared Next and Previous buttons do, and each step's handler
 * sets the following state itself. Uploads go through a DataManagerServerDataFacade. Its
 * completion event stores the created resources and its later refresh event moves the wizard on,
 * and both handlers move back to the UI thread first when called from another thread. The invite
 * step is skipped when the account has fewer than two licenses, and closing the form can ask
 * whether to show the wizard again. A grid column type whose cell template must pass a
 * DataGridViewTaskTypeCell type check is also declared here.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Collections.Generic;
using ObraRo;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    /// <summary>
    /// All three steps live on one form as group boxes with the same location and size, and only
    /// one is visible at a time. Next1Button and previousButton are shared by every step.
    /// </summary>
    public class WizardGettingStartedDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Steps run in declared order, but INVITE_USERS can be skipped both going forward and
        /// going back, depending on the account's license count.
        /// </summary>
        enum WizardState
        {
            ADD_PROJECTS,
            INVITE_USERS,
            OPEN_PROJECTS,
        }

        /// <summary>
        /// This one name is used both for the bundled file under ApplicationPaths.Resources and as
        /// the default save name.
        /// </summary>
        static string testProject = "LiveProject Test Project.mpp";

        /// <summary>
        /// This starts as ADD_PROJECTS, the enum's zero value, which matches step 1 being shown in
        /// OnLoad.
        /// </summary>
        WizardState state;
        /// <summary>
        /// A new facade is created on each upload attempt in CreateResources, and the handlers
        /// detach from whichever instance this field holds at the time.
        /// </summary>
        DataManagerServerDataFacade createResourcesFacade;
        /// <summary>
        /// Set only by CreateResourcesCompletedEvent; OpenViewers opens one viewer for each entry.
        /// </summary>
        List<LPSResource> createdResources;

        /// <summary>
        /// Disposed in Dispose; the status strip is created with this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Browse1;
        private System.Windows.Forms.TextBox Project1Textbox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// One button serves every step: its text becomes "Done!" on entering step 3 and goes back
        /// to "Next &gt;&gt;" when stepping back from it.
        /// </summary>
        private System.Windows.Forms.Button Next1Button;
        private System.Windows.Forms.GroupBox InviteGroupbox;
        private System.Windows.Forms.TextBox Email2Textbox;
        private System.Windows.Forms.Label email2Label;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox Email1Textbox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;
        /// <summary>
        /// Handed to the facade as its status provider for the length of an upload, and detached in
        /// OnRefreshServerData_After.
        /// </summary>
        private MileMex.StatusStripPlusControl statusStripPlusControl1;
        private System.Windows.Forms.GroupBox AddProjectFilesGroupbox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox OpenViewersGroupBox;
        private System.Windows.Forms.Button exitWizardButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button previousButton;
        private System.Windows.Forms.LinkLabel moreLicensesLinkLabel;


        #region Dependency properties

        /// <summary>
        /// This pre-fills step 1. Quote and comma-separate several paths so that GetFiles splits
        /// them back apart.
        /// </summary>
        public string ProjectFiles
        {
            // Write-only, and it replaces any text already in the box rather than appending to it.
            set
            {
                this.Project1Textbox.Text = value;
            }
        }

        #endregion Dependency properties

        public WizardGettingStartedDialog()
        {
            InitializeComponent();
            // Scaling is adjusted after InitializeComponent, because the controls must exist
            // first.
            ObraRo.GraphicsServices.FixScaling(this);

            Icon = ApplicationIcons.favicon;
        }

        /// <summary>
        /// Appends each chosen file as a quoted path to what is already in the box, so repeated
        /// browsing adds to the list. For example, choosing a.mpp then b.mpp in an empty box gives
        /// "a.mpp" and then , "b.mpp", each with full paths in quotes.
        /// </summary>
        private void Browse1_Click(object sender, System.EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (string name in openFileDialog1.FileNames)
                {
                    // Checked on each pass, because after the first append the box is no longer
                    // empty and later names need the leading comma.
                    if (string.IsNullOrEmpty(Project1Textbox.Text))
                    {
                        Project1Textbox.Text += string.Format("\"{0}\"", name);
                    }
                    else
                    {
                        Project1Textbox.Text += string.Format(", \"{0}\"", name);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the trimmed paths from Project1Textbox; the list is empty when the box is blank
        /// or holds only separators and spaces.
        /// </summary>
        private List<string> GetFiles()
        {
            // Splits on commas, semicolons and quotes, so the quoted list Browse1_Click builds
            // comes apart into paths. For example, "\"C:\\a.mpp\", \"C:\\b.mpp\"" gives
            // "C:\\a.mpp", " " and "C:\\b.mpp". The blank entry is then dropped and the rest are
            // trimmed.
            string[] sep = new string[] { ";", ",", "\"" };

            string[] files = Project1Textbox.Text.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            List<string> resources = new List<string>(files);
            // RemoveEmptyEntries drops only zero-length pieces, so whitespace-only pieces such as
            // the space between two quoted paths must be removed here.
            resources.RemoveAll(s => s.Trim() == string.Empty);
            for (int i = 0; i < resources.Count; i++)
                resources[i] = resources[i].Trim();

            return resources;
        }

        /// <summary>
        /// Handler for step 1: gathers the paths, offers the bundled test project when there are
        /// none, then starts the upload or moves straight on.
        /// </summary>
        private void AddFiles()
        {
            List<string> resources = GetFiles();

            // An empty file list offers a test project. Yes adds it if it was saved, No advances
            // with no upload, and Cancel stays on step 1.
            if (resources.Count == 0)
            {
                DialogResult answer = MessageBoxPlus.Show("Would you like to have a test project from MelnoTia added to your account?", "No projects added",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (answer == DialogResult.Yes)
                {
                    // Null here means the save was cancelled or the copy failed. The wizard then
                    // advances without uploading anything.
                    string f = GetTestProject();
                    if (f != null)
                    {
                        resources.Add(f);
                        Statistics.Increment(Statistics.STATISTICS_FIELDS.createdTestProject);
                    }
                }
                else if (answer == DialogResult.Cancel)
                {
                    return;
                }
            }

            if (resources.Count > 0)
            {
                CreateResources(resources);
            }
            else
            {
                DoneCreatingResources();
            }
        }

        /// <summary>
        /// Returns the path the test project was copied to, or null. The dialog is pre-filled with
        /// the bundled file name, so the user only has to pick a folder.
        /// </summary>
        string GetTestProject()
        {
            saveFileDialog1.FileName = testProject;
            // The copy overwrites the target, because the save dialog is where the user agrees to
            // replace an existing file.
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string targetPath = saveFileDialog1.FileName;

                try
                {
                    File.Copy(System.IO.Path.Combine(ApplicationPaths.Resources, testProject), targetPath, true);
                    return targetPath;
                }
                catch (Exception ex)
                {
                    // The exception text is shown to the user, and control falls through to return
                    // null.
                    string message = string.Format("Saving test project failed.\n\n{0}", ex.Message);
                    MessageBox.Show(this, message, "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return null;
        }

        /// <summary>
        /// Starts uploading the files under the cache's root resource and returns at once. The
        /// wizard advances later through OnRefreshServerData_After, or right away when the upload
        /// cannot start.
        /// </summary>
        private void CreateResources(List<string> files)
        {
            // When the server is not ready, the wizard stays on step 1 and the form stays enabled.
            if (!LiveProjectServer.CheckConnection(true).Success)
            {
                return;
            }

            // Both the data manager and its cache must exist, because the root resource for the
            // upload comes from the cache.
            if (UserAccountServer.CurrentDataManager == null ||
                UserAccountServer.CurrentDataManager.Cache == null)
            {
                Logging.Log("Wizard: NO DATA IN THE DATAMANAGER");

                MessageBoxPlus.Show(this, "No account information available. Please try again later.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Counted only after the connection and account checks have passed, so attempts
            // stopped earlier are not recorded.
            Statistics.Increment(Statistics.STATISTICS_FIELDS.projectAddAttempt);

            createResourcesFacade = new DataManagerServerDataFacade();

            createResourcesFacade.StatusProvider = statusStripPlusControl1;
            createResourcesFacade.RefreshAfterAction = true;
            // The wizard moves on only when this refresh event fires, not on upload completion.
            // That way the cache already holds the new resources when the next step reads the
            // account.
            createResourcesFacade.RefreshServerData_After += new DataManagerServerDataFacade.RefreshServerData_AfterDeleg(OnRefreshServerData_After);
            createResourcesFacade.CreateResourcesCompletedEvent += new DataManagerServerDataFacade.CreateResourcesCompletedDeleg(CreateResourcesCompletedEvent);

            // A false return means the upload did not start.
            if (createResourcesFacade.CreateResources(files, UserAccountServer.CurrentDataManager.Cache.GetRootResource(), false))
            {
                // Disabling the form blocks Next, Previous and Exit while the upload runs.
                // DoneCreatingResources is the only place that re-enables it.
                Enabled = false;
            }
            else
            {
                // When the upload could not start, the wizard advances at once with no created
                // resources. OpenViewers then opens nothing.
                createResourcesFacade.CreateResourcesCompletedEvent -= new DataManagerServerDataFacade.CreateResourcesCompletedDeleg(CreateResourcesCompletedEvent);
                DoneCreatingResources();
            }
        }

        /// <summary>
        /// Records the upload's outcome; moving the wizard on is left to the refresh event.
        /// </summary>
        private void CreateResourcesCompletedEvent(LPSReturnStatus result, List<LPSReturnStatus> createdResults, List<LPSResource> createdResources)
        {
            // The facade may raise this off the UI thread, so the call is re-posted to the form's
            // thread before any control is touched.
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the form's thread and returns at once, so the
                // facade's thread does not wait for the UI. The same three arguments are passed
                // through unchanged.
                BeginInvoke(new DataManagerServerDataFacade.CreateResourcesCompletedDeleg(CreateResourcesCompletedEvent), new object[] { result, createdResults, createdResources });
                return;
            }

            // Removing with a new delegate instance works because C# delegate removal matches on
            // target and method, not on instance identity.
            createResourcesFacade.CreateResourcesCompletedEvent -= new DataManagerServerDataFacade.CreateResourcesCompletedDeleg(CreateResourcesCompletedEvent);
            // OpenViewers reads this list later. It stays null when no upload finished.
            this.createdResources = createdResources;

            // Success is not acted on here. DoneCreatingResources is reached through
            // OnRefreshServerData_After.
            if (result.Success)
            {
                // just keep on waiting for DataManager's refreshServerData_After
            }
        }

        /// <summary>
        /// Last signal of an upload. It detaches from the facade and moves the wizard to step 2 or
        /// step 3.
        /// </summary>
        private void OnRefreshServerData_After(ServerDataCache.ServerDataType types, LPSReturnStatus result)
        {
            if (InvokeRequired)
            {
                // Moves back to the UI thread in the same way as CreateResourcesCompletedEvent.
                BeginInvoke(new DataManagerServerDataFacade.RefreshServerData_AfterDeleg(OnRefreshServerData_After), new object[] { types, result });
                return;
            }

            // Unsubscribing and detaching the status strip stops later refreshes from this facade
            // reaching the wizard.
            createResourcesFacade.RefreshServerData_After -= new DataManagerServerDataFacade.RefreshServerData_AfterDeleg(OnRefreshServerData_After);
            createResourcesFacade.StatusProvider = null;

            DoneCreatingResources();
        }

        /// <summary>
        /// Common exit from step 1. It is reached after an upload's refresh, when the upload could
        /// not start, or when there were no files. It chooses step 2 or step 3 from the license
        /// count, re-enables the form and clears the status strip.
        /// </summary>
        private void DoneCreatingResources()
        {
            AddProjectFilesGroupbox.Visible = false;
            // Previous is enabled here because either step 2 or step 3 follows, and both allow
            // going back.
            previousButton.Enabled = true;

            // With no account data or fewer than 2 licenses, step 2 is skipped and the wizard goes
            // straight to step 3. previousButton_Click applies the same test when stepping back.
            if (UserAccountServer.Cache == null ||
                UserAccountServer.Cache.Account == null ||
                UserAccountServer.Cache.Account.account_data.total_licenses < 2)
            {
                // For example, an account with total_licenses of 1 lands here and sees "Done!" at
                // once; 2 or more takes the else branch instead.
                InviteGroupbox.Visible = false;
                OpenViewersGroupBox.Visible = true;
                Next1Button.Text = "Done!";
                this.state = WizardState.OPEN_PROJECTS;
            }
            else
            {
                InviteGroupbox.Visible = true;
                Email1Textbox.Focus();
                // The second address is enabled only above 2 licenses. With exactly 2, only one
                // colleague can be invited.
                email2Label.Enabled = UserAccountServer.Cache.Account.account_data.total_licenses > 2;
                Email2Textbox.Enabled = UserAccountServer.Cache.Account.account_data.total_licenses > 2;
                this.state = WizardState.INVITE_USERS;
            }

            Enabled = true;
            statusStripPlusControl1.SetStatus(null, null, false, false);
        }

        /// <summary>
        /// Handler for step 2: gathers the filled address boxes and sends them in one request,
        /// advancing only when no send was needed or the send succeeded.
        /// </summary>
        private void InviteUsers()
        {
            List<string> emails = new List<string>();
            // The text is taken exactly as typed, with no trimming or format check, so a box
            // holding only spaces still counts as an address.
            if (Email1Textbox.Text != string.Empty)
            {
                emails.Add(Email1Textbox.Text);
            }
            if (Email2Textbox.Text != string.Empty)
            {
                emails.Add(Email2Textbox.Text);
            }
            
            // With both boxes empty nothing is sent, and the wizard moves on to step 3.
            if (emails.Count > 0)
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.inviteUsersAttempt);
                // A failed invite leaves the wizard on step 2 with the addresses kept, so the user
                // can correct them and retry.
                if (!InviteUsers(emails.ToArray()))
                {
                    return;
                }
            }

            InviteGroupbox.Visible = false;
            OpenViewersGroupBox.Visible = true;
            Next1Button.Text = "Done!";
            this.state = WizardState.OPEN_PROJECTS;
        }

        /// <summary>
        /// Runs on the UI thread and waits for the server's reply, using a new LiveProjectServer
        /// for each call. The success box is shown only on the true path.
        /// </summary>
        private bool InviteUsers(string[] emails)
        {
            LiveProjectServer ws = new LiveProjectServer();
            LPSReturnStatus result = ws.InviteUsers(emails, null, null, null);

            // This counts as success only when no error was shown and the server reports SUCCESS.
            if (!result.ShowErrorMessage(false, false) && result.Success)
            {
                MessageBoxPlus.Show(this, "Invitations sent successfully", "Success",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Handler for step 3: opens each created resource through the dashboard's shared form
        /// instance, then closes the wizard.
        /// </summary>
        private void OpenViewers()
        {
            if (createdResources != null && createdResources.Count > 0)
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.openViewersAttempt);

                foreach (LPSResource resource in createdResources)
                {
                    DashboardOrganiserForm.Instance.OpenProjectFile(resource);
                }
            }

            // The form closes even when there is nothing to open, and closing runs the OnClosing
            // check.
            Close();
        }

        #region Overrides

        /// <summary>
        /// Step 1's box is already visible from the designer, with the other two hidden. This call
        /// restates the starting step, which matches state's initial value.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            AddProjectFilesGroupbox.Visible = true;
        }

        #endregion Overrides

        /// <summary>
        /// Runs the current step's handler. AddFiles, CreateResources and InviteUsers can return
        /// with the state unchanged, leaving the user on the same step.
        /// </summary>
        private void Next_Click(object sender, EventArgs e)
        {
            switch (this.state)
            {
                case WizardState.ADD_PROJECTS:
                    AddFiles();
                    break;
                case WizardState.INVITE_USERS:
                    this.InviteUsers();
                    break;
                case WizardState.OPEN_PROJECTS:
                    this.OpenViewers();
                    break;
            }
        }

        /// <summary>
        /// Steps back one visible step. ADD_PROJECTS has no case because Previous is disabled
        /// whenever step 1 is showing.
        /// </summary>
        private void previousButton_Click(object sender, EventArgs e)
        {
            switch (this.state)
            {
                case WizardState.INVITE_USERS:
                    {
                        InviteGroupbox.Visible = false;
                        AddProjectFilesGroupbox.Visible = true;
                        previousButton.Enabled = false;
                        // The file box keeps its text, so pressing Next again uploads the listed
                        // files again.
                        this.state = WizardState.ADD_PROJECTS;
                    }
                    break;
                case WizardState.OPEN_PROJECTS:
                    {
                        OpenViewersGroupBox.Visible = false;
                        // Undoes the "Done!" text set on entering step 3.
                        Next1Button.Text = "Next >>";

                        if (UserAccountServer.Cache == null ||
                            UserAccountServer.Cache.Account == null ||
                            UserAccountServer.Cache.Account.account_data.total_licenses < 2)
                        {
                            AddProjectFilesGroupbox.Visible = true;
                            previousButton.Enabled = false;
                            this.state = WizardState.ADD_PROJECTS;
                        }
                        else
                        {
                            InviteGroupbox.Visible = true;
                            // Email2Textbox keeps the enabled state DoneCreatingResources gave it.
                            Email1Textbox.Focus();
                            this.state = WizardState.INVITE_USERS;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The form is closed by the button's DialogResult of Cancel. This handler only records
        /// which step the user quit from.
        /// </summary>
        private void exitWizardButton_Click(object sender, EventArgs e)
        {
            switch (this.state)
            {
                case WizardState.ADD_PROJECTS:
                    Statistics.Increment(Statistics.STATISTICS_FIELDS.quitDuringAddProjectsStep);
                    break;
                case WizardState.INVITE_USERS:
                    Statistics.Increment(Statistics.STATISTICS_FIELDS.quitDuringInviteUsersStep);
                    break;
                case WizardState.OPEN_PROJECTS:
                    Statistics.Increment(Statistics.STATISTICS_FIELDS.quitDuringOpenViewersStep);
                    break;
            }
        }
        /// <summary>
        /// This override does not set e.Cancel, so its prompt can change a setting but cannot stop
        /// the close. Exit's Cancel result and OpenViewers' Close both come through here.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // With no data manager the cache stays null, and the prompt is skipped.
            ServerDataCache cache = null;
            if (UserAccountServer.CurrentDataManager != null)
                cache = UserAccountServer.CurrentDataManager.Cache;

            // The prompt appears only when the account still looks untouched: logged in, at the
            // root, at most one resource and exactly one user. It appears on every close path,
            // including Done.
            if (AccountLogin.LoggedIn && cache != null &&
               cache.IsRoot() &&
               cache.Resources.Count <= 1 &&
               cache.Users.Count == 1)
            {
                // For example, a cache holding 1 resource and 1 user shows this prompt, while 2
                // resources or a second user skip it.
                string message = "No projects or users were added to your account." + Environment.NewLine + Environment.NewLine +
                            "Do you wish to show this wizard the next time you start LiveProject?";
                string caption = "LiveProject";
                DialogResult dialogResult = MessageBoxPlus.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogResult == DialogResult.No)
                {
                    // Only No changes the setting. Yes leaves it as it was.
                    Properties.Settings.Default.DontShowGettingStartedWizard = true;
                }
            }
        }

        /// <summary>
        /// Passes the fixed key to LicenseController.Purchase; the wizard's state and visible step
        /// are unchanged.
        /// </summary>
        private void moreLicensesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseController.Purchase("morelicenses");
        }

        #region Disposers

        /// <summary>
        /// components, which holds the status strip, is disposed only when disposing is true; the
        /// base then releases the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Disposers

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: the three step boxes are stacked at (12,12) with size 514x150, and only
        /// Step 1 starts visible. Exit's DialogResult of Cancel closes the form when it is shown
        /// modally, after its Click handler runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.Browse1 = new System.Windows.Forms.Button();
            this.Project1Textbox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Next1Button = new System.Windows.Forms.Button();
            this.InviteGroupbox = new System.Windows.Forms.GroupBox();
            this.moreLicensesLinkLabel = new System.Windows.Forms.LinkLabel();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.Email2Textbox = new System.Windows.Forms.TextBox();
            this.email2Label = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.Email1Textbox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.OpenViewersGroupBox = new System.Windows.Forms.GroupBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.AddProjectFilesGroupbox = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.exitWizardButton = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.previousButton = new System.Windows.Forms.Button();
            this.statusStripPlusControl1 = new MileMex.StatusStripPlusControl(this.components);
            this.InviteGroupbox.SuspendLayout();
            this.OpenViewersGroupBox.SuspendLayout();
            this.AddProjectFilesGroupbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox5
            // 
            this.textBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox5.Location = new System.Drawing.Point(9, 109);
            this.textBox5.Multiline = true;
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(455, 22);
            this.textBox5.TabIndex = 2;
            this.textBox5.TabStop = false;
            this.textBox5.Text = "Note: You can also add more files later in the 'Explore Server' tab.";
            // 
            // Browse1
            // 
            this.Browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Browse1.Location = new System.Drawing.Point(433, 74);
            this.Browse1.Name = "Browse1";
            this.Browse1.Size = new System.Drawing.Size(75, 23);
            this.Browse1.TabIndex = 2;
            this.Browse1.Text = "Browse...";
            this.Browse1.UseVisualStyleBackColor = true;
            this.Browse1.Click += new System.EventHandler(this.Browse1_Click);
            // 
            // Project1Textbox
            // 
            this.Project1Textbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Project1Textbox.Location = new System.Drawing.Point(82, 76);
            this.Project1Textbox.Name = "Project1Textbox";
            this.Project1Textbox.Size = new System.Drawing.Size(345, 20);
            this.Project1Textbox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Project file(s):";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "mpp";
            this.openFileDialog1.Filter = "MS Project files (*.mpp;*.mpt;*.mpx;*.xml)|*.mpp;*.mpt;*.mpx;*.xml|All files|*.*";
            this.openFileDialog1.Multiselect = true;
            // 
            // Next1Button
            // 
            this.Next1Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Next1Button.Location = new System.Drawing.Point(451, 168);
            this.Next1Button.Name = "Next1Button";
            this.Next1Button.Size = new System.Drawing.Size(75, 23);
            this.Next1Button.TabIndex = 1;
            this.Next1Button.Text = "Next >>";
            this.Next1Button.UseVisualStyleBackColor = true;
            this.Next1Button.Click += new System.EventHandler(this.Next_Click);
            // 
            // InviteGroupbox
            // 
            this.InviteGroupbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.InviteGroupbox.Controls.Add(this.moreLicensesLinkLabel);
            this.InviteGroupbox.Controls.Add(this.textBox3);
            this.InviteGroupbox.Controls.Add(this.Email2Textbox);
            this.InviteGroupbox.Controls.Add(this.email2Label);
            this.InviteGroupbox.Controls.Add(this.textBox2);
            this.InviteGroupbox.Controls.Add(this.Email1Textbox);
            this.InviteGroupbox.Controls.Add(this.label3);
            this.InviteGroupbox.Location = new System.Drawing.Point(12, 12);
            this.InviteGroupbox.Name = "InviteGroupbox";
            this.InviteGroupbox.Size = new System.Drawing.Size(514, 150);
            this.InviteGroupbox.TabIndex = 2;
            this.InviteGroupbox.TabStop = false;
            this.InviteGroupbox.Text = "Step 2";
            this.InviteGroupbox.Visible = false;
            // 
            // moreLicensesLinkLabel
            // 
            this.moreLicensesLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moreLicensesLinkLabel.AutoSize = true;
            this.moreLicensesLinkLabel.Location = new System.Drawing.Point(346, 124);
            this.moreLicensesLinkLabel.Name = "moreLicensesLinkLabel";
            this.moreLicensesLinkLabel.Size = new System.Drawing.Size(159, 13);
            this.moreLicensesLinkLabel.TabIndex = 5;
            this.moreLicensesLinkLabel.TabStop = true;
            this.moreLicensesLinkLabel.Text = "Need more licenses? Click here.";
            this.moreLicensesLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.moreLicensesLinkLabel_LinkClicked);
            // 
            // textBox3
            // 
            this.textBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Location = new System.Drawing.Point(6, 19);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(499, 49);
            this.textBox3.TabIndex = 4;
            this.textBox3.TabStop = false;
            this.textBox3.Text = "Now please enter e-mail addresses of people you wish invite to your LiveProject account.\r\n\r\nThis will enable you to share files and collaborate on Project plans with them.";
            // 
            // Email2Textbox
            // 
            this.Email2Textbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Email2Textbox.Location = new System.Drawing.Point(99, 98);
            this.Email2Textbox.Name = "Email2Textbox";
            this.Email2Textbox.Size = new System.Drawing.Size(406, 20);
            this.Email2Textbox.TabIndex = 1;
            // 
            // email2Label
            // 
            this.email2Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.email2Label.AutoSize = true;
            this.email2Label.Location = new System.Drawing.Point(6, 101);
            this.email2Label.Name = "email2Label";
            this.email2Label.Size = new System.Drawing.Size(87, 13);
            this.email2Label.TabIndex = 3;
            this.email2Label.Text = "E-mail address 2:";
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(9, 124);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(312, 20);
            this.textBox2.TabIndex = 2;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "Note: You can also invite users later in the 'Manage Users' tab.";
            // 
            // Email1Textbox
            // 
            this.Email1Textbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Email1Textbox.Location = new System.Drawing.Point(99, 72);
            this.Email1Textbox.Name = "Email1Textbox";
            this.Email1Textbox.Size = new System.Drawing.Size(406, 20);
            this.Email1Textbox.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "E-mail address 1:";
            // 
            // OpenViewersGroupBox
            // 
            this.OpenViewersGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.OpenViewersGroupBox.Controls.Add(this.textBox4);
            this.OpenViewersGroupBox.Location = new System.Drawing.Point(12, 12);
            this.OpenViewersGroupBox.Name = "OpenViewersGroupBox";
            this.OpenViewersGroupBox.Size = new System.Drawing.Size(514, 150);
            this.OpenViewersGroupBox.TabIndex = 10;
            this.OpenViewersGroupBox.TabStop = false;
            this.OpenViewersGroupBox.Text = "Step 3";
            this.OpenViewersGroupBox.Visible = false;
            // 
            // textBox4
            // 
            this.textBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox4.Location = new System.Drawing.Point(9, 25);
            this.textBox4.Multiline = true;
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(499, 119);
            this.textBox4.TabIndex = 3;
            this.textBox4.TabStop = false;
            this.textBox4.Text = "As a final step, we will now open up viewers on the project files you uploaded.\r\n\r\nTo make suggestions to a project, double-click on a task and edit its values.";
            // 
            // AddProjectFilesGroupbox
            // 
            this.AddProjectFilesGroupbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.AddProjectFilesGroupbox.Controls.Add(this.label4);
            this.AddProjectFilesGroupbox.Controls.Add(this.textBox5);
            this.AddProjectFilesGroupbox.Controls.Add(this.Browse1);
            this.AddProjectFilesGroupbox.Controls.Add(this.Project1Textbox);
            this.AddProjectFilesGroupbox.Controls.Add(this.label1);
            this.AddProjectFilesGroupbox.Location = new System.Drawing.Point(12, 12);
            this.AddProjectFilesGroupbox.Name = "AddProjectFilesGroupbox";
            this.AddProjectFilesGroupbox.Size = new System.Drawing.Size(514, 150);
            this.AddProjectFilesGroupbox.TabIndex = 0;
            this.AddProjectFilesGroupbox.TabStop = false;
            this.AddProjectFilesGroupbox.Text = "Step 1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(450, 39);
            this.label4.TabIndex = 3;
            this.label4.Text = "Welcome to LiveProject!\r\n\r\nTo help you get started on collaboration, pick one or more project files to share with your team.";
            // 
            // exitWizardButton
            // 
            this.exitWizardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exitWizardButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.exitWizardButton.Location = new System.Drawing.Point(12, 168);
            this.exitWizardButton.Name = "exitWizardButton";
            this.exitWizardButton.Size = new System.Drawing.Size(75, 23);
            this.exitWizardButton.TabIndex = 5;
            this.exitWizardButton.Text = "Exit";
            this.exitWizardButton.UseVisualStyleBackColor = true;
            this.exitWizardButton.Click += new System.EventHandler(this.exitWizardButton_Click);
            // 
            // previousButton
            // 
            this.previousButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.previousButton.Enabled = false;
            this.previousButton.Location = new System.Drawing.Point(370, 168);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(75, 23);
            this.previousButton.TabIndex = 11;
            this.previousButton.Text = "<< Previous";
            this.previousButton.UseVisualStyleBackColor = true;
            this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // statusStripPlusControl1
            // 
            this.statusStripPlusControl1.Location = new System.Drawing.Point(0, 194);
            this.statusStripPlusControl1.Name = "statusStripPlusControl1";
            this.statusStripPlusControl1.Size = new System.Drawing.Size(538, 22);
            this.statusStripPlusControl1.TabIndex = 9;
            this.statusStripPlusControl1.Text = "statusStripPlusControl1";
            // 
            // WizardGettingStartedDialog
            // 
            this.ClientSize = new System.Drawing.Size(538, 216);
            this.Controls.Add(this.previousButton);
            this.Controls.Add(this.exitWizardButton);
            this.Controls.Add(this.statusStripPlusControl1);
            this.Controls.Add(this.Next1Button);
            this.Controls.Add(this.InviteGroupbox);
            this.Controls.Add(this.AddProjectFilesGroupbox);
            this.Controls.Add(this.OpenViewersGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WizardGettingStartedDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Getting Started Wizard - 3 Steps to Collaboration";
            this.InviteGroupbox.ResumeLayout(false);
            this.InviteGroupbox.PerformLayout();
            this.OpenViewersGroupBox.ResumeLayout(false);
            this.OpenViewersGroupBox.PerformLayout();
            this.AddProjectFilesGroupbox.ResumeLayout(false);
            this.AddProjectFilesGroupbox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// The cells of this column are DataGridViewTaskTypeCell from construction onward.
    /// </summary>
    public class DataGridViewTaskTypeColumn : DataGridViewColumnPlus
    {
        /// <summary>
        /// Gives the base a new DataGridViewTaskTypeCell as the starting template.
        /// </summary>
        public DataGridViewTaskTypeColumn() : base(new DataGridViewTaskTypeCell())
        {

        }

        /// <summary>
        /// The getter returns the base template as is; only the setter adds a type check.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewTaskTypeCell.
                if (value != null)
                {
                    // The test passes when the value's runtime type is DataGridViewTaskTypeCell or
                    // one of its base types. For example, a DataGridViewTaskTypeCell passes, while
                    // a cell of an unrelated type throws.
                    if (!value.GetType().IsAssignableFrom(typeof(DataGridViewTaskTypeCell)))
                    {
                        throw new InvalidCastException("Must be a DataGridViewTaskTypeCell");
                    }
                }
                // A null template is passed to the base without the type check.
                base.CellTemplate = value;
            }
        }
    }
}
