using System;
using DashBoard.Properties;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    public static partial class LicenseController
    {
        /// <summary>
        /// A logged-in account with a licence raises the level to its account type.
        /// </summary>
        static partial void GetAccountLevel(ref LicenseLevel level)
        {
            ServerDataCache cache = UserAccountServer.Cache;
            if (!AccountLogin.LoggedIn || cache == null || cache.License == null)
                return;

            switch (cache.AccountType)
            {
                case net.liveprojectserver.ACCOUNT_TYPES.STANDARD:
                    level = LicenseLevel.Team;
                    break;
                case net.liveprojectserver.ACCOUNT_TYPES.PROFESSIONAL:
                    level = LicenseLevel.Collaboration;
                    break;
                case net.liveprojectserver.ACCOUNT_TYPES.PROFESSIONAL_TRIAL:
                    level = LicenseLevel.CollaborationTrial;
                    break;
            }
        }

        /// <summary>
        /// The logged-in user may collaborate (make and manage suggestions).
        /// </summary>
        public static bool IsCollaborationEnabled()
        {
            return AccountLogin.LoggedIn && FeatureController.IsAllowed(FeatureController.FeatureType.COLLABORATION_FEATURE, false);
        }

        /// <summary>
        /// The account data at hand carries a licence.
        /// </summary>
        public static bool GetLicenseStatus()
        {
            ServerDataCache cache = UserAccountServer.Cache;
            return cache != null && cache.License != null;
        }

        /// <summary>
        /// Checked when logging in: without a licence the user is told the subscription has
        /// expired and the login is refused.
        /// </summary>
        public static bool CheckLicenseStatus()
        {
            if (GetLicenseStatus())
                return true;
            MessageBoxes.SubscriptionExpired();
            return false;
        }

        /// <summary>
        /// The stored default user has logged in to a server account on this machine before.
        /// </summary>
        public static bool GetDefaultUserLicenseStatus()
        {
            return !string.IsNullOrEmpty(Settings.Default.Email) && UserLoginCache.Instance.UserCount > 0;
        }

        /// <summary>
        /// Tells a running premium viewer trial's days left on the splash screen.
        /// </summary>
        public static void ShowTrialStatus(SplashForm sf)
        {
            if (sf == null || !IsPremiumViewerTrial())
                return;
            sf.Status2 = GetLicenseTypeString(true);
        }
    }
}
