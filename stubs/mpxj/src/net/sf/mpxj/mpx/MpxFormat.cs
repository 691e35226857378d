// Stand-in for the MPX text format support of the MPXJ plan-file library (net.sf.mpxj.mpx),
// written from the program's calls: the MPX 4.0 record layout (one record per line, its
// number first, fields split by the file's delimiter) and the text forms of its values, as
// the file's settings records (10 currency, 12 date/time) describe them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Boolean = java.lang.Boolean;
using Double = java.lang.Double;
using Integer = java.lang.Integer;
using Number = java.lang.Number;
using Date = java.util.Date;

namespace net.sf.mpxj.mpx
{
    internal sealed class MpxFormat
    {
        internal char Delimiter = ',';
        internal string CurrencySymbol = "$";
        internal char ThousandsSeparator = ',', DecimalSeparator = '.';
        internal int DateOrder;             // 0 = month/day/year, 1 = day/month/year, 2 = year/month/day
        internal char DateSeparator = '/', TimeSeparator = ':';
        internal string AmText = "AM", PmText = "PM";

        private static readonly string[] PriorityNames = { "Lowest", "Very Low", "Lower", "Low", "Medium", "High", "Higher", "Very High", "Highest", "Do Not Level" };
        private static readonly string[] ConstraintNames = { "As Soon As Possible", "As Late As Possible", "Must Start On", "Must Finish On",
            "Start No Earlier Than", "Start No Later Than", "Finish No Earlier Than", "Finish No Later Than" };
        private static readonly string[] AccrueNames = { null, "Start", "Prorated", "End" };

        /// <summary>Splits a record into fields; quoted fields may hold the delimiter and doubled quotes.</summary>
        internal List<string> Split(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else sb.Append(c);
                }
                else if (c == '"' && sb.Length == 0) quoted = true;
                else if (c == Delimiter) { fields.Add(sb.ToString()); sb.Length = 0; }
                else sb.Append(c);
            }
            fields.Add(sb.ToString());
            return fields;
        }

        internal string Quote(string value)
        {
            if (value == null) return "";
            if (value.IndexOf(Delimiter) < 0 && value.IndexOf('"') < 0 && value.IndexOf('\n') < 0) return value;
            return "\"" + value.Replace("\"", "\"\"").Replace("\r", "").Replace("\n", " ") + "\"";
        }

        /// <summary>A column name as Microsoft Project writes it, e.g. "% Complete", "Unique ID", "Text1".</summary>
        internal static string ColumnName(FieldType field)
        {
            string n = field.getName();
            if (n == "HIDEBAR") return "Hide Bar";
            if (n == "ID" || n == "WBS") return n;
            StringBuilder sb = new StringBuilder();
            foreach (string word in n.Split('_'))
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(word == "PERCENT" ? "%" : word == "ID" ? "ID" : word.Substring(0, 1) + word.Substring(1).ToLowerInvariant());
            }
            return sb.ToString();
        }

        internal static string FieldKey(string columnName)
        {
            string key = columnName.Trim().ToUpperInvariant().Replace("%", "PERCENT").Replace(' ', '_');
            return key == "HIDE_BAR" ? "HIDEBAR" : key;
        }

        private static readonly Regex DurationPattern = new Regex(@"^(-?[0-9.,]+)\s*(e?(?:mo|m|h|d|w|y|%))\??$");

        internal Duration ParseDuration(string text)
        {
            Match m = DurationPattern.Match(text.Trim());
            if (!m.Success) return null;
            return Duration.getInstance(ParseDouble(m.Groups[1].Value), TimeUnit.FromAbbreviation(m.Groups[2].Value) ?? TimeUnit.DAYS);
        }

        internal string PrintDuration(Duration d) { return d == null ? "" : PrintDouble(d.getDuration()) + d.getUnits().getName(); }

        internal double ParseDouble(string text)
        {
            string t = text.Trim().Replace(CurrencySymbol, "").Replace("%", "").Replace(" ", "");
            if (ThousandsSeparator != DecimalSeparator) t = t.Replace(ThousandsSeparator.ToString(), "");
            return double.Parse(t.Replace(DecimalSeparator, '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        internal string PrintDouble(double value) { return value.ToString("0.##", CultureInfo.InvariantCulture).Replace('.', DecimalSeparator); }

        /// <summary>A date with an optional time, in the file's date order and separators.</summary>
        internal Date ParseDate(string text)
        {
            string t = Regex.Replace(text.Trim(), @"^[A-Za-z]+\s+", "");
            if (t.Length == 0 || t == "NA") return null;
            string d = DateSeparator.ToString(), c = TimeSeparator.ToString();
            string[] dates = DateOrder == 1 ? new[] { "d" + d + "M" + d + "yyyy", "d" + d + "M" + d + "yy" }
                : DateOrder == 2 ? new[] { "yyyy" + d + "M" + d + "d", "yy" + d + "M" + d + "d" }
                : new[] { "M" + d + "d" + d + "yyyy", "M" + d + "d" + d + "yy" };
            string[] times = { "", " H" + c + "mm", " H" + c + "mm" + c + "ss", " h" + c + "mm tt", " h" + c + "mmtt" };
            List<string> formats = new List<string>();
            foreach (string date in dates) foreach (string time in times) formats.Add(date + time);
            DateTimeFormatInfo info = (DateTimeFormatInfo)CultureInfo.InvariantCulture.DateTimeFormat.Clone();
            info.AMDesignator = AmText;
            info.PMDesignator = PmText;
            DateTime result;
            if (!DateTime.TryParseExact(t, formats.ToArray(), info, DateTimeStyles.AllowWhiteSpaces, out result)) return null;
            return Date.FromLocal(result);
        }

        internal string PrintDate(Date date)
        {
            if (date == null) return "";
            DateTime d = date.ToLocal();
            string s = DateSeparator.ToString();
            string day = DateOrder == 1 ? d.ToString("dd'" + s + "'MM'" + s + "'yyyy", CultureInfo.InvariantCulture)
                : DateOrder == 2 ? d.ToString("yyyy'" + s + "'MM'" + s + "'dd", CultureInfo.InvariantCulture)
                : d.ToString("MM'" + s + "'dd'" + s + "'yyyy", CultureInfo.InvariantCulture);
            // The time is always written as 24-hour HH:mm with the file's time separator, and
            // AmText and PmText are ignored. MPXJ's MPX writer instead follows the time format in
            // the file's date/time settings, which can ask for 12-hour times with AM/PM text.
            return day + " " + d.ToString("HH'" + TimeSeparator + "'mm", CultureInfo.InvariantCulture);
        }

        internal Date ParseTime(string text)
        {
            Date d = ParseDate("01/01/1970 " + text.Trim());
            if (d != null || DateOrder == 0) return d;
            DateTime t;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out t)
                ? ProjectCalendarDateRanges.TimeOfDay(t.Hour, t.Minute) : null;
        }

        internal string PrintTime(Date time) { return time == null ? "" : time.ToLocal().ToString("HH'" + TimeSeparator + "'mm", CultureInfo.InvariantCulture); }

        /// <summary>A field value from its text, by the kind of value the field holds.</summary>
        internal object Parse(FieldType field, string text)
        {
            if (text == null || text.Trim().Length == 0) return null;
            text = text.Trim();
            switch (field.getName())
            {
                case "PRIORITY": { int i = Array.FindIndex(PriorityNames, n => n.Equals(text, StringComparison.OrdinalIgnoreCase)); return i < 0 ? null : Priority.getInstance((i + 1) * 100); }
                case "CONSTRAINT_TYPE": { int i = Array.FindIndex(ConstraintNames, n => n.Equals(text, StringComparison.OrdinalIgnoreCase)); return i < 0 ? null : ConstraintType.getInstance(i); }
                case "ACCRUE_AT": case "FIXED_COST_ACCRUAL": { int i = Array.FindIndex(AccrueNames, n => text.Equals(n, StringComparison.OrdinalIgnoreCase)); return i < 0 ? null : AccrueType.getInstance(i); }
                case "ID": case "UNIQUE_ID": case "OUTLINE_LEVEL": return Integer.valueOf((int)ParseDouble(text));
            }
            switch (field.Type)
            {
                case DataType.BOOLEAN: return Boolean.valueOf(text.Equals("Yes", StringComparison.OrdinalIgnoreCase) || text == "1");
                case DataType.NUMERIC: case DataType.CURRENCY: return Double.valueOf(ParseDouble(text));
                case DataType.DURATION: return ParseDuration(text);
                case DataType.DATE: return ParseDate(text);
                case DataType.RATE: return ParseRate(text);
                default: return text;
            }
        }

        internal string Print(FieldType field, object value)
        {
            if (value == null) return "";
            if (value is Priority) return PriorityNames[Math.Max(0, Math.Min(9, ((Priority)value).getValue() / 100 - 1))];
            if (value is ConstraintType) return ConstraintNames[((ConstraintType)value).getValue()];
            if (value is AccrueType) return AccrueNames[((AccrueType)value).getValue()];
            if (value is Boolean) return ((Boolean)value).booleanValue() ? "Yes" : "No";
            if (value is Integer) return value.ToString();
            if (value is Number)
            {
                string n = PrintDouble(((Number)value).doubleValue());
                return field.Type == DataType.CURRENCY ? CurrencySymbol + n : field.getName().StartsWith("PERCENT") ? n + "%" : n;
            }
            if (value is Duration) return PrintDuration((Duration)value);
            if (value is Date) return PrintDate((Date)value);
            if (value is Rate) return PrintRate((Rate)value);
            return value.ToString();
        }

        internal Rate ParseRate(string text)
        {
            string[] parts = text.Split('/');
            return new Rate(ParseDouble(parts[0]), parts.Length > 1 ? TimeUnit.FromAbbreviation(parts[1].Trim()) : TimeUnit.HOURS);
        }

        internal string PrintRate(Rate rate) { return rate == null ? "" : CurrencySymbol + PrintDouble(rate.getAmount()) + "/" + rate.getUnits().getName(); }
    }
}
