/*
 * Interface exposing a list of DataManagerProject objects, visible and project start and end
 * dates, weekly non-work days, and start–stop non-work exceptions.
 */
using System.Collections.Generic;

namespace DashBoard
{
    public interface IBaseUsageSource
    {
        List<DataManagerProject> DMPs { get; }

        System.DateTime GetVisibleStartDate();
        System.DateTime GetVisibleEndDate();
        System.DateTime GetProjectStartDate();
        System.DateTime GetProjectEndDate();
        List<System.DayOfWeek> GetNonWorkDays();
        List<GanttInterfaceHelperClass.StartStopDate> GetNonWorkDayExceptions();
    }
}
