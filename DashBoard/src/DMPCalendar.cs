/*
 * Answers scheduling questions for one calendar in two ways: MPXJ-backed queries (GetWork,
 * GetStartDate, GetFinishDate) and an in-house walk over this class's own calendar model. That
 * model is a weekly table of working-time windows per weekday plus lists of dated exceptions, each
 * with its own windows. Loading code adds hours and exceptions, sets BaseCalendar so unset working
 * days inherit the base hours, merges own and base exceptions with MergeExceptions, and sorts with
 * CleanInternalData. GetWorkDate and GetStartOfWork then split a period into normal and exception
 * ranges, consume a working-time countdown forward or backward day by day, and snap the result
 * onto a window boundary. GetTypeOfDay classifies days for display.
 */
using Logging = ObraRo.Logging;
using System;
using System.Collections.Generic;
using net.sf.mpxj;

namespace DashBoard
{
    /// <summary>
    /// Sorting through IComparable goes by ToString, so a calendar with a base calendar sorts under
    /// the base calendar's name.
    /// </summary>
    public class DMPCalendar : IComparable
    {

        #region member variables

        /// <summary>
        /// When null, every MPXJ-backed query falls back: work queries give zero, date queries give
        /// plain clock arithmetic.
        /// </summary>
        private ProjectCalendar mpxjCalendar = null;
        /// <summary>
        /// Indexed by (int)DayOfWeek, Sunday = 0 to Saturday = 6, and filled in the constructor.
        /// WorkHour is a struct, so changes must be written through WorkDays[index]; a copied
        /// element keeps the flags and TimeThisDay it had when copied but shares the same
        /// DateRanges list.
        /// </summary>
        private WorkHour[] WorkDays = new WorkHour[7]; // this is the info from the XML-File
        /// <summary>
        /// Running total of every weekly window added by AddDateRange plus base hours copied by
        /// CopyBaseCalendarHours. It is never reduced, and the forward and backward walks use it to
        /// skip whole weeks.
        /// </summary>
        TimeSpan workWeek = new TimeSpan();
        /// <summary>
        /// Set by MergeExceptions and read by the date walks and the exception lists. It can be the
        /// very same list object as OriginalExceptions or as the base calendar's
        /// OriginalExceptions, so sorting or changing one of them changes the other.
        /// </summary>
        private List<ProjectCalendarException> ConsolidatedExceptions = new List<ProjectCalendarException>();
        /// <summary>
        /// Exceptions in the order they were added. AddProjectCalendarException hands out positions
        /// in this list, and those positions are only stable until CleanInternalData sorts it.
        /// </summary>
        private List<ProjectCalendarException> OriginalExceptions = new List<ProjectCalendarException>(); // this is the info from the XML-File
        private int baseCalendarUniqueID = 0;
        /// <summary>
        /// Assigning it through the BaseCalendar property also copies weekday hours; assigning this
        /// field directly does not.
        /// </summary>
        private DMPCalendar baseCalendar = null;
        private int uniqueID = 0;
        private string CalendarName;
        /// <summary>
        /// A non-null resource makes GetTypeOfDay check this calendar's own exceptions first and
        /// report the RESOURCE_* kinds for them.
        /// </summary>
        private DMPResource resource = null;
        /// <summary>
        /// Supplies the project file name for Name, the project reference for returned durations,
        /// and calendar 1 used as the default-hours reference. isDefaultWorkingTime, GetStartOfDay
        /// and GetEndOfDay dereference it without a null check.
        /// </summary>
        DataManagerProject DMP = null;

        #endregion

        #region member classes

        // one working day of one week
        internal struct WorkHour
        {
            public System.DayOfWeek Day;
            public bool isWorkDay;
            /// <summary>
            /// Only the time-of-day part of each window is read by the walks. A window ending at
            /// 00:00 is treated as running to the end of the day.
            /// </summary>
            public List<DateRange> DateRanges;
            /// <summary>
            /// Becomes true once AddDateRange gives the day its own window. CopyBaseCalendarHours
            /// fills in base hours only for days that are working but still not valid.
            /// </summary>
            public bool isValid;
            /// <summary>
            /// Sum of the day's window lengths; an all-day skip in GetRestOfDay and
            /// GetPreviousPartOfDay subtracts this amount at once.
            /// </summary>
            private TimeSpan timeThisDay;
            public TimeSpan TimeThisDay
            {
                get { return timeThisDay; }
                set { timeThisDay = value; }
            }

            /// <summary>
            /// A new day is non-working, has an empty window list and no time. It becomes working
            /// only through AddDateRange or SetWorkDay.
            /// </summary>
            public WorkHour(System.DayOfWeek newday)
            {
                this.Day = newday;
                this.DateRanges = new List<DateRange>();
                this.timeThisDay = new TimeSpan();
                this.isValid = false;
                this.isWorkDay = false;
            }
        }

        // for the given day saves the valid time range (8-12:00 w.e.)
        public class DateRange
        {
            public DateTime StartDate;
            public DateTime EndDate;
            /// <summary>
            /// Null marks a range governed by the weekly hours. A non-null value is the owning
            /// ProjectCalendarException, and the walks use that difference to pick the weekly or
            /// the exception rules.
            /// </summary>
            public object Tag; // use this to store our exception or other user-data

            public DateRange(DateTime start, DateTime end)
            {
                this.EndDate = end;
                this.StartDate = start;
            }

            // calculates the intervall
            // like if the given date range is like 9-17:00 the 
            // result is 8 hours
            public TimeSpan GetTimeDifference()
            {
                // Only times of day are subtracted and dates are ignored, so 09:00 to 17:00 on any
                // dates gives 8 hours, and equal clock times give zero.
                return this.EndDate.TimeOfDay - this.StartDate.TimeOfDay;
            }

            /// <summary>
            /// Counts calendar days inclusively. Jan 1 to Jan 3 gives 3, and a range within one day
            /// gives 1, whatever the times.
            /// </summary>
            public int GetNumberOfDays()
            {
                DateTime End = this.EndDate.Date;
                return ((int)(new TimeSpan(End.Ticks - this.StartDate.Date.Ticks).TotalDays)) + 1;
            }

            /// <summary>
            /// All four tests use strict comparisons. Ranges that only touch at an endpoint, and
            /// two identical ranges, do not count as overlapping; GetRelation tests Equals first
            /// for that reason.
            /// </summary>
            public bool Overlaps(DateRange DR)
            {
                if (DR.StartDate > this.StartDate && DR.StartDate < this.EndDate)
                    return true;
                if (this.StartDate > DR.StartDate && this.EndDate < DR.EndDate)
                    return true;
                if (DR.EndDate > this.StartDate && DR.EndDate < this.EndDate)
                    return true;
                if (this.EndDate > DR.StartDate && this.EndDate < DR.EndDate)
                    return true;
                return false;
            }

            /// <summary>
            /// This is an overload, not an override of object.Equals. List.IndexOf and Contains
            /// therefore still compare DateRange objects by reference.
            /// </summary>
            public bool Equals(DateRange DR)
            {
                return (DR.StartDate == this.StartDate && DR.EndDate == this.EndDate);
            }


            //the relation of Target to Base
            //-1: target before base
            //1: target overlaps base
            //2: target inside of base
            //3: target beats end of base
            //4: target spans base
            //5: target and base are the same
            internal int GetRelation(DateRange DR)
            {
                // The result is 5 for identical ranges and 0 when they do not overlap. Otherwise,
                // when this starts earlier it is 2 if it also ends later (DR lies inside) and 1 if
                // not. When it does not start earlier it is 3 if it ends later and 4 if not (this
                // lies inside DR). For example, this = Jan 1–10 and DR = Jan 3–5 gives 2.
                // MergeExceptions switches on these numbers.
                if (this.Equals(DR))
                    return 5;
                else if (!this.Overlaps(DR))
                    return 0;

                if (this.StartDate < DR.StartDate)
                {
                    if (this.EndDate > DR.EndDate)
                        return 2;
                    return 1;
                }

                if (this.EndDate > DR.EndDate)
                    return 3;
                return 4;
            }
        }

        /// <summary>
        /// A dated exception: a span of dates with a working flag and its own working-time windows,
        /// applied to every date in the span regardless of weekday.
        /// </summary>
        private class ProjectCalendarException
        {
            private DateRange RangeOfDates;

            internal DateRange ExceptionDates
            {
               get { return RangeOfDates; }
            }

            /// <summary>
            /// Returns a copy of the struct. isWorkDay and TimeThisDay are fixed at the moment of
            /// the call, while DateRanges is the same list the exception keeps.
            /// </summary>
            internal WorkHour WorkHours
            {
                get { return ExceptionTimes; }
            }
            internal TimeSpan WorkTimePerDay
            {
                get { return ExceptionTimes.TimeThisDay; }
            }

            /// <summary>
            /// Per-day time multiplied by the inclusive day count. For example, 8 hours over
            /// Mon–Fri (5 days) gives 40 hours, and weekends inside the span count as full days
            /// too.
            /// </summary>
            internal TimeSpan WorkTimeRange
            {
                get { return new TimeSpan(WorkTimePerDay.Ticks * RangeOfDates.GetNumberOfDays()); }
            }


            /// <summary>
            /// Held as a field so AddExceptionTime can update the struct in place; only its
            /// windows, working flag and daily total are used.
            /// </summary>
            private WorkHour ExceptionTimes = new WorkHour(DayOfWeek.Monday);

            /// <summary>
            /// The Tag link back from the date span is what lets GetActiveDateRanges output be
            /// routed to ProcessException and the exception snap helpers.
            /// </summary>
            public ProjectCalendarException(DateRange DR, bool working)
            {
                this.RangeOfDates = DR;
                this.RangeOfDates.Tag = this;
                this.ExceptionTimes.isWorkDay = working;
            }
            public void AddExceptionTime(DateRange time)
            {
                DateRange newTime = time;
                // The emptiness test uses time of day only, so a window whose start and end share
                // the same clock time is ignored even if its dates differ.
                if (newTime.GetTimeDifference().Ticks == 0)
                    return;

                // The passed DateRange is stored itself, not copied. CloneNewDates therefore hands
                // the source's window objects to the clone and re-tags them to it.
                newTime.Tag = this;
                this.ExceptionTimes.DateRanges.Add(newTime);
                // Unlike the emptiness test, the total uses the full date-and-time difference, so
                // it relies on both ends of a window being on the same date.
                this.ExceptionTimes.TimeThisDay += new TimeSpan(newTime.EndDate.Ticks - newTime.StartDate.Ticks);
            }
            /// <summary>
            /// Builds an exception with the same working flag and windows but a different date
            /// span. MergeExceptions uses it to cut base exceptions around the calendar's own ones.
            /// </summary>
            public ProjectCalendarException CloneNewDates(DateRange DR)
            {
                ProjectCalendarException cloned = new ProjectCalendarException(DR, this.ExceptionTimes.isWorkDay);
                foreach (DateRange DR2 in this.ExceptionTimes.DateRanges)
                {
                    cloned.AddExceptionTime(DR2);
                }
                return cloned;
            }
        }

        // return about a calculations has gone out 
        internal struct DateCheckResult
        {
            /// <summary>
            /// True once the countdown has reached zero. The range loops stop on it, and
            /// ContainsWorkTime reads it as evidence of work time.
            /// </summary>
            internal bool SpentAllTime;
            /// <summary>
            /// The walking cursor during a calculation and the returned date and time at its end.
            /// </summary>
            internal DateTime StopTime;
            /// <summary>
            /// Set when the countdown ends strictly inside a window, or when a snap helper has
            /// moved StopTime. While it is false, SnapCalculation still moves StopTime onto a
            /// window boundary.
            /// </summary>
            internal bool SnapComplete;
            /// <summary>
            /// Chooses the snap direction: true searches forward for the next window start, false
            /// searches backward for the previous window end.
            /// </summary>
            internal bool SnapStart;
        }

        #region sorting comparer
        /// <summary>
        /// Filters and converters for the Gantt exception lists: working or non-working exceptions,
        /// each turned into a StartStopDate over its date span.
        /// </summary>
        private static Predicate<ProjectCalendarException> isExceptionWorkDay = delegate(ProjectCalendarException t) { return t.WorkHours.isWorkDay; };
        private static Converter<ProjectCalendarException, GanttInterfaceHelperClass.StartStopDate> GetExceptionStartStopDate 
                = delegate(ProjectCalendarException T) { return new GanttInterfaceHelperClass.StartStopDate(T.ExceptionDates.StartDate, T.ExceptionDates.EndDate); };

        private static Predicate<ProjectCalendarException> isExceptionNonWorkDay = delegate(ProjectCalendarException t) { return !t.WorkHours.isWorkDay; };
        private static Converter<ProjectCalendarException, GanttInterfaceHelperClass.StartStopDate> GetNonExceptionStartStopDate
                = delegate(ProjectCalendarException T) { return new GanttInterfaceHelperClass.StartStopDate(T.ExceptionDates.StartDate, T.ExceptionDates.EndDate); };

        /// <summary>
        /// Same filters as above, used for the own-exception lists rather than the merged ones.
        /// </summary>
        private static Predicate<ProjectCalendarException> isExceptionOriginalWorkDay = delegate(ProjectCalendarException t) { return t.WorkHours.isWorkDay; };
        private static Converter<ProjectCalendarException, GanttInterfaceHelperClass.StartStopDate> GetOriginalExceptionStartStopDate
                = delegate(ProjectCalendarException T) { return new GanttInterfaceHelperClass.StartStopDate(T.ExceptionDates.StartDate, T.ExceptionDates.EndDate); };

        private static Predicate<ProjectCalendarException> isExceptionOriginalNonWorkDay = delegate(ProjectCalendarException t) { return !t.WorkHours.isWorkDay; };
        private static Converter<ProjectCalendarException, GanttInterfaceHelperClass.StartStopDate> GetOriginalNonExceptionStartStopDate
                = delegate(ProjectCalendarException T) { return new GanttInterfaceHelperClass.StartStopDate(T.ExceptionDates.StartDate, T.ExceptionDates.EndDate); };

        #endregion SortingComparer

        #endregion

        #region public methods

        /// <summary>
        /// Only stored here; nothing in this class turns the ID into a BaseCalendar reference.
        /// </summary>
        public int BaseCalendarUniqueID
        {
            get
            {
                return baseCalendarUniqueID;
            }
            set
            {
                baseCalendarUniqueID = value;
            }
        }

        public DMPCalendar BaseCalendar
        {
            get
            {
                return baseCalendar;
            }
            set
            {
                // Setting a non-null base immediately copies its weekday hours into days that are
                // working but have no own windows. Each assignment adds the copied hours to
                // workWeek again.
                baseCalendar = value;
                if (baseCalendar != null)
                {
                    // Only days already marked working and lacking own windows are filled, so own
                    // hours and SetWorkDay calls have to come before this assignment to take
                    // effect.
                    CopyBaseCalendarHours(baseCalendar.WorkDays);
                }
            }
        }

        /// <summary>
        /// the workweek, that means how many time per week the resource works
        /// e.g. 40 hours per week
        /// </summary>
        public TimeSpan WorkWeek
        {
            // Zero when no weekly hours were added, which switches off the whole-week skipping in
            // the forward and backward walks.
            get { return this.workWeek; }
        }

        /// <summary>
        /// All seven weekdays start non-working with empty window lists. AddHours and AddDateRange
        /// turn them into working days as hours arrive.
        /// </summary>
        public DMPCalendar(DataManagerProject DMP, global::net.sf.mpxj.ProjectCalendar mpxjCalendar)
        {
            this.DMP = DMP;
            this.mpxjCalendar = mpxjCalendar;
            WorkDays[(int)DayOfWeek.Sunday] = new WorkHour(DayOfWeek.Sunday);
            WorkDays[(int)DayOfWeek.Monday] = new WorkHour(DayOfWeek.Monday);
            WorkDays[(int)DayOfWeek.Tuesday] = new WorkHour(DayOfWeek.Tuesday);
            WorkDays[(int)DayOfWeek.Wednesday] = new WorkHour(DayOfWeek.Wednesday);
            WorkDays[(int)DayOfWeek.Thursday] = new WorkHour(DayOfWeek.Thursday);
            WorkDays[(int)DayOfWeek.Friday] = new WorkHour(DayOfWeek.Friday);
            WorkDays[(int)DayOfWeek.Saturday] = new WorkHour(DayOfWeek.Saturday);
        }

        public int UniqueID
        {
            get
            {
                return uniqueID;
            }
            set
            {
                uniqueID = value;
            }
        }

        public string OriginalName
        {
            get
            {
                return CalendarName;
            }
        }

        /// <summary>
        /// Adds the project's file name in brackets when the project has a parent project, for
        /// example "Standard [Plan]". Otherwise it is the bare name that OriginalName also returns.
        /// </summary>
        public string Name
        {
            get
            {
                if ((DMP != null) && (DMP.ParentProject != null))
                {
                    return CalendarName + " [" + DMP.GetProjectFileName() + "]";
                }
                return CalendarName;
            }
            set
            {
                CalendarName = value;
            }
        }

        /// <summary>
        /// A calendar with a base calendar shows its base calendar's name, which is also what
        /// CompareTo sorts by.
        /// </summary>
        public override string ToString()
        {
            if (baseCalendar != null)
            {
                return baseCalendar.Name;
            }
            return Name;
        }

        public DMPResource Resource
        {
            get
            {
                return resource;
            }
            set
            {
                resource = value;
            }
        }

        /// <summary>
        /// Minutes of work on that day as reported by the MPXJ calendar. It returns 0 without an
        /// MPXJ calendar, for a null duration, or after a logged exception.
        /// </summary>
        public double GetWorkForDay(DateTime day)
        {
            double work = 0;

            try
            {
                if (mpxjCalendar != null)
                {
                    Duration wd = this.mpxjCalendar.getWork(MPXJUtilities.ConvertDateTimeToDate(day), TimeUnit.MINUTES);
                    if (wd != null)
                        work = wd.getDuration();
                }
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            return work;
        }

        public double GetWork(DateTime start, DateTime finish)
        {
            return GetWork(start, finish, null);
        }

        /// <summary>
        /// Minutes of work between the two moments from the MPXJ calendar, with workingExceptions
        /// passed straight to its getWork call. Invalid dates or any failure give 0.
        /// </summary>
        public double GetWork(DateTime start, DateTime finish, java.util.List workingExceptions)
        {
            double work = 0;

            try
            {
                if ((mpxjCalendar != null) && DMPDateTime.IsValid(start) && DMPDateTime.IsValid(finish))
                {
                    Duration wd = this.mpxjCalendar.getWork(MPXJUtilities.ConvertDateTimeToDate(start), MPXJUtilities.ConvertDateTimeToDate(finish), TimeUnit.MINUTES, workingExceptions);
                    if (wd != null)
                        work = wd.getDuration();
                }

            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            return work;
        }

        public DMPDuration GetWork(DMPDateTime start, DMPDateTime finish)
        {
            return GetWork(start, finish, null);
        }

        /// <summary>
        /// Returns a DMPDuration that is always tied to this project. It stays the empty duration
        /// when there is no MPXJ calendar, a date is invalid, the result is null or a call throws.
        /// </summary>
        public DMPDuration GetWork(DMPDateTime start, DMPDateTime finish, java.util.List workingExceptions)
        {
            DMPDuration work = new DMPDuration(); ;
            work.DMP = DMP;
            try
            {
                if ((mpxjCalendar != null) && start.isValid && finish.isValid)
                {
                    Duration wd = this.mpxjCalendar.getWork(MPXJUtilities.ConvertDMPDateTimeToDate(start), MPXJUtilities.ConvertDMPDateTimeToDate(finish), TimeUnit.MINUTES, workingExceptions);
                    if (wd != null)
                    {
                        // The minute total is converted using MinutesPerDay of the empty duration
                        // created above.
                        work = DMPDuration.FromTotalMinutes(wd.getDuration(), work.MinutesPerDay);
                        // Set again on the duration returned by FromTotalMinutes, so the result
                        // carries the project reference whatever the factory sets.
                        work.DMP = DMP;
                    }
                }

            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            return work;
        }

        /// <summary>
        /// Asks MPXJ for the start that gives the requested working minutes before finish.
        /// </summary>
        public DateTime GetStartDate(DateTime finish, double minutes)
        {
            try
            {
                if (mpxjCalendar != null && DMPDateTime.IsValid(finish))
                {
                    java.util.Date result = this.mpxjCalendar.getStartDate(MPXJUtilities.ConvertDateTimeToDate(finish), MPXJUtilities.GetDurationInMinutes(minutes));
                    if (result != null)
                        return MPXJUtilities.ConvertDateToDateTime(result);
                }
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            // Fallback without the calendar: plain clock subtraction. For example, finish 17:00
            // with 120 minutes gives 15:00, even across non-working time.
            return finish - TimeSpan.FromMinutes(minutes);

        }

        /// <summary>
        /// Asks MPXJ for the date after start that covers the minutes; the minutes are passed
        /// converted to hours.
        /// </summary>
        public DateTime GetFinishDate(DateTime start, double minutes)
        {
            try
            {
                if (mpxjCalendar != null && DMPDateTime.IsValid(start))
                {
                    java.util.Date result = this.mpxjCalendar.getDate(MPXJUtilities.ConvertDateTimeToDate(start), MPXJUtilities.GetDurationInHours(minutes), false);
                    if (result != null)
                        return MPXJUtilities.ConvertDateToDateTime(result);
                }
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            // Fallback without the calendar: plain clock addition, ignoring working hours.
            return start + TimeSpan.FromMinutes(minutes);
        }

        #endregion

        #region internal methods

        internal void AddProjectCalendarHours(DateTime start, DateTime end, DayOfWeek day)
        {
            AddHours(start, end, day);
        }

        /// <summary>
        /// Returns the new exception's position so the loader can add time windows to it with
        /// AddTimeToProjectCalendarException. That position is the last index, since the item was
        /// just appended and IndexOf matches by reference.
        /// </summary>
        internal int AddProjectCalendarException(DateTime start, DateTime end, bool working)
        {
            ProjectCalendarException DR = new ProjectCalendarException(new DateRange(start, end), working);
            this.OriginalExceptions.Add(DR);

            return OriginalExceptions.IndexOf(DR);
        }

        /// <summary>
        /// The index must come from AddProjectCalendarException and be used before
        /// CleanInternalData re-sorts the list.
        /// </summary>
        internal void AddTimeToProjectCalendarException(int ExceptionIndex, DateTime TimeStart, DateTime TimeEnd)
        {
            OriginalExceptions[ExceptionIndex].AddExceptionTime(new DateRange(TimeStart, TimeEnd));
        }


        #region helper method for calulation work for a date
        /// <summary>
        /// Walks forward from Start, spending WorkingTime across the active ranges up to Finish.
        /// Each range is handled by weekly or exception rules, and the loop stops once all time is
        /// spent. The cursor is then snapped to a window boundary in the SnapStart direction. If
        /// the time is never spent, the cursor where the walk stopped is returned.
        /// </summary>
        internal DateTime GetWorkDate(DateTime Start, DateTime Finish, TimeSpan WorkingTime, bool SnapStart)
        {
            // wir holen uns das ergebnis raus:
            // 1. welchen Tag und welche Uhrzeit
            // 2. hat er den ganzen Tag gearbeitet
            DateCheckResult DCR = new DateCheckResult();
            // The cursor starts at Start, and all flags start false because the struct is freshly
            // created.
            DCR.StopTime = Start;

            TimeSpan Countdown = WorkingTime;
            // alle aktiven DateRanges im Zeitraum zwischen Start und Finish
            List<DateRange> ActiveDateRanges = GetActiveDateRanges(Start, Finish);

            // GetActiveDateRanges always returns at least one range, so index 0 exists. The loop
            // then replaces it with the range being worked on.
            DateRange CurrentRange = ActiveDateRanges[0];

            foreach (DateRange Date in ActiveDateRanges)
            {
                DCR.SnapStart = SnapStart;
                CurrentRange = Date;
                // A null Tag marks a gap between exceptions that follows the weekday table;
                // otherwise the exception's own windows apply.
                if (Date.Tag == null)
                    ProcessNormalHours(Date, ref DCR, ref Countdown);
                else
                    ProcessException(Date, ref DCR, ref Countdown);

                // Breaking here leaves CurrentRange on the range where the time ran out, and
                // SnapCalculation starts its search from there.
                if (DCR.SpentAllTime)
                    break;
            }
            // falls beim errechnen auf die Uhrzeit schnappen wollen,
            // z.b wenn auf 1,3 Tage aufgerundet wird, init die zweit stelle eh auf die letztmögliche stelle
            // gehen, wir aber im Kalender nur 8:00 - 17:00 haben wollen wir als fertigstellungsdatum auch 
            // nur diese zeit sehen, obwohl wir auf 24:00 rechnen
            SnapCalculation(ref DCR, ActiveDateRanges, CurrentRange);

            return DCR.StopTime;
        }

        // wenn auf .99 Stunden gesnapt werden soll währe das sonst 55 Tage 59:00. Absicht ist aber ein Tag früher, da wir auf 17:00 schluß machen :-
        private void SnapCalculation(ref DateCheckResult DCR, List<DateRange> ActiveDateRanges, DateRange CurrentRange)
        {
            // Nothing happens when SnapComplete is already set. Otherwise a forward snap looks
            // from the current range onward for the next window start at or after StopTime, and a
            // backward snap looks back for the previous window end. With windows 08:00–12:00 and
            // 13:00–17:00 and a stop exactly at 12:00, forward gives 13:00 and backward keeps
            // 12:00.
            DateRange Date = CurrentRange;
            if (!DCR.SnapComplete)
            {
                // IndexOf finds the range by reference, which works because CurrentRange is one of
                // the objects in this same list.
                int DateIndex = ActiveDateRanges.IndexOf(Date);
                if (DCR.SnapStart)
                {
                    // check next until compliant to normal
                    for (; DateIndex < ActiveDateRanges.Count; DateIndex++)
                    {
                        Date = ActiveDateRanges[DateIndex];
                        // Ranges that end before the cursor cannot hold a later window start, so
                        // they are skipped.
                        if (DCR.StopTime <= Date.EndDate)
                        {
                            if (Date.Tag == null)
                                GetNextNormalTime(Date, ref DCR);
                            else
                                GetNextExceptionTime(Date, ref DCR);

                            if (DCR.SnapComplete)
                                return;
                        }
                    }
                }
                else
                {
                    // check previous until compliant to normal
                    for (; DateIndex >= 0; DateIndex--)
                    {
                        Date = ActiveDateRanges[DateIndex];
                        if (DCR.StopTime >= Date.StartDate)
                        {
                            if (Date.Tag == null)
                                GetPreviousNormalTime(Date, ref DCR);
                            else
                                GetPreviousExceptionTime(Date, ref DCR);

                            if (DCR.SnapComplete)
                                return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the merged exceptions that overlap Start–Finish and orders them by start date.
        /// It then builds a list in time order of exception spans (Tag set) and weekly-hours gaps
        /// between them (Tag null). With no overlapping exception, the whole period is a single
        /// weekly range.
        /// </summary>
        private List<DateRange> GetActiveDateRanges(DateTime Start, DateTime Finish)
        {
            List<DateRange> ActiveDateRanges = new List<DateRange>();

            bool found = false;
            DateRange timeperiod = new DateRange(Start, Finish);
            List<ProjectCalendarException> ActiveExceptions = new List<ProjectCalendarException>();
            foreach (ProjectCalendarException PR in this.ConsolidatedExceptions)
            {
                if (PR.ExceptionDates.Overlaps(timeperiod))
                {
                    found = true;
                    ActiveExceptions.Add(PR);
                }
            }
            if (found)
            {
                ActiveExceptions.Sort(delegate(ProjectCalendarException t, ProjectCalendarException t2)
                {
                    return t.ExceptionDates.StartDate.CompareTo(t2.ExceptionDates.StartDate);
                });
                DateTime TempStart = Start;
                foreach (ProjectCalendarException PR in ActiveExceptions)
                {
                    // An exception beginning on or before Start's date is taken as it is. The next
                    // gap then begins one minute after the exception's end.
                    if (PR.ExceptionDates.StartDate <= Start.Date)
                    {
                        ActiveDateRanges.Add(PR.ExceptionDates);
                        TempStart = PR.ExceptionDates.EndDate.AddMinutes(1.0);
                    }
                    else
                    {
                        // A gap is added only when the cursor's date differs from the exception
                        // start, and it ends one tick before that start.
                        if ((TempStart.Date).Equals(PR.ExceptionDates.StartDate) == false)
                            ActiveDateRanges.Add(new DateRange(TempStart, PR.ExceptionDates.StartDate.AddTicks(-1)));
                        ActiveDateRanges.Add(PR.ExceptionDates);
                        // For an exception ending at 23:59 on Jan 5, the next gap starts at Jan 6
                        // 00:00.
                        TempStart = PR.ExceptionDates.EndDate.AddMinutes(1.0).Date;
                    }
                }
                // The trailing weekly range ends at midnight at the start of Finish's date, not at
                // Finish itself.
                if (TempStart.Date <= Finish.Date)
                    ActiveDateRanges.Add(new DateRange(TempStart, Finish.Date));
            }
            else
            {
                ActiveDateRanges.Add(new DateRange(Start, Finish));
            }

            return ActiveDateRanges;
        }

        /// <summary>
        /// Forward snap inside an exception span. It starts from the cursor, or from the span's
        /// first date at midnight when the cursor is earlier, and looks day by day up to the span's
        /// last date. It takes the first window that ends after the cursor's time, or any window
        /// when the cursor is at midnight, and moves StopTime to that window's start.
        /// </summary>
        private void GetNextExceptionTime(DateRange FinishRange, ref DateCheckResult DCR)
        {
            // wir suchen die das oder vordere zeitfenster

            DateTime temp;
            if (DCR.StopTime < FinishRange.StartDate.Date)
                temp = FinishRange.StartDate.Date;
            else
                temp = DCR.StopTime;

            for (; temp.Date <= FinishRange.EndDate.Date; temp = temp.AddDays(1.0))
            {
                WorkHour factime = ((ProjectCalendarException)FinishRange.Tag).WorkHours;
                // A non-working or empty exception has no window to snap to, so SnapCalculation
                // goes on to the next range.
                if ((!factime.isWorkDay) || factime.TimeThisDay.Equals(new TimeSpan()))
                    return;

                for (int i = 0; i < factime.DateRanges.Count; i++)
                {
                    if (temp.TimeOfDay < factime.DateRanges[i].EndDate.TimeOfDay || temp.TimeOfDay.Equals(new TimeSpan()))
                    {
                        DCR.StopTime = new DateTime(temp.Year, temp.Month, temp.Day, factime.DateRanges[i].StartDate.Hour,
                            factime.DateRanges[i].StartDate.Minute, factime.DateRanges[i].StartDate.Second, factime.DateRanges[i].StartDate.Millisecond);
                        DCR.SnapComplete = true;
                        return;
                    }
                }
            }

        }
        /// <summary>
        /// Backward snap inside an exception span. The cursor is capped at the span's end, and each
        /// day back to its first date is checked. The first window from the last one down whose
        /// start is at or before the cursor's time wins, and StopTime becomes that window's end on
        /// the cursor's date.
        /// </summary>
        private void GetPreviousExceptionTime(DateRange FinishRange, ref DateCheckResult DCR)
        {
            DateTime temp;
            if (DCR.StopTime > FinishRange.EndDate)
                temp = FinishRange.EndDate;
            else
                temp = DCR.StopTime;

            // wir suchen die das oder vordere zeitfenster
            for (; temp.Date >= FinishRange.StartDate.Date; temp = temp.AddDays(-1.0))
            {
                WorkHour factime = ((ProjectCalendarException)FinishRange.Tag).WorkHours;
                if ((!factime.isWorkDay) || factime.TimeThisDay.Equals(new TimeSpan()))
                    return;

                for (int i = factime.DateRanges.Count - 1; i >= 0; i--)
                {
                    if (temp.TimeOfDay >= factime.DateRanges[i].StartDate.TimeOfDay)
                    {
                        DCR.StopTime = new DateTime(temp.Year, temp.Month, temp.Day, factime.DateRanges[i].EndDate.Hour,
                            factime.DateRanges[i].EndDate.Minute, factime.DateRanges[i].EndDate.Second, factime.DateRanges[i].EndDate.Millisecond);
                        DCR.SnapComplete = true;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Forward snap over weekly hours. It starts at the cursor, or at midnight of the range's
        /// first day, and moves to the next midnight until a day offers a window that ends after
        /// the cursor's time. StopTime then becomes that window's start.
        /// </summary>
        private void GetNextNormalTime(DateRange FinishRange, ref DateCheckResult DCR)
        {
            // wir suchen die das oder vordere zeitfenster

            DateTime temp;
            if (DCR.StopTime < FinishRange.StartDate.Date)
                temp = FinishRange.StartDate.Date;
            else
                temp = DCR.StopTime;

            for (; temp.Date <= FinishRange.EndDate.Date; temp = temp.Date.AddDays(1.0))
            {
                WorkHour wh = WorkDays[(int)temp.DayOfWeek];
                // A day is skipped when it is non-working or empty, or when the cursor is already
                // at or after its last window's end, unless that end is 00:00, which means the
                // window runs to the end of the day.
                if (wh.isWorkDay == false || wh.TimeThisDay.Equals(new TimeSpan()) || 
                    wh.DateRanges == null || (temp.TimeOfDay >= wh.DateRanges[wh.DateRanges.Count - 1].EndDate.TimeOfDay 
                    && !wh.DateRanges[wh.DateRanges.Count - 1].EndDate.TimeOfDay.Equals(TimeSpan.Zero)))
                {
                    continue;
                }

                for (int i = 0; i < wh.DateRanges.Count; i++)
                {
                    if (temp.TimeOfDay < wh.DateRanges[i].EndDate.TimeOfDay || wh.DateRanges[i].EndDate.TimeOfDay.Equals(new TimeSpan()))
                    {
                        DCR.StopTime = new DateTime(temp.Year, temp.Month, temp.Day, wh.DateRanges[i].StartDate.Hour,
                            wh.DateRanges[i].StartDate.Minute, wh.DateRanges[i].StartDate.Second, wh.DateRanges[i].StartDate.Millisecond);
                        DCR.SnapComplete = true;
                        return;
                    }
                }
            }

        }
        /// <summary>
        /// Backward snap over weekly hours. The cursor is capped at the range end, and the walk
        /// moves back a day at a time until it finds a window starting at or before the cursor's
        /// time. StopTime then becomes that window's end on that date.
        /// </summary>
        private void GetPreviousNormalTime(DateRange FinishRange, ref DateCheckResult DCR)
        {
            DateTime temp;
            if (DCR.StopTime > FinishRange.EndDate)
                temp = FinishRange.EndDate;
            else
                temp = DCR.StopTime;

            // wir suchen die das oder vordere zeitfenster
            for (; temp.Date >= FinishRange.StartDate.Date; )
            {
                WorkHour wh = WorkDays[(int)temp.DayOfWeek];
                if (wh.isWorkDay == false || wh.TimeThisDay.Equals(new TimeSpan()) || 
                    wh.DateRanges == null || wh.DateRanges.Count == 0
                    || temp.TimeOfDay <= wh.DateRanges[0].StartDate.TimeOfDay)
                {
                    // Moves the cursor to 23:59:59.099 of the previous day, so that day's last
                    // window qualifies on the next pass.
                    temp = new DateTime(temp.Year, temp.Month, temp.Day, 23, 59, 59, 99);

                    temp = temp.AddDays(-1.0);
                    continue;
                }

                for (int i = wh.DateRanges.Count - 1; i >= 0; i--)
                {
                    if (temp.TimeOfDay >= wh.DateRanges[i].StartDate.TimeOfDay)
                    {
                        DCR.StopTime = new DateTime(temp.Year, temp.Month, temp.Day, wh.DateRanges[i].EndDate.Hour,
                            wh.DateRanges[i].EndDate.Minute, wh.DateRanges[i].EndDate.Second, wh.DateRanges[i].EndDate.Millisecond);
                        DCR.SnapComplete = true;
                        return;
                    }
                }
                temp = new DateTime(temp.Year, temp.Month, temp.Day, 23, 59, 59, 99);
                temp = temp.AddDays(-1.0);
            }
        }

        // for use with normal work hours (each week is the same basically)
        private void ProcessNormalHours(DateRange DateLimitations, ref DateCheckResult DCR, ref TimeSpan CountDown)
        {
            #region pre-calculation
            // wir können >datum< 1 Woche ist genau 40 stunden arbeitzeit
            // wir können das datum um 4 wochen erhöhen ohne ein großer fehler in errechnung
            // von days <> date entsteht
            if (this.WorkWeek.TotalHours > 0)
            {
                // Skips whole weeks when the countdown covers them. The count is capped by the
                // whole weeks left before the range ends. For example, a 40-hour week, 100 hours
                // left and 30 days to the range end give min(2, 4) = 2 weeks: 20 hours remain and
                // StopTime moves 14 days.
                int weeks = (int)(CountDown.TotalHours / this.WorkWeek.TotalHours);
                int WeekLoops = (int)(new TimeSpan(DateLimitations.EndDate.Ticks - DCR.StopTime.Ticks).TotalDays) / 7;
                weeks = Math.Min(weeks, WeekLoops);
                // wir können von der Datengrundlage die abgrenzung und die 
                // anzahl an wochen nehmen um festzustellen, wieviele Wochen des bisher 
                // errechneten DateTimspans noch in der FinishPeriode liegen
                TimeSpan WorkingWeeks = new TimeSpan(this.WorkWeek.Ticks * weeks);

                if (weeks > 0)
                {
                    CountDown = CountDown - WorkingWeeks;
                    DCR.StopTime = DCR.StopTime.AddDays(weeks * 7);
                    if (CountDown.Equals(TimeSpan.Zero))
                    {
                        DCR.SpentAllTime = true;
                        return;
                    }
                }
            }
            #endregion pre-calculation

            // Past the range end, the remaining time is left for the next range.
            if (DCR.StopTime.Date > DateLimitations.EndDate.Date)
                return;

            // Zeitliche Punktlandung
            // wir haben jetzt die Tagesgenaue Lage
            // nur wie genau ist die Zeit?
            // wir wollen auch die Stunden wissen,
            // daher benutzen wir den Stundenteil
            WorkHour wh = WorkDays[(int)DCR.StopTime.DayOfWeek];
           
            // The first call spends what is left of the cursor's current day; the loop then takes
            // one day per call until the time is spent or the range ends.
            GetRestOfDay(ref DCR, wh, ref CountDown);

            while ((DCR.StopTime.Date <= DateLimitations.EndDate)
                && (!DCR.SpentAllTime))
            {
                wh = WorkDays[(int)DCR.StopTime.DayOfWeek];
                GetRestOfDay(ref DCR, wh, ref CountDown);
                if (DCR.StopTime.Date > DateLimitations.EndDate)
                    return;
            }
        }

        // for use with exceptions based work hours (each week can be different)
        private void ProcessException(DateRange DateLimitations, ref DateCheckResult DCR, ref TimeSpan CountDown)
        {
            // Only ranges produced from exceptions carry a Tag; a missing one is logged and the
            // range contributes nothing.
            if (DateLimitations.Tag == null)
            {
                Logging.Log("DMPCalendar: Trying to process CalendarException, but .tag not set");
                return;
            }

            ProjectCalendarException Exception = ((ProjectCalendarException)DateLimitations.Tag);

            #region pre-calculation
            // wir können >datum< immer um Moindestens 1 x SaT, So sein*** "WorkTimeRange" erhöhen
            // wir können das datum um 4 wochen erhöhen ohne ein großer fehler in errechnung
            // von days <> date entsteht
            if ((Exception.WorkTimeRange <= CountDown && DCR.StopTime.Equals(new TimeSpan(0))) || Exception.WorkTimePerDay.Equals(new TimeSpan(0)))
            {
                // When the exception has no working time per day, it is skipped whole: the
                // countdown loses its zero WorkTimeRange and StopTime moves to midnight after the
                // exception's last date, leaving the rest to the next range.
                CountDown = CountDown - Exception.WorkTimeRange;// WorkingWeeks;
                DCR.StopTime = Exception.ExceptionDates.EndDate.Date.AddDays(1);
                if (CountDown.Equals(new TimeSpan(0)))
                {
                    DCR.SpentAllTime = true;
                    return;
                }
                return;
            }
            // hier können wir nicht so viele startdates überspringen, wie wir arbeitstage bereits
            // abgezählt haben. da nicht gesagt ist das man 8 tage vorspringen kann wegen SaTSo
            // springen wir nur eine Arbeitswoche - also die letzte war arbeitstag - als mindestsprung
            TimeSpan tempSpan = Exception.WorkTimePerDay;
            if (tempSpan.TotalHours > 0 && !Exception.WorkTimePerDay.Equals(new TimeSpan(0)))
            {
                // Counts whole exception days the countdown covers, not weeks, keeping one back
                // for GetRestOfDay to place the exact time. For example, 8 hours per day and 20
                // hours left give 2, then 1 day skipped, with 12 hours left. Nothing caps the skip
                // at the span's end; the check below ends the range instead.
                int weeks = (int)(CountDown.TotalHours / Exception.WorkTimePerDay.TotalHours);
                if (weeks > 1) // letzter arbeitstag darfnicht 
                {
                    weeks--;
                    CountDown = CountDown - new TimeSpan(Exception.WorkTimePerDay.Ticks * weeks);// WorkingWeeks;
                    DCR.StopTime = DCR.StopTime.AddDays(weeks);
                    if (CountDown.Equals(new TimeSpan(0)))
                    {
                        DCR.SpentAllTime = true;
                        return;
                    }
                }
            }
            #endregion pre-calculation

            // A skip past the exception's last date leaves the remaining time for the next range.
            if (DCR.StopTime.Date > DateLimitations.EndDate.Date)
                return;

            // Zeitliche Punktlandung
            // wir haben jetzt die Tagesgenaue Lage
            // nur wie genau ist die Zeit?
            // wir wollen auch die Stunden wissen,
            // daher benutzen wir den Stundenteil
            WorkHour wh = Exception.WorkHours;

            GetRestOfDay(ref DCR, wh, ref CountDown);

            while ((DCR.StopTime.Date <= DateLimitations.EndDate)
                && (!DCR.SpentAllTime))
            {
                GetRestOfDay(ref DCR, wh, ref CountDown);
                if (DCR.StopTime.Date > DateLimitations.EndDate)
                    return;
            }
        }

        /// <summary>
        /// Appends a weekly window, marks the day valid and working, and adds its length to both
        /// the day and the week. Adding 08:00–12:00 and 13:00–17:00 to Monday gives 8 hours for
        /// Monday and adds 8 hours to WorkWeek. The length is the full date-and-time difference, so
        /// both ends need the same date.
        /// </summary>
        internal void AddDateRange(DateRange DR, DayOfWeek day)
        {
            WorkDays[(int)day].DateRanges.Add(DR);
            TimeSpan NewTimeSpan = DR.EndDate - DR.StartDate;

            WorkDays[(int)day].isValid = true;
            WorkDays[(int)day].isWorkDay = true;
            WorkDays[(int)day].TimeThisDay += NewTimeSpan;
            workWeek += NewTimeSpan;

        }

        internal void AddHours(DateTime start, DateTime end, DayOfWeek day)
        {
            AddDateRange(new DateRange(start, end), day);
        }

        /// <summary>
        /// Changes only the flag. Windows, TimeThisDay and WorkWeek stay as they are, so a day
        /// turned non-working still counts in WorkWeek.
        /// </summary>
        internal void SetWorkDay(DayOfWeek day, bool workday)
        {
            WorkDays[(int)day].isWorkDay = workday;
        }
        internal bool isWorking(DayOfWeek day)
        {
            return WorkDays[(int)day].isWorkDay;
        }

        /// <summary>
        /// Fills each working day without own windows from the base calendar. The base's window
        /// list object is shared, not copied. workWeek grows by the copied time on every call.
        /// </summary>
        internal void CopyBaseCalendarHours(WorkHour[] BaseHours)
        {
            WorkHour day;
            foreach (System.DayOfWeek DOW in Enum.GetValues(typeof(System.DayOfWeek)))
            {
                day = WorkDays[(int)DOW];
                if (day.isWorkDay && !day.isValid)
                {
                    WorkDays[(int)DOW].DateRanges = BaseHours[(int)DOW].DateRanges;
                    WorkDays[(int)DOW].TimeThisDay = BaseHours[(int)DOW].TimeThisDay;
                    workWeek = workWeek + WorkDays[(int)DOW].TimeThisDay;
                }
            }
        }

        /// <summary>
        /// Spends working time from the cursor to the end of the cursor's day. A non-working day
        /// moves StopTime to the next midnight. With windows 08:00–12:00 and 13:00–17:00, cursor
        /// 10:00 and 5 hours left: the first window gives 2 hours, leaving 3. The second window
        /// offers 4 hours, which is more than 3, so StopTime becomes 13:00 + 3h = 16:00 with
        /// SnapComplete set.
        /// </summary>
        internal void GetRestOfDay(ref DateCheckResult DCR, WorkHour WH, ref TimeSpan CountDown)
        {
            DateTime temp = DCR.StopTime;
            if (WH.isWorkDay == false)
            {
                DCR.StopTime = temp.Date.AddDays(1.0);
                return;
            }
            TimeSpan ZeroSpan = new TimeSpan();
            if (temp.TimeOfDay.Equals(ZeroSpan))
            {
                // Starting at midnight with more time left than the whole day holds, the day is
                // consumed in one step.
                if (CountDown > WH.TimeThisDay)
                {
                    DCR.StopTime = temp.Date.AddDays(1.0);
                    CountDown = CountDown - WH.TimeThisDay;
                    if (CountDown == ZeroSpan)
                        DCR.SpentAllTime = true;
                    return;
                }
            }
            TimeSpan Diff = new TimeSpan();
            bool cutInTheMiddle = false;
            foreach (DateRange DR in WH.DateRanges)
            {
                Diff = new TimeSpan();
                cutInTheMiddle = false;
                // Cursor inside the window: only the part from the cursor to the window end is
                // available.
                if (DR.StartDate.TimeOfDay <= temp.TimeOfDay && DR.EndDate.TimeOfDay >= temp.TimeOfDay)
                {
                    Diff = DR.EndDate.TimeOfDay - temp.TimeOfDay;
                    cutInTheMiddle = true;
                }
                else if (temp.TimeOfDay < DR.StartDate.TimeOfDay)
                {
                    // Window still ahead: the whole window is available, and a 00:00 end counts as
                    // 24:00.
                    if (DR.EndDate.TimeOfDay.Equals(new TimeSpan()))
                        Diff = TimeSpan.FromDays(1.0) - DR.StartDate.TimeOfDay;
                    else
                        Diff = DR.EndDate.TimeOfDay - DR.StartDate.TimeOfDay;
                }
                else if (DR.StartDate.TimeOfDay <= temp.TimeOfDay)
                {
                    // The window started earlier and ends at 00:00, so it is taken from its start
                    // to 24:00. Windows already over add nothing.
                    if (DR.EndDate.TimeOfDay.Equals(new TimeSpan()))
                    {
                        if (!temp.TimeOfDay.Equals(new TimeSpan()))
                            Diff = TimeSpan.FromDays(1.0) - DR.StartDate.TimeOfDay;
                    }
                }

                #region calulate new countdown and end time
                // If the window is not enough, it is used up and the search goes on to the next
                // window.
                if (Diff < CountDown)
                {
                    CountDown = CountDown - Diff;
                }
                else if (Diff >= CountDown)
                {
                    // An exact fit leaves SnapComplete false, so SnapCalculation may still move
                    // the stop, for example from 12:00 to 13:00.
                    if (!Diff.Equals(CountDown))
                        DCR.SnapComplete = true;
                    // The remaining time is counted from the cursor when inside a window, else
                    // from the window's start on the cursor's date.
                    if (cutInTheMiddle)
                        DCR.StopTime = temp;
                   
                    else
                        DCR.StopTime = new DateTime(temp.Year, temp.Month, temp.Day, DR.StartDate.Hour,
                            DR.StartDate.Minute, DR.StartDate.Second, DR.StartDate.Millisecond);

                    DCR.StopTime = DCR.StopTime.AddHours(CountDown.Hours);
                    DCR.StopTime = DCR.StopTime.AddMinutes(CountDown.Minutes);
                    DCR.StopTime = DCR.StopTime.AddSeconds(CountDown.Seconds);
                    DCR.StopTime = DCR.StopTime.AddMilliseconds(CountDown.Milliseconds);


                    DCR.SpentAllTime = true;
                    // Zeroing the countdown also tells the callers' loops that nothing is left to
                    // spend.
                    CountDown = CountDown - CountDown;
                    break;
                }
                #endregion

            }
            // wir arbeiten diesen Tag nicht mehr
            if (!DCR.SpentAllTime)
                DCR.StopTime = temp.Date.AddDays(1.0);
        }

        #endregion region

        /// <summary>
        /// Weekdays whose flag is false, in DayOfWeek order starting with Sunday.
        /// </summary>
        internal List<DayOfWeek> GetNonWorkDays()
        {
            List<DayOfWeek> result = new List<DayOfWeek>();

            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                if (WorkDays[(int)day].isWorkDay == false)
                    result.Add(day);
            }
            return result;
        }

        /// <summary>
        /// Working exceptions from the merged list as start/stop pairs. The result is empty when
        /// there are none or when any exception occurs, which is swallowed.
        /// </summary>
        internal List<GanttInterfaceHelperClass.StartStopDate> GetWorkDaysExceptions()
        {
            List<GanttInterfaceHelperClass.StartStopDate> result = new List<GanttInterfaceHelperClass.StartStopDate>();
            try
            {
                List<ProjectCalendarException> list = this.ConsolidatedExceptions.FindAll(isExceptionWorkDay);
                if ((list != null) 
                    && (list.Count > 0))
                {
                    result = list.ConvertAll(GetExceptionStartStopDate);
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Like GetWorkDaysExceptions, but only over this calendar's own exceptions, without base
        /// exceptions.
        /// </summary>
        internal List<GanttInterfaceHelperClass.StartStopDate> GetOriginalWorkDaysExceptions()
        {
            List<GanttInterfaceHelperClass.StartStopDate> result = new List<GanttInterfaceHelperClass.StartStopDate>();
            try
            {
                List<ProjectCalendarException> list = this.OriginalExceptions.FindAll(isExceptionOriginalWorkDay);
                if ((list != null)
                    && (list.Count > 0))
                {
                    result = list.ConvertAll(GetOriginalExceptionStartStopDate);
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Non-working exceptions from the merged list; empty when there are none or on any
        /// exception.
        /// </summary>
        internal List<GanttInterfaceHelperClass.StartStopDate> GetNonWorkDaysExceptions()
        {
            List<GanttInterfaceHelperClass.StartStopDate> result = new List<GanttInterfaceHelperClass.StartStopDate>();
            try
            {
                List<ProjectCalendarException> list = this.ConsolidatedExceptions.FindAll(isExceptionNonWorkDay);
                if ((list != null)
                    && (list.Count > 0))
                {
                    result = list.ConvertAll(GetNonExceptionStartStopDate);
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Non-working exceptions from this calendar's own list only.
        /// </summary>
        internal List<GanttInterfaceHelperClass.StartStopDate> GetOriginalNonWorkDaysExceptions()
        {
            List<GanttInterfaceHelperClass.StartStopDate> result = new List<GanttInterfaceHelperClass.StartStopDate>();
            try
            {
                List<ProjectCalendarException> list = this.OriginalExceptions.FindAll(isExceptionOriginalNonWorkDay);
                if ((list != null)
                    && (list.Count > 0))
                {
                    result = list.ConvertAll(GetOriginalNonExceptionStartStopDate);
                }
            }
            catch { }
            return result;
        }

        internal void MergeExceptions()
        {
            // Without a base calendar, or when the base has no exceptions, the merged list is
            // simply the own list (the same object).
            if (BaseCalendar != null && BaseCalendar.OriginalExceptions.Count > 0)
            {
                // Combine Base Calendar Exceptions w/ our Calendar Exceptions...
                // this is exactly what project does, our exceptions lock the calendar's exceptiosn even if they 
                // are for an exclusive date (like a non worker day while vacation)
                if (this.OriginalExceptions.Count == 0)
                {
                    // The base list object itself is used, so CleanInternalData on this calendar
                    // sorts the base's list too.
                    this.ConsolidatedExceptions = BaseCalendar.OriginalExceptions;
                }
                else
                {
                    // Walks both lists in parallel from their starts, always advancing past the
                    // earlier item. This only gives a correct merge when both lists are ordered by
                    // start date, as CleanInternalData leaves them.
                    int currentCalIndex = 0;
                    int currentBaseIndex = 0;
                    DateRange CurrentCalEx = this.OriginalExceptions[currentCalIndex].ExceptionDates;
                    DateRange CurrentBaseEx = BaseCalendar.OriginalExceptions[currentBaseIndex].ExceptionDates;

                    List<ProjectCalendarException> fixedExceptions = new List<ProjectCalendarException>();
                    // Holds the day after an own exception that cut into a base exception, so the
                    // base exception's remainder begins there. Each pass resets it after reading
                    // it, so it carries over to one pass only.
                    DateTime additionalException = DateTime.MinValue;
                    // Start of the base exception's next piece: the later of the base start and
                    // the carried-over day.
                    DateTime startSnippedException = DateTime.MinValue;

                    while (currentCalIndex < OriginalExceptions.Count && currentBaseIndex < BaseCalendar.OriginalExceptions.Count)
                    {
                        CurrentCalEx = OriginalExceptions[currentCalIndex].ExceptionDates;
                        CurrentBaseEx = BaseCalendar.OriginalExceptions[currentBaseIndex].ExceptionDates;

                        startSnippedException = additionalException;
                        if (CurrentBaseEx.StartDate > additionalException)
                            startSnippedException = CurrentBaseEx.StartDate;

                        additionalException = DateTime.MinValue;
                        // we have three relevant situtations
                        // a) Calendar Exceptions the first (and all other - since its unique) so save it and continue with the next one ( and dont increase base )
                        // b) Base Exceptions first and its the first in the list so save it and continue with the next base one ( and dont increase cal )
                        // b) overlapping so split it to seperate into caponyms
                        switch (CurrentCalEx.GetRelation(CurrentBaseEx))
                        {
                            // No overlap: the earlier exception is kept whole and only its list
                            // advances.
                            case 0: // if not overlapping we take the first one and increase the counter
                                if (CurrentCalEx.StartDate < CurrentBaseEx.StartDate)
                                    fixedExceptions.Add(OriginalExceptions[currentCalIndex++]);
                                else
                                    fixedExceptions.Add(BaseCalendar.OriginalExceptions[currentBaseIndex++]);
                                break;
                            // The own exception starts earlier and is kept. If the base exception
                            // runs longer, its remainder starts the day after the own one ends and
                            // the base stays current; otherwise the base is used up.
                            case 1:
                                fixedExceptions.Add(OriginalExceptions[currentCalIndex]);
                                if (CurrentCalEx.EndDate < CurrentBaseEx.EndDate)
                                    additionalException = CurrentCalEx.EndDate.AddDays(1);
                                else
                                    currentBaseIndex++;
                                currentCalIndex++;
                                break;
                            // The own exception covers the base one, so the base one is dropped
                            // and the own one is compared with the next base exception.
                            case 2:
                                    currentBaseIndex++;
                                break;
                            // The own exception runs past the base end. The base part before it is
                            // kept as a clone ending the day before the own start, and the own
                            // exception stays current for the next base exception.
                            case 3:
                                if (CurrentCalEx.StartDate > CurrentBaseEx.StartDate)
                                    fixedExceptions.Add(BaseCalendar.OriginalExceptions[currentBaseIndex].CloneNewDates(new DateRange(startSnippedException, CurrentCalEx.StartDate.AddDays(-1))));
                                currentBaseIndex++;
                                break;
                            // The own exception lies inside the base one. The base part before it,
                            // the own exception, and later the base remainder are kept. Base Jan
                            // 1–10 and own Jan 4–5 give Jan 1–3, Jan 4–5 and, once own items run
                            // out, Jan 6–10.
                            case 4:
                                if (CurrentCalEx.StartDate > startSnippedException)
                                    fixedExceptions.Add(BaseCalendar.OriginalExceptions[currentBaseIndex].CloneNewDates(new DateRange(startSnippedException, CurrentCalEx.StartDate.AddDays(-1))));
                                additionalException = CurrentCalEx.EndDate.AddDays(1);
                                fixedExceptions.Add(OriginalExceptions[currentCalIndex]);
                                currentCalIndex++;
                                break;
                            // Identical spans: the own exception wins and both lists advance.
                            case 5:
                                fixedExceptions.Add(OriginalExceptions[currentCalIndex]);
                                currentCalIndex++;
                                currentBaseIndex++;
                                break;
                        }
                    }

                    // add remaining exceptions
                    if (currentCalIndex < OriginalExceptions.Count)
                        fixedExceptions.AddRange(OriginalExceptions.GetRange(currentCalIndex, OriginalExceptions.Count - currentCalIndex));
                    else if (currentBaseIndex < BaseCalendar.OriginalExceptions.Count)
                    {
                        // The first leftover base exception may have been cut by the last own
                        // exception, so it resumes at startSnippedException; the rest are added
                        // whole.
                        CurrentBaseEx = BaseCalendar.OriginalExceptions[currentBaseIndex].ExceptionDates;
                        startSnippedException = additionalException;
                        if (CurrentBaseEx.StartDate > additionalException)
                            startSnippedException = CurrentBaseEx.StartDate;

                        fixedExceptions.Add(BaseCalendar.OriginalExceptions[currentBaseIndex++].CloneNewDates(new DateRange(startSnippedException, CurrentBaseEx.EndDate)));
                        fixedExceptions.AddRange(BaseCalendar.OriginalExceptions.GetRange(currentBaseIndex, BaseCalendar.OriginalExceptions.Count - currentBaseIndex));
                    }

                    // This is a new list built here, not shared with either source list.
                    this.ConsolidatedExceptions = fixedExceptions;
                }
            }
            else
            {
                this.ConsolidatedExceptions = this.OriginalExceptions;
            }
        }

        //Cleaning all internal Date to respect the start-date sort 
        internal void CleanInternalData()
        {
            // Orders both lists by start date, which MergeExceptions and GetActiveDateRanges rely
            // on. Positions returned by AddProjectCalendarException are no longer valid
            // afterwards.
            this.OriginalExceptions.Sort(delegate(ProjectCalendarException t, ProjectCalendarException t2)
            {
                return t.ExceptionDates.StartDate.CompareTo(t2.ExceptionDates.StartDate);
            });
            this.ConsolidatedExceptions.Sort(delegate(ProjectCalendarException t, ProjectCalendarException t2)
            {
                return t.ExceptionDates.StartDate.CompareTo(t2.ExceptionDates.StartDate);
            });
        }

        #endregion



        /// <summary>
        /// Mirror of GetWorkDate that runs backward from Finish. It processes the active ranges
        /// from last to first and spends WorkingTime until it is used up. A forward snap is always
        /// applied afterwards, so a start landing exactly at 12:00 between 08:00–12:00 and
        /// 13:00–17:00 moves to 13:00.
        /// </summary>
        internal DateTime GetStartOfWork(DateTime Start, DateTime Finish, TimeSpan WorkingTime)
        {
            // wir holen uns das ergebnis raus:
            // 1. welchen Tag und welche Uhrzeit
            // 2. hat er den ganzen Tag gearbeitet
            DateCheckResult DCR = new DateCheckResult();
            DCR.StopTime = Finish;

            TimeSpan Countdown = WorkingTime;
            // alle aktiven DateRanges im Zeitraum zwischen Start und Finish
            List<DateRange> ActiveDateRanges = GetActiveDateRanges(Start, Finish);

            DateRange CurrentRange = ActiveDateRanges[0];

            for (int i = ActiveDateRanges.Count - 1; i >= 0; i--)
            {
                CurrentRange = ActiveDateRanges[i];
                DCR.SnapStart = true;
                if (CurrentRange.Tag == null)
                    ProcessNormalHoursBackwards(CurrentRange, ref DCR, ref Countdown);
                else
                    ProcessExceptionBackwards(CurrentRange, ref DCR, ref Countdown);

                if (DCR.SpentAllTime)
                    break;
            }
            // falls beim errechnen auf die Uhrzeit schnappen wollen,
            // z.b wenn auf 1,3 Tage aufgerundet wird, init die zweit stelle eh auf die letztmögliche stelle
            // gehen, wir aber im Kalender nur 8:00 - 17:00 haben wollen wir als fertigstellungsdatum auch 
            // nur diese zeit sehen, obwohl wir auf 24:00 rechnen
            SnapCalculation(ref DCR, ActiveDateRanges, CurrentRange);

            return DCR.StopTime;
        }

        // for use with exceptions based work hours (each week can be different)
        private void ProcessExceptionBackwards(DateRange DateLimitations, ref DateCheckResult DCR, ref TimeSpan CountDown)
        {
            // Only exception-derived ranges carry a Tag; without one the range is logged and
            // skipped.
            if (DateLimitations.Tag == null)
            {
                Logging.Log("DMPCalendar: Trying to process CalendarException, but .tag not set");
                return;
            }

            ProjectCalendarException Exception = ((ProjectCalendarException)DateLimitations.Tag);

            #region pre-calculation
            // wir können >datum< immer um Moindestens 1 x SaT, So sein*** "WorkTimeRange" erhöhen
            // wir können das datum um 4 wochen erhöhen ohne ein großer fehler in errechnung
            // von days <> date entsteht
            if ((Exception.WorkTimeRange <= CountDown && DCR.StopTime.AddTicks(1) >= Exception.ExceptionDates.EndDate.Date.AddDays(1)) || Exception.WorkTimePerDay.Equals(TimeSpan.Zero))
            {
                // The whole exception is skipped when all its time fits in the countdown and the
                // cursor is at or after the midnight following its last date, or when it has no
                // daily time. Exception Jan 4–5 at 8 hours per day with 20 hours left gives 4
                // hours left and StopTime one tick before Jan 4.
                CountDown = CountDown - Exception.WorkTimeRange;// WorkingWeeks;
                DCR.StopTime = Exception.ExceptionDates.StartDate.Date.AddTicks(-1);
                if (CountDown.Equals(TimeSpan.Zero))
                {
                    DCR.SpentAllTime = true;
                    return;
                }
                return;
            }
            // hier können wir nicht so viele startdates überspringen, wie wir arbeitstage bereits
            // abgezählt haben. da nicht gesagt ist das man 8 tage vorspringen kann wegen SaTSo
            // springen wir nur eine Arbeitswoche - also die letzte war arbeitstag - als mindestsprung
            TimeSpan tempSpan = Exception.WorkTimePerDay;
            if (tempSpan.TotalHours > 0)
            {
                // Skips whole exception days back, keeping one for exact placement and not
                // crossing the span's first date. For example, 8 hours per day, 40 hours left,
                // cursor Jan 10 and span start Jan 8 give min(4, 2) = 2: 24 hours left and the
                // cursor on Jan 8.
                int weeks = (int)(CountDown.TotalHours / Exception.WorkTimePerDay.TotalHours);
                if (weeks > 1) // letzter arbeitstag darfnicht 
                {
                    weeks--;
                    weeks = Math.Min(weeks, (DCR.StopTime.Date - Exception.ExceptionDates.StartDate.Date).Days);
                    CountDown = CountDown.Subtract(new TimeSpan(Exception.WorkTimePerDay.Ticks * weeks));// WorkingWeeks;
                    DCR.StopTime = DCR.StopTime.AddDays(-weeks);
                    if (CountDown.Equals(TimeSpan.Zero))
                    {
                        DCR.SpentAllTime = true;
                        return;
                    }
                }
            }
            #endregion pre-calculation

            // Once the cursor is before the span's first date, the remaining time belongs to the
            // previous range.
            if (DCR.StopTime.Date < DateLimitations.StartDate.Date)
                return;

            // Zeitliche Punktlandung
            // wir haben jetzt die Tagesgenaue Lage
            // nur wie genau ist die Zeit?
            // wir wollen auch die Stunden wissen,
            // daher benutzen wir den Stundenteil
            WorkHour wh = Exception.WorkHours;

            // The exception's windows apply to every date in its span; each call consumes one day
            // backward.
            GetPreviousPartOfDay(ref DCR, wh, ref CountDown);

            while ((DCR.StopTime.Date >= DateLimitations.StartDate) 
                && (!DCR.SpentAllTime))
            {
                GetPreviousPartOfDay(ref DCR, wh, ref CountDown);
                if (DCR.StopTime.Date < DateLimitations.StartDate)
                    return;
            }
        }

        // for use with normal work hours (each week is the same basically)
        private void ProcessNormalHoursBackwards(DateRange DateLimitations, ref DateCheckResult DCR, ref TimeSpan CountDown)
        {
            #region pre-calculation
            // wir können >datum< 1 Woche ist genau 40 stunden arbeitzeit
            // wir können das datum um 4 wochen erhöhen ohne ein großer fehler in errechnung
            // von days <> date entsteht
            if (this.WorkWeek.TotalHours > 0)
            {
                // Steps back whole weeks the countdown covers, capped by whole weeks between the
                // range start and the cursor. A 40-hour week, 100 hours left and 20 days available
                // give min(2, 2) = 2 weeks.
                int weeks = (int)(CountDown.TotalHours / this.WorkWeek.TotalHours);
                int WeekLoops = (int)(new TimeSpan(DCR.StopTime.Ticks - DateLimitations.StartDate.Ticks).TotalDays) / 7;
                weeks = Math.Min(weeks, WeekLoops);
                // wir können von der Datengrundlage die abgrenzung und die 
                // anzahl an wochen nehmen um festzustellen, wieviele Wochen des bisher 
                // errechneten DateTimspans noch in der FinishPeriode liegen
                TimeSpan WorkingWeeks = new TimeSpan(this.WorkWeek.Ticks * weeks);

                if (weeks > 0)
                {
                    CountDown = CountDown - WorkingWeeks;
                    DCR.StopTime = DCR.StopTime.AddDays(-(weeks * 7));
                    if (CountDown.Equals(TimeSpan.Zero))
                    {
                        DCR.SpentAllTime = true;
                        return;
                    }
                }
            }
            #endregion pre-calculation

            // A cursor before this range leaves the remaining time for the previous range.
            if (DCR.StopTime.Date < DateLimitations.StartDate.Date)
                return;

            // Zeitliche Punktlandung
            // wir haben jetzt die Tagesgenaue Lage
            // nur wie genau ist die Zeit?
            // wir wollen auch die Stunden wissen,
            // daher benutzen wir den Stundenteil
            WorkHour wh = WorkDays[(int)DCR.StopTime.DayOfWeek];

            // The weekday table is read again for each day the cursor moves back to.
            GetPreviousPartOfDay(ref DCR, wh, ref CountDown);

            while ((DCR.StopTime.Date >= DateLimitations.StartDate.Date)
                && (!DCR.SpentAllTime))
            {
                wh = WorkDays[(int)DCR.StopTime.DayOfWeek];
                GetPreviousPartOfDay(ref DCR, wh, ref CountDown);
                if (DCR.StopTime < DateLimitations.StartDate)
                    return;
            }
        }

        /// <summary>
        /// Spends working time backward from the cursor through the cursor's day. A non-working day
        /// moves StopTime one tick before that day's midnight. With windows 08:00–12:00 and
        /// 13:00–17:00, cursor 23:59:59.9999999 and 6 hours left: the later window gives 4 hours,
        /// leaving 2. The earlier window then ends the walk at 12:00 − 2h = 10:00 with SnapComplete
        /// set.
        /// </summary>
        internal void GetPreviousPartOfDay(ref DateCheckResult DCR, WorkHour WH, ref TimeSpan CountDown)
        {
            DateTime temp = DCR.StopTime;
            if (WH.isWorkDay == false)
            {
                DCR.StopTime = temp.Date.AddTicks(-1);
                return;
            }
            TimeSpan ZeroSpan = new TimeSpan();
            if (temp.TimeOfDay.Equals(ZeroSpan))
            {
                // At midnight with more time left than the day holds, the day's full time is
                // subtracted and the cursor moves one tick back into the previous date.
                if (CountDown > WH.TimeThisDay)
                {
                    DCR.StopTime = temp.Date.AddTicks(-1);
                    CountDown = CountDown - WH.TimeThisDay;
                    if (CountDown == ZeroSpan)
                        DCR.SpentAllTime = true;
                    return;
                }
            }
            bool cutInTheMiddle = false;
            TimeSpan Diff = new TimeSpan();
            for (int i = WH.DateRanges.Count - 1; i >= 0; i--)
            {
                DateRange DR = WH.DateRanges[i];
                cutInTheMiddle = false;
                // Cursor inside the window, or the window runs to midnight: only the part between
                // the window start and the cursor counts.
                if (DR.StartDate.TimeOfDay <= temp.TimeOfDay
                    && (DR.EndDate.TimeOfDay >= temp.TimeOfDay || DR.EndDate.TimeOfDay.Equals(new TimeSpan())))
                {
                    Diff = temp.TimeOfDay - DR.StartDate.TimeOfDay;
                    cutInTheMiddle = true;
                }
                else if (temp.TimeOfDay > DR.EndDate.TimeOfDay && !DR.EndDate.TimeOfDay.Equals(new TimeSpan()))
                {
                    // Window entirely before the cursor: its full length counts.
                    Diff = DR.EndDate.TimeOfDay - DR.StartDate.TimeOfDay;
                }
                else if (DR.StartDate.TimeOfDay <= temp.TimeOfDay)
                {
                    if (DR.EndDate.TimeOfDay.Equals(new TimeSpan()))
                    {
                        if (!temp.TimeOfDay.Equals(new TimeSpan()))
                            Diff = temp.TimeOfDay - DR.StartDate.TimeOfDay;
                    }
                }

                #region calulate new countdown and end time
                if (Diff < CountDown)
                {
                    CountDown = CountDown - Diff;
                }
                else if (Diff >= CountDown)
                {
                    if (!Diff.Equals(CountDown))
                        DCR.SnapComplete = true;
                    if (cutInTheMiddle)
                        DCR.StopTime = temp;
                    else
                    {
                        DCR.StopTime = new DateTime(temp.Year, temp.Month, temp.Day, DR.EndDate.Hour,
                            DR.EndDate.Minute, DR.EndDate.Second, DR.EndDate.Millisecond);
                        // A window ending at 00:00 ends at midnight after this date, so the stop
                        // is counted back from there.
                        if ((DR.EndDate.TimeOfDay.Equals(new TimeSpan())))
                            DCR.StopTime = DCR.StopTime.AddDays(1);
                    }

                    // The remaining time is subtracted from the cursor or window end by its hour,
                    // minute, second and millisecond parts.
                    DCR.StopTime = DCR.StopTime.AddHours(-CountDown.Hours);
                    DCR.StopTime = DCR.StopTime.AddMinutes(-CountDown.Minutes);
                    DCR.StopTime = DCR.StopTime.AddSeconds(-CountDown.Seconds);
                    DCR.StopTime = DCR.StopTime.AddMilliseconds(-CountDown.Milliseconds);


                    DCR.SpentAllTime = true;
                    CountDown = CountDown - CountDown;
                    break;
                }
                #endregion

            }
            // wir arbeiten diesen Tag nicht mehr
            if (!DCR.SpentAllTime)
                DCR.StopTime = temp.Date.AddTicks(-1);
        }

        internal bool isSnap(DateTime CheckTime, bool checkStart)
        {
            try
            {
                // A zero-length period gives the ranges at CheckTime, and only the first one is
                // read to decide between weekly and exception windows.
                List<DateRange> ActiveDateRanges = GetActiveDateRanges(CheckTime, CheckTime); //CheckTime: same date for start and end
                DateRange daterange = ActiveDateRanges[0]; // Das sollte IMMER nur eine sein
                WorkHour wh;
                if (daterange.Tag == null)
                    wh = WorkDays[(int)CheckTime.DayOfWeek];
                else
                    wh = ((ProjectCalendarException)daterange.Tag).WorkHours;
                // wenn der Tag keinen arbeitstag, dann wissen wir das es in den Anzeigebereich geht
                if (!wh.isWorkDay)
                    return true;
                if (wh.DateRanges.Count == 0)
                    return true;
                // A time is on a boundary when it equals the day's first window start (checkStart)
                // or the last window end (otherwise), by time of day only.
                if(
                    ((wh.DateRanges[0].StartDate.TimeOfDay == CheckTime.TimeOfDay) && checkStart) 
                    || 
                    ((wh.DateRanges[wh.DateRanges.Count -1 ].EndDate.TimeOfDay == CheckTime.TimeOfDay) && !checkStart))
                    return true;
                return false;
            }
            catch (Exception ex) { Logging.Log(ex); };
            return true;
        }

        // check if between two TimePoints there is work time at all
        // we need this for adding a new task manualy to ensure the user does not add a task without end date
        // because that might fail
        internal bool ContainsWorkTime(DateTime STime, DateTime ETime)
        {
            // Tries to spend one second of work in each active range, with the cursor carried from
            // one range to the next. It reports true as soon as that second is spent before ETime.
            DateRange timeinterval = new DateRange(STime, ETime);

            DateCheckResult DCR = new DateCheckResult();
            DCR.StopTime = STime;
            // alle aktiven DateRanges im Zeitraum zwischen Start und Finish
            List<DateRange> ActiveDateRanges = GetActiveDateRanges(STime, ETime);

            foreach (DateRange Date in ActiveDateRanges)
            {
                // Reset for every range, so a second only partly spent in one range starts again
                // in the next.
                TimeSpan BareMinimum = new TimeSpan(0, 0, 1);
                if (Date.Tag == null)
                    ProcessNormalHours(Date, ref DCR, ref BareMinimum);
                else
                    ProcessException(Date, ref DCR, ref BareMinimum);

                // If we could spend all time and ended before that we found arbitrary work time
                if (DCR.SpentAllTime && (DCR.StopTime < ETime))
                    return true;
            }

            // Wenn wir aus der schleife raus sind hat es nicht gereicht für auch nur ne sek worktime
            // diese schleife kann auch ersten sek joker ausbrauchen weil w gerade arbeiten...
            return false;
        }


        #region IComparable Members

        /// <summary>
        /// A null compares as smaller than this calendar, and any other non-calendar object
        /// compares equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;
            if (obj is DMPCalendar) // must only sort in "name"
                return this.ToString().CompareTo(obj.ToString());

            return 0;
        }


        /// <summary>
        /// Day kinds returned by GetTypeOfDay. The RESOURCE_* kinds come from the resource's own
        /// exceptions, and also from weekday hours that differ from the default.
        /// </summary>
        public enum TypeOfDay
        {
            WORKING_TIME,
            NON_WORKING_TIME,
            NONDEFAULT_WORKING_TIME,
            RESOURCE_WORKING_TIME,
            RESOURCE_NON_WORKING_TIME,
            RESOURCE_NONDEFAULT_WORKING_TIME
        }

        public enum WORKINGDAY
        {
            DEFAULT,
            WORKING,
            NONWORKING
        }

        //liefert den Art des Tages zurück
        public DMPCalendar.TypeOfDay GetTypeOfDay(DateTime day)
        {
            // Rules apply in priority order, and the first exception whose span covers the day's
            // date wins. With a resource, own exceptions give RESOURCE_* kinds, merged exceptions
            // give project kinds, and weekdays follow. A working weekday counts as WORKING_TIME
            // when its windows match the default hours and as RESOURCE_WORKING_TIME otherwise.
            if (this.Resource != null)
            {
                //Ressoures Kalender Exceptions prüfen
                foreach (ProjectCalendarException PRE2 in this.OriginalExceptions)
                {
                    if ((PRE2.ExceptionDates != null)
                        && (day.Date >= PRE2.ExceptionDates.StartDate) 
                        && (day.Date <= PRE2.ExceptionDates.EndDate))
                    {
                        if (PRE2.WorkHours.isWorkDay)
                        {
                            if (isDefaultWorkingTime(PRE2.WorkHours))
                                return DMPCalendar.TypeOfDay.RESOURCE_WORKING_TIME;
                            else
                                return DMPCalendar.TypeOfDay.RESOURCE_NONDEFAULT_WORKING_TIME;
                        }
                        else
                            return DMPCalendar.TypeOfDay.RESOURCE_NON_WORKING_TIME;
                    }
                }
                //Projekt Kalender Exceptions prüfen
                foreach (ProjectCalendarException PRE in this.ConsolidatedExceptions)
                {
                    if ((PRE.ExceptionDates != null) 
                        && (day.Date >= PRE.ExceptionDates.StartDate) 
                        && (day.Date <= PRE.ExceptionDates.EndDate) )
                    {
                        if (PRE.WorkHours.isWorkDay)
                        {
                            if (isDefaultWorkingTime(PRE.WorkHours))
                                return DMPCalendar.TypeOfDay.WORKING_TIME;
                            else
                                return DMPCalendar.TypeOfDay.NONDEFAULT_WORKING_TIME;
                        }
                        else
                            return DMPCalendar.TypeOfDay.NON_WORKING_TIME;
                    }
                }
                // Ressoure Kalender WochenTage prüfen
                if (this.isWorking(day.DayOfWeek))
                {
                    if (this.isDefaultWorkingTime(day.DayOfWeek))
                        return DMPCalendar.TypeOfDay.WORKING_TIME;
                    else
                        return DMPCalendar.TypeOfDay.RESOURCE_WORKING_TIME;
                }
                else
                    return DMPCalendar.TypeOfDay.NON_WORKING_TIME;
            }
            else
            {
                //Projekt Kalender Exceptions prüfen
                foreach (ProjectCalendarException PRE in this.ConsolidatedExceptions)
                {
                    if ((PRE.ExceptionDates != null) 
                        && (day.Date >= PRE.ExceptionDates.StartDate) 
                        && (day.Date <= PRE.ExceptionDates.EndDate))
                    {
                        if (PRE.WorkHours.isWorkDay)
                        {
                            if (isDefaultWorkingTime(PRE.WorkHours))
                                return DMPCalendar.TypeOfDay.WORKING_TIME;
                            else
                                return DMPCalendar.TypeOfDay.NONDEFAULT_WORKING_TIME;
                        }
                        else
                            return DMPCalendar.TypeOfDay.NON_WORKING_TIME;
                    }
                }
                //Projekt Kalender Wochen Tage prüfen
                if (this.isWorking(day.DayOfWeek))
                {
                    if (this.isDefaultWorkingTime(day.DayOfWeek))
                        return DMPCalendar.TypeOfDay.WORKING_TIME;
                    else
                        return DMPCalendar.TypeOfDay.NONDEFAULT_WORKING_TIME;
                }
                else
                    return DMPCalendar.TypeOfDay.NON_WORKING_TIME;
            }
        }

        /// <summary>
        /// Compares the weekly windows of that weekday with the default hours.
        /// </summary>
        private bool isDefaultWorkingTime(DayOfWeek dayOfWeek)
        {
            return this.isDefaultWorkingTime(this.WorkDays[(int)dayOfWeek]);
        }

        /// <summary>
        /// The default is Monday's windows of the project's calendar 1. Windows must match in
        /// count, order and each start and end hour, minute and second; dates and milliseconds are
        /// ignored. Without calendar 1 the result is false.
        /// </summary>
        private bool isDefaultWorkingTime(WorkHour hours)
        {
            DMPCalendar defaultCal = this.DMP.GetCalendar(1);

            if (defaultCal != null)
            {
                List<DateRange> wheel = defaultCal.WorkDays[(int)DayOfWeek.Monday].DateRanges;

                if (wheel.Count != hours.DateRanges.Count)
                    return false;

                for (int i = 0; i < wheel.Count; i++)
                {
                    DateRange wday = wheel[i];
                    DateRange hday = hours.DateRanges[i];

                    if (wday.StartDate.TimeOfDay.Hours != hday.StartDate.TimeOfDay.Hours
                        || wday.StartDate.TimeOfDay.Minutes != hday.StartDate.TimeOfDay.Minutes
                        || wday.StartDate.TimeOfDay.Seconds != hday.StartDate.TimeOfDay.Seconds
                        || wday.EndDate.TimeOfDay.Hours != hday.EndDate.TimeOfDay.Hours
                        || wday.EndDate.TimeOfDay.Minutes != hday.EndDate.TimeOfDay.Minutes
                        || wday.EndDate.TimeOfDay.Seconds != hday.EndDate.TimeOfDay.Seconds)
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// liefert die Startzeit am Tag (normalerweise 8:00)
        /// </summary>
        public TimeSpan GetStartOfDay()
        {
            // First window start of calendar 1's Monday, or 8:00 when calendar 1 or any Monday
            // window is absent.
            DMPCalendar defaultCal = this.DMP.GetCalendar(1);

            if (defaultCal != null)
            {
                List<DateRange> wheel = defaultCal.WorkDays[(int) DayOfWeek.Monday].DateRanges;

                if (wheel.Count < 1)
                    return TimeSpan.FromHours(8);
                else
                    return wheel[0].StartDate.TimeOfDay;
            }

            return TimeSpan.FromHours(8);
        }

        /// <summary>
        /// liefert die Endzeit am Tag (normalerweise 17:00)
        /// </summary>
        public TimeSpan GetEndOfDay()
        {
            // End of the second Monday window of calendar 1. With fewer than two windows it is
            // 17:00, so a single 09:00–18:00 window still gives 17:00.
            DMPCalendar defaultCal = this.DMP.GetCalendar(1);

            if (defaultCal != null)
            {
                List<DateRange> wheel = defaultCal.WorkDays[(int)DayOfWeek.Monday].DateRanges;

                if (wheel.Count < 2)
                    return TimeSpan.FromHours(17);
                else
                    return wheel[1].EndDate.TimeOfDay;
            }

            return TimeSpan.FromHours(17);
        }

        #endregion
    }
}
