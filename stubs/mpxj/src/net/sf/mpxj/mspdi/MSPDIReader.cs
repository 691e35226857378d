// Stand-in for net.sf.mpxj.mspdi.MSPDIReader of the MPXJ plan-file library, written from the
// program's calls: reads a Microsoft Project XML (MSPDI) file - project summary, custom field
// definitions, calendars, resources, tasks with links and baselines, and assignments with
// their timephased work.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Boolean = java.lang.Boolean;
using Double = java.lang.Double;
using Integer = java.lang.Integer;
using Date = java.util.Date;
using C = net.sf.mpxj.mspdi.DatatypeConverter;

namespace net.sf.mpxj.mspdi
{
    public sealed class MSPDIReader : reader.AbstractProjectReader
    {
        /// <summary>Custom field IDs divided by this give 45 for task fields, 49 for resource fields.</summary>
        internal const int FieldIdBlock = 4194304;
        private const int SubProjectUniqueIDOffset = 4194304;
        private int subProjects;

        private XNamespace ns;
        private ProjectFile file;
        private readonly Dictionary<string, FieldType> customFields = new Dictionary<string, FieldType>();
        private readonly Dictionary<int, ProjectCalendar> calendars = new Dictionary<int, ProjectCalendar>();
        private readonly Dictionary<int, Task> tasks = new Dictionary<int, Task>();
        private readonly Dictionary<int, Resource> resources = new Dictionary<int, Resource>();

        protected override ProjectFile Read(Stream stream)
        {
            XDocument doc;
            try { doc = XDocument.Load(stream); }
            catch (XmlException e) { throw new MPXJException("Failed to parse file: " + e.Message, e); }
            XElement project = doc.Root;
            if (project == null || project.Name.LocalName != "Project")
                throw new MPXJException("Failed to parse file: not a Microsoft Project XML document");
            ns = project.Name.Namespace;
            file = new ProjectFile();
            subProjects = 0;
            customFields.Clear(); calendars.Clear(); tasks.Clear(); resources.Clear();
            try
            {
                ReadHeader(project);
                ReadCustomFields(project);
                ReadCalendars(project);
                ReadResources(project);
                ReadTasks(project);
                ReadAssignments(project);
            }
            catch (FormatException e) { throw new MPXJException("Failed to parse file: " + e.Message, e); }
            return file;
        }

        private IEnumerable<XElement> All(XElement parent, string list, string item)
        {
            XElement l = parent.Element(ns + list);
            return l == null ? new XElement[0] : l.Elements(ns + item);
        }

        private string V(XElement e, string name) { XElement c = e.Element(ns + name); return c == null ? null : c.Value; }
        private Integer I(XElement e, string name) { return C.ParseInteger(V(e, name)); }
        private bool B(XElement e, string name) { return C.ParseBoolean(V(e, name)); }
        private Date D(XElement e, string name) { return C.ParseDate(V(e, name)); }
        private Double N(XElement e, string name) { return (Double)C.ParseNumber(V(e, name)); }
        private Double Money(XElement e, string name) { return (Double)C.ParseCurrency(V(e, name)); }
        private Duration Work(XElement e, string name) { return C.ParseDuration(file, V(e, name), null, TimeUnit.HOURS); }
        private Duration Dur(XElement e, string name, string format) { return C.ParseDuration(file, V(e, name), V(e, format), file.getProjectHeader().getDefaultDurationUnits()); }

        /// <summary>Tenths of a minute, given in the unit of the format code (days without one).</summary>
        private Duration Tenths(XElement e, string name, string format)
        {
            string v = V(e, name);
            if (string.IsNullOrEmpty(v)) return null;
            TimeUnit units = C.ParseDurationFormat(format == null ? null : V(e, format)) ?? TimeUnit.DAYS;
            double tenths = double.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
            if (units == TimeUnit.PERCENT || units == TimeUnit.ELAPSED_PERCENT) return Duration.getInstance(tenths / 10, units);
            return Duration.convertUnits(tenths / 10, TimeUnit.MINUTES, units, file.getProjectHeader());
        }

        private void ReadHeader(XElement p)
        {
            ProjectHeader h = file.getProjectHeader();
            h.setProjectTitle(V(p, "Title") ?? V(p, "Name"));
            h.setSubject(V(p, "Subject"));
            h.setCategory(V(p, "Category"));
            h.setCompany(V(p, "Company"));
            h.setManager(V(p, "Manager"));
            h.setAuthor(V(p, "Author"));
            h.setKeywords(V(p, "Keywords"));
            h.setComments(V(p, "Comments"));
            h.setHyperlinkBase(V(p, "HyperlinkBase"));
            h.setCreationDate(D(p, "CreationDate"));
            h.setStartDate(D(p, "StartDate"));
            h.setFinishDate(D(p, "FinishDate"));
            h.setCurrentDate(D(p, "CurrentDate"));
            h.setStatusDate(D(p, "StatusDate"));
            h.setCurrencyDigits(I(p, "CurrencyDigits"));
            if (V(p, "CurrencySymbol") != null) h.setCurrencySymbol(V(p, "CurrencySymbol"));
            h.setCurrencyCode(V(p, "CurrencyCode"));
            if (I(p, "CurrencySymbolPosition") != null) h.setSymbolPosition(CurrencySymbolPosition.getInstance(I(p, "CurrencySymbolPosition").intValue()));
            h.setMinutesPerDay(I(p, "MinutesPerDay"));
            h.setMinutesPerWeek(I(p, "MinutesPerWeek"));
            h.setDaysPerMonth(I(p, "DaysPerMonth"));
            h.setDefaultDurationUnits(C.ParseDurationFormat(V(p, "DurationFormat")) ?? TimeUnit.DAYS);
            Integer workFormat = I(p, "WorkFormat");
            if (workFormat != null) h.setDefaultWorkUnits(TimeUnit.getInstance(workFormat.intValue() - 1) ?? TimeUnit.HOURS);
        }

        /// <summary>Custom field definitions: which field each FieldID stands for, and its alias.</summary>
        private void ReadCustomFields(XElement p)
        {
            foreach (XElement a in All(p, "ExtendedAttributes", "ExtendedAttribute"))
            {
                string id = V(a, "FieldID");
                int block = id == null ? 0 : (int)(long.Parse(id) / FieldIdBlock);
                FieldType field = block == 45 ? (FieldType)TaskField.Named(V(a, "FieldName")) : block == 49 ? ResourceField.Named(V(a, "FieldName")) : null;
                if (field == null) continue;
                customFields[id] = field;
                file.CustomFieldIds[field] = id;
                if (!string.IsNullOrEmpty(V(a, "Alias")))
                    (block == 45 ? file.getTaskFieldAliasMap() : file.getResourceFieldAliasMap()).put(field, V(a, "Alias"));
                if (block != 45) continue;
                foreach (XElement v in All(a, "ValueList", "Value"))
                {
                    if (!file.TaskValueLists.ContainsKey(field))
                    {
                        file.TaskValueLists[field] = new java.util.ArrayList();
                        file.TaskDescriptionLists[field] = new java.util.ArrayList();
                    }
                    file.TaskValueLists[field].add(V(v, "Value"));
                    file.TaskDescriptionLists[field].add(V(v, "Description"));
                }
            }
        }

        private void ReadCustomValues(XElement e, FieldContainer target)
        {
            foreach (XElement a in e.Elements(ns + "ExtendedAttribute"))
            {
                FieldType field;
                string value = V(a, "Value");
                if (value == null || !customFields.TryGetValue(V(a, "FieldID") ?? "", out field)) continue;
                switch (field.Type)
                {
                    case DataType.BOOLEAN: target.set(field, Boolean.valueOf(C.ParseBoolean(value))); break;
                    case DataType.NUMERIC: target.set(field, C.ParseNumber(value)); break;
                    case DataType.CURRENCY: target.set(field, C.ParseCurrency(value)); break;
                    case DataType.DATE: target.set(field, C.ParseDate(value)); break;
                    case DataType.DURATION: target.set(field, C.ParseDuration(file, value, V(a, "DurationFormat"), TimeUnit.DAYS)); break;
                    default: target.set(field, value); break;
                }
            }
        }

        private void ReadCalendars(XElement p)
        {
            List<KeyValuePair<ProjectCalendar, Integer>> bases = new List<KeyValuePair<ProjectCalendar, Integer>>();
            foreach (XElement c in All(p, "Calendars", "Calendar"))
            {
                ProjectCalendar cal = B(c, "IsBaseCalendar") ? file.addBaseCalendar() : file.addResourceCalendar();
                cal.setUniqueID(I(c, "UID"));
                cal.setName(V(c, "Name"));
                calendars[cal.getUniqueID().intValue()] = cal;
                bases.Add(new KeyValuePair<ProjectCalendar, Integer>(cal, I(c, "BaseCalendarUID")));
                bool dayExceptions = false;
                // A base calendar written without week days has Microsoft Project's default week.
                if (B(c, "IsBaseCalendar") && c.Element(ns + "WeekDays") == null)
                    cal.addDefaultCalendarHours();
                foreach (XElement wd in All(c, "WeekDays", "WeekDay"))
                {
                    int type = I(wd, "DayType").intValue();
                    bool working = B(wd, "DayWorking");
                    ProjectCalendarDateRanges ranges;
                    if (type == 0)
                    {
                        XElement period = wd.Element(ns + "TimePeriod");
                        if (period == null) continue;
                        ranges = cal.addCalendarException(D(period, "FromDate"), D(period, "ToDate"));
                        dayExceptions = true;
                    }
                    else
                    {
                        cal.setWorkingDay(Day.getInstance(type), working);
                        ranges = cal.addCalendarHours(Day.getInstance(type));
                    }
                    ReadWorkingTimes(wd, ranges, working);
                }
                if (!dayExceptions)
                    foreach (XElement ex in All(c, "Exceptions", "Exception"))
                    {
                        XElement period = ex.Element(ns + "TimePeriod");
                        if (period == null) continue;
                        ReadWorkingTimes(ex, cal.addCalendarException(D(period, "FromDate"), D(period, "ToDate")), B(ex, "DayWorking"));
                    }
            }
            foreach (KeyValuePair<ProjectCalendar, Integer> b in bases)
            {
                ProjectCalendar baseCalendar;
                if (b.Value != null && calendars.TryGetValue(b.Value.intValue(), out baseCalendar) && baseCalendar != b.Key)
                    b.Key.setBaseCalendar(baseCalendar);
            }
            if (file.getBaseCalendars().size() == 0)
            {
                ProjectCalendar standard = file.addBaseCalendar();
                standard.setName("Standard");
                standard.setUniqueID(Integer.valueOf(1));
                standard.addDefaultCalendarHours();
                calendars[1] = standard;
            }
            ProjectCalendar projectCalendar;
            Integer uid = I(p, "CalendarUID");
            if (uid != null && calendars.TryGetValue(uid.intValue(), out projectCalendar))
                file.getProjectHeader().setCalendarName(projectCalendar.getName());
        }

        /// <summary>Working times of a day; a working day without any gets the default hours.</summary>
        private void ReadWorkingTimes(XElement e, ProjectCalendarDateRanges ranges, bool working)
        {
            if (!working) return;
            foreach (XElement t in All(e, "WorkingTimes", "WorkingTime"))
                if (V(t, "FromTime") != null)
                    ranges.addRange(new DateRange(C.ParseTime(V(t, "FromTime")), C.ParseTime(V(t, "ToTime"))));
            if (ranges.getRangeCount() == 0) ranges.AddDefaultRanges();
        }

        private ProjectCalendar Calendar(XElement e)
        {
            ProjectCalendar c;
            Integer uid = I(e, "CalendarUID");
            return uid != null && calendars.TryGetValue(uid.intValue(), out c) ? c : null;
        }

        private void ReadResources(XElement p)
        {
            foreach (XElement x in All(p, "Resources", "Resource"))
            {
                if (B(x, "IsNull")) continue;
                Resource r = file.addResource();
                r.setUniqueID(I(x, "UID"));
                r.setID(I(x, "ID"));
                resources[r.getUniqueID().intValue()] = r;
                r.setName(V(x, "Name"));
                if (I(x, "Type") != null) r.setType(ResourceType.getInstance(I(x, "Type").intValue()));
                r.setInitials(V(x, "Initials"));
                r.setNtAccount(V(x, "NTAccount"));
                r.setMaterialLabel(V(x, "MaterialLabel"));
                r.setCode(V(x, "Code"));
                r.setGroup(V(x, "Group"));
                r.setWorkGroup(C.parseWorkGroup(V(x, "WorkGroup")));
                r.setEmailAddress(V(x, "EmailAddress"));
                r.setHyperlink(V(x, "Hyperlink"));
                r.setHyperlinkAddress(V(x, "HyperlinkAddress"));
                r.setHyperlinkSubAddress(V(x, "HyperlinkSubAddress"));
                if (N(x, "MaxUnits") != null) r.setMaxUnits(Double.valueOf(N(x, "MaxUnits").doubleValue() * 100));
                if (N(x, "PeakUnits") != null) r.setPeakUnits(Double.valueOf(N(x, "PeakUnits").doubleValue() * 100));
                r.setOverAllocated(B(x, "OverAllocated"));
                r.setAvailableFrom(D(x, "AvailableFrom"));
                r.setAvailableTo(D(x, "AvailableTo"));
                r.setAccrueAt(C.parseAccrueType(V(x, "AccrueAt")));
                r.setWork(Work(x, "Work"));
                r.setRegularWork(Work(x, "RegularWork"));
                r.setOvertimeWork(Work(x, "OvertimeWork"));
                r.setActualWork(Work(x, "ActualWork"));
                r.setRemainingWork(Work(x, "RemainingWork"));
                r.setActualOvertimeWork(Work(x, "ActualOvertimeWork"));
                r.setRemainingOvertimeWork(Work(x, "RemainingOvertimeWork"));
                r.setPercentWorkComplete(N(x, "PercentWorkComplete"));
                // Only the standard and overtime rates are read in this stub; MPXJ's reader also
                // reads a resource's Rates and AvailabilityPeriods elements into its cost rate and
                // availability tables.
                r.setStandardRate(C.ParseRate(file, V(x, "StandardRate"), V(x, "StandardRateFormat")));
                r.setOvertimeRate(C.ParseRate(file, V(x, "OvertimeRate"), V(x, "OvertimeRateFormat")));
                r.setCost(Money(x, "Cost"));
                r.setOvertimeCost(Money(x, "OvertimeCost"));
                r.setCostPerUse(Money(x, "CostPerUse"));
                r.setActualCost(Money(x, "ActualCost"));
                r.setActualOvertimeCost(Money(x, "ActualOvertimeCost"));
                r.setRemainingCost(Money(x, "RemainingCost"));
                r.setRemainingOvertimeCost(Money(x, "RemainingOvertimeCost"));
                r.setNotes(V(x, "Notes"));
                r.setCreationDate(D(x, "CreationDate"));
                ProjectCalendar cal = Calendar(x);
                if (cal != null) r.setResourceCalendar(cal);
                ReadCustomValues(x, r);
                foreach (XElement b in x.Elements(ns + "Baseline"))
                {
                    int n = I(b, "Number") == null ? 0 : I(b, "Number").intValue();
                    r.setBaselineWork(n, Work(b, "Work"));
                    r.setBaselineCost(n, Money(b, "Cost"));
                }
            }
        }

        private void ReadTasks(XElement p)
        {
            List<XElement> elements = new List<XElement>(All(p, "Tasks", "Task"));
            foreach (XElement x in elements)
            {
                Task t = file.AddTask(null);
                t.setUniqueID(I(x, "UID"));
                tasks[t.getUniqueID().intValue()] = t;
                t.setID(I(x, "ID"));
                t.setName(V(x, "Name"));
                if (I(x, "Type") != null) t.setType(TaskType.getInstance(I(x, "Type").intValue()));
                t.setNull(B(x, "IsNull"));
                t.setCreateDate(D(x, "CreateDate"));
                t.setContact(V(x, "Contact"));
                t.setWBS(V(x, "WBS"));
                t.setOutlineNumber(V(x, "OutlineNumber"));
                t.setOutlineLevel(I(x, "OutlineLevel"));
                if (I(x, "Priority") != null) t.setPriority(Priority.getInstance(I(x, "Priority").intValue()));
                t.setStart(D(x, "Start"));
                t.setFinish(D(x, "Finish"));
                t.setDuration(Dur(x, "Duration", "DurationFormat"));
                t.setWork(Work(x, "Work"));
                t.setStop(D(x, "Stop"));
                t.setResume(D(x, "Resume"));
                t.setEffortDriven(B(x, "EffortDriven"));
                t.setRecurring(B(x, "Recurring"));
                t.set(TaskField.OVERALLOCATED, Boolean.valueOf(B(x, "OverAllocated")));
                t.setEstimated(B(x, "Estimated"));
                t.setMilestone(B(x, "Milestone"));
                t.setSummary(B(x, "Summary"));
                t.setCritical(B(x, "Critical"));
                t.setExternalTask(B(x, "ExternalTask"));
                if (B(x, "IsSubproject") && V(x, "SubprojectName") != null)
                {
                    // Each inserted project's tasks get their own range of unique IDs.
                    Integer offset = Integer.valueOf(SubProjectUniqueIDOffset * ++subProjects);
                    t.setSubProject(new SubProject(V(x, "SubprojectName"), t.getUniqueID(), offset));
                    t.set(TaskField.SUBPROJECT_TASKS_UNIQUEID_OFFSET, offset);
                }
                else if (t.getExternalTask() && V(x, "ExternalTaskProject") != null) t.setSubProject(new SubProject(V(x, "ExternalTaskProject"), t.getUniqueID(), null));
                t.setEarlyStart(D(x, "EarlyStart"));
                t.setEarlyFinish(D(x, "EarlyFinish"));
                t.setLateStart(D(x, "LateStart"));
                t.setLateFinish(D(x, "LateFinish"));
                t.setFreeSlack(Tenths(x, "FreeSlack", null));
                t.setTotalSlack(Tenths(x, "TotalSlack", null));
                t.setStartSlack(Tenths(x, "StartSlack", null));
                t.setFinishSlack(Tenths(x, "FinishSlack", null));
                t.setFixedCost(N(x, "FixedCost"));
                t.setFixedCostAccrual(C.parseAccrueType(V(x, "FixedCostAccrual")));
                t.setPercentageComplete(N(x, "PercentComplete"));
                t.setPercentageWorkComplete(N(x, "PercentWorkComplete"));
                t.setCost(Money(x, "Cost"));
                t.setOvertimeCost(Money(x, "OvertimeCost"));
                t.setOvertimeWork(Work(x, "OvertimeWork"));
                t.setActualStart(D(x, "ActualStart"));
                t.setActualFinish(D(x, "ActualFinish"));
                t.setActualDuration(Dur(x, "ActualDuration", "DurationFormat"));
                t.setActualCost(Money(x, "ActualCost"));
                t.setActualOvertimeCost(Money(x, "ActualOvertimeCost"));
                t.setActualWork(Work(x, "ActualWork"));
                t.setActualOvertimeWork(Work(x, "ActualOvertimeWork"));
                t.setRegularWork(Work(x, "RegularWork"));
                t.setRemainingDuration(Dur(x, "RemainingDuration", "DurationFormat"));
                t.setRemainingCost(Money(x, "RemainingCost"));
                t.setRemainingWork(Work(x, "RemainingWork"));
                t.setRemainingOvertimeCost(Money(x, "RemainingOvertimeCost"));
                t.setRemainingOvertimeWork(Work(x, "RemainingOvertimeWork"));
                if (I(x, "ConstraintType") != null) t.setConstraintType(ConstraintType.getInstance(I(x, "ConstraintType").intValue()));
                t.setCalendar(Calendar(x));
                t.setConstraintDate(D(x, "ConstraintDate"));
                t.setDeadline(D(x, "Deadline"));
                t.setLevelAssignments(B(x, "LevelAssignments"));
                t.setLevelingCanSplit(B(x, "LevelingCanSplit"));
                t.setLevelingDelay(Tenths(x, "LevelingDelay", "LevelingDelayFormat"));
                t.setPreleveledStart(D(x, "PreLeveledStart"));
                t.setPreleveledFinish(D(x, "PreLeveledFinish"));
                t.setHyperlink(V(x, "Hyperlink"));
                t.setHyperlinkAddress(V(x, "HyperlinkAddress"));
                t.setHyperlinkSubAddress(V(x, "HyperlinkSubAddress"));
                t.setIgnoreResourceCalendar(B(x, "IgnoreResourceCalendar"));
                t.setNotes(V(x, "Notes"));
                t.setHideBar(B(x, "HideBar"));
                t.setRollup(B(x, "Rollup"));
                t.setPhysicalPercentComplete(N(x, "PhysicalPercentComplete"));
                if (V(x, "Active") != null) t.setActive(B(x, "Active"));
                if (B(x, "Manual")) t.setTaskMode(TaskMode.MANUALLY_SCHEDULED);
                ReadCustomValues(x, t);
                foreach (XElement b in x.Elements(ns + "Baseline"))
                {
                    int n = I(b, "Number") == null ? 0 : I(b, "Number").intValue();
                    if (n < 0 || n > 10) continue;
                    t.setBaselineStart(n, D(b, "Start"));
                    t.setBaselineFinish(n, D(b, "Finish"));
                    t.setBaselineDuration(n, Dur(b, "Duration", "DurationFormat"));
                    t.setBaselineWork(n, Work(b, "Work"));
                    t.setBaselineCost(n, Money(b, "Cost"));
                }
            }
            file.BuildOutline();

            // Links, once every task is known.
            foreach (XElement x in elements)
            {
                Task t = tasks[I(x, "UID").intValue()];
                foreach (XElement link in x.Elements(ns + "PredecessorLink"))
                {
                    Task predecessor;
                    Integer uid = I(link, "PredecessorUID");
                    if (uid == null || !tasks.TryGetValue(uid.intValue(), out predecessor)) continue;
                    RelationType type = I(link, "Type") == null ? RelationType.FINISH_START : RelationType.getInstance(I(link, "Type").intValue());
                    t.addPredecessor(predecessor, type, Tenths(link, "LinkLag", "LagFormat") ?? Duration.getInstance(0, TimeUnit.DAYS));
                }
            }

            Task summary;
            if (tasks.TryGetValue(0, out summary)) HeaderTotals(summary);
        }

        /// <summary>The project totals come from the project summary task (unique ID 0).</summary>
        private void HeaderTotals(Task s)
        {
            ProjectHeader h = file.getProjectHeader();
            h.setDuration(s.getDuration());
            h.setWork(s.getWork());
            h.setCost(s.getCost());
            h.setActualDuration(s.getActualDuration());
            h.setActualWork(s.getActualWork());
            h.setActualCost(s.getActualCost());
            h.setActualStart(s.getActualStart());
            h.setActualFinish(s.getActualFinish());
            h.setBaselineDuration(s.getBaselineDuration());
            h.setBaselineWork(s.getBaselineWork());
            h.setBaselineCost(s.getBaselineCost());
            h.setBaselineStart(s.getBaselineStart());
            h.setBaselineFinish(s.getBaselineFinish());
            h.setPercentageComplete(s.getPercentageComplete());
            if (h.getStartDate() == null) h.setStartDate(s.getStart());
            if (h.getFinishDate() == null) h.setFinishDate(s.getFinish());
        }

        private void ReadAssignments(XElement p)
        {
            foreach (XElement x in All(p, "Assignments", "Assignment"))
            {
                Task task;
                Resource resource;
                if (!tasks.TryGetValue(I(x, "TaskUID").intValue(), out task) || !resources.TryGetValue(I(x, "ResourceUID").intValue(), out resource))
                    continue;
                ResourceAssignment a = file.NewAssignment(task);
                a.setResource(resource);
                if (N(x, "Units") != null) a.setUnits(Double.valueOf(N(x, "Units").doubleValue() * 100));
                a.setWork(Work(x, "Work"));
                a.setActualWork(Work(x, "ActualWork"));
                a.setRemainingWork(Work(x, "RemainingWork"));
                a.setOvertimeWork(Work(x, "OvertimeWork"));
                a.setActualOvertimeWork(Work(x, "ActualOvertimeWork"));
                a.setCost(Money(x, "Cost"));
                a.setActualCost(Money(x, "ActualCost"));
                a.setRemainingCost(Money(x, "RemainingCost"));
                a.setDelay(Tenths(x, "Delay", null));
                a.setStart(D(x, "Start"));
                a.setFinish(D(x, "Finish"));
                a.setActualStart(D(x, "ActualStart"));
                a.setActualFinish(D(x, "ActualFinish"));
                // This stub reads no Baseline or ExtendedAttribute elements of an assignment,
                // unlike MPXJ's reader, which sets assignment baselines and custom fields from
                // them.
                a.setWorkContour(C.parseWorkContour(V(x, "WorkContour")));
                ProjectCalendar cal = resource.getResourceCalendar() ?? task.getCalendar() ?? file.getCalendar();
                foreach (XElement tp in x.Elements(ns + "TimephasedData"))
                {
                    Integer type = I(tp, "Type");
                    if (type == null || (type.intValue() != 1 && type.intValue() != 2) || V(tp, "Value") == null) continue;
                    Date start = D(tp, "Start"), finish = D(tp, "Finish");
                    double minutes = C.ParseDurationMinutes(V(tp, "Value"));
                    double working = start == null || finish == null ? 0 : cal.getWork(start, finish, TimeUnit.MINUTES).getDuration();
                    double perDay = Duration.MinutesPer(TimeUnit.DAYS, file.getProjectHeader());
                    double days = Math.Max(1, working / perDay);
                    java.lang.Number units = working > 0 ? Double.valueOf(minutes / working * 100) : a.getUnits();
                    TimephasedResourceAssignment t = new TimephasedResourceAssignment(start, finish,
                        Duration.getInstance(minutes / 60, TimeUnit.HOURS), Duration.getInstance(minutes / 60 / days, TimeUnit.HOURS), units);
                    (type.intValue() == 1 ? a.getTimephasedPlanned() : a.getTimephasedComplete()).add(t);
                }
                file.AddAssignment(a);
            }
        }
    }
}
