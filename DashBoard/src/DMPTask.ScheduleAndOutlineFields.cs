/*
 * Exposes a task's schedule, work, progress, constraint, outline, relation and assignment data as
 * attributed properties that a Gantt view and project field mapping can read. Most getters share
 * one pattern: when both ShowSelectedValues and HasChanges are true,
 * ChangeListDescriptor.GetSelected is asked for the entry stored in this.changes under the
 * property's own name, and a non-null result is returned in place of the stored member. Setters
 * for object-typed fields mostly ignore null and bind the stored object to this task's DMP, and
 * duration fields also get their Work flag set. Variance and regular-work getters recompute their
 * results into their backing objects on every read, so reading them writes state. The TaskState
 * setter derives Status from the new state, and the IsFutureTask and IsInProgressTask checks
 * re-derive the same split from the current time on each read.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Data;

namespace DashBoard
{
    public partial class DMPTask : DMBase, IDataGridViewMoveRow, IGanttTask, IMailTemplateObject, ICalendarTask
    {

        #region Public Fields

        #region Custom Public Fields

        #region DMPTaskWork
        /// <summary>
        /// Work is exposed through the shared selected-value pattern under the key "TaskWork"; the
        /// stored Work is returned when the flags are off or nothing is selected.
        /// </summary>
        [DisplayName(@"Work"),
        VisibleGantt("TaskWork", "Work"),
        Description ("Work for this task"),
        ProjectField (true,true)
        ]
        public DMPDuration TaskWork
        {
            get 
            {

                    // Both flags must be true before the change list is consulted; if either is
                    // false, or GetSelected yields null, the stored Work is returned instead.
                    if (this.ShowSelectedValues && this.HasChanges)
                    {
                        // The selected entry is cast directly to DMPDuration, so whatever the
                        // change list holds under "TaskWork" must be that type or null.
                        DMPDuration newValue = (DMPDuration)(ChangeListDescriptor.GetSelected(this.changes, "TaskWork"));
                        if (newValue != null )
                        {
                            // The selected value gets the same Work flag the setter puts on the
                            // stored value, so both paths hand back a duration marked as work.
                            newValue.Work = true;
                            return newValue;
                        }
                    }

                    return Work; 
                
            }
            set 
            {
                // A null assignment is ignored and the previous Work object stays, so this setter
                // never leaves Work null.
                if (value != null)
                {
                    // Work is stored first, and then its flag and DMP are set on the stored
                    // member, so the order of these three lines matters.
                    Work = value;
                    Work.Work = true;
                    Work.DMP = this.DMP;
                }
            }

        }
        #endregion DMPTaskWork


        #region DMPTaskRegularWork
        [DisplayName(@"Regular Work"),
        VisibleGantt("TaskRegularWork", "Regular Work"),
        Description ("Regular work for this task"),
        ProjectField (true,false)
        ]
        public DMPDuration TaskRegularWork
        {
            get 
            {
                // Regular work is recomputed on every read as Work minus OvertimeWork and written
                // into the RegularWork object, e.g. 40 hours of work with 8 hours of overtime
                // gives 32 hours. No clamping is done, so overtime above Work gives a negative
                // duration.
                this.RegularWork.Duration = this.Work.Duration - this.OvertimeWork.Duration;
                // The DMP and Work flag are reapplied on each read, because the object is
                // refreshed here rather than through a setter, and there is none.
                this.RegularWork.DMP = this.DMP;
                this.RegularWork.Work = true;
                return this.RegularWork; 
            }

        }
        #endregion DMPTaskRegularWork


        #region DMPTaskWorkVariance
        [DisplayName(@"Work Variance"),
        VisibleGantt("TaskWorkVariance", "Work Variance"),
        Description ("Work variance for this task"),
        ProjectField (true,false)
        ]
        public DMPDuration TaskWorkVariance
        {
            get 
            {
                // The variance is recomputed on each read as Work minus BaselineWork, e.g. 50
                // hours against a 40-hour baseline gives +10 hours. Work below baseline gives a
                // negative value.
                this.WorkVariance.Duration = this.Work.Duration - this.BaselineWork.Duration;
                this.WorkVariance.DMP = this.DMP;
                this.WorkVariance.Work = true;
                return this.WorkVariance; 
            }

        }
        #endregion DMPTaskWorkVariance


        #region DMPTaskActualWork
        [DisplayName(@"Actual Work"),
        VisibleGantt("TaskActualWork", "Actual Work"),
        Description ("Actual work for this task"),
        ProjectField (true,true)
        ]
        public DMPDuration TaskActualWork
        {
            get 
            {

                // The selected-value lookup for actual work reads the entry as object and casts it
                // only after the null test.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskActualWork" );
                    if (newValue != null )
                    {
                        ((DMPDuration)newValue).Work = true;
                        return (DMPDuration)newValue;
                    }
                }
                return ActualWork; 
            }
            set 
            {
                // A null value is dropped, and the existing ActualWork object is kept.
                if (value != null)
                {
                    ActualWork = value;
                    ActualWork.Work = true;
                    ActualWork.DMP = this.DMP;
                }
            }
        }
        #endregion DMPTaskActualWork


        #region DMPTaskRemainingWork
        [DisplayName(@"Remaining Work"),
        VisibleGantt("TaskRemainingWork", "Remaining Work"),
        Description ("Remaining work for this task"),
        ProjectField (true,true)
        ]
        public DMPDuration TaskRemainingWork
        {
            get 
            {

                // The lookup key "TaskRemainingWork" must match the property name, because
                // GetSelected is keyed by that string.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    DMPDuration newValue = (DMPDuration)ChangeListDescriptor.GetSelected(this.changes, "TaskRemainingWork" );
                    if (newValue != null )
                    {
                        // The selected duration is marked as work, so it behaves like the stored
                        // RemainingWork.
                        newValue.Work = true;
                        return newValue;
                    }
                }
                return RemainingWork; 
            }
            set 
            {

                // Null is ignored. Otherwise the stored member is flagged as work and bound to DMP
                // after assignment.
                if (value != null)
                {
                    RemainingWork = value;
                    RemainingWork.Work = true;
                    RemainingWork.DMP = this.DMP;
                }
            }

        }
        #endregion DMPTaskRemainingWork


        #region DMPTaskActualStart
        [DisplayName(@"Actual Start"),
        VisibleGantt("TaskActualStart", "Actual Start"),
        Description ("Actual start date of task"),
        ProjectField (true,true)
        ]
        public DMPDateTime TaskActualStart
        {
            get 
            {
                // Date getters follow the same selected-value pattern but set no extra flags on
                // the returned value.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskActualStart" );
                    if (newValue != null )
                    {
                        return (DMPDateTime)newValue;
                    }
                }
                return ActualStart; 
            }
            set 
            {
                // A null date is ignored. A non-null one is stored and then tied to this task's
                // DMP.
                if (value != null)
                {
                    ActualStart = value;
                    ActualStart.DMP = this.DMP;
                }
            }

        }
        #endregion DMPTaskActualStart


        #region DMPTaskStart
        [DisplayName(@"Start"),
        VisibleGantt("TaskStart", "Start"),
        Description ("Start date of task"),
        ProjectField (true,true)
        ]
        public DMPDateTime TaskStart
        {

            get 
            {
                // A pending start from the change list overrides the stored Start only for display
                // through this property. Code that reads Start directly, such as the variance and
                // status checks below, still sees the stored value.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskStart" );
                    if (newValue != null )
                    {
                        return (DMPDateTime)newValue;
                    }
                }
                return Start; 
            }

            set 
            {
                // Start is replaced only for non-null input and is then bound to DMP.
                if (value != null)
                {
                    Start = value;
                    Start.DMP = this.DMP;
                }
            }

        }

        /// <summary>
        /// Reads and writes the isValid flag of the stored Start directly, bypassing any selected
        /// change value that TaskStart would return.
        /// </summary>
        [ProjectField (false,false)]
        public bool isStartValid
        {
            get { return this.Start.isValid; }
            set { this.Start.isValid = value; }
        }

        #endregion DMPTaskStart
        
        
        #region DMPTaskActualFinish
        [DisplayName(@"Actual Finish"),
        VisibleGantt("TaskActualFinish", "Actual Finish"),
        Description ("Actual finish date of task"),
        ProjectField (true,true)
        ]
        public DMPDateTime TaskActualFinish
        {
            get 
            {
                // The selected actual finish, if present, replaces the stored one in the returned
                // value only.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskActualFinish" );
                    if (newValue != null )
                    {
                        return (DMPDateTime)newValue;
                    }
                }
                return ActualFinish; 
            }
            set {

                // Null is ignored, so ActualFinish cannot be cleared through this setter.
                if (value != null)
                {
                    ActualFinish = value;
                    ActualFinish.DMP = this.DMP;
                }
            }

        }
        #endregion DMPTaskActualFinish


        #region DMPTaskFinish
        [DisplayName(@"Finish"),
        VisibleGantt("TaskFinish", "Finish"),
        Description ("Finish date of task"),
        ProjectField (true,true)
        ]
        public DMPDateTime TaskFinish
        {
            get 
            {
                // The selected-value lookup for the finish date works the same way as for
                // TaskStart. TaskFinishVariance reads the stored Finish, not this property.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskFinish" );
                    if (newValue != null )
                    {
                        return (DMPDateTime)newValue;
                    }
                }
                return Finish; 

            }
            set 
            {

                // The stored Finish is replaced only for non-null input and is then bound to DMP.
                if (value != null)
                {
                    Finish = value;
                    Finish.DMP = this.DMP;
                }
            }

        }
        #endregion DMPTaskFinish

        #region DMPTaskFinishVariance
        [DisplayName(@"Finish Variance"),
        VisibleGantt("TaskFinishVariance", "Finish Variance"),
        Description ("Finish variance of the task."),
        ProjectField (true,false)
        ]
        public DMPDuration TaskFinishVariance
        {
            get 
            {

                // If either the baseline or the current finish is not valid, the variance is
                // forced to zero rather than computed from an unset date.
                if (!BaselineFinish.isValid || !Finish.isValid)
                {
                    FinishVariance.Duration = TimeSpan.Zero;
                }
                else
                {
                    // With an active calendar, the variance is the value calendar.GetWork returns
                    // between baseline and current finish, and that value replaces the
                    // FinishVariance object outright.
                    DMPCalendar calendar = this.GetActiveCalendar();
                    if (calendar != null)
                    {
                        this.FinishVariance = calendar.GetWork(this.BaselineFinish, this.Finish);
                    }
                    else
                    {
                        // Without a calendar, it is the plain date difference, e.g. a finish two
                        // days after baseline gives +2 days and one day before gives -1 day.
                        FinishVariance.Duration = this.Finish.Date - this.BaselineFinish.Date;
                    }
                    
                }
                
                // DMP is set after both branches so that an object newly returned by GetWork is
                // bound as well as the reused one.
                FinishVariance.DMP = this.DMP;
                return FinishVariance; 



            }

        }
        #endregion DMPTaskFinishVariance

        #region DMPTaskStartVariance
        [DisplayName(@"Start Variance"),
        VisibleGantt("TaskStartVariance", "Start Variance"),
        Description ("Start variance of the task."),
        ProjectField (true,false)
        ]
        public DMPDuration TaskStartVariance
        {
            get 
            {

                // An invalid baseline start or current start yields a zero variance instead of a
                // difference.
                if (!BaselineStart.isValid || !Start.isValid)
                {
                    this.StartVariance.Duration = TimeSpan.Zero;
                }
                else
                {
                    // Uses the same calendar rule as the finish variance: GetWork between baseline
                    // start and current start when a calendar is active, and raw date subtraction
                    // when none is.
                    DMPCalendar calendar = this.GetActiveCalendar();
                    if (calendar != null)
                    {
                        this.StartVariance = calendar.GetWork(this.BaselineStart, this.Start);
                    }
                    else
                    {
                        this.StartVariance.Duration = this.Start.Date - this.BaselineStart.Date;
                    }
                }
                // Binding happens after the branch, so a replacement object from GetWork also
                // carries this task's DMP.
                this.StartVariance.DMP = this.DMP;
                return this.StartVariance; 
            }

        }
        #endregion DMPTaskStartVariance

        /// <summary>
        /// Like isStartValid, this reads the flag on the stored Finish and ignores any selected
        /// change value.
        /// </summary>
        [ProjectField (false,false)]
        public bool isFinishValid
        {
            get { return this.Finish.isValid; }
            set { this.Finish.isValid = value; }
        }


        #region DMPTaskAssignment
        [DisplayName(@"Assignment"),
        Description ("This row is an assignment."),
        ProjectField (true,false)
        ]
        public bool TaskAssignment
        {
            // Always false: a task row never reports itself as an assignment.
            get { return false; }
        }
        #endregion DMPTaskAssignment


        #region DMPTaskResourceAssignments
        [DisplayName(@"Resource Names"),
        Description ("Resoures assigned to this task"),
        VisibleGantt("TaskResourceAssignments", "Resource Assignments"),
        ProjectField (true,true)
        ]
        public DMPAssignmentSeparatorList TaskResourceAssignments
        {
            get 
            {
                

                // A selected assignment list is not returned as is. Each entry is first swapped
                // for the task's own existing assignment with the same ResourceName.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    DMPAssignmentSeparatorList newValue = (DMPAssignmentSeparatorList)ChangeListDescriptor.GetSelected(this.changes, "TaskResourceAssignments" );
                    if (newValue != null )
                    {
                        for (int i=0;i<newValue.Count;i++)
                        {
                            DMPAssignment newAssignment = newValue[i];
                            // The match is found by ResourceName, so two assignments for the same
                            // resource name resolve to whichever one Find returns.
                            DMPAssignment assignment = this.ResourceAssignments.Find(
                                delegate(DMPAssignment assignment1) 
                                {
                                    return assignment1.ResourceName==newAssignment.ResourceName;
                                });

                            // Entries with no matching resource name keep the object that came
                            // from the change list.
                            if (assignment != null)
                            {
                                // The swap is written into the list GetSelected returned, so the
                                // returned list holds the task's own assignment objects wherever
                                // names match.
                                newValue[i] = assignment;
                            }
                        }
                        // The list's Task is set to this task before returning, just as the setter
                        // does for the stored list.
                        newValue.Task = this;
                        return newValue;
                    }
                }
                return ResourceAssignments; 


            }
            set 
            {
                // A null list is ignored. Otherwise the stored list is replaced and pointed back
                // at this task.
                if (value != null)
                {
                    this.ResourceAssignments = value;
                    this.ResourceAssignments.Task = this;
                }
            }

        }
        /// <summary>
        /// Calls Sort on the list TaskResourceAssignments returns and hands back that same list
        /// object rather than a copy. The order of the stored, or selected, list therefore changes
        /// as a side effect.
        /// </summary>
        public DMPAssignmentSeparatorList GetSortedTaskResourceAssignments(string propertyName, System.ComponentModel.ListSortDirection sortDirection)
        {
            DMPAssignmentSeparatorList returnValue = this.TaskResourceAssignments;

            // A null property name or "TaskID" sorts by each assignment's Resource.ResourceID.
            if (propertyName == null || propertyName.Equals("TaskID"))
            {
                returnValue.Sort(delegate(DMPAssignment A1, DMPAssignment A2) 
                        { 
                            int retval = 0;
                            // Assignments without a Resource sort ahead of those with one, e.g.
                            // [R5, none, R2] ascending gives [none, R2, R5].
                            if (A1.Resource == null)
                            {
                                retval = (A2.Resource==null)?0:-1;
                            }
                            else if (A2.Resource == null)
                            {
                                retval = 1;
                            }

                            if (retval == 0 && A1.Resource != null && A2.Resource != null)
                            {
                                retval = A1.Resource.ResourceID.CompareTo(A2.Resource.ResourceID);
                            }

                            // Descending negates every comparison result, so the same example
                            // gives [R5, R2, none] with resource-less entries last.
                            return (sortDirection == ListSortDirection.Ascending ? retval : -retval);
                        }
                         );
            }
            else
            {
                // Any other name is mapped through DMPAssignment.MapFromTaskProperty and looked up
                // as a public property by reflection. If no such property exists, GetProperty
                // yields null and the list is returned unsorted.
                PropertyInfo pinfo = typeof(DMPAssignment).GetProperty(DMPAssignment.MapFromTaskProperty(propertyName));
                if (pinfo!=null)
                {
                    returnValue.Sort(delegate(DMPAssignment A1, DMPAssignment A2) 
                    { 
                        int retval = 0;

                        // The property is read through reflection on both assignments for each
                        // comparison.
                        object value1 = pinfo.GetValue(A1, null);
                        object value2 = pinfo.GetValue(A2, null);
                        if (value1 != null && value2 != null)
                        {
                            // Only IComparable values are ordered. Values that are not comparable
                            // are treated as equal and fall through to the tie-break.
                            if (value1 is IComparable)
                            {
                                retval = ((IComparable)value1).CompareTo(value2);
                            }
                            else
                            {
                                retval = 0;
                            }
                        } 
                        else if (value1 == null && value2 == null)
                        {
                            retval = 0;
                        }
                        else if (value1 == null)
                        {
                            retval = -1;
                        }
                        else
                        {
                            retval = 1;
                        }

                        // Ties, including equal or non-comparable values, are broken by ResourceID
                        // when both assignments have a Resource. Otherwise they stay equal.
                        if (retval == 0)
                        {
                            if (A1.Resource != null && A2.Resource != null)
                            {
                                retval = A1.Resource.ResourceID.CompareTo(A2.Resource.ResourceID);
                            }
                        }
                        // The direction is applied after the tie-break, so descending reverses
                        // both the property order and the ResourceID order.
                        return (sortDirection == ListSortDirection.Ascending ? retval : -retval);
                    }
                     );
                }
            }
            return returnValue;
        }
        #endregion DMPTaskResourceAssignments

        #region DMPTaskResourceGroup
        [DisplayName(@"Resource Group"),
        Description ("Resoures assigned to this task"),
        VisibleGantt("TaskResourceGroup", "Resource Group"),
        ProjectField (true,false)
        ]
        public string TaskResourceGroup
        {
            // Plain pass-through to ResourceGroup, with no selected-value lookup.
            get 
            {
                return this.ResourceGroup;
            }
            set 
            {
                this.ResourceGroup = value;
            }
        }
        #endregion DMPTaskResourceGroup


        #region DMPTaskResourceInitials
        [DisplayName(@"Resource Initials"),
        Description ("Resoures initials of the resources assigned to this task"),
        VisibleGantt("TaskResourceInitials", "Resource Initials"),
        ProjectField (true,false)
        ]
        public string TaskResourceInitials
        {
            // Plain pass-through to ResourceInitials, with no selected-value lookup.
            get 
            {
                return this.ResourceInitials;
            }
            set 
            {
                this.ResourceInitials = value;
            }
        }
        #endregion DMPTaskResourceInitials


        #region DMPTaskPercentComplete
        [DisplayName(@"% Complete"),
        VisibleGantt("TaskPercentComplete", "% Complete"),
        Description ("Completion percentage of task"),
        ProjectField (true,true)
        ]
        public double TaskPercentComplete
        {
            get 
            {
                // The selected entry is unboxed with (double), so it must be a boxed double
                // exactly; a boxed int would make the cast throw.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskPercentComplete" );
                    if (newValue != null )
                    {
                        // The change-list value replaces PercentComplete only in what this getter
                        // returns.
                        return (double)newValue;
                    }
                }
                return this.PercentComplete; 
            }
            set 
            {
                this.PercentComplete = value;
            }

        }
        #endregion DMPTaskPercentComplete


        #region DMPTaskPhysicalPercentComplete
        [DisplayName(@"Physical % Complete"),
        VisibleGantt("TaskPhysicalPercentComplete", "Physical % Complete"),
        Description ("Physical completion percentage of task"),
        ProjectField (true,true)
        ]
        public int TaskPhysicalPercentComplete
        {
            get 
            {
                // The unbox to int requires the stored selected entry to be a boxed int.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskPhysicalPercentComplete" );
                    if (newValue != null )
                    {
                        return (int)newValue;
                    }
                }
                return this.PhysicalPercentComplete; 


            }
            set 
            {
                this.PhysicalPercentComplete = value;
            }

        }
        #endregion DMPTaskPhysicalPercentComplete


        #region DMPTaskPercentCompleteDate
        [DisplayName(@"Complete Through"),
        VisibleGantt("TaskPercentCompleteDate", "Complete Through"),
        Description ("Date this task is completed through."),
        ProjectField (false,false)
        ]
        public DateTime TaskPercentCompleteDate
        {
            get 
            {
                // Returns PercentCompleteDate directly, without a change-list lookup.
                return this.PercentCompleteDate; 
            }
            set 
            {
                this.PercentCompleteDate = value;
            }

        }
        #endregion DMPTaskPercentCompleteDate

        #region DMPTaskSummaryProgress
        [DisplayName(@"Summary Progress"),
        VisibleGantt("TaskSummaryProgress", "Summary Progress"),
        Description ("Date this summary task is completed through."),
        ProjectField (false,false)
        ]
        public DateTime TaskSummaryProgress
        {
            get 
            {
                // Summary tasks report PercentCompleteDate; any other task reports its stored
                // start date instead.
                if (TaskSummary)
                    return this.PercentCompleteDate;
                else
                    return this.Start.Date;
            }
            // The setter discards its value, so this property is effectively read-only.
            set 
            {
            }

        }
        #endregion DMPTaskSummaryProgress

        #region DMPTaskPercentWorkComplete
        [DisplayName(@"% Work Complete"),
        VisibleGantt("TaskPercentWorkComplete", "% Work Complete"),
        Description ("Completion percentage of task work"),
        ProjectField (true,true)
        ]
        public double TaskPercentWorkComplete
        {
            get 
            {
                // The selected value is unboxed as double, the same as for TaskPercentComplete.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskPercentWorkComplete" );
                    if (newValue != null )
                    {
                        return (double)newValue;
                    }
                }
                return this.PercentWorkComplete; 

            }
            set 
            {
                this.PercentWorkComplete = value;
            }

        }
        #endregion DMPTaskPercentWorkComplete

		#region TaskConstraintType
        [DisplayName(@"Constraint Type"),
        VisibleGantt("TaskConstraintType", "Constraint Type"),
        Description ("Task constraint type"),
        ProjectField (true,true)
        ]
        public DMPTaskConstraintType TaskConstraintType
        {
            get 
            {
            
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    // The selected entry is unboxed straight to DMPTaskConstraintType, so it must
                    // hold that enum type.
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskConstraintType" );
                    if (newValue != null )
                    {
                        return (DMPTaskConstraintType)newValue;
                    }
                }
                return this.ConstraintType; 


            }
            set 
            { 
                this.ConstraintType = value;
            }
        }
		#endregion

		#region DMPTaskConstraintDate
        [DisplayName(@"Constraint Date"),
        VisibleGantt("TaskConstraintDate", "Constraint Date"),
        Description ("Task constraint date"),
        ProjectField (true,true)
        ]
        public DMPDateTime TaskConstraintDate
        {
            get 
            {

                // A selected constraint date overrides the stored ConstraintDate in what this
                // getter returns.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskConstraintDate" );
                    if (newValue != null )
                    {
                        return (DMPDateTime)newValue;
                    }
                }
                return this.ConstraintDate; 

            }
            // Unlike the other date setters, this one has no null test. The value is stored and
            // bound to DMP directly.
            set 
            {
                this.ConstraintDate = value;
                this.ConstraintDate.DMP = this.DMP;

            }
        }
        [ProjectField (false,false)]
        public bool isConstraintDateValid
        {
            // Validity is read through TaskConstraintDate, so unlike isStartValid it reflects a
            // selected change value when one is shown, and it has no setter.
            get { return this.TaskConstraintDate.isValid; }
        }
		#endregion

        #region DMPTaskEffortDriven
        [DisplayName(@"Effort Driven"),
        VisibleGantt("TaskEffortDriven", "Effort Driven"),
        Description ("Task is effort driven"),
        ProjectField (true,true)
        ]
        public bool TaskEffortDriven
        {
            get 
            {

                if(this.ShowSelectedValues && this.HasChanges)
                {
                    // The selected entry is unboxed to bool; a null entry leaves the stored
                    // EffortDriven in effect.
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskEffortDriven" );
                    if (newValue != null )
                    {
                        return (bool)newValue;
                    }
                }
                return this.EffortDriven; 

            }
            set 
            { 
                this.EffortDriven = value;
            }
        }
        #endregion DMPTaskEffortDriven


        #region TaskRollup
        [DisplayName(@"Rollup"),
        VisibleGantt("TaskRollup", "Rollup"),
        Description ("Task bar is rolled up"),
        ProjectField (true,true)
        ]
        public bool TaskRollup
        {
            get 
            {
                // Same bool lookup as above, under the key "TaskRollup".
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskRollup" );
                    if (newValue != null )
                    {
                        return (bool)newValue;
                    }
                }
                return this.Rollup; 

            }
            set 
            { 
                this.Rollup = value;
            }
        }
        #endregion 

        #region PlaceHolder
        [DisplayName(@"Place Holder"),
        VisibleGantt("PlaceHolder", "Place Holder"),
        Description ("Task has place holders."),
        ProjectField (true,false)
        ]
        public bool TaskPlaceHolder
        {
            get 
            {
                // True when any of start, finish or duration carries a non-empty user-scheduled
                // text; all three empty or null gives false.
                return !string.IsNullOrEmpty(this.Start.UserScheduledDate) || !string.IsNullOrEmpty(this.Finish.UserScheduledDate) || !string.IsNullOrEmpty(this.Duration.UserScheduledDuration); 
            }
            // The setter ignores input, because the value is always derived from the three fields
            // above.
            set 
            { 
            }
        }
        #endregion PlaceHolder

        #region DMPTaskType
        [DisplayName(@"Type"),
        VisibleGantt("TaskType", "Type"),
        Description ("Type of task"),
        ProjectField (true,true)
        ]
        public DMPTaskType TaskType
        {
            get 
            {

                if(this.ShowSelectedValues && this.HasChanges)
                {
                    // The selected task type is unboxed to DMPTaskType; otherwise the stored TType
                    // is returned.
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskType" );
                    if (newValue != null )
                    {
                        return (DMPTaskType)newValue;
                    }
                }
                return this.TType; 


            }
            set 
            { 
                this.TType = value;
            }
        }
        #endregion DMPTaskType
        
		#region TaskMode
        [DisplayName(@"Task Mode"),
        VisibleGantt("TaskMode", "Task Mode"),
        Description ("Scheduling mode of this task"),
        ProjectField (true,true)
        ]
        public DMPTaskMode TaskMode
        {
            get 
            {

                if(this.ShowSelectedValues && this.HasChanges)
                {
                    // The selected mode is unboxed to DMPTaskMode; otherwise the stored TMode is
                    // returned.
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskMode" );
                    if (newValue != null )
                    {
                        return (DMPTaskMode)newValue;
                    }
                }

                return this.TMode; 


            }
            set 
            { 
                this.TMode = value; 

            }
        }
		#endregion

        #region DMPTaskActive
        [DisplayName(@"Active"),
        VisibleGantt("TaskActive", "Active"),
        Description ("Controls whether the task is active in the project."),
        ProjectField (true,true)
        ]
        public bool TaskActive
        {
            get 
            {

                if(this.ShowSelectedValues && this.HasChanges)
                {
                    // The active flag follows the selected-value pattern with a bool unbox.
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskActive" );
                    if (newValue != null )
                    {
                        return (bool)newValue;
                    }
                }

                return this.Active; 


            }
            set 
            { 
                this.Active = value;
            }
        }
        #endregion DMPTaskActive
        
        #region TaskPriority
        [DisplayName(@"Priority"),
        VisibleGantt("TaskPriority", "Priority"),
        Description ("Priority of task"),
        ProjectField (true,true)
        ]
        public int TaskPriority
        {
            get 
            {
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    // The selected priority must be a boxed int for this unbox to succeed.
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskPriority" );
                    if (newValue != null )
                    {
                        return (int)newValue;
                    }
                }

                return this.Priority; 

            }
            set 
            {
                this.Priority = value;
            }
        }
        #endregion TaskPriority
        #region TaskDeadline
        [DisplayName(@"Deadline"),
        VisibleGantt("TaskDeadline", "Deadline"),
        Description ("Deadline of task"),
        ProjectField (true,true)
        ]
        public DMPDateTime TaskDeadline
        {
            get 
            {
                // A selected deadline overrides the stored Deadline in what this getter returns.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskDeadline" );
                    if (newValue != null )
                    {
                        return (DMPDateTime)newValue;
                    }
                }
                return this.Deadline; 

            }
            set 
            {
                // Null is ignored. Otherwise the deadline is stored and bound to DMP.
                if (value != null)
                {
                    this.Deadline = value;
                    this.Deadline.DMP = this.DMP;
                }
            }
        }
        [ProjectField (false,false)]
        public bool isDeadlineValid
        {
            // Reads and writes the flag on the stored Deadline, not on any selected value.
            get { return this.Deadline.isValid; }
            set { this.Deadline.isValid = value; }
        }
        #endregion TaskDeadline

        #region TaskState
        [ProjectField (false,false)]
        public TaskStates TaskState
        {
            get { return this.State; }
            set 
            { 
                // An empty task always stores state 0, whatever value is passed. The switch below
                // then works on the stored state, not on the argument.
                this.State = this.IsEmpty?0:value; 

                switch (this.State)
                {
                    // Complete and late states map directly to a new status object of the matching
                    // type.
                    case TaskStates.TASK_COMPLETE:

                            this.Status = new DMPTaskStatus (DMPTaskStatus.STATUSTYPES.COMPLETED);
                        break;
                    case TaskStates.TASK_LATE:
                            this.Status = new DMPTaskStatus (DMPTaskStatus.STATUSTYPES.LATE);
                        break;
                    case TaskStates.TASK_ON_TIME:
                        // On-time tasks are split by stored start against the current local time:
                        // a start later than now gives FUTURE, and one at or before now gives
                        // IN_PROGRESS.
                        if (this.Start.Date.CompareTo (DateTime.Now) > 0)
                        {

                            this.Status = new DMPTaskStatus (DMPTaskStatus.STATUSTYPES.FUTURE);
                        }
                        else 
                        {

                            this.Status = new DMPTaskStatus (DMPTaskStatus.STATUSTYPES.IN_PROGRESS);
                        }
                        break;

                    // Any other state leaves Status as it was.
                    default:
                        break;
                }
            }
        }
        #endregion TaskState

        #region TaskStatus
        [DisplayName(@"Status"),
        VisibleGantt("TaskStatus", "Status"),
        Description ("Status of the task (in progress, late, future, complete)"),
        ProjectField (true,false)
        ]
        public DMPTaskStatus TaskStatus
        {
            get 
            {
                // Status is assigned only when TaskState is set, so a FUTURE status does not turn
                // into IN_PROGRESS as time passes until the state is set again.
                return this.Status;

            }
        }
        #endregion TaskStatus

        #region IsFutureTask
        [ProjectField (false,false)
        ]
        public bool IsFutureTask {
            get
            {
                // Recomputed against the current time on every read, so it can disagree with
                // TaskStatus, which was fixed when TaskState was last set.
                if (this.TaskState == TaskStates.TASK_ON_TIME)
                {
                    return (this.Start.Date.CompareTo (DateTime.Now) > 0);
                }
                else 
                {
                    // Any state other than on-time is never reported as future.
                    return false;
                }
            }
        }
        #endregion 

        #region IsInProgressTask
        [ProjectField (false,false)
        ]
        public bool IsInProgressTask
        {
            get
            {

                if (this.TaskState == TaskStates.TASK_ON_TIME)
                {

                    // For on-time tasks this is the exact complement of IsFutureTask; both are
                    // false for every other state.
                    return (this.Start.Date.CompareTo (DateTime.Now) <= 0);
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion 

        #region TaskOutlineLevelOffset
        [ProjectField (false,false)
        ]
        public int TaskOutlineLevelOffset
        {
            get 
            {
                
                // Offset added to a selected outline level in TaskOutlineLevel below.
                return this.OutlineLevelOffset; 
            }
            set 
            {
                this.OutlineLevelOffset = value;
            }

        }
        #endregion TaskOutlineLevelOffset

        #region DMPTaskOutlineLevel
        [DisplayName(@"Outline Level"),
        VisibleGantt("TaskOutlineLevel", "Outline Level"),
        Description ("Outline level of task"),
        ProjectField (true,true)
        ]
        public int TaskOutlineLevel
        {
            get 
            {
                // New tasks skip the change list entirely and always return the stored
                // OutlineLevel.
                if(this.ShowSelectedValues && this.HasChanges && !this.isNew)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskOutlineLevel" );
                    if (newValue != null )
                    {
                        // A selected level is shifted by the offset, e.g. a selected level of 2
                        // with an offset of 1 returns 3. The stored OutlineLevel is returned
                        // without any offset.
                        return ((int)newValue)+this.TaskOutlineLevelOffset;
                    }
                }

                return this.OutlineLevel;


            }
            set 
            {
                // The setter stores the value as given, with no offset applied or removed.
                this.OutlineLevel = value;
            }

        }
        #endregion DMPTaskOutlineLevel


        #region DMPTaskOutlineNumber
        [DisplayName(@"Outline Number"),
        VisibleGantt("TaskOutlineNumber", "Outline Number"),
        Description ("Outline number of task"),
        ProjectField (false,false)
        ]
        public string TaskOutlineNumber
        {
            get 
            {
                // A selected outline number is returned as the string held in the change list.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskOutlineNumber" );
                    if (newValue != null )
                    {
                        return (String)newValue;
                    }
                }
                return this.OutlineNumber; 
            }
            set 
            {
                // Null is ignored, so the stored outline number cannot be cleared through this
                // setter.
                if (value != null)
                {
                    OutlineNumber = value;
                }
            }
        }
        #endregion DMPTaskOutlineNumber

        #region DMPTaskMilestone
        [DisplayName(@"Milestone"),
        VisibleGantt("TaskMilestone", "Milestone"),
        Description ("Task is a milestone"),
        ProjectField (true,true)
        ]
        public bool TaskMilestone
        {
            get 
            {
                // The selected milestone flag is unboxed to bool.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskMilestone" );
                    if (newValue != null )
                    {
                        return (bool)newValue;
                    }
                }
                return this.Milestone; 

            }
            set 
            {
                this.Milestone = value;
            }
        }
        #endregion DMPTaskMilestone

        #region DMPTaskMarked
        [DisplayName(@"Marked"),
        VisibleGantt("TaskMarked", "Marked"),
        Description ("Task is marked."),
        ProjectField (true,true)
        ]
        public bool TaskMarked
        {
            get 
            {
                // The selected marked flag is unboxed to bool.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskMarked" );
                    if (newValue != null )
                    {
                        return (bool)newValue;
                    }
                }
                return this.Marked; 

            }
            set 
            {
                this.Marked = value;
            }
        }
        #endregion DMPTaskMarked

        #region DMPTaskCritical
        [DisplayName(@"Critical"),
        VisibleGantt("TaskCritical", "Critical"),
        Description ("Task is on the critical path"),
        ProjectField (true,false)
        ]
        public bool TaskCritical
        {
            get 
            {
                // Plain pass-through to Critical, with no selected-value lookup.
                return this.Critical; 
            }
            set 
            {
                this.Critical = value;
            }
        }
        #endregion DMPTaskCritical

        #region TaskIgnoreResourceCalendar
        [DisplayName(@"Ignore Resource Calendar"),
        VisibleGantt("TaskIgnoreResourceCalendar", "Ignore Resource Calendar"),
        Description ("Resource calendar are ignored for this task."),
        ProjectField (true,true)
        ]
        public bool TaskIgnoreResourceCalendar
        {
            get 
            {
                // The selected value is unboxed to bool; otherwise the stored flag is returned.
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    object newValue = ChangeListDescriptor.GetSelected(this.changes, "TaskIgnoreResourceCalendar" );
                    if (newValue != null )
                    {
                        return (bool)newValue;
                    }
                }
                return this.IgnoreResourceCalendar; 

            }
            set 
            {
                this.IgnoreResourceCalendar = value;
            }
        }
        #endregion TaskIgnoreResourceCalendar

        #region TaskCalendar
        [VisibleGantt("TaskCalendar", "Calendar"),
        ProjectField (false,false)]
        public DMPCalendar TaskCalendar
        {
            // Pass-through to Calendar with no null test on set.
            get {return this.Calendar; }
            set {this.Calendar = value; }
        }
        #endregion 

        #region TaskHasChildTasks
        [DisplayName(@"Has children"),
        VisibleGantt("TaskHasChildTasks", "Has children"),
        Description ("True if task has child tasks."),
        ProjectField (false,false)
        ]
        public bool TaskHasChildTasks
        {
            get 
            {
                // A null child list counts as no children rather than failing.
                if (this.ChildTaskList != null)
                {
                    return this.ChildTaskList.Count>0;
                }
                else 
                {
                    return false;
                }
            }
        }

        [VisibleGantt("TaskChildTaskCount", "Child tasks"),
        DisplayName(@"Child tasks"),
        Description ("Number of child tasks."),
        ProjectField (false,false)
        ]
        public int TaskChildTaskCount
        {
            get 
            {
                // A null child list gives a count of zero.
                if (this.ChildTaskList != null)
                {
                    return this.ChildTaskList.Count;
                }
                else 
                {
                    return 0;
                }
            }
        }
        #endregion 

        #region TaskChildTasks
        [ProjectField (false,false)
        ]
        public SeparatorList<int> TaskChildTasks
        {
            get { return this.ChildTaskList; }
            set 
            { 
                // A null list is ignored, so ChildTaskList keeps its previous value.
                if(value!=null)
                {
                    this.ChildTaskList = value; 
                }
            }
        }
        #endregion TaskChildTasks

        #region TaskNewChildTasks
        [ProjectField (false,false)
        ]
        public SeparatorList<int> TaskNewChildTasks
        {
            get { return this.NewChildTaskList; }
            set 
            { 
                // A null list is ignored, so NewChildTaskList keeps its previous value.
                if(value!=null)
                {
                    this.NewChildTaskList = value; 
                }
            }
        }
        #endregion TaskNewChildTasks

        #region DMPTaskPredecessorListString
        [DisplayName(@"Predecessors"),
        VisibleGantt("TaskPredecessorListString", "Predecessors"),
        Description ("Predecessors of task"),
        ProjectField (false,false)
        ]
        public string TaskPredecessorListString
        {
            // Formats whatever TaskPredecessorList returns, so a selected predecessor list is what
            // gets shown when selected values are on.
            get {return this.TaskPredecessorList.ToString(); }
        }
        #endregion DMPTaskPredecessorListString

        #region DMPTaskPredecessorList
        [DisplayName(@"Predecessors"),
        Description ("Predecessors of task"),
        ProjectField (true,true)
        ]
        public DMPRelationSeparatorList TaskPredecessorList
        {
            get 
            {
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    // The selected list is returned as is, without the per-entry matching done for
                    // assignments.
                    DMPRelationSeparatorList newValue = (DMPRelationSeparatorList)ChangeListDescriptor.GetSelected(this.changes, "TaskPredecessorList" );
                    if (newValue != null )
                    {
                        return newValue;
                    }
                }
                return this.PredecessorList; 
            }
            set 
            {
                if (value != null)
                {
                    // Null is ignored. Otherwise the list is stored and bound to this task's DMP.
                    PredecessorList = value;
                    PredecessorList.DMP = this.DMP;
                }
            }
        }
        #endregion DMPTaskPredecessorList

        #region DMPTaskSuccessorListString
        [DisplayName(@"Successors"),
        VisibleGantt("TaskSuccessorListString", "Successors"),
        Description ("Successors of task"),
        ProjectField (false,false)
        ]
        public string TaskSuccessorListString
        {
            // Formats the result of TaskSuccessorList, so selected values are reflected here too.
            get {return this.TaskSuccessorList.ToString(); }
        }
        #endregion DMPTaskSuccessorListString

        #region DMPTaskSuccessorList
        [DisplayName(@"Successors"),
        Description ("Successors of task"),
        ProjectField (true,true)
        ]
        public DMPRelationSeparatorList TaskSuccessorList
        {
            get 
            {
                if(this.ShowSelectedValues && this.HasChanges)
                {
                    // The selected successor list is returned unchanged when present.
                    DMPRelationSeparatorList newValue = (DMPRelationSeparatorList)ChangeListDescriptor.GetSelected(this.changes, "TaskSuccessorList" );
                    if (newValue != null )
                    {
                        return newValue;
                    }
                }
                return this.SuccessorList; 
            }
            set 
            {
                if (value != null)
                {
                    // Null is ignored. Otherwise the stored successor list is replaced and bound
                    // to DMP.
                    SuccessorList = value;
                    SuccessorList.DMP=this.DMP;
                }
            }
        }
        #endregion DMPTaskSuccessorList
		#region TaskSplits
        [
        DisplayName("TaskSplits"),
        Description ("List of splits"),
        ProjectField (false,false)
        ]
        internal List<DMPTaskSplit> TaskSplitList
		{
			// Internal pass-through to TaskSplits; unlike the list setters above, it accepts null.
			get { return TaskSplits; }
			set { TaskSplits=value; }
		}
		#endregion TaskSplits


		#region TaskProjectFile
        [ProjectField (false,false)
        ]
        public string TaskProjectFile
        {
            get { return this.ProjectFile; }
            set 
            { 
                // Null is ignored, so the stored project file name keeps its previous value.
                if( value!=null)
                {
                    this.ProjectFile = value; 
                }
            }
        }
		#endregion 

        [DisplayName(@"Project"),
        VisibleGantt("TaskProjectName", "Project"),
        Description ("Project this task is from"),
        ProjectField (true,false)
        ]
        public string TaskProjectName
        {
            get { return this.ProjectName; }
            set 
            { 
                // Null is ignored, so the stored project name keeps its previous value.
                if(value!=null)
                {
                    this.ProjectName = value; 
                }
            }
        }

        #region TaskSubProjectName
        [DisplayName(@"Subproject File"),
        VisibleGantt("TaskSubProjectName", "Subproject File"),
        Description ("Subproject this task is for."),
        ProjectField (true,false)
        ]
        public string TaskSubProjectName
        {
            get { return this.SubProjectName; }
            set 
            { 
                // Null is ignored, so the stored subproject name keeps its previous value.
                if(value!=null)
                {
                    this.SubProjectName = value; 
                }
            }
        }
		#endregion TaskSubProjectName

		#endregion Custom Public Fields


		#endregion Public Fields
    }
}
