using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DashBoard;
using DashBoard.Properties;
using MelnoTia.LiveProject.Localization;
using MelnoTia.LiveProject.UI;
using Xunit;
using static Tests.TestSupport;

namespace Tests.MainWindow
{
    [Collection("DashBoard settings")]
    public class MainWindowTests : IDisposable
    {
        Settings settings = Settings.Default;

        public MainWindowTests()
        {
            settings.Reset();
        }

        public void Dispose()
        {
            settings.Reload();
        }


        static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs action, answering every program message box it opens.
        /// </summary>
        static void AnsweringMessageBoxes(Action action)
        {
            bool done = false;
            Thread closer = new Thread(() => { while (!done) { MessageBoxPlus.CloseMessageBox(strings.ApplicationName); Thread.Sleep(200); } });
            closer.Start();
            try { action(); }
            finally { done = true; closer.Join(); }
        }

        [Fact]
        public void MainWindowStartsAsTheFreeViewer()
        {
            using (DashboardOrganiserForm form = new DashboardOrganiserForm())
            {
                form.Show();
                form.UpdateFormText();

                Assert.Equal("LiveProject Free Viewer", form.Text);
                Assert.True(Field<ToolStripButton>(form, "upgradeNowToolStripButton").Visible);
                TabControl tabs = Field<TabControl>(form, "tabControl");
                Assert.Same(Field<TabPage>(form, "projectMonitorsTabPage"), tabs.SelectedTab);
                Assert.Contains(Field<TabPage>(form, "HelpTabPage"), tabs.TabPages.Cast<TabPage>());
                // Without a premium licence the portfolio is not restored and collaboration cannot be switched on.
                Assert.False(Field<ToolStripMenuItem>(form, "showCollaborationToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void OptionsDialogAppliesAChangedPage()
        {
            using (SetupDialog dialog = new SetupDialog())
            {
                Control page = dialog.Controls.Find("pagePanel", false)[0].Controls.OfType<GettingStartedOptionsControl>().Single();
                Button apply = Field<Button>(dialog, "applyButton");

                Field<RadioButton>(page, "exitRadioButton").Checked = true;
                Assert.True(apply.Enabled);
                Click(dialog, "applyButton_Click");

                Assert.True(settings.ExitLiveProjectOnClose);
                Assert.False(settings.MinimizeLiveProjectOnClose);
                Assert.False(apply.Enabled);
            }
        }

        [Fact]
        public void AboutTellsVersionAndLicence()
        {
            using (AboutLiveProjectDialog about = new AboutLiveProjectDialog())
            {
                string[] texts = about.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                Assert.Contains("Version " + CommonFunctions.AssemblyVersion, texts);
                Assert.Contains("LiveProject Free Viewer", texts);
            }
        }

        [Fact]
        public void RegistrationRefusedByTheServiceChangesNothing()
        {
            using (RegisterLiveProjectDialog dialog = new RegisterLiveProjectDialog())
            {
                dialog.Show();
                LPSReturnStatus answer = null;
                Field<DataManagerServerDataFacade>(dialog, "serverDataFacade").ActivationCompletedEvent += delegate(LPSReturnStatus R, LPSSupport S) { answer = R; };
                Field<TextBox>(dialog, "keyTextBox").Text = "LP-PREMIUM-0001";
                AnsweringMessageBoxes(() => { Click(dialog, "registerButton_Click"); WaitFor(() => answer != null && Field<Button>(dialog, "registerButton").Enabled); });

                Assert.False(answer.Success);
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                Assert.False(settings.Registered);
                Assert.False(LicenseController.IsPremium());
            }
        }

        [Fact]
        public void TrialRefusedByTheServiceStaysTheFreeViewer()
        {
            using (RequestTrialLicenseDialog dialog = new RequestTrialLicenseDialog())
            {
                dialog.Source = "test";
                dialog.Show();
                LPSReturnStatus answer = null;
                Field<DataManagerServerDataFacade>(dialog, "serverDataFacade").GetSupportCompletedEvent += delegate(LPSReturnStatus R, LPSSupport S) { answer = R; };
                AnsweringMessageBoxes(() => { Click(dialog, "requestButton_Click"); WaitFor(() => answer != null && Field<Button>(dialog, "requestButton").Enabled); });

                Assert.False(answer.Success);
                Assert.False(settings.PremiumViewerTrialEnabled);
                Assert.False(LicenseController.IsPremiumViewerTrial());
            }
        }

        [Fact]
        public void CollaborationTrialSignUpNeedsEveryFieldAndIsRefusedByTheService()
        {
            string emptyRefused = null;
            LPSReturnStatus answer = null;
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
            user.Tick += delegate
            {
                SignupForTrialDialog dialog = Application.OpenForms.OfType<SignupForTrialDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                TextBox[] boxes = Field<TextBox[]>(dialog, "boxes");
                if (emptyRefused == null)
                {
                    // Everything but the answer, then the answer too.
                    Field<DataManagerServerDataFacade>(dialog, "serverDataFacade").IsEmailAvailableCompletedEvent += delegate(LPSReturnStatus R) { answer = R; };
                    string[] typed = { "Office Movers", "new@example.com", "secret", "First pet?", "Rex" };
                    for (int i = 0; i < 4; i++)
                        boxes[i].Text = typed[i];
                    Click(dialog, "signupButton_Click");
                    emptyRefused = Field<ErrorProvider>(dialog, "errorProvider").GetError(boxes[4]);
                    boxes[4].Text = typed[4];
                    Click(dialog, "signupButton_Click");
                }
                else if (answer != null && Field<Button>(dialog, "signupButton").Enabled)
                {
                    user.Stop();
                    dialog.Close();
                }
            };
            using (DashboardOrganiserForm form = new DashboardOrganiserForm())
            {
                user.Start();
                AnsweringMessageBoxes(() => Click(form, "trialHelpToolStripMenuItem_Click"));
            }
            user.Dispose();

            Assert.Equal("Please fill in this field.", emptyRefused);
            Assert.False(answer.Success);
            Assert.False(AccountLogin.LoggedIn);
        }

        [Fact]
        public void UsedTrialIsNotAskedForAgain()
        {
            // The service would be asked only after this check; a granted trial never comes twice.
            settings.PremiumViewerTrialUsed = true;
            settings.PremiumViewerTrialExpirationDate = DateTime.Today.AddDays(-3);
            using (RequestTrialLicenseDialog dialog = new RequestTrialLicenseDialog())
            {
                AnsweringMessageBoxes(() => Click(dialog, "requestButton_Click"));
            }
            Assert.Equal(DateTime.Today.AddDays(-3), settings.PremiumViewerTrialExpirationDate);
            Assert.False(settings.PremiumViewerTrialEnabled);
        }

        [Fact]
        public void SecureFileWizardWritesAFileOnlyItsPasswordsOpen()
        {
            string plan = Path.Combine(Path.GetTempPath(), "secure-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(plan, "<Project/>");
            string secure = plan + ".lpsec";
            try
            {
                using (SecureFileWizard wizard = new SecureFileWizard(null, plan))
                {
                    wizard.ShowOpenViewer = false;
                    Field<TextBox>(wizard, "adminPasswordTextBox").Text = Field<TextBox>(wizard, "adminConfirmTextBox").Text = "boss";
                    Field<TextBox>(wizard, "viewerPasswordTextBox").Text = Field<TextBox>(wizard, "viewerConfirmTextBox").Text = "team";
                    Click(wizard, "finishButton_Click");
                    Assert.Equal(DialogResult.OK, wizard.DialogResult);
                }

                ObraRo.SecureProjectFile file = (ObraRo.SecureProjectFile)ObraRo.SecureFile.GetSecureFile(secure, true);
                Assert.Null(file.GetFileData("guess"));
                Assert.Equal("<Project/>", System.Text.Encoding.UTF8.GetString(file.GetFileData("team")));
                Assert.True(file.ValidateAdminPassword("boss"));
                Assert.False(file.ValidateAdminPassword("team"));
                // Viewers see the default task columns.
                Assert.NotEmpty(file.GetVisibleTaskColumns());
                Assert.Empty(file.GetVisibleTaskColumns().Except(DGVColumnsHelper.GetColumns(DGVColumnsHelper.DefaultColumnSets.DEFAULT_PROJECT_COLUMNS)));
            }
            finally
            {
                File.Delete(plan);
                File.Delete(secure);
            }
        }

        [Fact]
        public void PlanSentForAnalysisIsAttachedAndNeedsAReplyAddress()
        {
            string plan = Path.Combine(Path.GetTempPath(), "analysis-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(plan, "<Project/>");
            try
            {
                using (FeedbackDialog dialog = new FeedbackDialog())
                {
                    dialog.ExtraFilename = plan;
                    Assert.Equal("Attached: " + Path.GetFileName(plan), Field<Label>(dialog, "attachmentLabel").Text);
                    TextBox email = Field<TextBox>(dialog, "emailTextBox");
                    email.Text = "not an address";
                    Field<TextBox>(dialog, "messageTextBox").Text = "Please look at this plan.";
                    Click(dialog, "sendButton_Click");

                    Assert.NotEmpty(Field<ErrorProvider>(dialog, "errorProvider").GetError(email));
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                }
            }
            finally
            {
                File.Delete(plan);
            }
        }

        [Fact]
        public void ColorsResetToTheirDefaultsAndCancelDropsTheChange()
        {
            Assert.False(FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE, false));

            // Behind the gate: the dialog the Customize colors item opens.
            DashboardController before = DashboardController.Instance;
            DashboardController.Instance = new DashboardController();
            try
            {
                settings.TaskOnTimeColor = System.Drawing.Color.Red;
                using (CustomizeLPColorsDialog dialog = new CustomizeLPColorsDialog())
                {
                    Click(dialog, "resetButton_Click");
                    Assert.Equal(settings.TaskOnTimeColorDefault, settings.TaskOnTimeColor);
                    settings.TaskLateColor = System.Drawing.Color.Blue;
                    Click(dialog, "cancelButton_Click");
                }
                // The dialog saved the red colour on opening, which Cancel returns to.
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), settings.TaskOnTimeColor.ToArgb());
                Assert.Equal(settings.TaskLateColorDefault, settings.TaskLateColor);
            }
            finally
            {
                DashboardController.Instance = before;
                settings.Reset();
            }
        }

        [Fact]
        public void SaveAsIsPremiumAndWritesProjectXml()
        {
            Assert.False(FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE, false));

            // Behind the gate: what SaveAs runs once the user picked the file names.
            string mpx = Path.Combine(Path.GetTempPath(), "saveas-" + Guid.NewGuid() + ".mpx");
            string xml = Path.ChangeExtension(mpx, ".xml");
            File.WriteAllText(mpx, "MPX,Microsoft Project for Windows,4.0,ANSI\r\n"
                + "30,Save As test\r\n"
                + "60,ID,Unique ID,Name,Outline Level,Duration,Start\r\n"
                + "70,1,10,Design,1,2d,04/03/2024 08:00\r\n");
            try
            {
                Assert.True(DataManagerMPXJ.SaveAs(mpx, xml));
                string written = File.ReadAllText(xml);
                Assert.Contains("<Project", written);
                Assert.Contains("<Name>Design</Name>", written);
            }
            finally
            {
                File.Delete(mpx);
                File.Delete(xml);
            }
        }
    }
}
