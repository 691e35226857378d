/*
 * Holds an in-memory list of calendar objects, which can be added from any thread and looked up by
 * UniqueID or by OriginalName. Every member takes the same private lock, and readers get a
 * snapshot copy of the list so they can iterate it without holding the lock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObraRo;
namespace DashBoard
{
    public class DMPCalendarData
    {

        /// <summary>
        /// Guards every read and write of Calendars; any new member that touches the list must take
        /// it too.
        /// </summary>
        private object calendarsLock = new object();
        private List<DMPCalendar> Calendars = new List<DMPCalendar>();

        public DMPCalendarData() { }

        public void AddCalendar(DMPCalendar NewCalendar)
        {
            lock (calendarsLock)
            {
                this.Calendars.Add(NewCalendar);
            }
        }

        /// <summary>
        /// Returns a copy of the list of project calendars
        /// </summary>
        public List<DMPCalendar> ProjectCalendars
        {
            // The copy holds the same calendar references, so changing the returned list leaves
            // the stored one alone.
            get
            {
                List<DMPCalendar> projectCalendars;
                lock (calendarsLock)
                {
                    projectCalendars = new List<DMPCalendar>(Calendars);
                }
                return projectCalendars;
            }
        }

        internal bool CalendarExists(int p)
        {
            lock (calendarsLock)
            {
                return this.Calendars.Exists(delegate(DMPCalendar cal) { return cal.UniqueID == p; });
            }
        }

        /// <summary>
        /// Returns the first calendar with a matching UniqueID, or null on a miss; AddCalendar does
        /// not reject duplicate IDs.
        /// </summary>
        internal DMPCalendar GetCalendar(int UniqueID)
        {
            try
            {
                lock (calendarsLock)
                {
                    return Calendars.Find(delegate(DMPCalendar cal) { return cal.UniqueID == UniqueID; });
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Uses case-sensitive Equals; any exception during the search, such as a calendar with a
        /// null OriginalName, is swallowed and gives null, like a miss.
        /// </summary>
        internal DMPCalendar GetCalendar(string name)
        {
            try
            {
                lock (calendarsLock)
                    return Calendars.Find(delegate(DMPCalendar cal) { return cal.OriginalName.Equals(name); });
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
