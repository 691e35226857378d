using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using BasicListManagementLibrary;
using ExceptionHandler;
using FileTransferLibrary;
using ObraRo;
using Logging = ObraRo.Logging;
using MelnoTia.LiveProject.Localization;
using MelnoTia.LiveProject.UI;
using MelnoTia.Windows.PInvokes;
using Microsoft.Win32;
using MileMex;
using DownloaderLibrary;
using SharePointLibrary;
using Microsoft.Web.Services3;
using ExplorerControlLibrary;

namespace DashBoard
{
    internal static class Program
    {
        /// <summary>
        /// Set once in Main and passed to the controller, so the splash screen and Initialize agree
        /// on whether startup UI is limited.
        /// </summary>
        static bool limitStartupUI = false;

        internal static LiveProjectServer Server
        {
            get
            {
                return _currentService;
            }
        }

        /// <summary>
        /// Created when the Program type is initialized, before Main runs.
        /// </summary>
        private static LiveProjectServer _currentService = new LiveProjectServer();

        private static DashboardController controller;
        [STAThread]
        static void Main()
        {
            Logging.Log("Starting LiveProject");

            if (VisualStyleInformation.IsSupportedByOS && VisualStyleInformation.IsEnabledByUser)
            {
                Application.EnableVisualStyles();
            }

            // check for other instances.
            int procCount = 0;
            Logging.Log("Checking for existing instance");
            try
            {
                // Fills procCount with the number of processes running this program (named after
                // its executable, which is not the product name).
                ObraRo.ProcessServices.IsProcessRunning(System.Diagnostics.Process.GetCurrentProcess().ProcessName, ref procCount);
                string[] args = CommonFunctions.GetCommandLineArgs(false).ToArray();
                // Startup stops only if instance registration fails and more than one process is
                // running. A failed registration with a single process carries on.
                if (!SingletonAppServices.RegisterInstance(true, args) && procCount > 1)
                {
                    Logging.Log("Another instance active");
                    // With command-line arguments no message box is shown. The exit is only
                    // logged.
                    if (CommonFunctions.GetCommandLineArgs(true).Count < 1)
                    {
                        MessageBoxes.InformationApplicationAlreadyActive();
                    }
                    else
                    {
                        Logging.Log("Command line args passed in.");
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any error in the instance check is treated as another copy running, so startup
                // always stops here.
                Logging.Log(ex);
                // failure. another instance running indeed.
                MessageBoxes.InformationApplicationAlreadyActive();
                return;
            }

            // make sure user.config is valid xml
            if (!UserConfigOK())
            {
                // False means a backup was copied over the broken user.config. Restarting makes
                // settings load from the restored file instead of the values already in memory.
                Application.Restart();
                return;
            }

            // Reload before reading CallUpgrade, so the flag comes from the stored user settings.
            Properties.Settings.Default.Reload();

            // check for and upgrade
            if (Properties.Settings.Default.CallUpgrade)
            {
                Logging.Log("Upgrading settings");
                // Upgrade brings in values saved by an earlier version. The flag is then cleared
                // so this run does not upgrade again.
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.CallUpgrade = false;
            }

            Logging.Log(ApplicationPaths.UserAppDataPath);
            Logging.Log(ApplicationPaths.LocalUserAppDataPath);
            Logging.Log(ApplicationPaths.CommonAppDataPath);

            // Each library gets the shared icon and its own log file in the user app data folder.
            // This happens before the forced loads and the controller use these libraries.
            BasicListManagementLibrary.ConfigurationSettings.Icon = DashBoard.Properties.Resources.favicon;
            SharePointLibrary.SPLogging.LogFileName = Application.UserAppDataPath + @"\SPLog.log";
            SharePointLibrary.ConfigurationSettings.Icon = DashBoard.Properties.Resources.favicon;
            MileMex.KCLLogging.LogFileName = Application.UserAppDataPath + @"\KCLLog.log";
            MileMex.ConfigurationSettings.Icon = DashBoard.Properties.Resources.favicon;
            DownloaderLibrary.DLLogging.LogFileName = Application.UserAppDataPath + @"\DLLog.log";
            DownloaderLibrary.ConfigurationSettings.Icon = DashBoard.Properties.Resources.favicon;
            DownloaderLibrary.ConfigurationSettings.AcceptedCertificates = Properties.Settings.Default.AcceptedCertificates;
            DownloaderLibrary.ConfigurationSettings.Proxy = LiveProjectProxy.Proxy;
            ExplorerControlLibrary.Logging.LogFileName = Application.UserAppDataPath + @"\Explorer.log";
            ExplorerControlLibrary.ConfigurationSettings.Icon = DashBoard.Properties.Resources.favicon;
            FileTransferLibrary.Logging.LogFileName = Application.UserAppDataPath + @"\FileTransferLibrary.log";
            FileTransferLibrary.ConfigurationSettings.Icon = DashBoard.Properties.Resources.favicon;
            // Make sure the file transfer status form properities are loaded from the app settings.
            FileTransferLibrary.ConfigurationSettings.Instance.FileTransferStatusFormSize = Properties.Settings.Default.FileTransferStatusFormSize;
            FileTransferLibrary.ConfigurationSettings.Instance.FileTransferStatusFormLocation = Properties.Settings.Default.FileTransferStatusFormLocation;
            FileTransferLibrary.ConfigurationSettings.Instance.FileTransferStatusFormWindowState = Properties.Settings.Default.FileTransferStatusFormWindowState;

            // Force load all assemblies that may end up a problem later
            try
            {
                ForceLoadAssemblies();
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
                // A load failure shows an error, but startup continues.
                MessageBoxes.ErrorFailedToLoadAssemblies();
            }

            // Set only after the user.config check, so the value comes from a readable file.
            ObraRo.EncryptionServices.FIPSMode = Properties.Settings.Default.UseFIPS;

            // Display a splash screen.
            limitStartupUI = CommonFunctions.LimitStartupUI();
            controller = new DashboardController();
            if (!limitStartupUI) controller.ShowSplashScreen();

            // Add the exception handler and hook up the settings
            ExceptionHandler.AppSettings.EmailTo = Properties.Settings.Default.UnhandledExceptionEmailTo;
            ExceptionHandler.AppSettings.EmailFrom = Properties.Settings.Default.UnhandledExceptionEmailFrom;
            ExceptionHandler.AppSettings.ContactInfo = Properties.Settings.Default.UnhandledExceptionContactInfo;
            ExceptionHandler.AppSettings.SmtpHost = Properties.Settings.Default.SmtpHost;
            ExceptionHandler.AppSettings.SmtpPort = Properties.Settings.Default.SmtpPort;
            UnhandledExceptionManager.EmailScreenshot = Properties.Settings.Default.UnhandledExceptionEmailScreenshot;
            UnhandledExceptionManager.TakeScreenshot = Properties.Settings.Default.UnhandledExceptionTakeScreenshot;
            UnhandledExceptionManager.SendEmail = Properties.Settings.Default.UnhandledExceptionSendEmail;
            // Installed after the email and screenshot settings are assigned, so the handler
            // starts with the configured values.
            UnhandledExceptionManager.AddHandler(false);

            SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);

            // Lets the splash screen paint before the controller starts its blocking
            // initialization.
            Application.DoEvents();

            StartController();
        }


        /// <summary>
        /// Call into the assemblies [service proxies and MPXJ] that are loaded via a proxy [assembly is loaded when the instance is created]
        /// So any issues will cause a coherent error.
        /// </summary>
        static void ForceLoadAssemblies()
        {
            // gets added at runtime as a type. Assembly get's loaded via service proxy
            try { new LiveProjectServiceWseProxy(); } catch (Exception ex) { Logging.Log(ex); }
            // this assembly is loaded via MPP Reader. Just loading it via type causes a load failure. so instance the MPP Reader.
            try { CodePagesLoader.LoadCodePages(); new global::net.sf.mpxj.mpp.MPPReader(); }
            catch (Exception ex) { Logging.Log(ex); }
        }

        static void ShowAssemblies(object sender, AssemblyLoadEventArgs e)
        {
            Logging.Log("ASSEMBLY: " + e.LoadedAssembly.FullName);
        }

        /// <summary>
        /// Returns false only when a backup was restored and a restart is needed. Every other path
        /// returns true, including when settings were deleted or could not be deleted.
        /// </summary>
        static bool UserConfigOK()
        {
            Configuration configuration;

            // check for config error
            try
            {
                // Reading a setting loads the settings file itself (under Mono not the file opened below).
                Properties.Settings.Default.Reload();
                object upgrade = Properties.Settings.Default.CallUpgrade;
                // opening the app configuration
                configuration = ConfigurationManager
                       .OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

                // error occurs before we ever get here because of bad user.config
                if (!configuration.HasFile) throw new ConfigurationErrorsException("LP Forced", configuration.FilePath, 0);

                // The token marks that this settings folder once held a working user.config.
                CreateTokenFile(Path.GetDirectoryName(configuration.FilePath));

                return true;
            }
            catch (ConfigurationErrorsException ex)
            {
                // Without a file name nothing can be repaired. The user is told settings were
                // reset and startup continues.
                if (String.IsNullOrEmpty(ex.Filename))
                {
                    // odd edge case: well basically, it should never be here, so make it go away, with a reset of the settings
                    MessageBoxes.ErrorFatalConfigurationErrorSettingsReset();
                    return true;
                }
                var settingsdirectory = System.IO.Path.GetDirectoryName(ex.Filename);

                // we're only controlling windows.. don't calculate with alternate OS so no need to test it
                var bakFilename = Path.Combine(settingsdirectory, CommonFunctions.UserConfigBackupFilename);

                // try to open backup configuration, and overlay it on broken file if successful
                try
                {
                    // If opening the backup throws, the copy below is skipped and the fallback
                    // runs.
                    configuration = ConfigurationManager.OpenExeConfiguration(bakFilename);

                    File.Copy(bakFilename, ex.Filename, true);
                    // The backup is removed once used, so a later failure cannot restore it twice.
                    File.Delete(bakFilename);

                    MessageBoxes.ErrorFatalConfigurationErrorSettingsRestored();
                    return false;
                }
                catch (Exception fileex)
                {
                    // A backup that fails to open is deleted so it is not tried again on the next
                    // start.
                    Logging.Log(String.Format("Backup file '{0}' does not exists or is invalid: {1}", bakFilename, fileex));

                    // if that failed, delete it
                    try { File.Delete(bakFilename); }
                    catch (Exception) { }
                }

                try
                {
                    if (File.Exists(ex.Filename))
                    {
                        // Removing the broken file lets settings fall back to defaults.
                        File.Delete(ex.Filename);
                    }

                    // The reset message is shown only if the token exists, that is, settings that
                    // had worked before were lost. A first-run failure is reset silently.
                    if (TokenFileExists(Path.GetDirectoryName(ex.Filename)))
                    {
                        MessageBoxes.ErrorFatalConfigurationErrorSettingsReset();
                    }

                    CreateTokenFile(Path.GetDirectoryName(ex.Filename));

                    return true;
                }
                catch (Exception)
                {
                    // Let the user know to delete the user.config file and
                    // provide them with the information as to where the file is.
                    MessageBoxes.ErrorFatalConfigurationErrorInstructDeletion(ex.Filename);
                    // Returns true even when deletion failed. Startup continues after the user is
                    // told where the file is.
                    return true;
                }
            }
        }

        static void CreateTokenFile(string path)
        {
            string tokenFile = Path.Combine(path, CommonFunctions.UserConfigTokenIndicatorFilename);
            try
            {
                // Failures are only logged, and the token is then missing on a later check.
                if (!File.Exists(tokenFile)) File.Create(tokenFile);
            }
            catch
            {
                Logging.Log("Could not create token file: " + tokenFile);
            }
        }

        static bool TokenFileExists(string path)
        {
            string tokenFile = Path.Combine(path, CommonFunctions.UserConfigTokenIndicatorFilename);
            try
            {
                // Any error counts as no token.
                return File.Exists(tokenFile);
            }
            catch
            {
                Logging.Log("Could not find token file: " + tokenFile);
            }
            return false;
        }

        static void StartController()
        {
            try
            {
                if (controller.Initialize(limitStartupUI))
                {
                    // Runs a message loop with no main form. It only ends when something calls
                    // Application.Exit, and it is skipped if Initialize returns false.
                    Application.Run();
                }
            }
            catch (FileLoadException ex)
            {
                Logging.Log(ex);
                MessageBoxes.ErrorFailedToLoadAssemblies();
            }
        }

        static void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            // could not get dashboard's shutdown to properly kill MelnoTia controller
            controller.cleanup(true, false);
        }

    }
}
