/*
 * Builds the COLUMNLIST cookie that tells Bugzilla which columns to show in a bug list. It
 * translates the program's own column identifiers into Bugzilla column names and joins them with
 * escaped spaces. SetColumnList must run before ColumnListCookie returns anything but null, and
 * each call replaces the cookie. ApplicationIcons gathers icons for the user interface. Some come
 * from Windows through SystemFileInfo, by file extension or folder state, and the others from the
 * project resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ObraRo;
using System.Net;
using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// This deals with the COLUMNLIST cookie for Bugzilla
    /// </summary>
    public class BugzillaCookies
    {
        /// <summary>
        /// Built only by SetColumnList; it holds the most recently built cookie.
        /// </summary>
        private Cookie columnListCookie;

        /// <summary>
        /// Returns null until SetColumnList has run at least once.
        /// </summary>
        public Cookie ColumnListCookie
        {
            get { return columnListCookie; }
        }

        public void SetColumnList(List<string> columns)
        {
            // Each call makes a fresh cookie object, so a cookie handed out earlier keeps its old
            // value. The path "/" makes it apply to every path on the server.
            columnListCookie = new Cookie();
            columnListCookie.Name = "COLUMNLIST";
            columnListCookie.Path = "/";
            string Result = string.Empty;
            // resolution always comes first in the value, whatever the input list holds.
            Result += "resolution ";
            // Order follows the input, duplicates are repeated, and identifiers without a case are
            // skipped. For example {"BGZID", "BGZPriority", "BGZStatus"} builds "resolution
            // priority bug_status ", which after trimming and escaping becomes
            // "resolution%20priority%20bug_status".
            foreach (string col in columns)
            {
                // Matching is exact and case-sensitive, as with any string switch.
                switch (col)
                {
                    // No column is added for the bug ID.
                    case "BGZID":
                        break;
                    case "BGZAlias":
                        Result += BGZ_ALIAS + " ";
                        break;
                    case "BGZAssignedTo":
                        Result += BGZ_ASSIGNEE + " ";
                        break;
                    case "BGZAssignedToRealName":
                        Result += BGZ_ASSIGNEE_RN + " ";
                        break;
                    case "BGZChanged":
                        Result += BGZ_CHANGED + " ";
                        break;
                    case "BGZComponent":
                        Result += BGZ_COMPONENT + " ";
                        break;
                    // BGZFullSummary maps to short_desc, while BGZShortDescription below maps to
                    // short_short_desc.
                    case "BGZFullSummary":
                        Result += BGZ_FULLSUMMARY + " ";
                        break;
                    case "BGZRepPlatform":
                        Result += BGZ_HARDWARE + " ";
                        break;
                    case "BGZKeywords":
                        Result += BGZ_KEYWORDS + " ";
                        break;
                    case "BGZOpened":
                        Result += BGZ_OPENED + " ";
                        break;
                    case "BGZOS":
                        Result += BGZ_OS + " ";
                        break;
                    case "BGZPriority":
                        Result += BGZ_PRIORITY + " ";
                        break;
                    case "BGZProduct":
                        Result += BGZ_PRODUCT + " ";
                        break;
                    case "BGZQAContact":
                        Result += BGZ_QACONTACT + " ";
                        break;
                    case "BGZQAContactRealName":
                        Result += BGZ_QACONTACT_RN + " ";
                        break;
                    case "BGZReportedBy":
                        Result += BGZ_REPORTER + " ";
                        break;
                    case "BGZReportedByRealName":
                        Result += BGZ_REPORTER_RN + " ";
                        break;
                    // Adds nothing because resolution is already written at the start, so it never
                    // appears twice.
                    case "BGZResolution":
                        break;
                    case "BGZSeverity":
                        Result += BGZ_SEVERITY + " ";
                        break;
                    case "BGZStatus":
                        Result += BGZ_STATUS + " ";
                        break;
                    case "BGZShortDescription":
                        Result += BGZ_SUMMARY + " ";
                        break;
                    case "BGZTarget":
                        Result += BGZ_TARGET + " ";
                        break;
                    case "BGZVersion":
                        Result += BGZ_VERSION + " ";
                        break;
                    case "BGZVotes":
                        Result += BGZ_VOTES + " ";
                        break;
                    case "BGZWhiteBoard":
                        Result += BGZ_WHITEBOARD + " ";
                        break;
                    case "BGZDeadline":
                        Result += BGZ_DEADLINE + " ";
                        break;
                    case "BGZEstimatatedTime":
                        Result += BGZ_ESTIMATED_TIME + " ";
                        break;
                    case "BGZRemainingTime":
                        Result += BGZ_REMAINING_TIME + " ";
                        break;
                    case "BGZActualTime":
                        Result += BGZ_ACTUAL_TIME + " ";
                        break;
                    case "BGZPercentComplete":
                        Result += BGZ_PERCENT_COMPLETE + " ";
                        break;
                }

            }
            // It seems that encoding the space with + confuses bugzilla
            // this will convert those spaces rather to %20.
            columnListCookie.Value = Uri.EscapeDataString(Result.Trim());
        }

        #region Definition of all column types in Bugzilla
        /// <summary>
        /// Bugzilla column names as written into the cookie value; SetColumnList picks among them
        /// by the program's column identifiers.
        /// </summary>
        public const string BGZ_ALIAS = "alias";
        public const string BGZ_OPENED = "opendate";
        public const string BGZ_CHANGED = "changeddate";
        public const string BGZ_SEVERITY = "bug_severity";
        public const string BGZ_PRIORITY = "priority";
        public const string BGZ_HARDWARE = "rep_platform";
        public const string BGZ_ASSIGNEE = "assigned_to";
        public const string BGZ_ASSIGNEE_RN = "assigned_to_realname";
        public const string BGZ_REPORTER = "reporter";
        public const string BGZ_REPORTER_RN = "reporter_realname";
        public const string BGZ_STATUS = "bug_status";
        public const string BGZ_RESOLUTION = "resolution";
        public const string BGZ_PRODUCT = "product";
        public const string BGZ_COMPONENT = "component";
        public const string BGZ_VERSION = "version";
        public const string BGZ_OS = "op_sys";
        public const string BGZ_VOTES = "votes";
        public const string BGZ_TARGET = "target_milestone";
        public const string BGZ_QACONTACT = "qa_contact";
        public const string BGZ_QACONTACT_RN = "qa_contact_realname";
        public const string BGZ_WHITEBOARD = "status_whiteboard";
        public const string BGZ_KEYWORDS = "keywords";
        public const string BGZ_FULLSUMMARY = "short_desc";
        public const string BGZ_SUMMARY = "short_short_desc";
        public const string BGZ_DEADLINE = "deadline";
        public const string BGZ_ESTIMATED_TIME = "estimated_time";
        public const string BGZ_REMAINING_TIME = "remaining_time";
        public const string BGZ_ACTUAL_TIME = "actual_time";
        public const string BGZ_PERCENT_COMPLETE = "percentage_complete";
        #endregion Definition of all column types in Bugzilla
    }

    /// <summary>
    /// A class that can hold a bunch of icons. 
    /// </summary>
    public class ApplicationIcons
    {
        #region windows icons
        /// <summary>
        /// Tries to get the icon that is registered with Windows for
        /// some file. It needs the filename.
        /// </summary>
        internal static Icon GetIconByExtension(string filename, bool largeIcon)
        {
            // Small by default; largeIcon switches the requested size to Large.
            SystemFileInfo.IconSize sz = SystemFileInfo.IconSize.Small;
            if (largeIcon)
                sz = SystemFileInfo.IconSize.Large;

            // The whole filename is passed to SystemFileInfo; a null result triggers the fallback
            // below.
            Icon returnIcon = SystemFileInfo.GetSystemFileExtIcon(filename, sz);
            // When no icon comes back, a system open-folder icon stands in.
            if (returnIcon == null)
            {
                if (!largeIcon)
                    return ApplicationIcons.UnknownExtensionSmall;
                else
                    return ApplicationIcons.UnknownExtensionLarge;
            }
            else
                return returnIcon;
        }

        /// <summary>
        /// Each access asks SystemFileInfo again; nothing is cached in this class.
        /// </summary>
        internal static Icon UnknownExtensionSmall
        {
            get { return SystemFileInfo.GetSystemFolderIcon(SystemFileInfo.FolderState.Open, SystemFileInfo.IconSize.Small); }
        }
        internal static Icon UnknownExtensionLarge
        {
            get { return SystemFileInfo.GetSystemFolderIcon(SystemFileInfo.FolderState.Open, SystemFileInfo.IconSize.Small); }
        }
        internal static Icon OpenFolderSmall
        {
            get { return SystemFileInfo.GetSystemFolderIcon(SystemFileInfo.FolderState.Open, SystemFileInfo.IconSize.Small); }
        }
        internal static Icon OpenFolderLarge
        {
            get { return SystemFileInfo.GetSystemFolderIcon(SystemFileInfo.FolderState.Open, SystemFileInfo.IconSize.Large); }
        }
        internal static Icon ClosedFolderSmall
        {
            get { return SystemFileInfo.GetSystemFolderIcon(SystemFileInfo.FolderState.Closed, SystemFileInfo.IconSize.Small); }
        }
        internal static Icon ClosedFolderLarge
        {
            get { return SystemFileInfo.GetSystemFolderIcon(SystemFileInfo.FolderState.Closed, SystemFileInfo.IconSize.Large); }
        }
        /// <summary>
        /// The resource icons come from the project's generated Properties.Resources.
        /// </summary>
        internal static Icon favicon
        {
            get { return DashBoard.Properties.Resources.favicon; }
        }
        internal static Icon Sharing
        {
            get { return DashBoard.Properties.Resources.Sharing; }
        }

        /// <summary>
        /// Four tray icon variants from resources; which one is shown is left to the caller.
        /// </summary>
        internal static Icon SystemTrayIcon
        {
            get { return DashBoard.Properties.Resources.SystemTrayIcon; }
        }
        internal static Icon SystemTrayIconWithAlarm
        {
            get { return DashBoard.Properties.Resources.SystemTrayIconWithAlarm; }
        }
        internal static Icon SystemTrayIconWithAlarmAndEnvelope
        {
            get { return DashBoard.Properties.Resources.SystemTrayIconWithAlarmAndEnvelope; }
        }
        internal static Icon SystemTrayIconWithEnvelope
        {
            get { return DashBoard.Properties.Resources.SystemTrayIconWithEnvelope; }
        }
        #endregion
    }

}
