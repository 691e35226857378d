// Stand-in for the Java enums of the MPXJ plan-file library (net.sf.mpxj), written from the
// program's calls: each is a class with static instances, so callers compare them by
// reference and with null. Values are the codes Microsoft Project XML (MSPDI) uses.
using System;
using System.Collections.Generic;

namespace net.sf.mpxj
{
    /// <summary>Common base: a name and an integer code.</summary>
    public abstract class MpxjEnum
    {
        /// <summary>
        /// These classes offer only getValue, ToString and, where declared, getInstance; the Java
        /// enums they stand for also give values(), valueOf(String), name() and ordinal(), and none
        /// of those exist here.
        /// </summary>
        private readonly int value;
        private readonly string name;

        protected MpxjEnum(int value, string name) { this.value = value; this.name = name; }

        public int getValue() { return value; }
        public override string ToString() { return name; }

        /// <summary>The instance with the given code, or null.</summary>
        internal static T Find<T>(IEnumerable<T> values, int value) where T : MpxjEnum
        {
            foreach (T t in values)
                if (t.value == value) return t;
            return null;
        }
    }

    public sealed class TimeUnit : MpxjEnum
    {
        private readonly string abbreviation;
        private readonly bool elapsed;
        private TimeUnit(int value, string name, string abbreviation, bool elapsed) : base(value, name) { this.abbreviation = abbreviation; this.elapsed = elapsed; }

        public static readonly TimeUnit MINUTES = new TimeUnit(0, "MINUTES", "m", false);
        public static readonly TimeUnit HOURS = new TimeUnit(1, "HOURS", "h", false);
        public static readonly TimeUnit DAYS = new TimeUnit(2, "DAYS", "d", false);
        public static readonly TimeUnit WEEKS = new TimeUnit(3, "WEEKS", "w", false);
        public static readonly TimeUnit MONTHS = new TimeUnit(4, "MONTHS", "mo", false);
        public static readonly TimeUnit PERCENT = new TimeUnit(5, "PERCENT", "%", false);
        public static readonly TimeUnit YEARS = new TimeUnit(6, "YEARS", "y", false);
        public static readonly TimeUnit ELAPSED_MINUTES = new TimeUnit(7, "ELAPSED_MINUTES", "em", true);
        public static readonly TimeUnit ELAPSED_HOURS = new TimeUnit(8, "ELAPSED_HOURS", "eh", true);
        public static readonly TimeUnit ELAPSED_DAYS = new TimeUnit(9, "ELAPSED_DAYS", "ed", true);
        public static readonly TimeUnit ELAPSED_WEEKS = new TimeUnit(10, "ELAPSED_WEEKS", "ew", true);
        public static readonly TimeUnit ELAPSED_MONTHS = new TimeUnit(11, "ELAPSED_MONTHS", "emo", true);
        public static readonly TimeUnit ELAPSED_YEARS = new TimeUnit(12, "ELAPSED_YEARS", "ey", true);
        public static readonly TimeUnit ELAPSED_PERCENT = new TimeUnit(13, "ELAPSED_PERCENT", "e%", true);

        internal static readonly TimeUnit[] Values = { MINUTES, HOURS, DAYS, WEEKS, MONTHS, PERCENT, YEARS, ELAPSED_MINUTES, ELAPSED_HOURS, ELAPSED_DAYS, ELAPSED_WEEKS, ELAPSED_MONTHS, ELAPSED_YEARS, ELAPSED_PERCENT };

        public static TimeUnit getInstance(int value) { return Find(Values, value); }

        /// <summary>The short form written after a duration value, e.g. "d" or "ed".</summary>
        public string getName() { return abbreviation; }
        internal bool IsElapsed { get { return elapsed; } }

        /// <summary>
        /// FromAbbreviation, like FromCode, Code, IsElapsed and Day.Of, belongs to this stub alone
        /// and has no Java counterpart; it matches exactly and case-sensitively, so "ed" gives
        /// ELAPSED_DAYS but "ED" or "days" give null.
        /// </summary>
        internal static TimeUnit FromAbbreviation(string text)
        {
            foreach (TimeUnit u in Values)
                if (u.abbreviation == text) return u;
            return null;
        }
    }

    public sealed class RelationType : MpxjEnum
    {
        private readonly string code;
        private RelationType(int value, string name, string code) : base(value, name) { this.code = code; }
        public static readonly RelationType FINISH_FINISH = new RelationType(0, "FINISH_FINISH", "FF");
        public static readonly RelationType FINISH_START = new RelationType(1, "FINISH_START", "FS");
        public static readonly RelationType START_FINISH = new RelationType(2, "START_FINISH", "SF");
        public static readonly RelationType START_START = new RelationType(3, "START_START", "SS");
        internal static readonly RelationType[] Values = { FINISH_FINISH, FINISH_START, START_FINISH, START_START };
        public static RelationType getInstance(int value) { return Find(Values, value); }
        /// <summary>The two-letter form used in predecessor text, e.g. "FS".</summary>
        internal string Code { get { return code; } }
        /// <summary>
        /// Unlike FromAbbreviation, this ignores case, so "fs" and "FS" both give FINISH_START; any
        /// other text gives null.
        /// </summary>
        internal static RelationType FromCode(string code)
        {
            foreach (RelationType t in Values)
                if (string.Equals(t.code, code, StringComparison.OrdinalIgnoreCase)) return t;
            return null;
        }
    }

    public sealed class TaskType : MpxjEnum
    {
        private TaskType(int value, string name) : base(value, name) { }
        public static readonly TaskType FIXED_UNITS = new TaskType(0, "FIXED_UNITS");
        public static readonly TaskType FIXED_DURATION = new TaskType(1, "FIXED_DURATION");
        public static readonly TaskType FIXED_WORK = new TaskType(2, "FIXED_WORK");
        public static TaskType getInstance(int value) { return Find(new[] { FIXED_UNITS, FIXED_DURATION, FIXED_WORK }, value); }
    }

    public sealed class TaskMode : MpxjEnum
    {
        private TaskMode(int value, string name) : base(value, name) { }
        public static readonly TaskMode AUTO_SCHEDULED = new TaskMode(0, "AUTO_SCHEDULED");
        public static readonly TaskMode MANUALLY_SCHEDULED = new TaskMode(1, "MANUALLY_SCHEDULED");
    }

    public sealed class ConstraintType : MpxjEnum
    {
        private ConstraintType(int value, string name) : base(value, name) { }
        public static readonly ConstraintType AS_SOON_AS_POSSIBLE = new ConstraintType(0, "AS_SOON_AS_POSSIBLE");
        public static readonly ConstraintType AS_LATE_AS_POSSIBLE = new ConstraintType(1, "AS_LATE_AS_POSSIBLE");
        public static readonly ConstraintType MUST_START_ON = new ConstraintType(2, "MUST_START_ON");
        public static readonly ConstraintType MUST_FINISH_ON = new ConstraintType(3, "MUST_FINISH_ON");
        public static readonly ConstraintType START_NO_EARLIER_THAN = new ConstraintType(4, "START_NO_EARLIER_THAN");
        public static readonly ConstraintType START_NO_LATER_THAN = new ConstraintType(5, "START_NO_LATER_THAN");
        public static readonly ConstraintType FINISH_NO_EARLIER_THAN = new ConstraintType(6, "FINISH_NO_EARLIER_THAN");
        public static readonly ConstraintType FINISH_NO_LATER_THAN = new ConstraintType(7, "FINISH_NO_LATER_THAN");
        public static ConstraintType getInstance(int value)
        {
            return Find(new[] { AS_SOON_AS_POSSIBLE, AS_LATE_AS_POSSIBLE, MUST_START_ON, MUST_FINISH_ON, START_NO_EARLIER_THAN, START_NO_LATER_THAN, FINISH_NO_EARLIER_THAN, FINISH_NO_LATER_THAN }, value);
        }
    }

    /// <summary>Codes as in MSPDI: 1 = start, 2 = prorated, 3 = end.</summary>
    public sealed class AccrueType : MpxjEnum
    {
        private AccrueType(int value, string name) : base(value, name) { }
        public static readonly AccrueType START = new AccrueType(1, "START");
        public static readonly AccrueType PRORATED = new AccrueType(2, "PRORATED");
        public static readonly AccrueType END = new AccrueType(3, "END");
        public static AccrueType getInstance(int value) { return Find(new[] { START, PRORATED, END }, value); }
    }

    public sealed class ResourceType : MpxjEnum
    {
        private ResourceType(int value, string name) : base(value, name) { }
        public static readonly ResourceType MATERIAL = new ResourceType(0, "MATERIAL");
        public static readonly ResourceType WORK = new ResourceType(1, "WORK");
        public static readonly ResourceType COST = new ResourceType(2, "COST");
        public static ResourceType getInstance(int value) { return Find(new[] { MATERIAL, WORK, COST }, value); }
    }

    /// <summary>Codes as in MSPDI: 1 = Sunday ... 7 = Saturday.</summary>
    public sealed class Day : MpxjEnum
    {
        private Day(int value, string name) : base(value, name) { }
        public static readonly Day SUNDAY = new Day(1, "SUNDAY");
        public static readonly Day MONDAY = new Day(2, "MONDAY");
        public static readonly Day TUESDAY = new Day(3, "TUESDAY");
        public static readonly Day WEDNESDAY = new Day(4, "WEDNESDAY");
        public static readonly Day THURSDAY = new Day(5, "THURSDAY");
        public static readonly Day FRIDAY = new Day(6, "FRIDAY");
        public static readonly Day SATURDAY = new Day(7, "SATURDAY");
        internal static readonly Day[] Values = { SUNDAY, MONDAY, TUESDAY, WEDNESDAY, THURSDAY, FRIDAY, SATURDAY };
        public static Day getInstance(int value) { return Find(Values, value); }
        /// <summary>
        /// .NET numbers DayOfWeek from Sunday = 0, so the enum value is an index into Values, not a
        /// code: DayOfWeek.Monday (1) gives Values[1], MONDAY, whose getValue is 2.
        /// </summary>
        internal static Day Of(DayOfWeek d) { return Values[(int)d]; }
    }

    /// <summary>Whether a week day works, doesn't, or takes its base calendar's setting.</summary>
    public sealed class DayType : MpxjEnum
    {
        private DayType(int value, string name) : base(value, name) { }
        public static readonly DayType NON_WORKING = new DayType(0, "NON_WORKING");
        public static readonly DayType WORKING = new DayType(1, "WORKING");
        public static readonly DayType DEFAULT = new DayType(2, "DEFAULT");
    }

    public sealed class WorkContour : MpxjEnum
    {
        private WorkContour(int value, string name) : base(value, name) { }
        public static readonly WorkContour FLAT = new WorkContour(0, "FLAT");
        public static readonly WorkContour BACK_LOADED = new WorkContour(1, "BACK_LOADED");
        public static readonly WorkContour FRONT_LOADED = new WorkContour(2, "FRONT_LOADED");
        public static readonly WorkContour DOUBLE_PEAK = new WorkContour(3, "DOUBLE_PEAK");
        public static readonly WorkContour EARLY_PEAK = new WorkContour(4, "EARLY_PEAK");
        public static readonly WorkContour LATE_PEAK = new WorkContour(5, "LATE_PEAK");
        public static readonly WorkContour BELL = new WorkContour(6, "BELL");
        public static readonly WorkContour TURTLE = new WorkContour(7, "TURTLE");
        public static readonly WorkContour CONTOURED = new WorkContour(8, "CONTOURED");
        public static WorkContour getInstance(int value)
        {
            return Find(new[] { FLAT, BACK_LOADED, FRONT_LOADED, DOUBLE_PEAK, EARLY_PEAK, LATE_PEAK, BELL, TURTLE, CONTOURED }, value);
        }
    }

    public sealed class BookingType : MpxjEnum
    {
        private BookingType(int value, string name) : base(value, name) { }
        public static readonly BookingType COMMITTED = new BookingType(0, "COMMITTED");
        public static readonly BookingType PROPOSED = new BookingType(1, "PROPOSED");
        public static BookingType getInstance(int value) { return Find(new[] { COMMITTED, PROPOSED }, value); }
    }

    public sealed class WorkGroup : MpxjEnum
    {
        private WorkGroup(int value, string name) : base(value, name) { }
        public static readonly WorkGroup DEFAULT = new WorkGroup(0, "DEFAULT");
        public static readonly WorkGroup NONE = new WorkGroup(1, "NONE");
        public static readonly WorkGroup EMAIL = new WorkGroup(2, "EMAIL");
        public static readonly WorkGroup WEB = new WorkGroup(3, "WEB");
        public static WorkGroup getInstance(int value) { return Find(new[] { DEFAULT, NONE, EMAIL, WEB }, value); }
    }

    /// <summary>Codes as in MSPDI: 0 = before, 1 = after, 2 = before with space, 3 = after with space.</summary>
    public sealed class CurrencySymbolPosition : MpxjEnum
    {
        private CurrencySymbolPosition(int value, string name) : base(value, name) { }
        public static readonly CurrencySymbolPosition BEFORE = new CurrencySymbolPosition(0, "BEFORE");
        public static readonly CurrencySymbolPosition AFTER = new CurrencySymbolPosition(1, "AFTER");
        public static readonly CurrencySymbolPosition BEFORE_WITH_SPACE = new CurrencySymbolPosition(2, "BEFORE_WITH_SPACE");
        public static readonly CurrencySymbolPosition AFTER_WITH_SPACE = new CurrencySymbolPosition(3, "AFTER_WITH_SPACE");
        public static CurrencySymbolPosition getInstance(int value) { return Find(new[] { BEFORE, AFTER, BEFORE_WITH_SPACE, AFTER_WITH_SPACE }, value); }
    }

    /// <summary>A task priority from 0 to 1000 (500 is Microsoft Project's default).</summary>
    public sealed class Priority
    {
        private readonly int value;
        private Priority(int value) { this.value = value; }
        public static Priority getInstance(int value) { return new Priority(value); }
        public int getValue() { return value; }
        public override bool Equals(object o) { Priority p = o as Priority; return p != null && p.value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return value.ToString(); }
    }
}
