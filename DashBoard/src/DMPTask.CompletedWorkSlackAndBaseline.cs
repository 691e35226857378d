/*
 * Computes completed work in minutes for a date period, validates and coerces loosely typed values
 * before they are set through reflection, and exposes attribute-tagged properties for hyperlinks,
 * leveling, slack, schedule dates, cost variance and baselines. The GetCompletedWork overloads
 * recurse through grouped items, resource assignments and child tasks looked up through DMP. Every
 * nested call passes showSuggested as false, so only the outermost call can consult suggested
 * values. ValidateValue and SetProperty take a property name or PropertyInfo plus a value such as
 * a string, double or date, and convert it to the property's type before base.SetProperty stores
 * it. Many getters return a value selected in the pending change list when ShowSelectedValues and
 * HasChanges are both true, and fall back to the stored field otherwise. Setters for object-valued
 * properties ignore null and attach this task's DMP to the object they store.
 */
namespace DashBoard
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using MelnoTia.LiveProject.UI;

    public partial class DMPTask : DMBase, IDataGridViewMoveRow, IGanttTask, ICalendarTask, IMailTemplateObject
    {
        /// <summary>
        /// Sums completed work in minutes for the period from start to finish. The caller must
        /// initialise foundWork, normally to false; most paths only raise it to true, so one flag
        /// can collect the result of many calls. Suggested values are tried first when
        /// showSuggested is set, then the task's whole ActualWork, then a breakdown over grouped
        /// items, assignments or the calendar, plus child tasks.
        /// </summary>
        public double GetCompletedWork(System.DateTime start, System.DateTime finish, bool showSuggested, ref bool foundWork)
        {
            double num;
            DMPTimephasedAssignment suggested;
            // External tasks contribute nothing and leave foundWork untouched.
            if (this.TaskExternalTask)
            {
                return 0.0;
            }
            if (showSuggested)
            {
                // A suggested entry counts only when its Start date and Finish date both equal
                // start and finish exactly, so the bounds are expected to be whole dates; a start
                // that carries a time of day never matches.
                foreach (DMPTimephasedAssignment current in this.SuggestedTimephasedCompleted)
                {
                    if ((current.Start.Date == start) && (current.Finish.Date == finish))
                    {
                        foundWork = true;
                        // The first matching suggested entry wins and its total is returned
                        // without looking at actual work or children.
                        return current.TotalWork.TotalMinutes;
                    }
                }
                // With no matching suggested entry, GetSuggested is asked for a pending change to
                // the timephased-completed property of this exact period, with isNew and
                // LastProjectUpdate passed through.
                if (this.HasChanges)
                {
                    suggested = (DMPTimephasedAssignment) DashBoard.ChangeListDescriptor.GetSuggested(this.changes, this.GetTimephasedCompletedProperty(start, finish), this.isNew, this.LastProjectUpdate);
                    if (suggested != null)
                    {
                        foundWork = true;
                        return suggested.TotalWork.TotalMinutes;
                    }
                }
            }
            // From here on suggested data is no longer used. Returns 0 when IsDuringTask returns
            // false for the period or the task has no actual work, and leaves foundWork as it was.
            if (!this.IsDuringTask(start, finish) || (this.ActualWork.Duration == System.TimeSpan.Zero))
            {
                return 0.0;
            }
            // When the task's Start is not before start and its Finish is not after finish, the
            // task lies inside the period, so its whole ActualWork belongs to it and no splitting
            // is needed.
            if ((this.Start.CompareTo(start) >= 0) && (this.Finish.CompareTo(finish) <= 0))
            {
                // Here foundWork is assigned from whether ActualWork is positive, not only raised.
                foundWork = this.ActualWork.TotalMinutes > 0.0;
                return this.ActualWork.TotalMinutes;
            }
            // The task overlaps the period only in part, so the total is built from parts below.
            // Without DMP none of the branches run and 0 is returned.
            num = 0.0;
            if (this.DMP != null)
            {
                // A group header sums each grouped DMPTask or DMPAssignment for the same period;
                // items of any other type are skipped.
                if (this.IsGroupHeader)
                {
                    foreach (DMBase base2 in this.GroupedItems)
                    {
                        DMPTask task;
                        DMPAssignment assignment;
                        if (base2 is DMPTask)
                        {
                            task = (DMPTask) base2;
                            // Nested calls pass showSuggested as false and share the same
                            // foundWork flag.
                            num += task.GetCompletedWork(start, finish, false, ref foundWork);
                            continue;
                        }
                        if (base2 is DMPAssignment)
                        {
                            assignment = (DMPAssignment) base2;
                            num += assignment.GetCompletedWork(start, finish, false, ref foundWork);
                        }
                    }
                }
                else if (this.ResourceAssignments.Count != 0)
                {
                    // When ResourceAssignments is non-empty, work is summed from the entries of
                    // TaskResourceAssignments, skipping material assignments.
                    foreach (DMPAssignment assignment2 in this.TaskResourceAssignments)
                    {
                        if (!assignment2.IsMaterial)
                        {
                            num += assignment2.GetCompletedWork(start, finish, false, ref foundWork);
                        }
                    }
                }
                else if (!this.Summary)
                {
                    // A non-summary task with no assignments prorates its ActualWork by calendar
                    // work; without an active calendar nothing is added here.
                    DMPCalendar activeCalendar = this.GetActiveCalendar();
                    if (activeCalendar != null)
                    {
                        // Clamps the period to the task: startDate is the later of start and the
                        // task's start date, finishDate the earlier of finish and its finish date.
                        System.DateTime startDate = (start > this.Start.Date) ? start : this.Start.Date;
                        System.DateTime finishDate = (finish < this.Finish.Date) ? finish : this.Finish.Date;
                        double num2 = activeCalendar.GetWork(startDate, finishDate);
                        // The task's actual work is scaled by the period's share of the task's
                        // calendar minutes, as planned work is in GetPlannedWork.
                        double taskCalendarWork = activeCalendar.GetWork(this.Start.Date, this.Finish.Date);
                        // Guards the division; when the calendar yields no work over the task's
                        // whole span nothing is added. Example: ActualWork of 600 minutes, GetWork
                        // of 1440 for the clamped range and 2400 for the whole task give 600 ×
                        // 1440 / 2400 = 360 minutes.
                        if (taskCalendarWork > 0.0)
                        {
                            num += this.ActualWork.TotalMinutes * num2 / taskCalendarWork;
                        }
                    }
                }
                // Child tasks are added on top of whichever branch ran above, so a group header or
                // assigned task still includes its children. Each child ID is resolved through DMP
                // and IDs that give null are skipped.
                foreach (int num3 in this.TaskChildTasks)
                {
                    DMPTask task2 = this.DMP.GetTask(num3);
                    if (task2 != null)
                    {
                        num += task2.GetCompletedWork(start, finish, false, ref foundWork);
                    }
                }
            }
            // Any positive sum marks work as found, even if no nested call set the flag.
            if (num > 0.0)
            {
                foundWork = true;
            }
            return num;
        }

        /// <summary>
        /// Form for callers that do not need foundWork; the flag is a local whose value is
        /// discarded.
        /// </summary>
        public double GetCompletedWork(DMPResource resource, System.DateTime start, System.DateTime finish)
        {
            bool flag = false;
            return this.GetCompletedWork(resource, start, finish, false, ref flag);
        }

        /// <summary>
        /// Completed work in minutes for one resource on this task and its descendants. Only
        /// assignments whose ResourceName equals the resource's are summed; unlike the task-wide
        /// overload there is no whole-task shortcut and no calendar proration.
        /// </summary>
        public double GetCompletedWork(DMPResource resource, System.DateTime start, System.DateTime finish, bool showSuggested, ref bool foundWork)
        {
            if (this.TaskExternalTask)
            {
                return 0.0;
            }
            // A period for which IsDuringTask returns false yields 0 at once, so child tasks are
            // not visited either.
            if (!this.IsDuringTask(start, finish))
            {
                return 0.0;
            }
            double num = 0.0;
            foreach (DMPAssignment assignment in this.TaskResourceAssignments)
            {
                // Resources are matched by name string, not by reference, and material assignments
                // are excluded. The resource must be non-null whenever the task has assignments,
                // since its name is read for each one.
                if ((assignment.ResourceName == resource.ResourceName) && !assignment.IsMaterial)
                {
                    num += assignment.GetCompletedWork(start, finish, false, ref foundWork);
                }
            }
            if (this.DMP != null)
            {
                // Descendants are searched with the same resource; child IDs that do not resolve
                // are skipped.
                foreach (int num2 in this.TaskChildTasks)
                {
                    DMPTask task = this.DMP.GetTask(num2);
                    if (task != null)
                    {
                        num += task.GetCompletedWork(resource, start, finish, false, ref foundWork);
                    }
                }
            }
            // As in the task-wide overload, a positive sum raises foundWork.
            if (num > 0.0)
            {
                foundWork = true;
            }
            return num;
        }

        /// <summary>
        /// Checks whether value is acceptable for the named property before it is set. Returns
        /// false for a name that matches neither a DMPTask property nor, after mapping, a
        /// DMPAssignment property, and for a null value, whose GetType call throws into the catch.
        /// The only content check is for relation lists; any other non-null value for a known
        /// property passes.
        /// </summary>
        public bool ValidateValue(string propertyName, object value, bool showErrorMessage)
        {
            // base.GetType() returns the runtime type, so properties declared on a subclass are
            // found as well.
            PropertyInfo property = base.GetType().GetProperty(propertyName);
            if (property == null)
            {
                // A name not found on the task is mapped to an assignment property name, and
                // looked up on DMPAssignment only when IsAssignmentProperty accepts the mapped
                // name.
                propertyName = DMPAssignment.MapFromTaskProperty(propertyName);
                if (DMPAssignment.IsAssignmentProperty(propertyName))
                {
                    property = typeof(DMPAssignment).GetProperty(propertyName);
                }
            }
            if (property == null)
            {
                return false;
            }
            try
            {
                // A string aimed at a DMPRelationSeparatorList property must parse as task IDs
                // through ParseFromIDs against this task's DMP; a null result marks the input as
                // invalid.
                if (((value.GetType() != property.PropertyType) && (property.PropertyType == typeof(DMPRelationSeparatorList))) && (value is string))
                {
                    DMPRelationSeparatorList list = DMPRelationSeparatorList.ParseFromIDs((string) value, this.DMP);
                    if (list == null)
                    {
                        // The message box appears only when showErrorMessage is true, so a caller
                        // can test a value without user interaction.
                        if (showErrorMessage)
                        {
                            string str = "Please use only task ID's separated by commas." + Environment.NewLine + "For example: 5, 11";
                            MessageBoxPlus.Show(str, "Invalid value", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxPlus.MessageBoxModality.TaskModal);
                        }
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during the check counts as an invalid value.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Coerces value to the property's type and hands it to base.SetProperty. Steps run in
        /// order: a null string becomes empty, a valid date is moved to the project's default start
        /// or end of day by property name, then type conversions apply. Returns false for an
        /// unparsable duration string or any exception, and true without calling the base when note
        /// text is added.
        /// </summary>
        public override bool SetProperty(PropertyInfo propertyInfo, object value)
        {
            bool flag;
            try
            {
                // Null written to a string property becomes string.Empty; obj2 holds the value
                // that will actually be stored and starts as value itself.
                if ((propertyInfo.PropertyType == typeof(string)) && (value == null))
                {
                    value = string.Empty;
                }
                object obj2 = value;
                // Date adjustment applies only to values that DMPDateTime.IsValid accepts; other
                // dates pass through unchanged.
                if (((value is System.DateTime) && DMPDateTime.IsValid((System.DateTime) value)) || ((value is DMPDateTime) && DMPDateTime.IsValid((DMPDateTime) value)))
                {
                    string name = propertyInfo.Name;
                    // Start-like names take the default start of day. StartsWith covers
                    // TaskBaselineStart and its numbered variants, while TaskStart1 to TaskStart10
                    // and TaskDate1 to TaskDate10 are listed one by one, so a name such as
                    // TaskStart11 is not adjusted.
                    if ((name == "TaskStart") || name.StartsWith("TaskBaselineStart") || (name == "TaskActualStart") || (name == "TaskConstraintDate")
                        || (name == "TaskStart1") || (name == "TaskStart2") || (name == "TaskStart3") || (name == "TaskStart4") || (name == "TaskStart5")
                        || (name == "TaskStart6") || (name == "TaskStart7") || (name == "TaskStart8") || (name == "TaskStart9") || (name == "TaskStart10")
                        || (name == "TaskDate1") || (name == "TaskDate2") || (name == "TaskDate3") || (name == "TaskDate4") || (name == "TaskDate5")
                        || (name == "TaskDate6") || (name == "TaskDate7") || (name == "TaskDate8") || (name == "TaskDate9") || (name == "TaskDate10"))
                    {
                        if (value is System.DateTime)
                        {
                            System.DateTime time = (System.DateTime) value;
                            // The time of day is dropped and replaced: a DateTime on day D at
                            // 15:30 is stored as D plus GetDefaultStartOfDay().
                            obj2 = time.Date + this.DMP.GetDefaultStartOfDay();
                        }
                        else
                        {
                            // A DMPDateTime is changed through its Date property rather than by
                            // replacing obj2, so obj2 still refers to the object that was passed
                            // in.
                            DMPDateTime time2 = (DMPDateTime) value;
                            time2.Date = time2.Date.Date + this.DMP.GetDefaultStartOfDay();
                        }
                    }
                    else if ((name == "TaskFinish") || name.StartsWith("TaskBaselineFinish") || (name == "TaskActualFinish") || (name == "TaskDeadline")
                        || (name == "TaskFinish1") || (name == "TaskFinish2") || (name == "TaskFinish3") || (name == "TaskFinish4") || (name == "TaskFinish5")
                        || (name == "TaskFinish6") || (name == "TaskFinish7") || (name == "TaskFinish8") || (name == "TaskFinish9") || (name == "TaskFinish10"))
                    {
                        // Finish-like names, including TaskDeadline and the baseline finishes,
                        // take the project's default end of day in the same way.
                        if (value is System.DateTime)
                        {
                            System.DateTime time3 = (System.DateTime) value;
                            obj2 = time3.Date + this.DMP.GetDefaultEndOfDay();
                        }
                        else
                        {
                            DMPDateTime time4 = (DMPDateTime) value;
                            time4.Date = time4.Date.Date + this.DMP.GetDefaultEndOfDay();
                        }
                    }
                }
                // The conversions below run only when the runtime type differs from the property
                // type; a value already of that type is stored as is.
                if ((value != null) && (value.GetType() != propertyInfo.PropertyType))
                {
                    if (propertyInfo.PropertyType == typeof(DMPDuration))
                    {
                        if (value is double)
                        {
                            // A double is read as a number of days and converted with the
                            // project's GetMinutesPerDay().
                            obj2 = DMPDuration.FromDays((double) value, this.DMP.GetMinutesPerDay());
                        }
                        else if (value is string)
                        {
                            // An unparsable string returns false before anything is stored.
                            obj2 = DMPDuration.FromStringNullOnInvalid((string) value, this.DMP);
                            if (obj2 == null)
                            {
                                return false;
                            }
                        }
                        // Setting TaskDuration also copies the duration's Estimated flag into
                        // TaskEstimated, before the base stores the duration. A value of any type
                        // other than double or string leaves obj2 unconverted, so this cast throws
                        // and the catch returns false.
                        if (propertyInfo.Name == "TaskDuration")
                        {
                            this.TaskEstimated = ((DMPDuration) obj2).Estimated;
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(DMPRelationSeparatorList))
                    {
                        if (value is string)
                        {
                            // A string is parsed into a relation list; a null parse result is
                            // passed on to the base unchanged.
                            obj2 = DMPRelationSeparatorList.ParseFromIDs((string) value, this.DMP);
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(DMPAssignmentSeparatorList))
                    {
                        if (value is string)
                        {
                            // A packed string is unpacked into a new assignment list, with null
                            // passed as the second argument of UnpackString.
                            DMPAssignmentSeparatorList list = new DMPAssignmentSeparatorList();
                            list.UnpackString((string) value, null);
                            obj2 = list;
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(DMPTaskNote))
                    {
                        if (value is string)
                        {
                            // Note text is appended rather than replacing the note: a new
                            // DMPTaskNote built from the current TaskNotes gets the string as
                            // AddedText and is assigned directly, bypassing base.SetProperty.
                            DMPTaskNote note = new DMPTaskNote(this.TaskNotes);
                            note.AddedText = (string) value;
                            this.TaskNotes = note;
                            return true;
                        }
                    }
                    // This chain is checked separately from the one above and covers primitive
                    // targets. Strings for bool properties go through yesNoTypeConverter.
                    if (propertyInfo.PropertyType == typeof(bool))
                    {
                        if (value is string)
                        {
                            obj2 = yesNoTypeConverter.ConvertFromString((string) value);
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(int))
                    {
                        if (value is double)
                        {
                            // The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes
                            // -2.
                            obj2 = (int) ((double) value);
                        }
                    }
                    else if ((propertyInfo.PropertyType == typeof(double)) && (value is int))
                    {
                        // A boxed int must be unboxed as int before widening; unboxing it straight
                        // to double would throw.
                        obj2 = (double) ((int) value);
                    }
                }
                flag = base.SetProperty(propertyInfo, obj2);
            }
            catch (Exception)
            {
                // Exceptions from any conversion above or from the base store are reported as
                // false.
                flag = false;
            }
            return flag;
        }

        [DisplayName("Assignment Units"), ProjectField(true, false), Description("Units of this assignment.")]
        public double TaskAssignmentUnits
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }

        [Description("Delay for this assignment."), ProjectField(true, true), DisplayName("Assignment Delay")]
        public DMPDuration TaskAssignmentDelay
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [ProjectField(false, false)]
        public string TaskNameBranch
        {
            get
            {
                // Returns TaskName unchanged and has no setter.
                return this.TaskName;
            }
        }

        [VisibleGantt("TaskHyperlink", "Hyperlink"), ProjectField(true, true), Description("Title or the explanation of the hyperlink for this task."), DisplayName("Hyperlink")]
        public string TaskHyperlink
        {
            get
            {
                // When ShowSelectedValues and HasChanges are both true, a non-null value selected
                // in the change list for "TaskHyperlink" is returned instead of the stored
                // Hyperlink; otherwise the stored value is returned. The other getters below that
                // check these two flags follow the same rule for their own property names.
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    string selected = (string) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskHyperlink");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.Hyperlink;
            }
            set
            {
                // Null is ignored, so assigning null cannot clear the stored hyperlink; an empty
                // string has to be assigned instead.
                if (value != null)
                {
                    this.Hyperlink = value;
                }
            }
        }

        [VisibleGantt("TaskHyperlinkAddress", "Hyperlink Address"), DisplayName("Hyperlink Address"), Description("The hyperlink address for this task."), ProjectField(true, true)]
        public string TaskHyperlinkAddress
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    // Same selected-value rule as TaskHyperlink, keyed on "TaskHyperlinkAddress".
                    string selected = (string) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskHyperlinkAddress");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.HyperlinkAddress;
            }
            set
            {
                if (value != null)
                {
                    // As with TaskHyperlink, null assignments are ignored.
                    this.HyperlinkAddress = value;
                }
            }
        }

        [VisibleGantt("TaskHyperlinkSubAddress", "Hyperlink SubAddress"), Description("Sub-address of the hyperlink for this task."), DisplayName("Hyperlink SubAddress"), ProjectField(true, true)]
        public string TaskHyperlinkSubAddress
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    // Same selected-value rule, keyed on "TaskHyperlinkSubAddress".
                    string selected = (string) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskHyperlinkSubAddress");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.HyperlinkSubAddress;
            }
            set
            {
                if (value != null)
                {
                    this.HyperlinkSubAddress = value;
                }
            }
        }

        [ProjectField(true, false), DisplayName("Hyperlink Href"), Description("The concatenated hyperlink address and subaddress for this task."), VisibleGantt("TaskHyperlinkHref", "Hyperlink Href")]
        public string TaskHyperlinkHref
        {
            get
            {
                // Built from the TaskHyperlinkAddress and TaskHyperlinkSubAddress getters, so
                // selected values flow into it. A non-empty subaddress is joined after '#':
                // address A with subaddress B gives "A#B", while a null or empty subaddress gives
                // the address alone.
                if ((this.TaskHyperlinkSubAddress != null) && (this.TaskHyperlinkSubAddress.Length > 0))
                {
                    return (this.TaskHyperlinkAddress + "#" + this.TaskHyperlinkSubAddress);
                }
                return this.TaskHyperlinkAddress;
            }
        }

        public bool IsSnapFinish
        {
            get
            {
                return this.isSnapFinish;
            }
            set
            {
                this.isSnapFinish = value;
            }
        }

        public bool IsSnapStart
        {
            get
            {
                return this.isSnapStart;
            }
            set
            {
                this.isSnapStart = value;
            }
        }

        [DisplayName("Level Assignments"), Description("Level assignments for this task."), VisibleGantt("TaskLevelAssignments", "Level Assignments"), ProjectField(true, true)]
        public bool TaskLevelAssignments
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskLevelAssignments");
                    if (selected != null)
                    {
                        // The selected object must be a boxed bool; the unboxing cast throws for
                        // any other type.
                        return (bool) selected;
                    }
                }
                return this.LevelAssignments;
            }
            set
            {
                // Bool setters store every value directly, since there is no null to ignore.
                this.LevelAssignments = value;
            }
        }

        [Description("Leveling can split this task."), ProjectField(true, true), VisibleGantt("TaskLevelingCanSplit", "Leveling Can Split"), DisplayName("Leveling Can Split")]
        public bool TaskLevelingCanSplit
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskLevelingCanSplit");
                    if (selected != null)
                    {
                        // Same boxed-bool requirement as TaskLevelAssignments.
                        return (bool) selected;
                    }
                }
                return this.LevelingCanSplit;
            }
            set
            {
                this.LevelingCanSplit = value;
            }
        }

        [DisplayName("Hide Bar"), VisibleGantt("TaskHideBar", "Hide Bar"), Description("Hide the gantt bar for this task."), ProjectField(true, true)]
        public bool TaskHideBar
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskHideBar");
                    if (selected != null)
                    {
                        // Same boxed-bool requirement applies here.
                        return (bool) selected;
                    }
                }
                return this.HideBar;
            }
            set
            {
                this.HideBar = value;
            }
        }

        [ProjectField(true, true), DisplayName("Leveling Delay"), VisibleGantt("TaskLevelingDelay", "Leveling Delay"), Description("Leveling delay for this task.")]
        public DMPDuration TaskLevelingDelay
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    // A selected object that is not a DMPDuration makes this cast throw.
                    DMPDuration selected = (DMPDuration) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskLevelingDelay");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.LevelingDelay;
            }
            set
            {
                if (value != null)
                {
                    // Null is ignored; the stored duration then gets this task's DMP, a step the
                    // other duration and date setters below repeat.
                    this.LevelingDelay = value;
                    this.LevelingDelay.DMP = this.DMP;
                }
            }
        }

        [VisibleGantt("TaskFinishSlack", "Finish Slack"), DisplayName("Finish Slack"), ProjectField(true, false), Description("Free slack for the finish of the task.")]
        public DMPDuration TaskFinishSlack
        {
            get
            {
                // Unlike the properties above, the slack, late, early, preleveled, created and
                // duration variance getters ignore the change list and return the stored field
                // directly.
                return this.FinishSlack;
            }
            set
            {
                if (value != null)
                {
                    this.FinishSlack = value;
                    this.FinishSlack.DMP = this.DMP;
                }
            }
        }

        [DisplayName("Start Slack"), VisibleGantt("TaskStartSlack", "Start Slack"), ProjectField(true, false), Description("Free slack for the start of the task.")]
        public DMPDuration TaskStartSlack
        {
            get
            {
                return this.StartSlack;
            }
            set
            {
                if (value != null)
                {
                    this.StartSlack = value;
                    this.StartSlack.DMP = this.DMP;
                }
            }
        }

        [DisplayName("Free Slack"), Description("Free slack for the task."), VisibleGantt("TaskFreeSlack", "Free Slack"), ProjectField(true, false)]
        public DMPDuration TaskFreeSlack
        {
            get
            {
                return this.FreeSlack;
            }
            set
            {
                if (value != null)
                {
                    this.FreeSlack = value;
                    this.FreeSlack.DMP = this.DMP;
                }
            }
        }

        [VisibleGantt("TaskTotalSlack", "Total Slack"), ProjectField(true, false), Description("Total slack for the task."), DisplayName("Total Slack")]
        public DMPDuration TaskTotalSlack
        {
            get
            {
                return this.TotalSlack;
            }
            set
            {
                if (value != null)
                {
                    this.TotalSlack = value;
                    this.TotalSlack.DMP = this.DMP;
                }
            }
        }

        [ProjectField(true, false), Description("Late start date of the task."), DisplayName("Late Start"), VisibleGantt("TaskLateStart", "Late Start")]
        public DMPDateTime TaskLateStart
        {
            get
            {
                return this.LateStart;
            }
            set
            {
                if (value != null)
                {
                    this.LateStart = value;
                    this.LateStart.DMP = this.DMP;
                }
            }
        }

        [ProjectField(true, false), Description("Late finish date of the task."), DisplayName("Late Finish"), VisibleGantt("TaskLateFinish", "Late Finish")]
        public DMPDateTime TaskLateFinish
        {
            get
            {
                return this.LateFinish;
            }
            set
            {
                if (value != null)
                {
                    this.LateFinish = value;
                    this.LateFinish.DMP = this.DMP;
                }
            }
        }

        [ProjectField(true, false), VisibleGantt("TaskDurationVariance", "Duration Variance"), Description("Duration variance of the task."), DisplayName("Duration Variance")]
        public DMPDuration TaskDurationVariance
        {
            get
            {
                return this.DurationVariance;
            }
            set
            {
                if (value != null)
                {
                    this.DurationVariance = value;
                    this.DurationVariance.DMP = this.DMP;
                }
            }
        }

        [VisibleGantt("TaskCreated", "Created"), DisplayName("Created"), Description("Creation date of the task."), ProjectField(true, false)]
        public DMPDateTime TaskCreated
        {
            get
            {
                return this.Created;
            }
            set
            {
                if (value != null)
                {
                    this.Created = value;
                    this.Created.DMP = this.DMP;
                }
            }
        }

        [VisibleGantt("TaskStop", "Stop"), DisplayName("Stop"), Description("End date of the actual portion of the task."), ProjectField(true, true)]
        public DMPDateTime TaskStop
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    // Stop and Resume, by contrast, use the selected-value rule like the hyperlink
                    // and leveling properties.
                    DMPDateTime selected = (DMPDateTime) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskStop");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.Stop;
            }
            set
            {
                if (value != null)
                {
                    this.Stop = value;
                    this.Stop.DMP = this.DMP;
                }
            }
        }

        [VisibleGantt("TaskResume", "Resume"), DisplayName("Resume"), Description("Resume remaining work date of the task."), ProjectField(true, true)]
        public DMPDateTime TaskResume
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    DMPDateTime selected = (DMPDateTime) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskResume");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.Resume;
            }
            set
            {
                if (value != null)
                {
                    this.Resume = value;
                    this.Resume.DMP = this.DMP;
                }
            }
        }

        [DisplayName("Early Start"), VisibleGantt("TaskEarlyStart", "Early Start"), ProjectField(true, false), Description("Early start date of the task.")]
        public DMPDateTime TaskEarlyStart
        {
            get
            {
                return this.EarlyStart;
            }
            set
            {
                if (value != null)
                {
                    this.EarlyStart = value;
                    this.EarlyStart.DMP = this.DMP;
                }
            }
        }

        [VisibleGantt("TaskEarlyFinish", "Early Finish"), Description("Early finish date of the task."), DisplayName("Early Finish"), ProjectField(true, false)]
        public DMPDateTime TaskEarlyFinish
        {
            get
            {
                return this.EarlyFinish;
            }
            set
            {
                if (value != null)
                {
                    this.EarlyFinish = value;
                    this.EarlyFinish.DMP = this.DMP;
                }
            }
        }

        [VisibleGantt("TaskPreleveledStart", "Preleveled Start"), ProjectField(true, false), Description("Preleveled start date of the task."), DisplayName("Preleveled Start")]
        public DMPDateTime TaskPreleveledStart
        {
            get
            {
                return this.PreleveledStart;
            }
            set
            {
                if (value != null)
                {
                    this.PreleveledStart = value;
                    this.PreleveledStart.DMP = this.DMP;
                }
            }
        }

        [DisplayName("Preleveled Finish"), Description("Preleveled finish date of the task."), VisibleGantt("TaskPreleveledFinish", "Preleveled Finish"), ProjectField(true, false)]
        public DMPDateTime TaskPreleveledFinish
        {
            get
            {
                return this.PreleveledFinish;
            }
            set
            {
                if (value != null)
                {
                    this.PreleveledFinish = value;
                    this.PreleveledFinish.DMP = this.DMP;
                }
            }
        }

        [ProjectField(true, false), Description("Cost variance of the task"), VisibleGantt("TaskCostVariance", "Cost Variance"), DisplayName("Cost Variance")]
        public double TaskCostVariance
        {
            get
            {
                return this.CostVariance;
            }
            set
            {
                // CostVarianceText is derived here through GetCostString from the TaskCostVariance
                // getter; TaskCostVarianceText only returns that cached text.
                this.CostVariance = value;
                this.CostVarianceText = this.GetCostString(this.TaskCostVariance);
            }
        }

        [ProjectField(true, false), VisibleGantt("TaskCostVarianceText", "Cost Variance"), Description("Cost variance of the task"), DisplayName("Cost Variance")]
        public string TaskCostVarianceText
        {
            get
            {
                return this.CostVarianceText;
            }
        }

        [ProjectField(true, false), VisibleGantt("TaskBaselineCostText", "Baseline Cost"), DisplayName("Baseline Cost"), Description("Baseline cost of the task")]
        public string TaskBaselineCostText
        {
            get
            {
                // Returns the text cached by the TaskBaselineCost setter; it is not recomputed on
                // read.
                return this.BaselineCostText;
            }
        }

        [DisplayName("Baseline Cost"), ProjectField(true, true), Description("Baseline cost of the task")]
        public double TaskBaselineCost
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineCost");
                    if (selected != null)
                    {
                        // The selected object must be a boxed double; the unboxing cast throws
                        // otherwise.
                        return (double) selected;
                    }
                }
                return this.BaselineCost;
            }
            set
            {
                this.BaselineCost = value;
                // The text is computed from the TaskBaselineCost getter rather than from value, so
                // while selected values are shown and a selection exists, the text follows the
                // selected cost.
                this.BaselineCostText = this.GetCostString(this.TaskBaselineCost);
            }
        }

        [ProjectField(true, true), VisibleGantt("TaskBaselineStart", "Baseline Start"), Description("Start date of the baselined task."), DisplayName("Baseline Start")]
        public DMPDateTime TaskBaselineStart
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    DMPDateTime selected = (DMPDateTime) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineStart");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.BaselineStart;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineStart = value;
                    this.BaselineStart.DMP = this.DMP;
                }
            }
        }

        [VisibleGantt("TaskBaselineFinish", "Baseline Finish"), ProjectField(true, true), DisplayName("Baseline Finish"), Description("Finish date of the baselined task.")]
        public DMPDateTime TaskBaselineFinish
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    DMPDateTime selected = (DMPDateTime) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineFinish");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.BaselineFinish;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineFinish = value;
                    this.BaselineFinish.DMP = this.DMP;
                }
            }
        }

        [ProjectField(true, true), VisibleGantt("TaskBaselineDuration", "Baseline Duration"), Description("Duration of the baselined task."), DisplayName("Baseline Duration")]
        public DMPDuration TaskBaselineDuration
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    DMPDuration selected = (DMPDuration) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineDuration");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.BaselineDuration;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineDuration = value;
                    this.BaselineDuration.DMP = this.DMP;
                }
            }
        }

        [ProjectField(true, true), Description("Work of the baselined task."), VisibleGantt("TaskBaselineWork", "Baseline Work"), DisplayName("Baseline Work")]
        public DMPDuration TaskBaselineWork
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    DMPDuration selected = (DMPDuration) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineWork");
                    if (selected != null)
                    {
                        // The Work flag is set on the selected object itself before it is
                        // returned, so it is marked as a work amount like the stored BaselineWork.
                        selected.Work = true;
                        return selected;
                    }
                }
                return this.BaselineWork;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork = value;
                    // Every stored baseline work duration is flagged as work before DMP is
                    // attached.
                    this.BaselineWork.Work = true;
                    this.BaselineWork.DMP = this.DMP;
                }
            }
        }

        [DisplayName("Baseline1 Cost"), Description("Baseline1 cost of the task"), VisibleGantt("TaskBaselineCost1Text", "Baseline1 Cost"), ProjectField(true, false)]
        public string TaskBaselineCost1Text
        {
            get
            {
                // Returns the text cached by the TaskBaselineCost1 setter.
                return this.BaselineCost1Text;
            }
        }

        [Description("Baseline1 cost of the task"), ProjectField(true, true), DisplayName("Baseline1 Cost")]
        public double TaskBaselineCost1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineCost1");
                    if (selected != null)
                    {
                        return (double) selected;
                    }
                }
                return this.BaselineCost1;
            }
            set
            {
                this.BaselineCost1 = value;
                // As with TaskBaselineCost, the text is built from the getter and so follows a
                // selected cost when one is shown.
                this.BaselineCost1Text = this.GetCostString(this.TaskBaselineCost1);
            }
        }

        [Description("Start date of the baselined task."), DisplayName("Baseline1 Start"), VisibleGantt("TaskBaselineStart1", "Baseline1 Start"), ProjectField(true, true)]
        public DMPDateTime TaskBaselineStart1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    DMPDateTime selected = (DMPDateTime) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineStart1");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.BaselineStart1;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineStart1 = value;
                    this.BaselineStart1.DMP = this.DMP;
                }
            }
        }

        [DisplayName("Baseline1 Finish"), VisibleGantt("TaskBaselineFinish1", "Baseline1 Finish"), Description("Finish date of the baselined task."), ProjectField(true, true)]
        public DMPDateTime TaskBaselineFinish1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    DMPDateTime selected = (DMPDateTime) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineFinish1");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.BaselineFinish1;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineFinish1 = value;
                    this.BaselineFinish1.DMP = this.DMP;
                }
            }
        }

        [ProjectField(true, true), Description("Duration of the baselined task."), VisibleGantt("TaskBaselineDuration1", "Baseline1 Duration"), DisplayName("Baseline1 Duration")]
        public DMPDuration TaskBaselineDuration1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    DMPDuration selected = (DMPDuration) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineDuration1");
                    if (selected != null)
                    {
                        return selected;
                    }
                }
                return this.BaselineDuration1;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineDuration1 = value;
                    this.BaselineDuration1.DMP = this.DMP;
                }
            }
        }

        [ProjectField(true, true), Description("Work of the baselined task."), VisibleGantt("TaskBaselineWork1", "Baseline1 Work"), DisplayName("Baseline1 Work")]
        public DMPDuration TaskBaselineWork1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    DMPDuration selected = (DMPDuration) DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineWork1");
                    if (selected != null)
                    {
                        // As for TaskBaselineWork, the selected object is flagged as work before
                        // it is returned.
                        selected.Work = true;
                        return selected;
                    }
                }
                return this.BaselineWork1;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork1 = value;
                    // The stored first-baseline work is flagged as work, matching
                    // TaskBaselineWork.
                    this.BaselineWork1.Work = true;
                    this.BaselineWork1.DMP = this.DMP;
                }
            }
        }

        [ProjectField(true, false), VisibleGantt("TaskBaselineCost2Text", "Baseline2 Cost"), Description("Baseline2 cost of the task"), DisplayName("Baseline2 Cost")]
        public string TaskBaselineCost2Text
        {
            get
            {
                // Returns the text cached by the TaskBaselineCost2 setter.
                return this.BaselineCost2Text;
            }
        }

        [ProjectField(true, true), DisplayName("Baseline2 Cost"), Description("Baseline2 cost of the task")]
        public double TaskBaselineCost2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = DashBoard.ChangeListDescriptor.GetSelected(this.changes, "TaskBaselineCost2");
                    if (selected != null)
                    {
                        return (double) selected;
                    }
                }
                return this.BaselineCost2;
            }
            set
            {
                this.BaselineCost2 = value;
                // The text again comes from the getter, so it follows a selected cost while
                // selected values are shown.
                this.BaselineCost2Text = this.GetCostString(this.TaskBaselineCost2);
            }
        }
    }
}
