// Stand-in for net.sf.mpxj.FieldType, TaskField and ResourceField of the MPXJ plan-file
// library, written from the program's calls: Java-enum-like classes with one static instance
// per field (the program compares them by reference and with null). Each field's name and
// kind of value are set from its declaration.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace net.sf.mpxj
{
    /// <summary>The kind of value a field holds; decides how files parse and print it.</summary>
    internal enum DataType { STRING, BOOLEAN, NUMERIC, CURRENCY, DURATION, DATE, RATE, OTHER }

    public abstract class FieldType
    {
        private string fieldName;
        private DataType dataType;

        /// <summary>
        /// Returns the constant's own spelling, e.g. UNIQUE_ID, where MPXJ's getName gives the
        /// English column title such as Unique ID.
        /// </summary>
        public string getName() { return fieldName; }
        public override string ToString() { return fieldName; }
        internal DataType Type { get { return dataType; } }

        private static readonly HashSet<string> Flags = new HashSet<string>(("ACTIVE CRITICAL EFFORT_DRIVEN ESTIMATED EXTERNAL_TASK HIDEBAR " +
            "IGNORE_RESOURCE_CALENDAR LEVEL_ASSIGNMENTS LEVELING_CAN_SPLIT MARKED MILESTONE ROLLUP SUMMARY NULL RECURRING " +
            "LINKED_FIELDS OVERALLOCATED PLACEHOLDER").Split(' '));
        private static readonly HashSet<string> Numbers = new HashSet<string>(("ID UNIQUE_ID OUTLINE_LEVEL MAX_UNITS PEAK SUBPROJECT_TASK_ID " +
            "SUBPROJECT_TASK_UNIQUE_ID SUBPROJECT_TASKS_UNIQUEID_OFFSET SUBPROJECT_RESOURCE_UNIQUE_ID").Split(' '));
        private static readonly HashSet<string> Others = new HashSet<string>("TYPE CONSTRAINT_TYPE FIXED_COST_ACCRUAL ACCRUE_AT TASK_MODE PRIORITY WORKGROUP".Split(' '));

        /// <summary>
        /// MPXJ declares each field's data type with the constant and has more types than these;
        /// here the type is guessed from the name, and the order of tests matters:
        /// FIXED_COST_ACCRUAL is OTHER before COST is checked, PERCENT_WORK_COMPLETE is NUMERIC
        /// before WORK, START_VARIANCE is DURATION before START, and DURATION_TEXT is STRING by the
        /// first test.
        /// </summary>
        private static DataType Infer(string name)
        {
            if (name.StartsWith("TEXT") || name.EndsWith("_TEXT")) return DataType.STRING;
            if (Regex.IsMatch(name, @"^FLAG\d+$") || Flags.Contains(name)) return DataType.BOOLEAN;
            if (name.StartsWith("PERCENT") || Regex.IsMatch(name, @"^NUMBER\d+$") || Numbers.Contains(name)) return DataType.NUMERIC;
            if (Others.Contains(name)) return DataType.OTHER;
            if (name.Contains("COST") || Regex.IsMatch(name, "^(BCWS|BCWP|ACWP|CV|SV)$")) return DataType.CURRENCY;
            if (Regex.IsMatch(name, "SLACK|VARIANCE|DURATION|WORK|LEVELING_DELAY")) return DataType.DURATION;
            if (Regex.IsMatch(name, "START|FINISH|DATE|DEADLINE|CREATED|RESUME|STOP|COMPLETE_THROUGH|AVAILABLE_")) return DataType.DATE;
            if (name.EndsWith("_RATE")) return DataType.RATE;
            return DataType.STRING;
        }

        /// <summary>Names every public static field of the class after its declaration.</summary>
        protected static Dictionary<string, T> Init<T>() where T : FieldType
        {
            Dictionary<string, T> byName = new Dictionary<string, T>();
            // Field initializers run before the static constructor's body, so every F() instance
            // exists when this runs; every public static field must be of type T or the cast
            // throws and the type cannot load, and ByName, being private, is not picked up.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                T field = (T)f.GetValue(null);
                field.fieldName = f.Name;
                field.dataType = Infer(f.Name);
                byName[f.Name] = field;
            }
            return byName;
        }
    }

    public sealed class TaskField : FieldType
    {
        private static TaskField F() { return new TaskField(); }
        private static readonly Dictionary<string, TaskField> ByName;
        static TaskField() { ByName = Init<TaskField>(); }

        /// <summary>The field named e.g. "TEXT1" or "Text1", or null.</summary>
        internal static TaskField Named(string name)
        {
            TaskField f;
            // Named has no MPXJ counterpart; upper-casing and turning spaces into underscores lets
            // "Text1" or "unique id" find TEXT1 or UNIQUE_ID, while other spellings and null give
            // null.
            return name != null && ByName.TryGetValue(name.ToUpperInvariant().Replace(' ', '_'), out f) ? f : null;
        }

        /// <summary>
        /// Only these constants exist; MPXJ's TaskField also has others such as OUTLINE_CODE1 to
        /// OUTLINE_CODE10, and Named gives null for any name not listed here.
        /// </summary>
        public static readonly TaskField
            ACTIVE = F(), ACTUAL_COST = F(), ACTUAL_DURATION = F(), ACTUAL_FINISH = F(),
            ACTUAL_OVERTIME_COST = F(), ACTUAL_OVERTIME_WORK = F(), ACTUAL_START = F(), ACTUAL_WORK = F(),
            ACWP = F(), BASELINE_COST = F(), BASELINE1_COST = F(), BASELINE2_COST = F(), BASELINE3_COST = F(),
            BASELINE4_COST = F(), BASELINE5_COST = F(), BASELINE6_COST = F(), BASELINE7_COST = F(),
            BASELINE8_COST = F(), BASELINE9_COST = F(), BASELINE10_COST = F(), BASELINE_DURATION = F(),
            BASELINE1_DURATION = F(), BASELINE2_DURATION = F(), BASELINE3_DURATION = F(),
            BASELINE4_DURATION = F(), BASELINE5_DURATION = F(), BASELINE6_DURATION = F(),
            BASELINE7_DURATION = F(), BASELINE8_DURATION = F(), BASELINE9_DURATION = F(),
            BASELINE10_DURATION = F(), BASELINE_FINISH = F(), BASELINE1_FINISH = F(), BASELINE2_FINISH = F(),
            BASELINE3_FINISH = F(), BASELINE4_FINISH = F(), BASELINE5_FINISH = F(), BASELINE6_FINISH = F(),
            BASELINE7_FINISH = F(), BASELINE8_FINISH = F(), BASELINE9_FINISH = F(), BASELINE10_FINISH = F(),
            BASELINE_START = F(), BASELINE1_START = F(), BASELINE2_START = F(), BASELINE3_START = F(),
            BASELINE4_START = F(), BASELINE5_START = F(), BASELINE6_START = F(), BASELINE7_START = F(),
            BASELINE8_START = F(), BASELINE9_START = F(), BASELINE10_START = F(), BASELINE_WORK = F(),
            BASELINE1_WORK = F(), BASELINE2_WORK = F(), BASELINE3_WORK = F(), BASELINE4_WORK = F(),
            BASELINE5_WORK = F(), BASELINE6_WORK = F(), BASELINE7_WORK = F(), BASELINE8_WORK = F(),
            BASELINE9_WORK = F(), BASELINE10_WORK = F(), BCWP = F(), BCWS = F(), CALENDAR = F(),
            COMPLETE_THROUGH = F(), CONSTRAINT_DATE = F(), CONSTRAINT_TYPE = F(), CONTACT = F(), COST = F(),
            COST1 = F(), COST2 = F(), COST3 = F(), COST4 = F(), COST5 = F(), COST6 = F(), COST7 = F(),
            COST8 = F(), COST9 = F(), COST10 = F(), COST_VARIANCE = F(), CREATED = F(), CRITICAL = F(), CV = F(),
            DATE1 = F(), DATE2 = F(), DATE3 = F(), DATE4 = F(), DATE5 = F(), DATE6 = F(), DATE7 = F(),
            DATE8 = F(), DATE9 = F(), DATE10 = F(), DEADLINE = F(), DURATION = F(), DURATION1 = F(),
            DURATION2 = F(), DURATION3 = F(), DURATION4 = F(), DURATION5 = F(), DURATION6 = F(), DURATION7 = F(),
            DURATION8 = F(), DURATION9 = F(), DURATION10 = F(), DURATION_TEXT = F(), DURATION_VARIANCE = F(),
            EARLY_FINISH = F(), EARLY_START = F(), EFFORT_DRIVEN = F(), ESTIMATED = F(), EXTERNAL_TASK = F(),
            FINISH = F(), FINISH1 = F(), FINISH2 = F(), FINISH3 = F(), FINISH4 = F(), FINISH5 = F(),
            FINISH6 = F(), FINISH7 = F(), FINISH8 = F(), FINISH9 = F(), FINISH10 = F(), FINISH_SLACK = F(),
            FINISH_TEXT = F(), FINISH_VARIANCE = F(), FIXED_COST = F(), FIXED_COST_ACCRUAL = F(), FLAG1 = F(),
            FLAG2 = F(), FLAG3 = F(), FLAG4 = F(), FLAG5 = F(), FLAG6 = F(), FLAG7 = F(), FLAG8 = F(),
            FLAG9 = F(), FLAG10 = F(), FLAG11 = F(), FLAG12 = F(), FLAG13 = F(), FLAG14 = F(), FLAG15 = F(),
            FLAG16 = F(), FLAG17 = F(), FLAG18 = F(), FLAG19 = F(), FLAG20 = F(), FREE_SLACK = F(),
            HIDEBAR = F(), HYPERLINK = F(), HYPERLINK_ADDRESS = F(), HYPERLINK_HREF = F(),
            HYPERLINK_SUBADDRESS = F(), ID = F(), IGNORE_RESOURCE_CALENDAR = F(), INDICATORS = F(),
            LATE_FINISH = F(), LATE_START = F(), LEVELING_CAN_SPLIT = F(), LEVELING_DELAY = F(),
            LEVEL_ASSIGNMENTS = F(), LINKED_FIELDS = F(), MARKED = F(), MILESTONE = F(), NAME = F(), NOTES = F(),
            NULL = F(), NUMBER1 = F(), NUMBER2 = F(), NUMBER3 = F(), NUMBER4 = F(), NUMBER5 = F(), NUMBER6 = F(),
            NUMBER7 = F(), NUMBER8 = F(), NUMBER9 = F(), NUMBER10 = F(), NUMBER11 = F(), NUMBER12 = F(),
            NUMBER13 = F(), NUMBER14 = F(), NUMBER15 = F(), NUMBER16 = F(), NUMBER17 = F(), NUMBER18 = F(),
            NUMBER19 = F(), NUMBER20 = F(), OUTLINE_LEVEL = F(), OUTLINE_NUMBER = F(), OVERALLOCATED = F(),
            OVERTIME_COST = F(), OVERTIME_WORK = F(), PERCENT_COMPLETE = F(), PERCENT_WORK_COMPLETE = F(),
            PHYSICAL_PERCENT_COMPLETE = F(), PLACEHOLDER = F(), PREDECESSORS = F(), PRELEVELED_FINISH = F(),
            PRELEVELED_START = F(), PRIORITY = F(), PROJECT = F(), RECURRING = F(), REGULAR_WORK = F(),
            REMAINING_COST = F(), REMAINING_DURATION = F(), REMAINING_OVERTIME_COST = F(),
            REMAINING_OVERTIME_WORK = F(), REMAINING_WORK = F(), RESOURCE_GROUP = F(), RESOURCE_INITIALS = F(),
            RESOURCE_NAMES = F(), RESUME = F(), ROLLUP = F(), START = F(), START1 = F(), START2 = F(),
            START3 = F(), START4 = F(), START5 = F(), START6 = F(), START7 = F(), START8 = F(), START9 = F(),
            START10 = F(), START_SLACK = F(), START_TEXT = F(), START_VARIANCE = F(), STATUS = F(), STOP = F(),
            SUBPROJECT_FILE = F(), SUBPROJECT_TASKS_UNIQUEID_OFFSET = F(), SUBPROJECT_TASK_ID = F(),
            SUBPROJECT_TASK_UNIQUE_ID = F(), SUCCESSORS = F(), SUMMARY = F(), SUMMARY_PROGRESS = F(), SV = F(),
            TASK_MODE = F(), TEXT1 = F(), TEXT2 = F(), TEXT3 = F(), TEXT4 = F(), TEXT5 = F(), TEXT6 = F(),
            TEXT7 = F(), TEXT8 = F(), TEXT9 = F(), TEXT10 = F(), TEXT11 = F(), TEXT12 = F(), TEXT13 = F(),
            TEXT14 = F(), TEXT15 = F(), TEXT16 = F(), TEXT17 = F(), TEXT18 = F(), TEXT19 = F(), TEXT20 = F(),
            TEXT21 = F(), TEXT22 = F(), TEXT23 = F(), TEXT24 = F(), TEXT25 = F(), TEXT26 = F(), TEXT27 = F(),
            TEXT28 = F(), TEXT29 = F(), TEXT30 = F(), TOTAL_SLACK = F(), TYPE = F(), UNIQUE_ID = F(), WBS = F(),
            WORK = F(), WORK_VARIANCE = F();    }

    public sealed class ResourceField : FieldType
    {
        private static ResourceField F() { return new ResourceField(); }
        private static readonly Dictionary<string, ResourceField> ByName;
        static ResourceField() { ByName = Init<ResourceField>(); }

        internal static ResourceField Named(string name)
        {
            ResourceField f;
            return name != null && ByName.TryGetValue(name.ToUpperInvariant().Replace(' ', '_'), out f) ? f : null;
        }

        /// <summary>
        /// As with TaskField, MPXJ's ResourceField has fields missing here, such as OUTLINE_CODE1,
        /// and Named gives null for them.
        /// </summary>
        public static readonly ResourceField
            ACCRUE_AT = F(), ACTUAL_COST = F(), ACTUAL_OVERTIME_COST = F(), ACTUAL_OVERTIME_WORK = F(),
            ACTUAL_WORK = F(), AVAILABLE_FROM = F(), AVAILABLE_TO = F(), BASELINE_COST = F(),
            BASELINE1_COST = F(), BASELINE2_COST = F(), BASELINE3_COST = F(), BASELINE4_COST = F(),
            BASELINE5_COST = F(), BASELINE6_COST = F(), BASELINE7_COST = F(), BASELINE8_COST = F(),
            BASELINE9_COST = F(), BASELINE10_COST = F(), BASELINE_WORK = F(), BASELINE1_WORK = F(),
            BASELINE2_WORK = F(), BASELINE3_WORK = F(), BASELINE4_WORK = F(), BASELINE5_WORK = F(),
            BASELINE6_WORK = F(), BASELINE7_WORK = F(), BASELINE8_WORK = F(), BASELINE9_WORK = F(),
            BASELINE10_WORK = F(), BASE_CALENDAR = F(), CODE = F(), COST = F(), COST1 = F(), COST2 = F(),
            COST3 = F(), COST4 = F(), COST5 = F(), COST6 = F(), COST7 = F(), COST8 = F(), COST9 = F(),
            COST10 = F(), COST_PER_USE = F(), COST_VARIANCE = F(), CREATION_DATE = F(), DATE1 = F(), DATE2 = F(),
            DATE3 = F(), DATE4 = F(), DATE5 = F(), DATE6 = F(), DATE7 = F(), DATE8 = F(), DATE9 = F(),
            DATE10 = F(), DURATION1 = F(), DURATION2 = F(), DURATION3 = F(), DURATION4 = F(), DURATION5 = F(),
            DURATION6 = F(), DURATION7 = F(), DURATION8 = F(), DURATION9 = F(), DURATION10 = F(),
            EMAIL_ADDRESS = F(), FINISH1 = F(), FINISH2 = F(), FINISH3 = F(), FINISH4 = F(), FINISH5 = F(),
            FINISH6 = F(), FINISH7 = F(), FINISH8 = F(), FINISH9 = F(), FINISH10 = F(), FLAG1 = F(), FLAG2 = F(),
            FLAG3 = F(), FLAG4 = F(), FLAG5 = F(), FLAG6 = F(), FLAG7 = F(), FLAG8 = F(), FLAG9 = F(),
            FLAG10 = F(), FLAG11 = F(), FLAG12 = F(), FLAG13 = F(), FLAG14 = F(), FLAG15 = F(), FLAG16 = F(),
            FLAG17 = F(), FLAG18 = F(), FLAG19 = F(), FLAG20 = F(), GROUP = F(), HYPERLINK = F(),
            HYPERLINK_ADDRESS = F(), HYPERLINK_HREF = F(), HYPERLINK_SUBADDRESS = F(), ID = F(),
            INDICATORS = F(), INITIALS = F(), MATERIAL_LABEL = F(), MAX_UNITS = F(), NAME = F(), NOTES = F(),
            NUMBER1 = F(), NUMBER2 = F(), NUMBER3 = F(), NUMBER4 = F(), NUMBER5 = F(), NUMBER6 = F(),
            NUMBER7 = F(), NUMBER8 = F(), NUMBER9 = F(), NUMBER10 = F(), NUMBER11 = F(), NUMBER12 = F(),
            NUMBER13 = F(), NUMBER14 = F(), NUMBER15 = F(), NUMBER16 = F(), NUMBER17 = F(), NUMBER18 = F(),
            NUMBER19 = F(), NUMBER20 = F(), OVERALLOCATED = F(), OVERTIME_COST = F(), OVERTIME_RATE = F(),
            OVERTIME_WORK = F(), PEAK = F(), PERCENT_WORK_COMPLETE = F(), PROJECT = F(), REGULAR_WORK = F(),
            REMAINING_COST = F(), REMAINING_OVERTIME_COST = F(), REMAINING_OVERTIME_WORK = F(),
            REMAINING_WORK = F(), STANDARD_RATE = F(), START1 = F(), START2 = F(), START3 = F(), START4 = F(),
            START5 = F(), START6 = F(), START7 = F(), START8 = F(), START9 = F(), START10 = F(),
            SUBPROJECT_RESOURCE_UNIQUE_ID = F(), TEXT1 = F(), TEXT2 = F(), TEXT3 = F(), TEXT4 = F(), TEXT5 = F(),
            TEXT6 = F(), TEXT7 = F(), TEXT8 = F(), TEXT9 = F(), TEXT10 = F(), TEXT11 = F(), TEXT12 = F(),
            TEXT13 = F(), TEXT14 = F(), TEXT15 = F(), TEXT16 = F(), TEXT17 = F(), TEXT18 = F(), TEXT19 = F(),
            TEXT20 = F(), TEXT21 = F(), TEXT22 = F(), TEXT23 = F(), TEXT24 = F(), TEXT25 = F(), TEXT26 = F(),
            TEXT27 = F(), TEXT28 = F(), TEXT29 = F(), TEXT30 = F(), TYPE = F(), UNIQUE_ID = F(),
            WINDOWS_USER_ACCOUNT = F(), WORK = F(), WORKGROUP = F(), WORK_VARIANCE = F();    }
}
