/*
 * Drives the main window and its dialogs as a user would, on a machine without a premium licence.
 * Private controls are reached by member name through Field, and private click handlers are fired
 * through Click by reflection, so renaming a form member breaks these tests. Message boxes and
 * modal dialogs are answered from a helper thread or a Windows Forms timer while the handler that
 * opened them runs. Each test starts from reset settings, and the saved values are reloaded
 * afterwards. The collection attribute keeps tests that share those settings from running at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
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
        /// <summary>
        /// Settings.Default is one shared instance, so every change a test makes here is seen by
        /// the forms it opens.
        /// </summary>
        Settings settings = Settings.Default;

        public MainWindowTests()
        {
            // Every test starts from default settings, so values saved by the program or left by
            // another test cannot change the outcome.
            settings.Reset();
        }

        public void Dispose()
        {
            // Reload rereads the stored values, dropping whatever the test changed in memory.
            settings.Reload();
        }


        static void Click(object owner, string handler)
        {
            // Looks the handler up among private instance methods and calls it with a null sender
            // and empty arguments, as if the control were pressed. A misspelled name makes
            // GetMethod return null, and the call then throws.
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs action, answering every program message box it opens.
        /// </summary>
        static void AnsweringMessageBoxes(Action action)
        {
            bool done = false;
            // Every 200 ms the helper thread closes any message box titled with the application
            // name until the action returns. Because done is set in finally, the thread ends and
            // Join returns even when the action throws.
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
                // After Show, the title is set from the licence state, which after a settings
                // reset is the free viewer.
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
                // Controls.Find with false searches only the dialog's direct children; the options
                // page is then taken from inside pagePanel.
                Control page = dialog.Controls.Find("pagePanel", false)[0].Controls.OfType<GettingStartedOptionsControl>().Single();
                Button apply = Field<Button>(dialog, "applyButton");

                // Changing a choice enables Apply. Applying writes it to the shared settings and
                // disables Apply until the next change.
                Field<RadioButton>(page, "exitRadioButton").Checked = true;
                Assert.True(apply.Enabled);
                Click(dialog, "applyButton_Click");

                // Exit and minimize on close exclude each other, so choosing exit turns minimize
                // off.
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
                // Only labels placed directly on the dialog are collected; the version and edition
                // texts are expected among them.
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
                // The facade's completion event is how the test learns that the service has
                // answered; the handler keeps the status for the wait below.
                Field<DataManagerServerDataFacade>(dialog, "serverDataFacade").ActivationCompletedEvent += delegate(LPSReturnStatus R, LPSSupport S) { answer = R; };
                Field<TextBox>(dialog, "keyTextBox").Text = "LP-PREMIUM-0001";
                // The click sends the request. WaitFor then waits for both the answer and the
                // re-enabled button, so the asserts run only after the dialog has finished
                // handling the refusal. Any message box it shows is closed meanwhile.
                AnsweringMessageBoxes(() => { Click(dialog, "registerButton_Click"); WaitFor(() => answer != null && Field<Button>(dialog, "registerButton").Enabled); });

                // A refused key leaves the dialog open, the registered flag off and the licence
                // free.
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
                // As with registration, the answer comes through an event on the dialog's facade.
                // Waiting for the re-enabled request button as well keeps the asserts from running
                // while the reply is still being handled.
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
            // The sign-up dialog opens from inside the menu handler, so the test plays the user
            // from a Windows Forms timer, whose ticks keep arriving while that dialog's message
            // loop runs.
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
            user.Tick += delegate
            {
                // Ticks before the dialog is visible do nothing.
                SignupForTrialDialog dialog = Application.OpenForms.OfType<SignupForTrialDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                TextBox[] boxes = Field<TextBox[]>(dialog, "boxes");
                // emptyRefused also marks the phase. It is null until the form has been filled,
                // and GetError returns a string even when there is no error, so the filling runs
                // on a single tick only.
                if (emptyRefused == null)
                {
                    // Everything but the answer, then the answer too.
                    Field<DataManagerServerDataFacade>(dialog, "serverDataFacade").IsEmailAvailableCompletedEvent += delegate(LPSReturnStatus R) { answer = R; };
                    // The boxes follow this order; the fifth, the answer, is left empty at first,
                    // so the first click must put an error on it.
                    string[] typed = { "Office Movers", "new@example.com", "secret", "First pet?", "Rex" };
                    for (int i = 0; i < 4; i++)
                        boxes[i].Text = typed[i];
                    Click(dialog, "signupButton_Click");
                    emptyRefused = Field<ErrorProvider>(dialog, "errorProvider").GetError(boxes[4]);
                    boxes[4].Text = typed[4];
                    // With all five fields filled, the second click goes on to the email check,
                    // whose reply arrives through IsEmailAvailableCompletedEvent.
                    Click(dialog, "signupButton_Click");
                }
                else if (answer != null && Field<Button>(dialog, "signupButton").Enabled)
                {
                    // The timer is stopped before the dialog closes, so no later tick finds or
                    // handles it again; closing lets the menu handler return.
                    user.Stop();
                    dialog.Close();
                }
            };
            using (DashboardOrganiserForm form = new DashboardOrganiserForm())
            {
                user.Start();
                // The menu handler shows the sign-up dialog; the timer above fills and closes it,
                // while the helper thread closes any message boxes raised meanwhile.
                AnsweringMessageBoxes(() => Click(form, "trialHelpToolStripMenuItem_Click"));
            }
            user.Dispose();

            // This is the exact text the error provider shows for an empty required field.
            Assert.Equal("Please fill in this field.", emptyRefused);
            Assert.False(answer.Success);
            Assert.False(AccountLogin.LoggedIn);
        }

        [Fact]
        public void UsedTrialIsNotAskedForAgain()
        {
            // The service would be asked only after this check; a granted trial never comes twice.
            settings.PremiumViewerTrialUsed = true;
            // The expiry is three days in the past. It must still be unchanged after the click,
            // which shows that no new trial was granted.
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
            // A Guid in the name keeps repeated runs from sharing files in the temp folder.
            string plan = Path.Combine(Path.GetTempPath(), "secure-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(plan, "<Project/>");
            // The wizard writes its output next to the plan, named as the plan path with .lpsec
            // appended.
            string secure = plan + ".lpsec";
            try
            {
                using (SecureFileWizard wizard = new SecureFileWizard(null, plan))
                {
                    wizard.ShowOpenViewer = false;
                    // Each password goes into both its box and its confirmation box through one
                    // chained assignment, so the two always match.
                    Field<TextBox>(wizard, "adminPasswordTextBox").Text = Field<TextBox>(wizard, "adminConfirmTextBox").Text = "boss";
                    Field<TextBox>(wizard, "viewerPasswordTextBox").Text = Field<TextBox>(wizard, "viewerConfirmTextBox").Text = "team";
                    Click(wizard, "finishButton_Click");
                    Assert.Equal(DialogResult.OK, wizard.DialogResult);
                }

                // The written file is read back through the library, without the wizard, so the
                // checks test what is on disk.
                ObraRo.SecureProjectFile file = (ObraRo.SecureProjectFile)ObraRo.SecureFile.GetSecureFile(secure, true);
                Assert.Null(file.GetFileData("guess"));
                Assert.Equal("<Project/>", System.Text.Encoding.UTF8.GetString(file.GetFileData("team")));
                // The viewer password opens the data but is not accepted as the admin password.
                Assert.True(file.ValidateAdminPassword("boss"));
                Assert.False(file.ValidateAdminPassword("team"));
                // Viewers see the default task columns.
                Assert.NotEmpty(file.GetVisibleTaskColumns());
                // Except keeps only columns outside the default project set, so an empty result
                // means every visible column comes from that set.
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
                    // Setting ExtraFilename updates the attachment label at once, showing only the
                    // file name without its folder.
                    Assert.Equal("Attached: " + Path.GetFileName(plan), Field<Label>(dialog, "attachmentLabel").Text);
                    TextBox email = Field<TextBox>(dialog, "emailTextBox");
                    // An invalid reply address makes send stop with an error on the email box and
                    // leaves the dialog open.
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

        /// <summary>
        /// A self-signed certificate for localhost (RSA, PKCS#12 without a password) for the test's mail server.
        /// </summary>
        const string TestCertificate = @"
            MIIF1wIBAzCCBY0GCSqGSIb3DQEHAaCCBX4EggV6MIIFdjCCAnUGCSqGSIb3DQEHAaCCAmYEggJiMIICXjCCAloGCyqGSIb3DQEM
            CgEDoIICIjCCAh4GCiqGSIb3DQEJFgGgggIOBIICCjCCAgYwggFvoAMCAQICFGm1WLt+kBqF/T9audmvGUuleNUrMA0GCSqGSIb3
            DQEBCwUAMBQxEjAQBgNVBAMMCWxvY2FsaG9zdDAgFw0yNjEyMTQxMDA0MDJaGA8yMTI2MTEyMDEwMDQwMlowFDESMBAGA1UEAwwJ
            bG9jYWxob3N0MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDAtnuGQHzk88HdfRzx81b6pG76xfw0hYTykDGDccn5ssbcssaU
            xMhP9bm3ifTl3wl6nnv5E1z9etXQTsKV33mbT4xTe6jHkmYEfi+dadK53+lDg0A6PPZKU86pGfUqjtSosO/1NTIYBlZ1m2JURgNw
            l7YuoKfKBSNNhk4cfBxhxQIDAQABo1MwUTAdBgNVHQ4EFgQUTUlFnj2iU1yr/0FLPzXtZkIYhvYwHwYDVR0jBBgwFoAUTUlFnj2i
            U1yr/0FLPzXtZkIYhvYwDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAAOBgQCVx6EpCO4qOsTmGEcfaxXDeIcQhYZq1AeN
            j5sGj0kG9gaPul6chla1Uv+tdg7zJRLvv5UOUVFjdU9wus5V6cQq6ZQ9WP2ijbMwPOh5TiqQYZFHfx3NXMuQ/ACLJrr1298ib2Tb
            XWi7Ve+2HQWBuW0zhU7HobiDzVmdwn9WHHYm+jElMCMGCSqGSIb3DQEJFTEWBBQWeLQxrbTPH+BBy+62kQovLjrKRTCCAvkGCSqG
            SIb3DQEHAaCCAuoEggLmMIIC4jCCAt4GCyqGSIb3DQEMCgECoIICpjCCAqIwHAYKKoZIhvcNAQwBAzAOBAgc4XbBKMFBNwICCAAE
            ggKA64qyhMWxmjIv5GTm+2aFRFdLhCz9aD+vMHR/+s3OWzcCDHmfx6khJZqehknoAhW0/tMxVloForCNk0aoxofDLZGZxZlQBbIj
            WbgaPoXXJHKudQcR8hSIZcCPlZlHTtqS3PIFpMZ369XhPFgeIuPhi7uE3CfXPFoqjziFOTVKwtSaDreBaA/9pBE2XOox2ylYOp6M
            WkVzeTEO3JXS8CtcFKK0uOIk/YJyUeichbQ3fvkl1wJKivk9f3+DZhLilvthtYxPlAr38OSewzJuiNOQO8afPA+oZ2a7+xjYGnv+
            uyilZn+lCboIEzytZd5RwzQtMDtycm2hxBr4CRgSemHUQle+DnyW+t4BbAK9WquppQRt2ZVUI+yQud7DYtgxVx9ocTEQf8EYoSjr
            8h+LJG0BfD8Ws4RRZtI1hsEvYwlmxeLKQY6rVHfjcLPJ47E5O9Gd8OAJaj5P95fOP5H+ZBUxU90SsmEpLJ9Qj1PcmX/TxtOCrAny
            M9hqNJ75TcsPGg+J+8++6CtYBVecqm+ndwkVMflIcisYnIdDWhZpHtfWTnf36B2FItNJ2F7ERZtXrNND2gfBtS3KlsrWKNfimMFT
            7hcGDEGPwZAR1fApVUN/BeVelPyq/ZxXxh4Us+vBJiwzYqPVDKPg3nweLNzyQCfP8uRIdIqqOKNPOn651a32UJpDHIoRKVnT8S+k
            +YeLPo/27WtbBF0H5GkdBU6pdsq5zszubsK8qWWs58o+D6CRMyIduqZTH9P3Oj1K188N39DwhgWX5WdN0j39deNKyG+I4dYmZfHl
            tB5x6ezFG4PyC92aO/psFo3GWZPGelQO7vWbetEc5c8MTpmFD4+mg1FILzElMCMGCSqGSIb3DQEJFTEWBBQWeLQxrbTPH+BBy+62
            kQovLjrKRTBBMDEwDQYJYIZIAWUDBAIBBQAEIP/xBKXqWS5PPn8SQsVQKPR5IrAoi8GF8hvIXk7leyVOBAgPeKS+Zg+WrgICCAA=";

        /// <summary>
        /// One session of the test's mail server: STARTTLS over TLS 1.0 (all Mono's SmtpClient speaks), no
        /// login; keeps the message's text.
        /// </summary>
        static void ReceiveMail(TcpClient client, X509Certificate2 certificate, List<string> mails)
        {
            // Disposing the client closes the socket whether the session ends normally or throws.
            using (client)
            {
                Stream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream);
                // say writes one reply line ending in CRLF. Because the lambda captures the stream
                // variable, its replies go over TLS once STARTTLS has replaced it.
                Action<string> say = s => { byte[] b = Encoding.ASCII.GetBytes(s + "\r\n"); stream.Write(b, 0, b.Length); };
                say("220 test");
                for (string line; (line = reader.ReadLine()) != "QUIT"; )
                {
                    // The multiline EHLO reply offers STARTTLS as its only extension.
                    if (line.StartsWith("EHLO"))
                        say("250-test\r\n250 STARTTLS");
                    else if (line == "STARTTLS")
                    {
                        say("220 go");
                        SslStream ssl = new SslStream(stream);
                        // No client certificate is requested, revocation is not checked, and
                        // SslProtocols.Tls allows only TLS 1.0.
                        ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls, false);
                        stream = ssl;
                        // A new reader is needed because the old one reads the unencrypted socket
                        // stream.
                        reader = new StreamReader(ssl);
                    }
                    else if (line == "DATA")
                    {
                        say("354 go");
                        StringBuilder mail = new StringBuilder();
                        // The message is read up to the line holding a single dot, which ends SMTP
                        // DATA.
                        for (string l; (l = reader.ReadLine()) != "."; )
                            mail.AppendLine(l);
                        // Sessions run on the server thread, so additions to the shared list are
                        // locked.
                        lock (mails) mails.Add(mail.ToString());
                        say("250 kept");
                    }
                    else
                        say("250 ok");
                }
                // Sent after the client's QUIT ends the loop, just before the connection is
                // disposed.
                say("221 bye");
            }
        }

        [Fact]
        public void APlanSentForAnalysisTwiceArrivesWithThePlanAttachedBothTimes()
        {
            string folder = Path.Combine(Path.GetTempPath(), "analysis-" + Guid.NewGuid());
            // The plan is named kitchen.xml because the mails are matched on that file name.
            string plan = Path.Combine(folder, "kitchen.xml");
            Directory.CreateDirectory(folder);
            File.WriteAllText(plan, @"<?xml version=""1.0""?><Project xmlns=""http://schemas.microsoft.com/project""><Title>Kitchen</Title><Tasks>
<Task><UID>1</UID><ID>1</ID><Name>Tiles</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish><Duration>PT16H0M0S</Duration></Task></Tasks></Project>");
            // The expected attachment is the plan's bytes in base64, which is how the mail carries
            // it once line breaks are removed.
            string attached = Convert.ToBase64String(File.ReadAllBytes(plan));

            // The mail server, reached through the program's settings; this process accepts its certificate.
            X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String(TestCertificate));
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint for
            // the settings.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            List<string> mails = new List<string>();
            // One background thread serves sessions one at a time. When the listener stops,
            // AcceptTcpClient throws and the catch ends the thread, and as a background thread it
            // never keeps the process alive.
            new Thread(() => { try { while (true) ReceiveMail(listener.AcceptTcpClient(), certificate, mails); } catch (Exception) { } }) { IsBackground = true }.Start();
            // The SMTP host and port are set by name on the shared settings; the Reload in Dispose
            // drops them after the test.
            settings["SmtpHost"] = "127.0.0.1";
            settings["SmtpPort"] = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The accept-all callback lets the mail client trust the test certificate. It affects
            // the whole process, so it is cleared in finally.
            ServicePointManager.ServerCertificateValidationCallback = delegate { return true; };

            // The user: No to cleaning the plan, the message dialog filled in and sent, OK to the boxes after.
            HashSet<Form> answered = new HashSet<Form>();
            System.Windows.Forms.Timer answers = new System.Windows.Forms.Timer { Interval = 200 };
            answers.Tick += delegate
            {
                // ToList takes a snapshot before the loop, because OpenForms changes as dialogs
                // open and close.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && answered.Add(f)).ToList())
                    dialog.BeginInvoke((MethodInvoker)delegate
                    {
                        if (dialog is FeedbackDialog)
                        {
                            Field<TextBox>(dialog, "emailTextBox").Text = "ann@example.org";
                            Field<TextBox>(dialog, "messageTextBox").Text = "Please look at my plan.";
                            Click(dialog, "sendButton_Click");
                        }
                        else if (dialog.GetType().Name.Contains("MessageBox"))
                            dialog.DialogResult = dialog.Text == "Clean Project file?" ? DialogResult.No : DialogResult.OK;
                    });
            };
            // With no recent projects, the plan opened below is the only monitor, which Single
            // relies on.
            settings.RecentlyOpenedProjects = new System.Collections.ArrayList();
            DashboardController controller = new DashboardController();
            using (DashboardOrganiserForm form = new DashboardOrganiserForm())
            {
                try
                {
                    form.RegisterController(controller);
                    form.Show();
                    form.OpenProjectFiles(new List<string> { plan });
                    // Single throws unless exactly one monitor exists; the wait ends once that
                    // monitor has loaded the plan.
                    WaitFor(() => DashboardController.GetMonitorList().Single().IsMonitorReady);
                    // The answering timer starts only once the plan is loaded, just before the
                    // sends whose dialogs it answers.
                    answers.Start();
                    form.SendProjectForAnalysis();
                    // The second send goes through the same dialogs again and must attach the plan
                    // again.
                    form.SendProjectForAnalysis();
                }
                finally
                {
                    answers.Dispose();
                    // The monitors are closed before the plan's folder is deleted.
                    controller.CloseMonitors(true, true);
                    listener.Stop();
                    ServicePointManager.ServerCertificateValidationCallback = null;
                    Directory.Delete(folder, true);
                }
            }

            Assert.Equal(2, mails.Count);
            // Removing line breaks joins the wrapped base64 lines, so the whole attachment can be
            // matched right after its file name header.
            Assert.All(mails, mail => Assert.Contains("filename=kitchen.xml" + attached, mail.Replace(Environment.NewLine, "")));
        }

        [Fact]
        public void ColorsResetToTheirDefaultsAndCancelDropsTheChange()
        {
            // Confirms that no premium licence is present; the colours dialog is therefore opened
            // directly below rather than through the gated menu item.
            Assert.False(FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE, false));

            // Behind the gate: the dialog the Customize colors item opens.
            DashboardController before = DashboardController.Instance;
            // A fresh controller is installed for the dialog, and the previous one is put back in
            // finally.
            DashboardController.Instance = new DashboardController();
            CustomColorRule mine = new CustomColorRule { Name = "Late work" };
            try
            {
                settings.TaskOnTimeColor = System.Drawing.Color.Red;
                ProjectOrganizer.CustomColorRules.Add(mine);
                // A copy of the rules, taken before the dialog opens, to compare with after
                // Cancel.
                List<CustomColorRule> live = new List<CustomColorRule>(ProjectOrganizer.CustomColorRules);
                using (CustomizeLPColorsDialog dialog = new CustomizeLPColorsDialog())
                {
                    // Reset writes the default colours into the shared settings at once, before
                    // any OK or Apply.
                    Click(dialog, "resetButton_Click");
                    Assert.Equal(settings.TaskOnTimeColorDefault, settings.TaskOnTimeColor);
                    settings.TaskLateColor = System.Drawing.Color.Blue;
                    Click(dialog, "cancelButton_Click");
                }
                // The dialog saved the red colour on opening, which Cancel returns to.
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), settings.TaskOnTimeColor.ToArgb());
                // The constructor reset the settings, so TaskLateColor held its default when the
                // dialog opened, and Cancel brings that default back rather than blue.
                Assert.Equal(settings.TaskLateColorDefault, settings.TaskLateColor);
                // The colour rules the viewers use stay as they were.
                Assert.Equal(live, ProjectOrganizer.CustomColorRules);
            }
            finally
            {
                ProjectOrganizer.CustomColorRules.Remove(mine);
                DashboardController.Instance = before;
                // The test changed colour settings directly, so they go back to their defaults
                // even if an assert failed.
                settings.Reset();
            }
        }

        [Fact]
        public void SaveAsIsPremiumAndWritesProjectXml()
        {
            // Confirms that no premium licence is present, so DataManagerMPXJ.SaveAs is called
            // directly, below the gate.
            Assert.False(FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE, false));

            // Behind the gate: what SaveAs runs once the user picked the file names.
            string mpx = Path.Combine(Path.GetTempPath(), "saveas-" + Guid.NewGuid() + ".mpx");
            string xml = Path.ChangeExtension(mpx, ".xml");
            // A small MPX text file with one task named Design, which SaveAs must carry over into
            // project XML.
            File.WriteAllText(mpx, "MPX,Microsoft Project for Windows,4.0,ANSI\r\n"
                + "30,Save As test\r\n"
                + "60,ID,Unique ID,Name,Outline Level,Duration,Start\r\n"
                + "70,1,10,Design,1,2d,04/03/2024 08:00\r\n");
            try
            {
                // SaveAs is expected to return true and to write the XML file at the second path.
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
