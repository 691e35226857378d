/*
 * Decides which change-tracking items are shown: single server transaction details, change lists
 * and transaction notes. Each instance holds its own filter switches and age limits, seeded from
 * the shared user settings through the static Default properties. SetAsDefault writes the instance
 * values back into those settings, UseDefault reloads them and UseFactory puts back fixed values.
 * Each Show method tests in a fixed order: first its switch, then the cleared-ID lists kept in the
 * settings, then an age window measured in minutes back from local DateTime.Now.
 * ShowChangesToChanges combines the change-list and note checks for one task.
 */
using System;
using Logging = ObraRo.Logging;
using DashBoard;
using DashBoard.Properties;

namespace DashBoard
{
    public class ProjectTransactionHelper
    {
        /// <summary>
        /// ShowDetail treats ALL and MINE alike; only NONE hides every detail there.
        /// </summary>
        public enum SHOWTRANSACTIONS
        {
            ALL,
            MINE,
            NONE
        }

        /// <summary>
        /// Field initializers read the static defaults, so each new helper starts from whatever
        /// Settings.Default holds when the helper is created.
        /// </summary>
        public SHOWTRANSACTIONS ShowTransactions = ShowTransactionsDefault;

        public bool ShowErrorChanges = ShowErrorChangesDefault;
        public bool ShowOrphanChanges = ShowOrphanChangesDefault;

        public bool ShowAcceptedChanges = ShowAcceptedChangesDefault;
        /// <summary>
        /// Age limits are in minutes; each Show method subtracts its limit from the current local
        /// time to get the oldest time that is still shown.
        /// </summary>
        public decimal MaxShowAcceptedChangeAge = MaxShowAcceptedChangeAgeDefault;

        public bool ShowRejectedChanges = ShowRejectedChangesDefault;
        public decimal MaxShowRejectedChangeAge = MaxShowRejectedChangeAgeDefault;

        public bool ShowChangedChanges = ShowChangedChangesDefault;
        public decimal MaxShowChangedChangeAge = MaxShowChangedChangeAgeDefault;

        public bool ShowSuggestedValue = ShowSuggestedValueDefault;

        #region Default Settings
        /// <summary>
        /// These constants hold the same values that UseFactory assigns.
        /// </summary>
        private const SHOWTRANSACTIONS ShowTransactionsFactory = SHOWTRANSACTIONS.ALL;

        
        private const bool ShowErrorChangesFactory = true;
        private const bool ShowOrphanChangesFactory = false;

        private const bool ShowAcceptedChangesFactory = true;
        /// <summary>
        /// 3*24*60 = 4320 minutes, a three-day window; the rejected limit below is the same.
        /// </summary>
        static readonly decimal MaxShowAcceptedChangeAgeFactory = 3 * 24 * 60;

        private const bool ShowRejectedChangesFactory = true;
        static readonly decimal MaxShowRejectedChangeAgeFactory = 3 * 24 * 60;

        private const bool ShowChangedChangesFactory = true;
        /// <summary>
        /// 320 minutes, about five hours and twenty minutes, for changed items.
        /// </summary>
        static readonly decimal MaxShowChangedChangeAgeFactory = 320;

        private const bool ShowSuggestedValueFactory = false;

        public static SHOWTRANSACTIONS ShowTransactionsDefault
        {
            get
            {
                // Stored as an int; ALL, MINE and NONE map to 0, 1 and 2 in declaration order.
                return (SHOWTRANSACTIONS)Settings.Default.ShowTransactions;
            }
            set
            {
                Settings.Default.ShowTransactions = (int)value;
            }
        }

        public static bool ShowErrorChangesDefault
        {
            get
            {
                return Settings.Default.ShowErrorChanges;
            }
            set
            {
                Settings.Default.ShowErrorChanges = value;
            }
        }
        public static bool ShowOrphanChangesDefault
        {
            get
            {
                return Settings.Default.ShowOrphanChanges;
            }
            set
            {
                Settings.Default.ShowOrphanChanges = value;
            }
        }

        public static bool ShowAcceptedChangesDefault
        {
            get
            {
                return Settings.Default.ShowAcceptedChanges;
            }

            set
            {
                Settings.Default.ShowAcceptedChanges = value;
            }
        }

        public static decimal MaxShowAcceptedChangeAgeDefault
        {
            get
            {
                return Settings.Default.MaxShowAcceptedChangeAge;
            }

            set
            {
                Settings.Default.MaxShowAcceptedChangeAge = value;
            }
        }

        public static bool ShowRejectedChangesDefault
        {
            get
            {
                return Settings.Default.ShowRejectedChanges;
            }
            set
            {
                Settings.Default.ShowRejectedChanges = value;
            }
        }

        public static decimal MaxShowRejectedChangeAgeDefault
        {
            get
            {
                return Settings.Default.MaxShowRejectedChangeAge;
            }

            set
            {
                Settings.Default.MaxShowRejectedChangeAge = value;
            }
        }

        public static bool ShowChangedChangesDefault
        {
            get
            {
                return Settings.Default.ShowChangedChanges;
            }
            set
            {
                Settings.Default.ShowChangedChanges = value;
            }
        }

        public static decimal MaxShowChangedChangeAgeDefault
        {
            get
            {
                return Settings.Default.MaxShowChangedChangeAge;
            }

            set
            {
                Settings.Default.MaxShowChangedChangeAge = value;
            }
        }

        public static bool ShowSuggestedValueDefault
        {
            get
            {
                return Settings.Default.ShowSuggestedValue;
            }
            set
            {
                Settings.Default.ShowSuggestedValue = value;
            }
        }

        /// <summary>
        /// Copies all ten instance values into Settings.Default, so helpers created afterwards, and
        /// later UseDefault calls, start from these values.
        /// </summary>
        public void SetAsDefault()
        {
            ShowTransactionsDefault = ShowTransactions;
            ShowErrorChangesDefault = ShowErrorChanges;
            ShowOrphanChangesDefault = ShowOrphanChanges;
            ShowAcceptedChangesDefault = ShowAcceptedChanges;
            MaxShowAcceptedChangeAgeDefault = MaxShowAcceptedChangeAge;
            ShowRejectedChangesDefault = ShowRejectedChanges;
            MaxShowRejectedChangeAgeDefault = MaxShowRejectedChangeAge;
            ShowChangedChangesDefault = ShowChangedChanges;
            MaxShowChangedChangeAgeDefault = MaxShowChangedChangeAge;
            ShowSuggestedValueDefault = ShowSuggestedValue;
        }

        /// <summary>
        /// The reverse of SetAsDefault: overwrites all ten instance values with what the settings
        /// hold now, discarding any changes made on this instance.
        /// </summary>
        public void UseDefault()
        {
            ShowTransactions = ShowTransactionsDefault;
            ShowErrorChanges = ShowErrorChangesDefault;
            ShowOrphanChanges = ShowOrphanChangesDefault;
            ShowAcceptedChanges = ShowAcceptedChangesDefault;
            MaxShowAcceptedChangeAge = MaxShowAcceptedChangeAgeDefault;
            ShowRejectedChanges = ShowRejectedChangesDefault;
            MaxShowRejectedChangeAge = MaxShowRejectedChangeAgeDefault;
            ShowChangedChanges = ShowChangedChangesDefault;
            MaxShowChangedChangeAge = MaxShowChangedChangeAgeDefault;
            ShowSuggestedValue = ShowSuggestedValueDefault;
        }

        /// <summary>
        /// Resets only this instance; Settings.Default stays unchanged until SetAsDefault is
        /// called.
        /// </summary>
        public void UseFactory()
        {
            ShowTransactions = SHOWTRANSACTIONS.ALL;
            ShowErrorChanges = true;
            ShowOrphanChanges = false;
            ShowAcceptedChanges = true;
            MaxShowAcceptedChangeAge = 3 * 24 * 60;
            ShowRejectedChanges = true;
            MaxShowRejectedChangeAge = 3 * 24 * 60;
            ShowChangedChanges = true;
            MaxShowChangedChangeAge = 320;
            ShowSuggestedValue = false;
        }
        #endregion

        #region Show Filters

        /// <summary>
        /// Filters one server detail. NONE hides everything, and accepted or rejected details whose
        /// ID the user has cleared are hidden before the status switch is reached.
        /// </summary>
        public bool ShowDetail(net.liveprojectserver.ServerTransactionDetail detail)
        {
            if (ShowTransactions == SHOWTRANSACTIONS.NONE)
            {
                return false;
            }

            if (detail.status == net.liveprojectserver.TD_STATUS.ACCEPTED ||
                detail.status == net.liveprojectserver.TD_STATUS.REJECTED)
            {
                if (Settings.Default.ClearedTransactionDetailIDs.Contains(detail.transaction_project_detail_id))
                {
                    return false;
                }
            }

            // ERROR and ORPHAN depend only on their switches and have no age limit. ACCEPTED and
            // REJECTED go through the age-limited checks, PENDING is always shown, and any other
            // status is hidden.
            switch (detail.status)
            {
                case net.liveprojectserver.TD_STATUS.ERROR:
                    {
                        if (!ShowErrorChanges)
                        {
                            return false;
                        }
                    }
                    break;
                case net.liveprojectserver.TD_STATUS.ORPHAN:
                    {
                        if (!ShowOrphanChanges)
                        {
                            return false;
                        }
                    }
                    break;
                case net.liveprojectserver.TD_STATUS.ACCEPTED:
                    {
                        return ShowAccepted(detail);
                    }
                case net.liveprojectserver.TD_STATUS.REJECTED:
                    {
                        return ShowRejected(detail);
                    }
                case net.liveprojectserver.TD_STATUS.PENDING:
                    {
                    }
                    break;
                default:
                    {
                        return false;
                    }
            }
            return true;
        }

        /// <summary>
        /// Shows a change list if its switch is on and any transaction was sent, modified or
        /// approved within MaxShowChangedChangeAge minutes; the first such transaction decides the
        /// result. For example, with 320 minutes at 14:00, anything touched at or after 08:40
        /// counts.
        /// </summary>
        public bool ShowChanged(ChangeListDescriptor CLD)
        {
            try
            {
                if (!ShowChangedChanges)
                {
                    return false;
                }

                DateTime DTNow = DateTime.Now;
                DateTime Limit = DTNow - TimeSpan.FromMinutes((double)MaxShowChangedChangeAge);

                for (int i = 0; i < CLD.Transactions.Count; ++i)
                {
                    if (CLD.GetSentTime(i) >= Limit ||
                        CLD.GetModifiedTime(i) >= Limit ||
                        CLD.GetApprovedTime(i) >= Limit)
                    {
                        // A detail at the same index can hide the list. The cleared IDs and
                        // cleared times are parallel lists read at one index, and the list stays
                        // hidden only while the stored time equals the current modified time, so a
                        // later modification makes it show again.
                        if (CLD.AllDetails != null && CLD.AllDetails.Count > i)
                        {
                            int clearedIndex = Settings.Default.ClearedChangedTransactionDetailIDs.IndexOf(CLD.AllDetails[i].transaction_project_detail_id);
                            if (clearedIndex != -1)
                            {
                                DateTime clearedTime = (DateTime)Settings.Default.ClearedChangedTransactionDetailTimes[clearedIndex];
                                if (clearedTime == CLD.GetModifiedTime(i))
                                {
                                    return false;
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged, and the change list is then treated as hidden.
                Logging.Log(e);
            }
            return false;
        }

        /// <summary>
        /// A note is hidden once its ID is in the cleared-note list. Otherwise it shows while its
        /// sent time, converted to local time to match DateTime.Now, falls inside the changed-age
        /// window.
        /// </summary>
        public bool ShowChanged(LPSTransactionNote note)
        {
            if (!ShowChangedChanges)
            {
                return false;
            }

            if (Settings.Default.ClearedTransactionNoteIDs.Contains(note.transaction_note_data.transaction_note_id))
            {
                return false;
            }

            DateTime Limit = DateTime.Now - TimeSpan.FromMinutes((double)MaxShowChangedChangeAge);

            return note.transaction_note_data.sent_time.ToLocalTime() >= Limit;
        }

        /// <summary>
        /// The list must be accepted and not fully cleared; an empty AllDetails leaves allCleared
        /// true, so the list is hidden. After that it shows if any transaction's approval time
        /// falls within the accepted-age window.
        /// </summary>
        public bool ShowAccepted(ChangeListDescriptor CLD)
        {
            if (!ShowAcceptedChanges ||
                !CLD.IsAccepted)
            {
                return false;
            }

            bool allCleared = true;
            for (int j = 0; j < CLD.AllDetails.Count; ++j)
            {
                if (!Settings.Default.ClearedTransactionDetailIDs.Contains(CLD.AllDetails[j].transaction_project_detail_id))
                {
                    allCleared = false;
                    break;
                }
            }
            if (allCleared)
            {
                return false;
            }

            DateTime DTNow = DateTime.Now;
            DateTime Limit = DTNow - TimeSpan.FromMinutes((double)MaxShowAcceptedChangeAge);

            // Only approval times count here, whereas ShowChanged also accepts sent and modified
            // times.
            for (int i = 0; i < CLD.Transactions.Count; ++i)
            {
                if (CLD.GetApprovedTime(i) >= Limit)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Detail version: the status must be ACCEPTED, the ID must not be cleared, and
        /// approval_time converted to local time must fall within the window. With 4320 minutes, a
        /// detail approved exactly three days ago still shows, because the test is &gt;=.
        /// </summary>
        public bool ShowAccepted(net.liveprojectserver.ServerTransactionDetail detail)
        {
            if (!ShowAcceptedChanges ||
                detail.status != net.liveprojectserver.TD_STATUS.ACCEPTED)
            {
                return false;
            }

            if (Settings.Default.ClearedTransactionDetailIDs.Contains(detail.transaction_project_detail_id))
            {
                return false;
            }

            DateTime DTNow = DateTime.Now;
            DateTime Limit = DTNow - TimeSpan.FromMinutes((double)MaxShowAcceptedChangeAge);

            return detail.approval_time.ToLocalTime() >= Limit;
        }

        /// <summary>
        /// Mirrors ShowAccepted for rejected lists, using IsRejected and the rejected-age limit,
        /// and it also tests the window against approval times.
        /// </summary>
        public bool ShowRejected(ChangeListDescriptor CLD)
        {
            if (!ShowRejectedChanges ||
                !CLD.IsRejected)
            {
                return false;
            }

            bool allCleared = true;
            for (int j = 0; j < CLD.AllDetails.Count; ++j)
            {
                if (!Settings.Default.ClearedTransactionDetailIDs.Contains(CLD.AllDetails[j].transaction_project_detail_id))
                {
                    allCleared = false;
                    break;
                }
            }
            if (allCleared)
            {
                return false;
            }

            DateTime DTNow = DateTime.Now;
            DateTime Limit = DTNow - TimeSpan.FromMinutes((double)MaxShowRejectedChangeAge);

            for (int i = 0; i < CLD.Transactions.Count; ++i)
            {
                if (CLD.GetApprovedTime(i) >= Limit)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same checks as the accepted detail version, but with REJECTED status and the
        /// rejected-age limit.
        /// </summary>
        public bool ShowRejected(net.liveprojectserver.ServerTransactionDetail detail)
        {
            if (!ShowRejectedChanges ||
                detail.status != net.liveprojectserver.TD_STATUS.REJECTED)
            {
                return false;
            }

            if (Settings.Default.ClearedTransactionDetailIDs.Contains(detail.transaction_project_detail_id))
            {
                return false;
            }

            DateTime DTNow = DateTime.Now;
            DateTime Limit = DTNow - TimeSpan.FromMinutes((double)MaxShowRejectedChangeAge);

            return detail.approval_time.ToLocalTime() >= Limit;
        }

        /// <summary>
        /// Returns true as soon as one change list or note passes ShowChanged, trying change lists
        /// first; a task with neither returns false. Both ShowChanged overloads check
        /// ShowChangedChanges first, so turning that switch off makes this false for every task.
        /// </summary>
        public bool ShowChangesToChanges(DMBase task)
        {
            foreach (ChangeListDescriptor change in task.changes)
            {
                if (ShowChanged(change))
                {
                    return true;
                }
            }
            foreach (LPSTransactionNote note in task.Comments)
            {
                if (ShowChanged(note))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
