using System;
using System.Drawing;

namespace DashBoard
{
    /// <summary>
    /// A task as the calendar sees it: its days, its kind (which picks the bar style) and the
    /// field values and colour its bar shows.
    /// </summary>
    public interface ICalendarTask
    {
        int GetUniqueID();
        int GetID();
        string GetName();
        DateTime GetStartDate();
        DateTime GetFinishDate();
        Color GetTaskColor();
        object GetFieldValue(VisibleGanttAttribute ganttProperty);
        bool IsMilestoneTask();
        bool IsTaskCritical();
        bool IsTaskSummary();
        bool IsProjectSummary();
        bool IsMarked();
        bool IsExternal();
        bool IsCalendarHidden();
    }
}
