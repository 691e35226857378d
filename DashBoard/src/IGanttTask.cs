/*
 * Describes, as one interface, what the chart reads from each task: dates, outline level,
 * progress, links, split dates, child tasks and the many yes-or-no tests that bar style conditions
 * choose among. Because GetChildTasks returns more IGanttTask objects, tasks form a tree. The
 * implementer decides how each test is worked out.
 */
using System;
using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// A task as the Gantt chart and its bar styles see it: dates, links, splits and the
    /// predicates the bar style conditions test.
    /// </summary>
    public interface IGanttTask
    {
        int GetUniqueID();
        /// <summary>
        /// Gives a field's value as a plain object, so the caller has to cast it to the type that
        /// field holds.
        /// </summary>
        object GetFieldValue(VisibleGanttAttribute ganttProperty);
        DateTime GetStartDate();
        DateTime GetFinishDate();
        bool IsMilestoneTask();
        bool IsTaskCritical();
        bool IsTaskSummary();
        bool IsSubproject();
        bool IsHidden();
        bool IsExternal();
        /// <summary>
        /// A second hidden test, separate from IsHidden, so a task can be hidden in two different
        /// ways.
        /// </summary>
        bool isForcedHidden();
        int getOutlineLevel();
        double GetPercentComplete();
        DateTime GetPercentDateComplete();
        DateTime GetDeadline();
        bool GetTaskRollUp();
        /// <summary>
        /// Predecessors and successors are both lists of RelationShip, so the chart can draw a link
        /// from either end.
        /// </summary>
        List<GanttInterfaceHelperClass.RelationShip> GetTaskPredecessors();
        List<GanttInterfaceHelperClass.RelationShip> GetTaskSuccesors();
        /// <summary>
        /// The split dates come as a flat list of DateTime values, next to isSplit, which gives the
        /// yes-or-no answer.
        /// </summary>
        List<DateTime> GetTaskSplits();
        bool isSplit();
        bool SnapStart();
        bool SnapFinish();
        /// <summary>
        /// Turns a duration, passed as a double named minutes, into a date for this task.
        /// </summary>
        DateTime GetDateFromDuration(double minutes);
        bool IsNormal();
        bool IsMarked();
        bool IsFinished();
        bool IsInProgress();
        bool IsStarted();
        bool IsStartedLate();
        bool IsNotStartedLate();
        bool IsFinishedLate();
        bool IsNotFinishedLate();
        bool IsStartedEarly();
        bool IsNotStartedEarly();
        bool IsFinishedEarly();
        bool IsNotFinishedEarly();
        bool IsStartedOnTime();
        bool IsNotStartedOnTime();
        bool IsFinishedOnTime();
        bool IsNotFinishedOnTime();
        bool IsRolledUp();
        bool IsProjectSummary();
        bool IsGroupBySummary();
        /// <summary>
        /// Twenty numbered flag tests, each one a condition a bar style can be tied to.
        /// </summary>
        bool IsFlag1();
        bool IsFlag2();
        bool IsFlag3();
        bool IsFlag4();
        bool IsFlag5();
        bool IsFlag6();
        bool IsFlag7();
        bool IsFlag8();
        bool IsFlag9();
        bool IsFlag10();
        bool IsFlag11();
        bool IsFlag12();
        bool IsFlag13();
        bool IsFlag14();
        bool IsFlag15();
        bool IsFlag16();
        bool IsFlag17();
        bool IsFlag18();
        bool IsFlag19();
        bool IsFlag20();
        bool IsDeliverable();
        bool IsDependency();
        bool IsActive();
        bool IsManuallyScheduled();
        bool IsWarning();
        bool IsPlaceHolderStart();
        bool IsPlaceHolderFinish();
        bool IsPlaceHolderDuration();
        bool IsPlaceHolder();
        bool IsLate();
        List<IGanttTask> GetChildTasks();
    }
}
