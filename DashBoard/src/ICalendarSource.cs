using System;
using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// What the calendar view reads from its owner: the tasks to show, the calendars that shade
    /// the days, and the project dates.
    /// </summary>
    public interface ICalendarSource
    {
        List<ICalendarTask> GetVisibleTaskList();
        ICalendarTask GetTaskByID(int ID);
        List<DMPCalendar> GetCalendars();
        DMPCalendar GetCalendar();
        DateTime GetProjectStartDate();
        DateTime GetProjectEndDate();
    }
}
