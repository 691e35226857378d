// Stand-in for net.sf.mpxj.mspdi.MSPDIWriter of the MPXJ plan-file library, written from the
// program's calls: writes a plan as Microsoft Project XML (MSPDI), elements in the order the
// schema gives them, so Microsoft Project can open the file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Boolean = java.lang.Boolean;
using Integer = java.lang.Integer;
using Number = java.lang.Number;
using Date = java.util.Date;
using C = net.sf.mpxj.mspdi.DatatypeConverter;

namespace net.sf.mpxj.mspdi
{
    public sealed class MSPDIWriter : writer.ProjectWriter
    {
        private static readonly XNamespace Ns = "http://schemas.microsoft.com/project";
        private ProjectFile file;
        private readonly Dictionary<FieldType, string> fieldIds = new Dictionary<FieldType, string>();

        public void write(ProjectFile projectFile, string fileName)
        {
            try
            {
                using (Stream s = File.Create(fileName)) write(projectFile, s);
            }
            catch (IOException e) { throw new MPXJException("Failed to write " + fileName + ": " + e.Message, e); }
        }

        public void write(ProjectFile projectFile, Stream stream)
        {
            file = projectFile;
            fieldIds.Clear();
            XElement project = new XElement(Ns + "Project");
            WriteHeader(project);
            WriteCustomFieldDefinitions(project);
            XElement calendars = Add(project, "Calendars");
            foreach (ProjectCalendar c in file.getBaseCalendars()) WriteCalendar(calendars, c, true);
            foreach (ProjectCalendar c in file.getResourceCalendars()) WriteCalendar(calendars, c, false);
            XElement tasks = Add(project, "Tasks");
            foreach (Task t in file.getAllTasks()) WriteTask(tasks, t);
            XElement resources = Add(project, "Resources");
            foreach (Resource r in file.getAllResources()) WriteResource(resources, r);
            XElement assignments = Add(project, "Assignments");
            int uid = 1;
            foreach (ResourceAssignment a in file.getAllResourceAssignments()) WriteAssignment(assignments, a, uid++);
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(stream, settings))
                new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), project).Save(w);
        }

        private static XElement Add(XElement parent, string name)
        {
            XElement e = new XElement(Ns + name);
            parent.Add(e);
            return e;
        }

        private static void Add(XElement parent, string name, string value) { if (value != null) parent.Add(new XElement(Ns + name, value)); }
        private static void Add(XElement parent, string name, Integer value) { if (value != null) Add(parent, name, value.toString()); }
        private static void Add(XElement parent, string name, Date value) { Add(parent, name, C.PrintDate(value)); }
        private static void Add(XElement parent, string name, bool value) { Add(parent, name, C.PrintBoolean(value)); }
        private static void Number(XElement parent, string name, Number value) { if (value != null) Add(parent, name, C.PrintNumber(value.doubleValue())); }
        private static void Money(XElement parent, string name, Number value) { Add(parent, name, C.PrintCurrency(value)); }
        private static void Code(XElement parent, string name, MpxjEnum value) { if (value != null) Add(parent, name, value.getValue().ToString(CultureInfo.InvariantCulture)); }
        private void Dur(XElement parent, string name, Duration value) { Add(parent, name, C.PrintDuration(file, value)); }

        /// <summary>A duration as tenths of a minute, optionally with its format code.</summary>
        private void Tenths(XElement parent, string name, Duration value, string formatName)
        {
            if (value == null) return;
            double tenths = value.getUnits() == TimeUnit.PERCENT || value.getUnits() == TimeUnit.ELAPSED_PERCENT
                ? value.getDuration() * 10 : value.convertUnits(TimeUnit.MINUTES, file.getProjectHeader()).getDuration() * 10;
            Add(parent, name, Math.Round(tenths).ToString(CultureInfo.InvariantCulture));
            if (formatName != null) Add(parent, formatName, C.PrintDurationFormat(value.getUnits()));
        }

        private void WriteHeader(XElement p)
        {
            ProjectHeader h = file.getProjectHeader();
            Add(p, "Name", file.getProjectFilePath() == null ? null : Path.GetFileName(file.getProjectFilePath()));
            Add(p, "Title", h.getProjectTitle());
            Add(p, "Subject", h.getSubject());
            Add(p, "Category", h.getCategory());
            Add(p, "Company", h.getCompany());
            Add(p, "Manager", h.getManager());
            Add(p, "Author", h.getAuthor());
            Add(p, "CreationDate", h.getCreationDate());
            Add(p, "LastSaved", new Date());
            // ScheduleFromStart is always true in this stub, whereas MPXJ's writer takes it from
            // the header's schedule-from setting, so a plan scheduled from its finish date is
            // written here as scheduled from its start.
            Add(p, "ScheduleFromStart", true);
            Add(p, "StartDate", h.getStartDate());
            Add(p, "FinishDate", h.getFinishDate());
            Add(p, "CurrencyDigits", h.getCurrencyDigits());
            Add(p, "CurrencySymbol", h.getCurrencySymbol());
            Add(p, "CurrencyCode", h.getCurrencyCode());
            Code(p, "CurrencySymbolPosition", h.getSymbolPosition());
            ProjectCalendar cal = file.getCalendar();
            if (cal != null) Add(p, "CalendarUID", cal.getUniqueID());
            Add(p, "MinutesPerDay", h.getMinutesPerDay());
            Add(p, "MinutesPerWeek", h.getMinutesPerWeek());
            Number(p, "DaysPerMonth", h.getDaysPerMonth());
            Add(p, "DurationFormat", C.PrintDurationFormat(h.getDefaultDurationUnits()));
            if (h.getDefaultWorkUnits() != null && h.getDefaultWorkUnits().getValue() < 5)
                Add(p, "WorkFormat", (h.getDefaultWorkUnits().getValue() + 1).ToString(CultureInfo.InvariantCulture));
            Add(p, "StatusDate", h.getStatusDate());
            Add(p, "CurrentDate", h.getCurrentDate());
        }

        // Microsoft Project's IDs of the task custom fields, as offsets from 188743680.
        private static readonly Dictionary<string, int[]> TaskFieldOffsets = new Dictionary<string, int[]>
        {
            { "TEXT", new[] { 51, 54, 57, 60, 63, 66, 67, 68, 69, 70 } },
            { "START", new[] { 52, 55, 58, 61, 64, 282, 283, 284, 285, 286 } },
            { "FINISH", new[] { 53, 56, 59, 62, 65, 287, 288, 289, 290, 291 } },
            { "NUMBER", new[] { 87, 88, 89, 90, 91 } },
            { "FLAG", new[] { 72, 73, 74, 75, 76, 77, 78, 79, 80, 81 } },
            { "COST", new[] { 106, 107, 108, 258, 259, 260, 261, 262, 263, 264 } },
            { "DATE", new[] { 265, 266, 267, 268, 269, 270, 271, 272, 273, 274 } },
            { "DURATION", new[] { 103, 104, 105, 275, 276, 277, 278, 279, 280, 281 } },
        };

        /// <summary>The field's ID as the file gave it, else Microsoft Project's for task fields, else null.</summary>
        private string FieldId(FieldType field)
        {
            string id;
            if (file.CustomFieldIds.TryGetValue(field, out id)) return id;
            if (!(field is TaskField)) return null;
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(field.getName(), @"^([A-Z]+)(\d+)$");
            int[] offsets;
            if (!m.Success || !TaskFieldOffsets.TryGetValue(m.Groups[1].Value, out offsets)) return null;
            int n = int.Parse(m.Groups[2].Value);
            int offset = n <= offsets.Length ? offsets[n - 1]
                : m.Groups[1].Value == "TEXT" ? 317 + n - 11 : m.Groups[1].Value == "NUMBER" ? 302 + n - 6 : m.Groups[1].Value == "FLAG" ? 292 + n - 11 : -1;
            return offset < 0 ? null : (188743680 + offset).ToString(CultureInfo.InvariantCulture);
        }

        private static bool IsCustom(FieldType f) { return System.Text.RegularExpressions.Regex.IsMatch(f.getName(), @"^(TEXT|START|FINISH|NUMBER|FLAG|COST|DATE|DURATION)\d+$"); }

        /// <summary>Defines every custom field that holds a value or has an alias.</summary>
        private void WriteCustomFieldDefinitions(XElement p)
        {
            List<FieldType> used = new List<FieldType>();
            foreach (Task t in file.getAllTasks()) foreach (FieldType f in t.SetFields) if (IsCustom(f) && !used.Contains(f)) used.Add(f);
            foreach (Resource r in file.getAllResources()) foreach (FieldType f in r.SetFields) if (IsCustom(f) && !used.Contains(f)) used.Add(f);
            foreach (FieldType f in file.CustomFieldIds.Keys) if (!used.Contains(f)) used.Add(f);
            XElement list = null;
            foreach (FieldType f in used)
            {
                string id = FieldId(f);
                if (id == null) continue;
                fieldIds[f] = id;
                if (list == null) list = Add(p, "ExtendedAttributes");
                XElement a = Add(list, "ExtendedAttribute");
                Add(a, "FieldID", id);
                string name = f.getName();
                Add(a, "FieldName", name.Substring(0, 1) + name.Substring(1).ToLowerInvariant());
                Add(a, "Alias", (string)(f is TaskField ? file.getTaskFieldAliasMap() : file.getResourceFieldAliasMap()).get(f));
            }
        }

        private void WriteCustomValues(XElement parent, FieldContainer source)
        {
            foreach (FieldType f in source.SetFields)
            {
                string id;
                if (!fieldIds.TryGetValue(f, out id)) continue;
                object v = source.getCurrentValue(f);
                XElement a = Add(parent, "ExtendedAttribute");
                Add(a, "FieldID", id);
                switch (f.Type)
                {
                    case DataType.BOOLEAN: Add(a, "Value", C.PrintBoolean(((Boolean)v).booleanValue())); break;
                    case DataType.NUMERIC: Add(a, "Value", C.PrintNumber(((Number)v).doubleValue())); break;
                    case DataType.CURRENCY: Add(a, "Value", C.PrintCurrency((Number)v)); break;
                    case DataType.DATE: Add(a, "Value", (Date)v); break;
                    case DataType.DURATION:
                        Add(a, "Value", C.PrintDuration(file, (Duration)v));
                        Add(a, "DurationFormat", C.PrintDurationFormat(((Duration)v).getUnits()));
                        break;
                    default: Add(a, "Value", v.ToString()); break;
                }
            }
        }

        private static void WriteRanges(XElement parent, ProjectCalendarDateRanges ranges)
        {
            if (ranges == null || ranges.getRangeCount() == 0) return;
            XElement times = Add(parent, "WorkingTimes");
            for (int i = 0; i < ranges.getRangeCount(); i++)
            {
                XElement t = Add(times, "WorkingTime");
                Add(t, "FromTime", C.PrintTime(ranges.getRange(i).getStart()));
                Add(t, "ToTime", C.PrintTime(ranges.getRange(i).getEnd()));
            }
        }

        private void WriteCalendar(XElement list, ProjectCalendar c, bool isBase)
        {
            XElement x = Add(list, "Calendar");
            Add(x, "UID", c.getUniqueID());
            Add(x, "Name", c.getName());
            Add(x, "IsBaseCalendar", isBase);
            Add(x, "BaseCalendarUID", c.getBaseCalendar() == null ? "-1" : c.getBaseCalendar().getUniqueID().toString());
            XElement days = Add(x, "WeekDays");
            foreach (Day d in Day.Values)
            {
                DayType type = c.getWorkingDay(d);
                if (type == DayType.DEFAULT) continue;
                XElement wd = Add(days, "WeekDay");
                Add(wd, "DayType", d.getValue().ToString(CultureInfo.InvariantCulture));
                Add(wd, "DayWorking", type == DayType.WORKING);
                if (type == DayType.WORKING) WriteRanges(wd, c.getCalendarHours(d));
            }
            foreach (ProjectCalendarException e in c.getCalendarExceptions())
            {
                XElement wd = Add(days, "WeekDay");
                Add(wd, "DayType", "0");
                Add(wd, "DayWorking", e.getWorking());
                XElement period = Add(wd, "TimePeriod");
                Add(period, "FromDate", e.getFromDate());
                Add(period, "ToDate", e.getToDate());
                WriteRanges(wd, e);
            }
        }

        private void WriteTask(XElement list, Task t)
        {
            XElement x = Add(list, "Task");
            Add(x, "UID", t.getUniqueID());
            Add(x, "ID", t.getID());
            Add(x, "Name", t.getName());
            Code(x, "Type", t.getType());
            Add(x, "IsNull", t.getNull());
            Add(x, "CreateDate", t.getCreateDate());
            Add(x, "Contact", t.getContact());
            Add(x, "WBS", t.getWBS());
            Add(x, "OutlineNumber", t.getOutlineNumber());
            Add(x, "OutlineLevel", t.getOutlineLevel());
            if (t.getPriority() != null) Add(x, "Priority", t.getPriority().getValue().ToString(CultureInfo.InvariantCulture));
            Add(x, "Start", t.getStart());
            Add(x, "Finish", t.getFinish());
            Dur(x, "Duration", t.getDuration());
            if (t.getDuration() != null) Add(x, "DurationFormat", C.PrintDurationFormat(t.getDuration().getUnits()));
            Dur(x, "Work", t.getWork());
            Add(x, "Stop", t.getStop());
            Add(x, "Resume", t.getResume());
            Add(x, "EffortDriven", t.getEffortDriven());
            Add(x, "Recurring", t.getRecurring());
            Add(x, "Estimated", t.getEstimated());
            Add(x, "Milestone", t.getMilestone());
            Add(x, "Summary", t.getSummary());
            Add(x, "Critical", t.getCritical());
            SubProject sp = t.getSubProject();
            if (sp != null && !t.getExternalTask()) { Add(x, "IsSubproject", true); Add(x, "SubprojectName", sp.getFullPath()); }
            Add(x, "ExternalTask", t.getExternalTask());
            if (sp != null && t.getExternalTask()) Add(x, "ExternalTaskProject", sp.getFullPath());
            Add(x, "EarlyStart", t.getEarlyStart());
            Add(x, "EarlyFinish", t.getEarlyFinish());
            Add(x, "LateStart", t.getLateStart());
            Add(x, "LateFinish", t.getLateFinish());
            Tenths(x, "FreeSlack", t.getFreeSlack(), null);
            Tenths(x, "TotalSlack", t.getTotalSlack(), null);
            Number(x, "FixedCost", t.getFixedCost());
            Code(x, "FixedCostAccrual", t.getFixedCostAccrual());
            if (t.getPercentageComplete() != null) Add(x, "PercentComplete", Math.Round(t.getPercentageComplete().doubleValue()).ToString(CultureInfo.InvariantCulture));
            if (t.getPercentageWorkComplete() != null) Add(x, "PercentWorkComplete", Math.Round(t.getPercentageWorkComplete().doubleValue()).ToString(CultureInfo.InvariantCulture));
            Money(x, "Cost", t.getCost());
            Money(x, "OvertimeCost", t.getOvertimeCost());
            Dur(x, "OvertimeWork", t.getOvertimeWork());
            Add(x, "ActualStart", t.getActualStart());
            Add(x, "ActualFinish", t.getActualFinish());
            Dur(x, "ActualDuration", t.getActualDuration());
            Money(x, "ActualCost", t.getActualCost());
            Money(x, "ActualOvertimeCost", t.getActualOvertimeCost());
            Dur(x, "ActualWork", t.getActualWork());
            Dur(x, "ActualOvertimeWork", t.getActualOvertimeWork());
            Dur(x, "RegularWork", t.getRegularWork());
            Dur(x, "RemainingDuration", t.getRemainingDuration());
            Money(x, "RemainingCost", t.getRemainingCost());
            Dur(x, "RemainingWork", t.getRemainingWork());
            Money(x, "RemainingOvertimeCost", t.getRemainingOvertimeCost());
            Dur(x, "RemainingOvertimeWork", t.getRemainingOvertimeWork());
            Code(x, "ConstraintType", t.getConstraintType());
            Add(x, "CalendarUID", t.getCalendar() == null ? "-1" : t.getCalendar().getUniqueID().toString());
            Add(x, "ConstraintDate", t.getConstraintDate());
            Add(x, "Deadline", t.getDeadline());
            Add(x, "LevelAssignments", t.getLevelAssignments());
            Add(x, "LevelingCanSplit", t.getLevelingCanSplit());
            Tenths(x, "LevelingDelay", t.getLevelingDelay(), "LevelingDelayFormat");
            Add(x, "PreLeveledStart", t.getPreleveledStart());
            Add(x, "PreLeveledFinish", t.getPreleveledFinish());
            Add(x, "Hyperlink", t.getHyperlink());
            Add(x, "HyperlinkAddress", t.getHyperlinkAddress());
            Add(x, "HyperlinkSubAddress", t.getHyperlinkSubAddress());
            Add(x, "IgnoreResourceCalendar", t.getIgnoreResourceCalendar());
            if (t.getNotes().Length > 0) Add(x, "Notes", t.getNotes());
            Add(x, "HideBar", t.getHideBar());
            Add(x, "Rollup", t.getRollup());
            Number(x, "PhysicalPercentComplete", t.getPhysicalPercentComplete());
            foreach (Relation r in t.getPredecessors())
            {
                if (r.getTargetTask() == null || r.getTargetTask().getUniqueID() == null) continue;
                XElement link = Add(x, "PredecessorLink");
                Add(link, "PredecessorUID", r.getTargetTask().getUniqueID());
                Code(link, "Type", r.getType());
                Tenths(link, "LinkLag", r.getLag(), "LagFormat");
            }
            WriteCustomValues(x, t);
            for (int n = 0; n <= 10; n++)
            {
                if (t.getBaselineStart(n) == null && t.getBaselineFinish(n) == null && t.getBaselineDuration(n) == null
                    && t.getBaselineWork(n) == null && t.getBaselineCost(n) == null) continue;
                XElement b = Add(x, "Baseline");
                Add(b, "Number", n.ToString(CultureInfo.InvariantCulture));
                Add(b, "Start", t.getBaselineStart(n));
                Add(b, "Finish", t.getBaselineFinish(n));
                Dur(b, "Duration", t.getBaselineDuration(n));
                if (t.getBaselineDuration(n) != null) Add(b, "DurationFormat", C.PrintDurationFormat(t.getBaselineDuration(n).getUnits()));
                Dur(b, "Work", t.getBaselineWork(n));
                Money(b, "Cost", t.getBaselineCost(n));
            }
            if (t.getTaskMode() == TaskMode.MANUALLY_SCHEDULED || !t.getActive())
            {
                Add(x, "Active", t.getActive());
                Add(x, "Manual", t.getTaskMode() == TaskMode.MANUALLY_SCHEDULED);
            }
        }

        private void WriteResource(XElement list, Resource r)
        {
            XElement x = Add(list, "Resource");
            Add(x, "UID", r.getUniqueID());
            Add(x, "ID", r.getID());
            Add(x, "Name", r.getName());
            Code(x, "Type", r.getType());
            Add(x, "Initials", r.getInitials());
            Add(x, "NTAccount", r.getNtAccount());
            Add(x, "MaterialLabel", r.getMaterialLabel());
            Add(x, "Code", r.getCode());
            Add(x, "Group", r.getGroup());
            Code(x, "WorkGroup", r.getWorkGroup());
            Add(x, "EmailAddress", r.getEmailAddress());
            Add(x, "Hyperlink", r.getHyperlink());
            Add(x, "HyperlinkAddress", r.getHyperlinkAddress());
            Add(x, "HyperlinkSubAddress", r.getHyperlinkSubAddress());
            if (r.getMaxUnits() != null) Add(x, "MaxUnits", C.PrintNumber(r.getMaxUnits().doubleValue() / 100));
            if (r.getPeakUnits() != null) Add(x, "PeakUnits", C.PrintNumber(r.getPeakUnits().doubleValue() / 100));
            Add(x, "OverAllocated", r.getOverAllocated());
            Add(x, "AvailableFrom", r.getAvailableFrom());
            Add(x, "AvailableTo", r.getAvailableTo());
            Code(x, "AccrueAt", r.getAccrueAt());
            Dur(x, "Work", r.getWork());
            Dur(x, "RegularWork", r.getRegularWork());
            Dur(x, "OvertimeWork", r.getOvertimeWork());
            Dur(x, "ActualWork", r.getActualWork());
            Dur(x, "RemainingWork", r.getRemainingWork());
            Dur(x, "ActualOvertimeWork", r.getActualOvertimeWork());
            Dur(x, "RemainingOvertimeWork", r.getRemainingOvertimeWork());
            Number(x, "PercentWorkComplete", r.getPercentWorkComplete());
            Add(x, "StandardRate", C.PrintRate(file, r.getStandardRate()));
            if (r.getStandardRate() != null) Add(x, "StandardRateFormat", C.PrintRateFormat(r.getStandardRate()));
            Money(x, "Cost", r.getCost());
            Add(x, "OvertimeRate", C.PrintRate(file, r.getOvertimeRate()));
            if (r.getOvertimeRate() != null) Add(x, "OvertimeRateFormat", C.PrintRateFormat(r.getOvertimeRate()));
            Money(x, "OvertimeCost", r.getOvertimeCost());
            Money(x, "CostPerUse", r.getCostPerUse());
            Money(x, "ActualCost", r.getActualCost());
            Money(x, "ActualOvertimeCost", r.getActualOvertimeCost());
            Money(x, "RemainingCost", r.getRemainingCost());
            Money(x, "RemainingOvertimeCost", r.getRemainingOvertimeCost());
            if (r.getResourceCalendar() != null) Add(x, "CalendarUID", r.getResourceCalendar().getUniqueID());
            if (r.getNotes().Length > 0) Add(x, "Notes", r.getNotes());
            Add(x, "CreationDate", r.getCreationDate());
            WriteCustomValues(x, r);
            for (int n = 0; n <= 10; n++)
            {
                if (r.getBaselineWork(n) == null && r.getBaselineCost(n) == null) continue;
                XElement b = Add(x, "Baseline");
                Add(b, "Number", n.ToString(CultureInfo.InvariantCulture));
                Dur(b, "Work", r.getBaselineWork(n));
                Money(b, "Cost", r.getBaselineCost(n));
            }
        }

        private void WriteAssignment(XElement list, ResourceAssignment a, int uid)
        {
            if (a.getTask().getUniqueID() == null || a.getResourceUniqueID() == null) return;
            XElement x = Add(list, "Assignment");
            Add(x, "UID", uid.ToString(CultureInfo.InvariantCulture));
            Add(x, "TaskUID", a.getTask().getUniqueID());
            Add(x, "ResourceUID", a.getResourceUniqueID());
            Money(x, "ActualCost", a.getActualCost());
            Add(x, "ActualFinish", a.getActualFinish());
            Dur(x, "ActualOvertimeWork", a.getActualOvertimeWork());
            Add(x, "ActualStart", a.getActualStart());
            Dur(x, "ActualWork", a.getActualWork());
            Money(x, "Cost", a.getCost());
            Tenths(x, "Delay", a.getDelay(), null);
            Add(x, "Finish", a.getFinish());
            Dur(x, "OvertimeWork", a.getOvertimeWork());
            Money(x, "RemainingCost", a.getRemainingCost());
            Dur(x, "RemainingWork", a.getRemainingWork());
            Add(x, "Start", a.getStart());
            if (a.getUnits() != null) Add(x, "Units", C.PrintNumber(a.getUnits().doubleValue() / 100));
            Dur(x, "Work", a.getWork());
            Code(x, "WorkContour", a.getWorkContour());
            foreach (KeyValuePair<int, java.util.List> kind in new[] { new KeyValuePair<int, java.util.List>(2, a.getTimephasedComplete()), new KeyValuePair<int, java.util.List>(1, a.getTimephasedPlanned()) })
                foreach (TimephasedResourceAssignment t in kind.Value)
                {
                    XElement d = Add(x, "TimephasedData");
                    Add(d, "Type", kind.Key.ToString(CultureInfo.InvariantCulture));
                    Add(d, "UID", uid.ToString(CultureInfo.InvariantCulture));
                    Add(d, "Start", t.getStart());
                    Add(d, "Finish", t.getFinish());
                    Add(d, "Unit", "2");
                    Dur(d, "Value", t.getTotalWork());
                }
        }
    }
}
