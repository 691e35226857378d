using System;
using System.ComponentModel;

namespace GlobalConstants
{
    public static class LPConstants
    {
        #region License
        public const uint ProfessionalSpace = 2;
        /// <summary>
        /// Size in bytes for ProfessionalSpace, counted as 2 * 1024^3 = 2147483648, so
        /// ProfessionalSpace is in gigabytes. Change both values together.
        /// </summary>
        public const ulong ProfessionalSpaceBytes = 2147483648UL;
        public const uint TeamViewerSpace = 2;
        public const ulong TeamViewerSpaceBytes = 2147483648UL;
        public const uint PremiumViewerSpace = 0;
        public const ulong PremiumViewerSpaceBytes = 0UL;
        public const uint TrialSpace = 100;
        /// <summary>
        /// Size in bytes for TrialSpace, counted as 100 * 1024 * 1024 = 104857600, so TrialSpace is
        /// in megabytes, not gigabytes like the other space values.
        /// </summary>
        public const ulong TrialSpaceBytes = 104857600UL;
        public const uint TrialDays = 14;
        public const uint CollaborationTrialDays = 30;
        public const string LPPVSupportDuration = "one year";
        public const uint TrialLicenses = 10;
        /// <summary>
        /// Numbering starts at 1, so a value of 0 matches no licence type.
        /// </summary>
        public enum USER_LICENSE_TYPE
        {
            [Description("Team")]
            TEAM = 1,

            [Description("Collaboration")]
            COLLABORATION,

            [Description("Viewer")]
            VIEWER
        }

        public const double ProfessionalPrice = 99.95;
        public const double ProfessionalPriceMonthly = 14.99;
        public const double TeamViewerPriceMonthly = 9.99;
        public const double TeamViewerPriceYearly = 49.99;
        public const double PremiumViewerPriceMonthly = 34.95;
        public const double PremiumViewerPriceYearly = 34.95;
        public const double PremiumViewerPricePerpetual = 34.95;
        /// <summary>
        /// Offset for user counter value to decypt the count value from shift register
        /// </summary>
        public const UInt32 DownloadCounterOffset = 335298;
        /// <summary>
        /// This values is the error return for axis request on user counter
        /// </summary>
        public const UInt32 DownloadCounterErrorValue = 575219;
        /// <summary>
        /// Parameters used to track referrer for the livepresenter and livereview help website
        /// </summary>
        public const string LiveProjectHelpURLParameters = "utm_medium=Helptab&utm_campaign=Help";
        public const string LiveProjectHelp3rdPartyURLParameters = "utm_medium=Helptab&utm_campaign=Help_3rd";
        /// <summary>
        /// Parameters used to track referrer for the livepresenter and livereview upgrade dialog of the software
        /// </summary>
        public const string LiveProjectUpgradeParameters = "utm_medium=dialog&utm_campaign=upgrade";
        public const string LiveProject3rdPartyUpgradeParameters = "utm_source=LiveProject&utm_medium=dialog&utm_campaign=upgrade_3rd";
        /// <summary>
        /// Parameters used to track referrer for the livepresenter and livereview rotator dialog of the software
        /// </summary>
        public const string LiveProjectRotatorParameters = "LiveProject&utm_medium=rotator&utm_campaign=promo";
        /// <summary>
        /// Parameters used to track referrer for the extras dialog of the software
        /// </summary>
        public const string LiveProjectExtrasParameters = "utm_medium=dialog&utm_campaign=extras";

        /// <summary>
        /// Parameters added to the menu help live url
        /// </summary>
        public const string LiveProjectMenuHelpParameters = "utm_medium=menu&utm_campaign=Help";
        #endregion License

        #region MUD
        /// <summary>
        /// Tiers are inclusive and meet with no gap: 50-149, 150-299, 300-699 and 700-9999. Counts
        /// below 50 or above 9999 fall in no tier. Edit a boundary in the neighbouring tier as
        /// well.
        /// </summary>
        public const UInt32 MUD1from = 50;
        public const UInt32 MUD1to = 149;
        /// <summary>
        /// Percentages are whole numbers, so 10 means ten percent.
        /// </summary>
        public const double MUD1percent = 10;
        public const UInt32 MUD2from = 150;
        public const UInt32 MUD2to = 299;
        public const double MUD2percent = 20;
        public const UInt32 MUD3from = 300;
        public const UInt32 MUD3to = 699;
        public const double MUD3percent = 25;
        public const UInt32 MUD4from = 700;
        public const UInt32 MUD4to = 9999;
        public const double MUD4percent = 30;

        public static DateTime GetPastDateTime()
        {
            // The Unix epoch, with DateTime.Kind left as Unspecified.
            return new DateTime(1970, 1, 1);
        }

        public static DateTime GetPerpetualDateTime()
        {
            // Stays five years below DateTime.MaxValue, so adding a few years or days to this date
            // does not throw ArgumentOutOfRangeException.
            return DateTime.MaxValue.AddYears(-5);
        }
        #endregion MUD

        /// <summary>
        /// A count of days.
        /// </summary>
        public const UInt32 DefaultPaymentOffsetDays = 7;
    }
}
