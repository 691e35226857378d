using System;
using System.Text.RegularExpressions;

namespace ObraRo
{
    public class DateTimeServices
    {
        /// <summary>
        /// Differences under one second count as equal.
        /// </summary>
        private static TimeSpan defaultTolerance = TimeSpan.FromSeconds((double)1);

        /// <summary>
        /// Works much like String.Compare but is useful when comparing dates.
        /// </summary>
        /// <param name="d1">The DateTime to be compared.</param>
        /// <param name="d2">The DateTime to be compared to.</param>
        /// <returns>0 if d1 and d2 are equal. 1 if d1 is greater than d2 and -1 if d1 is less than d2.</returns>

        public static int CompareDateTime(DateTime d1, DateTime d2)
        {
            return CompareDateTime(d1, d2, defaultTolerance);
        }

        /// <summary>
        /// Works much like String.Compare but is useful when comparing dates.
        /// </summary>
        /// <param name="d1">The DateTime to be compared.</param>
        /// <param name="d2">The DateTime to be compared to.</param>
        /// <param name="tolerance">Timeframe within which the strings will be considered equal.</param>
        /// <returns>0 if d1 and d2 are equal. 1 if d1 is greater than d2 and -1 if d1 is less than d2.</returns>
        public static int CompareDateTime(DateTime d1, DateTime d2, TimeSpan tolerance)
        {
            if (d1 == d2)
                return 0;
            // The bounds are strict. 12:00:00 against 12:00:00.9 gives 0, but exactly 1s apart
            // falls through to CompareTo and gives -1.
            if ((d1 + tolerance > d2) && (d1 - tolerance < d2))
                return 0;
            return d1.CompareTo(d2);
        }
        private static char [] numbers = {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        /// <summary>
        /// Tries three forms in order: a plain TryParse, a leading year-month-day time, and a
        /// weekday plus time. On a false return, date holds no meaningful value.
        /// </summary>
        public static bool ParseDateTime(string s, out DateTime date)
        {
            date = DateTime.Now;
            try
            {
                if (DateTime.TryParse(s, out date))
                    return true;
                
                Match m = r1.Match(s);
                if (m.Success)
                {
                    // Retries with only the matched prefix, so any text after the matched part is
                    // ignored.
                    if (DateTime.TryParse(s.Substring(0, m.Length), out date))
                        return true;
                }

                if (r2.IsMatch(s))
                {
                    // r2 guarantees a digit follows the day name. The day is the text before the
                    // first digit and the time is the rest.
                    int index = s.IndexOfAny(numbers);
                    string day = s.Substring(0, index);
                    day = day.Trim();
                    string time = s.Substring(index);
                    time = time.Trim();
                    // A time-only string parses to today's date with that time.
                    if (!DateTime.TryParse(time, out date))
                        return false;

                    // subtract starts as the number of days since this week's Monday.
                    int subtract = 0;
                    switch (DateTime.Today.DayOfWeek)
                    {
                        case DayOfWeek.Sunday: subtract = 6; break;
                        case DayOfWeek.Saturday: subtract = 5; break;
                        case DayOfWeek.Friday: subtract = 4; break;
                        case DayOfWeek.Thursday: subtract = 3; break;
                        case DayOfWeek.Wednesday: subtract = 2; break;
                        case DayOfWeek.Tuesday: subtract = 1; break;
                        case DayOfWeek.Monday: subtract = 0; break;
                    }

                    switch (char.ToUpperInvariant(day[0]) + day.Substring(1))
                    {
                        case "Sun": subtract -= 6; break;
                        case "Sat": subtract -= 5; break;
                        case "Fri": subtract -= 4; break;
                        case "Thu": subtract -= 3; break;
                        case "Wed": subtract -= 2; break;
                        case "Tue": subtract -= 1; break;
                        case "Mon": break;
                    }
                    // The result is the number of days back to the latest such weekday, 0 when it
                    // is today. Today Wednesday with "Fri": 2-4=-2, plus 7 gives 5, last Friday.
                    if (subtract < 0)
                        subtract += 7;
                    date = date - TimeSpan.FromDays(subtract);
                    return true;
                }
            }
            catch (Exception x)
            {
                // A caught exception is logged, and then the failure line is logged as well.
                KSLLogging.Log(x);
            }
            KSLLogging.Log("Failed to parse the following date string: " + s);
            return false;
        }

        static string daysRegEx = "(sun|Sun|sat|Sat|fri|Fri|thu|Thu|wed|Wed|tue|Tue|mon|Mon)";
        /// <summary>
        /// The hour is always two digits, 00 to 29.
        /// </summary>
        static string timeRegEx = @"(([0-2][0-9]:[0-5][0-9])|([0-2][0-9]:[0-5][0-9]:[0-5][0-9]))";
        static string yearRegEx = "[0-9]{2,4}";
        static string numericDayOfMonthRegEx = "([1-9]|0[1-9]|[12][0-9]|3[01])";
        static string numericMonthRegEx = "([1-9]|0[1-9]|1[012])";
        static string separatorRegEx = "[- /.]";

        /// <summary>
        /// Not anchored, so a date-time anywhere in the string matches.
        /// </summary>
        static Regex r1 = new Regex(yearRegEx + separatorRegEx + numericMonthRegEx + separatorRegEx + numericDayOfMonthRegEx + @"\s*" + timeRegEx);
        /// <summary>
        /// \A anchors the day name to the very start.
        /// </summary>
        static Regex r2 = new Regex(@"(\A" + daysRegEx + @"\s" + timeRegEx + @")");
    }
}
