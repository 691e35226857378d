using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// What the task usage sheet asks of its owner: which tasks to show, the table columns and
    /// the detail rows (TaskWork, TaskActualWork, ...).
    /// </summary>
    public interface ITaskUsageSource : IBaseUsageSource
    {
        bool ShowTask(DMPTask task);
        List<string> GetVisibleColumns();
        List<string> GetDetails();
    }

    /// <summary>
    /// What the resource usage sheet asks of its owner.
    /// </summary>
    public interface IResourceUsageSource : IBaseUsageSource
    {
        bool ShowResource(ResourceUsageRowItem rowItem);
        List<string> GetVisibleColumns();
        List<string> GetDetails();
    }
}
