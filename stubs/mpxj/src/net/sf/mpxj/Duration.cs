// Stand-in for net.sf.mpxj.Duration, Rate and DateRange of the MPXJ plan-file library, written
// from the program's calls: an amount with a time unit, converted through the project's
// minutes per day and week and days per month.
using System;
using System.Globalization;

namespace net.sf.mpxj
{
    public sealed class Duration
    {
        private readonly double duration;
        private readonly TimeUnit units;

        private Duration(double duration, TimeUnit units) { this.duration = duration; this.units = units; }

        public static Duration getInstance(double duration, TimeUnit units) { return new Duration(duration, units ?? TimeUnit.DAYS); }
        public static Duration getInstance(int duration, TimeUnit units) { return new Duration(duration, units ?? TimeUnit.DAYS); }

        public double getDuration() { return duration; }
        public TimeUnit getUnits() { return units; }

        public Duration convertUnits(TimeUnit type, ProjectHeader defaults)
        {
            return convertUnits(duration, units, type, defaults);
        }

        /// <summary>
        /// Working units go through the header's minutes per day and week and days per month
        /// (480, 2400 and 20 without a header); elapsed units use 24-hour days, 7-day weeks,
        /// 30-day months. Percentages are not converted.
        /// </summary>
        public static Duration convertUnits(double duration, TimeUnit fromUnits, TimeUnit toUnits, ProjectHeader defaults)
        {
            if (fromUnits == toUnits || fromUnits == TimeUnit.PERCENT || fromUnits == TimeUnit.ELAPSED_PERCENT
                || toUnits == TimeUnit.PERCENT || toUnits == TimeUnit.ELAPSED_PERCENT)
                return getInstance(duration, toUnits);
            return getInstance(duration * MinutesPer(fromUnits, defaults) / MinutesPer(toUnits, defaults), toUnits);
        }

        internal static double MinutesPer(TimeUnit unit, ProjectHeader defaults)
        {
            double perDay = 480, perWeek = 2400, daysPerMonth = 20;
            if (defaults != null)
            {
                if (defaults.getMinutesPerDay() != null) perDay = defaults.getMinutesPerDay().doubleValue();
                if (defaults.getMinutesPerWeek() != null) perWeek = defaults.getMinutesPerWeek().doubleValue();
                if (defaults.getDaysPerMonth() != null) daysPerMonth = defaults.getDaysPerMonth().doubleValue();
            }
            switch (unit.getValue())
            {
                case 1: return 60;
                case 2: return perDay;
                case 3: return perWeek;
                case 4: return perDay * daysPerMonth;
                case 6: return perWeek * 52;
                case 8: return 60;
                case 9: return 1440;
                case 10: return 10080;
                case 11: return 43200;
                case 12: return 525600;
                default: return 1;
            }
        }

        /// <summary>This duration in minutes (elapsed or working, as its unit is).</summary>
        internal double Minutes(ProjectHeader defaults) { return duration * MinutesPer(units, defaults); }

        public override bool Equals(object o)
        {
            Duration d = o as Duration;
            return d != null && d.units == units && Math.Abs(d.duration - duration) < 1e-9;
        }

        public override int GetHashCode() { return duration.GetHashCode() ^ units.getValue(); }

        /// <summary>The amount and the unit's short form, e.g. "2.5d".</summary>
        public override string ToString() { return duration.ToString("0.0###", CultureInfo.InvariantCulture) + units.getName(); }
    }

    /// <summary>A cost per time unit, e.g. 25 per hour.</summary>
    public sealed class Rate
    {
        private readonly double amount;
        private readonly TimeUnit units;
        public Rate(double amount, TimeUnit units) { this.amount = amount; this.units = units ?? TimeUnit.HOURS; }
        public double getAmount() { return amount; }
        public TimeUnit getUnits() { return units; }
        public override string ToString() { return amount.ToString(CultureInfo.InvariantCulture) + "/" + units.getName(); }
    }

    /// <summary>A span of time: working hours of a day, an exception's hours, a split.</summary>
    public sealed class DateRange
    {
        private readonly java.util.Date start;
        private readonly java.util.Date end;
        public DateRange(java.util.Date start, java.util.Date end) { this.start = start; this.end = end; }
        public java.util.Date getStart() { return start; }
        public java.util.Date getEnd() { return end; }
        public override string ToString() { return "[" + start + " -> " + end + "]"; }
    }
}
