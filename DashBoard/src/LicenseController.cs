using System;
using System.Windows.Forms;
using DashBoard.Properties;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// The program's own licence state. From the bottom up: the free viewer (what a plain start
    /// gives), the premium viewer trial (until its expiry date), the registered premium viewer,
    /// and the server accounts a login brings (team, collaboration, collaboration trial).
    /// Registration and trials are only ever granted by the registration and support service;
    /// nothing here makes a key or passes a check on its own.
    /// </summary>
    public static partial class LicenseController
    {
        private enum LicenseLevel
        {
            FreeViewer,
            PremiumViewerTrial,
            PremiumViewer,
            Team,
            Collaboration,
            CollaborationTrial
        }

        private const string PurchaseURL = "http://www.vendor.example/restricted/CreateOrder.aspx";
        private const string LearnMoreURL = "http://www.vendor.example/PremiumViewer.aspx";
        private const string CompareVersionsURL = "http://www.vendor.example/CompareVersions.aspx";

        /// <summary>
        /// Raised by SendLicenseStatusChangedEvent, once the main window has shown a new licence
        /// state. The sender is null.
        /// </summary>
        public static event EventHandler LicenseStatusChangedEvent;

        public static void SendLicenseStatusChangedEvent()
        {
            EventHandler handler = LicenseStatusChangedEvent;
            if (handler != null)
                handler(null, EventArgs.Empty);
        }

        /// <summary>
        /// The server account level, filled in by the part that knows the logged-in account. Left
        /// as it is when nobody is logged in.
        /// </summary>
        static partial void GetAccountLevel(ref LicenseLevel level);

        private static LicenseLevel CurrentLevel
        {
            get
            {
                LicenseLevel level = LicenseLevel.FreeViewer;
                if (Settings.Default.Registered)
                    level = LicenseLevel.PremiumViewer;
                else if (IsPremiumViewerTrial())
                    level = LicenseLevel.PremiumViewerTrial;
                GetAccountLevel(ref level);
                return level;
            }
        }

        /// <summary>
        /// The stripped-down edition, which hides the portfolio, secure files and trial offers.
        /// </summary>
        public static bool IsBasicViewer()
        {
            return Settings.Default.BasicViewer;
        }

        /// <summary>
        /// A premium viewer trial that has been granted and whose expiry date has not passed.
        /// </summary>
        public static bool IsPremiumViewerTrial()
        {
            return Settings.Default.PremiumViewerTrialEnabled
                && Settings.Default.PremiumViewerTrialExpirationDate >= DateTime.Today;
        }

        /// <summary>
        /// Anything above the free viewer: a live premium viewer trial, a registered premium
        /// viewer or a licensed server account.
        /// </summary>
        public static bool IsPremium()
        {
            return CurrentLevel != LicenseLevel.FreeViewer;
        }

        /// <summary>
        /// A collaboration trial account is logged in.
        /// </summary>
        public static bool IsTrial()
        {
            return CurrentLevel == LicenseLevel.CollaborationTrial;
        }

        /// <summary>
        /// NoteVault messages come with the collaboration accounts.
        /// </summary>
        public static bool IsNoteVaultEnabled()
        {
            LicenseLevel level = CurrentLevel;
            return level == LicenseLevel.Collaboration || level == LicenseLevel.CollaborationTrial;
        }

        public static string GetLicenseTypeString()
        {
            return GetLicenseTypeString(false);
        }

        /// <summary>
        /// The name of the licence in force, e.g. "LiveProject Free Viewer". With showStatus a
        /// running premium viewer trial also tells its days left.
        /// </summary>
        public static string GetLicenseTypeString(bool showStatus)
        {
            switch (CurrentLevel)
            {
                case LicenseLevel.PremiumViewerTrial:
                    if (showStatus)
                    {
                        int days = (Settings.Default.PremiumViewerTrialExpirationDate.Date - DateTime.Today).Days + 1;
                        return "LiveProject Premium Viewer (Trial - " + days.ToString() + (days == 1 ? " day left)" : " days left)");
                    }
                    return "LiveProject Premium Viewer (Trial)";
                case LicenseLevel.PremiumViewer:
                    return "LiveProject Premium Viewer";
                case LicenseLevel.Team:
                    return "LiveProject Team";
                case LicenseLevel.Collaboration:
                    return "LiveProject Collaboration";
                case LicenseLevel.CollaborationTrial:
                    return "LiveProject Collaboration (Trial)";
                default:
                    return IsBasicViewer() ? "LiveProject Basic Viewer" : "LiveProject Free Viewer";
            }
        }

        /// <summary>
        /// The licence part of the utm_source parameter of the web links ("LP_" is put in front
        /// by the callers).
        /// </summary>
        public static string GetUtmSource()
        {
            return CurrentLevel.ToString();
        }

        /// <summary>
        /// True when the version installed before this start is older than version. A first
        /// install (no version recorded) or an unreadable version counts as not older.
        /// </summary>
        public static bool IsLastInstalledVersionOlderThan(string version)
        {
            string last = Settings.Default.LastInstalledVersion;
            if (string.IsNullOrEmpty(last))
                return false;
            try
            {
                return new Version(last) < new Version(version);
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Asks the registration and support service about the licence key of this machine (a
        /// machine without a key has no registration). The registration holds only while the
        /// service confirms it; a trial expiry date the service sends replaces the stored one.
        /// Returns true when the licence in force changed.
        /// </summary>
        public static bool CheckSupport()
        {
            LicenseLevel before = CurrentLevel;
            LPSSupport support = new LPSSupport();
            support.code = LiveProjectClassLibrary.RegistryManagement.LiveProjectLicenseKey;
            LPSReturnStatus result = null;
            if (!string.IsNullOrEmpty(support.code))
            {
                DataManagerServerDataFacade facade = new DataManagerServerDataFacade();
                using (System.Threading.ManualResetEvent answered = new System.Threading.ManualResetEvent(false))
                {
                    facade.GetSupportCompletedEvent += delegate(LPSReturnStatus R, LPSSupport S) { result = R; support = S; answered.Set(); };
                    facade.GetSupportByCode(support);
                    answered.WaitOne();
                }
            }
            Settings.Default.Registered = result != null && result.Success;
            if (Settings.Default.Registered && support.expiration_date != DateTime.MinValue)
                Settings.Default.PremiumViewerTrialExpirationDate = support.expiration_date;
            return CurrentLevel != before;
        }

        /// <summary>
        /// Whether the user may look for updates; the registry policy DisableUpdateUI takes that
        /// away.
        /// </summary>
        public static bool CheckUpdateStatus()
        {
            return !LiveProjectClassLibrary.RegistryManagement.DisableUpdateUI;
        }

        /// <summary>
        /// Opens the order page; campaign tells which prompt sent the user.
        /// </summary>
        public static void Purchase(string campaign)
        {
            LaunchURL(PurchaseURL, campaign);
        }

        public static void LearnMore()
        {
            LaunchURL(LearnMoreURL, "learnmore");
        }

        public static void CompareVersions()
        {
            LaunchURL(CompareVersionsURL, "compareversions");
        }

        /// <summary>
        /// The user chose to go on with the free viewer: the notice to free viewer users is
        /// opened, once.
        /// </summary>
        public static void ContinuePersonalUse()
        {
            if (Settings.Default.ContinuePersonalUseWebSiteLaunched)
                return;
            Settings.Default.ContinuePersonalUseWebSiteLaunched = true;
            ProcessServices.LaunchProcessInSeperateThread(String.Format("{0}?utm_source=LP_{1}", Settings.Default.ContinuePersonalUseURL, GetUtmSource()));
        }

        public static bool Trial()
        {
            return Trial(null);
        }

        /// <summary>
        /// Signs up for the collaboration trial: the sign-up form has the server make the new
        /// account. Returns true once it is made, so the user logs in with it.
        /// </summary>
        public static bool Trial(Form owner)
        {
            using (SignupForTrialDialog dialog = new SignupForTrialDialog())
            {
                return dialog.ShowDialog(owner) == DialogResult.OK;
            }
        }

        private static void LaunchURL(string url, string campaign)
        {
            ProcessServices.LaunchProcessInSeperateThread(String.Format("{0}?utm_source=LP_{1}&utm_medium=application&utm_campaign={2}", url, GetUtmSource(), campaign));
        }
    }
}
