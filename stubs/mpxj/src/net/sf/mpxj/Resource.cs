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

        public ProjectFile getParentFile() { return parentFile; }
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
        public void setText(int n, string value) { set(ResourceField.Named("TEXT" + n), value); }
        public Number getNumber(int n) { return Num(ResourceField.Named("NUMBER" + n)); }
        public void setNumber(int n, Number value) { set(ResourceField.Named("NUMBER" + n), value); }
        public bool getFlag(int n) { return Flag(ResourceField.Named("FLAG" + n)); }
        public void setFlag(int n, bool value) { Flag(ResourceField.Named("FLAG" + n), value); }
        public Date getDate(int n) { return When(ResourceField.Named("DATE" + n)); }
        public void setDate(int n, Date value) { set(ResourceField.Named("DATE" + n), value); }
        public Date getStart(int n) { return When(ResourceField.Named("START" + n)); }
        public void setStart(int n, Date value) { set(ResourceField.Named("START" + n), value); }
        public Date getFinish(int n) { return When(ResourceField.Named("FINISH" + n)); }
        public void setFinish(int n, Date value) { set(ResourceField.Named("FINISH" + n), value); }
        public Duration getDuration(int n) { return Dur(ResourceField.Named("DURATION" + n)); }
        public void setDuration(int n, Duration value) { set(ResourceField.Named("DURATION" + n), value); }
        public Number getCost(int n) { return Num(ResourceField.Named("COST" + n)); }
        public void setCost(int n, Number value) { set(ResourceField.Named("COST" + n), value); }

        public string getText1() { return getText(1); } public void setText1(string value) { setText(1, value); }
        public string getText2() { return getText(2); } public void setText2(string value) { setText(2, value); }
        public string getText3() { return getText(3); } public void setText3(string value) { setText(3, value); }
        public string getText4() { return getText(4); } public void setText4(string value) { setText(4, value); }
        public string getText5() { return getText(5); } public void setText5(string value) { setText(5, value); }
        public string getText6() { return getText(6); } public void setText6(string value) { setText(6, value); }
        public string getText7() { return getText(7); } public void setText7(string value) { setText(7, value); }
        public string getText8() { return getText(8); } public void setText8(string value) { setText(8, value); }
        public string getText9() { return getText(9); } public void setText9(string value) { setText(9, value); }
        public string getText10() { return getText(10); } public void setText10(string value) { setText(10, value); }
        public string getText11() { return getText(11); } public void setText11(string value) { setText(11, value); }
        public string getText12() { return getText(12); } public void setText12(string value) { setText(12, value); }
        public string getText13() { return getText(13); } public void setText13(string value) { setText(13, value); }
        public string getText14() { return getText(14); } public void setText14(string value) { setText(14, value); }
        public string getText15() { return getText(15); } public void setText15(string value) { setText(15, value); }
        public string getText16() { return getText(16); } public void setText16(string value) { setText(16, value); }
        public string getText17() { return getText(17); } public void setText17(string value) { setText(17, value); }
        public string getText18() { return getText(18); } public void setText18(string value) { setText(18, value); }
        public string getText19() { return getText(19); } public void setText19(string value) { setText(19, value); }
        public string getText20() { return getText(20); } public void setText20(string value) { setText(20, value); }
        public string getText21() { return getText(21); } public void setText21(string value) { setText(21, value); }
        public string getText22() { return getText(22); } public void setText22(string value) { setText(22, value); }
        public string getText23() { return getText(23); } public void setText23(string value) { setText(23, value); }
        public string getText24() { return getText(24); } public void setText24(string value) { setText(24, value); }
        public string getText25() { return getText(25); } public void setText25(string value) { setText(25, value); }
        public string getText26() { return getText(26); } public void setText26(string value) { setText(26, value); }
        public string getText27() { return getText(27); } public void setText27(string value) { setText(27, value); }
        public string getText28() { return getText(28); } public void setText28(string value) { setText(28, value); }
        public string getText29() { return getText(29); } public void setText29(string value) { setText(29, value); }
        public string getText30() { return getText(30); } public void setText30(string value) { setText(30, value); }
        public Number getNumber1() { return getNumber(1); } public void setNumber1(Number value) { setNumber(1, value); }
        public Number getNumber2() { return getNumber(2); } public void setNumber2(Number value) { setNumber(2, value); }
        public Number getNumber3() { return getNumber(3); } public void setNumber3(Number value) { setNumber(3, value); }
        public Number getNumber4() { return getNumber(4); } public void setNumber4(Number value) { setNumber(4, value); }
        public Number getNumber5() { return getNumber(5); } public void setNumber5(Number value) { setNumber(5, value); }
        public Number getNumber6() { return getNumber(6); } public void setNumber6(Number value) { setNumber(6, value); }
        public Number getNumber7() { return getNumber(7); } public void setNumber7(Number value) { setNumber(7, value); }
        public Number getNumber8() { return getNumber(8); } public void setNumber8(Number value) { setNumber(8, value); }
        public Number getNumber9() { return getNumber(9); } public void setNumber9(Number value) { setNumber(9, value); }
        public Number getNumber10() { return getNumber(10); } public void setNumber10(Number value) { setNumber(10, value); }
        public Number getNumber11() { return getNumber(11); } public void setNumber11(Number value) { setNumber(11, value); }
        public Number getNumber12() { return getNumber(12); } public void setNumber12(Number value) { setNumber(12, value); }
        public Number getNumber13() { return getNumber(13); } public void setNumber13(Number value) { setNumber(13, value); }
        public Number getNumber14() { return getNumber(14); } public void setNumber14(Number value) { setNumber(14, value); }
        public Number getNumber15() { return getNumber(15); } public void setNumber15(Number value) { setNumber(15, value); }
        public Number getNumber16() { return getNumber(16); } public void setNumber16(Number value) { setNumber(16, value); }
        public Number getNumber17() { return getNumber(17); } public void setNumber17(Number value) { setNumber(17, value); }
        public Number getNumber18() { return getNumber(18); } public void setNumber18(Number value) { setNumber(18, value); }
        public Number getNumber19() { return getNumber(19); } public void setNumber19(Number value) { setNumber(19, value); }
        public Number getNumber20() { return getNumber(20); } public void setNumber20(Number value) { setNumber(20, value); }
        public bool getFlag1() { return getFlag(1); } public void setFlag1(bool value) { setFlag(1, value); }
        public bool getFlag2() { return getFlag(2); } public void setFlag2(bool value) { setFlag(2, value); }
        public bool getFlag3() { return getFlag(3); } public void setFlag3(bool value) { setFlag(3, value); }
        public bool getFlag4() { return getFlag(4); } public void setFlag4(bool value) { setFlag(4, value); }
        public bool getFlag5() { return getFlag(5); } public void setFlag5(bool value) { setFlag(5, value); }
        public bool getFlag6() { return getFlag(6); } public void setFlag6(bool value) { setFlag(6, value); }
        public bool getFlag7() { return getFlag(7); } public void setFlag7(bool value) { setFlag(7, value); }
        public bool getFlag8() { return getFlag(8); } public void setFlag8(bool value) { setFlag(8, value); }
        public bool getFlag9() { return getFlag(9); } public void setFlag9(bool value) { setFlag(9, value); }
        public bool getFlag10() { return getFlag(10); } public void setFlag10(bool value) { setFlag(10, value); }
        public bool getFlag11() { return getFlag(11); } public void setFlag11(bool value) { setFlag(11, value); }
        public bool getFlag12() { return getFlag(12); } public void setFlag12(bool value) { setFlag(12, value); }
        public bool getFlag13() { return getFlag(13); } public void setFlag13(bool value) { setFlag(13, value); }
        public bool getFlag14() { return getFlag(14); } public void setFlag14(bool value) { setFlag(14, value); }
        public bool getFlag15() { return getFlag(15); } public void setFlag15(bool value) { setFlag(15, value); }
        public bool getFlag16() { return getFlag(16); } public void setFlag16(bool value) { setFlag(16, value); }
        public bool getFlag17() { return getFlag(17); } public void setFlag17(bool value) { setFlag(17, value); }
        public bool getFlag18() { return getFlag(18); } public void setFlag18(bool value) { setFlag(18, value); }
        public bool getFlag19() { return getFlag(19); } public void setFlag19(bool value) { setFlag(19, value); }
        public bool getFlag20() { return getFlag(20); } public void setFlag20(bool value) { setFlag(20, value); }
        public Date getDate1() { return getDate(1); } public void setDate1(Date value) { setDate(1, value); }
        public Date getDate2() { return getDate(2); } public void setDate2(Date value) { setDate(2, value); }
        public Date getDate3() { return getDate(3); } public void setDate3(Date value) { setDate(3, value); }
        public Date getDate4() { return getDate(4); } public void setDate4(Date value) { setDate(4, value); }
        public Date getDate5() { return getDate(5); } public void setDate5(Date value) { setDate(5, value); }
        public Date getDate6() { return getDate(6); } public void setDate6(Date value) { setDate(6, value); }
        public Date getDate7() { return getDate(7); } public void setDate7(Date value) { setDate(7, value); }
        public Date getDate8() { return getDate(8); } public void setDate8(Date value) { setDate(8, value); }
        public Date getDate9() { return getDate(9); } public void setDate9(Date value) { setDate(9, value); }
        public Date getDate10() { return getDate(10); } public void setDate10(Date value) { setDate(10, value); }
        public Date getStart1() { return getStart(1); } public void setStart1(Date value) { setStart(1, value); }
        public Date getStart2() { return getStart(2); } public void setStart2(Date value) { setStart(2, value); }
        public Date getStart3() { return getStart(3); } public void setStart3(Date value) { setStart(3, value); }
        public Date getStart4() { return getStart(4); } public void setStart4(Date value) { setStart(4, value); }
        public Date getStart5() { return getStart(5); } public void setStart5(Date value) { setStart(5, value); }
        public Date getStart6() { return getStart(6); } public void setStart6(Date value) { setStart(6, value); }
        public Date getStart7() { return getStart(7); } public void setStart7(Date value) { setStart(7, value); }
        public Date getStart8() { return getStart(8); } public void setStart8(Date value) { setStart(8, value); }
        public Date getStart9() { return getStart(9); } public void setStart9(Date value) { setStart(9, value); }
        public Date getStart10() { return getStart(10); } public void setStart10(Date value) { setStart(10, value); }
        public Date getFinish1() { return getFinish(1); } public void setFinish1(Date value) { setFinish(1, value); }
        public Date getFinish2() { return getFinish(2); } public void setFinish2(Date value) { setFinish(2, value); }
        public Date getFinish3() { return getFinish(3); } public void setFinish3(Date value) { setFinish(3, value); }
        public Date getFinish4() { return getFinish(4); } public void setFinish4(Date value) { setFinish(4, value); }
        public Date getFinish5() { return getFinish(5); } public void setFinish5(Date value) { setFinish(5, value); }
        public Date getFinish6() { return getFinish(6); } public void setFinish6(Date value) { setFinish(6, value); }
        public Date getFinish7() { return getFinish(7); } public void setFinish7(Date value) { setFinish(7, value); }
        public Date getFinish8() { return getFinish(8); } public void setFinish8(Date value) { setFinish(8, value); }
        public Date getFinish9() { return getFinish(9); } public void setFinish9(Date value) { setFinish(9, value); }
        public Date getFinish10() { return getFinish(10); } public void setFinish10(Date value) { setFinish(10, value); }
        public Duration getDuration1() { return getDuration(1); } public void setDuration1(Duration value) { setDuration(1, value); }
        public Duration getDuration2() { return getDuration(2); } public void setDuration2(Duration value) { setDuration(2, value); }
        public Duration getDuration3() { return getDuration(3); } public void setDuration3(Duration value) { setDuration(3, value); }
        public Duration getDuration4() { return getDuration(4); } public void setDuration4(Duration value) { setDuration(4, value); }
        public Duration getDuration5() { return getDuration(5); } public void setDuration5(Duration value) { setDuration(5, value); }
        public Duration getDuration6() { return getDuration(6); } public void setDuration6(Duration value) { setDuration(6, value); }
        public Duration getDuration7() { return getDuration(7); } public void setDuration7(Duration value) { setDuration(7, value); }
        public Duration getDuration8() { return getDuration(8); } public void setDuration8(Duration value) { setDuration(8, value); }
        public Duration getDuration9() { return getDuration(9); } public void setDuration9(Duration value) { setDuration(9, value); }
        public Duration getDuration10() { return getDuration(10); } public void setDuration10(Duration value) { setDuration(10, value); }
        public Number getCost1() { return getCost(1); } public void setCost1(Number value) { setCost(1, value); }
        public Number getCost2() { return getCost(2); } public void setCost2(Number value) { setCost(2, value); }
        public Number getCost3() { return getCost(3); } public void setCost3(Number value) { setCost(3, value); }
        public Number getCost4() { return getCost(4); } public void setCost4(Number value) { setCost(4, value); }
        public Number getCost5() { return getCost(5); } public void setCost5(Number value) { setCost(5, value); }
        public Number getCost6() { return getCost(6); } public void setCost6(Number value) { setCost(6, value); }
        public Number getCost7() { return getCost(7); } public void setCost7(Number value) { setCost(7, value); }
        public Number getCost8() { return getCost(8); } public void setCost8(Number value) { setCost(8, value); }
        public Number getCost9() { return getCost(9); } public void setCost9(Number value) { setCost(9, value); }
        public Number getCost10() { return getCost(10); } public void setCost10(Number value) { setCost(10, value); }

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
        internal void SetResourceUniqueID(Integer value) { resourceUniqueID = value; }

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
