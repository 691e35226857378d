/*
 * Rebuilds a monitor's saved layout from a flat ArrayList of tagged values, and supplies the gantt
 * control with tasks, bar styles, project dates and display settings through the IGantt members.
 * RestoreMonitor first checks the type name and lets the base class read its part. It then reads
 * up to three optional grid configurations, followed by a loop of integer tags, each with its
 * payload, until tag 1000. Many display settings are held as a value plus a matching "Set" flag,
 * filled either by RestoreMonitor or by the setters below. Each getter returns the user value when
 * its flag is set, otherwise the GanttView value or a fixed default, and each setter raises the
 * flag only when the new value differs from what the getter currently returns. Scroll, resize,
 * visible-row and transaction notifications from QDV are passed on to gantt subscribers through
 * the events declared here, and the last two also go to the calendar control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DashBoard.CustomGantt;
using MelnoTia.LiveProject.Localization;
using DashBoard;
using System.Collections.Generic;
using MelnoTia.Windows;
namespace DashBoard
{
    public partial class MonitorControlProject2 : MonitorControlProjectBase, IGantt, ICalendarSource, ITaskUsageSource, IResourceUsageSource, IBaseUsageSource
    {
        /// <summary>
        /// Reads this monitor's section starting at index and returns the index just past it; if
        /// the section is not for this type, index is returned unchanged and nothing counts as
        /// consumed. For example, [typeName, ...base data..., 3, 600, 4, 800, 1000] sets
        /// storedHeight to 600 and storedWidth to 800, and returns the position after the 1000.
        /// </summary>
        public override int RestoreMonitor(ArrayList AL, int index)
        {
            int i = index;
            // The first element must be the full runtime type name of this instance; a subclass
            // instance would not match a list written for this class.
            if (AL[i++].ToString() != this.GetType().ToString())
                return index;
            reloadTransactionsOnInitialRefresh = false;
            // The base class consumes its own fields and returns the position where this class's
            // fields begin.
            i = base.RestoreMonitor(AL, i);

            // Each grid configuration is optional and is read only when the next element is the
            // grid's type name string. This check and the one for CustomerQDV test the same type
            // name, so the first such block goes to QDV and a second one, after the optional
            // resource block, goes to CustomerQDV; order in the list decides the target.
            if ((AL[i] is string) && ((string)AL[i] == typeof(QuickDataGridViewProjectControl).ToString()))
                i = QDV.RestoreTableConfiguration(AL, i);
            if ((AL[i] is string) && ((string)AL[i] == typeof(QuickDataGridViewProjectResourceControl).ToString()))
                i = QDVResource.RestoreTableConfiguration(AL, i);
            if ((AL[i] is string) && ((string)AL[i] == typeof(QuickDataGridViewProjectControl).ToString()))
                i = CustomerQDV.RestoreTableConfiguration(AL, i);

            // A fresh list is created on every restore, so it holds only the tag 71 requests found
            // in this list.
            tryToEnterAdministratorMode = new List<bool>();

            // Bar style records from tag 82 are collected here and applied only when the
            // terminator is reached.
            List<GanttBarStyleItem> barStyles = null;
            // The loop's only exit is tag 1000. A tag with no case is consumed alone, so its
            // payload would be read as the next tag, and a list without 1000 eventually runs past
            // the end of the ArrayList and throws.
            while (true)
            {
                // The tag is unboxed as int, so a non-int element at a tag position throws
                // InvalidCastException.
                switch ((int)AL[i++])
                {
                    // Each of these tags is followed by exactly one payload element, which is
                    // stepped over without being read, so its type does not matter.
                    case 1:
                    case 19:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 33:
                    case 63:
                    case 70:
                    case 83:
                        {
                            // Skip an unused value
                            i++;
                            break;
                        }
                    case 64:
                        {
                            // Restore the project filter
                            int filterID = (int)AL[i++];
                            {
                                // The filter is looked up by its saved ID in ProjectOrganizer, and
                                // whatever the lookup returns is assigned unchanged.
                                ProjFilter = ProjectOrganizer.GetProjectFilter(filterID);
                            }
                            break;
                        }
                    case 79:
                        {
                            // Restore the project task group
                            int groupID = (int)AL[i++];
                            {
                                // Tags 79 and 80 both resolve through GetProjectTaskGroup, while
                                // 85 and 81 use GetProjectResourceGroup.
                                GanttGroup = ProjectOrganizer.GetProjectTaskGroup(groupID);
                            }
                            break;
                        }
                    case 80:
                        {
                            // Restore the task usage group
                            int groupID = (int)AL[i++];
                            {
                                TaskUsageGroup = ProjectOrganizer.GetProjectTaskGroup(groupID);
                            }
                            break;
                        }
                    case 85:
                        {
                            // Restore the resource usage group
                            int groupID = (int)AL[i++];
                            {
                                ResourceUsageGroup = ProjectOrganizer.GetProjectResourceGroup(groupID);
                            }
                            break;
                        }
                    case 81:
                        {
                            // Restore the project Resource group
                            int groupID = (int)AL[i++];
                            {
                                ResourceGroup = ProjectOrganizer.GetProjectResourceGroup(groupID);
                            }
                            break;
                        }
                    case 65:
                        {
                            // Set the alarms
                            int alarmCount = (int)AL[i++];
                            // The payload is a count followed by that many alarm IDs. For example,
                            // [65, 2, 7, 9] adds alarms 7 and 9 and moves i four places. Alarms
                            // are added to the monitor through AddAlarm; nothing here removes
                            // alarms that are already present.
                            for (int alarmIndex = 0; alarmIndex < alarmCount; alarmIndex++)
                            {
                                int alarmID = (int)AL[i++];
                                AddAlarm(ProjectOrganizer.GetProjectAlarm(alarmID));
                            }
                        }
                        break;
                    case 2:
                        {
                            // Current task columns
                            int cols = (int)AL[i++];
                            // The list is cleared before refilling, so a count of 0 leaves it
                            // empty. For example, [2, 3, "A", "B", "C"] yields exactly A, B, C.
                            CurrentColumns.Clear();
                            for (int j = 0; j < cols; j++)
                                CurrentColumns.Add((string)AL[i++]);
                        }
                        break;
                    case 71:
                        {
                            // Administrator mode request
                            tryToEnterAdministratorMode.Add((bool)AL[i++]);
                        }
                        break;
                    case 3:
                        {
                            // storedHeight of window
                            storedHeight = (int)AL[i++];
                        }
                        break;
                    case 4:
                        {
                            // storedWidth of window
                            storedWidth = (int)AL[i++];
                        }
                        break;
                    case 8:
                        {
                            // store uniqueID of the selected task for restoring the selected task
                            taskUniqueID = (int)AL[i++];
                        }
                        break;
                    case 5:
                        {
                            // Restore the transaction settings
                            TransactionSettings.ShowTransactions = (ProjectTransactionHelper.SHOWTRANSACTIONS)AL[i++];
                        }
                        break;
                    case 6:
                        {
                            // Restore the transaction settings
                            TransactionSettings.ShowErrorChanges = (bool)AL[i++];
                        }
                        break;
                    case 7:
                        {
                            // Restore the transaction settings
                            TransactionSettings.ShowOrphanChanges = (bool)AL[i++];
                        }
                        break;
                    case 66:
                        {
                            // Restore the transaction settings
                            TransactionSettings.ShowSuggestedValue = (bool)AL[i++];
                        }
                        break;
                    case 13:
                        {
                            // Restore the transaction settings
                            TransactionSettings.ShowAcceptedChanges = (bool)AL[i++];
                        }
                        break;
                    case 14:
                        {
                            // Restore the transaction settings
                            TransactionSettings.MaxShowAcceptedChangeAge = (decimal)AL[i++];
                        }
                        break;
                    case 15:
                        {
                            // Restore the transaction settings
                            TransactionSettings.ShowRejectedChanges = (bool)AL[i++];
                        }
                        break;
                    case 16:
                        {
                            // Restore the transaction settings
                            TransactionSettings.MaxShowRejectedChangeAge = (decimal)AL[i++];
                        }
                        break;
                    case 17:
                        {
                            // Restore the transaction settings
                            TransactionSettings.ShowChangedChanges = (bool)AL[i++];
                        }
                        break;
                    case 18:
                        {
                            // Restore the transaction settings
                            TransactionSettings.MaxShowChangedChangeAge = (decimal)AL[i++];
                        }
                        break;
                    case 29:
                        {
                            // Current resource columns
                            int cols = (int)AL[i++];
                            // Resource columns follow the same count-then-names layout, replacing
                            // the current list.
                            CurrentResourceColumns.Clear();
                            for (int j = 0; j < cols; j++)
                                CurrentResourceColumns.Add((string)AL[i++]);
                        }
                        break;
                    case 75:
                        {
                            // Current task usage columns
                            int cols = (int)AL[i++];
                            // The task usage column list is replaced the same way.
                            CurrentTaskUsageColumns.Clear();
                            for (int j = 0; j < cols; j++)
                                CurrentTaskUsageColumns.Add((string)AL[i++]);
                        }
                        break;
                    case 86:
                        {
                            // Current resource usage columns
                            int cols = (int)AL[i++];
                            // The resource usage column list is replaced the same way.
                            CurrentResourceUsageColumns.Clear();
                            for (int j = 0; j < cols; j++)
                                CurrentResourceUsageColumns.Add((string)AL[i++]);
                        }
                        break;
                    case 94:
                        {
                            // Current customer columns
                            int cols = (int)AL[i++];
                            // The customer column list is replaced the same way.
                            CurrentCustomerColumns.Clear();
                            for (int j = 0; j < cols; j++)
                                CurrentCustomerColumns.Add((string)AL[i++]);
                        }
                        break;
                    case 31:
                        {
                            // Previous task columns
                            int cols = (int)AL[i++];
                            // The previous column lists (tags 31, 32, 76, 87, 95) use the same
                            // layout and are also cleared first.
                            PreviousColumns.Clear();
                            for (int j = 0; j < cols; j++)
                                PreviousColumns.Add((string)AL[i++]);
                        }
                        break;
                    case 32:
                        {
                            // Previous resource columns
                            int cols = (int)AL[i++];
                            PreviousResourceColumns.Clear();
                            for (int j = 0; j < cols; j++)
                                PreviousResourceColumns.Add((string)AL[i++]);
                        }
                        break;
                    case 76:
                        {
                            // Previous task usage columns
                            int cols = (int)AL[i++];
                            PreviousTaskUsageColumns.Clear();
                            for (int j = 0; j < cols; j++)
                                PreviousTaskUsageColumns.Add((string)AL[i++]);
                        }
                        break;
                    case 87:
                        {
                            // Previous resource usage columns
                            int cols = (int)AL[i++];
                            PreviousResourceUsageColumns.Clear();
                            for (int j = 0; j < cols; j++)
                                PreviousResourceUsageColumns.Add((string)AL[i++]);
                        }
                        break;
                    case 95:
                        {
                            // Previous customer columns
                            int cols = (int)AL[i++];
                            PreviousCustomerColumns.Clear();
                            for (int j = 0; j < cols; j++)
                                PreviousCustomerColumns.Add((string)AL[i++]);
                        }
                        break;
                    case 77:
                        {
                            // Task usage details
                            int count = (int)AL[i++];
                            // Unlike the column lists, details are cleared only when the count is
                            // positive, so a count of 0 keeps whatever details are already there.
                            if (count > 0)
                            {
                                TaskUsageDetails.Clear();
                                for (int j = 0; j < count; j++)
                                    TaskUsageDetails.Add((string)AL[i++]);
                            }
                        }
                        break;
                    case 88:
                        {
                            // Resource usage details
                            int count = (int)AL[i++];
                            // The same rule applies here: a zero count leaves the existing
                            // resource usage details in place.
                            if (count > 0)
                            {
                                ResourceUsageDetails.Clear();
                                for (int j = 0; j < count; j++)
                                    ResourceUsageDetails.Add((string)AL[i++]);
                            }
                        }
                        break;
                    case 58:
                        {
                            // gantt splitter position
                            double distance = (double)AL[i++];
                            // The value is stored as a percentage of the container width. For
                            // example, 25.0 with a width of 800 gives 200 pixels; the int cast
                            // drops any fraction.
                            ganttSplitContainer.SplitterDistance = (int)((distance * ganttSplitContainer.Width) / 100.0);
                        }
                        break;
                    case 9:
                        {
                            // tree splitter position
                            treeSplitContainer.SplitterDistance = (int)AL[i++];
                        }
                        break;
                    case 10:
                        {
                            // monitor splitter position
                            monitorSplitContainer.SplitterDistance = (int)AL[i++];
                        }
                        break;
                    case 11:
                        {
                            // Show/Hide status monitor
                            ToggleStatusMonitor(!(bool)AL[i++]);
                        }
                        break;
                    case 12:
                        {
                            // Show/Hide project tree
                            ToggleProjectTree(!(bool)AL[i++]);
                        }
                        break;
                    case 30:
                        {
                            // Tags 30 and 67 to 69 are single values assigned directly, with only
                            // the cast to check their type.
                            View = (ProjectViews)AL[i++];
                            break;
                        }
                    case 67:
                        {
                            taskTableID = (int)AL[i++];
                            break;
                        }
                    case 68:
                        {
                            resourceTableID = (int)AL[i++];
                            break;
                        }
                    case 69:
                        {
                            AutoFilterEnable = (bool)AL[i++];
                            break;
                        }
                    case 78:
                        {
                            ShowProjectSummaryTask = (bool)AL[i++];
                            break;
                        }
                    case 90:
                        {
                            // The quick filter texts (tags 89 to 93) are restored as plain strings
                            // into separate fields, one per view.
                            tasksQuickFilter = (string)AL[i++];
                            break;
                        }
                    case 91:
                        {
                            taskUsageQuickFilter = (string)AL[i++];
                            break;
                        }
                    case 89:
                        {
                            resourceUsageQuickFilter = (string)AL[i++];
                            break;
                        }
                    case 92:
                        {
                            calendarQuickFilter = (string)AL[i++];
                            break;
                        }
                    case 93:
                        {
                            resourcesQuickFilter = (string)AL[i++];
                            break;
                        }
                    case 34:
                        {
                            // Each user-defined setting raises its Set flag so that the matching
                            // getter prefers this value over the GanttView's.
                            UserVisibleStartDateSet = true;
                            UserVisibleStartDate = (DateTime)AL[i++];
                            break;
                        }
                    case 35:
                        {
                            // User defined End Date
                            UserVisibleEndDateSet = true;
                            UserVisibleEndDate = (DateTime)AL[i++];
                            break;
                        }
                    case 40:
                        {
                            // User defined Always Roll Up
                            UserAlwaysRollUpSet = true;
                            // The same flag-then-value pattern holds for every User* tag in this
                            // section.
                            UserAlwaysRollUp = (bool)AL[i++];
                            break;
                        }
                    case 39:
                        {
                            // User defined Hide Rollup Bars when Summary Expanded
                            UserHideRollupBarsWhenSummaryExpandedSet = true;
                            UserHideRollupBarsWhenSummaryExpanded = (bool)AL[i++];
                            break;
                        }
                    case 36:
                        {
                            // User defined Link Style
                            UserLinkStyleSet = true;
                            UserLinkStyle = (GanttInterfaceHelperClass.LinkStyle)AL[i++];
                            break;
                        }
                    case 38:
                        {
                            // User defined Round Bars to Whole Days
                            UserRoundBarsToWholeDaysSet = true;
                            UserRoundBarsToWholeDays = (bool)AL[i++];
                            break;
                        }
                    case 37:
                        {
                            // User defined Show Task Splits
                            UserShowTaskSplitsSet = true;
                            UserShowTaskSplits = (bool)AL[i++];
                            break;
                        }
                    case 41:
                        {
                            // User defined Zoom Timeline Setting
                            UserZoomSet = true;
                            // Zoom, zoom units and zoom selection are restored as an enum, an int
                            // and an enum respectively.
                            UserZoom = (GanttInterfaceHelperClass.ZOOMUNIT)AL[i++];
                            break;
                        }
                    case 42:
                        {
                            // User defined Zoom Timeline Multiple Setting
                            UserZoomUnitsSet = true;
                            UserZoomUnits = (int)AL[i++];
                            break;
                        }
                    case 62:
                        {
                            // User defined Timeline Selection Mode Setting
                            UserZoomSelectionSet = true;
                            UserZoomSelection = (GanttInterfaceHelperClass.ZOOMSELECTION)AL[i++];
                            break;
                        }
                    case 46:
                        {
                            // User defined Alignment of Top Calendar Header
                            UserTopCalendarHeaderAlignmentSet = true;
                            UserTopCalendarHeaderAlignment = (GanttInterfaceHelperClass.Alignments)AL[i++];
                            break;
                        }
                    case 47:
                        {
                            // User defined User Format Code of Top Calendar Header
                            UserTopCalendarHeaderFormattingSet = true;
                            // The format is built with the current UserTopCalendarHeaderUnits.
                            // That field reflects the restored units only if tag 43 came earlier
                            // in the list; otherwise the format uses the value it had before.
                            UserTopCalendarHeaderFormatting = GanttDateTimeFormatter.GetFormatInfo((string)AL[i++], UserTopCalendarHeaderUnits);
                            break;
                        }
                    case 45:
                        {
                            // User defined Tic Lines Display on Top Calendar Header
                            UserTopCalendarHeaderTickLinesSet = true;
                            UserTopCalendarHeaderTickLines = (bool)AL[i++];
                            break;
                        }
                    case 44:
                        {
                            // User defined Unit Count of Top Calendar Header
                            UserTopCalendarHeaderUnitCountSet = true;
                            UserTopCalendarHeaderUnitCount = (int)AL[i++];
                            break;
                        }
                    case 43:
                        {
                            // User defined Units of Top Calendar Header
                            UserTopCalendarHeaderUnitsSet = true;
                            UserTopCalendarHeaderUnits = (GanttInterfaceHelperClass.ZOOMUNIT)AL[i++];
                            break;
                        }
                    case 51:
                        {
                            // User defined Alignment of Middle Calendar Header
                            UserMiddleCalendarHeaderAlignmentSet = true;
                            UserMiddleCalendarHeaderAlignment = (GanttInterfaceHelperClass.Alignments)AL[i++];
                            break;
                        }
                    case 52:
                        {
                            // User defined User Format Code of Middle Calendar Header
                            UserMiddleCalendarHeaderFormattingSet = true;
                            // The same ordering applies: tag 48 must come before tag 52 for the
                            // middle header format to use the restored units.
                            UserMiddleCalendarHeaderFormatting = GanttDateTimeFormatter.GetFormatInfo((string)AL[i++], UserMiddleCalendarHeaderUnits);
                            break;
                        }
                    case 50:
                        {
                            // User defined Tic Lines Display on Middle Calendar Header
                            UserMiddleCalendarHeaderTickLinesSet = true;
                            UserMiddleCalendarHeaderTickLines = (bool)AL[i++];
                            break;
                        }
                    case 49:
                        {
                            // User defined Unit Count of Middle Calendar Header
                            UserMiddleCalendarHeaderUnitCountSet = true;
                            UserMiddleCalendarHeaderUnitCount = (int)AL[i++];
                            break;
                        }
                    case 48:
                        {
                            // User defined Units of Middle Calendar Header
                            UserMiddleCalendarHeaderUnitsSet = true;
                            UserMiddleCalendarHeaderUnits = (GanttInterfaceHelperClass.ZOOMUNIT)AL[i++];
                            break;
                        }
                    case 56:
                        {
                            // User defined Alignment of Bottom Calendar Header
                            UserBottomCalendarHeaderAlignmentSet = true;
                            UserBottomCalendarHeaderAlignment = (GanttInterfaceHelperClass.Alignments)AL[i++];
                            break;
                        }
                    case 57:
                        {
                            // User defined User Format Code of Bottom Calendar Header
                            UserBottomCalendarHeaderFormattingSet = true;
                            // The same ordering applies: tag 53 must come before tag 57 for the
                            // bottom header format to use the restored units.
                            UserBottomCalendarHeaderFormatting = GanttDateTimeFormatter.GetFormatInfo((string)AL[i++], UserBottomCalendarHeaderUnits);
                            break;
                        }
                    case 55:
                        {
                            // User defined Tic Lines Display on Bottom Calendar Header
                            UserBottomCalendarHeaderTickLinesSet = true;
                            UserBottomCalendarHeaderTickLines = (bool)AL[i++];
                            break;
                        }
                    case 54:
                        {
                            // User defined Unit Count of Bottom Calendar Header
                            UserBottomCalendarHeaderUnitCountSet = true;
                            UserBottomCalendarHeaderUnitCount = (int)AL[i++];
                            break;
                        }
                    case 53:
                        {
                            // User defined Units of Bottom Calendar Header
                            UserBottomCalendarHeaderUnitsSet = true;
                            UserBottomCalendarHeaderUnits = (GanttInterfaceHelperClass.ZOOMUNIT)AL[i++];
                            break;
                        }
                    case 72:
                        {
                            // Tags 72, 73, 74 and 84 hand the list to a child control, which reads
                            // its own section and returns the next index.
                            i = calendarControl1.RestoreCalendar(AL, i);
                            break;
                        }
                    case 73:
                        {
                            i = projectDashboard1.Restore(AL, i);
                            break;
                        }
                    case 74:
                        {
                            i = taskUsageControl1.Restore(AL, i);
                            break;
                        }
                    case 84:
                        {
                            i = resourceUsageControl1.Restore(AL, i);
                            break;
                        }
                    case 20:
                        {
                            // Skip a block of reserved data
                            int count = (int)AL[i++];
                            // The payload is a count followed by that many elements, all skipped.
                            // For example, [20, 3, a, b, c] moves i past all five elements.
                            i += count;
                            break;
                        }
                    case 82:
                        {
                            // restore gantt bar styles
                            if (barStyles == null)
                                barStyles = new List<GanttBarStyleItem>();
                            // Each tag 82 record holds one style, read by the style itself;
                            // several records build up the list in the order they appear.
                            GanttBarStyleItem gantBarStyle = new GanttBarStyleItem();
                            i = gantBarStyle.Restore(AL, i);
                            barStyles.Add(gantBarStyle);
                            break;
                        }
                    case 96:
                        {
                            userSelectedGanttView = (string)AL[i++];
                            break;
                        }

                    case 1000:
                        {
                            // Styles are assigned only when at least one record was read;
                            // otherwise UserDefinedGanttView keeps its current styles.
                            if ((barStyles != null) && (barStyles.Count > 0))
                                UserDefinedGanttView.BarStyles = barStyles;
                            // The returned index points just past the 1000 terminator, where the
                            // caller's next section begins.
                            return i;
                        }
                }
            }
        }
        #region IGantt Members
        /// <summary>
        /// These events are raised from the QDV handlers below, and subscribers attach through the
        /// Subscribe and Unsubscribe methods.
        /// </summary>
        public event GanttControl.DataReadyEventHandler GanttDataReadyEvent;
        public event GanttControl.DataVisibleTasksChangedEventHandler GanttVisibleTasksChangedEvent;
        public event GanttControl.DataTransactionsAddedEventHandler GanttTransactionsAddedEvent;
        public event GanttControl.DrawLocationEventHandler GanttDrawLocationEvent;
        public event GanttControl.DialogEventHandler GantShowDialogEvent;

        /// <summary>
        /// Gantt subscribers are notified first if there are any; the calendar control is notified
        /// even when there are none.
        /// </summary>
        void QDV_VisibleRowsChangedEvent()
        {
            if (GanttVisibleTasksChangedEvent != null)
                GanttVisibleTasksChangedEvent();
            calendarControl1.OnCalendarVisibleTasksChanged();
        }

        /// <summary>
        /// Transaction additions are forwarded in the same order: gantt subscribers first, then the
        /// calendar control.
        /// </summary>
        void QDV_TransactionsAddedEvent()
        {
            if (GanttTransactionsAddedEvent != null)
                GanttTransactionsAddedEvent();
            calendarControl1.OnCalendarTransactionsAdded();
        }

        /// <summary>
        /// The project's own bar styles apply unless the current GanttView is user defined.
        /// </summary>
        public bool UseProjectGanttBarStyles { get { return !GanttView.UserDefined; } }

        /// <summary>
        /// Looks for an exception matching both the task's unique ID and the base style index. It
        /// returns null when there is no view, no exception list or no match, and the cast requires
        /// the task to be a DMPTask.
        /// </summary>
        public GanttBarStyleItem GetBarStyleException(IGanttTask task, int styleIndex)
        {
            DataManagerProject DMP = ((DMPTask)task).DMP;
            if (GanttView != null && GanttView.BarStyleExceptions != null)
                return GanttView.BarStyleExceptions.Find((exception) => (exception.TaskUniqueID == task.GetUniqueID()) && (exception.BaseStyleIndex == styleIndex));
            else
                return null;
        }

        public List<GanttBarStyleItem> GetBarStyles()
        {
            // Always reads from UserDefinedGanttView, whichever view is currently active.
            return UserDefinedGanttView.BarStyles;
        }

        public void SetBarStyles(List<GanttBarStyleItem> barStyles)
        {
            // Stores the list reference it is given in UserDefinedGanttView, which GetBarStyles
            // then returns.
            UserDefinedGanttView.BarStyles = barStyles;
        }

        /// <summary>
        /// Get the default gant bar styles
        /// </summary>
        public List<GanttBarStyleItem> GetDefaultBarStyles()
        {
            return ProjectOrganizer.GanttBarStyles;
        }

        /// <summary>
        /// Assign the gant bar styles to the default gant bar styles for the owner
        /// </summary>
        public void SetDefaultBarStyles(List<GanttBarStyleItem> barStyles)
        {
            // The organizer's list is emptied in place and refilled, so any holder of that same
            // list reference sees the change. A new item is built from each input style; if the
            // argument is the organizer's own list, it has already been cleared and the result is
            // empty.
            List<GanttBarStyleItem> defStyles = ProjectOrganizer.GanttBarStyles;
            defStyles.Clear();
            foreach (GanttBarStyleItem style in barStyles)
                defStyles.Add(new GanttBarStyleItem(style));
        }

        public List<GanttBarStyleItem> GetProjectBarStyles()
        {
            // Returns the active view's styles, or null when no view is set.
            if (GanttView != null)
                return GanttView.BarStyles;
            else
                return null;
        }

        public void TaskStylesChanged()
        {
            // Any change to task styles triggers a full refresh.
            refresh();
        }

        public List<VisibleGanttAttribute> GetListOfVisibleFields()
        {
            // The starting list comes from the default project and the task grid's table. For each
            // secure project, fields that project hides are then removed, so one secure project is
            // enough to remove a field for all.
            List <VisibleGanttAttribute> fields = DMPTask.GetGanttVisibleFields(DefaultDMP, QDV.Table);
            if (DMPs != null)
            {
                // Remove any task attributes that is not visible in hidden tasks
                foreach (DataManagerProject DMP in DMPs)
                {
                    if (DMP.IsSecureFile)
                        fields.RemoveAll((attribute) => DMP.IsHiddenTaskField(attribute.Property));
                }
            }
            return fields;
        }
        public void SetColumnHeaderHeight(int Height)
        {
            QDV.SetColumnHeaderHeight(Height);
        }

        public int GetColumnHeaderHeight()
        {
            return QDV.ColumnHeadersHeight;
        }

        /// <summary>
        /// Always reports true, so the gantt lines up with this table.
        /// </summary>
        public bool AlignWithAdjacentTable()
        {
            return true;
        }

        public List<IGanttTask> GetVisibleTaskList()
        {
            // Each DMPTask in the grid's visible list is upcast into a new IGanttTask list;
            // GetTaskList below does the same for all tasks.
            return QDV.GetAllVisibleTasks().ConvertAll<IGanttTask>((T) => T);
        }

        public List<IGanttTask> GetTaskList()
        {
            return QDV.GetAllTasks().ConvertAll<IGanttTask>((T) => T);
        }

        public bool isExpanded(IGanttTask task)
        {
            // The task must be a DMPTask; any other IGanttTask implementation throws on the cast.
            return QDV.isTaskExpanded((DMPTask)task);
        }

        void OnQDV_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling and resizing both report the new vertical offset so the gantt can draw its
            // rows level with the grid.
            VisibleRowsChanged();
        }

        void QDV_Resize(object sender, EventArgs e)
        {
            VisibleRowsChanged();
        }

        void VisibleRowsChanged()
        {
            // The offset passed on is the grid's VerticalScrollingOffset, and nothing is sent when
            // no handler is attached.
            if (GanttDrawLocationEvent != null)
                GanttDrawLocationEvent(QDV.VerticalScrollingOffset);
        }

        /// <summary>
        /// Subscribe to the DataReady Event
        /// </summary>
        /// <param name="DRHandler">The Method for gantt to handle logic after data ready fires</param>
        public void SubscribeToDataReadyEvent(GanttControl.DataReadyEventHandler DRHandler)
        {
            // Subscribe and Unsubscribe pairs simply add or remove a handler on the matching
            // event.
            GanttDataReadyEvent += DRHandler;
        }

        public void SubscribeToVisibleTasksChangedEvent(GanttControl.DataVisibleTasksChangedEventHandler DVTCHandler)
        {
            GanttVisibleTasksChangedEvent += DVTCHandler;
        }

        public void SubscribeToTransactionsAddedEvent(GanttControl.DataTransactionsAddedEventHandler DTAHandler)
        {
            GanttTransactionsAddedEvent += DTAHandler;
        }

        public void SubscribeToSetDrawLocationEvent(GanttControl.DrawLocationEventHandler DRHandler)
        {
            GanttDrawLocationEvent += DRHandler;
        }

        public void SubscribeToDialogEvents(GanttControl.DialogEventHandler DiaHandler)
        {
            GantShowDialogEvent += DiaHandler;
        }

        public void UnsubscribeToDialogEvents(GanttControl.DialogEventHandler DiaHandler)
        {
            GantShowDialogEvent -= DiaHandler;
        }

        /// <summary>
        /// UnSubscribe to the DataReady Event
        /// </summary>
        /// <param name="DRHandler">The Method for unsubscribing</param>
        public void UnsubscribeFromDataReadyEvent(GanttControl.DataReadyEventHandler DRHandler)
        {
            GanttDataReadyEvent -= DRHandler;
        }

        public void UnsubscribeFromVisibleTasksChangedEvent(GanttControl.DataVisibleTasksChangedEventHandler DVTCHandler)
        {
            GanttVisibleTasksChangedEvent -= DVTCHandler;
        }

        public void UnsubscribeFromTransactionsAddedEvent(GanttControl.DataTransactionsAddedEventHandler DTAHandler)
        {
            GanttTransactionsAddedEvent -= DTAHandler;
        }

        public void UnsubscribeFromSetDrawLocationEvent(GanttControl.DrawLocationEventHandler DRHandler)
        {
            GanttDrawLocationEvent -= DRHandler;
        }

        public DateTime GetProjectStartDate()
        {
            // Takes the earliest start among projects that are both valid and loaded. If none
            // qualify, StartDate stays at MaxValue and today's date is returned instead; for
            // example, starts on a Monday and the Friday before give that Friday.
            if (DMPs != null && DMPs.Count > 0)
            {
                DateTime StartDate = DateTime.MaxValue;
                foreach (DataManagerProject DMP in DMPs)
                    if (DMP.IsValid && DMP.IsDataLoaded)
                    {
                        DateTime tempDate = DMP.GetProjectStartDate();
                        if (tempDate < StartDate)
                            StartDate = tempDate;
                    }
                if (StartDate != DateTime.MaxValue)
                    return StartDate;
            }
            return DateTime.Today;
        }

        public DateTime GetProjectEndDate()
        {
            // Mirrors GetProjectStartDate: the latest end among valid, loaded projects, or today's
            // date if none qualify.
            if (DMPs != null && DMPs.Count > 0)
            {
                DateTime EndDate = DateTime.MinValue;
                foreach (DataManagerProject DMP in DMPs)
                    if (DMP.IsValid && DMP.IsDataLoaded)
                    {
                        DateTime tempDate = DMP.GetProjectEndDate();
                        if (tempDate > EndDate)
                            EndDate = tempDate;
                    }
                if (EndDate != DateTime.MinValue)
                    return EndDate;
            }
            return DateTime.Today;
        }

        public GanttInterfaceHelperClass.LinkStyle GetLinkStyle()
        {
            // Precedence is the user override, then the active view's link style, then END_TOP
            // when there is no view.
            if (UserLinkStyleSet) return UserLinkStyle;
            if (GanttView != null) return GanttView.BarLinkStyle;
            else return GanttInterfaceHelperClass.LinkStyle.END_TOP;
        }

        public void SetLinkStyle(GanttInterfaceHelperClass.LinkStyle linkStyle)
        {
            // The new value is compared with the effective value, so re-setting what is already in
            // effect does not create an override. Once the flag is set, it is never cleared here.
            if (GetLinkStyle() != linkStyle)
            {
                UserLinkStyleSet = true;
                UserLinkStyle = linkStyle;
            }
        }

        public bool GetShowTaskSplits()
        {
            // Same precedence as the link style, with true as the fallback when no view is set.
            if (UserShowTaskSplitsSet) return UserShowTaskSplits;
            if (GanttView != null) return GanttView.ShowBarSplits;
            else return true;
        }

        public void SetShowTaskSplits(bool showSplits)
        {
            if (GetShowTaskSplits() != showSplits)
            {
                UserShowTaskSplitsSet = true;
                UserShowTaskSplits = showSplits;
            }
        }

        public bool GetRoundBarsToWholeDays()
        {
            // Same precedence, falling back to true without a view.
            if (UserRoundBarsToWholeDaysSet) return UserRoundBarsToWholeDays;
            if (GanttView != null) return GanttView.RoundBarsToWholeDays;
            else return true;
        }

        public void SetRoundBarsToWholeDays(bool roundBarsToWholeDays)
        {
            if (GetRoundBarsToWholeDays() != roundBarsToWholeDays)
            {
                UserRoundBarsToWholeDaysSet = true;
                UserRoundBarsToWholeDays = roundBarsToWholeDays;
            }
        }

        public bool GetHideRollupBarsWhenSummaryExpanded()
        {
            // Same precedence, falling back to true without a view.
            if (UserHideRollupBarsWhenSummaryExpandedSet) return UserHideRollupBarsWhenSummaryExpanded;
            if (GanttView != null) return GanttView.HideRollupBarsWhenSummaryExpanded;
            else return true;
        }

        public void SetHideRollupBarsWhenSummaryExpanded(bool hideRollupBarsWhenSummaryExpanded)
        {
            if (GetHideRollupBarsWhenSummaryExpanded() != hideRollupBarsWhenSummaryExpanded)
            {
                UserHideRollupBarsWhenSummaryExpandedSet = true;
                UserHideRollupBarsWhenSummaryExpanded = hideRollupBarsWhenSummaryExpanded;
            }
        }

        public bool GetAlwaysRollUp()
        {
            // Same precedence, but the fallback without a view is false.
            if (UserAlwaysRollUpSet) return UserAlwaysRollUp;
            if (GanttView != null) return GanttView.AlwaysRollUp;
            else return false;
        }

        public void SetAlwaysRollUp(bool alwaysRollUp)
        {
            if (GetAlwaysRollUp() != alwaysRollUp)
            {
                UserAlwaysRollUpSet = true;
                UserAlwaysRollUp = alwaysRollUp;
            }
        }

        public DateTime GetVisibleStartDate()
        {
            // The user start date is used only when it is flagged, not MinValue, and earlier than
            // the project end; otherwise the project start is returned. For example, a saved start
            // that lies after the project end is ignored.
            if (UserVisibleStartDateSet && (UserVisibleStartDate != DateTime.MinValue) && (UserVisibleStartDate < GetProjectEndDate()))
                return UserVisibleStartDate;
            return GetProjectStartDate();
        }

        public void SetVisibleStartDate(DateTime visibleStartDate)
        {
            // The comparison is with the project start, not with the current visible start, so
            // choosing the project start itself leaves no override.
            if (GetProjectStartDate() != visibleStartDate)
            {
                UserVisibleStartDateSet = true;
                UserVisibleStartDate = visibleStartDate;
            }
        }

        public DateTime GetVisibleEndDate()
        {
            // The user end date is used only when it is flagged, not MinValue, and later than the
            // project start; otherwise the project end is returned.
            if (UserVisibleEndDateSet && (UserVisibleEndDate != DateTime.MinValue) && (UserVisibleEndDate > GetProjectStartDate()))
                return UserVisibleEndDate;
            return GetProjectEndDate();
        }

        public void SetVisibleEndDate(DateTime visibleEndDate)
        {
            // As with the start date, only a value different from the project end sets the
            // override.
            if (GetProjectEndDate() != visibleEndDate)
            {
                UserVisibleEndDateSet = true;
                UserVisibleEndDate = visibleEndDate;
            }
        }

        public GanttInterfaceHelperClass.ZOOMUNIT GetZoom()
        {
            // Zoom has no view fallback: the stored UserZoom is returned whatever the state of its
            // flag. GetZoomUnits behaves the same way.
            if (UserZoomSet) return UserZoom;
            return UserZoom;
        }

        public void SetZoom(GanttInterfaceHelperClass.ZOOMUNIT zoom)
        {
            // The flag is still raised when the value changes, which keeps it consistent with the
            // settings written by RestoreMonitor.
            if (GetZoom() != zoom)
            {
                UserZoomSet = true;
                UserZoom = zoom;
            }
        }

        public int GetZoomUnits()
        {
            if (UserZoomUnitsSet) return UserZoomUnits;
            return UserZoomUnits;
        }

        public void SetZoomUnits(int zoomUnits)
        {
            if (GetZoomUnits() != zoomUnits)
            {
                UserZoomUnitsSet = true;
                UserZoomUnits = zoomUnits;
            }
        }

        public GanttInterfaceHelperClass.ZOOMSELECTION GetZoomSelection()
        {
            // Without a user choice the selection mode is SETBYPARENT.
            if (UserZoomSelectionSet) return UserZoomSelection;
            return GanttInterfaceHelperClass.ZOOMSELECTION.SETBYPARENT;
        }

        public void SetZoomSelection(GanttInterfaceHelperClass.ZOOMSELECTION zoomSelection)
        {
            if (GetZoomSelection() != zoomSelection)
            {
                UserZoomSelectionSet = true;
                UserZoomSelection = zoomSelection;
            }
        }

        public bool GetTopCalendarHeaderEnabled()
        {
            // Header enablement comes only from the view, with no user override, and is true
            // without a view; the middle header behaves the same.
            if (GanttView != null) return GanttView.TopTimescaleHeaderEnabled;
            else return true;
        }

        public bool GetMiddleCalendarHeaderEnabled()
        {
            if (GanttView != null) return GanttView.MiddleTimescaleHeaderEnabled;
            else return true;
        }

        public GanttInterfaceHelperClass.ZOOMUNIT GetTopCalendarHeaderUnits()
        {
            // Units use the user override first, then the view's top units, and without a view the
            // stored user units are returned even when unflagged.
            if (UserTopCalendarHeaderUnitsSet) return UserTopCalendarHeaderUnits;
            if (GanttView != null) return GanttView.TopTimescaleUnits;
            else return UserTopCalendarHeaderUnits;
        }

        public void SetTopCalendarHeaderUnits(GanttInterfaceHelperClass.ZOOMUNIT Units)
        {
            // Like the other setters, the override is recorded only when the value differs from
            // the effective units.
            if (GetTopCalendarHeaderUnits() != Units)
            {
                UserTopCalendarHeaderUnitsSet = true;
                UserTopCalendarHeaderUnits = Units;
            }
        }
        #endregion
    }
}
