/*
 * Wraps a DMPTask as a grid row and adds the display state that a grouped, outlined task list
 * needs: outline level, grouping, expansion, and whether to draw parent text or graphics. Its
 * read-only properties and its work and cost queries pass straight through to the wrapped task, so
 * the grid binds to the row while the task keeps all the data. TaskUsageRowItem pairs such a row
 * with an assignment for the usage sheet.
 */
using System;

namespace DashBoard
{
    /// <summary>
    /// A row of a task grid: the task (DMPT) with where it sits in a grouped list. Group headers
    /// are DMPTasks built by the grouping, marked IsGroupHeader.
    /// </summary>
    public class DMPTaskUI
    {
        private DMPTask task;
        public int GroupOutlineLevel = 0;
        public bool IsGrouped = false;
        public bool ShowParentText = false;
        /// <summary>
        /// Rows start expanded and the other flags start false unless the four-argument constructor
        /// sets them.
        /// </summary>
        public bool Expanded = true;
        public bool ShowGraphics = false;

        public DMPTaskUI(DMPTask task)
        {
            this.task = task;
        }

        public DMPTaskUI(DMPTask task, bool showParentText, bool expanded, bool showGraphics)
            : this(task)
        {
            ShowParentText = showParentText;
            Expanded = expanded;
            ShowGraphics = showGraphics;
        }

        public DMPTask DMPT
        {
            get { return task; }
        }

        public bool IsGroupHeader
        {
            // Like GroupItem and ToString, this is null-safe, so a row with no task reads as an
            // ungrouped, non-header row with empty text.
            get { return task != null && task.IsGroupHeader; }
        }

        public GroupItem GroupItem
        {
            get { return task == null ? null : task.GroupItem; }
        }

        /// <summary>
        /// These properties and the work and cost methods below read task with no null check, so
        /// they throw NullReferenceException on a row built with a null task.
        /// </summary>
        public int TaskID { get { return task.TaskID; } }
        public int TaskUniqueID { get { return task.TaskUniqueID; } }
        public string TaskName { get { return task.TaskName; } }
        public string TaskNotesString { get { return task.TaskNotesString; } }
        public DMPDateTime TaskStart { get { return task.TaskStart; } }
        public DMPDateTime TaskFinish { get { return task.TaskFinish; } }
        public DMPDuration TaskDuration { get { return task.TaskDuration; } }
        public DMPDuration TaskActualDuration { get { return task.TaskActualDuration; } }
        public DMPDuration TaskWork { get { return task.TaskWork; } }
        public DMPDuration TaskActualWork { get { return task.TaskActualWork; } }
        public bool TaskPlaceHolder { get { return task.TaskPlaceHolder; } }
        public bool TaskExternalTask { get { return task.TaskExternalTask; } }
        public bool isNewTask { get { return task.isNew; } }
        public int NewTaskSuggestedID { get { return task.NewSuggestedID; } }

        public bool IsDuringTask(DateTime start, DateTime finish)
        {
            return task.IsDuringTask(start, finish);
        }

        /// <summary>
        /// showSuggested is handed to the task unchanged, and the row does no filtering of its own.
        /// </summary>
        public DMPDuration GetPlannedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            return task.GetPlannedWork(start, finish, showSuggested);
        }

        public DMPDuration GetCompletedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            return task.GetCompletedWork(start, finish, showSuggested);
        }

        public DMPDuration GetCumulativeWork(DateTime start, DateTime finish)
        {
            return task.GetCumulativeWork(start, finish);
        }

        public double GetCost(DateTime start, DateTime finish)
        {
            return task.GetCost(start, finish);
        }

        public double GetActualCost(DateTime start, DateTime finish)
        {
            return task.GetActualCost(start, finish);
        }

        public override string ToString()
        {
            return task == null ? string.Empty : task.TaskName;
        }
    }

    /// <summary>
    /// A row of the task usage sheet: a task, or one of its assignments under it.
    /// </summary>
    public class TaskUsageRowItem
    {
        /// <summary>
        /// Both fields are public and are never set by this class; the code that builds the usage
        /// sheet fills them.
        /// </summary>
        public DMPTaskUI Task;
        public DMPAssignment Assignment;
    }
}
