/*
 * Drives the application's start-up, its shutdown and the saving of viewer windows. Initialize
 * fills user settings from the machine registry and the licence state, logs in, and restores
 * organizers and monitor containers behind Failsafe checkpoints. It then shows the organiser form
 * and opens files named on the command line, including any that arrived from other launches before
 * start-up finished. All monitor containers live in one static list that adding, closing, logout,
 * storing and restoring all work on, and MonitorsChangesEvent keeps listeners in step with it.
 * StoreMonitors writes that list with BinaryFormatter to a per-user file and a local file, and
 * Restore_DashBoardController reads the same tagged layout back. cleanup saves everything, tears
 * down forms and watchers, and then restarts or exits the process, unless the shutdown dialog
 * cancels it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using DashBoard;
using MelnoTia.LiveProject.Localization;
using ExceptionHandler;

using ObraRo;


using MelnoTia.Windows.PInvokes;

namespace DashBoard
{
   /// <summary>
   /// Coordinates start-up, the shared monitor list and the saving of settings. The organizers
   /// below are created with the controller, while the watchers, the organiser form and the remote
   /// server are only created inside Initialize.
   /// </summary>
   public class DashboardController
   {
      /// <summary>
      /// Set at the start of Initialize. SaveAllSettings, SaveSettings, SaveMonitors and
      /// SaveFailSafeSettings do nothing while it is still null.
      /// </summary>
      public static DashboardController Instance;

      public delegate void DashboardStartupCompleteEventHandler();
      /// <summary>
      /// Raised near the end of Initialize, after the organiser form exists but before
      /// StartupCompleted is set and before queued command-line files are opened.
      /// </summary>
      public event DashboardStartupCompleteEventHandler DashboardStartupCompleteDeleg;

      /// <summary>
      /// Restored from the BugzillaOrganizer setting in Initialize and written back to it by
      /// StoreBugzillaOrganizer.
      /// </summary>
      public BugzillaOrganizer BgzOrganizer = new BugzillaOrganizer();
      public ProjectOrganizer ProjectOrganizer = new ProjectOrganizer();
      /// <summary>
      /// Restored only when BackupMailOrganiser is on and a stored list exists; MailSetup forwards
      /// to its Setup.
      /// </summary>
      private MailOrganizer mailOrganiser = new MailOrganizer();

      public SharePointLibrary.SharePointOrganizer SharePointOrganizer = new SharePointLibrary.SharePointOrganizer();

      /// <summary>
      /// Static, so the tile, cascade, show and hide helpers share this one list with the instance
      /// methods. Its order decides the storing order and the placing order, and tiling or
      /// cascading moves the clicked container to the front.
      /// </summary>
      private static List<MonitorContainer> monitorContainers = new List<MonitorContainer>();

      /// <summary>
      /// Created late in Initialize. cleanup closes this watcher and clears both watcher fields.
      /// </summary>
      private ResourceWatcher resourceWatcher;
      private ServerResourceWatcher serverResourceWatcher;
      private LPFileTransferWatcher fileTransferWatcher;
      /// <summary>
      /// Set once cleanup gets past the shutdown dialog. A second call to cleanup then returns at
      /// once, and MonitorClosingEvent stops raising change events and stops rewriting the stored
      /// monitors.
      /// </summary>
      private bool CleanupDone = false;
      /// <summary>
      /// The main organiser window. Initialize creates it before monitors are restored, and every
      /// restored container uses it as owner, so it must exist before any restore runs.
      /// </summary>
      private DashboardOrganiserForm Organizer;
      /// <summary>
      /// Passed to MonitorsChangesEvent so listeners can tell an added container from a removed one
      /// (removed by closing, logout or CloseMonitors) or a changed one.
      /// </summary>
      public enum MonitorChangeEnumerations { ADDEDMONITOR, DELETEDMONITOR, CHANGEDMONITOR };
      public delegate void MonitorsChangedEventHandler(MonitorContainer monitorContainer, MonitorChangeEnumerations changeType);
      /// <summary>
      /// A plain delegate field rather than an event; every place that raises it checks it for null
      /// first.
      /// </summary>
      public MonitorsChangedEventHandler MonitorsChangesEvent;

      /// <summary>
      /// Null when the splash is switched off, when creating it failed, or once start-up has
      /// disposed it, so every use checks it for null.
      /// </summary>
      private SplashForm SF;
      /// <summary>
      /// Becomes true only after the organiser form has been handled. Until then, command-line
      /// arguments from another launch are queued in CommandLineArgsList instead of being opened.
      /// </summary>
      public bool StartupCompleted = false;
      /// <summary>
      /// Each entry is one argument array received before start-up ended. Initialize opens all of
      /// them together and then clears the list.
      /// </summary>
      private List<string[]> CommandLineArgsList = new List< string[]>();

      /// <summary>
      /// Copied from Initialize's argument. When it is true, the login, the prompts, showing the
      /// organiser form, opening command-line files and the shutdown dialog are all skipped.
      /// </summary>
      bool limitStartupUI = false;

      /// <summary>
      /// Tags written into the stored monitor list: MONITORCONTAINERS comes before the containers
      /// and ENDLIST closes the list. The restore switch compares their integer values (0 and
      /// 1000), so changing them breaks the reading of files already saved.
      /// </summary>
      private enum StoreEnumerations
      {
         MONITORCONTAINERS,

         ENDLIST = 1000
      }

      /// <summary>
      /// Created in Initialize only when the LiveProjectRemoteServer registry flag is set; cleanup
      /// disposes it.
      /// </summary>
      private LiveProjectRemoteServer server = null;

      /// <summary>
      /// Shows the splash form only when the ShowSplashScreen setting is on. A failure while
      /// creating it is logged, and start-up goes on without a splash.
      /// </summary>
      public void ShowSplashScreen()
      {
         // Cleared first, so a skipped or failed creation leaves no earlier form referenced.
         SF = null;

         if(DashBoard.Properties.Settings.Default.ShowSplashScreen)
         {
            try
            {
               SF = new SplashForm();
               SF.Show();
               // Update forces an immediate paint, so the splash shows before the long start-up
               // work that follows.
               SF.Update();
            }
            catch (Exception E)
            {
               Logging.Log(E);
            }
         }
      }

      /// <summary>
      /// Runs the whole start-up. It returns false only when the user cancels the login, after
      /// CancelStartup has closed the alarm forms and asked the application to exit; otherwise it
      /// returns true. The order matters: registry defaults come first, login comes before feature
      /// setup and before monitors are restored, and StartupCompleted is set only after the
      /// organiser form exists.
      /// </summary>
      public bool Initialize(bool limitStartupUI)
      {
         this.limitStartupUI = limitStartupUI;

         // Set before anything else, so static helpers that reach Instance see this controller
         // even during start-up.
         Instance = this;

         // List settings are null on a fresh profile, so they are created here before any later
         // code adds to them.
         if (DashBoard.Properties.Settings.Default.RecentlyOpenedProjects == null)
            DashBoard.Properties.Settings.Default.RecentlyOpenedProjects = new ArrayList();
         
         try
         {
            // Reads the install source values from HKLM. A missing key or missing value gives the
            // text "unknown", and any registry error is logged without stopping start-up.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\MelnoTia");
            if (key != null)
            {
               DashBoard.Properties.Settings.Default.OriginalSourceOfLiveProject = (string)key.GetValue("OriginalSource", "unknown", RegistryValueOptions.None);
               DashBoard.Properties.Settings.Default.CurrentSourceOfLiveProject = (string)key.GetValue("LatestSource", "unknown", RegistryValueOptions.None);
            }
            else
            {
               DashBoard.Properties.Settings.Default.OriginalSourceOfLiveProject = "unknown";
               DashBoard.Properties.Settings.Default.CurrentSourceOfLiveProject = "unknown";
            }
         }
         catch (Exception E)
         {
            Logging.Log(E);
         }

         // Subscribed early, so arguments from another launch during start-up are queued rather
         // than lost. CancelStartup and cleanup remove this handler again.
         SingletonAppServices.ReceiveCommandLineArgsEvent += new SingletonAppServices.ReceiveCommandLineArgsDeleg(SingletonAppServices_ReceiveCommandLineArgsEvent);

         IOServices.CleanupLiveProjectTempFolder();

         AlarmTransactionForm.Creator();
         AlarmMonitorForm.Creator();
         serverResourceWatcher = new ServerResourceWatcher();

         // The flag is the negation of the version check, so the task limit is off whenever that
         // check reports an older last installed version.
         DashBoard.Properties.Settings.Default.LimitNumberOfTasksForFree = !LicenseController.IsLastInstalledVersionOlderThan("4.4.5.0");
         
         // When a licence key is present, an unregistered install runs CheckSupport, while a
         // registered one marks the premium viewer trial as used and switches it off.
         if (!string.IsNullOrEmpty(LiveProjectClassLibrary.RegistryManagement.LiveProjectLicenseKey))
         {
            if (!DashBoard.Properties.Settings.Default.Registered)
               LicenseController.CheckSupport();
            else
            {
               DashBoard.Properties.Settings.Default.PremiumViewerTrialUsed = true;
               DashBoard.Properties.Settings.Default.PremiumViewerTrialEnabled = false;
            }
         }
      
         string defaultConfig = LiveProjectClassLibrary.RegistryManagement.DefaultConfiguration;

         // The default configuration only supplies defaults: each flag is overwritten only while
         // its matching ...Set setting is false, which keeps the user's own choices. Premium turns
         // Bugzilla, collaboration, login at start-up and AutoLogin off. Collaboration turns
         // Bugzilla off and turns collaboration and login at start-up on.
         if(defaultConfig == "Premium")
         {
            if (!DashBoard.Properties.Settings.Default.ShowBugzillaSet)
               DashBoard.Properties.Settings.Default.ShowBugzilla = false;

            if (!DashBoard.Properties.Settings.Default.ShowCollaborationSet)
               DashBoard.Properties.Settings.Default.ShowCollaboration = false;

            if (!DashBoard.Properties.Settings.Default.LoginOnStartupSet)
               DashBoard.Properties.Settings.Default.LoginOnStartup = false;
            if(!DashBoard.Properties.Settings.Default.AutoLoginSet)
               DashBoard.Properties.Settings.Default.AutoLogin = false;
         }
         else if (defaultConfig == "Collaboration")
         {
            if (!DashBoard.Properties.Settings.Default.ShowBugzillaSet)
               DashBoard.Properties.Settings.Default.ShowBugzilla = false;
            if (!DashBoard.Properties.Settings.Default.ShowCollaborationSet)
               DashBoard.Properties.Settings.Default.ShowCollaboration = true;
            if (!DashBoard.Properties.Settings.Default.LoginOnStartupSet)
               DashBoard.Properties.Settings.Default.LoginOnStartup = true;
         }
         
         // The customer tab values are copied from the registry on every start. A failure is
         // logged and leaves the earlier settings in place.
         try
         {
            DashBoard.Properties.Settings.Default.CustomerViewEnabled = LiveProjectClassLibrary.RegistryManagement.ShowCustomerTab;
            DashBoard.Properties.Settings.Default.CustomerViewName = LiveProjectClassLibrary.RegistryManagement.CustomerTabName;
         }
         catch(Exception E)
         {
            Logging.Log(E);
         }

         // Each Hide...Menus registry value has three states: TRUE hides the area, FALSE shows it
         // and NOT_FOUND keeps the current setting. The registry is read only while the user has
         // not set the option, as recorded by the matching ...Set flag.
         if (!DashBoard.Properties.Settings.Default.ShowProjectPortfolioSet)
         {
            switch (LiveProjectClassLibrary.RegistryManagement.HidePortfolioMenus)
            {
               case LiveProjectClassLibrary.RegistryManagement.TriState.NOT_FOUND:
                  break;
               case LiveProjectClassLibrary.RegistryManagement.TriState.FALSE:
                  DashBoard.Properties.Settings.Default.ShowProjectPortfolio = true;
                  break;
               case LiveProjectClassLibrary.RegistryManagement.TriState.TRUE:
                  DashBoard.Properties.Settings.Default.ShowProjectPortfolio = false;
                  break;
            }
         }

         if (!DashBoard.Properties.Settings.Default.ShowBugzillaSet)
         {
            switch (LiveProjectClassLibrary.RegistryManagement.HideBugzillaMenus)
            {
               case LiveProjectClassLibrary.RegistryManagement.TriState.NOT_FOUND:
                  break;
               case LiveProjectClassLibrary.RegistryManagement.TriState.FALSE:
                  DashBoard.Properties.Settings.Default.ShowBugzilla = true;
                  break;
               case LiveProjectClassLibrary.RegistryManagement.TriState.TRUE:
                  DashBoard.Properties.Settings.Default.ShowBugzilla = false;
                  break;
            }
         }
         if (!DashBoard.Properties.Settings.Default.ShowCollaborationSet)
         {
            switch (LiveProjectClassLibrary.RegistryManagement.HideCollaborationMenus)
            {
               case LiveProjectClassLibrary.RegistryManagement.TriState.FALSE:
                  DashBoard.Properties.Settings.Default.ShowCollaboration = true;
                  break;
               case LiveProjectClassLibrary.RegistryManagement.TriState.TRUE:
                  DashBoard.Properties.Settings.Default.ShowCollaboration = false;
                  break;
               // With no registry value, collaboration is turned off only when all four conditions
               // hold: no auto login, a default configuration other than Collaboration, an empty
               // login cache, and a registered install.
               case LiveProjectClassLibrary.RegistryManagement.TriState.NOT_FOUND:
                  //if last startup did not login to server, then keep as off
                  if (!DashBoard.Properties.Settings.Default.AutoLogin &&
                      LiveProjectClassLibrary.RegistryManagement.DefaultConfiguration != "Collaboration" &&
                      UserLoginCache.Instance.UserCount == 0 &&
                      DashBoard.Properties.Settings.Default.Registered)
                     DashBoard.Properties.Settings.Default.ShowCollaboration = false;
                  break;
            }
         }
         if (!DashBoard.Properties.Settings.Default.ShowSharePointSet)
         {
            switch (LiveProjectClassLibrary.RegistryManagement.HideSharePointMenus)
            {
               case LiveProjectClassLibrary.RegistryManagement.TriState.NOT_FOUND:
                  break;
               case LiveProjectClassLibrary.RegistryManagement.TriState.FALSE:
                  DashBoard.Properties.Settings.Default.ShowSharePoint = true;
                  break;
               case LiveProjectClassLibrary.RegistryManagement.TriState.TRUE:
                  DashBoard.Properties.Settings.Default.ShowSharePoint = false;
                  break;
            }
         }
         // These two registry values are applied even when the user has changed the setting,
         // because no ...Set flag is checked for them.
         switch (LiveProjectClassLibrary.RegistryManagement.SimplifiedLookAndFeel)
         {
            case LiveProjectClassLibrary.RegistryManagement.TriState.NOT_FOUND:
               break;
            case LiveProjectClassLibrary.RegistryManagement.TriState.FALSE:
               DashBoard.Properties.Settings.Default.SimplifiedLookAndFeel = false;
               break;
            case LiveProjectClassLibrary.RegistryManagement.TriState.TRUE:
               DashBoard.Properties.Settings.Default.SimplifiedLookAndFeel = true;
               break;
         }
         switch (LiveProjectClassLibrary.RegistryManagement.ShowProjectStatusBarByDefault)
         {
            case LiveProjectClassLibrary.RegistryManagement.TriState.NOT_FOUND:
               break;
            case LiveProjectClassLibrary.RegistryManagement.TriState.FALSE:
               DashBoard.Properties.Settings.Default.ShowProjectStatusBarByDefault = false;
               break;
            case LiveProjectClassLibrary.RegistryManagement.TriState.TRUE:
               DashBoard.Properties.Settings.Default.ShowProjectStatusBarByDefault = true;
               break;
         }

         // The basic viewer overrides the registry results above: it hides every optional area and
         // forces the simplified look. Bugzilla is the exception and is hidden only when the user
         // has not set it.
         if (DashBoard.Properties.Settings.Default.BasicViewer)
         {
            if (!DashBoard.Properties.Settings.Default.ShowBugzillaSet)
               DashBoard.Properties.Settings.Default.ShowBugzilla = false;
            DashBoard.Properties.Settings.Default.ShowCollaboration = false;
            DashBoard.Properties.Settings.Default.ShowProjectPortfolio = false;
            DashBoard.Properties.Settings.Default.ShowProjectDashboard = false;
            DashBoard.Properties.Settings.Default.ShowSharePoint = false;
            DashBoard.Properties.Settings.Default.SimplifiedLookAndFeel = true;
         }
         // A value of -1 means the registry sets no limit. Otherwise, say 3,
         // RestoreXProjectsDuringStartup becomes 3 and the limit is switched on, unless the user's
         // own setting is flagged as set.
         int startupProjectMonitorsCount = LiveProjectClassLibrary.RegistryManagement.RestoreOnlyXProjectsDuringStartup;
         if (startupProjectMonitorsCount != -1)
         {
            if(DashBoard.Properties.Settings.Default.RestoreOnlyXProjectsDuringStartupSet)
            {
               //the CurrentUser registry settings overrule the registry settings
            }
            else
            {
               DashBoard.Properties.Settings.Default.RestoreXProjectsDuringStartup = startupProjectMonitorsCount;
               // Inside this branch the count is never -1, so this always stores true.
               DashBoard.Properties.Settings.Default.RestoreOnlyXProjectsDuringStartup = startupProjectMonitorsCount != -1;
            }
         }

         if (LiveProjectClassLibrary.RegistryManagement.LiveProjectRemoteServer)
         {
            server = new LiveProjectRemoteServer();
         }

         MemoryManagementServices.FlushMemory();

         ServerLocationCache.Restore();

         if(LicenseController.IsNoteVaultEnabled())
            NotevaultOrganizer.Restore();

         // Deserialize fills the local through ref, and whatever it leaves there, null included,
         // becomes the shared UserLoginCache.Instance.
         UserLoginCache objectFromXML = null;
         UserLoginCache.Deserialize(ref objectFromXML);
         UserLoginCache.Instance = objectFromXML;
         
         // Created once per installation: a null or empty GUID is replaced, and the new value is
         // saved with the other settings.
         if (DashBoard.Properties.Settings.Default.InstallationGUID == null || DashBoard.Properties.Settings.Default.InstallationGUID.Equals(string.Empty))
            DashBoard.Properties.Settings.Default.InstallationGUID = Guid.NewGuid().ToString();

         if (SF != null)
            SF.Status2 = "Logging in to the server...";

         // The login runs only with the full UI. Cancelling it ends start-up through CancelStartup
         // before any organizer or monitor is restored.
         if (!limitStartupUI)
         {
            if (!AccountLogin.Login(true))
            {
               Logging.Log("Login cancelled by user -> Exiting LiveProject");
               CancelStartup(SF);
               return false;
            }
         }

         if (!limitStartupUI)
         {
            // The premium activation prompt appears only for a Premium default configuration, when
            // nobody is logged in and there is no premium licence.
            if (LiveProjectClassLibrary.RegistryManagement.DefaultConfiguration == "Premium" && !AccountLogin.LoggedIn && !LicenseController.IsPremium())
            {
               using (ActivatePremiumViewerPromptDialog dlg = new ActivatePremiumViewerPromptDialog())
               {
                  dlg.ShowDialog(DashboardOrganiserForm.Instance);
               }
            }
         }

         ProjectSettingsProvider.Restore();

         FeatureController.SetupFeatureAccessSettings();

         // These handlers are attached after the start-up login, so that login does not call
         // RestoreServerMonitors; the server monitors are restored later through RestoreMonitors.
         // For later logins, each login restores that user's server monitors, and each logout
         // first stores them and then closes them.
         AccountLogin.LoginEvent += new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
         AccountLogin.PreLogoutEvent += new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);

         MemoryManagementServices.FlushMemory();

         LicenseController.ShowTrialStatus(SF);

         if (LiveProjectClassLibrary.StartupManagement.IsAStartupApplication())
            LiveProjectClassLibrary.StartupManagement.AddAsStartupApplication();
            
         if (DashBoard.Properties.Settings.Default.ClearedTransactionDetailIDs == null)
            DashBoard.Properties.Settings.Default.ClearedTransactionDetailIDs = new ArrayList();

         if (DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailIDs == null)
            DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailIDs = new ArrayList();

         if (DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailTimes == null)
            DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailTimes = new ArrayList();

         // The times list runs alongside ClearedChangedTransactionDetailIDs. When it is shorter it
         // is padded with the current time, so with 5 IDs and 3 times, 2 entries stamped now are
         // added and both lists end up the same length.
         if (DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailTimes.Count < DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailIDs.Count)
         {
            for (int i = DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailTimes.Count; i < DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailIDs.Count; i++)
               DashBoard.Properties.Settings.Default.ClearedChangedTransactionDetailTimes.Add(System.DateTime.Now);
         }

         if (DashBoard.Properties.Settings.Default.ClearedTransactionNoteIDs == null)
            DashBoard.Properties.Settings.Default.ClearedTransactionNoteIDs = new ArrayList();

         if (SF != null)
            SF.Status2 = "Initializing...";

         if (SF != null)
            SF.Status2 = "Restoring settings...";

         DataManagerSharePointData DataManagerSharePoint = DataManagerSharePointData.Instance; ;

         ConfigurationFile file = ConfigurationFile.Instance;

         // Each restore step below follows the same pattern: CheckFailSafe decides whether the
         // step may run, a step that runs is wrapped in start and end records, and a refused step
         // gets a skip record. Completed is called after all the steps.
         Failsafe.initialize();

         // Raising NewForceResetValue above LastForceResetValue forces one reset start. The two
         // values are then made equal, so this trigger fires only once per increase; for example,
         // 2 against 1 resets once and then stores 2.
         if (DashBoard.Properties.Settings.Default.LastForceResetValue < DashBoard.Properties.Settings.Default.NewForceResetValue)
         {
            Failsafe.ForceMode(Failsafe.BOOTMODES.START_RESET);
            DashBoard.Properties.Settings.Default.LastForceResetValue = DashBoard.Properties.Settings.Default.NewForceResetValue;
         }

         Failsafe.CheckSetupStatus();

         // In reset mode no stored organizer or monitor is read; the mail and Bugzilla organizers
         // get their defaults instead.
         if (!Failsafe.isReset())
         {
            if (SF != null)
               SF.Status2 = "Loading Email Organizer...";
            if (Failsafe.CheckFailSafe("MailOrganiser"))
            {
               Failsafe.AddFailSafeStartInformation("MailOrganiser");
               // Mail rules are restored only when backing them up is enabled and a stored list
               // exists; otherwise the organizer stays as it was constructed.
               if (DashBoard.Properties.Settings.Default.BackupMailOrganiser && DashBoard.Properties.Settings.Default.MailOrganiser != null)
                  mailOrganiser.Restore(DashBoard.Properties.Settings.Default.MailOrganiser);
               Failsafe.AddFailSafeEndInformation("MailOrganiser");
            }
            else
            {
               Failsafe.AddFailSafeSkipInformation("MailOrganiser");
            }

            if (Failsafe.CheckFailSafe("BugzillaOrganiser"))
            {
               if (SF != null)
                  SF.Status2 = "Loading Bugzilla Organizer...";
               Failsafe.AddFailSafeStartInformation("BugzillaOrganiser");
               // With no stored Bugzilla list, the static AddAllDefaults fills in the defaults
               // instead of a restore.
               if (DashBoard.Properties.Settings.Default.BugzillaOrganizer != null)
                  BgzOrganizer.Restore(DashBoard.Properties.Settings.Default.BugzillaOrganizer);
               else
                  BugzillaOrganizer.AddAllDefaults();
               Failsafe.AddFailSafeEndInformation("BugzillaOrganiser");
            }
            else
            {
               Failsafe.AddFailSafeSkipInformation("BugzillaOrganiser");
            }

            if (Failsafe.CheckFailSafe("ProjectOrganiser"))
            {
               if (SF != null)
                  SF.Status2 = "Loading Project Organizer...";
               Failsafe.AddFailSafeStartInformation("ProjectOrganiser");
               // Same rule as for Bugzilla: a stored list is restored into this instance, and when
               // there is none the static defaults are added.
               if (DashBoard.Properties.Settings.Default.ProjectOrganizer != null)
                  this.ProjectOrganizer.Restore(DashBoard.Properties.Settings.Default.ProjectOrganizer);
               else
                  DashBoard.ProjectOrganizer.AddAllDefaults();
               Failsafe.AddFailSafeEndInformation("ProjectOrganiser");
            }
            else
            {
               Failsafe.AddFailSafeSkipInformation("ProjectOrganiser");
            }

            if (Failsafe.CheckFailSafe("DGVColumnsHelper"))
            {
               if (SF != null)
                  SF.Status2 = "Loading User Settings...";
               Failsafe.AddFailSafeStartInformation("DGVColumnsHelper");
               if (DashBoard.Properties.Settings.Default.StoredUserdefinedColumns != null)
                  DGVColumnsHelper.Restore(DashBoard.Properties.Settings.Default.StoredUserdefinedColumns);
               Failsafe.AddFailSafeEndInformation("DGVColumnsHelper");
            }
            else
            {
               Failsafe.AddFailSafeSkipInformation("DGVColumnsHelper");
            }

            // The organiser form must exist before monitors are restored, because each restored
            // container is built with it as owner.
            if (Organizer == null)
            {
               Organizer = new DashboardOrganiserForm();
               Organizer.RegisterController(this);
            }

            if (Failsafe.CheckFailSafe("Forms"))
            {
               // While RestoreMonitors runs, this handler copies each monitor's loading text onto
               // the splash form.
               MonitorControlBase.RestoringMonitorEvent += new MonitorControlBase.RestoringMonitorDeleg(MonitorControlBase_RestoringMonitorEvent);

               if (SF != null)
                  SF.Status2 = "Loading Viewers...";

               Failsafe.AddFailSafeStartInformation("Forms");
               // Restores the local containers first and then the signed-in user's server
               // containers.
               RestoreMonitors();
               Failsafe.AddFailSafeEndInformation("Forms");
            }
            else
            {
               Failsafe.AddFailSafeSkipInformation("Forms");
            }

            if (Failsafe.CheckFailSafe("ProjectPortfolio"))
            {
               if (SF != null)
                  SF.Status2 = "Loading project portfolio...";
               Failsafe.AddFailSafeStartInformation("ProjectPortfolio");
               // The portfolio is restored after the monitors, through the organiser form created
               // above.
               Organizer.RestoreProjectPortfolio();
               Failsafe.AddFailSafeEndInformation("ProjectPortfolio");
            }
            else
            {
               Failsafe.AddFailSafeSkipInformation("ProjectPortfolio");
            }
         }
         else
         {
            MailOrganizer.AddAllDefaults();
            BugzillaOrganizer.AddAllDefaults();
         }
         
         Failsafe.Completed();

         // Reset mode skips the creation above, so the form is created here if it is still
         // missing.
         if (Organizer == null)
         {
            Organizer = new DashboardOrganiserForm();
            Organizer.RegisterController(this);
         }

         // The file transfer watcher, its status form and the resource watcher are set up after
         // the organiser form; cleanup later closes the resource watcher and the status form.
         fileTransferWatcher = new LPFileTransferWatcher();

         LPFileTransferWatcher.Restore();

         FileTransferLibrary.FileTransferStatusForm.Creator();

         resourceWatcher = new ResourceWatcher();

         if (DashBoard.Properties.Settings.Default.ShowMSProjectPluginTester)
         {
#pragma warning disable CA2000 // Dispose objects before losing scope
            MSProjectPluginTesterForm form = new MSProjectPluginTesterForm();
            form.Show();
#pragma warning restore CA2000 // Dispose objects before losing scope
         }

         SingletonAppServices.MainForm = Organizer;

         // With the limited UI the form stays hidden; reading Handle in the else branch creates
         // the window handle without showing the form.
         if (!limitStartupUI)
            Organizer.Show();
         else
         {
            // The hidden window still needs its handle: a later start asks it to show itself
            // through Invoke.
            IntPtr handle = Organizer.Handle;
         }

         if (SF != null)
         {
            try
            {
               // Invoke runs Dispose on the thread that owns the splash form. A failure is logged,
               // and start-up continues.
               SF.Invoke(new MethodInvoker(SF.Dispose));
               SF = null;
            }
            catch (Exception E)
            {
               Logging.Log(E);
            }
         }

         if (!limitStartupUI)
         {
            ServerDataCache cache = UserAccountServer.Cache; //if a user has signed in show welcome screen
            // logoutNag is true when nobody is logged in, there is no premium or default-user
            // licence, and the registry does not disable the login prompt. At most one of three
            // prompts follows: the expired-trial dialog, the getting-started wizard, or the
            // upgrade note.
            bool logoutNag = !AccountLogin.LoggedIn && !LicenseController.IsPremium() && !LicenseController.GetDefaultUserLicenseStatus() && !LiveProjectClassLibrary.RegistryManagement.DisableLoginPrompt;
            if (logoutNag && DashBoard.Properties.Settings.Default.PremiumViewerTrialEnabled && DashBoard.Properties.Settings.Default.PremiumViewerTrialExpirationDate < System.DateTime.Today)
            {
               //license might have been cancelled meanwhile...
               LicenseController.CheckSupport();
               // Only if the expiry date is still in the past after CheckSupport is the trial
               // marked used and disabled, and the dialog shown.
               if (DashBoard.Properties.Settings.Default.PremiumViewerTrialExpirationDate < System.DateTime.Today)
               {
                  DashBoard.Properties.Settings.Default.PremiumViewerTrialUsed = true;
                  DashBoard.Properties.Settings.Default.PremiumViewerTrialEnabled = false;
                  DashBoard.Properties.Settings.Default.PremiumViewerEvaluationLicense = false;
                  using (UpgradeToPremiumDialog dlg = new UpgradeToPremiumDialog(UpgradeToPremiumDialog.NagType.PREMIUM_TRIAL_EXPIRED))
                  {
                     dlg.ShowDialog(DashboardOrganiserForm.Instance);
                  }
               }
            }
            else if(!DashBoard.Properties.Settings.Default.DontShowGettingStartedWizard && AccountLogin.LoggedIn && cache != null && cache.IsRoot() && cache.Resources != null && cache.Resources.Count <= 1 && cache.Users.Count == 1)
            {
               // The wizard appears for a logged-in root account whose server cache holds at most
               // one resource and exactly one user, unless the user has opted out.
               WizardGettingStartedDialog wz = new WizardGettingStartedDialog();
               wz.ShowDialog(DashboardOrganiserForm.Instance);
            }
            else if (logoutNag)
            {
               // The post-increment tests the old count, so the first start that reaches the nag
               // skips the dialog: a count of 0 skips it and becomes 1, while a count of 1 allows
               // it and becomes 2. The count is a setting, so it carries over between starts.
               if (DashBoard.Properties.Settings.Default.ShowUpgradeToPremiumNoteCount++ != 0)
               {
                  // The dialog is not shown in a Collaboration configuration, nor while an unused
                  // premium viewer trial is still enabled.
                  if (LiveProjectClassLibrary.RegistryManagement.DefaultConfiguration != "Collaboration" && (DashBoard.Properties.Settings.Default.PremiumViewerTrialUsed || !DashBoard.Properties.Settings.Default.PremiumViewerTrialEnabled))
                  {
                     using (UpgradeToPremiumDialog dlg = new UpgradeToPremiumDialog())
                     {
                        dlg.ShowDialog(DashboardOrganiserForm.Instance);
                     }
                  }
               }
            }
         }

         DashboardOrganiserForm.Instance.UpdateFormText();

         // Raised before StartupCompleted is set, so a handler still sees start-up as unfinished.
         if (DashboardStartupCompleteDeleg != null)
            DashboardStartupCompleteDeleg();

         StartupCompleted = true;

         // The files from GetCommandLineArgs are merged with the argument arrays queued by other
         // launches during start-up and opened in one call. The queue is cleared afterwards so
         // those files open only once.
         if (!limitStartupUI)
         {
            List<string> files = CommonFunctions.GetCommandLineArgs(true);

            if (CommandLineArgsList != null && CommandLineArgsList.Count > 0)
            {
               foreach (string[] commandLineArgs in CommandLineArgsList)
               {
                  GetFilesFromCommandLineArgs(commandLineArgs, files);
               }

               CommandLineArgsList.Clear();
            }

            DashboardOrganiserForm.Instance.OpenProjectFiles(files);
         }
         
         MemoryManagementServices.FlushMemory(true);

         // Exactly one launch statistic is counted, chosen in this order: logged in (trial or
         // registered), registered but not logged in, premium viewer trial, and otherwise demo.
         if (AccountLogin.LoggedIn)
         {
            if(LicenseController.IsTrial())
               Statistics.Increment(Statistics.STATISTICS_FIELDS.LAUNCHED_EVALUATION_USER_LOGGED_IN);
            else
               Statistics.Increment(Statistics.STATISTICS_FIELDS.LAUNCHED_REGISTERED_USER_LOGGED_IN);
         }
         else if (DashBoard.Properties.Settings.Default.Registered)
            Statistics.Increment(Statistics.STATISTICS_FIELDS.LAUNCHED_REGISTERED_USER_NOT_LOGGED_IN);
         else if(LicenseController.IsPremiumViewerTrial())
            Statistics.Increment(Statistics.STATISTICS_FIELDS.LAUNCHED_PREMIUM_VIEWER_EVALUATION_USER_NOT_LOGGED_IN);
         else
            Statistics.Increment(Statistics.STATISTICS_FIELDS.LAUNCHED_DEMO_USER_NOT_LOGGED_IN);

         // Stored only after a successful start; a start that returned false earlier leaves the
         // previous value.
         DashBoard.Properties.Settings.Default.LastInstalledVersion = CommonFunctions.AssemblyVersion;

         Logging.Log("Start up successful");

         return true;
      }

      /// <summary>
      /// Shows "Loading &lt;name&gt;..." while a monitor restores. When that monitor finishes, the
      /// text goes back to the generic viewers text only if the status still shows that same
      /// monitor, so a newer monitor's text is not overwritten.
      /// </summary>
      void MonitorControlBase_RestoringMonitorEvent(MonitorControlBase sender, string monitorName, bool done)
      {
         if (SF != null)
         {
            string temp = "Loading " + monitorName + "...";
            if(!done)
               SF.Status2 = temp;
            else
            {
               if (SF.Status2 == temp)
               {
                  SF.Status2 = "Loading Viewers...";
               }
            }
         }
      }

      /// <summary>
      /// Copies every argument except the literal LimitStartupUI, so that switch is never opened as
      /// a file.
      /// </summary>
      private void GetFilesFromCommandLineArgs(string[] commandLineArgs, List<string> files)
      {
         for (int i = 0; i < commandLineArgs.Length; i++)
         {
            if(commandLineArgs[i]!="LimitStartupUI")
               files.Add(commandLineArgs[i]);
         }
      }

      /// <summary>
      /// Arguments from another launch are opened at once after start-up; before that, they are
      /// queued for Initialize to open.
      /// </summary>
      private void SingletonAppServices_ReceiveCommandLineArgsEvent(string[] commandLineArgs)
      {
         Logging.Log("SingletonAppServices_ReceiveCommandLineArgsEvent");

         if (StartupCompleted)
         {
            List<string> files = new List<string>();
            GetFilesFromCommandLineArgs(commandLineArgs, files);
            DashboardOrganiserForm.Instance.OpenProjectFiles(files);
         }
         else
            CommandLineArgsList.Add(commandLineArgs);
      }

      /// <summary>
      /// Reached only by logins after start-up, because the handler is attached once the start-up
      /// login is done. It restores the new user's server monitors from that user's own file.
      /// </summary>
      private void AccountLogin_LoginEvent()
      {
         Logging.Log("Logging in");
         RestoreServerMonitors();
      }

      /// <summary>
      /// All monitors are stored before the logout, so the account-bound viewers can come back on
      /// the next login; after that, those viewers are removed. The index moves on only when a
      /// container is kept, because Remove shifts the later items down: removing index 0 of [A, B]
      /// puts B at index 0, and B is checked next.
      /// </summary>
      private void AccountLogin_PreLogoutEvent()
      {
         Logging.Log("Logging out");
         StoreMonitors();
         for (int i = 0; i < monitorContainers.Count;)
         {
            MonitorContainer mCon = monitorContainers[i];
            if (mCon.IsAccountNeeded)
            {
               Logging.Log("Disposing viewer: " + mCon.MonitorName);
               // Listeners hear of the deletion before Cleanup runs. The handlers are then
               // detached so the container can no longer call back, and finally its owner form is
               // disposed if it has one, otherwise the container itself.
               if (MonitorsChangesEvent != null)
                  MonitorsChangesEvent(mCon, MonitorChangeEnumerations.DELETEDMONITOR);
               mCon.Cleanup();
               mCon.MonitorClosingEvent -= new MonitorContainer.MonitorEventHandler(MonitorClosingEvent);
               mCon.MonitorChangedEvent -= new MonitorContainer.MonitorEventHandler(MonitorChangedEvent);
               monitorContainers.Remove(mCon);
               if (mCon.OwnerMonitorForm == null)
                  mCon.Dispose();
               else
                  mCon.OwnerMonitorForm.Dispose();
            }
            else
               i++;
         }

         // Refreshes the organiser's view after the removals.
         if (Organizer != null)
            Organizer.PopulateMonitors();

         MemoryManagementServices.FlushMemory(true);
      }

      /// <summary>
      /// Removes every project monitor when closeProject is true and every Bugzilla monitor when
      /// closeBugzilla is true, with the same remove-and-dispose steps as logout. Unlike logout, it
      /// stores the list after the removal, so the closed monitors are not restored on the next
      /// start.
      /// </summary>
      public void CloseMonitors(bool closeProject, bool closeBugzilla)
      {
         for (int i = 0; i < monitorContainers.Count;)
         {
            MonitorContainer mCon = monitorContainers[i];
            if ((closeProject && mCon.IsProjectMonitor) || (closeBugzilla && mCon.IsBugzillaMonitor))
            {
               if (MonitorsChangesEvent != null)
                  MonitorsChangesEvent(mCon, MonitorChangeEnumerations.DELETEDMONITOR);
               mCon.Cleanup();
               mCon.MonitorClosingEvent -= new MonitorContainer.MonitorEventHandler(MonitorClosingEvent);
               mCon.MonitorChangedEvent -= new MonitorContainer.MonitorEventHandler(MonitorChangedEvent);
               monitorContainers.Remove(mCon);
               if (mCon.OwnerMonitorForm == null)
                  mCon.Dispose();
               else
                  mCon.OwnerMonitorForm.Dispose();
            }
            else
               i++;
         }

         if (Organizer != null)
            Organizer.PopulateMonitors();

         StoreMonitors();
         MemoryManagementServices.FlushMemory(true);
      }

      /// <summary>
      /// Undoes the early parts of start-up before exiting: it drops the command-line handler,
      /// disposes the given splash form and disposes the alarm forms.
      /// </summary>
      private void CancelStartup(SplashForm SF)
      {
         SingletonAppServices.ReceiveCommandLineArgsEvent -= new SingletonAppServices.ReceiveCommandLineArgsDeleg(SingletonAppServices_ReceiveCommandLineArgsEvent);

         if (SF != null)
         {
            try
            {
               SF.Dispose();
               SF = null;
            }
            catch (Exception E)
            {
               Logging.Log(E);
            }
         }
         CloseAlarmTransactionForm();
         CloseAlarmMonitorForm();
         CloseAlarmMonitorForm();
         // Pending window messages are processed once before the exit call.
         Application.DoEvents();
         CommonFunctions.ApplicationExit();
      }

      /// <summary>
      /// Disposes the shared alarm transaction form through Invoke, so Dispose runs on the form's
      /// own thread. Instance is cleared even if that failed, so later calls do nothing.
      /// </summary>
      public static void CloseAlarmTransactionForm()
      {
         if (AlarmTransactionForm.Instance != null)
         {
            try
            {
               AlarmTransactionForm.Instance.Invoke(new MethodInvoker(AlarmTransactionForm.Instance.Dispose));
            }
            catch (Exception E)
            {
               Logging.Log(E);
            }
            AlarmTransactionForm.Instance = null;
         }
      }

      /// <summary>
      /// Same pattern as CloseAlarmTransactionForm: dispose through Invoke, log any failure, then
      /// clear Instance.
      /// </summary>
      public static void CloseAlarmMonitorForm()
      {
         if (AlarmMonitorForm.Instance != null)
         {
            try
            {
               AlarmMonitorForm.Instance.Invoke(new MethodInvoker(AlarmMonitorForm.Instance.Dispose));
            }
            catch (Exception E)
            {
               Logging.Log(E);
            }
            AlarmMonitorForm.Instance = null;
         }
      }

      /// <summary>
      /// Same pattern for the file transfer status form that Initialize creates.
      /// </summary>
      public static void CloseFileTransferStatusForm()
      {
         if (FileTransferLibrary.FileTransferStatusForm.Instance != null)
         {
            try
            {
               FileTransferLibrary.FileTransferStatusForm.Instance.Invoke(new MethodInvoker(FileTransferLibrary.FileTransferStatusForm.Instance.Dispose));
            }
            catch (Exception E)
            {
               Logging.Log(E);
            }
            FileTransferLibrary.FileTransferStatusForm.Instance = null;
         }
      }

      public static void RedrawAllForms()
      {
      }

      /// <summary>
      /// Returns the shared list itself, not a copy, so callers see the live collection and any
      /// change they make to it.
      /// </summary>
      public static List<MonitorContainer> GetMonitorList()
      {
         return monitorContainers;
      }

      #region shutdown

      /// <summary>
      /// Shuts the application down. On a normal user exit it may first show the upgrade dialog,
      /// and choosing OK there cancels the exit and leaves everything running. On a system shutdown
      /// the settings are not stored and the data managers and monitors are not cleaned up; only
      /// the watchers, handlers and tool windows are released before the process ends.
      /// </summary>
      public void cleanup(bool SystemShutdown, bool restart)
      {
         if (CleanupDone)
            return;

         try
         {
            if (!SystemShutdown && !limitStartupUI)
            {
               ServerDataCache cache = UserAccountServer.Cache;
               bool logoutNag = !AccountLogin.LoggedIn && !LicenseController.IsPremium() && !LicenseController.GetDefaultUserLicenseStatus() && !LiveProjectClassLibrary.RegistryManagement.DisableLoginPrompt;
               if (logoutNag)
               {
                  using (UpgradeToPremiumDialog dlg = new UpgradeToPremiumDialog(UpgradeToPremiumDialog.NagType.SHUTDOWN))
                  {
                     // OK returns before CleanupDone is set, so a later exit runs the whole
                     // sequence again, this dialog included.
                     if (dlg.ShowDialog(DashboardOrganiserForm.Instance) == DialogResult.OK)
                     {
                        return;
                     }
                  }
               }
            }
            // Set before the teardown, so re-entrant calls return at once and monitors closed
            // during shutdown are not removed from the stored list.
            CleanupDone = true;
            Logging.Log("Exiting LiveProject");
            Statistics.Increment(Statistics.STATISTICS_FIELDS.USER_QUIT_NORMALLY);
            if (SF != null)
            {
               SF.Invoke(new MethodInvoker(SF.Dispose));
               SF = null;
            }
            if (server != null)
            {
               server.Dispose();
               server = null;
            }

            if (resourceWatcher != null)
            {
               resourceWatcher.CloseResourceWatcher();
               resourceWatcher = null;
            }

            if (serverResourceWatcher != null)
            {
               serverResourceWatcher = null;
            }

            // The handlers are detached before the forms close, so login changes or incoming
            // arguments during teardown no longer reach this controller.
            SingletonAppServices.ReceiveCommandLineArgsEvent -= new SingletonAppServices.ReceiveCommandLineArgsDeleg(SingletonAppServices_ReceiveCommandLineArgsEvent);
            AccountLogin.LoginEvent -= new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            AccountLogin.PreLogoutEvent -= new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);

            if (Organizer != null)
            {
               Organizer.RemoveTrayIcon();
               Organizer.Hide();
            }

            CloseAlarmTransactionForm();
            CloseAlarmMonitorForm();
            CloseFileTransferStatusForm();

            if (!SystemShutdown)
            {
               // Settings are stored only if start-up finished, so a partly restored state does
               // not overwrite the saved one.
               if (StartupCompleted)
                  StoreAllSettingArrays();

               DataManagerBase.CleanupAll();

               try
               {
                  // Containers still open are disposed directly; an exception stops the loop and
                  // is logged.
                  foreach (MonitorContainer m in monitorContainers)
                  {
                     if (!m.IsDisposed)
                        m.Dispose();
                  }
               }
               catch (Exception E)
               {
                  Logging.Log(E);
               }

               if(Organizer != null)
                  try
                  {
                     Organizer.Dispose();
                  }
                  catch
                  {
                  };

               System.Threading.Thread.Sleep(1000);
            }
         }
         catch (Exception E)
         {
            Logging.Log(E);
         }

         // Both paths end this process, even when an exception was logged above: Restart starts a
         // new instance, and otherwise logging is shut down and Exit(0) is called.
         if (restart)
            Application.Restart();
         else
         {
            CommonFunctions.ShutdownLogging();
            Environment.Exit(0);
         }
      }

      #endregion

      #region store
      /// <summary>
      /// Writes each in-memory store into its setting list or file under StoreSettingsLock. A store
      /// that throws is logged and the stores after it are skipped, but SaveUserSettings still
      /// runs; it is called after the lock is released and takes the lock again itself.
      /// </summary>
      public void StoreAllSettingArrays()
      {
         lock (StoreSettingsLock)
         {
            try
            {
               StoreMonitors();
               LPFileTransferWatcher.Store();
               ProjectSettingsProvider.Store();
               StoreMailOrganizer();
               StoreBugzillaOrganizer();
               StoreProjectOrganizer();
               StoreDGVColumnsHelper();
               StoreProjectPortfolio();
               if(LicenseController.IsNoteVaultEnabled())
                  NotevaultOrganizer.Store();
            }
            catch (Exception E)
            {
               Logging.Log(E);
            }
         }

         SaveUserSettings();
      }

      /// <summary>
      /// Each Store method replaces its setting with a new ArrayList before filling it, so nothing
      /// from an earlier store is left over.
      /// </summary>
      public void StoreProjectOrganizer()
      {
         DashBoard.Properties.Settings.Default.ProjectOrganizer = new ArrayList();
         ProjectOrganizer.Store(DashBoard.Properties.Settings.Default.ProjectOrganizer);
      }

      /// <summary>
      /// Same replace-then-fill pattern for the Bugzilla organizer.
      /// </summary>
      public void StoreBugzillaOrganizer()
      {
         DashBoard.Properties.Settings.Default.BugzillaOrganizer = new ArrayList();
         BgzOrganizer.Store(DashBoard.Properties.Settings.Default.BugzillaOrganizer);
      }

      /// <summary>
      /// Same pattern for the mail organizer; Initialize reads the list back only when
      /// BackupMailOrganiser is on.
      /// </summary>
      public void StoreMailOrganizer()
      {
         DashBoard.Properties.Settings.Default.MailOrganiser = new ArrayList();
         mailOrganiser.Store(DashBoard.Properties.Settings.Default.MailOrganiser);
      }

      /// <summary>
      /// Same pattern for the user-defined grid columns that Initialize restores through
      /// DGVColumnsHelper.
      /// </summary>
      public void StoreDGVColumnsHelper()
      {
         DashBoard.Properties.Settings.Default.StoredUserdefinedColumns = new ArrayList();
         DGVColumnsHelper.Store(DashBoard.Properties.Settings.Default.StoredUserdefinedColumns);
      }

      /// <summary>
      /// Does nothing before the organiser form exists.
      /// </summary>
      public void StoreProjectPortfolio()
      {
         if(Organizer != null)
            Organizer.StoreProjectPortfolio();
      }

      /// <summary>
      /// Guards the writing of settings in StoreAllSettingArrays, SaveUserSettings and
      /// SaveFailSafeUserSettings; there is one lock per controller instance.
      /// </summary>
      object StoreSettingsLock = new object();
      /// <summary>
      /// Copies values owned by the downloader and file-transfer libraries into the settings, saves
      /// both settings objects, and then writes a backup copy of the per-user config file. The two
      /// steps fail on their own: a failed save is logged and the backup is still tried.
      /// </summary>
      private void SaveUserSettings()
      {
         lock (StoreSettingsLock)
         {
            try
            {
               DashBoard.Properties.Settings.Default.AcceptedCertificates = DownloaderLibrary.ConfigurationSettings.AcceptedCertificates;
               DashBoard.Properties.Settings.Default.FileTransferStatusFormSize = FileTransferLibrary.ConfigurationSettings.Instance.FileTransferStatusFormSize;
               DashBoard.Properties.Settings.Default.FileTransferStatusFormLocation = FileTransferLibrary.ConfigurationSettings.Instance.FileTransferStatusFormLocation;
               DashBoard.Properties.Settings.Default.FileTransferStatusFormWindowState = FileTransferLibrary.ConfigurationSettings.Instance.FileTransferStatusFormWindowState;

               DashBoard.Properties.Settings.Default.Save();
               Fail.Default.Save();
            }
            catch (Exception E)
            {
               Logging.Log("Cannot save settings, exception: " + E);
            }

            try
            {
               // PerUserRoamingAndLocal opens the user's local config file; SaveAs writes a copy
               // named CommonFunctions.UserConfigBackupFilename in the same folder.
               System.Configuration.Configuration configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);

               string folderName = Path.GetDirectoryName(configuration.FilePath);
               configuration.SaveAs(Path.Combine(folderName, CommonFunctions.UserConfigBackupFilename));
            }
            catch (Exception E)
            {
               Logging.Log("Cannot backup user.config file, exception: " + E);
            }
         }
      }

      /// <summary>
      /// Static entry points for code that holds no controller reference; each does nothing until
      /// Initialize has set Instance.
      /// </summary>
      public static void SaveAllSettings()
      {
         if (Instance != null)
            Instance.StoreAllSettingArrays();
      }

      public static void SaveSettings()
      {
         if (Instance != null)
            Instance.SaveUserSettings();
      }

      public static void SaveMonitors()
      {
         if (Instance != null)
            Instance.StoreMonitors();
      }
      #endregion

      #region Failsafe store
      /// <summary>
      /// Saves only the Fail settings and the config backup, not the main settings, under the same
      /// lock.
      /// </summary>
      private void SaveFailSafeUserSettings()
      {
         lock (StoreSettingsLock)
         {
            try
            {
               Fail.Default.Save();
            }
            catch (Exception E)
            {
               Logging.Log("Cannot save fail safe settings, exception: " + E);
            }

            try
            {
               System.Configuration.Configuration configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);

               string folderName = Path.GetDirectoryName(configuration.FilePath);
               configuration.SaveAs(Path.Combine(folderName, CommonFunctions.UserConfigBackupFilename));
            }
            catch (Exception E)
            {
               Logging.Log("Cannot backup user.config file, exception: " + E);
            }
         }
      }

      public static void SaveFailSafeSettings()
      {
         if (Instance != null)
            Instance.SaveFailSafeUserSettings();
      }

      #endregion

      #region MonitorContainer functions
      /// <summary>
      /// Adds a container to the shared list and wires up its events. Given a new monitor, it
      /// builds a container around it and initialises the monitor. Restore passes its own container
      /// with a null monitor, because it has already initialised that monitor. Every container gets
      /// the exit handler, which leads to cleanup(false, false).
      /// </summary>
      private MonitorContainer addMonitorContainer(MonitorContainer monitorContainer, MonitorControlBase monitor)
      {
         if (monitorContainer == null)
            monitorContainer = new MonitorContainer(monitor, Organizer);

         if (monitor != null)
         {
            monitor.Initialize(monitorContainer);
            monitor.DMB_InitializeAsync();
         }
         monitorContainer.MonitorClosingEvent += new MonitorContainer.MonitorEventHandler(MonitorClosingEvent);
         monitorContainers.Add(monitorContainer);

         monitorContainer.AttachExitHandlerFunction(ExitMenuItem_Click);

         monitorContainer.MonitorChangedEvent += new MonitorContainer.MonitorEventHandler(MonitorChangedEvent);

         MemoryManagementServices.FlushMemory(true);

         return monitorContainer;
      }

      /// <summary>
      /// Forwards a container's own change notice to the controller-wide delegate as
      /// CHANGEDMONITOR.
      /// </summary>
      void MonitorChangedEvent(MonitorContainer sender)
      {
         if (MonitorsChangesEvent != null)
            MonitorsChangesEvent(sender, MonitorChangeEnumerations.CHANGEDMONITOR);
      }

      /// <summary>
      /// The public way to add a new monitor. It raises ADDEDMONITOR at once, whereas restore
      /// raises it for all restored containers only after the whole list has been read.
      /// </summary>
      public MonitorContainer CreateNewMonitorContainer(MonitorControlBase monitor)
      {
         MonitorContainer mC = addMonitorContainer(null, monitor);

         if (MonitorsChangesEvent != null)
            MonitorsChangesEvent(mC, MonitorChangeEnumerations.ADDEDMONITOR);

         return mC;
      }

      /// <summary>
      /// Runs when a container closes. The container cleans up, detaches its handlers and leaves
      /// the list. Outside shutdown, listeners are told and the list is stored at once, so the
      /// closed viewer is not restored next time. During cleanup both steps are skipped, so viewers
      /// still open at exit stay stored for the next start.
      /// </summary>
      private void MonitorClosingEvent(MonitorContainer MC)
      {
         Logging.Log("Disposing viewer: " + MC.MonitorName);
         if (MC.OwnerMonitorForm != null)
            MC.OwnerMonitorForm = null;
         MC.Cleanup();
         // MonitorContainer here is sender, so points to that, not to the one in the monitors array list
         MC.MonitorClosingEvent -= new MonitorContainer.MonitorEventHandler(MonitorClosingEvent);
         MC.MonitorChangedEvent -= new MonitorContainer.MonitorEventHandler(MonitorChangedEvent);

         monitorContainers.Remove(MC);

         if (!CleanupDone)
         {
            if (MonitorsChangesEvent != null)
               MonitorsChangesEvent(MC, MonitorChangeEnumerations.DELETEDMONITOR);

            StoreMonitors();
         }
         MC.Dispose();

         if (!CleanupDone)
            MemoryManagementServices.FlushMemory(true);
      }

      /// <summary>
      /// Attached to every container, so exiting from any viewer runs a normal, non-system cleanup
      /// without a restart.
      /// </summary>
      private void ExitMenuItem_Click(object sender, EventArgs e)
      {
         cleanup(false, false);
      }

      #endregion

      public void MailSetup(object sender)
      {
         mailOrganiser.Setup();
      }

      /// <summary>
      /// Lays the monitor forms out in columns, starting at the clicked monitor, which must be a
      /// container in the shared list and is moved to its front. Each form goes below the previous
      /// one. Past the bottom, a new column starts at the first row, to the right by the widest
      /// form plus MonitorSpacingX; past the right edge, placing restarts at (10, 10). From
      /// (100,100) with 300x400 forms, spacing 10 and height 1000, the forms land at (100,100),
      /// (100,510) and (410,100).
      /// </summary>
      public static void TileMonitorsMenu(object sender)
      {
         if (((MonitorContainer)sender).OwnerMonitorForm == null)
            return;

         Point p = ((MonitorContainer)sender).OwnerMonitorForm.Location;
         Point beginPoint = p;
         int forwardDistance = ((MonitorContainer)sender).OwnerMonitorForm.Width;
         monitorContainers.RemoveAt(monitorContainers.IndexOf((MonitorContainer)sender));
         monitorContainers.Insert(0, (MonitorContainer)sender);

         foreach (MonitorContainer MC in monitorContainers)
         {
            if (MC.OwnerMonitorForm != null)
            {
               MonitorForm MF = MC.OwnerMonitorForm;
               if (beginPoint.Y + MF.Height > Screen.PrimaryScreen.WorkingArea.Height)
               {
                  beginPoint.X = beginPoint.X + forwardDistance + Properties.Settings.Default.MonitorSpacingX;
                  beginPoint.Y = p.Y;
                  forwardDistance = 0;
               }
               if (beginPoint.X + MF.Width > Screen.PrimaryScreen.WorkingArea.Width)
               {
                  beginPoint.X = 10;
                  beginPoint.Y = 10;
                  forwardDistance = 0;

               }
               MF.Location = beginPoint;
               MF.Visible = true;
               MF.Focus();

               forwardDistance = Math.Max(forwardDistance, MF.Width);
               beginPoint = new Point(beginPoint.X, beginPoint.Y + MF.Height + Properties.Settings.Default.MonitorSpacingY);
            }
         }
      }

      /// <summary>
      /// Places each monitor form MonitorCascadeSpacing further right and down than the one before,
      /// starting at the clicked monitor, which is moved to the front of the list. Once the next
      /// point lies beyond the working area's height or width, placing restarts at (10, 10). With a
      /// spacing of 20 from (100,100), the forms land at (100,100), (120,120) and (140,140).
      /// </summary>
      public static void CascadeMonitorsMenu(object sender)
      {
         if (((MonitorContainer)sender).OwnerMonitorForm == null)
            return;

         Point p = ((MonitorContainer)sender).OwnerMonitorForm.Location;
         Point beginPoint = p;
         monitorContainers.RemoveAt(monitorContainers.IndexOf((MonitorContainer)sender));
         monitorContainers.Insert(0, (MonitorContainer)sender);

         foreach (MonitorContainer MC in monitorContainers)
         {
            if (MC.OwnerMonitorForm != null)
            {
               MonitorForm MF = MC.OwnerMonitorForm;
               if (beginPoint.Y > Screen.PrimaryScreen.WorkingArea.Height)
               {
                  beginPoint.X = 10;
                  beginPoint.Y = 10;
               }
               if (beginPoint.X > Screen.PrimaryScreen.WorkingArea.Width)
               {
                  beginPoint.X = 10;
                  beginPoint.Y = 10;
               }
               MF.Location = beginPoint;
               MF.Visible = true;
               MF.Focus();
               beginPoint = new Point(beginPoint.X + Properties.Settings.Default.MonitorCascadeSpacing, beginPoint.Y + Properties.Settings.Default.MonitorCascadeSpacing);
            }
         }
      }

      public static void ShowAllMonitors()
      {
         foreach (MonitorContainer MC in monitorContainers)
         {
            if (MC.OwnerMonitorForm != null)
            {
               MC.OwnerMonitorForm.ShowMonitor();
            }
         }
      }

      /// <summary>
      /// Hiding here only minimises the forms; containers without an owner form are left alone.
      /// </summary>
      public static void HideAllMonitors()
      {
         foreach (MonitorContainer MC in monitorContainers)
         {
            if (MC.OwnerMonitorForm != null)
            {
               MC.OwnerMonitorForm.WindowState = FormWindowState.Minimized;
            }
         }
      }

      /// <summary>
      /// At start-up, shows each form whose StartupVisible is set and hides the rest; otherwise it
      /// hides them all.
      /// </summary>
      private void ShowAllForms(bool Startup)
      {
         foreach (MonitorContainer MC in monitorContainers)
         {
            if (MC.OwnerMonitorForm != null)
            {
               MonitorForm MF = MC.OwnerMonitorForm;
               if (Startup)
               {
                  if (MF.StartupVisible)
                     MF.Show();
                  else
                     MF.Hide();
               }
               else
                  MF.Hide();
            }
         }
      }

      /// <summary>
      /// Returns null until Initialize has created the organiser form.
      /// </summary>
      public DashboardOrganiserForm GetOrganizer()
      {
         return Organizer;
      }


      #region store data
      /// <summary>
      /// Store the monitors to file
      /// </summary>
      private void StoreMonitors()
      {
         // The server monitors are stored first and then the local ones. An exception from either
         // is logged, and one thrown by the server step also skips the local step.
         try
         {
            StoreServerMonitors();

            StoreLocalMonitors();
         }
         catch (Exception E)
         {
            Logging.Log(E);
         }
      }

      /// <summary>
      /// Writes the account-bound containers to the current user's file. With nobody signed in it
      /// returns without touching any file, so the last user's stored viewers are kept.
      /// </summary>
      private void StoreServerMonitors()
      {
         if (UserAccountServer.CurrentUser == null)
            return;
         ArrayList AL = new ArrayList();
         Store_DashBoardController(AL, true);
         // The stream is disposed in finally whether or not serialising succeeds. Only
         // serialisation errors are caught here; other exceptions go up to StoreMonitors.
         FileStream FS = GetUserSettingsFile();
         //store the settings files
         BinaryFormatter BF = new BinaryFormatter();
         try
         {
            BF.Serialize(FS, AL);
         }
         catch (System.Runtime.Serialization.SerializationException E)
         {
            // SerializationException + message
            Logging.Log("Failed to serialize. Reason: " + E.Message);
            //Handle error print out exception as well e.g. because of compile-binary version differences
            Logging.Log(E);
         }
         finally
         {
            if (FS != null)
               FS.Dispose();
         }
      }

      /// <summary>
      /// Writes the containers that need no account to the local file, with the project limit
      /// applied in Store_DashBoardController.
      /// </summary>
      private void StoreLocalMonitors()
      {
         ArrayList AL = new ArrayList();
         Store_DashBoardController(AL, false);
         FileStream FS = GetSettingsFile();
         //store the settings files
         BinaryFormatter BF = new BinaryFormatter();
         try
         {
            BF.Serialize(FS, AL);
         }
         catch (System.Runtime.Serialization.SerializationException E)
         {
            // SerializationException + message
            Logging.Log("Failed to serialize. Reason: " + E.Message);
            //Handle error print out exception as well e.g. because of compile-binary version differences
            Logging.Log(E);
         }
         finally
         {
            if (FS != null)
               FS.Dispose();
         }
      }

      /// <summary>
      /// The user's file is named after the numeric user id: user 42 gives Server42.settings. With
      /// no current user it falls back to id 0, which is also the local file's name.
      /// </summary>
      private string GetUserSettingsFilename()
      {
         uint userID = 0;
         if (UserAccountServer.CurrentUser != null)
            userID = UserAccountServer.CurrentUser.user_data.user_id;
         return "Server" + userID + ".settings";
      }

      /// <summary>
      /// Always gives Server0.settings.
      /// </summary>
      private string GetSettingsFilename()
      {
         return "Server" + 0 + ".settings";
      }

      /// <summary>
      /// Builds the flat list that Restore_DashBoardController reads back: the controller's type
      /// name, the MONITORCONTAINERS tag, each selected container's own entries, and then the
      /// ENDLIST tag. Only containers whose IsAccountNeeded matches server are written. For the
      /// local list with a limit of 2 and projects P1, P2 and P3, it stores P1, P2 and every
      /// non-project monitor.
      /// </summary>
      private void Store_DashBoardController(ArrayList AL, bool server)
      {
         // store name (DashboardController)
         AL.Add(GetType().ToString());
         // Store monitor containers
         AL.Add(StoreEnumerations.MONITORCONTAINERS);
         // -1 means no limit. The limit comes from the user setting only when
         // RestoreOnlyXProjectsDuringStartup is on.
         int startupProjectMonitorsCount = -1;
         if (DashBoard.Properties.Settings.Default.RestoreOnlyXProjectsDuringStartup)
            startupProjectMonitorsCount = DashBoard.Properties.Settings.Default.RestoreXProjectsDuringStartup;
         int restoredProjectMonitorsCount = 0;

         if (monitorContainers != null)
            foreach (MonitorContainer MC in monitorContainers)
            {
               if (server == MC.IsAccountNeeded)
               {
                  if (!server && MC.IsProjectMonitor && startupProjectMonitorsCount != -1 && restoredProjectMonitorsCount >= startupProjectMonitorsCount)
                     continue;
                  if (MC.IsProjectMonitor)
                     restoredProjectMonitorsCount++;
                  MC.StoreMonitorForm(AL);
               }
            }
         // let's close the list
         AL.Add(StoreEnumerations.ENDLIST);
      }
      #endregion
      #region restore data
      /// <summary>
      /// Local containers are read before the user's server containers, and both are appended to
      /// the shared list.
      /// </summary>
      private void RestoreMonitors()
      {
         RestoreLocalMonitors();
         RestoreServerMonitors();
      }

      /// <summary>
      /// Server monitors ignore the project limit and pass -1. A missing, empty or unreadable file
      /// leaves AL null, so nothing is restored, and the stream is disposed on every branch.
      /// </summary>
      private void RestoreServerMonitors()
      {
         try
         {
            if (UserAccountServer.CurrentUser == null)
               return;
            ArrayList AL = null;
            FileStream FS = GetUserSettingsFile();
            if (FS != null && FS.Length > 0)
            {
               BinaryFormatter BF = new BinaryFormatter();
               try
               {
                  AL = (ArrayList)BF.Deserialize(FS);
               }
               catch (System.Runtime.Serialization.SerializationException E)
               {
                  // SerializationException + message
                  Logging.Log("Failed to deserialize. Reason: " + E.Message);
                  //Handle error print out exception as well e.g. because of compile-binary version differences
                  Logging.Log(E);
               }
               finally
               {
                  if (FS != null)
                     FS.Dispose();
               }
            }
            else if (FS != null)
               FS.Dispose();
            if (AL != null)
               Restore_DashBoardController(AL, -1);
         }
         catch (Exception E)
         {
            Logging.Log(E);
         }
      }

      /// <summary>
      /// Works like RestoreServerMonitors on the local file, but passes the project limit taken
      /// from the settings.
      /// </summary>
      private void RestoreLocalMonitors()
      {
         int startupProjectMonitorsCount = -1;
         if (DashBoard.Properties.Settings.Default.RestoreOnlyXProjectsDuringStartup)
            startupProjectMonitorsCount = DashBoard.Properties.Settings.Default.RestoreXProjectsDuringStartup;
         try
         {
            ArrayList AL = null;
            FileStream FS = GetSettingsFile();
            if (FS != null && FS.Length > 0)
            {
               BinaryFormatter BF = new BinaryFormatter();
               try
               {
                  AL = (ArrayList)BF.Deserialize(FS);
               }
               catch (System.Runtime.Serialization.SerializationException E)
               {
                  // SerializationException + message
                  Logging.Log("Failed to deserialize. Reason: " + E.Message);
                  //Handle error print out exception as well e.g. because of compile-binary version differences
                  Logging.Log(E);
               }
               finally
               {
                  if (FS != null)
                     FS.Dispose();
               }
            }
            else if (FS != null)
               FS.Dispose();
            if (AL != null)
               Restore_DashBoardController(AL, startupProjectMonitorsCount);
         }
         catch (Exception E)
         {
            Logging.Log(E);
         }
      }

      /// <summary>
      /// Both files are opened through IOServices.GetIsolatedStorageFile; the callers treat a null
      /// stream as no file.
      /// </summary>
      private FileStream GetUserSettingsFile()
      {
         return IOServices.GetIsolatedStorageFile(this.GetUserSettingsFilename());
      }

      private FileStream GetSettingsFile()
      {         
         return IOServices.GetIsolatedStorageFile(this.GetSettingsFilename());
      }

      /// <summary>
      /// Reads the layout that Store_DashBoardController writes, and ignores a list whose first
      /// entry is not this controller's type name. Each container begins with the text
      /// DashBoard.MonitorContainer. RestoreMonitorContainer is given the index of that marker and
      /// returns the index just after the container's entries. ADDEDMONITOR is raised only after
      /// the whole list has been read, and the organiser is refreshed once at the end.
      /// </summary>
      private void Restore_DashBoardController(ArrayList AL, int restoreProjectsCount)
      {
         int i = 0;
         // Restore DashBoardController
         if (AL[i++].ToString() != GetType().ToString())
            return;

         int restoredProjectMonitorsCount = 0;

         List<MonitorContainer> addedMonitorContainers = new List<MonitorContainer>();

         bool endOfList = false;
         while (!endOfList)
         {
            // A tag that matches neither case is skipped, and the loop reads the next entry as a
            // tag.
            int en = (int)AL[i++];
            switch (en)
            {
               case (int)StoreEnumerations.MONITORCONTAINERS:
                  string s = AL[i++].ToString();
                  // Reads entries until one is not the container marker; that entry is the next
                  // tag.
                  while (s == "DashBoard.MonitorContainer")
                  {
                     MonitorContainer MC = new MonitorContainer(null, Organizer);
                     // i - 1 points back at the marker that was just read, because the container
                     // expects to start there.
                     i = MC.RestoreMonitorContainer(AL, i - 1);
                     // A container is fully read before this check, so surplus project monitors
                     // are read but not added. Non-project monitors are always kept, and project
                     // monitors are kept while the count is under the limit, or always when the
                     // limit is -1; a limit of 1 keeps only the first.
                     if (!MC.IsProjectMonitor || restoreProjectsCount == -1 || restoredProjectMonitorsCount < restoreProjectsCount)
                     {
                        if (MC.IsProjectMonitor)
                           restoredProjectMonitorsCount++;

                        // The monitor is initialised here because addMonitorContainer skips that
                        // step when its monitor argument is null.
                        MC.Monitor.Initialize(MC);
                        MC.Monitor.DMB_InitializeAsync();
                        addMonitorContainer(MC, null);

                        addedMonitorContainers.Add(MC);
                     }
                     s = AL[i++].ToString();
                  }
                  // Steps back so the outer loop reads the entry that ended the inner loop, such
                  // as ENDLIST, as the next tag.
                  i--;
                  break;

               case (int)StoreEnumerations.ENDLIST:
                  endOfList = true;
                  break;
            }
         }

         if (MonitorsChangesEvent != null)
         {
            foreach (MonitorContainer MC in addedMonitorContainers)
            {
               MonitorsChangesEvent(MC, MonitorChangeEnumerations.ADDEDMONITOR);
            }
         }
         addedMonitorContainers.Clear();

         // Organizer must already exist here; Initialize creates it before RestoreMonitors runs,
         // and login restores happen only later.
         Organizer.PopulateMonitors();
      }
      #endregion
   }
}
