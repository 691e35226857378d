/*
 * Drives the review of one task's suggested changes inside Microsoft Project. DMPSetTaskChanges
 * walks the change list by index. For each change it reads the field's current value from the
 * plan, switches to a matching view and table, and moves the selection onto the task's row and
 * column. It then waits on UpdaterDialog to accept, reject, clear or navigate. Without a dialog it
 * only writes changes a user already selected. Rows are found by selecting everything and scanning
 * the selection. viewedChanges and viewedChangeOriginalValues are filled in step as parallel
 * lists, so a revisited change restores the value read on its first visit.
 */
using System;
using Logging = ObraRo.Logging;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Office.Interop.MSProject;
using LiveProjectClassLibrary;
using MelnoTia.Windows.PInvokes;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    public partial class ProjectPlugin : IProjectUpdateWriter, IMessageFilter
    {
        #region Project Updater Methods
        /// ---------------------------------------------------------------
        /// <summary>
        /// This method is called when we are setting the changes back to the DMP project.
        /// </summary>
        private bool DMPSetTaskChanges(DMPTask dmpTask, Microsoft.Office.Interop.MSProject.Task task,
                              List<ChangeListDescriptor> changes, List<ChangeListDescriptor> skippedChanges,
                              out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            // Defaults returned when the task has no changes. Starting action at NEXT makes every
            // skip step below move forward until the user first navigates backwards.
            results = new ProjectUpdateResults();
            action = ProjectUpdater.UserActions.NEXT;

            // A task without changes returns true at once, and its last suggestion date is not
            // updated.
            if (dmpTask.HasChanges)
            {
                // A null list means the caller has no ordering of its own, so the task supplies
                // its changes in order; the same list then serves both branches below.
                if (changes == null)
                {
                    changes = dmpTask.GetChangesInOrder();
                }

                // With a dialog, every change is reviewed interactively. Without one, the else
                // branch writes only changes whose selection was already made.
                if (UpdaterDialog != null)
                {
                    // The for header never advances index. Each path in the body moves it by hand.
                    // The loop ends when index reaches changes.Count or when a return fires at
                    // either end or on DONE/CANCEL.
                    for (int index = 0; index < changes.Count; )
                    {
                        ChangeListDescriptor changeDescriptor = changes[index];
                        string propertyName = changeDescriptor.PropertyName;

                        switch (changeDescriptor.PropertyName)
                        {
                            // A relation list that names tasks missing from the plan cannot be
                            // written. Such a change is skipped and remembered in skippedChanges
                            // instead of being shown.
                            case "TaskPredecessorList":
                            case "TaskSuccessorList":
                                {
                                    object value = changeDescriptor.GetSuggestedValue();
                                    if (value != null)
                                    {
                                        if (value is DMPRelationSeparatorList)
                                        {
                                            DMPRelationSeparatorList list = value as DMPRelationSeparatorList;
                                            if (!list.AllTasksExist)
                                            {
                                                // A skipped relation always steps forward, even
                                                // while the user is moving backwards. skippedChanges
                                                // gets each descriptor at most once.
                                                index++;
                                                if (skippedChanges.Contains(changeDescriptor))
                                                {
                                                    continue;
                                                }

                                                skippedChanges.Add(changeDescriptor);
                                                continue;
                                            }
                                            else if (skippedChanges.Contains(changeDescriptor))
                                            {
                                                // When all referenced tasks now exist, a change
                                                // skipped earlier is taken off the skipped list and
                                                // reviewed normally.
                                                skippedChanges.Remove(changeDescriptor);
                                            }
                                        }
                                    }

                                    break;
                                }
                        }

                        object originalValue = null;
                        // Ideally the enumeration would support on the fly conversion from a string to the enumeration
                        // but at the moment casting the enumeration to a PjField basically sets the interger value
                        int hack = (int)Microsoft.Office.Interop.MSProject.PjField.pjTaskName;
                        // fieldType starts as pjTaskName and is passed by ref, so
                        // TranslateToProjectTaskField can replace it with the field that matches
                        // the property.
                        Microsoft.Office.Interop.MSProject.PjField fieldType = (Microsoft.Office.Interop.MSProject.PjField)hack;
                        string tablePropertyName = TranslateToProjectTaskField(propertyName, ref fieldType);

                        // Only a mapped property can be read from the plan. The name of a new task
                        // is not read either, so it falls into the skip path below.
                        if ((tablePropertyName != null) && (!dmpTask.isNew || (propertyName != "TaskName")))
                        {
                            originalValue = task.GetField(fieldType);
                        }
                        else
                        {
                            // Unmapped changes are passed over in the direction of the last
                            // navigation. action is NEXT on entry, and after each review it is
                            // NEXT or PREV. Stepping back past the first change ends this task
                            // with true.
                            if (action == ProjectUpdater.UserActions.PREV)
                            {
                                index--;
                                if (index < 0)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                index++;
                            }

                            // For a new task, an unmapped change is accepted as suggested without
                            // being shown, so it is still recorded in results.
                            if (dmpTask.isNew)
                            {
                                changeDescriptor.SelectedValue = changeDescriptor.GetSuggestedValue();
                                changeDescriptor.UserMadeSelection = true;
                                results.add(dmpTask, changeDescriptor.PropertyName);
                            }

                            continue;
                        }

                        // if AutoAcceptNonChangedSuggestions is true and originalValue == suggestedValue
                        // then set the change for any new tasks
                        if (Properties.Settings.Default.AutoAcceptNonChangedSuggestions == true)
                        {
                            // On a new task whose plan value already equals the suggestion,
                            // nothing would visibly change, so it is accepted silently. Both
                            // values are compared as strings: an original 5 and a suggested "5"
                            // match, but null on either side never does.
                            if (dmpTask.isNew && originalValue != null && !changeDescriptor.hasConflicts &&
                                changeDescriptor.GetSuggestedValue() != null &&
                                originalValue.ToString() == changeDescriptor.GetSuggestedValue().ToString())
                            {
                                if (action == ProjectUpdater.UserActions.PREV)
                                {
                                    index--;
                                    if (index < 0)
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    index++;
                                }

                                changeDescriptor.SelectedValue = changeDescriptor.GetSuggestedValue();
                                changeDescriptor.UserMadeSelection = true;
                                results.add(dmpTask, changeDescriptor.PropertyName);
                                continue;
                            }
                        }

                        // Duration, start and finish have text companions. The table check accepts
                        // either one, so the column is not added twice.
                        PjField alternateFieldType = GetAlternateFieldType(fieldType);

                        bool isAssignmentProperty = false;
                        bool isTimephased = false;
                        // Today is only a placeholder. The timephased branches overwrite start and
                        // finish with the change's own range.
                        DateTime start = DateTime.Today;
                        DateTime finish = DateTime.Today;

                        Microsoft.Office.Interop.MSProject.Assignment assignment = null;
                        DMPAssignment dmpAssignment = null;
                        // Assignment properties carry a resource name inside the property name.
                        // The matching DMP assignment and the plan assignment must both exist
                        // before the change can be shown.
                        if (DMPAssignment.IsAssignmentProperty(propertyName) == true)
                        {
                            isAssignmentProperty = true;
                            string assignmentResourceName = DMPAssignment.GetPropertyResourceName(propertyName);
                            dmpAssignment = dmpTask.GetAssignment(assignmentResourceName);
                            // No DMP assignment for that resource. The change is recorded with a
                            // null selection, treated as already chosen, and passed over in the
                            // current direction.
                            if (dmpAssignment == null)
                            {
                                // we are trying to delete an assignment that does not exist
                                changeDescriptor.SelectedValue = null;
                                changeDescriptor.UserMadeSelection = true;
                                results.add(dmpTask, changeDescriptor.PropertyName);
                                if (action == ProjectUpdater.UserActions.PREV)
                                {
                                    index--;
                                    if (index < 0)
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    index++;
                                }
                                continue;
                            }

                            // The plan assignment is matched by resource name. The first match
                            // wins.
                            foreach (Microsoft.Office.Interop.MSProject.Assignment projectAssignment in task.Assignments)
                            {
                                if (projectAssignment.ResourceName == dmpAssignment.ResourceName)
                                {
                                    assignment = projectAssignment;
                                    break;
                                }
                            }

                            // The resource is not assigned to this task in the plan, so the change
                            // is recorded with a null selection and passed over, just like a
                            // missing DMP assignment.
                            if (assignment == null)
                            {
                                // we are trying to delete an assignment that does not exist
                                changeDescriptor.SelectedValue = null;
                                changeDescriptor.UserMadeSelection = true;
                                results.add(dmpTask, changeDescriptor.PropertyName);
                                if (action == ProjectUpdater.UserActions.PREV)
                                {
                                    index--;
                                    if (index < 0)
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    index++;
                                }
                                continue;
                            }

                            // strip the assignment string off
                            propertyName = DMPAssignment.GetPropertyName(propertyName);
                        }

                        Microsoft.Office.Interop.MSProject.TimeScaleValues values = null;

                        // The date range is parsed from the full descriptor name, because
                        // propertyName was already stripped of its assignment part above. A
                        // timephased property that is not an assignment property leaves assignment
                        // null here.
                        if (DMPAssignment.IsTimephasedAssignmentProperty(propertyName) == true)
                        {
                            isAssignmentProperty = true;
                            isTimephased = true;

                            DMPAssignment.ParseTimephasedProperty(changeDescriptor.PropertyName, ref start, ref finish);

                            if (propertyName == "AssignmentTimephasedCompleted")
                            {
                                // Daily units with a count of 1 give one value per day of the
                                // range, so item 1 of this 1-based collection is the first day.
                                values = assignment.TimeScaleData(
                                    start, finish, PjAssignmentTimescaledData.pjAssignmentTimescaledActualWork,
                                    PjTimescaleUnit.pjTimescaleDays, 1);
                            }
                            else if (propertyName == "AssignmentTimephasedPlanned")
                            {
                                values = assignment.TimeScaleData(
                                    start, finish, PjAssignmentTimescaledData.pjAssignmentTimescaledWork,
                                    PjTimescaleUnit.pjTimescaleDays, 1);
                            }
                        }
                        else if (DMPTask.IsTimephasedTaskProperty(propertyName) == true)
                        {
                            isTimephased = true;
                            isAssignmentProperty = true;

                            // This call replaces propertyName by ref with the plain task
                            // timephased name. Both timephased branches set isAssignmentProperty,
                            // so they are shown in the Task Usage view.
                            DMPTask.ParseTimephasedProperty(changeDescriptor.PropertyName, ref propertyName, ref start, ref finish);

                            // propertyName now holds the plain timephased name set by the
                            // ParseTimephasedProperty call, so these comparisons use the stripped
                            // form.
                            if (propertyName == "TaskTimephasedCompleted")
                            {
                                values = task.TimeScaleData(
                                    start, finish, PjTaskTimescaledData.pjTaskTimescaledActualWork,
                                    PjTimescaleUnit.pjTimescaleDays, 1);
                            }
                            else if (propertyName == "TaskTimephasedPlanned")
                            {
                                values = task.TimeScaleData(
                                    start, finish, PjTaskTimescaledData.pjTaskTimescaledWork,
                                    PjTimescaleUnit.pjTimescaleDays, 1);
                            }
                        }

                        // A timephased original is the first day's value. If the range returned no
                        // values, the value read through GetField above, if any, is kept.
                        if (isTimephased == true && values != null)
                        {
                            if (values.Count > 0)
                            {
                                originalValue = values[1].Value;
                            }
                            // The time-scale reference is cleared before the collection helper
                            // runs, so this method no longer holds the values.
                            values = null;

                            ObraRo.MemoryManagementServices.GarbageCollect();
                        }

                        // NONE keeps the review loop below running until the user navigates or
                        // ends the review.
                        action = ProjectUpdater.UserActions.NONE;

                        // Task fields are shown in the configured review view. Assignment and
                        // timephased values need the usage view, which has assignment rows and a
                        // timescale.
                        if (isAssignmentProperty == false)
                        {
                            SwitchProjectView(Properties.Settings.Default.IRTaskView);
                        }
                        else
                        {
                            SwitchProjectView("Task Usage");
                        }

                        // The view must be applied before the table and field are adjusted. Only
                        // after both does GotoTask select the row and column, so the selection
                        // lands in the right grid.
                        AddMissingTaskField(propertyName, fieldType, alternateFieldType, isTimephased);

                        GotoTask(task, tablePropertyName, isTimephased, isAssignmentProperty, start);
                        RestoreProjectWindow();

                        // The dialog is pointed at the current change before any response is
                        // awaited.
                        UpdaterDialog.SetTransaction(dmpTask.DMP, dmpTask, changeDescriptor);

                        while ((action != ProjectUpdater.UserActions.NEXT) &&
                               (action != ProjectUpdater.UserActions.PREV))
                        {
                            // On the first visit, the value read from the plan is stored at the
                            // same position as the descriptor in viewedChanges. Later visits rely
                            // on this pairing to restore it.
                            if (!viewedChanges.Contains(changeDescriptor))
                            {
                                viewedChanges.Add(changeDescriptor);
                                viewedChangeOriginalValues.Add(originalValue);

                                // Auto-accept by default applies only on a first visit, with
                                // separate settings for timephased and plain fields. A change the
                                // user had rejected has UserMadeSelection true with a null value,
                                // so it is not overridden. One never chosen, or one chosen with a
                                // value, is accepted.
                                if ((((isTimephased == false) &&
                                      (Properties.Settings.Default.IRAutoAcceptChangesByDefault == true)) ||
                                     ((isTimephased == true) &&
                                      (Properties.Settings.Default.IRAutoAcceptTPChangesByDefault == true)))
                                    && ((changeDescriptor.UserMadeSelection == false) || (changeDescriptor.SelectedValue != null)))
                                {
                                    changeDescriptor.SelectedValue = changeDescriptor.GetSuggestedValue();
                                    changeDescriptor.UserMadeSelection = true;
                                    // ACCEPT routes through the switch below, so the auto-accepted
                                    // value is written at once. The next pass then waits for the
                                    // user.
                                    action = ProjectUpdater.UserActions.ACCEPT;
                                }
                                else
                                {
                                    action = UpdaterDialog.WaitForUserResponse();
                                }
                            }
                            else
                            {
                                // On a revisit, the plan may already hold an accepted value. The
                                // original stored on the first visit is used instead, so reject or
                                // clear restores the true starting value.
                                int viewIndex = viewedChanges.IndexOf(changeDescriptor);
                                if (viewIndex != -1 && viewIndex < viewedChangeOriginalValues.Count)
                                {
                                    originalValue = viewedChangeOriginalValues[viewIndex];
                                }
                                action = UpdaterDialog.WaitForUserResponse();
                            }

                            switch (action)
                            {
                                // Accepting writes the change at once and leaves action NONE, so
                                // the same change stays open for further responses. A failed write
                                // ends the whole method with false.
                                case ProjectUpdater.UserActions.ACCEPT:
                                    {
                                        changeDescriptor.SelectedValue = changeDescriptor.GetSuggestedValue();
                                        changeDescriptor.UserMadeSelection = true;
                                        action = ProjectUpdater.UserActions.NONE;

                                        // set it right away since we are already on this task and it saves time/redundancy
                                        if (SetTaskChange(task, dmpTask, changeDescriptor, ref results) == false)
                                        {
                                            return false;
                                        }

                                        break;
                                    }
                                // Reject marks the change as decided with no value and writes the
                                // original back into the plan.
                                case ProjectUpdater.UserActions.REJECT:
                                    {
                                        changeDescriptor.SelectedValue = null;
                                        changeDescriptor.UserMadeSelection = true;
                                        ResetToOriginalValue(task, assignment, fieldType, propertyName, originalValue,
                                                             isTimephased, start, finish);

                                        action = ProjectUpdater.UserActions.NONE;
                                        break;
                                    }
                                // Clear undoes any decision. The change is left unselected and the
                                // plan gets its original value back.
                                case ProjectUpdater.UserActions.CLEAR:
                                    {
                                        changeDescriptor.SelectedValue = null;
                                        changeDescriptor.UserMadeSelection = false;
                                        ResetToOriginalValue(task, assignment, fieldType, propertyName, originalValue,
                                                             isTimephased, start, finish);

                                        action = ProjectUpdater.UserActions.NONE;
                                        break;
                                    }
                                // Moving past the last change finishes this task with true.
                                case ProjectUpdater.UserActions.NEXT:
                                    {
                                        index++;
                                        if (index >= changes.Count)
                                        {
                                            return true;
                                        }
                                        break;
                                    }
                                // Moving before the first change also returns true. The caller
                                // gets no signal that the user went backwards.
                                case ProjectUpdater.UserActions.PREV:
                                    {
                                        index--;
                                        if (index < 0)
                                        {
                                            return true;
                                        }
                                        break;
                                    }
                                // DONE and CANCEL both return true. Only a failed SetTaskChange
                                // makes the method return false.
                                case ProjectUpdater.UserActions.DONE:
                                    {
                                        return true;
                                    }
                                case ProjectUpdater.UserActions.CANCEL:
                                    {
                                        return true;
                                    }
                            }
                        }
                    }
                }
                else
                {
                    // Batch path. Only changes that are not task deletions and that carry a
                    // user-selected, non-null value are written, in list order.
                    foreach (ChangeListDescriptor changeDescriptor in changes)
                    {
                        if (changeDescriptor.IsDeleteTask == false)
                        {
                            if (changeDescriptor.UserMadeSelection == true)
                            {
                                if (changeDescriptor.SelectedValue != null)
                                {
                                    switch (changeDescriptor.PropertyName)
                                    {
                                        case "TaskPredecessorList":
                                        case "TaskSuccessorList":
                                            {
                                                object value = changeDescriptor.GetSuggestedValue();
                                                if (value != null)
                                                {
                                                    if (value is DMPRelationSeparatorList)
                                                    {
                                                        DMPRelationSeparatorList list = value as DMPRelationSeparatorList;
                                                        // Relations to tasks that do not exist are not
                                                        // written and are kept in skippedChanges, just as in
                                                        // the interactive path. Here the continue moves on
                                                        // to the next descriptor.
                                                        if (!list.AllTasksExist)
                                                        {
                                                            if (skippedChanges.Contains(changeDescriptor))
                                                            {
                                                                continue;
                                                            }

                                                            skippedChanges.Add(changeDescriptor);
                                                            continue;
                                                        }
                                                        else if (skippedChanges.Contains(changeDescriptor))
                                                        {
                                                            skippedChanges.Remove(changeDescriptor);
                                                        }
                                                    }
                                                }

                                                break;
                                            }
                                    }

                                    // set the change and stop if we cannot set it
                                    if (SetTaskChange(task, dmpTask, changeDescriptor, ref results) == false)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }

                // set the last date this suggestion was made for this project
                UpdateLastSuggestionDate(dmpTask, task);
            }

            // Reached when there were no changes or when the batch path wrote every applicable
            // change.
            return true;
        }

        /// <summary>
        /// Applies a named view. On failure the user is asked again until the view applies or they
        /// cancel, and cancelling rethrows the caught exception to the caller.
        /// </summary>
        private void SwitchProjectView(string view)
        {
            while (true)
            {
                try
                {
                    projectApp.ViewApply(view, false, false);
                }
                catch (Exception ex)
                {
                    // Any answer other than Cancel retries the same view with no limit.
                    if (MessageBoxes.WarningFailedToSwitchToProjectView(null, view) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        throw ex;
                    }
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Prepares the grid for one change. Plain fields use the configured review task table, and
        /// the field's column is added when it is absent and the option allows it. Timephased
        /// values are added as a detail row in the usage view instead.
        /// </summary>
        private void AddMissingTaskField(string propertyName, PjField fieldType,
                                         PjField alternateFieldType, bool isTimephased)
        {
            // switch to the task table that is set in the options set dialog
            try
            {
                // The configured table is only applied for plain fields. Timephased changes keep
                // the usage view's own table.
                if (isTimephased == false)
                {
                    projectApp.TableApply(Properties.Settings.Default.IRTaskTable);
                }
            }
            catch
            {
                // let the user try to figure out what is wrong since it is likely the
                // the table name is incorrect in the options and it will default to the
                // "regular" task table
                MessageBox.Show(String.Format("Failed to switch to '{0}' resource table.{1}{1}Please make sure that this table exists or correct the table name in the Interactive Review options.",
                                              Properties.Settings.Default.IRTaskTable, Environment.NewLine),
                                "LiveProject",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                // When the configured table cannot be applied, no field is added. The caller still
                // moves on to select the task.
                return;
            }

            try
            {
                if (isTimephased == false)
                {
                    // now add the field if it is missing and if we are told to add the missing field
                    Microsoft.Office.Interop.MSProject.TableFields tableFields = project.TaskTables[Properties.Settings.Default.IRTaskTable].TableFields;
                    // The table counts as having the field if it holds either the field itself or
                    // its text companion.
                    bool found = false;
                    foreach (Microsoft.Office.Interop.MSProject.TableField tableField in tableFields)
                    {
                        if ((tableField.Field == fieldType) || (tableField.Field == alternateFieldType))
                        {
                            found = true;
                            break;
                        }
                    }

                    if ((found == false) && (Properties.Settings.Default.IRAddMissingFieldsToTable == true))
                    {
                        // The new column is centred, 10 wide and has an empty title.
                        tableFields.Add(fieldType,
                                        PjAlignment.pjCenter,
                                        10,
                                        String.Empty,
                                        PjAlignment.pjCenter,
                                        -1,
                                        true);

                        // The table is applied again so the added column appears in the current
                        // view.
                        project.TaskTables[Properties.Settings.Default.IRTaskTable].Apply();
                    }
                }
                else
                {
                    // The time-scale detail row is chosen from the timephased name. Completed maps
                    // to actual work, and every other name maps to work.
                    PjTimescaledData timescaledDataField = this.TranslateToTimescaledDataField(propertyName);
                    this.projectApp.DetailStylesAdd(timescaledDataField);
                }
            }
            catch (Exception ex)
            {
                // let the user try to figure out what is wrong since it is likely the
                // the table name is incorrect in the options or there is something wrong
                // with the field AddCustomFieldsToResourceTable
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Resource version of the task table routine. It applies the configured resource table and
        /// adds the field's column when the option allows. Only the exact field is matched, with no
        /// text companion.
        /// </summary>
        private void AddMissingResourceField(string propertyName, PjField fieldType)
        {
            // switch to the resource table that is set in the options set dialog
            try
            {
                projectApp.TableApply(Properties.Settings.Default.IRResourceTable);
            }
            catch
            {
                // let the user try to figure out what is wrong since it is likely the
                // the table name is incorrect in the options and it will default to the
                // "regular" resource table
                MessageBox.Show(String.Format("Failed to switch to '{0}' resource table.{1}{1}Please make sure that this table exists or correct the table name in the Interactive Review options.",
                                              Properties.Settings.Default.IRResourceTable, Environment.NewLine),
                                "LiveProject",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }

            // now add the field if it is missing and if we are told to add the missing field
            try
            {
                Microsoft.Office.Interop.MSProject.TableFields tableFields = project.ResourceTables[Properties.Settings.Default.IRResourceTable].TableFields;
                bool found = false;
                foreach (Microsoft.Office.Interop.MSProject.TableField tableField in tableFields)
                {
                    if (tableField.Field == fieldType)
                    {
                        found = true;
                        break;
                    }
                }

                if ((found == false) && (Properties.Settings.Default.IRAddMissingFieldsToTable == true))
                {
                    tableFields.Add(fieldType,
                                    PjAlignment.pjCenter,
                                    10,
                                    String.Empty,
                                    PjAlignment.pjCenter,
                                    -1,
                                    true);

                    project.ResourceTables[Properties.Settings.Default.IRResourceTable].Apply();
                }
            }
            catch (Exception ex)
            {
                // let the user try to figure out what is wrong since it is likely the
                // the table name is incorrect in the options or there is something wrong
                // with the field AddCustomFieldsToResourceTable
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Makes a task reachable in an outline. It expands the nearest parent whose subtasks can
        /// be shown and moves there. A parent that throws is skipped for its own parent, and a
        /// top-level task expands nothing.
        /// </summary>
        private void ShowTask(Microsoft.Office.Interop.MSProject.Task taskToShow)
        {
            // show all of the sub levels above the given task
            Microsoft.Office.Interop.MSProject.Task task = taskToShow;
            while (task != null)
            {
                // The walk starts from the parent, so the task itself is never expanded.
                task = task.OutlineParent;
                if (task != null)
                {
                    try
                    {
                        task.OutlineShowSubTasks();
                        projectApp.EditGoTo(task.ID);
                    }
                    catch
                    {
                        continue;
                    }

                    // Stops after the first successful expand. Ancestors further up are left as
                    // they are.
                    break;
                }
            }
        }

        /// <summary>
        /// Shorthand for a plain task field in a non-usage view. The date argument is unused when
        /// the change is not timephased.
        /// </summary>
        private int GotoTask(Microsoft.Office.Interop.MSProject.Task task, string projectPropertyName)
        {
            return GotoTask(task, projectPropertyName, false, false, DateTime.Today);
        }

        /// <summary>
        /// Brings the task into view, selects its row, then tries the column or date of the change.
        /// If the column cannot be selected, the row alone stays selected. Returns the row index
        /// that was used.
        /// </summary>
        private int GotoTask(Microsoft.Office.Interop.MSProject.Task task, string projectPropertyName,
                             bool isTimephased, bool isUsageView, DateTime start)
        {
            // Projcet 2007 fails to select the task cell .. which could be as a result of trying
            // to select the cell before projects has had a chance to update the screen once the
            // task it was already displaying has been selected.

            // SelectTaskCell is still one of Projects more "intelligent" inside methods that
            // actually works once were sure projects has finished updating everything.

            // First we will try to show the task where ever it may be in the project
            while (true)
            {
                // Retries showing the task until it succeeds or the user cancels. Cancelling still
                // goes on to locate and select the row below.
                try
                {
                    ShowTask(task);
                    projectApp.EditGoTo(task.ID);
                }
                catch
                {
                    if (MessageBoxes.WarningNoTaskNotFoundRetry(null, task.Name) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        break;
                    }
                    continue;
                }
                break;
            }

            // The row is found by scanning the grid. In a usage view, assignment rows push the
            // task down, so task.ID alone would select the wrong row.
            int index = FindRowIndex(task, isUsageView);
            // The row is selected with no column first, so ActiveCell can be checked against the
            // expected task.
            projectApp.SelectTaskCell(index, Missing.Value, false);

            // Now try to show the column with the field we are updating
            try
            {
                // The column is selected only when the active row really holds this task. If the
                // row search fell back to a wrong row, no field is targeted.
                if (projectApp.ActiveCell.Task != null)
                {
                    if (projectApp.ActiveCell.Task.UniqueID == task.UniqueID)
                    {
                        if (isTimephased == false)
                        {
                            projectApp.SelectTaskCell(index, projectPropertyName, false);
                        }
                        else
                        {
                            // hmmmm noticed if EditGoTo is done before SelectRow that it will go to
                            // the correct date ... ????? anyway
                            projectApp.SelectRow(Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                            // For timephased values, the whole row is selected, then EditGoTo with
                            // the change's start date scrolls the timescale to that day.
                            projectApp.EditGoTo(task.ID, start.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //Sometimes if the fields don't exist we get an exception.
                Logging.Log(ex);

                try
                {
                    // we still want to show the row that we are changing even
                    // if we can't show the column, so we select no field
                    projectApp.SelectTaskCell(index, Missing.Value, false);
                }
                catch (Exception ex2)
                {
                    //Sometimes if the fields don't exist we get an exception.
                    Logging.Log(ex2);
                }
            }

            // The caller receives the grid row, not the task ID. In a usage view these differ.
            return index;
        }

        /// <summary>
        /// Moves to a task by ID. A failed EditGoTo is ignored, and the row search and selection go
        /// ahead.
        /// </summary>
        private int GotoNewTask(int ID, bool isUsageView)
        {
            try
            {
                projectApp.EditGoTo(ID);
            }
            catch
            {
            }

            int index = FindRowIndexByID(ID, isUsageView);
            projectApp.SelectTaskCell(index, Missing.Value, false);

            return index;
        }

        /// <summary>
        /// Moves to a resource by ID. The row comes from FindRowIndexByID, and a resource cell in
        /// that row is selected.
        /// </summary>
        private int GotoNewResource(int ID, bool isUsageView)
        {
            try
            {
                projectApp.EditGoTo(ID);
            }
            catch
            {
            }

            int index = FindRowIndexByID(ID, isUsageView);
            projectApp.SelectResourceCell(index, Missing.Value, false);

            return index;
        }

        /// <summary>
        /// Resource version of GotoTask. It retries EditGoTo until it succeeds or the user cancels,
        /// selects the row, then tries the named column. If the column fails, the row alone stays
        /// selected.
        /// </summary>
        private int GotoResource(Microsoft.Office.Interop.MSProject.Resource resource, string projectPropertyName)
        {
            // First we will try to show the resource where ever it may be in the project
            while (true)
            {
                try
                {
                    projectApp.EditGoTo(resource.ID);
                }
                catch
                {
                    if (MessageBoxes.WarningNoResourceNotFoundRetry(null, resource.Name) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        break;
                    }
                    continue;
                }
                break;
            }

            int index = FindRowIndex(resource);
            projectApp.SelectResourceCell(index, Missing.Value, false);

            // Now try to show the column with the field we are updating
            try
            {
                if (projectApp.ActiveCell.Resource != null)
                {
                    if (projectApp.ActiveCell.Resource.UniqueID == resource.UniqueID)
                    {
                        // The column is selected only when the active row holds this resource,
                        // matched by UniqueID.
                        projectApp.SelectResourceCell(index, projectPropertyName, false);
                    }
                }
            }
            catch (Exception ex)
            {
                //Sometimes if the fields don't exist we get an exception.
                Logging.Log(ex);

                try
                {
                    // we still want to show the row that we are changing even
                    // if we can't show the column, so we select no field
                    projectApp.SelectResourceCell(index, Missing.Value, false);
                }
                catch (Exception ex2)
                {
                    //Sometimes if the fields don't exist we get an exception.
                    Logging.Log(ex2);
                }
            }

            return index;
        }

        /// <summary>
        /// Finds the grid row of a task by selecting every row and counting through the selection,
        /// with screen updating off while it does. Matching is by UniqueID. If nothing matches or
        /// the scan throws, task.ID is returned instead.
        /// </summary>
        private int FindRowIndex(Microsoft.Office.Interop.MSProject.Task task, bool isUsageView)
        {
            projectApp.ScreenUpdating = false;

            try
            {
                // Grid rows are counted from 1, matching the 1-based selection and the row numbers
                // SelectTaskCell takes.
                int index = 1;
                projectApp.SelectAll();
                for (int selectIndex = 1; selectIndex <= projectApp.ActiveSelection.Tasks.Count; selectIndex++)
                {
                    try
                    {
                        if (projectApp.ActiveSelection.Tasks[selectIndex] != null)
                        {
                            if (projectApp.ActiveSelection.Tasks[selectIndex].UniqueID == task.UniqueID)
                            {
                                projectApp.ScreenUpdating = true;
                                return index;
                            }
                            else
                            {
                                // this will throw an exception when reaching the end of the table
                                // so the exception on this is caught and reported
                                if (isUsageView == true)
                                {
                                    // In a usage view, each task row is followed by its assignment
                                    // rows. Tasks A with 2 assignments, B with none, then C: A is
                                    // row 1, its assignments are rows 2 and 3, index becomes 4 for
                                    // B, and C is found at row 5.
                                    index += projectApp.ActiveSelection.Tasks[selectIndex].Assignments.Count;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // supposedly we have reached the end of the table
                    }

                    // Blank or failing entries still occupy a row, so the counter advances for
                    // every selection entry.
                    index++;
                }
            }
            catch (Exception ex)
            {
                //Sometimes if the fields don't exist we get an exception.
                Logging.Log(ex);
            }

            projectApp.ScreenUpdating = true;
            // Screen updating is restored on every exit. The ID fallback matches the row only when
            // no assignment or hidden rows come before the task.
            return task.ID;
        }

        /// <summary>
        /// Same row scan as FindRowIndex, but it matches the task's ID instead of its UniqueID. It
        /// falls back to the ID itself.
        /// </summary>
        private int FindRowIndexByID(int ID, bool isUsageView)
        {
            projectApp.ScreenUpdating = false;

            try
            {
                int index = 1;
                projectApp.SelectAll();
                for (int selectIndex = 1; selectIndex <= projectApp.ActiveSelection.Tasks.Count; selectIndex++)
                {
                    try
                    {
                        if (projectApp.ActiveSelection.Tasks[selectIndex] != null)
                        {
                            if (projectApp.ActiveSelection.Tasks[selectIndex].ID == ID)
                            {
                                projectApp.ScreenUpdating = true;
                                return index;
                            }
                            else
                            {
                                // this will throw an exception when reaching the end of the table
                                // so the exception on this is caught and reported
                                if (isUsageView == true)
                                {
                                    index += projectApp.ActiveSelection.Tasks[selectIndex].Assignments.Count;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // supposedly we have reached the end of the table
                    }

                    index++;
                }
            }
            catch (Exception ex)
            {
                //Sometimes if the fields don't exist we get an exception.
                Logging.Log(ex);
            }

            projectApp.ScreenUpdating = true;
            return ID;
        }

        /// <summary>
        /// Resource row scan. Resource rows have no sub-rows here, so the selection position is the
        /// row. It falls back to resource.ID when no match is found.
        /// </summary>
        private int FindRowIndex(Microsoft.Office.Interop.MSProject.Resource resource)
        {
            projectApp.ScreenUpdating = false;

            try
            {
                projectApp.SelectAll();
                for (int selectIndex = 1; selectIndex <= projectApp.ActiveSelection.Resources.Count; selectIndex++)
                {
                    try
                    {
                        if (projectApp.ActiveSelection.Resources[selectIndex] != null)
                        {
                            if (projectApp.ActiveSelection.Resources[selectIndex].UniqueID == resource.UniqueID)
                            {
                                projectApp.ScreenUpdating = true;
                                return selectIndex;
                            }
                        }
                    }
                    catch
                    {
                        // supposedly we have reached the end of the table
                    }
                }
            }
            catch (Exception ex)
            {
                //Sometimes if the fields don't exist we get an exception.
                Logging.Log(ex);
            }

            projectApp.ScreenUpdating = true;
            return resource.ID;
        }

        private void ResetToOriginalValue(Microsoft.Office.Interop.MSProject.Task task,
                                          Microsoft.Office.Interop.MSProject.Assignment assignment,
                                          PjField fieldType, string propertyName, object originalValue,
                                          bool isTimephased, DateTime start, DateTime finish)
        {
            // A null original value leaves the plan unchanged. Non-timephased fields are written
            // back as text through SetField, timephased values to the first day of the change's
            // range.
            if (originalValue != null)
            {
                if (isTimephased == false)
                {
                    task.SetField(fieldType, originalValue.ToString());
                }
                else
                {
                    Microsoft.Office.Interop.MSProject.TimeScaleValues values = null;
                    // propertyName is the stripped name here, so it names one of the four
                    // timephased kinds. Any other name leaves values null and writes nothing.
                    if (propertyName == "AssignmentTimephasedCompleted")
                    {
                        values = assignment.TimeScaleData(
                            start, finish, PjAssignmentTimescaledData.pjAssignmentTimescaledActualWork,
                            PjTimescaleUnit.pjTimescaleDays, 1);
                    }
                    else if (propertyName == "AssignmentTimephasedPlanned")
                    {
                        values = assignment.TimeScaleData(
                            start, finish, PjAssignmentTimescaledData.pjAssignmentTimescaledWork,
                            PjTimescaleUnit.pjTimescaleDays, 1);
                    }
                    else if (propertyName == "TaskTimephasedCompleted")
                    {
                        values = task.TimeScaleData(
                            start, finish, PjTaskTimescaledData.pjTaskTimescaledActualWork,
                            PjTimescaleUnit.pjTimescaleDays, 1);
                    }
                    else if (propertyName == "TaskTimephasedPlanned")
                    {
                        values = task.TimeScaleData(
                            start, finish, PjTaskTimescaledData.pjTaskTimescaledWork,
                            PjTimescaleUnit.pjTimescaleDays, 1);
                    }

                    if (values != null)
                    {
                        if (values.Count > 0)
                        {
                            // Only item 1, the first day of the range, is written back, matching
                            // the single day read when the original value was taken.
                            values[1].Value = originalValue;
                        }
                        values = null;

                        ObraRo.MemoryManagementServices.GarbageCollect();
                    }
                }
            }
        }

        /// <summary>
        /// Maps a timephased property to the detail row shown in the usage view. Completed gives
        /// actual work, planned gives work, and any other name also gives work.
        /// </summary>
        private PjTimescaledData TranslateToTimescaledDataField(string propertyName)
        {
            switch (propertyName)
            {
                case "TaskTimephasedCompleted":
                case "AssignmentTimephasedCompleted":
                    return PjTimescaledData.pjActualWork;
                case "TaskTimephasedPlanned":
                case "AssignmentTimephasedPlanned":
                    return PjTimescaledData.pjWork;
            }

            return PjTimescaledData.pjWork;
        }

        /// <summary>
        /// Returns the text companion of duration, start and finish. Any other field comes back
        /// unchanged, so the table check in AddMissingTaskField compares the same field twice.
        /// </summary>
        private PjField GetAlternateFieldType(PjField fieldType)
        {
            if (fieldType == PjField.pjTaskDuration)
            {
                return PjField.pjTaskDurationText;
            }
            else if (fieldType == PjField.pjTaskStart)
            {
                return PjField.pjTaskStartText;
            }
            else if (fieldType == PjField.pjTaskFinish)
            {
                return PjField.pjTaskFinishText;
            }

            return fieldType;
        }
        #endregion
    }
}
