/*
 * Converts the MPXJ project's base and resource calendars into DMPCalendar objects collected in
 * the shared calendarData field. GetBaseCalendarData resets that field, then runs ReadCalendars
 * over the base list and then the resource list. ReadCalendars hands each named calendar to
 * ReadCalendar, which copies the identity, resource link, weekly hours, work days and exceptions
 * before storing the result. Both readers throw when userCancelledLoading is set and return null
 * once the object is disposed. Resource links are made only when resourceData is already
 * populated, so resources must be read before calendars for the links to appear.
 */
using System;
using net.sf.mpxj;
using net.sf.mpxj.utility;
using DashBoard;

namespace DashBoard
{
    /// <summary>
    /// reads project file in MPXJ and saves data in custom classes.
    /// </summary>
    internal partial class DataManagerMPXJ : DataManagerProject
    {
        /// <summary>
        /// Retrieve base calendar data for project
        /// </summary>
        protected override DMPCalendarData GetBaseCalendarData()
        {
            if (this.Disposed)
            {
                return null;
            }

            // Starting from an empty collection discards calendars from any earlier read; both
            // ReadCalendars calls below add to this same field.
            calendarData = new DMPCalendarData();

            // base calendar data
            calendarData = ReadCalendars(mpx.getBaseCalendars());

            // individual resource calenadrs
            ReadCalendars(mpx.getResourceCalendars());

            // This holds the results of both passes; it is null when the object was disposed
            // before the base pass, because that call's null result was assigned to the field.
            return calendarData;

        }

        /// <summary>
        /// Returns the project position calendars (mdp). 
        /// The list can either be a list of base calendars or resource calendars.
        /// </summary>
        protected DMPCalendarData ReadCalendars(java.util.List Calendars)
        {
            if (userCancelledLoading)
            {
                // Throwing rather than returning aborts the whole load, including any remaining
                // pass in the caller.
                throw new Exception("User cancelled loading.");
            }
            if (this.Disposed)
            {
                return null;
            }
            // Created lazily so the method still works when it is called without
            // GetBaseCalendarData having reset the field.
            if (calendarData == null)
            {
                calendarData = new DMPCalendarData();
            }

            if (Calendars != null)
            {
                if(Calendars.size() > 0)
                {
                    ProjectCalendar pcal;
                    for (int i = 0; i < Calendars.size(); i++)
                    {
                        pcal = (ProjectCalendar)Calendars.get(i);
                        // Unnamed calendars are skipped and never reach calendarData.
                        if (pcal.getName() != null)
                        {
                            ReadCalendar(pcal);
                        }
                    }
                }
            }
            return calendarData;
        }

        /// <summary>
        /// Reads a single project calendar with its work hours, work days and exceptions
        /// and adds it to the calendar data.
        /// </summary>
        protected DMPCalendar ReadCalendar(ProjectCalendar sourcecalendar)
        {
            
            if (userCancelledLoading)
            {
                throw new Exception("User cancelled loading.");
            }
            if (this.Disposed || sourcecalendar == null)
            {
                return null;
            }
            if (calendarData == null)
            {
                calendarData = new DMPCalendarData();
            }
            DMPCalendar cal;

            int uniqueId = NumberUtility.getInt(sourcecalendar.getUniqueID());
            // When a calendar with this id is already stored, that object is updated instead of a
            // new one being built.
            cal = GetCalendar(uniqueId);
            if (cal == null)
            {
                cal = new DMPCalendar(this, sourcecalendar);
            }
            if (sourcecalendar.getBaseCalendar() != null)
            {
                cal.BaseCalendarUniqueID = NumberUtility.getInt(sourcecalendar.getBaseCalendar().getUniqueID());
            }
            cal.Name = sourcecalendar.getName();
            cal.UniqueID = uniqueId;

            Resource res = sourcecalendar.getResource();
            // The resource link is made only when resource data is loaded and contains the
            // resource's id; otherwise the calendar stays unlinked.
            if (res!= null && resourceData != null)
            {
                cal.Resource = resourceData.GetResource(NumberUtility.getInt(res.getUniqueID()));
                if (cal.Resource != null)
                {
                    // Pointing the resource at the stored instance when one exists keeps the
                    // resource and calendarData referring to the same object.
                    if (CalendarExists(cal.UniqueID))
                    {
                        cal.Resource.ResourceCalendar = GetCalendar(cal.UniqueID);
                    }
                    else
                    {
                        cal.Resource.ResourceCalendar = cal;
                    }
                }
            }
            // A calendar already stored returns here, so its hours, work days and exceptions are
            // read only once, while the name, base id and resource link set above are still
            // applied.
            if (CalendarExists(cal.UniqueID))
            {
                return GetCalendar(cal.UniqueID);
            }

            // work hours
            ProjectCalendarHours[] sourceCalendarHours = sourcecalendar.getHours();
            for (int hourRange = 0; hourRange < sourceCalendarHours.Length; hourRange++)
            {
                if (sourceCalendarHours[hourRange] != null)
                {
                    // Each day entry can hold several ranges. For example, 08:00–12:00 and
                    // 13:00–17:00 give two AddProjectCalendarHours calls for that weekday.
                    for (int i = 0; i < ((ProjectCalendarDateRanges)sourceCalendarHours[hourRange]).getRangeCount(); i++)
                    {
                        cal.AddProjectCalendarHours(
                            MPXJUtilities.ConvertDateToDateTime(((ProjectCalendarDateRanges)sourceCalendarHours[hourRange]).getRange(i).getStart()),
                            MPXJUtilities.ConvertDateToDateTime(((ProjectCalendarDateRanges)sourceCalendarHours[hourRange]).getRange(i).getEnd()),
                            ConvertDayToDayOfWeek(sourceCalendarHours[hourRange].getDay()));
                    }
                }
            }
            // Working-day flags are set for all seven days, mapping each MPXJ Day value to the
            // matching System.DayOfWeek.
            cal.SetWorkDay(System.DayOfWeek.Sunday, sourcecalendar.isWorkingDay(Day.SUNDAY));
            cal.SetWorkDay(System.DayOfWeek.Monday, sourcecalendar.isWorkingDay(Day.MONDAY));
            cal.SetWorkDay(System.DayOfWeek.Tuesday, sourcecalendar.isWorkingDay(Day.TUESDAY));
            cal.SetWorkDay(System.DayOfWeek.Wednesday, sourcecalendar.isWorkingDay(Day.WEDNESDAY));
            cal.SetWorkDay(System.DayOfWeek.Thursday, sourcecalendar.isWorkingDay(Day.THURSDAY));
            cal.SetWorkDay(System.DayOfWeek.Friday, sourcecalendar.isWorkingDay(Day.FRIDAY));
            cal.SetWorkDay(System.DayOfWeek.Saturday, sourcecalendar.isWorkingDay(Day.SATURDAY));

            // get exceptions
            java.util.List exceptions = sourcecalendar.getCalendarExceptions();
            if (exceptions != null)
            {
                for (int i = 0; i < exceptions.size(); i++)
                {
                    ProjectCalendarException excp = (ProjectCalendarException)exceptions.get(i);
                    // The returned index identifies the new exception so that its time ranges can
                    // be attached to it in the inner loop.
                    int exceptionIndex = cal.AddProjectCalendarException(
                        MPXJUtilities.ConvertDateToDateTime(excp.getFromDate()),
                        MPXJUtilities.ConvertDateToDateTime(excp.getToDate()),
                        excp.getWorking());
                    for (int j = 0; j < ((ProjectCalendarDateRanges)excp).getRangeCount(); j++)
                    {
                        DateRange dr = ((ProjectCalendarDateRanges)excp).getRange(j);
                        cal.AddTimeToProjectCalendarException(exceptionIndex,
                            MPXJUtilities.ConvertDateToDateTime(dr.getStart()),
                            MPXJUtilities.ConvertDateToDateTime(dr.getEnd()));
                    }
                }
            }
            // This is reached only when CalendarExists was false above, so each id is added once
            // here.
            calendarData.AddCalendar(cal);
            return cal;
        }
    }
}
