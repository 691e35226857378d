/*
 * Part of DMPTask that holds fixed tables of task property names and the yes/no checks a task
 * answers about its own state. The static string arrays are each copied into a List at type
 * initialization, giving callers Contains-style lookups over the same names. The baseline checks
 * compare Start or Finish with BaselineStart or BaselineFinish, and all of them return false when
 * that baseline is not valid. The remaining checks read a single task property or return a
 * constant. MapFromResourceProperty translates resource column names into their task counterparts
 * and passes every other name through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DashBoard;
using MelnoTia.Windows.PInvokes;
using System.Linq;
using Localization = MelnoTia.LiveProject.Localization;
using ObraRo;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    public partial class DMPTask : DMBase , IDataGridViewMoveRow, IGanttTask , IMailTemplateObject , ICalendarTask
    {
        /// <summary>
        /// IsLate below tests only TASK_LATE, so a task in any other state, NOT_STARTED included,
        /// reports as not late.
        /// </summary>
        public enum TaskStates { TASK_ON_TIME, TASK_LATE, TASK_COMPLETE, NOT_STARTED };
        public enum PropertyStates { NO_CHANGES, NO_CONFLICT, CONFLICT, SELECTED_ORIGINAL, SELECTED_NEW_VALUE };

        /// <summary>
        /// Names come in numbered blocks: Text 1–30, Number and Flag 1–20, and Cost, Date,
        /// Duration, Finish and Start 1–10. After those come the unnumbered baseline set and
        /// baseline sets 1–10, each with cost, duration, start, finish and work.
        /// </summary>
        public static string[] EditableProperties = {
        		"TaskName", "TaskActive", "TaskActualWork", "TaskDuration", "TaskPercentComplete",
        		"TaskStart", "TaskFinish",
        		"TaskResourceAssignments", "TaskPredecessorList", "TaskSuccessorList", "TaskNotes", "TaskEstimated",
        		"TaskMilestone", "TaskEffortDriven", "TaskType", "TaskEffortDriven",	// order matters here!
                "TaskType", "TaskDeadline",	"TaskPriority",	"TaskConstraintDate", "TaskConstraintType",
				"isConstraintDateValid", "isStartValid", "isFinishValid", "isDeadlineValid",
				"TaskText1", "TaskText2", "TaskText3", "TaskText4", "TaskText5", "TaskText6", "TaskText7", "TaskText8", 
				"TaskText9", "TaskText10", "TaskText11", "TaskText12", "TaskText13", "TaskText14", "TaskText15", "TaskText16",  
				"TaskText17", "TaskText18", "TaskText19", "TaskText20", "TaskText21", "TaskText22", "TaskText23", "TaskText24",
				"TaskText25", "TaskText26", "TaskText27", "TaskText28", "TaskText29", "TaskText30",
				"TaskCost1", "TaskCost2", "TaskCost3", "TaskCost4", "TaskCost5", "TaskCost6", "TaskCost7", "TaskCost8", "TaskCost9", "TaskCost10",
				"TaskDate1", "TaskDate2", "TaskDate3", "TaskDate4", "TaskDate5", "TaskDate6", "TaskDate7", "TaskDate8", "TaskDate9", "TaskDate10",
				"TaskDuration1", "TaskDuration2", "TaskDuration3", "TaskDuration4", "TaskDuration5", "TaskDuration6", "TaskDuration7", "TaskDuration8", "TaskDuration9", "TaskDuration10",
				"TaskFinish1", "TaskFinish2", "TaskFinish3", "TaskFinish4", "TaskFinish5", "TaskFinish6", "TaskFinish7", "TaskFinish8", "TaskFinish9", "TaskFinish10",
				"TaskStart1", "TaskStart2", "TaskStart3", "TaskStart4", "TaskStart5", "TaskStart6", "TaskStart7", "TaskStart8", "TaskStart9", "TaskStart10",
				"TaskNumber1", "TaskNumber2", "TaskNumber3", "TaskNumber4", "TaskNumber5", "TaskNumber6", "TaskNumber7", "TaskNumber8", "TaskNumber9", "TaskNumber10", 
                "TaskNumber11", "TaskNumber12", "TaskNumber13", "TaskNumber14", "TaskNumber15", "TaskNumber16", "TaskNumber17", "TaskNumber18", "TaskNumber19", "TaskNumber20",

                "TaskFlag1", "TaskFlag2", "TaskFlag3", "TaskFlag4", "TaskFlag5", "TaskFlag6", "TaskFlag7", "TaskFlag8", "TaskFlag9", "TaskFlag10",
                "TaskFlag11", "TaskFlag12", "TaskFlag13", "TaskFlag14", "TaskFlag15", "TaskFlag16", "TaskFlag17", "TaskFlag18", "TaskFlag19", "TaskFlag20",

                "TaskPhysicalWorkComplete",
                "TaskPercentWorkComplete", 
                "TaskActualCost", "TaskActualDuration", "TaskActualFinish", "TaskActualStart",
                "TaskCost", "TaskContact", "TaskFixedCost", "TaskFixedCostAccrual", "TaskHideBar",
                "TaskHyperlink", "TaskHyperlinkAddress", "TaskHyperlinkHref", "TaskHyperlinkSubAddress",
                "TaskIgnoreResourceCalendar",
                "TaskLevelAssignments", "TaskLevelingDelay", "TaskLevelingCanSplit", 
                "TaskMarked", "TaskMode", 
                "TaskRemainingWork", "TaskResume", "TaskRollup",
                "TaskWBS", "TaskWork",
                "TaskBaselineCost", "TaskBaselineDuration", "TaskBaselineStart",
			    "TaskBaselineFinish", "TaskBaselineWork",
				"TaskBaselineCost1", "TaskBaselineDuration1", "TaskBaselineStart1",
			    "TaskBaselineFinish1", "TaskBaselineWork1",
				"TaskBaselineCost2", "TaskBaselineDuration2", "TaskBaselineStart2",
			    "TaskBaselineFinish2", "TaskBaselineWork2",
				"TaskBaselineCost3", "TaskBaselineDuration3", "TaskBaselineStart3",
			    "TaskBaselineFinish3", "TaskBaselineWork3",
				"TaskBaselineCost4", "TaskBaselineDuration4", "TaskBaselineStart4",
			    "TaskBaselineFinish4", "TaskBaselineWork4",
				"TaskBaselineCost5", "TaskBaselineDuration5", "TaskBaselineStart5",
			    "TaskBaselineFinish5", "TaskBaselineWork5",
				"TaskBaselineCost6", "TaskBaselineDuration6", "TaskBaselineStart6",
			    "TaskBaselineFinish6", "TaskBaselineWork6",
				"TaskBaselineCost7", "TaskBaselineDuration7", "TaskBaselineStart7",
			    "TaskBaselineFinish7", "TaskBaselineWork7",
				"TaskBaselineCost8", "TaskBaselineDuration8", "TaskBaselineStart8",
			    "TaskBaselineFinish8", "TaskBaselineWork8",
				"TaskBaselineCost9", "TaskBaselineDuration9", "TaskBaselineStart9",
			    "TaskBaselineFinish9", "TaskBaselineWork9",
				"TaskBaselineCost10", "TaskBaselineDuration10", "TaskBaselineStart10",
			    "TaskBaselineFinish10", "TaskBaselineWork10",

                "TaskOutlineLevel"         
        };
        /// <summary>
        /// Static field initializers run in textual order, so EditableProperties must stay declared
        /// above this line; otherwise the List constructor would get null and throw
        /// ArgumentNullException during type initialization. The list is a copy taken at that
        /// moment, so later changes to the array's elements do not reach it.
        /// </summary>
        public static List<string> EditablePropertiesList = new List<string>(EditableProperties);

        /// <summary>
        /// Cost-typed property names, some of which are absent from EditableProperties
        /// (TaskActualOvertimeCost, TaskCostVariance, TaskRemainingCost,
        /// TaskRemainingOvertimeCost), so membership here does not imply the field is editable.
        /// </summary>
        public static string[] CostFields = {
            "TaskActualCost", "TaskActualOvertimeCost", "TaskBaselineCost", "TaskBaselineCost1", 
            "TaskBaselineCost2", "TaskBaselineCost3", "TaskBaselineCost4", "TaskBaselineCost5", "TaskBaselineCost6", 
            "TaskBaselineCost7", "TaskBaselineCost8", "TaskBaselineCost9", "TaskBaselineCost10", "TaskCost", 
            "TaskCost1", "TaskCost2", "TaskCost3", "TaskCost4", "TaskCost5", "TaskCost6", "TaskCost7", "TaskCost8",
            "TaskCost9", "TaskCost10", "TaskCostVariance", "TaskFixedCost", "TaskOvertimeCost", "TaskRemainingCost",
            "TaskRemainingOvertimeCost"
        };
        /// <summary>
        /// Same ordering rule as EditablePropertiesList: built from CostFields at type
        /// initialization, so the array must be declared first.
        /// </summary>
        public static List<string> CostFieldList = new List<string>(CostFields);

        #region IDataGridViewMoveRow
        private static string delimiter = ":";
        private static ObraRo.YesNoTypeConverter yesNoTypeConverter = new ObraRo.YesNoTypeConverter();

        /// <summary>
        /// Outline level plus the preceding, following and parent unique IDs, each given in a task
        /// form and a transaction form.
        /// </summary>
        private static string[] moveFields = new string[] { 
            "TaskOutlineLevel",                                    
            "TaskPreTaskUniqueID",
            "TaskPostTaskUniqueID",
            "TaskParentTaskUniqueID",
            "TaskPreTransactionUniqueID",
            "TaskPostTransactionUniqueID",
            "TaskParentTransactionUniqueID" };
        #endregion

        private static string mailTemplatePrefix = "T:";
        private static DGVColumnsHelper.DefaultColumnSets columnSet = DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS;
        private static List<DGVColumnsHelper.ColumnHelper> MailTemplateColumns = null;
        private static List<string> MailTemplateProperties = null;
        /// <summary>
        /// Covers percentages, slack and other non-date fields as well as dates, and several names
        /// here (TaskEarlyStart, TaskLateFinish, TaskFreeSlack, TaskStop) do not appear in
        /// EditableProperties.
        /// </summary>
        private static string[] FromToProperties = { "TaskPercentComplete", "TaskPercentWorkComplete", "TaskActualFinish",
                                                     "TaskActualStart", "TaskBaselineStart", "TaskBaselineFinish",
                                                     "TaskBaselineStart1", "TaskBaselineFinish1",
                                                     "TaskBaselineStart2", "TaskBaselineFinish2",
                                                     "TaskBaselineStart3", "TaskBaselineFinish3",
                                                     "TaskBaselineStart4", "TaskBaselineFinish4",
                                                     "TaskBaselineStart5", "TaskBaselineFinish5",
                                                     "TaskBaselineStart6", "TaskBaselineFinish6",
                                                     "TaskBaselineStart7", "TaskBaselineFinish7",
                                                     "TaskBaselineStart8", "TaskBaselineFinish8",
                                                     "TaskBaselineStart9", "TaskBaselineFinish9",
                                                     "TaskBaselineStart10", "TaskBaselineFinish10",
                                                     "TaskPercentCompleteDate",
                                                     "TaskDeadline",
                                                     "TaskEarlyFinish",
                                                     "TaskEarlyStart",
                                                     "TaskFinish",
                                                     "TaskFinish1",
                                                     "TaskFinish2",
                                                     "TaskFinish3",
                                                     "TaskFinish4",
                                                     "TaskFinish5", "TaskFinish6",
                                                     "TaskFinish7", "TaskFinish8",
                                                     "TaskFinish9", "TaskFinish10",
                                                     "TaskFreeSlack",
                                                     "TaskLateFinish",
                                                     "TaskLateStart",
                                                     "TaskPhysicalPercentComplete",
                                                     "TaskPreleveledFinish",
                                                     "TaskPreleveledStart",
                                                     "TaskResume",
                                                     "TaskStart",
                                                     "TaskStart1", "TaskStart2",
                                                     "TaskStart3", "TaskStart4",
                                                     "TaskStart5", "TaskStart6",
                                                     "TaskStart7", "TaskStart8",
                                                     "TaskStart9", "TaskStart10",
                                                     "TaskStop",
                                                     "TaskSummaryProgress",
                                                     "TaskTotalSlack"                                                    
        };	//	order matters for localization from enum
        /// <summary>
        /// Built from FromToProperties at type initialization, so that array must stay declared
        /// above this line.
        /// </summary>
        public static List<string> ValidFromToPropertiesList = new List<string>(FromToProperties);

		#region Common interface methods
        /// <summary>
        /// True when Start is on or after BaselineStart, going by the sign of CompareTo. For
        /// example, Start equal to BaselineStart makes both this and IsStartedOnTime true.
        /// </summary>
        public bool IsNotStartedEarly()
        {
			// An invalid baseline short-circuits to false. With no baseline, this and the other
			// baseline checks all return false, so the "Not" variants are not the negation of
			// their partners.
			if (this.BaselineStart.isValid == false)
				return false;

			if ( Start.CompareTo(BaselineStart) >= 0 )
                return true;
            else
                return false;
        }
        /// <summary>
        /// True only when Finish is strictly before BaselineFinish; an equal finish counts as not
        /// early and is picked up by IsNotFinishedEarly and IsFinishedOnTime instead.
        /// </summary>
        public bool IsFinishedEarly()
        {
			if (this.BaselineFinish.isValid == false)
				return false;

			if ( Finish.CompareTo(BaselineFinish) < 0 )
                return true;
            else
                return false;
        }
        /// <summary>
        /// Covers the equal and later cases (CompareTo &gt;= 0). When BaselineFinish is valid,
        /// exactly one of this and IsFinishedEarly is true.
        /// </summary>
        public bool IsNotFinishedEarly()
        {
			if (this.BaselineFinish.isValid == false)
				return false;

			if ( Finish.CompareTo(BaselineFinish) >= 0 )
                return true;
            else
                return false;
        }
        /// <summary>
        /// True only when CompareTo reports zero, so any difference at all between Start and
        /// BaselineStart fails it.
        /// </summary>
        public bool IsStartedOnTime()
        {
			if (this.BaselineStart.isValid == false)
				return false;
			
			if ( Start.CompareTo(BaselineStart) == 0 )
                return true;
            else
                return false;
        }
        /// <summary>
        /// Complement of IsStartedOnTime while BaselineStart is valid; true for both earlier and
        /// later starts.
        /// </summary>
        public bool IsNotStartedOnTime()
        {
			if (this.BaselineStart.isValid == false)
				return false;

			if ( Start.CompareTo(BaselineStart) != 0 )
                return true;
            else
                return false;
        }
        /// <summary>
        /// Exact equality of Finish and BaselineFinish by CompareTo; the invalid-baseline guard
        /// returns false before comparing.
        /// </summary>
        public bool IsFinishedOnTime()
        {
			if (this.BaselineFinish.isValid == false)
				return false;

			if ( Finish.CompareTo(BaselineFinish) == 0 )
                return true;
            else
                return false;
        }
        /// <summary>
        /// True for both an earlier and a later Finish; with an invalid BaselineFinish it returns
        /// false, just like IsFinishedOnTime.
        /// </summary>
        public bool IsNotFinishedOnTime()
        {
			if (this.BaselineFinish.isValid == false)
				return false;

			if ( Finish.CompareTo(BaselineFinish) != 0 )
                return true;
            else
                return false;
        }
        public bool IsRolledUp()
        {
            return Rollup;
        }
        public bool IsProjectSummary()
        {
            // && binds tighter than ||, so this reads as ExternalProjectSummaryTask || (!isNew &&
            // OriginalUniqueID == 0). An existing task with OriginalUniqueID 0 qualifies, while a
            // new task with the same ID qualifies only through ExternalProjectSummaryTask.
            return ExternalProjectSummaryTask || !this.isNew && this.OriginalUniqueID == 0;
        }
        public bool IsGroupBySummary()
        {
            return IsGroupHeader;
        }
        /// <summary>
        /// IsFlag1 through IsFlag20 each return the matching FlagN property unchanged.
        /// </summary>
        public bool IsFlag1()
        {
            return Flag1;
        }
        public bool IsFlag2()
        {
            return Flag2;
        }
        public bool IsFlag3()
        {
            return Flag3;
        }
        public bool IsFlag4()
        {
            return Flag4;
        }
        public bool IsFlag5()
        {
            return Flag5;
        }
        public bool IsFlag6()
        {
            return Flag6;
        }
        public bool IsFlag7()
        {
            return Flag7;
        }
        public bool IsFlag8()
        {
            return Flag8;
        }
        public bool IsFlag9()
        {
            return Flag9;
        }
        public bool IsFlag10()
        {
            return Flag10;
        }
        public bool IsFlag11()
        {
            return Flag11;
        }
        public bool IsFlag12()
        {
            return Flag12;
        }
        public bool IsFlag13()
        {
            return Flag13;
        }
        public bool IsFlag14()
        {
            return Flag14;
        }
        public bool IsFlag15()
        {
            return Flag15;
        }
        public bool IsFlag16()
        {
            return Flag16;
        }
        public bool IsFlag17()
        {
            return Flag17;
        }
        public bool IsFlag18()
        {
            return Flag18;
        }
        public bool IsFlag19()
        {
            return Flag19;
        }
        public bool IsFlag20()
        {
            return Flag20;
        }
        /// <summary>
        /// IsDeliverable, IsDependency and IsWarning return false for every task, whatever its
        /// data.
        /// </summary>
        public bool IsDeliverable()
        {
            return false;
        }
        public bool IsDependency()
        {
            return false;
        }
        public bool IsActive()
        {
            return Active;
        }
        public bool IsManuallyScheduled()
        {
			// A null TMode counts as not manually scheduled instead of throwing; only the
			// MANUALLY_SCHEDULED mode returns true.
			if (this.TMode != null && this.TMode.TaskMode == DMPTaskMode.TASKMODE.MANUALLY_SCHEDULED)
				return true;

            return false;
        }
        public bool IsWarning()
        {
            return false;
        }
        public bool IsPlaceHolderStart()
        {
			// The start counts as a placeholder when Start carries user-entered scheduled text;
			// both null and empty text give false. IsPlaceHolderFinish and IsPlaceHolderDuration
			// apply the same test to Finish.UserScheduledDate and Duration.UserScheduledDuration.
			return !string.IsNullOrEmpty(Start.UserScheduledDate);
        }
        public bool IsPlaceHolderFinish()
        {
			return !string.IsNullOrEmpty(Finish.UserScheduledDate);
        }
        public bool IsPlaceHolderDuration()
        {
			return !string.IsNullOrEmpty(Duration.UserScheduledDuration);
        }
        public bool IsPlaceHolder()
        {
            return this.TaskPlaceHolder;
        }
        public bool IsLate()
        {
            // Only TASK_LATE falls into the case; TASK_ON_TIME, TASK_COMPLETE and NOT_STARTED all
            // drop out of the switch and return false.
            switch (this.State)
            {
                case TaskStates.TASK_LATE:
                    return true;
            }
            return false;
        }
		#endregion
		#region Helpers

        // Note: this is necessary because some resource props exists in tasks and one with
        // same name (displayed as same name) e.g. start, finish etc..
        public static string MapFromResourceProperty(string resourcePropertyName )
        {
            // Starting from the input means any name without a case below, including names that
            // are already task properties, is returned unchanged.
            string taskPropertyName = resourcePropertyName;
            // For example, "ResourceStart" becomes "TaskStart", while "TaskStart" or
            // "ResourceGroup" come back as given. Matching is exact and case-sensitive, because a
            // switch on string compares with ordinal equality.
            switch (resourcePropertyName)
            {
                case "ResourceActualWork" : // Local to resource.. (not in tasks)
                    taskPropertyName = "TaskActualWork";
                    break;
                case "ResourceWork" : // Local to resource.. (not in tasks)
                    taskPropertyName = "TaskWork";	
                    break;
                case "ResourceRemainingWork" : // Local to resource.. (not in tasks)
                    taskPropertyName = "TaskRemainingWork";
                    break;
                case "ResourceWorkContour" : // Local to resource.. (not in tasks
                    taskPropertyName = "TaskWorkContour";
                    break;
                case "ResourceStart" : // Local to resource.. (not in tasks)
                    taskPropertyName = "TaskStart";	
                    break;
                case "ResourceFinish" : // Local to resource.. (not in tasks)
                    taskPropertyName = "TaskFinish";
                    break;
                // Both resource name columns collapse onto the single task name property, so two
                // distinct inputs give the same output.
                case "ResourceName" :
                case "ResourceNameBranch" :
                    taskPropertyName = "TaskName";
                    break;
                case "ResourceActualCost" : 
                    taskPropertyName = "TaskActualCost";
                    break;
                case "ResourceCost" : 
                    taskPropertyName = "TaskCost";
                    break;
                case "ResourceAssignment" : 
                    taskPropertyName = "TaskAssignment";
                    break;
                case "ResourceAssignmentDelay" : 
                    taskPropertyName = "TaskAssignmentDelay";
                    break;
                case "ResourceAssignmentUnits" : 
                    taskPropertyName = "TaskAssignmentUnits";
                    break;
                case "ResourceIndicators" : 
                    taskPropertyName = "TaskIndicators";
                    break;
                case "ResourceID" :
                    taskPropertyName = "TaskID";
                    break;
                case "ResourceUniqueID" :
                    taskPropertyName = "TaskUniqueID";
                    break;
                case "ResourceProjectName" :
                    taskPropertyName = "TaskProjectName";
                    break;
            }
            // Never null for a non-null input: either a mapped task name or the original string.
            return taskPropertyName;
        }
        #endregion
    }
}
