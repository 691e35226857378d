/*
 * Writes one property change from a DMPTask onto a live Project task, or onto one of its
 * assignments, through COM interop, and records the outcome in ProjectUpdateResults. The
 * descriptor's property name drives every step: it picks the assignment by resource name, gives
 * the date range for timephased values, and selects one switch branch that converts units and
 * calls the Project setter. A ProjectWriteException fails every pending change of the task. A
 * COMException fails only this property, with a reason chosen from the task's state.
 */
using System;
using System.Drawing.Design;
using System.Linq;
using System.Resources;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Security.Principal;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DashBoard.net.liveprojectserver;
using MelnoTia.LiveProject.Localization;
using MelnoTia.LiveProject.UI;
using MelnoTia.Windows.PInvokes;
using ObraRo;
using Microsoft.Office.Interop.MSProject;
using Task = Microsoft.Office.Interop.MSProject.Task;

namespace DashBoard
{
    public partial class ProjectPlugin: IProjectUpdateWriter, IMessageFilter
    {
        /// <summary>
        /// Writes one reviewed change, named by CLD.PropertyName, from dmpTask onto the Project
        /// task or one of its assignments, then adds it to results. Returns false only when Project
        /// stops responding. A rejected write is logged, marked ERROR in dmpTask, and still returns
        /// true.
        /// </summary>
        private bool SetTaskChange(Microsoft.Office.Interop.MSProject.Task task, DMPTask dmpTask, ChangeListDescriptor CLD, ref ProjectUpdateResults results)
        {
            // Property starts as the full change name and may be shortened or rewritten below.
            // CLD.PropertyName is never assigned in this method.
            string Property = CLD.PropertyName;

            // Everything from the external check to the final results.add is inside this try. A
            // failure partway leaves Property as far as it got, shortened for assignment changes,
            // and that is the name the COM handler shows.
            try
            {
                // External tasks are rejected before any lookup. The ProjectWriteException is
                // caught by the first handler, which fails every pending change on this task, not
                // only this property.
                if ((bool)task.ExternalTask)
                {
                    // With a UniqueID of 42 the text reads "Task 42 is marked in MS project as
                    // External, and cannot be written to.", and it becomes the failure reason in
                    // the first handler.
                    string errorMessage =
                        string.Format("Task {0} is marked in MS project as External, and cannot be written to.",
                                      task.UniqueID);
                    // The handler reads only the exception's message. No Project setter runs for
                    // an external task.
                    throw new ProjectWriteException(errorMessage, task.UniqueID);
                }

                // These stay null unless the name passed IsAssignmentProperty. The assignment
                // cases in the switch rely on both being set.
                DMPAssignment dmpAssignment = null;
                Microsoft.Office.Interop.MSProject.Assignment assignment = null;
                // The dates stay MinValue unless a timephased name is parsed below, and only the
                // timephased cases read them.
                DateTime      newEndDate    = System.DateTime.MinValue;
                DateTime      newStartDate  = System.DateTime.MinValue;
                
                // An assignment property carries a resource name. That name picks both the changed
                // assignment in dmpTask and the matching assignment on the Project task.
                if (DMPAssignment.IsAssignmentProperty(Property) == true)
                {
                    // The resource name is read while Property still holds the full name. Once
                    // GetPropertyName has run, only the plain field name is left.
                    var ResourceName = DMPAssignment.GetPropertyResourceName(Property);
                    // The lookup searches dmpTask's changed data. The match against Project below
                    // compares dmpAssignment.ResourceName, not this extracted string.
                    dmpAssignment = dmpTask.GetAssignment(ResourceName);
                    // If the changed data has no assignment for this resource, nothing is written.
                    // The change still counts as handled, and the method returns true.
                    if (dmpAssignment == null)
                    {
                        // Both descriptor fields are set before results.add, so the recorded entry
                        // already shows a cleared value and a made selection.
                        CLD.SelectedValue = null; // C02-774
                        CLD.UserMadeSelection = true; // This is still a valid entry for this updater, just can't do anything with it, mark so it doesn't error if doing confirms before updates
                        // The full name is recorded, which is the same key a successful write
                        // would use.
                        results.add(dmpTask, CLD.PropertyName);
                        return true;
                    }

                    // Matching is by exact, case-sensitive resource name. If several assignments
                    // share the name, the first one in task.Assignments wins.
                    foreach (Microsoft.Office.Interop.MSProject.Assignment ass in task.Assignments)
                    {
                        if (ass.ResourceName == dmpAssignment.ResourceName)
                        {
                            // From here on, assignment is Project's own assignment object, and the
                            // assignment cases write to it directly.
                            assignment = ass;
                            break;
                        }
                    }

                    // The outcome is the same when the Project task has no assignment with that
                    // resource name.
                    if (assignment == null)
                    {
                        // The handling matches the missing-dmpAssignment branch, so results cannot
                        // tell which side lacked the resource.
                        CLD.SelectedValue = null; // C02-774
                        CLD.UserMadeSelection = true; // This is still a valid entry for this updater, just can't do anything with it, mark so it doesn't error if doing confirms before updates
                        results.add(dmpTask, CLD.PropertyName);
                        return true;
                    }

                    // From here on, Property holds the plain assignment field name the switch keys
                    // on. CLD.PropertyName keeps the full name, which is used for results, parsing
                    // and logging.
                    Property = DMPAssignment.GetPropertyName(Property);
                }

                //If new timephased actual has been found
                if (DMPAssignment.IsTimephasedAssignmentProperty(Property))
                {
                    // Start and end are parsed from the full CLD.PropertyName. For assignment
                    // changes, Property has already been shortened above and no longer holds the
                    // whole name.
                    DMPAssignment.ParseTimephasedProperty(CLD.PropertyName, ref newStartDate, ref newEndDate);
                }
                //If new timephased actual has been found
                else if (DMPTask.IsTimephasedTaskProperty(Property))
                {
                    // This overload also overwrites Property with the plain switch key, so the
                    // timephased task cases below match on the parsed name, not the raw one.
                    DMPTask.ParseTimephasedProperty(CLD.PropertyName, ref Property, ref newStartDate, ref newEndDate);
                }

                // Matching is exact and case-sensitive. Property holds the shortened name for
                // assignment changes, the parsed key for timephased task changes, and
                // CLD.PropertyName unchanged in every other case.
                switch (Property)
                {
                    // The range comes from the parse above. If no timephased parse ran, both date
                    // locals are still MinValue.
                    case "TaskTimephasedCompleted":
                        {
                            // Collection runs before and after each timephased write. The local is
                            // cleared before the second call so it no longer holds the
                            // TimeScaleValues.
                            ObraRo.MemoryManagementServices.GarbageCollect();
                            // Buckets are one day wide, and only item 1 is written (COM
                            // collections start at 1). The whole completed total for the range
                            // therefore lands in the first bucket. Work goes in as minutes, so 7.5
                            // hours writes 450.
                            TimeScaleValues taskCompletedTs = task.TimeScaleData(newStartDate, newEndDate, PjTaskTimescaledData.pjTaskTimescaledActualWork, PjTimescaleUnit.pjTimescaleDays, 1);
                            // A null or empty TimeScaleValues, or no matching work in dmpTask,
                            // writes nothing. The change is still added to results after the
                            // switch.
                            if (taskCompletedTs != null && taskCompletedTs.Count > 0)
                            {
                                // Completed work for the same range is read from dmpTask. All four
                                // timephased cases pass true as the third argument.
                                DMPTimephasedAssignment taskCompletedAsn = dmpTask.GetTimephasedCompletedWork(newStartDate, newEndDate, true);
                                if (taskCompletedAsn != null)
                                {
                                    // Value takes the minutes as a double with no int cast, so
                                    // 90.5 minutes stays 90.5. This differs from the whole-minute
                                    // work fields further down.
                                    taskCompletedTs[1].Value = taskCompletedAsn.TotalWork.TotalMinutes;
                                }
                            }

                            // Dropping the reference before collecting leaves no local holding the
                            // Project values object.
                            taskCompletedTs = null;
                            ObraRo.MemoryManagementServices.GarbageCollect();
                        }
                        // As in every case, break leads to the single results.add after the
                        // switch.
                        break;

                    // A worked trace: Project holds 480 minutes on each day of a three-day range,
                    // and dmpTask returns 24 hours. The first day receives 1440, and days two and
                    // three keep their 480, because only item 1 is written.
                    case "TaskTimephasedPlanned":
                        {
                            ObraRo.MemoryManagementServices.GarbageCollect();
                            // This is the task-level counterpart of the completed case: planned
                            // work over the parsed range, in minutes, written to the first bucket
                            // only.
                            TimeScaleValues taskPlannedTs = task.TimeScaleData(newStartDate, newEndDate, PjTaskTimescaledData.pjTaskTimescaledWork, PjTimescaleUnit.pjTimescaleDays, 1);
                            // The check is the same as in the completed case, so nothing is
                            // written when Project returns no buckets.
                            if (taskPlannedTs != null && taskPlannedTs.Count > 0)
                            {
                                DMPTimephasedAssignment taskPlannedAsn = dmpTask.GetTimephasedPlannedWork(newStartDate, newEndDate, true);
                                if (taskPlannedAsn != null)
                                {
                                    // dmpTask's planned total for the range replaces the first
                                    // day's value, in minutes.
                                    taskPlannedTs[1].Value = taskPlannedAsn.TotalWork.TotalMinutes;
                                }
                            }
                            
                            taskPlannedTs = null;
                            ObraRo.MemoryManagementServices.GarbageCollect();
                        }
                        break;
                    // This has the same shape as the task cases, but the timescale data and the
                    // work both come from the matched assignment.
                    case "AssignmentTimephasedCompleted":
                        {
                            ObraRo.MemoryManagementServices.GarbageCollect();
                            // This needs assignment and dmpAssignment from the lookup above. They
                            // are set only when the name passed IsAssignmentProperty.
                            TimeScaleValues completedTs = assignment.TimeScaleData(newStartDate, newEndDate, PjAssignmentTimescaledData.pjAssignmentTimescaledActualWork, PjTimescaleUnit.pjTimescaleDays, 1);
                            if (completedTs != null && completedTs.Count > 0)
                            {
                                // Completed work for the parsed range is read from dmpAssignment,
                                // not from dmpTask.
                                DMPTimephasedAssignment completedAsn = dmpAssignment.GetTimephasedCompletedWork(newStartDate, newEndDate, true);
                                if (completedAsn != null)
                                {
                                    // Unlike the planned assignment case, there is no material
                                    // check here: completed work always goes in as minutes, so 2
                                    // hours writes 120.
                                    completedTs[1].Value = completedAsn.TotalWork.TotalMinutes;
                                }
                            }

                            completedTs = null;
                            ObraRo.MemoryManagementServices.GarbageCollect();
                        }
                        break;
                    case "AssignmentTimephasedPlanned":
                        {
                            ObraRo.MemoryManagementServices.GarbageCollect();
                            // The assignment cases read work from dmpAssignment, not from dmpTask,
                            // over the same parsed range.
                            TimeScaleValues assignmentPlannedTimeScaleValues = assignment.TimeScaleData(newStartDate, newEndDate, PjAssignmentTimescaledData.pjAssignmentTimescaledWork, PjTimescaleUnit.pjTimescaleDays, 1);
                            if (assignmentPlannedTimeScaleValues != null && assignmentPlannedTimeScaleValues.Count > 0)
                            {
                                // A null planned-work result leaves the first bucket as Project
                                // had it.
                                DMPTimephasedAssignment assignmentTimephasedPlanned = dmpAssignment.GetTimephasedPlannedWork(newStartDate, newEndDate, true);
                                if (assignmentTimephasedPlanned != null)
                                {
                                    if (dmpAssignment.IsMaterial)
                                    {
                                        // Material assignments take hours from TotalWork; all
                                        // others take minutes. A TotalWork of 3 hours writes 3 for
                                        // a material resource and 180 for a work resource.
                                        assignmentPlannedTimeScaleValues[1].Value = assignmentTimephasedPlanned.TotalWork.TotalHours;
                                    }
                                    else
                                    {
                                        // Every assignment not flagged IsMaterial writes minutes
                                        // here.
                                        assignmentPlannedTimeScaleValues[1].Value = assignmentTimephasedPlanned.TotalWork.TotalMinutes;
                                    }
                                }
                                
                            }
                            assignmentPlannedTimeScaleValues = null;
                            ObraRo.MemoryManagementServices.GarbageCollect();
                        }
                        break;
                    case "AssignmentActualWork":
                        // Work values go in as whole minutes. The int cast drops any fraction, so
                        // 90.75 minutes writes 90.
                        assignment.ActualWork       = (int)dmpAssignment.AssignmentActualWork.TotalMinutes;
                        break;
                    case "AssignmentWork":
                        // Planned assignment work uses the same whole-minute cast, so 8 hours
                        // writes 480, and 8 hours 20 seconds also writes 480.
                        assignment.Work             = (int)dmpAssignment.AssignmentWork.TotalMinutes;
                        break;
                    case "AssignmentWorkContour":
                        // The stored contour goes through ConvertWorkContourToPjWorkContourType,
                        // so Project receives its own contour value rather than the stored type.
                        assignment.WorkContour = ConvertWorkContourToPjWorkContourType(dmpAssignment.AssignmentWorkContour);
                        break;
                    case "AssignmentStart":
                        // An invalid date is written as the text "NA", which Project shows as no
                        // date, instead of keeping the old value.
                        if (dmpAssignment.AssignmentStart.isValid)
                        {
                            // A valid start is passed to Project as a DateTime.
                            assignment.Start = dmpAssignment.AssignmentStart.Date;
                        }
                        else
                        {
                            assignment.Start = "NA";
                        }
                        break;
                    // The finish follows the same rule as AssignmentStart: the valid date, or the
                    // text "NA".
                    case "AssignmentFinish":
                        if (dmpAssignment.AssignmentFinish.isValid)
                        {
                            assignment.Finish = dmpAssignment.AssignmentFinish.Date;
                        }
                        else
                        {
                            assignment.Finish = "NA";
                        }
                        break;
                    case "AssignmentDelay":
                        // Delay uses the same whole-minute rule as work: a delay of 1 day 2 hours
                        // as a TimeSpan writes 1560.
                        assignment.Delay            = (int)dmpAssignment.AssignmentDelay.TotalMinutes;
                        break;
                    case "AssignmentUnits":
                        // Material units pass through unchanged. Other units arrive as a
                        // percentage and are written as a fraction, so 50 becomes 0.5 and 150
                        // becomes 1.5.
                        assignment.Units = dmpAssignment.IsMaterial ? dmpAssignment.AssignmentUnits : dmpAssignment.AssignmentUnits / 100.0;
                        break;
                    case "TaskName":
                        // The name is copied as it stands, with no trimming or length check here.
                        task.Name = dmpTask.TaskName;
                        break;
                    case "TaskResourceAssignments":
                        // Resource names are written as the text from the assignment list's
                        // ToString, replacing the task's current list.
                        task.ResourceNames = dmpTask.TaskResourceAssignments.ToString();
                        break;
                    case "TaskNotes":
                        //C01-84 - Due to a bug in MS Project, the ampersand is not inserted into the notes properly.
                        task.Notes = dmpTask.TaskNotesString;
                        break;
                    case "TaskContact":
                        // Contact, WBS and Priority are each copied straight across with no
                        // conversion.
                        task.Contact = dmpTask.TaskContact;
                        break;
                    case "TaskWBS":
                        task.WBS = dmpTask.TaskWBS;
                        break;
                    case "TaskPriority":
                        task.Priority = dmpTask.TaskPriority;
                        break;
                    case "TaskType":
                        // ConvertTASKTYPEToPjTaskFixedType maps the stored task type to Project's
                        // fixed-type value.
                        task.Type = ConvertTASKTYPEToPjTaskFixedType(dmpTask.TaskType);
                        break;
                    case "TaskMode":
                        //C02-262, setting Manual or Auto mode
                        task.Manual = dmpTask.TaskMode.TaskMode == DMPTaskMode.TASKMODE.MANUALLY_SCHEDULED;
                        break;
                    case "TaskActive":
                        // The flag is copied as it is. The COM handler later reads Active back to
                        // pick its inactive-task message.
                        task.Active = dmpTask.TaskActive;
                        break;
                    case "TaskOutlineLevel":
                        int taskOutlineLevel = dmpTask.TaskOutlineLevel;
                        // Subproject tasks are placed one level higher but never above level 1. A
                        // requested 3 becomes 2, and 1 stays 1.
                        if (dmpTask.TaskSubProjectTask == true)
                        {
                            // Outline Level check for subproject tasks.
                            taskOutlineLevel = Math.Max(taskOutlineLevel - 1, 1);
                        }
                        // Direct children are set one level below the task's own new level, before
                        // the task itself: a target of 2 puts every child at 3. Deeper descendants
                        // are not visited by this loop.
                        if (task.OutlineChildren != null)
                        {
                            int newOutlineLevel = taskOutlineLevel + 1;
                            foreach (Microsoft.Office.Interop.MSProject.Task childTask in task.OutlineChildren)
                            {
                                // Each direct child receives the same level text, one past the
                                // parent's target, whatever its own current level is.
                                childTask.SetField(PjField.pjTaskOutlineLevel, newOutlineLevel.ToString());
                            }
                        }
                        // SetField takes text, so the level is passed through ToString.
                        task.SetField(PjField.pjTaskOutlineLevel, taskOutlineLevel.ToString());
                        break;
                    case "TaskHyperlink":
                        // Hyperlink, address and sub-address are three separate changes, and
                        // writing one leaves the other two as they were.
                        task.Hyperlink = dmpTask.TaskHyperlink;
                        break;
                    case "TaskHyperlinkAddress":
                        task.HyperlinkAddress = dmpTask.TaskHyperlinkAddress;
                        break;
                    case "TaskHyperlinkSubAddress":
                        task.HyperlinkSubAddress = dmpTask.TaskHyperlinkSubAddress;
                        break;
                    // The baseline blocks from plain through 10 repeat one pattern. Cost is copied
                    // as is. Duration and work are whole minutes with fractions dropped. Start and
                    // finish are either the date or "NA".
                    case "TaskBaselineCost":
                        task.BaselineCost = dmpTask.TaskBaselineCost;
                        break;
                    case "TaskBaselineDuration":
                        {
                            // A baseline duration of 2.5 working days held as a TimeSpan of 20
                            // hours writes 1200 minutes.
                            task.BaselineDuration = (int)dmpTask.TaskBaselineDuration.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart":
                        // An invalid baseline start is written as "NA", so the old baseline date
                        // is not kept.
                        if (dmpTask.TaskBaselineStart.isValid)
                        {
                            task.BaselineStart = dmpTask.TaskBaselineStart.Date;
                        }
                        else
                        {
                            task.BaselineStart = "NA";
                        }
                        break;
                    case "TaskBaselineFinish":
                        if (dmpTask.TaskBaselineFinish.isValid)
                        {
                            task.BaselineFinish = dmpTask.TaskBaselineFinish.Date;
                        }
                        else
                        {
                            task.BaselineFinish = "NA";
                        }
                        break;
                    // Baseline work of 40 hours writes 2400.
                    case "TaskBaselineWork":
                        task.BaselineWork = (int)dmpTask.TaskBaselineWork.TotalMinutes;
                        break;
                    // From Baseline 1 on, the source name ends with the number
                    // (TaskBaselineCost1), while Project's name puts it right after Baseline
                    // (Baseline1Cost). Keep that pairing when adding a case.
                    case "TaskBaselineCost1":
                        task.Baseline1Cost = dmpTask.TaskBaselineCost1;
                        break;
                    // A Baseline 1 duration of 1 hour 30 minutes 40 seconds writes 90, because any
                    // part under a whole minute is dropped.
                    case "TaskBaselineDuration1":
                        {
                            task.Baseline1Duration = (int)dmpTask.TaskBaselineDuration1.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart1":
                        if (dmpTask.TaskBaselineStart1.isValid)
                        {
                            task.Baseline1Start = dmpTask.TaskBaselineStart1.Date;
                        }
                        else
                        {
                            task.Baseline1Start = "NA";
                        }
                        break;
                    case "TaskBaselineFinish1":
                        if (dmpTask.TaskBaselineFinish1.isValid)
                        {
                            task.Baseline1Finish = dmpTask.TaskBaselineFinish1.Date;
                        }
                        else
                        {
                            task.Baseline1Finish = "NA";
                        }
                        break;
                    // Baseline 1 work of 7.5 hours writes 450.
                    case "TaskBaselineWork1":
                        task.Baseline1Work = (int)dmpTask.TaskBaselineWork1.TotalMinutes;
                        break;
                    // Baseline 2 fields pair with Project's Baseline2 properties, and the cost
                    // goes across unchanged.
                    case "TaskBaselineCost2":
                        task.Baseline2Cost = dmpTask.TaskBaselineCost2;
                        break;
                    // A Baseline 2 duration under one minute, such as 45 seconds, writes 0.
                    case "TaskBaselineDuration2":
                        {
                            task.Baseline2Duration = (int)dmpTask.TaskBaselineDuration2.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart2":
                        if (dmpTask.TaskBaselineStart2.isValid)
                        {
                            task.Baseline2Start = dmpTask.TaskBaselineStart2.Date;
                        }
                        else
                        {
                            task.Baseline2Start = "NA";
                        }
                        break;
                    case "TaskBaselineFinish2":
                        if (dmpTask.TaskBaselineFinish2.isValid)
                        {
                            task.Baseline2Finish = dmpTask.TaskBaselineFinish2.Date;
                        }
                        else
                        {
                            task.Baseline2Finish = "NA";
                        }
                        break;
                    // Baseline 2 work of 16 hours writes 960.
                    case "TaskBaselineWork2":
                        task.Baseline2Work = (int)dmpTask.TaskBaselineWork2.TotalMinutes;
                        break;
                    // Baseline 3 follows the same pairing, with each source field going to its
                    // Baseline3 counterpart.
                    case "TaskBaselineCost3":
                        task.Baseline3Cost = dmpTask.TaskBaselineCost3;
                        break;
                    // A Baseline 3 duration of 3 days held as 72 hours writes 4320.
                    case "TaskBaselineDuration3":
                        {
                            task.Baseline3Duration = (int)dmpTask.TaskBaselineDuration3.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart3":
                        if (dmpTask.TaskBaselineStart3.isValid)
                        {
                            task.Baseline3Start = dmpTask.TaskBaselineStart3.Date;
                        }
                        else
                        {
                            task.Baseline3Start = "NA";
                        }
                        break;
                    case "TaskBaselineFinish3":
                        if (dmpTask.TaskBaselineFinish3.isValid)
                        {
                            task.Baseline3Finish = dmpTask.TaskBaselineFinish3.Date;
                        }
                        else
                        {
                            task.Baseline3Finish = "NA";
                        }
                        break;
                    // Baseline 3 work of 1 hour 59.9 seconds writes 60.
                    case "TaskBaselineWork3":
                        task.Baseline3Work = (int)dmpTask.TaskBaselineWork3.TotalMinutes;
                        break;
                    // Baseline 4 writes into the Baseline4 properties, with the cost uncast.
                    case "TaskBaselineCost4":
                        task.Baseline4Cost = dmpTask.TaskBaselineCost4;
                        break;
                    // A Baseline 4 duration of 2 hours 15 minutes writes 135.
                    case "TaskBaselineDuration4":
                        {
                            task.Baseline4Duration = (int)dmpTask.TaskBaselineDuration4.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart4":
                        if (dmpTask.TaskBaselineStart4.isValid)
                        {
                            task.Baseline4Start = dmpTask.TaskBaselineStart4.Date;
                        }
                        else
                        {
                            task.Baseline4Start = "NA";
                        }
                        break;
                    case "TaskBaselineFinish4":
                        if (dmpTask.TaskBaselineFinish4.isValid)
                        {
                            task.Baseline4Finish = dmpTask.TaskBaselineFinish4.Date;
                        }
                        else
                        {
                            task.Baseline4Finish = "NA";
                        }
                        break;
                    // Baseline 4 work of 30 minutes writes 30.
                    case "TaskBaselineWork4":
                        task.Baseline4Work = (int)dmpTask.TaskBaselineWork4.TotalMinutes;
                        break;
                    // Baseline 5 writes into the Baseline5 properties, with the cost uncast.
                    case "TaskBaselineCost5":
                        task.Baseline5Cost = dmpTask.TaskBaselineCost5;
                        break;
                    // A Baseline 5 duration of 10 hours writes 600.
                    case "TaskBaselineDuration5":
                        {
                            task.Baseline5Duration = (int)dmpTask.TaskBaselineDuration5.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart5":
                        if (dmpTask.TaskBaselineStart5.isValid)
                        {
                            task.Baseline5Start = dmpTask.TaskBaselineStart5.Date;
                        }
                        else
                        {
                            task.Baseline5Start = "NA";
                        }
                        break;
                    case "TaskBaselineFinish5":
                        if (dmpTask.TaskBaselineFinish5.isValid)
                        {
                            task.Baseline5Finish = dmpTask.TaskBaselineFinish5.Date;
                        }
                        else
                        {
                            task.Baseline5Finish = "NA";
                        }
                        break;
                    // Baseline 5 work of 100 hours writes 6000.
                    case "TaskBaselineWork5":
                        task.Baseline5Work = (int)dmpTask.TaskBaselineWork5.TotalMinutes;
                        break;
                    // Baseline 6 writes into the Baseline6 properties, with the cost uncast.
                    case "TaskBaselineCost6":
                        task.Baseline6Cost = dmpTask.TaskBaselineCost6;
                        break;
                    // A Baseline 6 duration of 5 hours 0.5 minutes writes 300.
                    case "TaskBaselineDuration6":
                        {
                            task.Baseline6Duration = (int)dmpTask.TaskBaselineDuration6.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart6":
                        if (dmpTask.TaskBaselineStart6.isValid)
                        {
                            task.Baseline6Start = dmpTask.TaskBaselineStart6.Date;
                        }
                        else
                        {
                            task.Baseline6Start = "NA";
                        }
                        break;
                    case "TaskBaselineFinish6":
                        if (dmpTask.TaskBaselineFinish6.isValid)
                        {
                            task.Baseline6Finish = dmpTask.TaskBaselineFinish6.Date;
                        }
                        else
                        {
                            task.Baseline6Finish = "NA";
                        }
                        break;
                    // Baseline 6 work of 12 hours writes 720.
                    case "TaskBaselineWork6":
                        task.Baseline6Work = (int)dmpTask.TaskBaselineWork6.TotalMinutes;
                        break;
                    // Baseline 7 writes into the Baseline7 properties, with the cost uncast.
                    case "TaskBaselineCost7":
                        task.Baseline7Cost = dmpTask.TaskBaselineCost7;
                        break;
                    // A Baseline 7 duration of 48 hours writes 2880.
                    case "TaskBaselineDuration7":
                        {
                            task.Baseline7Duration = (int)dmpTask.TaskBaselineDuration7.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart7":
                        if (dmpTask.TaskBaselineStart7.isValid)
                        {
                            task.Baseline7Start = dmpTask.TaskBaselineStart7.Date;
                        }
                        else
                        {
                            task.Baseline7Start = "NA";
                        }
                        break;
                    case "TaskBaselineFinish7":
                        if (dmpTask.TaskBaselineFinish7.isValid)
                        {
                            task.Baseline7Finish = dmpTask.TaskBaselineFinish7.Date;
                        }
                        else
                        {
                            task.Baseline7Finish = "NA";
                        }
                        break;
                    // Baseline 7 work of 1.25 hours writes 75.
                    case "TaskBaselineWork7":
                        task.Baseline7Work = (int)dmpTask.TaskBaselineWork7.TotalMinutes;
                        break;
                    // Baseline 8 writes into the Baseline8 properties, with the cost uncast.
                    case "TaskBaselineCost8":
                        task.Baseline8Cost = dmpTask.TaskBaselineCost8;
                        break;
                    // A Baseline 8 duration of 6 hours 40 minutes writes 400.
                    case "TaskBaselineDuration8":
                        {
                            task.Baseline8Duration = (int)dmpTask.TaskBaselineDuration8.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart8":
                        if (dmpTask.TaskBaselineStart8.isValid)
                        {
                            task.Baseline8Start = dmpTask.TaskBaselineStart8.Date;
                        }
                        else
                        {
                            task.Baseline8Start = "NA";
                        }
                        break;
                    case "TaskBaselineFinish8":
                        if (dmpTask.TaskBaselineFinish8.isValid)
                        {
                            task.Baseline8Finish = dmpTask.TaskBaselineFinish8.Date;
                        }
                        else
                        {
                            task.Baseline8Finish = "NA";
                        }
                        break;
                    // Baseline 8 work of 20 hours writes 1200.
                    case "TaskBaselineWork8":
                        task.Baseline8Work = (int)dmpTask.TaskBaselineWork8.TotalMinutes;
                        break;
                    // Baseline 9 writes into the Baseline9 properties, with the cost uncast.
                    case "TaskBaselineCost9":
                        task.Baseline9Cost = dmpTask.TaskBaselineCost9;
                        break;
                    // A Baseline 9 duration of 4 hours writes 240.
                    case "TaskBaselineDuration9":
                        {
                            task.Baseline9Duration = (int)dmpTask.TaskBaselineDuration9.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart9":
                        if (dmpTask.TaskBaselineStart9.isValid)
                        {
                            task.Baseline9Start = dmpTask.TaskBaselineStart9.Date;
                        }
                        else
                        {
                            task.Baseline9Start = "NA";
                        }
                        break;
                    case "TaskBaselineFinish9":
                        if (dmpTask.TaskBaselineFinish9.isValid)
                        {
                            task.Baseline9Finish = dmpTask.TaskBaselineFinish9.Date;
                        }
                        else
                        {
                            task.Baseline9Finish = "NA";
                        }
                        break;
                    // Baseline 9 work of 3 hours 10 minutes writes 190.
                    case "TaskBaselineWork9":
                        task.Baseline9Work = (int)dmpTask.TaskBaselineWork9.TotalMinutes;
                        break;
                    // Baseline 10 is the last numbered set and writes into the Baseline10
                    // properties, with the cost uncast.
                    case "TaskBaselineCost10":
                        task.Baseline10Cost = dmpTask.TaskBaselineCost10;
                        break;
                    // A Baseline 10 duration of 24 hours writes 1440.
                    case "TaskBaselineDuration10":
                        {
                            task.Baseline10Duration = (int)dmpTask.TaskBaselineDuration10.TotalMinutes;
                        }
                        break;
                    case "TaskBaselineStart10":
                        if (dmpTask.TaskBaselineStart10.isValid)
                        {
                            task.Baseline10Start = dmpTask.TaskBaselineStart10.Date;
                        }
                        else
                        {
                            task.Baseline10Start = "NA";
                        }
                        break;
                    case "TaskBaselineFinish10":
                        if (dmpTask.TaskBaselineFinish10.isValid)
                        {
                            task.Baseline10Finish = dmpTask.TaskBaselineFinish10.Date;
                        }
                        else
                        {
                            task.Baseline10Finish = "NA";
                        }
                        break;
                    // Baseline 10 work of 9.5 hours writes 570.
                    case "TaskBaselineWork10":
                        task.Baseline10Work = (int)dmpTask.TaskBaselineWork10.TotalMinutes;
                        break;
                    case "TaskEstimated":
                        // Estimated, Milestone and EffortDriven are copied as flags, and no other
                        // field is touched by these cases.
                        task.Estimated = dmpTask.TaskEstimated;
                        break;
                    case "TaskMilestone":
                        task.Milestone = dmpTask.TaskMilestone;
                        break;
                    case "TaskEffortDriven":
                        task.EffortDriven = dmpTask.TaskEffortDriven;
                        break;
                    case "TaskHideBar":
                        // HideBar, IgnoreResourceCalendar and the leveling flags are likewise
                        // copied straight across.
                        task.HideBar = dmpTask.TaskHideBar;
                        break;
                    case "TaskIgnoreResourceCalendar":
                        task.IgnoreResourceCalendar = dmpTask.TaskIgnoreResourceCalendar;
                        break;
                    case "TaskLevelAssignments":
                        // The source name is TaskLevelAssignments while Project's is
                        // LevelIndividualAssignments. This case is what pairs them, not the names.
                        task.LevelIndividualAssignments = dmpTask.TaskLevelAssignments;
                        break;
                    case "TaskLevelingDelay":
                        // LevelingDelay is copied as stored, without the minute conversion the
                        // other delay and duration fields get.
                        task.LevelingDelay = dmpTask.TaskLevelingDelay;
                        break;
                    case "TaskLevelingCanSplit":
                        task.LevelingCanSplit = dmpTask.TaskLevelingCanSplit;
                        break;
                    case "TaskMarked":
                        task.Marked = dmpTask.TaskMarked;
                        break;
                    case "TaskRollup":
                        task.Rollup = dmpTask.TaskRollup;
                        break;
                    case "TaskActualWork":
                        // Task work fields use whole minutes, the same as the assignment work
                        // fields.
                        task.ActualWork = (int)dmpTask.TaskActualWork.TotalMinutes;
                        break;
                    case "TaskRemainingWork":
                        // Remaining work held as 16 hours writes 960.
                        task.RemainingWork = (int)dmpTask.TaskRemainingWork.TotalMinutes;
                        break;
                    case "TaskWork":
                        // Total work of 1 hour 0.9 minutes writes 60.
                        task.Work = (int)dmpTask.TaskWork.TotalMinutes;
                        break;
                    case "TaskActualDuration":
                        // Elapsed durations are written as the text from ToString. Other durations
                        // are written as whole minutes with the fraction dropped.
                        if (dmpTask.TaskActualDuration.Elapsed)
                        {
                            // An elapsed duration goes across as its own text, so Project reads it
                            // from the string rather than from a number.
                            task.ActualDuration = dmpTask.TaskActualDuration.ToString();
                        }
                        else
                        {
                            // A non-elapsed actual duration of 36 hours writes 2160.
                            task.ActualDuration = (int)dmpTask.TaskActualDuration.TotalMinutes;
                        }
                        break;
                    case "TaskRemainingDuration":
                        if (dmpTask.TaskRemainingDuration.Elapsed)
                        {
                            task.RemainingDuration = dmpTask.TaskRemainingDuration.ToString();
                        }
                        else
                        {
                            // A non-elapsed remaining duration of 2 hours 30 minutes writes 150.
                            task.RemainingDuration = (int)dmpTask.TaskRemainingDuration.TotalMinutes;
                        }
                        break;
                    // A user-entered duration string takes precedence over both the elapsed text
                    // and the minute count.
                    case "TaskDuration":
                        if (string.IsNullOrEmpty(dmpTask.TaskDuration.UserScheduledDuration) == false)
                        {
                            // The user's own duration string is passed on unchanged, and Project
                            // reads it as written.
                            task.Duration = dmpTask.TaskDuration.UserScheduledDuration;
                        }
                        else if (dmpTask.TaskDuration.Elapsed)
                        {
                            task.Duration = dmpTask.TaskDuration.ToString();
                        }
                        else
                        {
                            // With no user string and no elapsed flag, 40 hours writes 2400.
                            task.Duration = (int)dmpTask.TaskDuration.TotalMinutes;
                        }
                        break;
                    case "TaskActualStart":
                        if (dmpTask.TaskActualStart.isValid)
                        {
                            // A valid actual start goes across as the date, and an invalid one
                            // clears it with "NA".
                            task.ActualStart = dmpTask.TaskActualStart.Date;
                        }
                        else
                        {
                            task.ActualStart = "NA";
                        }
                        break;
                    // There is no "NA" branch here, unlike most date fields. An invalid start
                    // leaves the task's current start unchanged.
                    case "TaskStart":
                        if (dmpTask.TaskStart.isValid)
                        {
                            task.Start = dmpTask.TaskStart.Date;
                        }
                        break;
                    case "TaskActualFinish":
                        if (dmpTask.TaskActualFinish.isValid)
                        {
                            // Actual finish keeps the "NA" branch, unlike the plain TaskFinish
                            // case below.
                            task.ActualFinish = dmpTask.TaskActualFinish.Date;
                        }
                        else
                        {
                            task.ActualFinish = "NA";
                        }
                        break;
                    // Same as TaskStart: an invalid finish leaves the current finish in place.
                    case "TaskFinish":
                        if (dmpTask.TaskFinish.isValid)
                        {
                            task.Finish = dmpTask.TaskFinish.Date;
                        }
                        break;
                    case "TaskResume":
                        // Resume and Stop also keep the "NA" branch, unlike TaskStart and
                        // TaskFinish.
                        if (dmpTask.TaskResume.isValid)
                        {
                            task.Resume = dmpTask.TaskResume.Date;
                        }
                        else
                        {
                            task.Resume = "NA";
                        }
                        break;
                    case "TaskStop":
                        if (dmpTask.TaskStop.isValid)
                        {
                            task.Stop = dmpTask.TaskStop.Date;
                        }
                        else
                        {
                            task.Stop = "NA";
                        }
                        break;
                    case "TaskPercentComplete":
                        // Percent values are narrowed to Int16 before writing.
                        task.PercentComplete = (Int16)dmpTask.TaskPercentComplete;
                        break;
                    case "TaskPhysicalPercentComplete":
                        // Physical and work percentages are narrowed to Int16 in the same way. The
                        // cast does not clamp, so the value must already fit.
                        task.PhysicalPercentComplete = (Int16)dmpTask.TaskPhysicalPercentComplete;
                        break;
                    case "TaskPercentWorkComplete":
                        task.PercentWorkComplete = (Int16)dmpTask.TaskPercentWorkComplete;
                        break;
                    case "TaskPredecessorList":
                        //This will only set the Unique id's of the predecessors, but not link types
                        RefreshIds(dmpTask.TaskPredecessorList);
                        // RefreshIds runs on the list before it is turned into the unique-id
                        // string.
                        task.UniqueIDPredecessors = dmpTask.TaskPredecessorList.ToUniqueIDString();
                        break;
                    case "TaskSuccessorList":
                        // Same order as for predecessors: the ids are refreshed, then the
                        // unique-id string is written.
                        RefreshIds(dmpTask.TaskSuccessorList);
						// The successor text replaces the whole successor list that Project held
						// for the task.
						task.UniqueIDSuccessors = dmpTask.TaskSuccessorList.ToUniqueIDString();
                        break;
                    case "TaskDeadline":
                        if (dmpTask.TaskDeadline.isValid)
                        {
                            // An invalid deadline is written as "NA", so the task is left without
                            // a deadline instead of keeping the old one.
                            task.Deadline = dmpTask.TaskDeadline.Date;
                        }
                        else
                        {
                            task.Deadline = "NA";
                        }
                        break;
                    case "TaskConstraintDate":
                        if (dmpTask.TaskConstraintDate.isValid)
                        {
                            // The constraint date follows the same valid-date-or-"NA" rule. The
                            // constraint type is a separate change handled below.
                            task.ConstraintDate = dmpTask.TaskConstraintDate.Date;
                        }
                        else
                        {
                            task.ConstraintDate = "NA";
                        }
                        break;
                    case "TaskConstraintType":
                        // Project receives the number produced by ConvertCONSTRAINTTYPESToNumber,
                        // not the stored enum itself.
                        task.ConstraintType = ConvertCONSTRAINTTYPESToNumber(dmpTask.TaskConstraintType.ConstraintType);
                        break;
                    case "TaskActualCost":
                        // Actual cost, cost and fixed cost are copied as they stand, with no unit
                        // change.
                        task.ActualCost = dmpTask.TaskActualCost;
                        break;
                    case "TaskCost":
                        task.Cost = dmpTask.TaskCost;
                        break;
                    case "TaskFixedCost":
                        task.FixedCost = dmpTask.TaskFixedCost;
                        break;
                    case "TaskFixedCostAccrual":
                        // ConvertAccrualTypeToPjAccrueAt maps the stored accrual type to Project's
                        // accrue-at value.
                        task.FixedCostAccrual = ConvertAccrualTypeToPjAccrueAt(dmpTask.TaskFixedCostAccrual);
                        break;
                    // Custom Cost, Flag, Text and Number fields are copied as they stand, with no
                    // conversion.
                    case "TaskCost1":
                        task.Cost1 = dmpTask.TaskCost1;
                        break;
                    case "TaskCost2":
                        task.Cost2 = dmpTask.TaskCost2;
                        break;
                    case "TaskCost3":
                        task.Cost3 = dmpTask.TaskCost3;
                        break;
                    case "TaskCost4":
                        task.Cost4 = dmpTask.TaskCost4;
                        break;
                    case "TaskCost5":
                        task.Cost5 = dmpTask.TaskCost5;
                        break;
                    case "TaskCost6":
                        task.Cost6 = dmpTask.TaskCost6;
                        break;
                    case "TaskCost7":
                        task.Cost7 = dmpTask.TaskCost7;
                        break;
                    case "TaskCost8":
                        task.Cost8 = dmpTask.TaskCost8;
                        break;
                    case "TaskCost9":
                        task.Cost9 = dmpTask.TaskCost9;
                        break;
                    case "TaskCost10":
                        task.Cost10 = dmpTask.TaskCost10;
                        break;
                    // Custom durations 1 to 10 use the same elapsed-text or whole-minute rule as
                    // TaskActualDuration. They do not check for a user-entered string the way
                    // TaskDuration does.
                    case "TaskDuration1":
                        if (dmpTask.TaskDuration1.Elapsed)
                        {
                            task.Duration1 = dmpTask.TaskDuration1.ToString();
                        }
                        else
                        {
                            task.Duration1 = (int)dmpTask.TaskDuration1.TotalMinutes;
                        }
                        break;
                    case "TaskDuration2":
                        if (dmpTask.TaskDuration2.Elapsed)
                        {
                            task.Duration2 = dmpTask.TaskDuration2.ToString();
                        }
                        else
                        {
                            task.Duration2 = (int)dmpTask.TaskDuration2.TotalMinutes;
                        }
                        break;
                    case "TaskDuration3":
                        if (dmpTask.TaskDuration3.Elapsed)
                        {
                            task.Duration3 = dmpTask.TaskDuration3.ToString();
                        }
                        else
                        {
                            task.Duration3 = (int)dmpTask.TaskDuration3.TotalMinutes;
                        }
                        break;
                    case "TaskDuration4":
                        if (dmpTask.TaskDuration4.Elapsed)
                        {
                            task.Duration4 = dmpTask.TaskDuration4.ToString();
                        }
                        else
                        {
                            task.Duration4 = (int)dmpTask.TaskDuration4.TotalMinutes;
                        }
                        break;
                    case "TaskDuration5":
                        if (dmpTask.TaskDuration5.Elapsed)
                        {
                            task.Duration5 = dmpTask.TaskDuration5.ToString();
                        }
                        else
                        {
                            task.Duration5 = (int)dmpTask.TaskDuration5.TotalMinutes;
                        }
                        break;
                    case "TaskDuration6":
                        if (dmpTask.TaskDuration6.Elapsed)
                        {
                            task.Duration6 = dmpTask.TaskDuration6.ToString();
                        }
                        else
                        {
                            task.Duration6 = (int)dmpTask.TaskDuration6.TotalMinutes;
                        }
                        break;
                    case "TaskDuration7":
                        if (dmpTask.TaskDuration7.Elapsed)
                        {
                            task.Duration7 = dmpTask.TaskDuration7.ToString();
                        }
                        else
                        {
                            task.Duration7 = (int)dmpTask.TaskDuration7.TotalMinutes;
                        }
                        break;
                    case "TaskDuration8":
                        if (dmpTask.TaskDuration8.Elapsed)
                        {
                            task.Duration8 = dmpTask.TaskDuration8.ToString();
                        }
                        else
                        {
                            task.Duration8 = (int)dmpTask.TaskDuration8.TotalMinutes;
                        }
                        break;
                    case "TaskDuration9":
                        if (dmpTask.TaskDuration9.Elapsed)
                        {
                            task.Duration9 = dmpTask.TaskDuration9.ToString();
                        }
                        else
                        {
                            task.Duration9 = (int)dmpTask.TaskDuration9.TotalMinutes;
                        }
                        break;
                    case "TaskDuration10":
                        if (dmpTask.TaskDuration10.Elapsed)
                        {
                            task.Duration10 = dmpTask.TaskDuration10.ToString();
                        }
                        else
                        {
                            task.Duration10 = (int)dmpTask.TaskDuration10.TotalMinutes;
                        }
                        break;
                    // Flags 1 to 20 pair by number, so TaskFlag7 writes Flag7, copied as a plain
                    // value.
                    case "TaskFlag1":
                        task.Flag1 = dmpTask.TaskFlag1;
                        break;
                    case "TaskFlag2":
                        task.Flag2 = dmpTask.TaskFlag2;
                        break;
                    case "TaskFlag3":
                        task.Flag3 = dmpTask.TaskFlag3;
                        break;
                    case "TaskFlag4":
                        task.Flag4 = dmpTask.TaskFlag4;
                        break;
                    case "TaskFlag5":
                        task.Flag5 = dmpTask.TaskFlag5;
                        break;
                    case "TaskFlag6":
                        task.Flag6 = dmpTask.TaskFlag6;
                        break;
                    case "TaskFlag7":
                        task.Flag7 = dmpTask.TaskFlag7;
                        break;
                    case "TaskFlag8":
                        task.Flag8 = dmpTask.TaskFlag8;
                        break;
                    case "TaskFlag9":
                        task.Flag9 = dmpTask.TaskFlag9;
                        break;
                    case "TaskFlag10":
                        task.Flag10 = dmpTask.TaskFlag10;
                        break;
                    case "TaskFlag11":
                        task.Flag11 = dmpTask.TaskFlag11;
                        break;
                    case "TaskFlag12":
                        task.Flag12 = dmpTask.TaskFlag12;
                        break;
                    case "TaskFlag13":
                        task.Flag13 = dmpTask.TaskFlag13;
                        break;
                    case "TaskFlag14":
                        task.Flag14 = dmpTask.TaskFlag14;
                        break;
                    case "TaskFlag15":
                        task.Flag15 = dmpTask.TaskFlag15;
                        break;
                    case "TaskFlag16":
                        task.Flag16 = dmpTask.TaskFlag16;
                        break;
                    case "TaskFlag17":
                        task.Flag17 = dmpTask.TaskFlag17;
                        break;
                    case "TaskFlag18":
                        task.Flag18 = dmpTask.TaskFlag18;
                        break;
                    case "TaskFlag19":
                        task.Flag19 = dmpTask.TaskFlag19;
                        break;
                    case "TaskFlag20":
                        task.Flag20 = dmpTask.TaskFlag20;
                        break;
                    // Custom Start, Finish and Date fields 1 to 10 follow the same
                    // valid-date-or-"NA" rule.
                    case "TaskStart1":
                        if (dmpTask.TaskStart1.isValid)
                        {
                            task.Start1 = dmpTask.TaskStart1.Date;
                        }
                        else
                        {
                            task.Start1 = "NA";
                        }
                        break;
                    case "TaskStart2":
                        if (dmpTask.TaskStart2.isValid)
                        {
                            task.Start2 = dmpTask.TaskStart2.Date;
                        }
                        else
                        {
                            task.Start2 = "NA";
                        }
                        break;
                    case "TaskStart3":
                        if (dmpTask.TaskStart3.isValid)
                        {
                            task.Start3 = dmpTask.TaskStart3.Date;
                        }
                        else
                        {
                            task.Start3 = "NA";
                        }
                        break;
                    case "TaskStart4":
                        if (dmpTask.TaskStart4.isValid)
                        {
                            task.Start4 = dmpTask.TaskStart4.Date;
                        }
                        else
                        {
                            task.Start4 = "NA";
                        }
                        break;
                    case "TaskStart5":
                        if (dmpTask.TaskStart5.isValid)
                        {
                            task.Start5 = dmpTask.TaskStart5.Date;
                        }
                        else
                        {
                            task.Start5 = "NA";
                        }
                        break;
                    case "TaskStart6":
                        if (dmpTask.TaskStart6.isValid)
                        {
                            task.Start6 = dmpTask.TaskStart6.Date;
                        }
                        else
                        {
                            task.Start6 = "NA";
                        }
                        break;
                    case "TaskStart7":
                        if (dmpTask.TaskStart7.isValid)
                        {
                            task.Start7 = dmpTask.TaskStart7.Date;
                        }
                        else
                        {
                            task.Start7 = "NA";
                        }
                        break;
                    case "TaskStart8":
                        if (dmpTask.TaskStart8.isValid)
                        {
                            task.Start8 = dmpTask.TaskStart8.Date;
                        }
                        else
                        {
                            task.Start8 = "NA";
                        }
                        break;
                    case "TaskStart9":
                        if (dmpTask.TaskStart9.isValid)
                        {
                            task.Start9 = dmpTask.TaskStart9.Date;
                        }
                        else
                        {
                            task.Start9 = "NA";
                        }
                        break;
                    case "TaskStart10":
                        if (dmpTask.TaskStart10.isValid)
                        {
                            task.Start10 = dmpTask.TaskStart10.Date;
                        }
                        else
                        {
                            task.Start10 = "NA";
                        }
                        break;
                    // Finish1 to Finish10 keep the "NA" branch, unlike the plain TaskFinish case,
                    // which leaves the old date when invalid.
                    case "TaskFinish1":
                        if (dmpTask.TaskFinish1.isValid)
                        {
                            task.Finish1 = dmpTask.TaskFinish1.Date;
                        }
                        else
                        {
                            task.Finish1 = "NA";
                        }
                        break;
                    case "TaskFinish2":
                        if (dmpTask.TaskFinish2.isValid)
                        {
                            task.Finish2 = dmpTask.TaskFinish2.Date;
                        }
                        else
                        {
                            task.Finish2 = "NA";
                        }
                        break;
                    case "TaskFinish3":
                        if (dmpTask.TaskFinish3.isValid)
                        {
                            task.Finish3 = dmpTask.TaskFinish3.Date;
                        }
                        else
                        {
                            task.Finish3 = "NA";
                        }
                        break;
                    case "TaskFinish4":
                        if (dmpTask.TaskFinish4.isValid)
                        {
                            task.Finish4 = dmpTask.TaskFinish4.Date;
                        }
                        else
                        {
                            task.Finish4 = "NA";
                        }
                        break;
                    case "TaskFinish5":
                        if (dmpTask.TaskFinish5.isValid)
                        {
                            task.Finish5 = dmpTask.TaskFinish5.Date;
                        }
                        else
                        {
                            task.Finish5 = "NA";
                        }
                        break;
                    case "TaskFinish6":
                        if (dmpTask.TaskFinish6.isValid)
                        {
                            task.Finish6 = dmpTask.TaskFinish6.Date;
                        }
                        else
                        {
                            task.Finish6 = "NA";
                        }
                        break;
                    case "TaskFinish7":
                        if (dmpTask.TaskFinish7.isValid)
                        {
                            task.Finish7 = dmpTask.TaskFinish7.Date;
                        }
                        else
                        {
                            task.Finish7 = "NA";
                        }
                        break;
                    case "TaskFinish8":
                        if (dmpTask.TaskFinish8.isValid)
                        {
                            task.Finish8 = dmpTask.TaskFinish8.Date;
                        }
                        else
                        {
                            task.Finish8 = "NA";
                        }
                        break;
                    case "TaskFinish9":
                        if (dmpTask.TaskFinish9.isValid)
                        {
                            task.Finish9 = dmpTask.TaskFinish9.Date;
                        }
                        else
                        {
                            task.Finish9 = "NA";
                        }
                        break;
                    case "TaskFinish10":
                        if (dmpTask.TaskFinish10.isValid)
                        {
                            task.Finish10 = dmpTask.TaskFinish10.Date;
                        }
                        else
                        {
                            task.Finish10 = "NA";
                        }
                        break;
                    // Date1 to Date10 pair by number and clear with "NA" when the source date is
                    // invalid.
                    case "TaskDate1":
                        if (dmpTask.TaskDate1.isValid)
                        {
                            task.Date1 = dmpTask.TaskDate1.Date;
                        }
                        else
                        {
                            task.Date1 = "NA";
                        }
                        break;
                    case "TaskDate2":
                        if (dmpTask.TaskDate2.isValid)
                        {
                            task.Date2 = dmpTask.TaskDate2.Date;
                        }
                        else
                        {
                            task.Date2 = "NA";
                        }
                        break;
                    case "TaskDate3":
                        if (dmpTask.TaskDate3.isValid)
                        {
                            task.Date3 = dmpTask.TaskDate3.Date;
                        }
                        else
                        {
                            task.Date3 = "NA";
                        }
                        break;
                    case "TaskDate4":
                        if (dmpTask.TaskDate4.isValid)
                        {
                            task.Date4 = dmpTask.TaskDate4.Date;
                        }
                        else
                        {
                            task.Date4 = "NA";
                        }
                        break;
                    case "TaskDate5":
                        if (dmpTask.TaskDate5.isValid)
                        {
                            task.Date5 = dmpTask.TaskDate5.Date;
                        }
                        else
                        {
                            task.Date5 = "NA";
                        }
                        break;
                    case "TaskDate6":
                        if (dmpTask.TaskDate6.isValid)
                        {
                            task.Date6 = dmpTask.TaskDate6.Date;
                        }
                        else
                        {
                            task.Date6 = "NA";
                        }
                        break;
                    case "TaskDate7":
                        if (dmpTask.TaskDate7.isValid)
                        {
                            task.Date7 = dmpTask.TaskDate7.Date;
                        }
                        else
                        {
                            task.Date7 = "NA";
                        }
                        break;
                    case "TaskDate8":
                        if (dmpTask.TaskDate8.isValid)
                        {
                            task.Date8 = dmpTask.TaskDate8.Date;
                        }
                        else
                        {
                            task.Date8 = "NA";
                        }
                        break;
                    case "TaskDate9":
                        if (dmpTask.TaskDate9.isValid)
                        {
                            task.Date9 = dmpTask.TaskDate9.Date;
                        }
                        else
                        {
                            task.Date9 = "NA";
                        }
                        break;
                    case "TaskDate10":
                        if (dmpTask.TaskDate10.isValid)
                        {
                            task.Date10 = dmpTask.TaskDate10.Date;
                        }
                        else
                        {
                            task.Date10 = "NA";
                        }
                        break;
                    // Text fields 1 to 30 pair by number and are copied as they stand.
                    case "TaskText1":
                        task.Text1 = dmpTask.TaskText1;
                        break;
                    case "TaskText2":
                        task.Text2 = dmpTask.TaskText2;
                        break;
                    case "TaskText3":
                        task.Text3 = dmpTask.TaskText3;
                        break;
                    case "TaskText4":
                        task.Text4 = dmpTask.TaskText4;
                        break;
                    case "TaskText5":
                        task.Text5 = dmpTask.TaskText5;
                        break;
                    case "TaskText6":
                        task.Text6 = dmpTask.TaskText6;
                        break;
                    case "TaskText7":
                        task.Text7 = dmpTask.TaskText7;
                        break;
                    case "TaskText8":
                        task.Text8 = dmpTask.TaskText8;
                        break;
                    case "TaskText9":
                        task.Text9 = dmpTask.TaskText9;
                        break;
                    case "TaskText10":
                        task.Text10 = dmpTask.TaskText10;
                        break;
                    case "TaskText11":
                        task.Text11 = dmpTask.TaskText11;
                        break;
                    case "TaskText12":
                        task.Text12 = dmpTask.TaskText12;
                        break;
                    case "TaskText13":
                        task.Text13 = dmpTask.TaskText13;
                        break;
                    case "TaskText14":
                        task.Text14 = dmpTask.TaskText14;
                        break;
                    case "TaskText15":
                        task.Text15 = dmpTask.TaskText15;
                        break;
                    case "TaskText16":
                        task.Text16 = dmpTask.TaskText16;
                        break;
                    case "TaskText17":
                        task.Text17 = dmpTask.TaskText17;
                        break;
                    case "TaskText18":
                        task.Text18 = dmpTask.TaskText18;
                        break;
                    case "TaskText19":
                        task.Text19 = dmpTask.TaskText19;
                        break;
                    case "TaskText20":
                        task.Text20 = dmpTask.TaskText20;
                        break;
                    case "TaskText21":
                        task.Text21 = dmpTask.TaskText21;
                        break;
                    case "TaskText22":
                        task.Text22 = dmpTask.TaskText22;
                        break;
                    case "TaskText23":
                        task.Text23 = dmpTask.TaskText23;
                        break;
                    case "TaskText24":
                        task.Text24 = dmpTask.TaskText24;
                        break;
                    case "TaskText25":
                        task.Text25 = dmpTask.TaskText25;
                        break;
                    case "TaskText26":
                        task.Text26 = dmpTask.TaskText26;
                        break;
                    case "TaskText27":
                        task.Text27 = dmpTask.TaskText27;
                        break;
                    case "TaskText28":
                        task.Text28 = dmpTask.TaskText28;
                        break;
                    case "TaskText29":
                        task.Text29 = dmpTask.TaskText29;
                        break;
                    case "TaskText30":
                        task.Text30 = dmpTask.TaskText30;
                        break;
                    // Number fields 1 to 20 pair by number and are copied with no conversion.
                    case "TaskNumber1":
                        task.Number1 = dmpTask.TaskNumber1;
                        break;
                    case "TaskNumber2":
                        task.Number2 = dmpTask.TaskNumber2;
                        break;
                    case "TaskNumber3":
                        task.Number3 = dmpTask.TaskNumber3;
                        break;
                    case "TaskNumber4":
                        task.Number4 = dmpTask.TaskNumber4;
                        break;
                    case "TaskNumber5":
                        task.Number5 = dmpTask.TaskNumber5;
                        break;
                    case "TaskNumber6":
                        task.Number6 = dmpTask.TaskNumber6;
                        break;
                    case "TaskNumber7":
                        task.Number7 = dmpTask.TaskNumber7;
                        break;
                    case "TaskNumber8":
                        task.Number8 = dmpTask.TaskNumber8;
                        break;
                    case "TaskNumber9":
                        task.Number9 = dmpTask.TaskNumber9;
                        break;
                    case "TaskNumber10":
                        task.Number10 = dmpTask.TaskNumber10;
                        break;
                    case "TaskNumber11":
                        task.Number11 = dmpTask.TaskNumber11;
                        break;
                    case "TaskNumber12":
                        task.Number12 = dmpTask.TaskNumber12;
                        break;
                    case "TaskNumber13":
                        task.Number13 = dmpTask.TaskNumber13;
                        break;
                    case "TaskNumber14":
                        task.Number14 = dmpTask.TaskNumber14;
                        break;
                    case "TaskNumber15":
                        task.Number15 = dmpTask.TaskNumber15;
                        break;
                    case "TaskNumber16":
                        task.Number16 = dmpTask.TaskNumber16;
                        break;
                    case "TaskNumber17":
                        task.Number17 = dmpTask.TaskNumber17;
                        break;
                    case "TaskNumber18":
                        task.Number18 = dmpTask.TaskNumber18;
                        break;
                    case "TaskNumber19":
                        task.Number19 = dmpTask.TaskNumber19;
                        break;
                    case "TaskNumber20":
                        task.Number20 = dmpTask.TaskNumber20;
                        break;
                    // Ordering, parent and transaction ids are accepted, but nothing is written to
                    // the task for them.
                    case "TaskPreTaskUniqueID":
                        break;
                    case "TaskPostTaskUniqueID":
                        break;
                    case "TaskParentUniqueID":
                        break;
                    case "TaskPreTransactionUniqueID":
						break;
                    case "TaskPostTransactionUniqueID":
						break;
                    case "TaskParentTransactionUniqueID":
						break;
                    // An unknown name is only logged. No exception is raised, so the change is not
                    // reported as a failure.
                    default:
                        // The log names the full CLD.PropertyName, so for an assignment change it
                        // still carries the resource part.
                        Logging.Log("An unknown property was attempted to be written to the project file: " + CLD.PropertyName);
                        break;
                }

                // Every case label reaches this line, including the empty id cases and the default
                // branch. Ignored and unknown properties are therefore still added to results.
                results.add(dmpTask, CLD.PropertyName);
            }
            catch (ProjectWriteException pwe)
            {
                // Unlike the COM handler below, FinalizeChanges works on the whole task, so all of
                // its changes are set to ERROR with this one reason.
                ProjectUpdateResults.SetOfFailures sof = new ProjectUpdateResults.SetOfFailures();
                // For an external task the reason is the message built before the throw, for
                // example "Task 42 is marked in MS project as External, and cannot be written
                // to.".
                sof.ErrorReason = pwe.Message;
                // The failures returned by FinalizeChanges become this set's Failures.
                sof.Failures = dmpTask.FinalizeChanges(TD_STATUS.ERROR, sof.ErrorReason);
                // The long context is logged first, then the reason, then the exception itself.
                Logging.Log(GetLongLogInfo());
                Logging.Log(sof.ErrorReason);
                Logging.Log(pwe);
                // The throw comes before results.add, so this change shows up only among the
                // failures.
                results.Failures.Add(sof);
                // This flag is set on every recorded failure and never cleared in this method.
                results.ThereWasAtLeastOneError = true;

                // The message box appears only when UpdaterDialog exists. Without it, the failure
                // is only logged and recorded in results.
                if (UpdaterDialog != null)
                {
                    // {1} is a line break used twice, which leaves a blank line between the task
                    // name and the reason.
                    MessageBoxPlus.Show(string.Format("Failed to edit task '{0}':{1}{1}{2}", dmpTask.TaskName,
                                                      Environment.NewLine, sof.ErrorReason), "LiveProject",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (COMException cc)
            {
                // This is the only path that returns false. When Project no longer answers, the
                // text goes into errorMessage, and nothing is added to results or finalized in
                // dmpTask. Every other failure is recorded and still returns true.
                if (!PingProject())
                {
                    // This assigns the errorMessage member, not the local declared inside the
                    // external-task check. The text runs: the task name and "failed.", then
                    // "Project is no longer responding.", a blank line, and "Error: " with the
                    // COM-specific message.
                    errorMessage = "Updating task " + dmpTask.TaskName + " failed." + Environment.NewLine + "Project is no longer responding." + Environment.NewLine + Environment.NewLine + "Error: " + GetComSpecificErrorMessage(cc);
                    return false;
                }

                // C01-251 logging change
                bool isOutlineTask = false;
                // A task counts as a summary when it has at least one outline child. A null or
                // empty OutlineChildren means it is not one.
                if (task.OutlineChildren != null && task.OutlineChildren.Count > 0)
                {
                    isOutlineTask = true;
                }

                // Both flags start false, so if the read below fails, the task counts as automatic
                // and active.
                bool manuallyScheduled = false;
                bool inactive = false;
                // Reading Manual or Active can fail on its own. That error is only logged, and
                // both flags stay false, so a non-summary task falls through to the Error#6 text.
                try
                {
                    manuallyScheduled = (bool)task.Manual;
                    inactive = !(bool)task.Active; // task.Active set to false for inactive tasks
                }
                catch (System.Exception e)
                {
                    Logging.Log(e);
                }
                // The placeholders are {0} name, {1} unique id, {2} summary flag, {3} external
                // flag, {4} full property name and {5} selected value. GetLongLogInfo follows
                // them.
                string Log = "COMException:" + Environment.NewLine + "Task: {0}" + Environment.NewLine + "Unique ID: {1}" + Environment.NewLine + "Task is outline?: {2}" + Environment.NewLine + "Task is external?: {3}" + Environment.NewLine + "Property: {4}" + Environment.NewLine + "Value: {5}" + Environment.NewLine;
                Log = Log + GetLongLogInfo();
                // The values fill the header's six placeholders. GetLongLogInfo was appended to
                // the text before formatting, so it is part of the format string.
                Logging.Log(string.Format(Log, task.Name, task.UniqueID, isOutlineTask, task.ExternalTask, CLD.PropertyName, CLD.SelectedValue.ToString()));
                Logging.Log(cc);

                // A new failure set is made for each failure. Only ErrorReason and Failures are
                // filled in below.
                ProjectUpdateResults.SetOfFailures sof = new ProjectUpdateResults.SetOfFailures();

                // The display name is looked up from the shortened Property. When no column
                // matches, the internal name is shown as is.
                DGVColumnsHelper.ColumnHelper ch = DGVColumnsHelper.TranslateColumnToDisplay(Property);
                // ColumnHelper gives the display name that users see, and it goes into the Error#4
                // and Error#6 texts.
                string displayedPropertyName = ch != null ? ch.ColDisplayName : Property;

                // The reason is chosen in this order: summary task, then manually scheduled, then
                // inactive, then the raw COM message. A manual task that is also a summary gets
                // the summary text.
                if (isOutlineTask)
                {
                    // This matches on the full CLD.PropertyName. The listed fields get the
                    // field-specific Error#4 text, and every other field gets the general Error#5
                    // text.
                    switch (CLD.PropertyName)
                    {
                        // For example, a TaskStart change on a summary task gets Error#4 with the
                        // displayed column name, while a TaskText1 change on the same task gets
                        // Error#5.
                        case "TaskActualDuration":
                        case "TaskActualWork":
                        case "TaskDuration":
                        case "TaskEstimated":
                        case "TaskStart":
                        case "TaskFinish":
                        case "TaskDeadline":
                        case "TaskConstraintDate":
                        case "TaskEffortDriven":
                        case "TaskConstraintType":
                        case "TaskType":
                            // {0} is the unique id, {1} the displayed name, and {2} a line break
                            // used in pairs, which leaves blank lines between the sentences.
                            sof.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task.{2}{2}It is not possible to change the {1} on such tasks.{2}{2}Recommend to reject this change.", dmpTask.TaskUniqueID, displayedPropertyName, Environment.NewLine);
                            break;
                        default:
                            sof.ErrorReason = string.Format("Error#5: Task with Unique ID = {0} is a summary task.{1}{1}Not all fields can be changed on summary tasks.{1}{1}Recommend to reject this change.", dmpTask.TaskUniqueID, Environment.NewLine);
                            break;
                    }
                }
                else
                {
                    if (manuallyScheduled)
                    {
                        // A task that is both manual and inactive gets this manual-task text,
                        // because the manual check comes first.
                        sof.ErrorReason = string.Format("Error#5: Task with Unique ID = {0} is a manually scheduled task.{1}{1}Not all fields can be changed on manually scheduled tasks.{1}{1}Recommend to reject this change or change the task to 'Automatically scheduled'.", dmpTask.TaskUniqueID, Environment.NewLine);
                    }
                    else if (inactive)
                    {
                        sof.ErrorReason = string.Format("Error#5: Task with Unique ID = {0} is an inactive scheduled task.{1}{1}Not all fields can be changed on inactive tasks.{1}{1}Recommend to reject this change or change the task to active.", dmpTask.TaskUniqueID, Environment.NewLine);
                    }
                    else
                    {
                        // Error#6 carries Project's own COM message together with the field and
                        // the value that could not be set.
                        sof.ErrorReason = string.Format("Error#6: Task with Unique ID = {0}, could not set {1}={2} - " + Environment.NewLine + Environment.NewLine + cc.Message + Environment.NewLine + Environment.NewLine + "Recommend to try a manual update, and reject this change.", dmpTask.TaskUniqueID, displayedPropertyName, CLD.SelectedValue.ToString());
                    }
                }

                // Only this property is finalized as ERROR. This differs from the whole-task
                // finalize in the ProjectWriteException handler.
                sof.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, sof.ErrorReason);
                // This change is not added through results.add, so it appears only as a failure.
                results.Failures.Add(sof);
                results.ThereWasAtLeastOneError = true;

                // Same rule as the ProjectWriteException handler: without an UpdaterDialog there
                // is no message box.
                if (UpdaterDialog != null)
                {
                    // The box shows the same reason text that was recorded in results.
                    MessageBoxPlus.Show(
                        string.Format("Failed to edit task '{0}':{1}{1}{2}", dmpTask.TaskName, Environment.NewLine,
                                      sof.ErrorReason), "LiveProject", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }

            // Reached after a write and after either handler. The one exit that skips it is the
            // not-responding return inside the COM handler.
            return true;
        }
    }
}
