// Stand-in for net.sf.mpxj.Task of the MPXJ plan-file library, written from the program's
// calls: a task's values are held per TaskField; links, children, assignments and the parent
// are kept as objects. A few values are worked out when the file holds none (variances,
// resource initials, complete through).
using System;
using System.Collections.Generic;
using System.Text;
using Boolean = java.lang.Boolean;
using Double = java.lang.Double;
using Integer = java.lang.Integer;
using Number = java.lang.Number;
using Date = java.util.Date;
using List = java.util.List;

namespace net.sf.mpxj
{
    /// <summary>Holds field values by field type for tasks and resources.</summary>
    public abstract class FieldContainer
    {
        private readonly Dictionary<FieldType, object> values = new Dictionary<FieldType, object>();

        public object getCurrentValue(FieldType field) { object v; return field != null && values.TryGetValue(field, out v) ? v : null; }
        public void set(FieldType field, object value) { if (value == null) values.Remove(field); else values[field] = value; }
        internal IEnumerable<FieldType> SetFields { get { return values.Keys; } }

        protected bool Flag(FieldType field) { Boolean b = getCurrentValue(field) as Boolean; return b != null && b.booleanValue(); }
        protected void Flag(FieldType field, bool value) { set(field, Boolean.valueOf(value)); }
        protected Number Num(FieldType field) { return getCurrentValue(field) as Number; }
        protected Date When(FieldType field) { return getCurrentValue(field) as Date; }
        protected Duration Dur(FieldType field) { return getCurrentValue(field) as Duration; }
        protected string Text(FieldType field) { return getCurrentValue(field) as string; }
    }

    public sealed class Task : FieldContainer, IComparable
    {
        private readonly ProjectFile parentFile;
        private Task parent;
        private readonly java.util.ArrayList children = new java.util.ArrayList();
        private List predecessors = new java.util.ArrayList();
        private List successors = new java.util.ArrayList();
        private readonly java.util.ArrayList assignments = new java.util.ArrayList();
        private ProjectCalendar calendar;
        private SubProject subProject;
        private List splits;
        private Duration splitCompleteDuration;

        internal Task(ProjectFile file, Task parent) { parentFile = file; this.parent = parent; }

        public ProjectFile getParentFile() { return parentFile; }
        public Task getParentTask() { return parent; }
        internal void SetParent(Task p) { parent = p; }
        public List getChildTasks() { return children; }
        internal java.util.ArrayList Children { get { return children; } }
        public List getPredecessors() { return predecessors; }
        public List getSuccessors() { return successors; }
        public void setPredecessors(List list) { predecessors = list ?? new java.util.ArrayList(); }
        public void setSuccessors(List list) { successors = list ?? new java.util.ArrayList(); }
        public List getResourceAssignments() { return assignments; }
        internal java.util.ArrayList Assignments { get { return assignments; } }
        public ProjectCalendar getCalendar() { return calendar; }
        public void setCalendar(ProjectCalendar value) { calendar = value; }
        public SubProject getSubProject() { return subProject; }
        public void setSubProject(SubProject value) { subProject = value; }
        /// <summary>
        /// Always null in this stub, because nothing in the class ever assigns the field. MPXJ
        /// returns the split periods read from the file.
        /// </summary>
        public List getSplits() { return splits; }
        public Duration getSplitCompleteDuration() { return splitCompleteDuration; }

        /// <summary>Adds a link making this task follow <paramref name="target"/>; both tasks record it.</summary>
        public Relation addPredecessor(Task target, RelationType type, Duration lag)
        {
            // Always appends a new relation, even when this task already has one to the same
            // target with the same type and lag. MPXJ returns that existing relation instead, so
            // repeated calls here leave duplicate links in both tasks' lists.
            Relation relation = new Relation(this, target, type, lag);
            predecessors.add(relation);
            target.successors.add(new Relation(target, this, type, lag));
            return relation;
        }

        /// <summary>Assigns a resource at 100% for the task's work.</summary>
        public ResourceAssignment addResourceAssignment(Resource resource)
        {
            // Always creates a new assignment, even when the resource is already assigned to this
            // task. MPXJ returns the existing assignment for that resource instead, so a second
            // call here yields a second assignment.
            ResourceAssignment assignment = new ResourceAssignment(parentFile, this);
            assignment.setResource(resource);
            assignment.setUnits(Double.valueOf(100));
            assignment.setWork(getWork());
            assignment.setStart(getStart());
            assignment.setFinish(getFinish());
            parentFile.AddAssignment(assignment);
            return assignment;
        }

        public Integer getID() { return Num(TaskField.ID) as Integer; }
        public void setID(Integer value) { set(TaskField.ID, value); }
        public Integer getUniqueID() { return Num(TaskField.UNIQUE_ID) as Integer; }
        public void setUniqueID(Integer value) { set(TaskField.UNIQUE_ID, value); }
        public Integer getOutlineLevel() { return Num(TaskField.OUTLINE_LEVEL) as Integer; }
        public void setOutlineLevel(Integer value) { set(TaskField.OUTLINE_LEVEL, value); }
        public string getOutlineNumber() { return Text(TaskField.OUTLINE_NUMBER); }
        public void setOutlineNumber(string value) { set(TaskField.OUTLINE_NUMBER, value); }
        public string getName() { return Text(TaskField.NAME); }
        public void setName(string value) { set(TaskField.NAME, value); }
        public string getNotes() { return Text(TaskField.NOTES) ?? ""; }
        public void setNotes(string value) { set(TaskField.NOTES, value); }
        public string getWBS() { return Text(TaskField.WBS); }
        public void setWBS(string value) { set(TaskField.WBS, value); }
        public string getContact() { return Text(TaskField.CONTACT); }
        public void setContact(string value) { set(TaskField.CONTACT, value); }
        public string getHyperlink() { return Text(TaskField.HYPERLINK); }
        public void setHyperlink(string value) { set(TaskField.HYPERLINK, value); }
        public string getHyperlinkAddress() { return Text(TaskField.HYPERLINK_ADDRESS); }
        public void setHyperlinkAddress(string value) { set(TaskField.HYPERLINK_ADDRESS, value); }
        public string getHyperlinkSubAddress() { return Text(TaskField.HYPERLINK_SUBADDRESS); }
        public void setHyperlinkSubAddress(string value) { set(TaskField.HYPERLINK_SUBADDRESS, value); }
        public string getStartText() { return Text(TaskField.START_TEXT); }
        public string getFinishText() { return Text(TaskField.FINISH_TEXT); }
        public string getDurationText() { return Text(TaskField.DURATION_TEXT); }

        /// <summary>The file's value, or else the assigned resources' initials joined by commas.</summary>
        public string getResourceInitials()
        {
            string value = Text(TaskField.RESOURCE_INITIALS);
            if (value != null || assignments.size() == 0) return value;
            StringBuilder sb = new StringBuilder();
            foreach (ResourceAssignment a in assignments)
            {
                Resource r = a.getResource();
                if (r == null) continue;
                if (sb.Length > 0) sb.Append(',');
                sb.Append(r.getInitials() ?? r.getName());
            }
            return sb.ToString();
        }

        public Date getStart() { return When(TaskField.START); }
        public void setStart(Date value) { set(TaskField.START, value); }
        public Date getFinish() { return When(TaskField.FINISH); }
        public void setFinish(Date value) { set(TaskField.FINISH, value); }
        public Date getActualStart() { return When(TaskField.ACTUAL_START); }
        public void setActualStart(Date value) { set(TaskField.ACTUAL_START, value); }
        public Date getActualFinish() { return When(TaskField.ACTUAL_FINISH); }
        public void setActualFinish(Date value) { set(TaskField.ACTUAL_FINISH, value); }
        public Date getEarlyStart() { return When(TaskField.EARLY_START); }
        public void setEarlyStart(Date value) { set(TaskField.EARLY_START, value); }
        public Date getEarlyFinish() { return When(TaskField.EARLY_FINISH); }
        public void setEarlyFinish(Date value) { set(TaskField.EARLY_FINISH, value); }
        public Date getLateStart() { return When(TaskField.LATE_START); }
        public void setLateStart(Date value) { set(TaskField.LATE_START, value); }
        public Date getLateFinish() { return When(TaskField.LATE_FINISH); }
        public void setLateFinish(Date value) { set(TaskField.LATE_FINISH, value); }
        public Date getPreleveledStart() { return When(TaskField.PRELEVELED_START); }
        public void setPreleveledStart(Date value) { set(TaskField.PRELEVELED_START, value); }
        public Date getPreleveledFinish() { return When(TaskField.PRELEVELED_FINISH); }
        public void setPreleveledFinish(Date value) { set(TaskField.PRELEVELED_FINISH, value); }
        public Date getConstraintDate() { return When(TaskField.CONSTRAINT_DATE); }
        public void setConstraintDate(Date value) { set(TaskField.CONSTRAINT_DATE, value); }
        public Date getDeadline() { return When(TaskField.DEADLINE); }
        public void setDeadline(Date value) { set(TaskField.DEADLINE, value); }
        public Date getCreateDate() { return When(TaskField.CREATED); }
        public void setCreateDate(Date value) { set(TaskField.CREATED, value); }
        public Date getResume() { return When(TaskField.RESUME); }
        public void setResume(Date value) { set(TaskField.RESUME, value); }
        public Date getStop() { return When(TaskField.STOP); }
        public void setStop(Date value) { set(TaskField.STOP, value); }

        public Duration getDuration() { return Dur(TaskField.DURATION); }
        public void setDuration(Duration value) { set(TaskField.DURATION, value); }
        public Duration getActualDuration() { return Dur(TaskField.ACTUAL_DURATION); }
        public void setActualDuration(Duration value) { set(TaskField.ACTUAL_DURATION, value); }
        public Duration getRemainingDuration() { return Dur(TaskField.REMAINING_DURATION); }
        public void setRemainingDuration(Duration value) { set(TaskField.REMAINING_DURATION, value); }
        public Duration getWork() { return Dur(TaskField.WORK); }
        public void setWork(Duration value) { set(TaskField.WORK, value); }
        public Duration getActualWork() { return Dur(TaskField.ACTUAL_WORK); }
        public void setActualWork(Duration value) { set(TaskField.ACTUAL_WORK, value); }
        public Duration getRemainingWork() { return Dur(TaskField.REMAINING_WORK); }
        public void setRemainingWork(Duration value) { set(TaskField.REMAINING_WORK, value); }
        public Duration getRegularWork() { return Dur(TaskField.REGULAR_WORK); }
        public void setRegularWork(Duration value) { set(TaskField.REGULAR_WORK, value); }
        public Duration getOvertimeWork() { return Dur(TaskField.OVERTIME_WORK); }
        public void setOvertimeWork(Duration value) { set(TaskField.OVERTIME_WORK, value); }
        public Duration getActualOvertimeWork() { return Dur(TaskField.ACTUAL_OVERTIME_WORK); }
        public void setActualOvertimeWork(Duration value) { set(TaskField.ACTUAL_OVERTIME_WORK, value); }
        public Duration getRemainingOvertimeWork() { return Dur(TaskField.REMAINING_OVERTIME_WORK); }
        public void setRemainingOvertimeWork(Duration value) { set(TaskField.REMAINING_OVERTIME_WORK, value); }
        public Duration getFreeSlack() { return Dur(TaskField.FREE_SLACK); }
        public void setFreeSlack(Duration value) { set(TaskField.FREE_SLACK, value); }
        public Duration getTotalSlack() { return Dur(TaskField.TOTAL_SLACK); }
        public void setTotalSlack(Duration value) { set(TaskField.TOTAL_SLACK, value); }
        public Duration getStartSlack() { return Dur(TaskField.START_SLACK); }
        public void setStartSlack(Duration value) { set(TaskField.START_SLACK, value); }
        public Duration getFinishSlack() { return Dur(TaskField.FINISH_SLACK); }
        public void setFinishSlack(Duration value) { set(TaskField.FINISH_SLACK, value); }
        public Duration getLevelingDelay() { return Dur(TaskField.LEVELING_DELAY); }
        public void setLevelingDelay(Duration value) { set(TaskField.LEVELING_DELAY, value); }

        /// <summary>Duration minus baseline duration, in the duration's unit, when both are known.</summary>
        public Duration getDurationVariance()
        {
            Duration v = Dur(TaskField.DURATION_VARIANCE);
            return v ?? Difference(getDuration(), getBaselineDuration());
        }

        private Duration Difference(Duration value, Duration baseline)
        {
            if (value == null || baseline == null) return null;
            ProjectHeader header = parentFile.getProjectHeader();
            return Duration.getInstance(value.getDuration() - baseline.convertUnits(value.getUnits(), header).getDuration(), value.getUnits());
        }

        public Number getCost() { return Num(TaskField.COST); }
        public void setCost(Number value) { set(TaskField.COST, value); }
        public Number getActualCost() { return Num(TaskField.ACTUAL_COST); }
        public void setActualCost(Number value) { set(TaskField.ACTUAL_COST, value); }
        public Number getRemainingCost() { return Num(TaskField.REMAINING_COST); }
        public void setRemainingCost(Number value) { set(TaskField.REMAINING_COST, value); }
        public Number getFixedCost() { return Num(TaskField.FIXED_COST); }
        public void setFixedCost(Number value) { set(TaskField.FIXED_COST, value); }
        public Number getOvertimeCost() { return Num(TaskField.OVERTIME_COST); }
        public void setOvertimeCost(Number value) { set(TaskField.OVERTIME_COST, value); }
        public Number getActualOvertimeCost() { return Num(TaskField.ACTUAL_OVERTIME_COST); }
        public void setActualOvertimeCost(Number value) { set(TaskField.ACTUAL_OVERTIME_COST, value); }
        public Number getRemainingOvertimeCost() { return Num(TaskField.REMAINING_OVERTIME_COST); }
        public void setRemainingOvertimeCost(Number value) { set(TaskField.REMAINING_OVERTIME_COST, value); }
        public Number getCostVariance()
        {
            Number v = Num(TaskField.COST_VARIANCE);
            if (v != null || getCost() == null || getBaselineCost() == null) return v;
            return Double.valueOf(getCost().doubleValue() - getBaselineCost().doubleValue());
        }
        public Number getPercentageComplete() { return Num(TaskField.PERCENT_COMPLETE); }
        public void setPercentageComplete(Number value) { set(TaskField.PERCENT_COMPLETE, value); }
        /// <summary>
        /// The date the task is done through, when the file gives none: the percent complete of the
        /// duration worked from the actual start; at 100 % the actual finish.
        /// </summary>
        public Date getCompleteThrough()
        {
            Date value = When(TaskField.COMPLETE_THROUGH);
            double percent = getPercentageComplete() == null ? 0 : getPercentageComplete().doubleValue();
            if (value != null || percent <= 0) return value;
            if (percent >= 100) return getActualFinish();
            ProjectCalendar cal = calendar ?? parentFile.getCalendar();
            if (getActualStart() == null || getDuration() == null || cal == null) return null;
            return cal.getDate(getActualStart(), Duration.getInstance(getDuration().getDuration() * percent / 100, getDuration().getUnits()), false);
        }
        public Number getPercentageWorkComplete() { return Num(TaskField.PERCENT_WORK_COMPLETE); }
        public void setPercentageWorkComplete(Number value) { set(TaskField.PERCENT_WORK_COMPLETE, value); }
        public Number getPhysicalPercentComplete() { return Num(TaskField.PHYSICAL_PERCENT_COMPLETE); }
        public void setPhysicalPercentComplete(Number value) { set(TaskField.PHYSICAL_PERCENT_COMPLETE, value); }

        public Priority getPriority() { return getCurrentValue(TaskField.PRIORITY) as Priority; }
        public void setPriority(Priority value) { set(TaskField.PRIORITY, value); }
        public TaskType getType() { return getCurrentValue(TaskField.TYPE) as TaskType; }
        public void setType(TaskType value) { set(TaskField.TYPE, value); }
        public TaskMode getTaskMode() { return getCurrentValue(TaskField.TASK_MODE) as TaskMode ?? TaskMode.AUTO_SCHEDULED; }
        public void setTaskMode(TaskMode value) { set(TaskField.TASK_MODE, value); }
        public ConstraintType getConstraintType() { return getCurrentValue(TaskField.CONSTRAINT_TYPE) as ConstraintType; }
        public void setConstraintType(ConstraintType value) { set(TaskField.CONSTRAINT_TYPE, value); }
        public AccrueType getFixedCostAccrual() { return getCurrentValue(TaskField.FIXED_COST_ACCRUAL) as AccrueType; }
        public void setFixedCostAccrual(AccrueType value) { set(TaskField.FIXED_COST_ACCRUAL, value); }

        public bool getMilestone() { return Flag(TaskField.MILESTONE); }
        public void setMilestone(bool value) { Flag(TaskField.MILESTONE, value); }
        public bool getSummary() { return Flag(TaskField.SUMMARY); }
        public void setSummary(bool value) { Flag(TaskField.SUMMARY, value); }
        public bool getCritical() { return Flag(TaskField.CRITICAL); }
        public void setCritical(bool value) { Flag(TaskField.CRITICAL, value); }
        public bool getMarked() { return Flag(TaskField.MARKED); }
        public void setMarked(bool value) { Flag(TaskField.MARKED, value); }
        public bool getEstimated() { return Flag(TaskField.ESTIMATED); }
        public void setEstimated(bool value) { Flag(TaskField.ESTIMATED, value); }
        public bool getEffortDriven() { return Flag(TaskField.EFFORT_DRIVEN); }
        public void setEffortDriven(bool value) { Flag(TaskField.EFFORT_DRIVEN, value); }
        /// <summary>True unless the file marks the task inactive.</summary>
        public bool getActive() { return getCurrentValue(TaskField.ACTIVE) == null || Flag(TaskField.ACTIVE); }
        public void setActive(bool value) { Flag(TaskField.ACTIVE, value); }
        public bool getHideBar() { return Flag(TaskField.HIDEBAR); }
        public void setHideBar(bool value) { Flag(TaskField.HIDEBAR, value); }
        public bool getRollup() { return Flag(TaskField.ROLLUP); }
        public void setRollup(bool value) { Flag(TaskField.ROLLUP, value); }
        public bool getRecurring() { return Flag(TaskField.RECURRING); }
        public void setRecurring(bool value) { Flag(TaskField.RECURRING, value); }
        /// <summary>Recurrence details are not kept; a recurring task reports none.</summary>
        public object getRecurringTask() { return null; }
        public bool getLinkedFields() { return Flag(TaskField.LINKED_FIELDS); }
        public bool getLevelAssignments() { return Flag(TaskField.LEVEL_ASSIGNMENTS); }
        public void setLevelAssignments(bool value) { Flag(TaskField.LEVEL_ASSIGNMENTS, value); }
        public bool getLevelingCanSplit() { return Flag(TaskField.LEVELING_CAN_SPLIT); }
        public void setLevelingCanSplit(bool value) { Flag(TaskField.LEVELING_CAN_SPLIT, value); }
        public bool getIgnoreResourceCalendar() { return Flag(TaskField.IGNORE_RESOURCE_CALENDAR); }
        public void setIgnoreResourceCalendar(bool value) { Flag(TaskField.IGNORE_RESOURCE_CALENDAR, value); }
        public bool getExternalTask() { return Flag(TaskField.EXTERNAL_TASK); }
        public void setExternalTask(bool value) { Flag(TaskField.EXTERNAL_TASK, value); }
        public bool getNull() { return Flag(TaskField.NULL); }
        public void setNull(bool value) { Flag(TaskField.NULL, value); }
        public void setOverAllocated(bool value) { Flag(TaskField.OVERALLOCATED, value); }

        public Integer getSubprojectTaskID() { return Num(TaskField.SUBPROJECT_TASK_ID) as Integer; }
        public Integer getSubprojectTaskUniqueID() { return Num(TaskField.SUBPROJECT_TASK_UNIQUE_ID) as Integer; }
        public Integer getSubprojectTasksUniqueIDOffset() { return Num(TaskField.SUBPROJECT_TASKS_UNIQUEID_OFFSET) as Integer; }

        // Baselines: the plain one and the numbered ones 1..10.
        private static TaskField Baseline(int n, string what) { return TaskField.Named(n == 0 ? "BASELINE_" + what : "BASELINE" + n + "_" + what); }
        public Date getBaselineStart() { return getBaselineStart(0); }
        public void setBaselineStart(Date value) { setBaselineStart(0, value); }
        public Date getBaselineStart(int n) { return When(Baseline(n, "START")); }
        public void setBaselineStart(int n, Date value) { set(Baseline(n, "START"), value); }
        public Date getBaselineFinish() { return getBaselineFinish(0); }
        public void setBaselineFinish(Date value) { setBaselineFinish(0, value); }
        public Date getBaselineFinish(int n) { return When(Baseline(n, "FINISH")); }
        public void setBaselineFinish(int n, Date value) { set(Baseline(n, "FINISH"), value); }
        public Duration getBaselineDuration() { return getBaselineDuration(0); }
        public void setBaselineDuration(Duration value) { setBaselineDuration(0, value); }
        public Duration getBaselineDuration(int n) { return Dur(Baseline(n, "DURATION")); }
        public void setBaselineDuration(int n, Duration value) { set(Baseline(n, "DURATION"), value); }
        public Duration getBaselineWork() { return getBaselineWork(0); }
        public void setBaselineWork(Duration value) { setBaselineWork(0, value); }
        public Duration getBaselineWork(int n) { return Dur(Baseline(n, "WORK")); }
        public void setBaselineWork(int n, Duration value) { set(Baseline(n, "WORK"), value); }
        public Number getBaselineCost() { return getBaselineCost(0); }
        public void setBaselineCost(Number value) { setBaselineCost(0, value); }
        public Number getBaselineCost(int n) { return Num(Baseline(n, "COST")); }
        public void setBaselineCost(int n, Number value) { set(Baseline(n, "COST"), value); }

        // Custom fields: Text1-30, Number1-20, Flag1-20, Date/Start/Finish/Duration/Cost1-10.
        public string getText(int n) { return Text(TaskField.Named("TEXT" + n)); }
        public void setText(int n, string value) { set(TaskField.Named("TEXT" + n), value); }
        public Number getNumber(int n) { return Num(TaskField.Named("NUMBER" + n)); }
        public void setNumber(int n, Number value) { set(TaskField.Named("NUMBER" + n), value); }
        public bool getFlag(int n) { return Flag(TaskField.Named("FLAG" + n)); }
        public void setFlag(int n, bool value) { Flag(TaskField.Named("FLAG" + n), value); }
        public Date getDate(int n) { return When(TaskField.Named("DATE" + n)); }
        public void setDate(int n, Date value) { set(TaskField.Named("DATE" + n), value); }
        public Date getStart(int n) { return When(TaskField.Named("START" + n)); }
        public void setStart(int n, Date value) { set(TaskField.Named("START" + n), value); }
        public Date getFinish(int n) { return When(TaskField.Named("FINISH" + n)); }
        public void setFinish(int n, Date value) { set(TaskField.Named("FINISH" + n), value); }
        public Duration getDuration(int n) { return Dur(TaskField.Named("DURATION" + n)); }
        public void setDuration(int n, Duration value) { set(TaskField.Named("DURATION" + n), value); }
        public Number getCost(int n) { return Num(TaskField.Named("COST" + n)); }
        public void setCost(int n, Number value) { set(TaskField.Named("COST" + n), value); }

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

        /// <summary>Orders tasks by ID.</summary>
        public int CompareTo(object o)
        {
            Task t = (Task)o;
            int a = getID() == null ? 0 : getID().intValue(), b = t.getID() == null ? 0 : t.getID().intValue();
            return a.CompareTo(b);
        }

        public override string ToString() { return "[Task id=" + getID() + " uniqueID=" + getUniqueID() + " name=" + getName() + "]"; }
    }
}
