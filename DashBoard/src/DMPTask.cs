/*
 * Holds the scheduling, cost, custom-field and status values of one project task, and works out
 * that task's figures over a date window. Cost, actual cost, planned and cumulative work are
 * summed recursively. A group header adds up its grouped tasks and assignments. An ordinary task
 * adds its resource assignments plus each child task, looked up through DMP by unique ID.
 * Suggested timephased values come from two local lists or the change list, keyed by property
 * names that hold the window's start and finish ticks. Setting DMP passes the same project to the
 * task's date and duration members.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace DashBoard
{
    /// <summary>
    /// Defines a single task within a project file.
    /// </summary>
    [TypeConverter(typeof(DMPTaskTypeConverter))]
    public partial class DMPTask : DMBase, IDataGridViewMoveRow, IGanttTask, IMailTemplateObject, ICalendarTask
    {
        public global::net.sf.mpxj.Task mpxjTask;

        private DataManagerProject dmp = null;

        #region private variables

        /// <summary>
        /// Sentinel -1 that every integer ID and offset field below starts with, so an unset ID can
        /// be told apart from a real one.
        /// </summary>
        public const int NOT_FOUND = -1;

        private int UniqueID = NOT_FOUND;
        private int ID = NOT_FOUND;
        private int ParentUniqueID = NOT_FOUND;
        private int OriginalUniqueID = NOT_FOUND;
        private int OriginalParentUniqueID = NOT_FOUND;
        private int SubprojectUniqueID = NOT_FOUND;
        private int SubprojectID = NOT_FOUND;
        private int ResourceID = NOT_FOUND;
        private int OutlineLevelOffset = NOT_FOUND;
        private int PreTaskUniqueID = NOT_FOUND;
        private int PostTaskUniqueID = NOT_FOUND;
        private int ParentTransactionUniqueID = NOT_FOUND;

        private GraphicalIndicatorsItem Indicators = new GraphicalIndicatorsItem();

        /// <summary>
        /// ActualCost is the amount GetCost and GetActualCost add for a non-summary task that has
        /// no resource assignments and starts after the window start.
        /// </summary>
        private double ActualCost = 0.0;
        private double Cost = 0.0;
        private double ActualOvertimeCost = 0.0;
        private double OvertimeCost = 0.0;
        private double RemainingCost = 0.0;
        private double RemainingOvertimeCost = 0.0;

        /// <summary>
        /// PercentComplete is on a 0 to 100 scale: GetActualCost divides it by 100 when it prorates
        /// fixed cost.
        /// </summary>
        private double PercentComplete = 0.0;
        private int PhysicalPercentComplete = 0;
        private double PercentWorkComplete = 0.0;

        private double BaselineCost = 0.0;
        private double BaselineCost1 = 0.0;
        private double BaselineCost2 = 0.0;
        private double BaselineCost3 = 0.0;
        private double BaselineCost4 = 0.0;
        private double BaselineCost5 = 0.0;
        private double BaselineCost6 = 0.0;
        private double BaselineCost7 = 0.0;
        private double BaselineCost8 = 0.0;
        private double BaselineCost9 = 0.0;
        private double BaselineCost10 = 0.0;
        private double CostVariance = 0.0;
        /// <summary>
        /// Only a positive FixedCost is spread into window costs, and FixedCostAccrual decides how
        /// it is spread.
        /// </summary>
        private double FixedCost = 0.0;

        private bool ExternalTask = false;
        private bool ExternalProjectSummaryTask = false;
        private bool SubProjectTask = false;
        private bool Milestone = false;
        private bool Marked = false;
        private bool Critical = false;
        private bool EffortDriven = false;
        private bool HideBar = false;
        private bool LevelAssignments = false;
        private bool LevelingCanSplit = false;
        private bool Rollup = false;
        /// <summary>
        /// A summary task gets no ActualCost fallback and no calendar-scaled work, so its window
        /// totals come only from its assignments and child tasks.
        /// </summary>
        private bool Summary = false;
        private bool IgnoreResourceCalendar = false;
        private bool isEmpty = false;

        private TaskStates State = TaskStates.NOT_STARTED;
        /// <summary>
        /// GetDuration walks this list only when isSplit() is true. It starts as null.
        /// </summary>
        private List<DMPTaskSplit> TaskSplits = null;

        /// <summary>
        /// Task-specific calendar. When it is null, GetActiveCalendar and GetDuration fall back to
        /// other calendars.
        /// </summary>
        private DMPCalendar Calendar = null;

        public bool IsResourcePoolTask = false;

        /// <summary>
        /// Numbered custom fields: ten costs, twenty flags and twenty numbers, all starting at zero
        /// or false.
        /// </summary>
        private double Cost1 = 0d;
        private double Cost2 = 0d;
        private double Cost3 = 0d;
        private double Cost4 = 0d;
        private double Cost5 = 0d;
        private double Cost6 = 0d;
        private double Cost7 = 0d;
        private double Cost8 = 0d;
        private double Cost9 = 0d;
        private double Cost10 = 0d;
        private bool Flag1 = false;
        private bool Flag2 = false;
        private bool Flag3 = false;
        private bool Flag4 = false;
        private bool Flag5 = false;
        private bool Flag6 = false;
        private bool Flag7 = false;
        private bool Flag8 = false;
        private bool Flag9 = false;
        private bool Flag10 = false;
        private bool Flag11 = false;
        private bool Flag12 = false;
        private bool Flag13 = false;
        private bool Flag14 = false;
        private bool Flag15 = false;
        private bool Flag16 = false;
        private bool Flag17 = false;
        private bool Flag18 = false;
        private bool Flag19 = false;
        private bool Flag20 = false;
        private double Number1 = 0d;
        private double Number2 = 0d;
        private double Number3 = 0d;
        private double Number4 = 0d;
        private double Number5 = 0d;
        private double Number6 = 0d;
        private double Number7 = 0d;
        private double Number8 = 0d;
        private double Number9 = 0d;
        private double Number10 = 0d;
        private double Number11 = 0d;
        private double Number12 = 0d;
        private double Number13 = 0d;
        private double Number14 = 0d;
        private double Number15 = 0d;
        private double Number16 = 0d;
        private double Number17 = 0d;
        private double Number18 = 0d;
        private double Number19 = 0d;
        private double Number20 = 0d;

        #endregion

        /// <summary>
        /// When true, the two-argument GetAssignment also matches on ResourceUniqueID, so a name
        /// shared by several assignments still resolves to one of them.
        /// </summary>
        public bool DuplicateResourceAssignmentNames = false;

        private DMPTask cachedParentTask = null;

        #region utility methods

        /// <summary>
        /// Converts a text value to a typed property value. Durations, relation and assignment
        /// separator lists and dates are converted with DMP as the context argument. Any other type
        /// gets OptionalSource instead. A duration parsed for a work property name gets Work set to
        /// true. The work getters below set the same flag on the durations they return.
        /// </summary>
        public static object String2DMPTaskObject(DataManagerProject DMP, string original, string propertyName, System.Type target_type, object OptionalSource)
        {
            if (target_type == typeof(DMPDuration))
            {
                DMPDuration result = (DMPDuration)CommonFunctions.String2Object(original, target_type, DMP);
                if (!string.IsNullOrEmpty(propertyName) && IsWorkProperty(propertyName))
                {
                    result.Work = true;
                }
                return result;
            }
            else if (target_type == typeof(DMPRelationSeparatorList) ||
                target_type == typeof(DMPAssignmentSeparatorList) ||
                target_type == typeof(DMPDateTime))
            {
                return CommonFunctions.String2Object(original, target_type, DMP);
            }
            return CommonFunctions.String2Object(original, target_type, OptionalSource);
        }

        /// <summary>
        /// Recognises work property names: five fixed task names, plus any name that begins with
        /// "TaskBaselineWork", so "TaskBaselineWork3" matches. Names that match none of these are
        /// then passed to DMPAssignment.IsWorkProperty. Null or empty names give false.
        /// </summary>
        private static bool IsWorkProperty(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return false;
            }

            if (propertyName == "TaskWork" ||
                propertyName == "TaskRegularWork" ||
                propertyName == "TaskActualWork" ||
                propertyName == "TaskWorkVariance" ||
                propertyName == "TaskRemainingWork" ||
                propertyName.StartsWith("TaskBaselineWork"))
            {
                return true;
            }

            if (DMPAssignment.IsWorkProperty(propertyName))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region IDataGridViewMoveRow Members

        /// <summary>
        /// A row can be edited only when the task is neither external nor an external project
        /// summary and isAcceptedNewTask() is false. A new task is further limited to the user who
        /// sent it or to a manager. For example, a new task sent by someone else stays read-only
        /// unless ServerResource is non-null and has IsManager set.
        /// </summary>
        public bool isEditable
        {
            get
            {
                // Read once, so the null check and the IsManager test use the same resource
                // object.
                LPSResource resource = ServerResource;

                return !ExternalTask &&
                    !ExternalProjectSummaryTask &&
                    !isAcceptedNewTask() &&
                    (!isNew || isSentByCurrentUser || (resource != null && resource.IsManager));
            }
        }

        #endregion

        #region IMailTemplateObject Members

        /// <summary>
        /// True when the notes text is anything other than the empty string, so notes made only of
        /// whitespace still count.
        /// </summary>
        public bool HasNotes
        {
            get
            {
                return !TaskNotes.Text.Equals(string.Empty);
            }
        }

        #endregion

        #region IGanttTask Members

        /// <summary>
        /// Looks for a pending change that belongs to one of this task's resource assignments. The
        /// search is skipped when HasChanges is false. Otherwise each assignment is tested against
        /// every entry in changes, and the search stops at the first match.
        /// </summary>
        public bool HasAssignmentChanges
        {
            get
            {
                if (HasChanges)
                {
                    DMPAssignmentSeparatorList assignments = (DMPAssignmentSeparatorList)GetPropertyValue("TaskResourceAssignments", true);
                    foreach (DMPAssignment assignment in assignments)
                    {
                        foreach (ChangeListDescriptor change in changes)
                        {
                            if (assignment.IsAssignmentChange(change))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Besides the base transactions, also empties TaskNewChildTasks, so that list is cleared
        /// together with them.
        /// </summary>
        public override void ClearTransactions()
        {
            base.ClearTransactions();
            TaskNewChildTasks.Clear();
        }

        #region DMPTask methods
        /// <summary>
        /// Builds a link for the task. TaskHyperlinkHref is used instead of TaskHyperlink when it
        /// is set. A value that is not an absolute URI is first joined to the project's
        /// ProjectHyperlinkBase. If it is still not absolute and is a relative path, it is joined
        /// to the folder of DMP.FileName. For example, "notes\a.docx" with an empty hyperlink base
        /// and a project file in C:\proj becomes C:\proj\notes\a.docx.
        /// </summary>
        public string GetHyperlink()
        {
            string url = TaskHyperlink;
            if (!string.IsNullOrEmpty(TaskHyperlinkHref))
            {
                url = TaskHyperlinkHref;
            }

            if (!string.IsNullOrEmpty(url))
            {
                // The value is escaped before the well-formed test, so an address with spaces or
                // other raw characters can still pass as absolute.
                if (!Uri.IsWellFormedUriString(Uri.EscapeUriString(url), UriKind.Absolute))
                {
                    if (DMP != null && DMP.GetProject() != null)
                    {
                        url = System.IO.Path.Combine(DMP.GetProject().ProjectHyperlinkBase, url);
                    }
                }
                // Checked again because joining with the hyperlink base can still leave a relative
                // value, for example when that base is empty or relative itself.
                if (!Uri.IsWellFormedUriString(Uri.EscapeUriString(url), UriKind.Absolute))
                {
                    // A rooted path such as C:\docs\a.txt is kept as it is. Only relative paths
                    // are anchored to the project file's folder.
                    if (!System.IO.Path.IsPathRooted(url))
                    {
                        if (DMP != null && !string.IsNullOrEmpty(DMP.FileName))
                        {
                            // GetDirectoryName can return null, for a root path for example, so
                            // the empty-string fallback keeps Combine from getting a null
                            // argument.
                            url = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(DMP.FileName) ?? string.Empty, url);
                        }
                    }
                }
            }

            // Percent-encoded sequences in the stored value are decoded before return, so %20
            // becomes a space.
            return Uri.UnescapeDataString(url);
        }

        /// <summary>
        /// Setting the project copies the same reference into the predecessor and successor lists
        /// and the date, duration and work members listed below. That way they work against the
        /// same project as the task itself.
        /// </summary>
        public override DataManagerProject DMP
        {
            get
            {
                return base.DMP;
            }
            set
            {
                base.DMP = value;
                // Each of these members must already exist when DMP is set, because the setter
                // dereferences every one of them without a null check.
                PredecessorList.DMP = value;
                SuccessorList.DMP = value;
                ActualStart.DMP = value;
                Start.DMP = value;
                ActualFinish.DMP = value;
                Finish.DMP = value;
                ConstraintDate.DMP = value;
                Deadline.DMP = value;
                BaselineStart.DMP = value;
                BaselineFinish.DMP = value;
                BaselineStart1.DMP = value;
                BaselineFinish1.DMP = value;
                BaselineStart2.DMP = value;
                BaselineFinish2.DMP = value;
                BaselineStart3.DMP = value;
                BaselineFinish3.DMP = value;
                BaselineStart4.DMP = value;
                BaselineFinish4.DMP = value;
                BaselineStart5.DMP = value;
                BaselineFinish5.DMP = value;
                BaselineStart6.DMP = value;
                BaselineFinish6.DMP = value;
                BaselineStart7.DMP = value;
                BaselineFinish7.DMP = value;
                BaselineStart8.DMP = value;
                BaselineFinish8.DMP = value;
                BaselineStart9.DMP = value;
                BaselineFinish9.DMP = value;
                BaselineStart10.DMP = value;
                BaselineFinish10.DMP = value;
                Created.DMP = value;
                Resume.DMP = value;
                Stop.DMP = value;
                EarlyStart.DMP = value;
                EarlyFinish.DMP = value;
                LateStart.DMP = value;
                LateFinish.DMP = value;
                PreleveledStart.DMP = value;
                PreleveledFinish.DMP = value;
                Date1.DMP = value;
                Date2.DMP = value;
                Date3.DMP = value;
                Date4.DMP = value;
                Date5.DMP = value;
                Date7.DMP = value;
                Date8.DMP = value;
                Date9.DMP = value;
                Date10.DMP = value;
                Start1.DMP = value;
                Start2.DMP = value;
                Start3.DMP = value;
                Start4.DMP = value;
                Start5.DMP = value;
                Start6.DMP = value;
                Start7.DMP = value;
                Start8.DMP = value;
                Start9.DMP = value;
                Start10.DMP = value;
                Finish1.DMP = value;
                Finish2.DMP = value;
                Finish3.DMP = value;
                Finish4.DMP = value;
                Finish5.DMP = value;
                Finish6.DMP = value;
                Finish7.DMP = value;
                Finish8.DMP = value;
                Finish9.DMP = value;
                Finish10.DMP = value;
                ActualDuration.DMP = value;
                Duration.DMP = value;
                ActualOvertimeWork.DMP = value;
                OvertimeWork.DMP = value;
                RemainingWork.DMP = value;
                RemainingOvertimeWork.DMP = value;
                Work.DMP = value;
                ActualWork.DMP = value;
                BaselineDuration.DMP = value;
                BaselineWork.DMP = value;
                BaselineDuration1.DMP = value;
                BaselineWork1.DMP = value;
                BaselineDuration2.DMP = value;
                BaselineWork2.DMP = value;
                BaselineDuration3.DMP = value;
                BaselineWork3.DMP = value;
                BaselineDuration4.DMP = value;
                BaselineWork4.DMP = value;
                BaselineDuration5.DMP = value;
                BaselineWork5.DMP = value;
                BaselineDuration6.DMP = value;
                BaselineWork6.DMP = value;
                BaselineDuration7.DMP = value;
                BaselineWork7.DMP = value;
                BaselineDuration8.DMP = value;
                BaselineWork8.DMP = value;
                BaselineDuration9.DMP = value;
                BaselineWork9.DMP = value;
                BaselineDuration10.DMP = value;
                BaselineWork10.DMP = value;
                DurationVariance.DMP = value;
                FinishSlack.DMP = value;
                StartSlack.DMP = value;
                FinishVariance.DMP = value;
                StartVariance.DMP = value;
                FreeSlack.DMP = value;
                TotalSlack.DMP = value;
                LevelingDelay.DMP = value;
                RemainingDuration.DMP = value;
                Duration1.DMP = value;
                Duration2.DMP = value;
                Duration3.DMP = value;
                Duration4.DMP = value;
                Duration5.DMP = value;
                Duration6.DMP = value;
                Duration7.DMP = value;
                Duration8.DMP = value;
                Duration9.DMP = value;
                Duration10.DMP = value;
                RegularWork.DMP = value;
                WorkVariance.DMP = value;
            }
        }

        /// <summary>
        /// Finds the calendar used for work figures. It tries the task's own calendar first. For a
        /// group header it then tries the first non-null calendar among the grouped tasks (searched
        /// recursively) and grouped assignments. Last comes the project calendar returned by
        /// GetCalendar(1).
        /// </summary>
        public DMPCalendar GetActiveCalendar()
        {
            DMPCalendar calendar = Calendar;
            if (calendar == null && IsGroupHeader)
            {
                foreach (DMBase groupedItem in GroupedItems)
                {
                    if (groupedItem is DMPTask)
                    {
                        DMPTask task = (DMPTask)groupedItem;
                        calendar = task.GetActiveCalendar();
                    }
                    else if (groupedItem is DMPAssignment)
                    {
                        DMPAssignment assignment = (DMPAssignment)groupedItem;
                        calendar = assignment.Calendar;
                    }
                    // The loop stops at the first grouped item that yields a calendar, so the
                    // order of GroupedItems decides which calendar wins.
                    if (calendar != null)
                    {
                        break;
                    }
                }
            }
            // With DMP null there is no project calendar to fall back to, and null is returned.
            if (calendar == null && DMP != null)
            {
                calendar = DMP.GetCalendar(1);
            }
            return calendar;
        }

        public bool IsEmpty
        {
            get
            {
                return isEmpty;
            }
            set
            {
                isEmpty = value;
            }
        }

        public override int GetResourceID()
        {
            return ResourceID;
        }

        public override int GetOriginalUniqueID()
        {
            return TaskOriginalUniqueID;
        }

        // return the first resource assignment for this task with the given resource name.
        public DMPAssignment GetAssignment(string resourceName)
        {
            // A null name matches nothing, rather than matching assignments whose ResourceName is
            // also null.
            if (resourceName == null)
            {
                return null;
            }

            return TaskResourceAssignments.Find(delegate(DMPAssignment assignment) { return assignment.ResourceName == resourceName; });
        }

        // return the first resource assignment for this task with the given resource name.
        public DMPAssignment GetAssignment(string resourceName, int uniqueID)
        {
            if (resourceName == null)
            {
                return null;
            }

            // The unique ID is compared only when DuplicateResourceAssignmentNames is set.
            // Otherwise the first name match wins and uniqueID is ignored.
            return TaskResourceAssignments.Find(delegate(DMPAssignment assignment) { return ((assignment.ResourceName == resourceName) && (!DuplicateResourceAssignmentNames || assignment.ResourceUniqueID == uniqueID)); });
        }

        /// <summary>
        /// True when the window overlaps the task's span. Both comparisons are strict, so a window
        /// that ends exactly at Start, or begins exactly at Finish, does not count. For example, a
        /// task from 9:00 to 17:00 overlaps 16:00 to 18:00 but not 17:00 to 18:00.
        /// </summary>
        public bool IsDuringTask(DateTime start, DateTime finish)
        {
            return finish.CompareTo(Start.Date) > 0 && start.CompareTo(Finish.Date) < 0;
        }
        #endregion

        #region ICalendarTask Members

        /// <summary>
        /// Matches the names built by GetTimephasedCompletedProperty and
        /// GetTimephasedPlannedProperty, since both begin with "TaskTimephased".
        /// </summary>
        public static bool IsTimephasedTaskProperty(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return false;
            }

            return propertyName.StartsWith("TaskTimephased");
        }

        /// <summary>
        /// Records a suggested completed-work value for one window and replaces an existing entry
        /// for the same window.
        /// </summary>
        public void SetSuggestedCompletedWork(DMPDuration work, DateTime start, DateTime finish)
        {
            SetSuggestedTimephasedWork(SuggestedTimephasedCompleted, work, start, finish);
        }

        /// <summary>
        /// Records a suggested planned-work value for one window and replaces an existing entry for
        /// the same window.
        /// </summary>
        public void SetSuggestedPlannedWork(DMPDuration work, DateTime start, DateTime finish)
        {
            SetSuggestedTimephasedWork(SuggestedTimephasedPlanned, work, start, finish);
        }

        /// <summary>
        /// Builds the new suggestion first, then removes entries whose start and finish match
        /// exactly and appends the new one at the end. A window that differs by even one tick is
        /// kept as a separate entry.
        /// </summary>
        private void SetSuggestedTimephasedWork(List<DMPTimephasedAssignment> suggestedTimephasedWork, DMPDuration work, DateTime start, DateTime finish)
        {
            DMPTimephasedAssignment timephasedWork = new DMPTimephasedAssignment(DMP);
            timephasedWork.TotalWork = work;
            timephasedWork.Start.Date = start;
            timephasedWork.Finish.Date = finish;
            for (int i = 0; i < suggestedTimephasedWork.Count; ++i)
            {
                if (suggestedTimephasedWork[i].Start.Date == start &&
                    suggestedTimephasedWork[i].Finish.Date == finish)
                {
                    suggestedTimephasedWork.RemoveAt(i);
                }
            }
            suggestedTimephasedWork.Add(timephasedWork);
        }

        /// <summary>
        /// Returns the pending change stored under this window's completed-work property name. It
        /// gives null at once when the task has no changes. Otherwise it returns whatever GetChange
        /// returns for that name.
        /// </summary>
        public ChangeListDescriptor GetSuggestedTimephasedCompleted(DateTime start, DateTime finish)
        {
            if (!HasChanges)
            {
                return null;
            }

            return ChangeListDescriptor.GetChange(changes, GetTimephasedCompletedProperty(start, finish));
        }

        /// <summary>
        /// Planned-work counterpart of GetSuggestedTimephasedCompleted, using the planned property
        /// name for the same window.
        /// </summary>
        public ChangeListDescriptor GetSuggestedTimephasedPlanned(DateTime start, DateTime finish)
        {
            if (!HasChanges)
            {
                return null;
            }

            return ChangeListDescriptor.GetChange(changes, GetTimephasedPlannedProperty(start, finish));
        }

        /// <summary>
        /// Builds a key from the fixed prefix, the start ticks, the delimiter and the finish ticks.
        /// Ticks keep full DateTime precision, so two windows get the same key only if both ends
        /// are exactly equal.
        /// </summary>
        public string GetTimephasedCompletedProperty(DateTime start, DateTime finish)
        {
            StringBuilder propertyName = new StringBuilder("TaskTimephasedCompleted:");
            propertyName.Append(start.Ticks.ToString());
            propertyName.Append(delimiter);
            propertyName.Append(finish.Ticks.ToString());
            return propertyName.ToString();
        }

        /// <summary>
        /// Same layout as the completed-work key, with the planned prefix, so planned and completed
        /// suggestions for one window stay separate in the change list.
        /// </summary>
        public string GetTimephasedPlannedProperty(DateTime start, DateTime finish)
        {
            StringBuilder propertyName = new StringBuilder("TaskTimephasedPlanned:");
            propertyName.Append(start.Ticks.ToString());
            propertyName.Append(delimiter);
            propertyName.Append(finish.Ticks.ToString());
            return propertyName.ToString();
        }

        /// <summary>
        /// Overload for callers that need only the dates; it parses into a throwaway property
        /// string.
        /// </summary>
        public static void ParseTimephasedProperty(string source, ref DateTime start, ref DateTime finish)
        {
            string property = string.Empty;
            ParseTimephasedProperty(source, ref property, ref start, ref finish);
        }

        /// <summary>
        /// Splits on the same delimiter used when keys are built. Piece one goes to property, piece
        /// two to start ticks and piece three to finish ticks. An output with no piece keeps its
        /// incoming value. For example, a source with two pieces sets only property and start.
        /// RemoveEmptyEntries drops empty pieces, so a doubled delimiter does not shift the
        /// positions. A tick piece that is not a number makes long.Parse throw.
        /// </summary>
        public static void ParseTimephasedProperty(string source, ref string property, ref DateTime start, ref DateTime finish)
        {
            string[] splitProperty = source.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            if (splitProperty.Length > i)
            {
                property = splitProperty[i]; ++i;
            }
            if (splitProperty.Length > i)
            {
                start = new DateTime(long.Parse(splitProperty[i])); ++i;
            }
            if (splitProperty.Length > i)
            {
                finish = new DateTime(long.Parse(splitProperty[i])); ++i;
            }
        }

        /// <summary>
        /// Overload that also returns null for windows that do not overlap the task.
        /// </summary>
        public DMPTimephasedAssignment GetTimephasedCompletedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            return GetTimephasedCompletedWork(start, finish, showSuggested, true);
        }

        /// <summary>
        /// Returns completed work for a window as a timephased object. With showSuggested, a stored
        /// suggestion for the exact window wins first, then a suggestion from the change list. If
        /// there is neither, the value is computed from GetCompletedWork. External tasks get null,
        /// and so do windows outside the task when onlyDuringAssignment is true.
        /// </summary>
        public DMPTimephasedAssignment GetTimephasedCompletedWork(DateTime start, DateTime finish, bool showSuggested, bool onlyDuringAssignment)
        {
            if (TaskExternalTask)
            {
                return null;
            }

            if (showSuggested)
            {
                foreach (DMPTimephasedAssignment timephasedAssignment in SuggestedTimephasedCompleted)
                {
                    if (timephasedAssignment.Start.Date == start &&
                        timephasedAssignment.Finish.Date == finish)
                    {
                        return timephasedAssignment;
                    }
                }

                // The change-list lookup also passes isNew and LastProjectUpdate, so whether a
                // suggestion applies can depend on the task being new and on the last project
                // update.
                if (HasChanges)
                {
                    DMPTimephasedAssignment suggested = (DMPTimephasedAssignment)ChangeListDescriptor.GetSuggested(changes, GetTimephasedCompletedProperty(start, finish), isNew, LastProjectUpdate);
                    if (suggested != null)
                    {
                        return suggested;
                    }
                }
            }

            if (onlyDuringAssignment && !IsDuringTask(start, finish))
            {
                return null;
            }

            bool foundWork = false;
            // foundWork is not checked here: an object is returned even when the computed work is
            // zero.
            double completedWork = GetCompletedWork(start, finish, false, ref foundWork);

            DMPTimephasedAssignment timephasedWork = new DMPTimephasedAssignment(DMP);
            // Start and Finish are replaced with new objects, so each one is given DMP explicitly
            // after it is created.
            timephasedWork.Start = new DMPDateTime(start);
            timephasedWork.Start.DMP = DMP;
            timephasedWork.Finish = new DMPDateTime(finish);
            timephasedWork.Finish.DMP = DMP;
            timephasedWork.TotalWork = DMPDuration.WorkFromTotalMinutes(DMP, completedWork);

            return timephasedWork;
        }

        public DMPTimephasedAssignment GetTimephasedPlannedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            return GetTimephasedPlannedWork(start, finish, showSuggested, true);
        }

        /// <summary>
        /// Same lookup order as GetTimephasedCompletedWork, but for planned work. Here suggestions,
        /// including the locally stored list, are consulted only when HasChanges is also true.
        /// </summary>
        public DMPTimephasedAssignment GetTimephasedPlannedWork(DateTime start, DateTime finish, bool showSuggested, bool onlyDuringAssignment)
        {
            if (TaskExternalTask)
            {
                return null;
            }

            if (showSuggested && HasChanges)
            {
                foreach (DMPTimephasedAssignment timephasedAssignment in SuggestedTimephasedPlanned)
                {
                    if (timephasedAssignment.Start.Date == start &&
                        timephasedAssignment.Finish.Date == finish)
                    {
                        return timephasedAssignment;
                    }
                }

                if (HasChanges)
                {
                    DMPTimephasedAssignment suggested = (DMPTimephasedAssignment)ChangeListDescriptor.GetSuggested(changes, GetTimephasedPlannedProperty(start, finish), isNew, LastProjectUpdate);
                    if (suggested != null)
                    {
                        return suggested;
                    }
                }
            }

            if (onlyDuringAssignment && !IsDuringTask(start, finish))
            {
                return null;
            }

            bool foundWork = false;
            double plannedWork = GetPlannedWork(start, finish, false, ref foundWork);

            DMPTimephasedAssignment timephasedWork = new DMPTimephasedAssignment(DMP);
            timephasedWork.Start = new DMPDateTime(start);
            timephasedWork.Start.DMP = DMP;
            timephasedWork.Finish = new DMPDateTime(finish);
            timephasedWork.Finish.DMP = DMP;
            timephasedWork.TotalWork = DMPDuration.WorkFromTotalMinutes(DMP, plannedWork);

            return timephasedWork;
        }

        /// <summary>
        /// Cost that falls in a window, summed recursively. External tasks and windows that do not
        /// overlap the task give 0. A group header adds only its grouped tasks and assignments. An
        /// ordinary task adds its assignments' costs, or the ActualCost fallback when it has none.
        /// It then adds a share of FixedCost set by the accrual type, and then the cost of every
        /// child task found through DMP.
        /// </summary>
        public double GetCost(DateTime start, DateTime finish)
        {
            if (TaskExternalTask)
            {
                return 0.0;
            }

            if (!IsDuringTask(start, finish))
            {
                return 0d;
            }

            double cost = 0d;
            if (IsGroupHeader)
            {
                foreach (DMBase groupedItem in GroupedItems)
                {
                    if (groupedItem is DMPTask)
                    {
                        DMPTask task = (DMPTask)groupedItem;
                        cost += task.GetCost(start, finish);
                    }
                    else if (groupedItem is DMPAssignment)
                    {
                        DMPAssignment assignment = (DMPAssignment)groupedItem;
                        cost += assignment.GetCost(start, finish);
                    }
                }
            }
            else
            {
                if (TaskResourceAssignments.Count > 0)
                {
                    foreach (DMPAssignment assignment in TaskResourceAssignments)
                    {
                        cost += assignment.GetCost(start, finish);
                    }
                }
                else
                {
                    if (!Summary && Start.Date > start)
                    {
                        cost += ActualCost;
                    }
                }
                if (FixedCost > 0)
                {
                    switch (FixedCostAccrual.CostAccrualType)
                    {
                        case DMPCostAccrual.ACCRUALTYPES.PRORATED:
                            // Prorated accrual adds FixedCost times the share of the task's
                            // minutes that fall inside the window. For example, a fixed cost of
                            // 1000, 480 window minutes and a 2400-minute task add 1000 * 480 /
                            // 2400 = 200.
                            cost += FixedCost * (GetDuration(start, finish) / Duration.TotalMinutes);
                            break;
                        case DMPCostAccrual.ACCRUALTYPES.START:
                            // start.Date is the date part of the window start, so Start accrual
                            // compares the task start with midnight of the window's first day. End
                            // accrual likewise compares Finish with the date part of the window
                            // finish.
                            if (Start.CompareTo(start.Date) > 0)
                            {
                                cost += FixedCost;
                            }
                            break;
                        case DMPCostAccrual.ACCRUALTYPES.END:
                            if (Finish.CompareTo(finish.Date) < 0)
                            {
                                cost += FixedCost;
                            }
                            break;
                    }
                }
                if (DMP != null)
                {
                    // Child tasks are stored as unique IDs and resolved through DMP. An ID that
                    // does not resolve to a task is skipped.
                    foreach (int uid in TaskChildTasks)
                    {
                        DMPTask childTask = DMP.GetTask(uid);
                        if (childTask != null)
                        {
                            cost += childTask.GetCost(start, finish);
                        }
                    }
                }
            }
            return cost;
        }

        /// <summary>
        /// Minutes of the task inside the window, after the window is clipped to the task's Start
        /// and Finish. A split task adds the overlap of each working split with the clipped window.
        /// Otherwise the calendar's GetWork is used, or plain elapsed minutes if no calendar is
        /// found. The prorated fixed-cost branches use this as the window's share.
        /// </summary>
        public double GetDuration(DateTime start, DateTime finish)
        {
            DateTime actualStart = start > Start.Date ? start : Start.Date;
            DateTime actualFinish = finish < Finish.Date ? finish : Finish.Date;

            double duration = 0d;
            if (isSplit())
            {
                DateTime actualSplitStart = actualStart;
                DateTime actualSplitFinish = actualFinish;
                foreach (DMPTaskSplit split in TaskSplits)
                {
                    // Non-working splits and splits that end before the window are skipped. The
                    // loop stops at the first split that starts after the window finish, so splits
                    // must be in time order for later ones to be counted.
                    if (!split.IsWorking || split.FinishTime < actualStart)
                    {
                        continue;
                    }

                    if (split.StartTime > finish)
                    {
                        break;
                    }

                    // The bounds are reset for each split, so the clipping done for one split does
                    // not carry over to the next.
                    actualSplitStart = actualStart;
                    actualSplitFinish = actualFinish;

                    if (actualSplitStart < split.StartTime)
                    {
                        actualSplitStart = split.StartTime;
                    }

                    if (actualSplitFinish > split.FinishTime)
                    {
                        actualSplitFinish = split.FinishTime;
                    }

                    // Example: with the window clipped to 8:00 to 12:00 and a working split from
                    // 10:00 to 14:00, this split adds 120 minutes.
                    TimeSpan splitTimeSpan = actualSplitFinish - actualSplitStart;
                    duration += splitTimeSpan.TotalMinutes;
                }
            }
            else
            {
                DMPCalendar calendar = Calendar;
                if (calendar == null)
                {
                    calendar = DMP.GetCalendar(1);
                }
                if (calendar != null)
                {
                    duration = calendar.GetWork(actualStart, actualFinish);
                }
                else
                {
                    // With no calendar at all, elapsed minutes count, so a clipped window from
                    // 9:00 to 17:00 gives 480.
                    TimeSpan timeSpan = actualFinish - actualStart;
                    duration = timeSpan.TotalMinutes;
                }
            }

            return duration;
        }

        /// <summary>
        /// Works like GetCost but for cost already incurred. Assignments report actual cost, and
        /// prorated fixed cost is also scaled by PercentComplete. Start and End accrual test
        /// ActualStart and ActualFinish instead of the planned dates.
        /// </summary>
        public double GetActualCost(DateTime start, DateTime finish)
        {
            if (TaskExternalTask)
            {
                return 0.0;
            }

            if (!IsDuringTask(start, finish))
            {
                return 0d;
            }
            
            double cost = 0d;
            if (IsGroupHeader)
            {
                foreach (DMBase groupedItem in GroupedItems)
                {
                    if (groupedItem is DMPTask)
                    {
                        DMPTask task = (DMPTask)groupedItem;
                        cost += task.GetActualCost(start, finish);
                    }
                    else if (groupedItem is DMPAssignment)
                    {
                        DMPAssignment assignment = (DMPAssignment)groupedItem;
                        cost += assignment.GetActualCost(start, finish);
                    }
                }
            }
            else
            {
                if (TaskResourceAssignments.Count > 0)
                {
                    foreach (DMPAssignment assignment in TaskResourceAssignments)
                    {
                        cost += assignment.GetActualCost(start, finish);
                    }
                }
                else
                {
                    if (!Summary && Start.Date > start)
                    {
                        cost += ActualCost;
                    }
                }
                if (FixedCost > 0)
                {
                    switch (FixedCostAccrual.CostAccrualType)
                    {
                        case DMPCostAccrual.ACCRUALTYPES.PRORATED:
                            // For example, a fixed cost of 1000, 480 of 2400 task minutes and 50
                            // percent complete add 1000 * 0.2 * 0.5 = 100.
                            cost += FixedCost * (GetDuration(start, finish) / Duration.TotalMinutes) * (PercentComplete / 100d);
                            break;
                        case DMPCostAccrual.ACCRUALTYPES.START:
                            if (ActualStart.CompareTo(start.Date) > 0)
                            {
                                cost += FixedCost;
                            }
                            break;
                        case DMPCostAccrual.ACCRUALTYPES.END:
                            if (ActualFinish.CompareTo(finish.Date) < 0)
                            {
                                cost += FixedCost;
                            }
                            break;
                    }
                }
                if (DMP != null)
                {
                    foreach (int uid in TaskChildTasks)
                    {
                        DMPTask childTask = DMP.GetTask(uid);
                        if (childTask != null)
                        {
                            cost += childTask.GetActualCost(start, finish);
                        }
                    }
                }
            }
            return cost;
        }

        /// <summary>
        /// Wraps the numeric overload and returns a work-flagged duration. It returns null when
        /// nothing reported work, so callers can tell missing data from a real zero.
        /// </summary>
        public DMPDuration GetCumulativeWork(DateTime start, DateTime finish)
        {
            bool foundWork = false;
            double cost = GetCumulativeWork(start, finish, ref foundWork);

            if (foundWork)
            {
                DMPDuration duration = DMPDuration.FromTotalMinutes(DMP, cost);
                duration.Work = true;
                duration.DMP = DMP;
                return duration;
            }
            return null;
        }

        /// <summary>
        /// Planned work in the window from non-material assignments and child tasks. A group header
        /// adds its grouped tasks' cumulative work and its grouped assignments' planned work.
        /// Unlike GetPlannedWork, this never uses the task's own Work total or calendar scaling,
        /// and foundWork is set only by the calls it makes.
        /// </summary>
        public double GetCumulativeWork(DateTime start, DateTime finish, ref bool foundWork)
        {
            if (TaskExternalTask)
            {
                return 0.0;
            }

            if (!IsDuringTask(start, finish))
            {
                return 0d;
            }
            
            double cost = 0d;
            if (IsGroupHeader)
            {
                foreach (DMBase groupedItem in GroupedItems)
                {
                    if (groupedItem is DMPTask)
                    {
                        DMPTask task = (DMPTask)groupedItem;
                        cost += task.GetCumulativeWork(start, finish, ref foundWork);
                    }
                    else if (groupedItem is DMPAssignment)
                    {
                        DMPAssignment assignment = (DMPAssignment)groupedItem;
                        cost += assignment.GetPlannedWork(start, finish, false, ref foundWork);
                    }
                }
            }
            else
            {
                // Material assignments are left out of the work total.
                foreach (DMPAssignment assignment in ResourceAssignments)
                {
                    if (assignment.IsMaterial)
                    {
                        continue;
                    }

                    cost += assignment.GetPlannedWork(start, finish, false, ref foundWork);
                }
                if (DMP != null)
                {
                    foreach (int uid in TaskChildTasks)
                    {
                        DMPTask childTask = DMP.GetTask(uid);
                        if (childTask != null)
                        {
                            cost += childTask.GetCumulativeWork(start, finish, ref foundWork);
                        }
                    }
                }
            }
            return cost;
        }

        /// <summary>
        /// Returns null when nothing reported work; otherwise it returns the minutes as a duration
        /// flagged as work.
        /// </summary>
        public DMPDuration GetPlannedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            bool foundWork = false;
            double cost = GetPlannedWork(start, finish, showSuggested, ref foundWork);

            if (foundWork)
            {
                DMPDuration duration = DMPDuration.FromTotalMinutes(DMP, cost);
                duration.Work = true;
                duration.DMP = DMP;
                return duration;
            }
            return null;
        }

        /// <summary>
        /// Plain minutes, with suggestions off and foundWork discarded.
        /// </summary>
        public double GetPlannedWork(DateTime start, DateTime finish)
        {
            bool foundWork = false;
            return GetPlannedWork(start, finish, false, ref foundWork);
        }

        /// <summary>
        /// Planned work minutes in a window. When showSuggested is set, suggestions for the exact
        /// window win. Otherwise a window outside the task, or a task with zero Work, gives 0, and
        /// a window that covers the whole task returns Work directly. In the remaining cases the
        /// window's share comes from grouped items, from non-material assignments, or, for a
        /// non-summary task without assignments, from calendar-scaled Work. Child tasks are added
        /// in each of these cases.
        /// </summary>
        public double GetPlannedWork(DateTime start, DateTime finish, bool showSuggested, ref bool foundWork)
        {
            if (TaskExternalTask)
            {
                return 0.0;
            }

            if (showSuggested)
            {
                foreach (DMPTimephasedAssignment timephasedAssignment in SuggestedTimephasedPlanned)
                {
                    if (timephasedAssignment.Start.Date == start &&
                        timephasedAssignment.Finish.Date == finish)
                    {
                        foundWork = true;
                        return timephasedAssignment.TotalWork.TotalMinutes;
                    }
                }

                if (HasChanges)
                {
                    DMPTimephasedAssignment suggested = (DMPTimephasedAssignment)ChangeListDescriptor.GetSuggested(changes, GetTimephasedPlannedProperty(start, finish), isNew, LastProjectUpdate);
                    if (suggested != null)
                    {
                        foundWork = true;
                        return suggested.TotalWork.TotalMinutes;
                    }
                }
            }

            // A zero Work returns before any child task is visited, so such a task gives 0 even if
            // its children have work.
            if (!IsDuringTask(start, finish) || (Work.Duration == TimeSpan.Zero))
            {
                return 0d;
            }

            // Whole-task case: Start is on or after the window start and Finish is on or before
            // the window finish. For example, a Tuesday to Thursday task inside a Monday to Friday
            // window returns all of Work. foundWork is true only if Work is positive.
            if (Start.CompareTo(start) >= 0 && Finish.CompareTo(finish) <= 0)
            {
                foundWork = Work.TotalMinutes > 0;
                return Work.TotalMinutes;
            }

            double work = 0d;
            if (DMP != null)
            {
                // Recursive calls pass showSuggested as false, so suggestions apply only at the
                // level the caller asked about.
                if (IsGroupHeader)
                {
                    foreach (DMBase groupedItem in GroupedItems)
                    {
                        if (groupedItem is DMPTask)
                        {
                            DMPTask task = (DMPTask)groupedItem;
                            work += task.GetPlannedWork(start, finish, false, ref foundWork);
                        }
                        else if (groupedItem is DMPAssignment)
                        {
                            DMPAssignment assignment = (DMPAssignment)groupedItem;
                            work += assignment.GetPlannedWork(start, finish, false, ref foundWork);
                        }
                    }
                }
                else if (ResourceAssignments.Count > 0)
                {
                    foreach (DMPAssignment assignment in ResourceAssignments)
                    {
                        if (assignment.IsMaterial)
                        {
                            continue;
                        }

                        work += assignment.GetPlannedWork(start, finish, false, ref foundWork);
                    }
                }
                else if (!Summary)
                {
                    // GetActiveCalendar falls back to the project calendar, so this scaling runs
                    // whenever any calendar can be found.
                    DMPCalendar calendar = GetActiveCalendar();
                    if (calendar != null)
                    {
                        DateTime actualStart = start > Start.Date ? start : Start.Date;
                        DateTime actualFinish = finish < Finish.Date ? finish : Finish.Date;
                        double calendarWork = calendar.GetWork(actualStart, actualFinish);

                        // With no assignments, the task's total work is scaled by the window's
                        // share of the task's calendar minutes. For example, 480 of 2400 calendar
                        // minutes on a task with 1200 minutes of work give 1200 * 480 / 2400 = 240.
                        double taskCalendarWork = calendar.GetWork(Start.Date, Finish.Date);
                        // Avoids dividing by zero when the task's own span has no calendar work.
                        // The task then adds nothing here.
                        if (taskCalendarWork > 0d)
                        {
                            work += Work.TotalMinutes * calendarWork / taskCalendarWork;
                        }
                    }
                }
                foreach (int uid in TaskChildTasks)
                {
                    DMPTask childTask = DMP.GetTask(uid);
                    if (childTask != null)
                    {
                        work += childTask.GetPlannedWork(start, finish, false, ref foundWork);
                    }
                }
            }

            // Any positive sum also raises foundWork, even if none of the calls set it.
            if (work > 0d)
            {
                foundWork = true;
            }

            return work;
        }

        /// <summary>
        /// Planned work of one resource in the window, with suggestions off and foundWork
        /// discarded.
        /// </summary>
        public double GetPlannedWork(DMPResource resource, DateTime start, DateTime finish)
        {
            bool foundWork = false;
            return GetPlannedWork(resource, start, finish, false, ref foundWork);
        }

        /// <summary>
        /// Adds only assignments whose ResourceName equals the resource's name and that are not
        /// material, then the same resource's work in each child task. Matching is by name, so
        /// assignments of two resources that share a name are counted together.
        /// </summary>
        public double GetPlannedWork(DMPResource resource, DateTime start, DateTime finish, bool showSuggested, ref bool foundWork)
        {
            if (TaskExternalTask)
            {
                return 0.0;
            }
            if (!IsDuringTask(start, finish))
            {
                return 0d;
            }

            double work = 0d;
            foreach (DMPAssignment assignment in ResourceAssignments)
            {
                if (assignment.ResourceName != resource.ResourceName ||
                    assignment.IsMaterial)
                {
                    continue;
                }

                work += assignment.GetPlannedWork(start, finish, false, ref foundWork);
            }
            if (DMP != null)
            {
                foreach (int uid in TaskChildTasks)
                {
                    DMPTask childTask = DMP.GetTask(uid);
                    if (childTask != null)
                    {
                        work += childTask.GetPlannedWork(resource, start, finish, false, ref foundWork);
                    }
                }
            }

            if (work > 0d)
            {
                foundWork = true;
            }

            return work;
        }

        /// <summary>
        /// Completed-work counterpart of the duration-returning GetPlannedWork overload. It returns
        /// null when nothing reported completed work.
        /// </summary>
        public DMPDuration GetCompletedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            bool foundWork = false;
            double cost = GetCompletedWork(start, finish, showSuggested, ref foundWork);

            if (foundWork)
            {
                DMPDuration duration = DMPDuration.FromTotalMinutes(DMP, cost);
                duration.Work = true;
                duration.DMP = DMP;
                return duration;
            }
            return null;
        }

        /// <summary>
        /// Plain completed minutes, with suggestions off and foundWork discarded.
        /// </summary>
        public double GetCompletedWork(DateTime start, DateTime finish)
        {
            bool foundWork = false;
            return GetCompletedWork(start, finish, false, ref foundWork);
        }
#endregion
    }
}
