using System;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Fail safe code for the LiveProject (Dashboard) startup.
    /// This code is not a stand alone class that needs be instantiated,
    /// It is an internal class that manages the settings entries that define the
    /// boot context.  The code will display a dialog upon startup
    /// when it detects that the program did not finish loading.
    /// </summary>
    internal static class Failsafe
    {
        // the boot mode tags
        // ".../Reset" is a special mode that flags to ignore all cached files upon startup
        public enum BOOTMODES
        {
            START_NORMAL,
            START_RESET,
        };

        // the stand alone mode tags
        const string BootOK = "Complete";
        const string StartNormal = "StartNormal";
        const string StartSafe = "StartSafe";
        const string StartReset = "StartReset";

        // the component tags
        const string StartingComponent = "_START";
        const string StartedComponent = "_END";
        const string SkippedComponent = "_SKIP";

        // a force boot mode flag
        static bool ForceModeFlag = false;

        // properties for the settings entries
        static string FString
        {
            set { Fail.Default.FailSafeSwitch = value; }
            get { return Fail.Default.FailSafeSwitch; }
        }
        static string oldFString
        {
            set { Fail.Default.OldFailSafeSwitch = value; }
            get { return Fail.Default.OldFailSafeSwitch; }
        }
        static string BootMode
        {
            set { Fail.Default.BootMode = value; }
            get { return Fail.Default.BootMode; }
        }

        /// <summary>
        /// Initialize the fail safe boot mode.
        /// This function should be used upon entering the withIn the Main function.
        /// </summary>
        public static void initialize()
        {
            // load the settings
            Fail.Default.Reload();
            // Snapshot of the previous run's trail, taken before this run appends to FString.
            // CheckFailSafe and wasLastBootSafe read only this snapshot.
            oldFString = FString;
        }

        /// <summary>
        /// Returns whether the last Dashboard boot's fail safe code was in
        /// normal mode (read: finished loading safely)
        /// </summary>
        /// <returns>true or false</returns>
        public static bool wasLastBootSafe()
        {
            // Completed writes BootOK. ForceMode and the dialog write an empty string, so a
            // restart chosen there counts as safe on the next launch.
            if (oldFString == BootOK || oldFString == string.Empty)
                return true;

            return false;
        }

        /// <summary>
        /// Checks if the setup of the current mode is required
        /// </summary>
        public static void CheckSetupStatus()
        {
            // The dialog appears only after an unfinished launch, and not once ForceMode has run
            // in this process.
            if (!wasLastBootSafe())
                if (ForceModeFlag == false)
                    Setup();
        }

        /// <summary>
        /// This function can be used to bypass the local dialog that appears
        /// when there was a fail safe boot.  This function forces the
        /// program to boot in the initialized mode.
        /// 
        /// Current notes: Using this functionality will ignore any future results
        /// while the program runs.
        /// </summary>
        /// <param name="mode">a BOOTMODES type</param>
        public static void ForceMode(Failsafe.BOOTMODES mode)
        {
            // Any other value leaves FString and BootMode unchanged and only clears the flag. The
            // settings are saved in every case.
            switch (mode)
            {
                case BOOTMODES.START_NORMAL:

                    FString = string.Empty;
                    BootMode = StartNormal;
                    ForceModeFlag = true;

                    break;

                case BOOTMODES.START_RESET:

                    FString = string.Empty;
                    BootMode = StartReset;
                    ForceModeFlag = true;
                    break;

                default:
                    ForceModeFlag = false;
                    break;
            }
            DashboardController.SaveFailSafeSettings();
        }

        /// <summary>
        /// Displays the local dialog in the case of a fail safe trigger
        /// to restart the Dashboard in the proper boot mode.
        /// </summary>
        static void Setup()
        {
            // instantiate the dialog
            using (FailsafeDialog form = new FailsafeDialog())
            {
                // The choice is read after the dialog closes. If neither option was chosen,
                // nothing changes, but the settings are still saved.
                form.ShowDialog();
                Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.FAILSAFE_DIALOG);

                // checkouts result
                if (form.StartNormal())
                {
                    FString = string.Empty;
                    BootMode = StartNormal;
                }
                else if (form.StartReset())
                {
                    FString = string.Empty;
                    BootMode = StartReset;
                }
            }
            DashboardController.SaveFailSafeSettings();
        }

        /// <summary>
        /// Rebooting function. Track's the starting procedure by pushing the tag
        /// "..._START"
        /// </summary>
        /// <param name="failsafe">name of the component</param>
        public static void AddFailSafeStartInformation(string failsafe)
        {
            // Each call appends and saves at once, so the trail survives a crash while that
            // component loads. For example, "Grid" starting and ending leaves
            // "Grid_STARTGrid_END".
            FString += failsafe + StartingComponent;
            DashboardController.SaveFailSafeSettings();
        }

        /// <summary>
        /// Rebooting function.  Track's the completion procedure by pushing
        /// the tag: "..._END"
        /// </summary>
        /// <param name="failsafe">name of the component</param>
        public static void AddFailSafeEndInformation(string failsafe)
        {
            FString += failsafe + StartedComponent;
            DashboardController.SaveFailSafeSettings();
        }

        /// <summary>
        /// Rebooting function.  Track's a skip procedure by pushing the tag:
        /// "..._SKIP"
        /// </summary>
        /// <param name="failsafe">name of the component</param>
        public static void AddFailSafeSkipInformation(string failsafe)
        {
            FString += failsafe + SkippedComponent;
            DashboardController.SaveFailSafeSettings();
        }

        /// <summary>
        /// Checkpoint function. Checks the last startup history based upon the failsafe
        /// parameter.
        /// 
        /// A checkpoint is the state of a procedure.  Therefor the following problems
        /// may be detected: Unfinished... the state is "WITHIN", the checkpoint should
        /// be skipped the next boot.  Started is the result of "OUTSIDE" the checkpoint.
        /// This check returns if the procedure was Started by returning true. 
        /// If not, it defaults to return false;
        /// </summary>
        /// <param name="failsafe">name of the component</param>
        /// <returns>true or false dependent of the internal checks</returns>
        public static bool CheckFailSafe(string failsafe)
        {
            // The decision uses the previous run's trail. A name that reached _END, or a normal
            // boot mode, loads. A name that only reached _START, or was skipped, is held back.
            // Contains matches substrings, so "Grid" also matches "MainGrid_END".
            string holder = oldFString;

            // if the component finished to load, return true to load the component.. obviously.
            if (holder.Contains(failsafe + StartedComponent) || BootMode == StartNormal)
                return true;

            //  if the component started but did not finish loading (failed) or skipped, return false
            if (holder.Contains(failsafe + StartingComponent) || holder.Contains(failsafe + SkippedComponent))
                return false;

            // otherwise, just return true
            return true;
        }

        /// <summary>
        /// Rebooting function.  Gracefully finishes the fail safe reboot.
        /// </summary>
        public static void Completed()
        {
            // The trail is copied before FString is overwritten with BootOK.
            oldFString = FString;
            FString = BootOK;
            // Back to normal once a launch completes, so a reset boot mode lasts for one launch
            // only.
            BootMode = StartNormal;
            DashboardController.SaveFailSafeSettings();
        }

        /// <summary>
        /// informs the dashboard whether the Reset context is on
        /// </summary>
        /// <returns>true if the boot mode is Reset</returns>
        public static bool isReset()
        {
            // Matches by substring, not equality.
            if (BootMode.Contains(StartReset))
                return true;

            return false;
        }

        /// <summary>
        /// informs the dashboard whether the Normal context is on
        /// </summary>
        /// <returns>true if the boot mode is Normal</returns>
        public static bool isNormal()
        {
            if (BootMode.Contains(StartNormal))
                return true;

            return false;
        }

        /// <summary>
        /// informs the dashboard whether the Safe context is on
        /// </summary>
        /// <returns>true if the boot mode is Safe</returns>
        public static bool isSafe()
        {
            if (BootMode.Contains(StartSafe))
                return true;

            return false;
        }
    }
}
