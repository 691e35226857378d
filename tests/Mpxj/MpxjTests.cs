using System;
using System.IO;
using java.util;
using net.sf.mpxj;
using net.sf.mpxj.mpp;
using net.sf.mpxj.mpx;
using net.sf.mpxj.mspdi;
using Xunit;
using Integer = java.lang.Integer;

namespace Tests.Mpxj
{
    /// <summary>The plan-file library stand-in: reading and writing MSPDI and MPX, calendar arithmetic, MPP refusal.</summary>
    public class MpxjTests
    {
        // A week from Monday 4 March 2024; Wednesday 6 March is a holiday in the Standard calendar.
        private const string Mspdi = @"<?xml version=""1.0""?>
<Project xmlns=""http://schemas.microsoft.com/project"">
 <Title>Tiny</Title><CalendarUID>1</CalendarUID><MinutesPerDay>480</MinutesPerDay><MinutesPerWeek>2400</MinutesPerWeek><DaysPerMonth>20</DaysPerMonth>
 <ExtendedAttributes><ExtendedAttribute><FieldID>188743731</FieldID><FieldName>Text1</FieldName><Alias>Owner</Alias></ExtendedAttribute></ExtendedAttributes>
 <Calendars><Calendar><UID>1</UID><Name>Standard</Name><IsBaseCalendar>1</IsBaseCalendar><BaseCalendarUID>-1</BaseCalendarUID><WeekDays>
  <WeekDay><DayType>1</DayType><DayWorking>0</DayWorking></WeekDay><WeekDay><DayType>7</DayType><DayWorking>0</DayWorking></WeekDay>
  <WeekDay><DayType>2</DayType><DayWorking>1</DayWorking></WeekDay><WeekDay><DayType>3</DayType><DayWorking>1</DayWorking></WeekDay>
  <WeekDay><DayType>4</DayType><DayWorking>1</DayWorking></WeekDay><WeekDay><DayType>5</DayType><DayWorking>1</DayWorking></WeekDay>
  <WeekDay><DayType>6</DayType><DayWorking>1</DayWorking><WorkingTimes><WorkingTime><FromTime>08:00:00</FromTime><ToTime>12:00:00</ToTime></WorkingTime><WorkingTime><FromTime>13:00:00</FromTime><ToTime>17:00:00</ToTime></WorkingTime></WorkingTimes></WeekDay>
  <WeekDay><DayType>0</DayType><DayWorking>0</DayWorking><TimePeriod><FromDate>2024-03-06T00:00:00</FromDate><ToDate>2024-03-06T23:59:00</ToDate></TimePeriod></WeekDay>
 </WeekDays></Calendar></Calendars>
 <Tasks>
  <Task><UID>0</UID><ID>0</ID><Name>Tiny</Name><OutlineLevel>0</OutlineLevel><Summary>1</Summary><Cost>300000</Cost></Task>
  <Task><UID>1</UID><ID>1</ID><Name>Phase</Name><OutlineLevel>1</OutlineLevel><Summary>1</Summary></Task>
  <Task><UID>2</UID><ID>2</ID><Name>Design</Name><OutlineLevel>2</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-05T17:00:00</Finish>
   <Duration>PT16H0M0S</Duration><DurationFormat>7</DurationFormat><Work>PT16H0M0S</Work><PercentComplete>50</PercentComplete><Cost>150000</Cost><ConstraintType>4</ConstraintType>
   <Notes>Draw it</Notes><ExtendedAttribute><FieldID>188743731</FieldID><Value>Ann</Value></ExtendedAttribute>
   <Baseline><Number>0</Number><Start>2024-03-04T08:00:00</Start><Duration>PT8H0M0S</Duration><DurationFormat>7</DurationFormat><Cost>100000</Cost></Baseline></Task>
  <Task><UID>3</UID><ID>3</ID><Name>Build</Name><OutlineLevel>2</OutlineLevel><Milestone>1</Milestone><Priority>700</Priority>
   <PredecessorLink><PredecessorUID>2</PredecessorUID><Type>1</Type><LinkLag>4800</LinkLag><LagFormat>7</LagFormat></PredecessorLink></Task>
 </Tasks>
 <Resources><Resource><UID>1</UID><ID>1</ID><Name>Ann</Name><Initials>A</Initials><MaxUnits>1.00</MaxUnits><StandardRate>50</StandardRate><StandardRateFormat>2</StandardRateFormat></Resource></Resources>
 <Assignments><Assignment><UID>1</UID><TaskUID>2</TaskUID><ResourceUID>1</ResourceUID><Units>1</Units><Work>PT16H0M0S</Work></Assignment></Assignments>
</Project>";

        private static ProjectFile ReadMspdi(string xml)
        {
            return new MSPDIReader().read(new java.io.ByteArrayInputStream(System.Text.Encoding.UTF8.GetBytes(xml)));
        }

        private static Date At(int day, int hour) { return new Date(124, 2, day, hour, 0, 0); }

        [Fact]
        public void MspdiReaderReadsOutlineLinksCustomFieldsAndAssignments()
        {
            ProjectFile file = ReadMspdi(Mspdi);
            Task design = file.getTaskByUniqueID(Integer.valueOf(2)), build = file.getTaskByUniqueID(Integer.valueOf(3));

            Assert.Equal(4, file.getAllTasks().size());
            Assert.Same(file.getTaskByID(Integer.valueOf(1)), design.getParentTask());
            Assert.Equal(Duration.getInstance(2.0, TimeUnit.DAYS), design.getDuration());
            Assert.Equal(1500.0, design.getCost().doubleValue());
            Assert.Equal(1000.0, design.getBaselineCost().doubleValue());
            Assert.Equal("Ann", design.getText1());
            Assert.Equal("Owner", file.getTaskFieldAliasMap().get(TaskField.TEXT1));
            Assert.Equal(ConstraintType.START_NO_EARLIER_THAN, design.getConstraintType());
            Relation link = (Relation)build.getPredecessors().get(0);
            Assert.Same(design, link.getTargetTask());
            Assert.Equal(Duration.getInstance(1.0, TimeUnit.DAYS), link.getLag());
            Assert.Same(build, ((Relation)design.getSuccessors().get(0)).getTargetTask());
            ResourceAssignment a = (ResourceAssignment)design.getResourceAssignments().get(0);
            Assert.Equal(100.0, a.getUnits().doubleValue());
            Assert.Equal("A", design.getResourceInitials());
            Assert.Equal(3000.0, file.getProjectHeader().getCost().doubleValue());
            Assert.Equal("Standard", file.getProjectHeader().getCalendarName());
        }

        [Fact]
        public void CalendarArithmeticSkipsWeekendsAndHolidays()
        {
            ProjectCalendar cal = ReadMspdi(Mspdi).getCalendar();

            Assert.Equal(At(5, 17), cal.getDate(At(4, 8), Duration.getInstance(2, TimeUnit.DAYS), false));
            Assert.Equal(At(7, 8), cal.getDate(At(4, 8), Duration.getInstance(2, TimeUnit.DAYS), true));
            Assert.Equal(new Date(124, 2, 7, 12, 0, 0), cal.getDate(new Date(124, 2, 5, 13, 0, 0), Duration.getInstance(1, TimeUnit.DAYS), false));
            Assert.Equal(new Date(124, 2, 5, 13, 0, 0), cal.getStartDate(new Date(124, 2, 7, 12, 0, 0), Duration.getInstance(8, TimeUnit.HOURS)));
            Assert.Equal(32.0, cal.getWork(At(4, 8), At(8, 17), TimeUnit.HOURS).getDuration());
            ArrayList gaps = new ArrayList();
            gaps.add(new DateRange(At(7, 8), At(7, 17)));
            Assert.Equal(24.0, cal.getWork(At(4, 8), At(8, 17), TimeUnit.HOURS, gaps).getDuration());
            Assert.False(cal.isWorkingDay(Day.SATURDAY));
            Assert.Equal(0.0, cal.getWork(At(6, 0), TimeUnit.MINUTES).getDuration());
        }

        [Fact]
        public void MspdiWriterRoundTripKeepsEdits()
        {
            ProjectFile file = ReadMspdi(Mspdi);
            Task added = file.addTask();
            added.setID(Integer.valueOf(file.getTaskID()));
            added.setUniqueID(Integer.valueOf(file.getTaskUniqueID()));
            added.setName("Test");
            added.setOutlineLevel(Integer.valueOf(1));
            added.setDuration(Duration.getInstance(3, TimeUnit.DAYS));
            added.setStart(At(11, 8));
            added.setPredecessors(new ArrayList());
            added.addPredecessor(file.getTaskByUniqueID(Integer.valueOf(3)), RelationType.START_START, Duration.getInstance(2, TimeUnit.HOURS));
            file.removeResource(file.getResourceByUniqueID(Integer.valueOf(1)));
            string path = Path.Combine(Path.GetTempPath(), "mpxj-roundtrip-" + Guid.NewGuid() + ".xml");
            try
            {
                new MSPDIWriter().write(file, path);
                ProjectFile again = new MSPDIReader().read(path);
                Task t = again.getTaskByUniqueID(Integer.valueOf(4));
                Assert.Equal("Test", t.getName());
                Assert.Equal(Integer.valueOf(4), t.getID());
                Assert.Equal(Duration.getInstance(3.0, TimeUnit.DAYS), t.getDuration());
                Assert.Equal(At(11, 8), t.getStart());
                Relation link = (Relation)t.getPredecessors().get(0);
                Assert.Equal(RelationType.START_START, link.getType());
                Assert.Equal(Duration.getInstance(2.0, TimeUnit.HOURS), link.getLag());
                Task design = again.getTaskByUniqueID(Integer.valueOf(2));
                Assert.Equal("Ann", design.getText1());
                Assert.Equal(1500.0, design.getCost().doubleValue());
                Assert.Equal(0, again.getAllResources().size());
                Assert.Equal(0, design.getResourceAssignments().size());
                Assert.False(again.getCalendar().getWorkingDay(Day.SUNDAY) == DayType.WORKING);
                Assert.Equal(1, again.getCalendar().getCalendarExceptions().size());
            }
            finally { File.Delete(path); }
        }

        private const string Mpx = "MPX,Microsoft Project for Windows,4.0,ANSI\r\n"
            + "10,$,0,2,\",\",.\r\n"
            + "12,1,1,480,/,:,AM,PM,20,0\r\n"
            + "20,Standard,0,1,1,1,1,1,0\r\n"
            + "25,2,08:00,12:00,13:00,17:00\r\n"
            + "30,Tiny MPX,Acme\r\n"
            + "40,ID,Unique ID,Name,Max Units,Standard Rate\r\n"
            + "50,1,7,Bob,100%,$40.00/h\r\n"
            + "60,ID,Unique ID,Name,Outline Level,Duration,Start,% Complete,Unique ID Predecessors,Cost\r\n"
            + "70,1,10,Plan,1,2d,04/03/2024 08:00,100%,,\"$1,250.50\"\r\n"
            + "71,First line\r\n"
            + "75,1,50%,8h,,,,,,,,,,7\r\n"
            + "70,2,11,Do,1,3ed,06/03/2024 08:00,0%,10FS+1d\r\n";

        [Fact]
        public void MpxReaderAndWriterKeepTasksLinksAndAssignments()
        {
            ProjectFile file = new MPXReader().read(new java.io.ByteArrayInputStream(System.Text.Encoding.ASCII.GetBytes(Mpx)));
            Task plan = file.getTaskByUniqueID(Integer.valueOf(10)), task = file.getTaskByUniqueID(Integer.valueOf(11));
            Assert.Equal("Tiny MPX", file.getProjectHeader().getProjectTitle());
            Assert.Equal(At(4, 8), plan.getStart());
            Assert.Equal(At(4, 8), file.getTaskByID(Integer.valueOf(0)).getStart());
            Assert.Equal(1250.5, plan.getCost().doubleValue());
            Assert.Equal("First line", plan.getNotes());
            Assert.Equal(Duration.getInstance(3.0, TimeUnit.ELAPSED_DAYS), task.getDuration());
            Assert.Equal(50.0, ((ResourceAssignment)plan.getResourceAssignments().get(0)).getUnits().doubleValue());
            Assert.Equal(new Rate(40, TimeUnit.HOURS).ToString(), file.getResourceByUniqueID(Integer.valueOf(7)).getStandardRate().ToString());

            StringWriter text = new StringWriter();
            new MPXWriter().write(file, text);
            ProjectFile again = new MPXReader().read(new java.io.ByteArrayInputStream(System.Text.Encoding.ASCII.GetBytes(text.ToString())));
            Task copy = again.getTaskByUniqueID(Integer.valueOf(11));
            Relation link = (Relation)copy.getPredecessors().get(0);
            Assert.Equal(Integer.valueOf(10), link.getTargetTask().getUniqueID());
            Assert.Equal(Duration.getInstance(1.0, TimeUnit.DAYS), link.getLag());
            Assert.Equal(At(6, 8), copy.getStart());
            Assert.Equal("Bob", ((ResourceAssignment)again.getTaskByUniqueID(Integer.valueOf(10)).getResourceAssignments().get(0)).getResource().getName());
        }

        [Fact]
        public void MppReaderRefusesTheBinaryFormat()
        {
            MPXJException e = Assert.Throws<MPXJException>(() => new MPPReader().read(new java.io.ByteArrayInputStream(new byte[] { 0xD0, 0xCF })));
            Assert.Contains(".mpp", e.getMessage());
            Assert.Throws<MPXJException>(() => new MSPDIReader().read(new java.io.ByteArrayInputStream(new byte[] { 0xD0, 0xCF })));
        }
    }
}
