// Stand-in for net.sf.mpxj.Resource and ResourceAssignment of the MPXJ plan-file library,
// written from the program's calls: resource values held per ResourceField, and the
// assignment of a resource to a task with its work, cost, dates and timephased work.
using System;
using Boolean = java.lang.Boolean;
using Double = java.lang.Double;
using Integer = java.lang.Integer;
using Number = java.lang.Number;
using Date = java.util.Date;
using List = java.util.List;

namespace net.sf.mpxj
{
    public sealed class Resource : FieldContainer
    {
        private readonly ProjectFile parentFile;
        private readonly java.util.ArrayList assignments = new java.util.ArrayList();
        private ProjectCalendar calendar;
        private Rate standardRate, overtimeRate;

        internal Resource(ProjectFile file) { parentFile = file; }

        public List getTaskAssignments() { return assignments; }
        internal java.util.ArrayList Assignments { get { return assignments; } }
        public ProjectCalendar getResourceCalendar() { return calendar; }
        public void setResourceCalendar(ProjectCalendar value) { calendar = value; if (value != null) value.setResource(this); }
        public Rate getStandardRate() { return standardRate; }
        public void setStandardRate(Rate value) { standardRate = value; }
        public Rate getOvertimeRate() { return overtimeRate; }
        public void setOvertimeRate(Rate value) { overtimeRate = value; }

        public Integer getID() { return Num(ResourceField.ID) as Integer; }
        public void setID(Integer value) { set(ResourceField.ID, value); }
        public Integer getUniqueID() { return Num(ResourceField.UNIQUE_ID) as Integer; }
        public void setUniqueID(Integer value) { set(ResourceField.UNIQUE_ID, value); }
        public Integer getSubprojectResourceUniqueID() { return Num(ResourceField.SUBPROJECT_RESOURCE_UNIQUE_ID) as Integer; }
        public string getName() { return Text(ResourceField.NAME); }
        public void setName(string value) { set(ResourceField.NAME, value); }
        public string getNotes() { return Text(ResourceField.NOTES) ?? ""; }
        public void setNotes(string value) { set(ResourceField.NOTES, value); }
        public string getCode() { return Text(ResourceField.CODE); }
        public void setCode(string value) { set(ResourceField.CODE, value); }
        public string getGroup() { return Text(ResourceField.GROUP); }
        public void setGroup(string value) { set(ResourceField.GROUP, value); }
        public string getInitials() { return Text(ResourceField.INITIALS); }
        public void setInitials(string value) { set(ResourceField.INITIALS, value); }
        public string getEmailAddress() { return Text(ResourceField.EMAIL_ADDRESS); }
        public void setEmailAddress(string value) { set(ResourceField.EMAIL_ADDRESS, value); }
        public string getNtAccount() { return Text(ResourceField.WINDOWS_USER_ACCOUNT); }
        public void setNtAccount(string value) { set(ResourceField.WINDOWS_USER_ACCOUNT, value); }
        public string getMaterialLabel() { return Text(ResourceField.MATERIAL_LABEL); }
        public void setMaterialLabel(string value) { set(ResourceField.MATERIAL_LABEL, value); }
        public string getHyperlink() { return Text(ResourceField.HYPERLINK); }
        public void setHyperlink(string value) { set(ResourceField.HYPERLINK, value); }
        public string getHyperlinkAddress() { return Text(ResourceField.HYPERLINK_ADDRESS); }
        public void setHyperlinkAddress(string value) { set(ResourceField.HYPERLINK_ADDRESS, value); }
        public string getHyperlinkSubAddress() { return Text(ResourceField.HYPERLINK_SUBADDRESS); }
        public void setHyperlinkSubAddress(string value) { set(ResourceField.HYPERLINK_SUBADDRESS, value); }
        /// <summary>Work unless the file says otherwise.</summary>
        public ResourceType getType() { return getCurrentValue(ResourceField.TYPE) as ResourceType ?? ResourceType.WORK; }
        public void setType(ResourceType value) { set(ResourceField.TYPE, value); }
        public AccrueType getAccrueAt() { return getCurrentValue(ResourceField.ACCRUE_AT) as AccrueType; }
        public void setAccrueAt(AccrueType value) { set(ResourceField.ACCRUE_AT, value); }
        public WorkGroup getWorkGroup() { return getCurrentValue(ResourceField.WORKGROUP) as WorkGroup; }
        public void setWorkGroup(WorkGroup value) { set(ResourceField.WORKGROUP, value); }

        /// <summary>Maximum units in percent (100 = one full-time resource).</summary>
        public Number getMaxUnits() { return Num(ResourceField.MAX_UNITS); }
        public void setMaxUnits(Number value) { set(ResourceField.MAX_UNITS, value); }
        public Number getPeakUnits() { return Num(ResourceField.PEAK); }
        public void setPeakUnits(Number value) { set(ResourceField.PEAK, value); }
        public bool getOverAllocated() { return Flag(ResourceField.OVERALLOCATED); }
        public void setOverAllocated(bool value) { Flag(ResourceField.OVERALLOCATED, value); }
        public Number getPercentWorkComplete() { return Num(ResourceField.PERCENT_WORK_COMPLETE); }
        public void setPercentWorkComplete(Number value) { set(ResourceField.PERCENT_WORK_COMPLETE, value); }
        public Date getAvailableFrom() { return When(ResourceField.AVAILABLE_FROM); }
        public void setAvailableFrom(Date value) { set(ResourceField.AVAILABLE_FROM, value); }
        public Date getAvailableTo() { return When(ResourceField.AVAILABLE_TO); }
        public void setAvailableTo(Date value) { set(ResourceField.AVAILABLE_TO, value); }
        public Date getCreationDate() { return When(ResourceField.CREATION_DATE); }
        public void setCreationDate(Date value) { set(ResourceField.CREATION_DATE, value); }

        public Number getCostPerUse() { return Num(ResourceField.COST_PER_USE); }
        public void setCostPerUse(Number value) { set(ResourceField.COST_PER_USE, value); }
        public Number getCost() { return Num(ResourceField.COST); }
        public void setCost(Number value) { set(ResourceField.COST, value); }
        public Number getActualCost() { return Num(ResourceField.ACTUAL_COST); }
        public void setActualCost(Number value) { set(ResourceField.ACTUAL_COST, value); }
        public Number getRemainingCost() { return Num(ResourceField.REMAINING_COST); }
        public void setRemainingCost(Number value) { set(ResourceField.REMAINING_COST, value); }
        public Number getOvertimeCost() { return Num(ResourceField.OVERTIME_COST); }
        public void setOvertimeCost(Number value) { set(ResourceField.OVERTIME_COST, value); }
        public Number getActualOvertimeCost() { return Num(ResourceField.ACTUAL_OVERTIME_COST); }
        public void setActualOvertimeCost(Number value) { set(ResourceField.ACTUAL_OVERTIME_COST, value); }
        public Number getRemainingOvertimeCost() { return Num(ResourceField.REMAINING_OVERTIME_COST); }
        public void setRemainingOvertimeCost(Number value) { set(ResourceField.REMAINING_OVERTIME_COST, value); }
        public Number getCostVariance()
        {
            Number v = Num(ResourceField.COST_VARIANCE);
            if (v != null || getCost() == null || getBaselineCost() == null) return v;
            return Double.valueOf(getCost().doubleValue() - getBaselineCost().doubleValue());
        }

        public Duration getWork() { return Dur(ResourceField.WORK); }
        public void setWork(Duration value) { set(ResourceField.WORK, value); }
        public Duration getActualWork() { return Dur(ResourceField.ACTUAL_WORK); }
        public void setActualWork(Duration value) { set(ResourceField.ACTUAL_WORK, value); }
        public Duration getRemainingWork() { return Dur(ResourceField.REMAINING_WORK); }
        public void setRemainingWork(Duration value) { set(ResourceField.REMAINING_WORK, value); }
        public Duration getRegularWork() { return Dur(ResourceField.REGULAR_WORK); }
        public void setRegularWork(Duration value) { set(ResourceField.REGULAR_WORK, value); }
        public Duration getOvertimeWork() { return Dur(ResourceField.OVERTIME_WORK); }
        public void setOvertimeWork(Duration value) { set(ResourceField.OVERTIME_WORK, value); }
        public Duration getActualOvertimeWork() { return Dur(ResourceField.ACTUAL_OVERTIME_WORK); }
        public void setActualOvertimeWork(Duration value) { set(ResourceField.ACTUAL_OVERTIME_WORK, value); }
        public Duration getRemainingOvertimeWork() { return Dur(ResourceField.REMAINING_OVERTIME_WORK); }
        public void setRemainingOvertimeWork(Duration value) { set(ResourceField.REMAINING_OVERTIME_WORK, value); }
        public Duration getWorkVariance()
        {
            Duration v = Dur(ResourceField.WORK_VARIANCE);
            Duration work = getWork(), baseline = getBaselineWork();
            if (v != null || work == null || baseline == null) return v;
            return Duration.getInstance(work.getDuration() - baseline.convertUnits(work.getUnits(), parentFile.getProjectHeader()).getDuration(), work.getUnits());
        }

        private static ResourceField Baseline(int n, string what) { return ResourceField.Named(n == 0 ? "BASELINE_" + what : "BASELINE" + n + "_" + what); }
        public Number getBaselineCost() { return getBaselineCost(0); }
        public Number getBaselineCost(int n) { return Num(Baseline(n, "COST")); }
        public void setBaselineCost(int n, Number value) { set(Baseline(n, "COST"), value); }
        public Duration getBaselineWork() { return getBaselineWork(0); }
        public Duration getBaselineWork(int n) { return Dur(Baseline(n, "WORK")); }
        public void setBaselineWork(int n, Duration value) { set(Baseline(n, "WORK"), value); }

        // Custom fields: Text1-30, Number1-20, Flag1-20, Date/Start/Finish/Duration/Cost1-10.
        public string getText(int n) { return Text(ResourceField.Named("TEXT" + n)); }
        public Number getNumber(int n) { return Num(ResourceField.Named("NUMBER" + n)); }
        public bool getFlag(int n) { return Flag(ResourceField.Named("FLAG" + n)); }
        public Date getDate(int n) { return When(ResourceField.Named("DATE" + n)); }
        public Date getStart(int n) { return When(ResourceField.Named("START" + n)); }
        public Date getFinish(int n) { return When(ResourceField.Named("FINISH" + n)); }
        public Duration getDuration(int n) { return Dur(ResourceField.Named("DURATION" + n)); }
        public Number getCost(int n) { return Num(ResourceField.Named("COST" + n)); }

        public string getText1() { return getText(1); }
        public string getText2() { return getText(2); }
        public string getText3() { return getText(3); }
        public string getText4() { return getText(4); }
        public string getText5() { return getText(5); }
        public string getText6() { return getText(6); }
        public string getText7() { return getText(7); }
        public string getText8() { return getText(8); }
        public string getText9() { return getText(9); }
        public string getText10() { return getText(10); }
        public string getText11() { return getText(11); }
        public string getText12() { return getText(12); }
        public string getText13() { return getText(13); }
        public string getText14() { return getText(14); }
        public string getText15() { return getText(15); }
        public string getText16() { return getText(16); }
        public string getText17() { return getText(17); }
        public string getText18() { return getText(18); }
        public string getText19() { return getText(19); }
        public string getText20() { return getText(20); }
        public string getText21() { return getText(21); }
        public string getText22() { return getText(22); }
        public string getText23() { return getText(23); }
        public string getText24() { return getText(24); }
        public string getText25() { return getText(25); }
        public string getText26() { return getText(26); }
        public string getText27() { return getText(27); }
        public string getText28() { return getText(28); }
        public string getText29() { return getText(29); }
        public string getText30() { return getText(30); }
        public Number getNumber1() { return getNumber(1); }
        public Number getNumber2() { return getNumber(2); }
        public Number getNumber3() { return getNumber(3); }
        public Number getNumber4() { return getNumber(4); }
        public Number getNumber5() { return getNumber(5); }
        public Number getNumber6() { return getNumber(6); }
        public Number getNumber7() { return getNumber(7); }
        public Number getNumber8() { return getNumber(8); }
        public Number getNumber9() { return getNumber(9); }
        public Number getNumber10() { return getNumber(10); }
        public Number getNumber11() { return getNumber(11); }
        public Number getNumber12() { return getNumber(12); }
        public Number getNumber13() { return getNumber(13); }
        public Number getNumber14() { return getNumber(14); }
        public Number getNumber15() { return getNumber(15); }
        public Number getNumber16() { return getNumber(16); }
        public Number getNumber17() { return getNumber(17); }
        public Number getNumber18() { return getNumber(18); }
        public Number getNumber19() { return getNumber(19); }
        public Number getNumber20() { return getNumber(20); }
        public bool getFlag1() { return getFlag(1); }
        public bool getFlag2() { return getFlag(2); }
        public bool getFlag3() { return getFlag(3); }
        public bool getFlag4() { return getFlag(4); }
        public bool getFlag5() { return getFlag(5); }
        public bool getFlag6() { return getFlag(6); }
        public bool getFlag7() { return getFlag(7); }
        public bool getFlag8() { return getFlag(8); }
        public bool getFlag9() { return getFlag(9); }
        public bool getFlag10() { return getFlag(10); }
        public bool getFlag11() { return getFlag(11); }
        public bool getFlag12() { return getFlag(12); }
        public bool getFlag13() { return getFlag(13); }
        public bool getFlag14() { return getFlag(14); }
        public bool getFlag15() { return getFlag(15); }
        public bool getFlag16() { return getFlag(16); }
        public bool getFlag17() { return getFlag(17); }
        public bool getFlag18() { return getFlag(18); }
        public bool getFlag19() { return getFlag(19); }
        public bool getFlag20() { return getFlag(20); }
        public Date getDate1() { return getDate(1); }
        public Date getDate2() { return getDate(2); }
        public Date getDate3() { return getDate(3); }
        public Date getDate4() { return getDate(4); }
        public Date getDate5() { return getDate(5); }
        public Date getDate6() { return getDate(6); }
        public Date getDate7() { return getDate(7); }
        public Date getDate8() { return getDate(8); }
        public Date getDate9() { return getDate(9); }
        public Date getDate10() { return getDate(10); }
        public Date getStart1() { return getStart(1); }
        public Date getStart2() { return getStart(2); }
        public Date getStart3() { return getStart(3); }
        public Date getStart4() { return getStart(4); }
        public Date getStart5() { return getStart(5); }
        public Date getStart6() { return getStart(6); }
        public Date getStart7() { return getStart(7); }
        public Date getStart8() { return getStart(8); }
        public Date getStart9() { return getStart(9); }
        public Date getStart10() { return getStart(10); }
        public Date getFinish1() { return getFinish(1); }
        public Date getFinish2() { return getFinish(2); }
        public Date getFinish3() { return getFinish(3); }
        public Date getFinish4() { return getFinish(4); }
        public Date getFinish5() { return getFinish(5); }
        public Date getFinish6() { return getFinish(6); }
        public Date getFinish7() { return getFinish(7); }
        public Date getFinish8() { return getFinish(8); }
        public Date getFinish9() { return getFinish(9); }
        public Date getFinish10() { return getFinish(10); }
        public Duration getDuration1() { return getDuration(1); }
        public Duration getDuration2() { return getDuration(2); }
        public Duration getDuration3() { return getDuration(3); }
        public Duration getDuration4() { return getDuration(4); }
        public Duration getDuration5() { return getDuration(5); }
        public Duration getDuration6() { return getDuration(6); }
        public Duration getDuration7() { return getDuration(7); }
        public Duration getDuration8() { return getDuration(8); }
        public Duration getDuration9() { return getDuration(9); }
        public Duration getDuration10() { return getDuration(10); }
        public Number getCost1() { return getCost(1); }
        public Number getCost2() { return getCost(2); }
        public Number getCost3() { return getCost(3); }
        public Number getCost4() { return getCost(4); }
        public Number getCost5() { return getCost(5); }
        public Number getCost6() { return getCost(6); }
        public Number getCost7() { return getCost(7); }
        public Number getCost8() { return getCost(8); }
        public Number getCost9() { return getCost(9); }
        public Number getCost10() { return getCost(10); }

        public override string ToString() { return "[Resource id=" + getID() + " uniqueID=" + getUniqueID() + " name=" + getName() + "]"; }
    }

    public sealed class ResourceAssignment
    {
        private readonly ProjectFile parentFile;
        private readonly Task task;
        private Resource resource;
        private Integer resourceUniqueID;
        private Number units, cost, actualCost, remainingCost;
        private Duration work, actualWork, remainingWork, overtimeWork, actualOvertimeWork, delay;
        private Date start, finish, actualStart, actualFinish;
        private WorkContour workContour;
        private readonly java.util.ArrayList timephasedPlanned = new java.util.ArrayList();
        private readonly java.util.ArrayList timephasedComplete = new java.util.ArrayList();

        internal ResourceAssignment(ProjectFile file, Task task) { parentFile = file; this.task = task; }

        public Task getTask() { return task; }
        public Resource getResource() { return resource; }
        /// <summary>Links the resource and records its unique ID; the resource lists this assignment.</summary>
        public void setResource(Resource value)
        {
            if (resource != null) resource.Assignments.remove((object)this);
            resource = value;
            if (value != null) { resourceUniqueID = value.getUniqueID(); value.Assignments.add(this); }
        }
        public Integer getResourceUniqueID() { return resource != null ? resource.getUniqueID() : resourceUniqueID; }

        /// <summary>Units in percent (100 = full time).</summary>
        public Number getUnits() { return units; }
        public void setUnits(Number value) { units = value; }
        public Duration getWork() { return work; }
        public void setWork(Duration value) { work = value; }
        public Duration getActualWork() { return actualWork; }
        public void setActualWork(Duration value) { actualWork = value; }
        public Duration getRemainingWork() { return remainingWork; }
        public void setRemainingWork(Duration value) { remainingWork = value; }
        public Duration getOvertimeWork() { return overtimeWork; }
        public void setOvertimeWork(Duration value) { overtimeWork = value; }
        public Duration getActualOvertimeWork() { return actualOvertimeWork; }
        public void setActualOvertimeWork(Duration value) { actualOvertimeWork = value; }
        public Number getCost() { return cost; }
        public void setCost(Number value) { cost = value; }
        public Number getActualCost() { return actualCost; }
        public void setActualCost(Number value) { actualCost = value; }
        public Number getRemainingCost() { return remainingCost; }
        public void setRemainingCost(Number value) { remainingCost = value; }
        public Duration getDelay() { return delay; }
        public void setDelay(Duration value) { delay = value; }
        /// <summary>An assignment without dates of its own spans its task.</summary>
        public Date getStart() { return start ?? (task == null ? null : task.getStart()); }
        public void setStart(Date value) { start = value; }
        public Date getFinish() { return finish ?? (task == null ? null : task.getFinish()); }
        public void setFinish(Date value) { finish = value; }
        public Date getActualStart() { return actualStart; }
        public void setActualStart(Date value) { actualStart = value; }
        public Date getActualFinish() { return actualFinish; }
        public void setActualFinish(Date value) { actualFinish = value; }
        public WorkContour getWorkContour() { return workContour; }
        public void setWorkContour(WorkContour value) { workContour = value; }

        /// <summary>Planned (remaining) work per period, as TimephasedResourceAssignment items.</summary>
        public List getTimephasedPlanned() { return timephasedPlanned; }
        /// <summary>Completed (actual) work per period.</summary>
        public List getTimephasedComplete() { return timephasedComplete; }

        /// <summary>
        /// Periods inside the assignment in which no work is planned (the gaps of a split
        /// assignment), as DateRange items; ProjectCalendar.getWork leaves them out.
        /// </summary>
        public List getTimephasedExceptions()
        {
            java.util.ArrayList result = new java.util.ArrayList();
            foreach (java.util.List list in new java.util.List[] { timephasedComplete, timephasedPlanned })
                foreach (TimephasedResourceAssignment t in list)
                    if (t.getTotalWork() != null && t.getTotalWork().getDuration() == 0 && t.getStart() != null && t.getFinish() != null)
                        result.add(new DateRange(t.getStart(), t.getFinish()));
            return result;
        }

        /// <summary>Removes the assignment from its task, its resource and the file.</summary>
        public void remove()
        {
            task.Assignments.remove((object)this);
            if (resource != null) resource.Assignments.remove((object)this);
            parentFile.RemoveAssignment(this);
        }
    }

    /// <summary>Work of an assignment over one period, as MSPDI timephased data gives it.</summary>
    public sealed class TimephasedResourceAssignment
    {
        private readonly Date start, finish;
        private readonly Duration totalWork, workPerDay;
        private readonly Number units;

        public TimephasedResourceAssignment(Date start, Date finish, Duration totalWork, Duration workPerDay, Number units)
        {
            this.start = start; this.finish = finish; this.totalWork = totalWork; this.workPerDay = workPerDay; this.units = units;
        }

        public Date getStart() { return start; }
        public Date getFinish() { return finish; }
        public Duration getTotalWork() { return totalWork; }
        public Duration getWorkPerDay() { return workPerDay; }
        /// <summary>Units in percent over the period.</summary>
        public Number getUnits() { return units; }
    }
}
