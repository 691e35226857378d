// Stand-in for net.sf.mpxj.mpx.MPXReader of the MPXJ plan-file library, written from the
// program's calls: reads an MPX 4.0 file - settings, calendars, project header, resources,
// tasks (columns named by the file's table definition records), notes and assignments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Integer = java.lang.Integer;
using Double = java.lang.Double;
using Number = java.lang.Number;

namespace net.sf.mpxj.mpx
{
    public sealed class MPXReader : reader.AbstractProjectReader
    {
        /// <summary>Task columns some files give only by number (the numeric table definition record 61).</summary>
        private static readonly Dictionary<int, string> TaskColumnNumbers = new Dictionary<int, string>
        {
            { 1, "Name" }, { 2, "WBS" }, { 3, "Outline Level" }, { 40, "Duration" }, { 50, "Start" }, { 51, "Finish" }, { 90, "ID" }, { 98, "Unique ID" }
        };

        private MpxFormat format;
        private ProjectFile file;
        private List<string> taskColumns, resourceColumns;
        private ProjectCalendar currentCalendar;
        private Resource currentResource;
        private Task currentTask;
        private readonly List<KeyValuePair<Task, string>> links = new List<KeyValuePair<Task, string>>();
        private readonly List<KeyValuePair<Task, string>> idLinks = new List<KeyValuePair<Task, string>>();

        internal static Encoding Ansi
        {
            get { try { return Encoding.GetEncoding(1252); } catch (Exception) { return Encoding.GetEncoding(28591); } }
        }

        protected override ProjectFile Read(Stream stream)
        {
            format = new MpxFormat();
            file = new ProjectFile();
            taskColumns = resourceColumns = null;
            currentCalendar = null; currentResource = null; currentTask = null;
            links.Clear(); idLinks.Clear();
            // Every file is decoded as Windows-1252, or as ISO-8859-1 when .NET cannot supply that
            // code page. The code page named at the end of the first record is never looked at,
            // whereas MPXJ's MPXReader chooses its character set from it.
            using (StreamReader reader = new StreamReader(stream, Ansi))
            {
                string first = reader.ReadLine();
                if (first == null || !first.StartsWith("MPX") || first.Length < 4)
                    throw new MPXJException("Failed to parse file: not an MPX file");
                format.Delimiter = first[3];
                int lineNumber = 1;
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    lineNumber++;
                    if (line.Trim().Length == 0) continue;
                    List<string> f = format.Split(line);
                    int record;
                    if (!int.TryParse(f[0].Trim(), out record)) throw new MPXJException("Failed to parse file: bad record at line " + lineNumber);
                    try { ReadRecord(record, f); }
                    catch (FormatException e) { throw new MPXJException("Failed to parse file: " + e.Message + " at line " + lineNumber, e); }
                }
            }
            Finish();
            return file;
        }

        private static string At(List<string> f, int i) { return i < f.Count && f[i].Trim().Length > 0 ? f[i].Trim() : null; }

        private void ReadRecord(int record, List<string> f)
        {
            ProjectHeader h = file.getProjectHeader();
            switch (record)
            {
                case 10:
                    if (At(f, 1) != null) { format.CurrencySymbol = At(f, 1); h.setCurrencySymbol(format.CurrencySymbol); }
                    if (At(f, 2) != null) h.setSymbolPosition(CurrencySymbolPosition.getInstance(int.Parse(At(f, 2))));
                    if (At(f, 3) != null) h.setCurrencyDigits(Integer.valueOf(At(f, 3)));
                    if (f.Count > 4 && f[4].Length > 0) format.ThousandsSeparator = f[4][0];
                    if (f.Count > 5 && f[5].Length > 0) format.DecimalSeparator = f[5][0];
                    break;
                case 11:
                    if (At(f, 4) != null) h.setMinutesPerDay(Integer.valueOf((int)Math.Round(format.ParseDouble(At(f, 4)) * 60)));
                    if (At(f, 5) != null) h.setMinutesPerWeek(Integer.valueOf((int)Math.Round(format.ParseDouble(At(f, 5)) * 60)));
                    break;
                case 12:
                    if (At(f, 1) != null) format.DateOrder = int.Parse(At(f, 1));
                    if (f.Count > 4 && f[4].Length > 0) format.DateSeparator = f[4][0];
                    if (f.Count > 5 && f[5].Length > 0) format.TimeSeparator = f[5][0];
                    if (At(f, 6) != null) format.AmText = At(f, 6);
                    if (At(f, 7) != null) format.PmText = At(f, 7);
                    break;
                case 20:
                    currentCalendar = file.addBaseCalendar();
                    currentCalendar.setName(At(f, 1));
                    currentCalendar.setUniqueID(Integer.valueOf(file.getBaseCalendars().size()));
                    ReadDays(currentCalendar, f, 2);
                    break;
                case 55:
                    if (currentResource == null) break;
                    currentCalendar = file.addResourceCalendar();
                    currentCalendar.setName(currentResource.getName());
                    currentCalendar.setUniqueID(Integer.valueOf(1000 + file.getResourceCalendars().size()));
                    currentCalendar.setBaseCalendar(file.getBaseCalendar(At(f, 1)) ?? file.getCalendar());
                    ReadDays(currentCalendar, f, 2);
                    currentResource.setResourceCalendar(currentCalendar);
                    break;
                case 25: case 56:
                    if (currentCalendar == null || At(f, 1) == null) break;
                    ReadRanges(currentCalendar.addCalendarHours(Day.getInstance(int.Parse(At(f, 1)))), f, 2);
                    break;
                case 26: case 57:
                    if (currentCalendar == null) break;
                    ProjectCalendarException ex = currentCalendar.addCalendarException(format.ParseDate(At(f, 1)), format.ParseDate(At(f, 2)));
                    if (At(f, 3) == "1") { ReadRanges(ex, f, 4); if (ex.getRangeCount() == 0) ex.AddDefaultRanges(); }
                    break;
                case 30:
                    h.setProjectTitle(At(f, 1));
                    h.setCompany(At(f, 2));
                    h.setManager(At(f, 3));
                    h.setCalendarName(At(f, 4));
                    h.setStartDate(Date(f, 5));
                    h.setFinishDate(Date(f, 6));
                    h.setCurrentDate(Date(f, 8));
                    h.setComments(At(f, 9));
                    h.setSubject(At(f, 27));
                    h.setAuthor(At(f, 28));
                    h.setKeywords(At(f, 29));
                    break;
                // There is no numeric resource table definition here, unlike MPXJ's reader. A file
                // that gives its resource columns only by number therefore yields resources with
                // no field values.
                case 40: resourceColumns = f.GetRange(1, f.Count - 1); break;
                case 60: taskColumns = f.GetRange(1, f.Count - 1); break;
                case 61:
                    if (taskColumns != null) break;
                    taskColumns = new List<string>();
                    // Only the eight numbers in TaskColumnNumbers are mapped. Any other column
                    // number gets an empty name, so its values are dropped, whereas MPXJ's reader
                    // knows every MPX task field number. A numeric definition that follows a text
                    // one (record 60) is skipped, and a later text definition replaces an earlier
                    // numeric one.
                    for (int i = 1; i < f.Count; i++) { string n; int code; taskColumns.Add(int.TryParse(f[i].Trim(), out code) && TaskColumnNumbers.TryGetValue(code, out n) ? n : ""); }
                    break;
                case 50: ReadResource(f); break;
                case 51: if (currentResource != null) currentResource.setNotes(Notes(f)); break;
                case 70: ReadTask(f); break;
                case 71: if (currentTask != null) currentTask.setNotes(Notes(f)); break;
                case 75: ReadAssignment(f); break;
            }
        }

        private java.util.Date Date(List<string> f, int i) { return At(f, i) == null ? null : format.ParseDate(At(f, i)); }

        /// <summary>A notes record: its text, with the delimiter inside kept.</summary>
        private string Notes(List<string> f) { return string.Join(format.Delimiter.ToString(), f.GetRange(1, f.Count - 1).ToArray()).Replace('\x7f', '\n'); }

        private static void ReadDays(ProjectCalendar c, List<string> f, int start)
        {
            for (int i = 0; i < 7; i++)
            {
                string v = At(f, start + i);
                c.setWorkingDay(Day.getInstance(i + 1), v == "1" ? DayType.WORKING : v == "0" ? DayType.NON_WORKING : DayType.DEFAULT);
            }
        }

        private void ReadRanges(ProjectCalendarDateRanges ranges, List<string> f, int start)
        {
            for (int i = start; At(f, i) != null && At(f, i + 1) != null; i += 2)
                ranges.addRange(new DateRange(format.ParseTime(At(f, i)), format.ParseTime(At(f, i + 1))));
        }

        private void ReadResource(List<string> f)
        {
            currentResource = file.addResource();
            currentTask = null;
            currentCalendar = null;
            if (resourceColumns == null) return;
            for (int i = 0; i < resourceColumns.Count && i + 1 < f.Count; i++)
            {
                string key = MpxFormat.FieldKey(resourceColumns[i]), text = At(f, i + 1);
                if (text == null) continue;
                if (key == "STANDARD_RATE") { currentResource.setStandardRate(format.ParseRate(text)); continue; }
                if (key == "OVERTIME_RATE") { currentResource.setOvertimeRate(format.ParseRate(text)); continue; }
                ResourceField field = key == "EMAIL_ADDRESS" || key == "E-MAIL_ADDRESS" ? ResourceField.EMAIL_ADDRESS : ResourceField.Named(key);
                if (field != null) currentResource.set(field, format.Parse(field, text));
            }
        }

        private void ReadTask(List<string> f)
        {
            currentTask = file.AddTask(null);
            currentResource = null;
            if (taskColumns == null) return;
            for (int i = 0; i < taskColumns.Count && i + 1 < f.Count; i++)
            {
                string key = MpxFormat.FieldKey(taskColumns[i]), text = At(f, i + 1);
                if (text == null) continue;
                if (key == "UNIQUE_ID_PREDECESSORS") { links.Add(new KeyValuePair<Task, string>(currentTask, text)); continue; }
                if (key == "PREDECESSORS") { idLinks.Add(new KeyValuePair<Task, string>(currentTask, text)); continue; }
                if (key == "FIXED") { currentTask.setType(text == "Yes" ? TaskType.FIXED_DURATION : TaskType.FIXED_UNITS); continue; }
                TaskField field = TaskField.Named(key);
                if (field != null) currentTask.set(field, format.Parse(field, text));
            }
        }

        private void ReadAssignment(List<string> f)
        {
            if (currentTask == null) return;
            ResourceAssignment a = file.NewAssignment(currentTask);
            Integer uid = At(f, 13) == null ? null : Integer.valueOf((int)format.ParseDouble(At(f, 13)));
            Resource r = uid != null ? file.getResourceByUniqueID(uid) : At(f, 1) == null ? null : file.getResourceByID(Integer.valueOf((int)format.ParseDouble(At(f, 1))));
            if (r == null) return;
            a.setResource(r);
            if (At(f, 2) != null) a.setUnits(Double.valueOf(format.ParseDouble(At(f, 2)) * (At(f, 2).EndsWith("%") ? 1 : 100)));
            a.setWork(Dur(f, 3));
            a.setActualWork(Dur(f, 5));
            a.setOvertimeWork(Dur(f, 6));
            if (a.getWork() != null)
            {
                double actual = a.getActualWork() == null ? 0 : a.getActualWork().convertUnits(a.getWork().getUnits(), file.getProjectHeader()).getDuration();
                a.setRemainingWork(Duration.getInstance(a.getWork().getDuration() - actual, a.getWork().getUnits()));
            }
            if (At(f, 7) != null) a.setCost(Double.valueOf(format.ParseDouble(At(f, 7))));
            if (At(f, 9) != null) a.setActualCost(Double.valueOf(format.ParseDouble(At(f, 9))));
            a.setStart(Date(f, 10));
            a.setFinish(Date(f, 11));
            a.setDelay(Dur(f, 12));
            file.AddAssignment(a);
        }

        private Duration Dur(List<string> f, int i) { return At(f, i) == null ? null : format.ParseDuration(At(f, i)); }

        private static readonly Regex LinkPattern = new Regex(@"^(\d+)\s*(FS|FF|SS|SF)?\s*([+-].+)?$", RegexOptions.IgnoreCase);

        private void Finish()
        {
            if (file.getBaseCalendars().size() == 0)
            {
                ProjectCalendar standard = file.addBaseCalendar();
                standard.setName("Standard");
                standard.setUniqueID(Integer.valueOf(1));
                standard.addDefaultCalendarHours();
            }
            // A task record without a finish ends its duration after its start on its calendar,
            // as Microsoft Project works it out on opening the file.
            foreach (Task t in file.getAllTasks())
                if (t.getFinish() == null && t.getStart() != null && t.getDuration() != null)
                    t.setFinish((t.getCalendar() ?? file.getCalendar()).getDate(t.getStart(), t.getDuration(), false));
            AddSummaryTask();
            file.BuildOutline();
            AddLinks(links, true);
            AddLinks(idLinks, false);
        }

        /// <summary>
        /// MPX holds no project summary task; as Microsoft Project does on opening the file, one
        /// is made (ID and unique ID 0, outline level 0) spanning the tasks.
        /// </summary>
        private void AddSummaryTask()
        {
            if (file.getAllTasks().size() == 0 || file.getTaskByID(Integer.valueOf(0)) != null) return;
            ProjectHeader h = file.getProjectHeader();
            Task s = file.AddTask(null);
            file.getAllTasks().remove((object)s);
            ((java.util.AbstractList)file.getAllTasks()).add(0, s);
            s.setID(Integer.valueOf(0));
            s.setUniqueID(Integer.valueOf(0));
            s.setOutlineLevel(Integer.valueOf(0));
            s.setName(h.getProjectTitle());
            s.setSummary(true);
            java.util.Date start = h.getStartDate(), finish = h.getFinishDate();
            foreach (Task t in file.getAllTasks())
            {
                if (t.getStart() != null && (start == null || t.getStart().before(start))) start = t.getStart();
                if (t.getFinish() != null && (finish == null || t.getFinish().after(finish))) finish = t.getFinish();
            }
            s.setStart(start);
            s.setFinish(finish);
            if (h.getStartDate() == null) h.setStartDate(start);
            if (h.getFinishDate() == null) h.setFinishDate(finish);
        }

        private void AddLinks(List<KeyValuePair<Task, string>> list, bool byUniqueID)
        {
            foreach (KeyValuePair<Task, string> l in list)
            {
                if (byUniqueID == false && links.Exists(x => x.Key == l.Key)) continue;
                foreach (string part in l.Value.Split(',', ';'))
                {
                    Match m = LinkPattern.Match(part.Trim());
                    if (!m.Success) continue;
                    Integer id = Integer.valueOf(int.Parse(m.Groups[1].Value));
                    Task target = byUniqueID ? file.getTaskByUniqueID(id) : file.getTaskByID(id);
                    if (target == null) continue;
                    RelationType type = m.Groups[2].Success ? RelationType.FromCode(m.Groups[2].Value) : RelationType.FINISH_START;
                    Duration lag = m.Groups[3].Success ? format.ParseDuration(m.Groups[3].Value.Replace("+", "")) : null;
                    l.Key.addPredecessor(target, type, lag ?? Duration.getInstance(0, TimeUnit.DAYS));
                }
            }
        }
    }
}
