// Stand-in for net.sf.mpxj.ProjectCalendar (with ProjectCalendarHours, ProjectCalendarException
// and ProjectCalendarDateRanges) of the MPXJ plan-file library, written from the program's
// calls: working days and hours per week day, exceptions for dates, a base calendar the
// calendar inherits from, and the working-time arithmetic the program schedules with
// (getDate, getStartDate, getWork).
using System;
using System.Collections.Generic;
using Integer = java.lang.Integer;
using Date = java.util.Date;
using List = java.util.List;

namespace net.sf.mpxj
{
    /// <summary>A list of time ranges within a day.</summary>
    public class ProjectCalendarDateRanges
    {
        private readonly List<DateRange> ranges = new List<DateRange>();

        public void addRange(DateRange range) { ranges.Add(range); }
        public int getRangeCount() { return ranges.Count; }
        public DateRange getRange(int index) { return ranges[index]; }

        /// <summary>The ranges as offsets from midnight; an end at or before its start means the next midnight.</summary>
        internal IEnumerable<KeyValuePair<TimeSpan, TimeSpan>> Times
        {
            get
            {
                foreach (DateRange r in ranges)
                {
                    TimeSpan s = r.getStart().ToLocal().TimeOfDay, e = r.getEnd().ToLocal().TimeOfDay;
                    if (e <= s) e += TimeSpan.FromDays(1);
                    yield return new KeyValuePair<TimeSpan, TimeSpan>(s, e);
                }
            }
        }

        /// <summary>A time of day as a Date on 1 January 1970 (24:00 is the next midnight).</summary>
        internal static Date TimeOfDay(int hours, int minutes) { return Date.FromLocal(new DateTime(1970, 1, 1).AddHours(hours).AddMinutes(minutes)); }

        /// <summary>Microsoft Project's default working hours, 08:00-12:00 and 13:00-17:00.</summary>
        internal void AddDefaultRanges()
        {
            addRange(new DateRange(TimeOfDay(8, 0), TimeOfDay(12, 0)));
            addRange(new DateRange(TimeOfDay(13, 0), TimeOfDay(17, 0)));
        }
    }

    public sealed class ProjectCalendarHours : ProjectCalendarDateRanges
    {
        private readonly Day day;
        internal ProjectCalendarHours(Day day) { this.day = day; }
        public Day getDay() { return day; }
    }

    /// <summary>Dates that work differently from the week: no ranges means not working.</summary>
    public sealed class ProjectCalendarException : ProjectCalendarDateRanges
    {
        private readonly Date fromDate, toDate;
        internal ProjectCalendarException(Date fromDate, Date toDate) { this.fromDate = fromDate; this.toDate = toDate; }
        public Date getFromDate() { return fromDate; }
        public Date getToDate() { return toDate; }
        public bool getWorking() { return getRangeCount() != 0; }
        internal bool Contains(DateTime day) { return fromDate.ToLocal().Date <= day && day <= toDate.ToLocal().Date; }
    }

    public sealed class ProjectCalendar
    {
        /// <summary>Days without any working time after which arithmetic stops looking.</summary>
        private const int MaxIdleDays = 3660;

        private readonly ProjectFile parentFile;
        private Integer uniqueID;
        private string name;
        private ProjectCalendar baseCalendar;
        private Resource resource;
        private readonly DayType[] days = new DayType[7];
        private readonly ProjectCalendarHours[] hours = new ProjectCalendarHours[7];
        private readonly java.util.ArrayList exceptions = new java.util.ArrayList();

        internal ProjectCalendar(ProjectFile file)
        {
            parentFile = file;
            for (int i = 0; i < 7; i++) days[i] = DayType.DEFAULT;
        }

        public Integer getUniqueID() { return uniqueID; }
        public void setUniqueID(Integer value) { uniqueID = value; }
        public string getName() { return name; }
        public void setName(string value) { name = value; }
        public ProjectCalendar getBaseCalendar() { return baseCalendar; }
        public void setBaseCalendar(ProjectCalendar value) { baseCalendar = value; }
        public Resource getResource() { return resource; }
        public void setResource(Resource value) { resource = value; }

        public DayType getWorkingDay(Day day) { return days[day.getValue() - 1]; }
        public void setWorkingDay(Day day, DayType type) { days[day.getValue() - 1] = type; }
        public void setWorkingDay(Day day, bool working) { setWorkingDay(day, working ? DayType.WORKING : DayType.NON_WORKING); }

        /// <summary>A day left to the base calendar works as it does there.</summary>
        public bool isWorkingDay(Day day)
        {
            DayType type = days[day.getValue() - 1];
            if (type == DayType.DEFAULT) return baseCalendar != null && baseCalendar.isWorkingDay(day);
            return type == DayType.WORKING;
        }

        /// <summary>This calendar's own hours, indexed Sunday (0) to Saturday (6); null where it has none.</summary>
        public ProjectCalendarHours[] getHours() { return (ProjectCalendarHours[])hours.Clone(); }
        public ProjectCalendarHours getCalendarHours(Day day) { return hours[day.getValue() - 1]; }

        public ProjectCalendarHours addCalendarHours(Day day)
        {
            ProjectCalendarHours h = new ProjectCalendarHours(day);
            hours[day.getValue() - 1] = h;
            return h;
        }

        public List getCalendarExceptions() { return exceptions; }

        public ProjectCalendarException addCalendarException(Date fromDate, Date toDate)
        {
            ProjectCalendarException e = new ProjectCalendarException(fromDate, toDate);
            exceptions.add(e);
            return e;
        }

        /// <summary>Monday to Friday 08:00-12:00 and 13:00-17:00.</summary>
        public void addDefaultCalendarHours()
        {
            foreach (Day d in Day.Values)
            {
                bool working = d != Day.SATURDAY && d != Day.SUNDAY;
                setWorkingDay(d, working);
                if (working) addCalendarHours(d).AddDefaultRanges();
            }
        }

        /// <summary>The exception covering the day, here or in the base calendar.</summary>
        private ProjectCalendarException FindException(DateTime day)
        {
            foreach (ProjectCalendarException e in exceptions)
                if (e.Contains(day)) return e;
            return baseCalendar == null ? null : baseCalendar.FindException(day);
        }

        private ProjectCalendarDateRanges WeekHours(Day day)
        {
            DayType type = days[day.getValue() - 1];
            if (type == DayType.DEFAULT) return baseCalendar == null ? null : baseCalendar.WeekHours(day);
            return type == DayType.WORKING ? hours[day.getValue() - 1] : null;
        }

        /// <summary>The working periods of a day, in order, as absolute times.</summary>
        private List<KeyValuePair<DateTime, DateTime>> Ranges(DateTime day)
        {
            List<KeyValuePair<DateTime, DateTime>> result = new List<KeyValuePair<DateTime, DateTime>>();
            ProjectCalendarDateRanges source = (ProjectCalendarDateRanges)FindException(day) ?? WeekHours(Day.Of(day.DayOfWeek));
            if (source != null)
                foreach (KeyValuePair<TimeSpan, TimeSpan> t in source.Times)
                    result.Add(new KeyValuePair<DateTime, DateTime>(day + t.Key, day + t.Value));
            result.Sort((a, b) => a.Key.CompareTo(b.Key));
            return result;
        }

        private ProjectHeader Header { get { return parentFile == null ? null : parentFile.getProjectHeader(); } }

        private Duration InUnits(double minutes, TimeUnit units)
        {
            return Duration.convertUnits(minutes, TimeUnit.MINUTES, units ?? TimeUnit.MINUTES, Header);
        }

        /// <summary>Working time on the date's day.</summary>
        public Duration getWork(Date date, TimeUnit units)
        {
            double total = 0;
            foreach (KeyValuePair<DateTime, DateTime> r in Ranges(date.ToLocal().Date))
                total += (r.Value - r.Key).TotalMinutes;
            return InUnits(total, units);
        }

        /// <summary>Working time between two instants; negative when the end comes first.</summary>
        public Duration getWork(Date startDate, Date endDate, TimeUnit units)
        {
            return InUnits(WorkMinutes(startDate.ToLocal(), endDate.ToLocal()), units);
        }

        /// <summary>Working time between two instants, in days.</summary>
        public Duration getDuration(Date startDate, Date endDate) { return getWork(startDate, endDate, TimeUnit.DAYS); }

        /// <summary>
        /// Working time between two instants less the working time inside the given periods
        /// (DateRange items, e.g. ResourceAssignment.getTimephasedExceptions()).
        /// </summary>
        public Duration getWork(Date startDate, Date endDate, TimeUnit units, List exceptions)
        {
            DateTime s = startDate.ToLocal(), e = endDate.ToLocal();
            double total = WorkMinutes(s, e);
            if (exceptions != null && s < e)
                foreach (object o in exceptions)
                {
                    DateRange r = o as DateRange;
                    if (r == null || r.getStart() == null || r.getEnd() == null) continue;
                    DateTime rs = r.getStart().ToLocal(), re = r.getEnd().ToLocal();
                    if (rs < s) rs = s;
                    if (re > e) re = e;
                    if (rs < re) total -= WorkMinutes(rs, re);
                }
            return InUnits(total, units);
        }

        private double WorkMinutes(DateTime s, DateTime e)
        {
            if (e < s) return -WorkMinutes(e, s);
            double total = 0;
            for (DateTime day = s.Date; day <= e; day = day.AddDays(1))
                foreach (KeyValuePair<DateTime, DateTime> r in Ranges(day))
                {
                    DateTime from = r.Key > s ? r.Key : s, to = r.Value < e ? r.Value : e;
                    if (to > from) total += (to - from).TotalMinutes;
                }
            return total;
        }

        /// <summary>
        /// The instant the given working time (none when null) after <paramref name="startDate"/> ends. Elapsed
        /// durations ignore the calendar. When the time runs out exactly at the end of a working
        /// period, <paramref name="returnNextWorkStart"/> moves the result to the start of the next
        /// one.
        /// </summary>
        public Date getDate(Date startDate, Duration duration, bool returnNextWorkStart)
        {
            if (startDate == null) return null;
            if (duration == null) duration = Duration.getInstance(0, TimeUnit.MINUTES);
            DateTime start = startDate.ToLocal();
            double minutes = duration.Minutes(Header);
            if (duration.getUnits().IsElapsed) return Date.FromLocal(start.AddMinutes(minutes));
            if (minutes < 0) return getStartDate(startDate, Duration.getInstance(-minutes, TimeUnit.MINUTES));
            if (minutes == 0 && !returnNextWorkStart) return startDate;

            DateTime cursor = start;
            double remaining = minutes;
            int idle = 0;
            for (DateTime day = start.Date; ; day = day.AddDays(1))
            {
                List<KeyValuePair<DateTime, DateTime>> ranges = Ranges(day);
                if (ranges.Count == 0 && ++idle > MaxIdleDays) return Date.FromLocal(start.AddMinutes(minutes));
                if (ranges.Count > 0) idle = 0;
                foreach (KeyValuePair<DateTime, DateTime> r in ranges)
                {
                    if (r.Value <= cursor) continue;
                    DateTime from = r.Key > cursor ? r.Key : cursor;
                    if (remaining <= 1e-9) return Date.FromLocal(from);
                    double available = (r.Value - from).TotalMinutes;
                    if (remaining < available - 1e-9) return Date.FromLocal(from.AddMinutes(remaining));
                    if (remaining <= available + 1e-9 && !returnNextWorkStart) return Date.FromLocal(r.Value);
                    remaining = Math.Max(0, remaining - available);
                    cursor = r.Value;
                }
                if (cursor < day.AddDays(1)) cursor = day.AddDays(1);
            }
        }

        /// <summary>The instant from which the given working time ends at <paramref name="finishDate"/>.</summary>
        public Date getStartDate(Date finishDate, Duration duration)
        {
            if (finishDate == null) return null;
            if (duration == null) return finishDate;
            DateTime finish = finishDate.ToLocal();
            double minutes = duration.Minutes(Header);
            if (duration.getUnits().IsElapsed) return Date.FromLocal(finish.AddMinutes(-minutes));
            if (minutes < 0) return getDate(finishDate, Duration.getInstance(-minutes, TimeUnit.MINUTES), false);
            if (minutes == 0) return finishDate;

            DateTime cursor = finish;
            double remaining = minutes;
            int idle = 0;
            for (DateTime day = finish.Date; ; day = day.AddDays(-1))
            {
                List<KeyValuePair<DateTime, DateTime>> ranges = Ranges(day);
                if (ranges.Count == 0 && ++idle > MaxIdleDays) return Date.FromLocal(finish.AddMinutes(-minutes));
                if (ranges.Count > 0) idle = 0;
                for (int i = ranges.Count - 1; i >= 0; i--)
                {
                    KeyValuePair<DateTime, DateTime> r = ranges[i];
                    if (r.Key >= cursor) continue;
                    DateTime to = r.Value < cursor ? r.Value : cursor;
                    double available = (to - r.Key).TotalMinutes;
                    if (remaining <= available + 1e-9) return Date.FromLocal(to.AddMinutes(-remaining));
                    remaining -= available;
                    cursor = r.Key;
                }
                if (cursor > day) cursor = day;
            }
        }

        public override string ToString() { return "[ProjectCalendar uniqueID=" + uniqueID + " name=" + name + "]"; }
    }
}
