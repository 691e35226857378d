// Stand-in for net.sf.mpxj.mpx.MPXWriter of the MPXJ plan-file library, written from the
// program's calls: writes a plan as an MPX 4.0 file, with the task and resource columns named
// by text table definition records (40 and 60).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Integer = java.lang.Integer;

namespace net.sf.mpxj.mpx
{
    public sealed class MPXWriter : writer.ProjectWriter
    {
        private static readonly TaskField[] TaskColumns =
        {
            TaskField.ID, TaskField.UNIQUE_ID, TaskField.NAME, TaskField.OUTLINE_LEVEL, TaskField.WBS, TaskField.DURATION,
            TaskField.START, TaskField.FINISH, TaskField.PERCENT_COMPLETE, TaskField.PERCENT_WORK_COMPLETE, TaskField.COST, TaskField.WORK,
            TaskField.ACTUAL_START, TaskField.ACTUAL_FINISH, TaskField.ACTUAL_DURATION, TaskField.ACTUAL_WORK, TaskField.ACTUAL_COST,
            TaskField.REMAINING_DURATION, TaskField.REMAINING_WORK, TaskField.REMAINING_COST, TaskField.BASELINE_START,
            TaskField.BASELINE_FINISH, TaskField.BASELINE_DURATION, TaskField.BASELINE_WORK, TaskField.BASELINE_COST,
            TaskField.CONSTRAINT_TYPE, TaskField.CONSTRAINT_DATE, TaskField.PRIORITY, TaskField.MILESTONE, TaskField.SUMMARY,
            TaskField.CRITICAL, TaskField.MARKED, TaskField.ROLLUP, TaskField.HIDEBAR, TaskField.FIXED_COST, TaskField.CONTACT,
            TaskField.EARLY_START, TaskField.EARLY_FINISH, TaskField.LATE_START, TaskField.LATE_FINISH, TaskField.FREE_SLACK,
            TaskField.TOTAL_SLACK, TaskField.TEXT1, TaskField.TEXT2, TaskField.TEXT3, TaskField.TEXT4, TaskField.TEXT5,
            TaskField.TEXT6, TaskField.TEXT7, TaskField.TEXT8, TaskField.TEXT9, TaskField.TEXT10, TaskField.NUMBER1,
            TaskField.NUMBER2, TaskField.NUMBER3, TaskField.NUMBER4, TaskField.NUMBER5, TaskField.FLAG1, TaskField.FLAG2,
            TaskField.FLAG3, TaskField.FLAG4, TaskField.FLAG5, TaskField.FLAG6, TaskField.FLAG7, TaskField.FLAG8, TaskField.FLAG9,
            TaskField.FLAG10, TaskField.START1, TaskField.FINISH1, TaskField.START2, TaskField.FINISH2, TaskField.START3,
            TaskField.FINISH3, TaskField.START4, TaskField.FINISH4, TaskField.START5, TaskField.FINISH5, TaskField.COST1,
            TaskField.COST2, TaskField.COST3, TaskField.DURATION1, TaskField.DURATION2, TaskField.DURATION3
        };

        private static readonly ResourceField[] ResourceColumns =
        {
            ResourceField.ID, ResourceField.UNIQUE_ID, ResourceField.NAME, ResourceField.INITIALS, ResourceField.GROUP,
            ResourceField.CODE, ResourceField.EMAIL_ADDRESS, ResourceField.MAX_UNITS, ResourceField.STANDARD_RATE,
            ResourceField.OVERTIME_RATE, ResourceField.COST_PER_USE, ResourceField.ACCRUE_AT, ResourceField.COST,
            ResourceField.BASELINE_COST, ResourceField.ACTUAL_COST, ResourceField.REMAINING_COST, ResourceField.WORK,
            ResourceField.BASELINE_WORK, ResourceField.ACTUAL_WORK, ResourceField.REMAINING_WORK, ResourceField.OVERTIME_WORK,
            ResourceField.TEXT1, ResourceField.TEXT2, ResourceField.TEXT3, ResourceField.TEXT4, ResourceField.TEXT5
        };

        private MpxFormat format;
        private TextWriter w;

        public void write(ProjectFile file, string fileName)
        {
            // An IOException is wrapped in MPXJException here, whereas MPXJ's
            // ProjectWriter.write(ProjectFile, String) throws the IOException itself.
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName, false, MPXReader.Ansi)) write(file, sw);
            }
            catch (IOException e) { throw new MPXJException("Failed to write " + fileName + ": " + e.Message, e); }
        }

        public void write(ProjectFile file, TextWriter writer)
        {
            format = new MpxFormat();
            w = writer;
            ProjectHeader h = file.getProjectHeader();
            format.CurrencySymbol = h.getCurrencySymbol() ?? "$";
            w.Write("MPX,Microsoft Project for Windows,4.0,ANSI\r\n");
            // The separators, date order, AM/PM text and default rates in records 10 to 12 are
            // fixed values. MPXJ's MPXWriter takes them from the plan's properties. Only the
            // currency symbol, its position and digits, and the minutes per day and per week come
            // from the header here.
            Record(10, format.CurrencySymbol, h.getSymbolPosition() == null ? "0" : h.getSymbolPosition().getValue().ToString(),
                h.getCurrencyDigits() == null ? "2" : h.getCurrencyDigits().toString(), ",", ".");
            Record(11, "2", "0", "1", format.PrintDouble(Duration.MinutesPer(TimeUnit.DAYS, h) / 60),
                format.PrintDouble(Duration.MinutesPer(TimeUnit.WEEKS, h) / 60), "$0.00/h", "$0.00/h", "0", "0");
            Record(12, "0", "1", "480", "/", ":", "AM", "PM", "20", "0");
            foreach (ProjectCalendar c in file.getBaseCalendars()) WriteCalendar(c, 20, 25, 26, c.getName());
            Record(30, h.getProjectTitle(), h.getCompany(), h.getManager(), file.getCalendar() == null ? null : file.getCalendar().getName(),
                format.PrintDate(h.getStartDate()), format.PrintDate(h.getFinishDate()), "0", format.PrintDate(h.getCurrentDate()), h.getComments(),
                "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", h.getSubject(), h.getAuthor(), h.getKeywords());

            List<string> names = new List<string>();
            foreach (ResourceField f in ResourceColumns) names.Add(MpxFormat.ColumnName(f));
            Record(40, names.ToArray());
            foreach (Resource r in file.getAllResources())
            {
                List<string> values = new List<string>();
                foreach (ResourceField f in ResourceColumns)
                    values.Add(f == ResourceField.STANDARD_RATE ? format.PrintRate(r.getStandardRate())
                        : f == ResourceField.OVERTIME_RATE ? format.PrintRate(r.getOvertimeRate())
                        : format.Print(f, r.getCurrentValue(f)));
                Record(50, values.ToArray());
                if (r.getNotes().Length > 0) Record(51, r.getNotes());
                ProjectCalendar rc = r.getResourceCalendar();
                if (rc != null) WriteCalendar(rc, 55, 56, 57, rc.getBaseCalendar() == null ? null : rc.getBaseCalendar().getName());
            }

            names.Clear();
            foreach (TaskField f in TaskColumns) names.Add(MpxFormat.ColumnName(f));
            names.Add("Unique ID Predecessors");
            Record(60, names.ToArray());
            foreach (Task t in file.getAllTasks())
            {
                if (Integer.valueOf(0).Equals(t.getUniqueID())) continue;
                List<string> values = new List<string>();
                foreach (TaskField f in TaskColumns) values.Add(format.Print(f, t.getCurrentValue(f)));
                values.Add(Links(t));
                Record(70, values.ToArray());
                if (t.getNotes().Length > 0) Record(71, t.getNotes().Replace("\r", "").Replace('\n', '\x7f'));
                foreach (ResourceAssignment a in t.getResourceAssignments())
                {
                    Resource r = a.getResource();
                    if (r == null) continue;
                    Record(75, r.getID() == null ? "" : r.getID().toString(),
                        a.getUnits() == null ? "" : format.PrintDouble(a.getUnits().doubleValue()) + "%",
                        format.PrintDuration(a.getWork()), "", format.PrintDuration(a.getActualWork()), format.PrintDuration(a.getOvertimeWork()),
                        format.Print(ResourceField.COST, a.getCost()), "", format.Print(ResourceField.COST, a.getActualCost()),
                        format.PrintDate(a.getStart()), format.PrintDate(a.getFinish()), format.PrintDuration(a.getDelay()),
                        r.getUniqueID() == null ? "" : r.getUniqueID().toString());
                }
            }
            w.Flush();
        }

        private string Links(Task t)
        {
            List<string> parts = new List<string>();
            foreach (Relation r in t.getPredecessors())
            {
                if (r.getTargetTask() == null || r.getTargetTask().getUniqueID() == null) continue;
                string part = r.getTargetTask().getUniqueID().toString();
                bool lag = r.getLag() != null && r.getLag().getDuration() != 0;
                if (r.getType() != RelationType.FINISH_START || lag) part += r.getType().Code;
                if (lag) part += (r.getLag().getDuration() > 0 ? "+" : "") + format.PrintDuration(r.getLag());
                parts.Add(part);
            }
            return string.Join(",", parts.ToArray());
        }

        private void WriteCalendar(ProjectCalendar c, int definition, int hours, int exceptions, string name)
        {
            List<string> days = new List<string> { name };
            foreach (Day d in Day.Values) { DayType type = c.getWorkingDay(d); days.Add(type == DayType.WORKING ? "1" : type == DayType.NON_WORKING ? "0" : "2"); }
            Record(definition, days.ToArray());
            foreach (Day d in Day.Values)
            {
                ProjectCalendarHours ch = c.getCalendarHours(d);
                if (ch == null || ch.getRangeCount() == 0 || c.getWorkingDay(d) != DayType.WORKING) continue;
                Record(hours, Ranges(d.getValue().ToString(), ch));
            }
            foreach (ProjectCalendarException e in c.getCalendarExceptions())
            {
                List<string> values = new List<string> { format.PrintDate(e.getFromDate()).Split(' ')[0], format.PrintDate(e.getToDate()).Split(' ')[0], e.getWorking() ? "1" : "0" };
                values.AddRange(Ranges(null, e));
                Record(exceptions, values.ToArray());
            }
        }

        private string[] Ranges(string first, ProjectCalendarDateRanges ranges)
        {
            List<string> values = new List<string>();
            if (first != null) values.Add(first);
            for (int i = 0; i < ranges.getRangeCount(); i++)
            {
                values.Add(format.PrintTime(ranges.getRange(i).getStart()));
                values.Add(format.PrintTime(ranges.getRange(i).getEnd()));
            }
            return values.ToArray();
        }

        private void Record(int number, params string[] fields)
        {
            StringBuilder sb = new StringBuilder(number.ToString());
            foreach (string f in fields) sb.Append(format.Delimiter).Append(format.Quote(f));
            w.Write(sb.Append("\r\n").ToString());
        }
    }
}
