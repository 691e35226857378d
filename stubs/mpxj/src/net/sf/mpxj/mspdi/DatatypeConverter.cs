// Stand-in for net.sf.mpxj.mspdi.DatatypeConverter of the MPXJ plan-file library, written
// from its callers (the program's JAXB schema classes and this library's MSPDI reader and
// writer): text forms of Microsoft Project XML (MSPDI) values - dates, times, durations, format
// codes, enum codes and currency.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Boolean = java.lang.Boolean;
using Double = java.lang.Double;
using Integer = java.lang.Integer;
using Number = java.lang.Number;
using Date = java.util.Date;

namespace net.sf.mpxj.mspdi
{
    public static class DatatypeConverter
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static ResourceType parseResourceType(string value) { return value == null ? null : ResourceType.getInstance(int.Parse(value, Inv)); }
        public static string printResourceType(ResourceType value) { return value == null ? null : value.getValue().ToString(Inv); }
        public static WorkGroup parseWorkGroup(string value) { return value == null ? null : WorkGroup.getInstance(int.Parse(value, Inv)); }
        public static string printWorkGroup(WorkGroup value) { return value == null ? null : value.getValue().ToString(Inv); }
        public static AccrueType parseAccrueType(string value) { return value == null ? null : AccrueType.getInstance(int.Parse(value, Inv)); }
        public static string printAccrueType(AccrueType value) { return value == null ? null : value.getValue().ToString(Inv); }
        public static BookingType parseBookingType(string value) { return value == null ? null : BookingType.getInstance(int.Parse(value, Inv)); }
        public static string printBookingType(BookingType value) { return value == null ? null : value.getValue().ToString(Inv); }
        public static TaskType parseTaskType(string value) { return value == null ? null : TaskType.getInstance(int.Parse(value, Inv)); }
        public static string printTaskType(TaskType value) { return value == null ? null : value.getValue().ToString(Inv); }
        public static WorkContour parseWorkContour(string value) { return value == null ? null : WorkContour.getInstance(int.Parse(value, Inv)); }
        public static string printWorkContour(WorkContour value) { return value == null ? null : value.getValue().ToString(Inv); }

        /// <summary>A task unique ID; MSPDI writes -65535 for "none".</summary>
        public static Integer parseTaskUID(string value) { return value == null ? null : Integer.valueOf(value.Trim()); }
        public static string printTaskUID(Integer value) { return value == null ? "-65535" : value.toString(); }

        /// <summary>A time of day ("08:00:00") as a Calendar on 1 January 1970.</summary>
        public static java.util.Calendar parseTime(string value)
        {
            Date d = ParseTime(value);
            if (d == null) return null;
            java.util.Calendar c = java.util.Calendar.getInstance();
            c.setTime(d);
            return c;
        }

        public static string printTime(java.util.Calendar value) { return value == null ? null : PrintTime(value.getTime()); }

        internal static Date ParseTime(string value)
        {
            if (string.IsNullOrEmpty(value)) return null;
            // Only the hour and minute parts are used, so "08:30:45" reads as 08:30; MPXJ parses
            // the full HH:mm:ss form and keeps the seconds.
            string[] p = value.Trim().Split(':');
            return ProjectCalendarDateRanges.TimeOfDay(int.Parse(p[0], Inv), p.Length > 1 ? int.Parse(p[1], Inv) : 0);
        }

        internal static string PrintTime(Date value) { return value == null ? null : value.ToLocal().ToString("HH:mm:ss", Inv); }

        /// <summary>An xsd:dateTime, read as local time unless it carries a zone.</summary>
        internal static Date ParseDate(string value)
        {
            if (string.IsNullOrEmpty(value)) return null;
            DateTime d = DateTime.Parse(value.Trim(), Inv, DateTimeStyles.AllowWhiteSpaces);
            if (d.Kind == DateTimeKind.Utc) d = d.ToLocalTime();
            return Date.FromLocal(d);
        }

        internal static string PrintDate(Date value) { return value == null ? null : value.ToLocal().ToString("yyyy-MM-dd'T'HH:mm:ss", Inv); }

        internal static bool ParseBoolean(string value) { return value != null && (value.Trim() == "1" || value.Trim().Equals("true", StringComparison.OrdinalIgnoreCase)); }
        internal static string PrintBoolean(bool value) { return value ? "1" : "0"; }

        internal static Number ParseNumber(string value) { return string.IsNullOrEmpty(value) ? null : (Number)Double.valueOf(double.Parse(value, NumberStyles.Float, Inv)); }
        internal static Integer ParseInteger(string value) { return string.IsNullOrEmpty(value) ? null : Integer.valueOf((int)Math.Round(double.Parse(value, NumberStyles.Float, Inv))); }
        internal static string PrintNumber(double value) { return value.ToString("0.##########", Inv); }

        /// <summary>Costs stored as decimals are hundredths of the currency unit.</summary>
        internal static Number ParseCurrency(string value) { Number n = ParseNumber(value); return n == null ? null : Double.valueOf(n.doubleValue() / 100); }
        internal static string PrintCurrency(Number value) { return value == null ? null : PrintNumber(Math.Round(value.doubleValue() * 100, 4)); }

        /// <summary>Minutes in an xsd:duration such as "PT8H30M0S" or "P2DT4H0M0S" (days of 24 hours).</summary>
        internal static double ParseDurationMinutes(string value)
        {
            Match m = Regex.Match(value.Trim(), @"^(-)?P(?:(\d+(?:\.\d+)?)Y)?(?:(\d+(?:\.\d+)?)M)?(?:(\d+(?:\.\d+)?)D)?(?:T(?:(\d+(?:\.\d+)?)H)?(?:(\d+(?:\.\d+)?)M)?(?:(\d+(?:\.\d+)?)S)?)?$");
            if (!m.Success) throw new MPXJException("Invalid duration: " + value);
            Func<int, double> g = i => m.Groups[i].Success ? double.Parse(m.Groups[i].Value, Inv) : 0;
            double minutes = ((g(2) * 365 + g(3) * 30 + g(4)) * 24 + g(5)) * 60 + g(6) + g(7) / 60;
            return m.Groups[1].Success ? -minutes : minutes;
        }

        internal static string PrintDurationMinutes(double minutes)
        {
            string sign = minutes < 0 ? "-" : "";
            minutes = Math.Abs(minutes);
            long seconds = (long)Math.Round(minutes * 60);
            return sign + "PT" + (seconds / 3600) + "H" + (seconds / 60 % 60) + "M" + (seconds % 60) + "S";
        }

        /// <summary>A duration element in the unit its format code names (the default unit without one).</summary>
        internal static Duration ParseDuration(ProjectFile file, string value, string format, TimeUnit defaultUnits)
        {
            if (string.IsNullOrEmpty(value)) return null;
            TimeUnit units = ParseDurationFormat(format) ?? defaultUnits;
            return Duration.convertUnits(ParseDurationMinutes(value), TimeUnit.MINUTES, units, file.getProjectHeader());
        }

        internal static string PrintDuration(ProjectFile file, Duration value)
        {
            return value == null ? null : PrintDurationMinutes(value.convertUnits(TimeUnit.MINUTES, file.getProjectHeader()).getDuration());
        }

        private static readonly int[] FormatCodes = { 3, 5, 7, 9, 11, 19, -1, 4, 6, 8, 10, 12, -1, 20 };

        /// <summary>MSPDI duration format codes: 3=m, 4=em, 5=h, 6=eh, 7=d, 8=ed, 9=w, 10=ew, 11=mo, 12=emo, 19=%, 20=e%; +32 marks an estimate.</summary>
        internal static TimeUnit ParseDurationFormat(string value)
        {
            if (string.IsNullOrEmpty(value)) return null;
            int code = int.Parse(value, Inv);
            if (code >= 35) code -= 32;
            int index = Array.IndexOf(FormatCodes, code);
            return index < 0 ? null : TimeUnit.getInstance(index);
        }

        internal static string PrintDurationFormat(TimeUnit units)
        {
            int code = units == null ? -1 : FormatCodes[units.getValue()];
            return code < 0 ? "7" : code.ToString(Inv);
        }

        private static readonly TimeUnit[] RateFormats = { null, TimeUnit.MINUTES, TimeUnit.HOURS, TimeUnit.DAYS, TimeUnit.WEEKS, TimeUnit.MONTHS, null, TimeUnit.YEARS };

        /// <summary>A rate stored per hour, shown in the unit of its format code (1=m, 2=h, 3=d, 4=w, 5=mo, 7=y).</summary>
        internal static Rate ParseRate(ProjectFile file, string value, string format)
        {
            if (string.IsNullOrEmpty(value)) return null;
            int code = string.IsNullOrEmpty(format) ? 2 : int.Parse(format, Inv);
            TimeUnit units = code > 0 && code < RateFormats.Length && RateFormats[code] != null ? RateFormats[code] : TimeUnit.HOURS;
            double perHour = double.Parse(value, NumberStyles.Float, Inv);
            return new Rate(perHour * Duration.MinutesPer(units, file.getProjectHeader()) / 60, units);
        }

        internal static string PrintRate(ProjectFile file, Rate rate)
        {
            return rate == null ? null : PrintNumber(rate.getAmount() * 60 / Duration.MinutesPer(rate.getUnits(), file.getProjectHeader()));
        }

        internal static string PrintRateFormat(Rate rate)
        {
            int code = rate == null ? -1 : Array.IndexOf(RateFormats, rate.getUnits());
            return (code < 0 ? 2 : code).ToString(Inv);
        }
    }
}
