using System;

namespace DashBoard.CustomGantt
{
    /// <summary>
    /// A bar style that replaces one of the view's bar styles for a single task. It starts as a
    /// copy of that base style and applies only to the task with TaskUniqueID.
    /// </summary>
    public class GanttBarStyleExceptionItem : GanttBarStyleItem
    {
        public int TaskUniqueID;

        /// <summary>
        /// Index of the replaced style in the view's bar style list.
        /// </summary>
        public int BaseStyleIndex;

        public GanttBarStyleExceptionItem(GanttBarStyleItem baseStyle)
            : base(baseStyle)
        {
        }

        public override bool StyleApplies(IGanttTask task)
        {
            return task != null && task.GetUniqueID() == TaskUniqueID && base.StyleApplies(task);
        }
    }
}
