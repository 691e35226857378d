/*
 * Applies resource-level changes from a DMPResource to the open Microsoft Project file through COM
 * interop, covering deletion, creation and field edits. Each public entry point first checks
 * projectApp and project. When UpdaterDialog is set, it then runs an interactive step: it switches
 * to the Resource Sheet, selects the row, restores the window, hands the change to the dialog and
 * loops on WaitForUserResponse until NEXT or PREV. Without the dialog it applies the change
 * directly. Creation and editing both finish in DMPSetResourceChanges, which walks the ordered
 * field changes and caches each field's value from before the change in
 * resourceChangeOriginalValues so REJECT and CLEAR can restore it.
 */
using System;
using Logging = ObraRo.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.XPath;
using System.Windows.Forms;
using MSP = Microsoft.Office.Interop.MSProject;
using MSPNS = Microsoft.Office.Interop.MSProject;
using System.Runtime.InteropServices;
using MelnoTia.LiveProject.UI;
using MelnoTia.LiveProject.Localization;
using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    public partial class ProjectPlugin : IProjectUpdateWriter, IMessageFilter
    {
        /**
         * Assume view is already displayed by Project.
         */
        public bool DeleteResource(ref DMPResource dmpResource, out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            // Results start empty and action starts as NEXT, so a caller that gets an early return
            // moves on to the next item.
            results = new ProjectUpdateResults();
            action = ProjectUpdater.UserActions.NEXT;
            // Without a Project application and document there is nothing to delete; errorMessage
            // is set for the caller and false signals a hard failure.
            if (projectApp == null || project == null)
            {
                // can't do anything!
                errorMessage = "Problem occurred updating project file.";
                Logging.Log("DeleteResource: " + GetLongLogInfo() + ": "+errorMessage);
                return false;
            }

            MSP.Resource updatingResource; // so can be released later
            // A lookup failure is swallowed and leaves updatingResource null; the row selection
            // below then throws and is logged, and the private DeleteResource looks the resource
            // up again by UniqueID anyway.
            try {
                updatingResource = project.Resources.get_UniqueID(dmpResource.ResourceUniqueID);
            }
            catch  {
                updatingResource = null;
            }
            if (UpdaterDialog != null)
            {
                // Only the first change flagged IsDeleteResource is shown; if there is none, there
                // is nothing to confirm and the method returns true without deleting.
                ChangeListDescriptor changeToShow = dmpResource.changes.Find(delegate(ChangeListDescriptor change) { return change.IsDeleteResource; });
                if (changeToShow == null) {
                    return true;
                }
                // Setting NONE makes the wait loop below run at least once.
                action = ProjectUpdater.UserActions.NONE;
                SwitchProjectView("Resource Sheet");
                try
                {
                    // Selection uses the row ID, not the UniqueID; if updatingResource is null,
                    // reading ID throws and the exception is only logged, so the dialog still
                    // opens.
                    projectApp.SelectResourceCell(updatingResource.ID);
                    projectApp.SelectRow();
                }
                catch (Exception e)
                {
                    Logging.Log(e);
                }
                RestoreProjectWindow();
                UpdaterDialog.SetTransaction(dmpResource.DMP, dmpResource, changeToShow);
                // ACCEPT, REJECT and CLEAR each reset action to NONE, so the loop keeps waiting
                // until the user steps with NEXT or PREV, or leaves with DONE or CANCEL.
                while (action != ProjectUpdater.UserActions.NEXT && action != ProjectUpdater.UserActions.PREV) {
                    action = UpdaterDialog.WaitForUserResponse();
                    switch (action) {
                        case ProjectUpdater.UserActions.ACCEPT:
                            // The notice is shown on each accept until the user ticks the
                            // checkbox, and the stored setting is the inverse of that box.
                            if (Properties.Settings.Default.ShowUndoDeleteNotice)
                            {
                                using (MessageCheckBox mbox = MessageCheckBox.CreateOKAndDontShowAgainCheckBox(ApplicationIcons.favicon))
                                {
                                    mbox.Message = strings.messageUndoDeleteInstructions;
                                    mbox.ShowDialog();
                                    Properties.Settings.Default.ShowUndoDeleteNotice = !mbox.IsChecked;
                                }
                            }
                            if (changeToShow != null)
                            {
                                changeToShow.SelectedValue = changeToShow.GetSuggestedValue();
                                changeToShow.UserMadeSelection = true;
                            }
                            // The private overload re-reads the resource by UniqueID before
                            // deleting; false here means errorMessage is already set and the whole
                            // update stops.
                            if (!DeleteResource(updatingResource, dmpResource, ref results))
                            {
                                return false;
                            }
                        
                            // The COM object refers to a deleted resource, so the reference is
                            // dropped.
                            updatingResource = null;

                            action = ProjectUpdater.UserActions.NONE;
                            break;
                        // REJECT only records on the descriptor that no value was chosen; nothing
                        // in the project is touched here.
                        case ProjectUpdater.UserActions.REJECT:
                            {
                                if (changeToShow != null)
                                {
                                    changeToShow.SelectedValue = null;
                                    changeToShow.UserMadeSelection = true;
                                }
                            }
                            action = ProjectUpdater.UserActions.NONE;
                            break;
                        // CLEAR returns the change to the undecided state: no value and
                        // UserMadeSelection false.
                        case ProjectUpdater.UserActions.CLEAR:
                            {
                                if (changeToShow != null)
                                {
                                    changeToShow.SelectedValue = null;
                                    changeToShow.UserMadeSelection = false;
                                }
                            }
                            action = ProjectUpdater.UserActions.NONE;
                            break;
                        // NEXT and PREV end the loop and the method returns true; the caller reads
                        // the direction from the action out parameter.
                        case ProjectUpdater.UserActions.NEXT:
                            break;
                        case ProjectUpdater.UserActions.PREV:
                            break;
                        // DONE and CANCEL return at once with action left as DONE or CANCEL.
                        case ProjectUpdater.UserActions.DONE:
                            return true;
                        case ProjectUpdater.UserActions.CANCEL:
                            return true;
                    }
                }
            }
            else
            {
                // Without a dialog the deletion happens immediately, with no confirmation step.
                return DeleteResource(updatingResource, dmpResource, ref results);
            }

            return true;
        }
        private bool DeleteResource(MSP.Resource resource, DMPResource dmpResource, ref ProjectUpdateResults results)
        {
            // The resource argument is replaced by a fresh lookup on dmpResource.ResourceUniqueID.
            // A null result deletes nothing, adds nothing to results and still returns true. An
            // empty property name in results marks the entry as the whole-resource deletion.
            try {
                resource = project.Resources.get_UniqueID(dmpResource.ResourceUniqueID);
                if (resource != null)
                {
                    resource.Delete();
                    results.add(dmpResource, string.Empty);
                }
            } 
            catch (COMException e) {
                // Only COMException is handled here; any other exception reaches the caller.
                Logging.Log (String.Format(
                    "COMException while deleting a resource"+Environment.NewLine+
                    "resource (unique ID): {0} {1}"+Environment.NewLine+
                    GetLongLogInfo(), 
                    dmpResource.ResourceName, dmpResource.ResourceUniqueID)
                    );
                Logging.Log(e);
                errorMessage = "Deleting resource " + dmpResource.ResourceName + 
                               " failed."+System.Environment.NewLine+"Failed to delete resource." + System.Environment.NewLine + System.Environment.NewLine +"Error: "
                   + GetComSpecificErrorMessage(e);
                // The error flag is set on the shared results and false tells the caller to stop
                // the update.
                results.ThereWasAtLeastOneError = true;
                return false;
            }
            return true;
        }
        /**
         * Assume project view is already set and window refocused.
         **/
        public bool CreateNewResource(ref DMPResource dmpResource, out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            // Defaults match DeleteResource: empty results and action NEXT for early returns.
            results = new ProjectUpdateResults();
            action = ProjectUpdater.UserActions.NEXT;

            MSP.Resource resource = null;

            if (projectApp == null || project == null)
            {
                // can't do anything!
                errorMessage = "Problem occurred updating project file.";
                Logging.Log("CreateNewResource: " + GetLongLogInfo() + ": " + errorMessage);
                return false;
            }

            try{
                // Interactive path: the new resource is created on ACCEPT and removed again on
                // REJECT or CLEAR.
                if (UpdaterDialog != null)
                {
                    // The dialog step for creation is tied to the ResourceName change, and the
                    // name column is the field made visible and selected.
                    const string mappedPropName = @"ResourceName";
                    const string nameField = "Name";
                    MSP.PjField jpCustomIndicatorField = MSP.PjField.pjResourceName;

                    ChangeListDescriptor changeToShow = ChangeListDescriptor.GetChange(dmpResource.changes, mappedPropName);
                    action = ProjectUpdater.UserActions.NONE;
                    SwitchProjectView("Resource Sheet");
                    // The suggested ID is the row position wanted for the new resource; 0 means no
                    // position, so cell selection is skipped and AddResource uses the
                    // single-argument Add.
                    int suggestedIDForNewResource = dmpResource.NewSuggestedID;

                    AddMissingResourceField(mappedPropName, jpCustomIndicatorField);

                    GotoNewResource(suggestedIDForNewResource, false);
                    try
                    {
                        // The first attempt selects the Name column. If that throws, the retry
                        // passes Missing.Value, which leaves the optional column argument
                        // unspecified in COM interop.
                        if (suggestedIDForNewResource != 0)
                        {
                            projectApp.SelectResourceCell(suggestedIDForNewResource, nameField, false);
                        }
                    }
                    catch (Exception e)
                    {
                        Logging.Log(e);
                        try
                        {
                            if (suggestedIDForNewResource != 0)
                            {
                                projectApp.SelectResourceCell(suggestedIDForNewResource, Missing.Value, false);
                            }
                        }
                        catch (Exception e2)
                        {
                            Logging.Log(e2);
                        }
                    }
                    RestoreProjectWindow();
                    UpdaterDialog.SetTransaction(dmpResource.DMP, dmpResource, changeToShow);

                    // If we had to retry add the resource, it may have been added already,
                    // so re-check before adding again.
                    if (dmpResource.ResourceUniqueID != 0)
                    {
                        // A resource found here keeps the ACCEPT branch from adding a second one.
                        resource = project.Resources.get_UniqueID(dmpResource.ResourceUniqueID);
                    }

                    while (action != ProjectUpdater.UserActions.NEXT && action != ProjectUpdater.UserActions.PREV)
                    {
                        // The first time a change is seen in this run and the user has not
                        // decided, it is accepted without waiting, so the resource is added as
                        // soon as the step opens. viewedChanges stops this from repeating, so
                        // later passes wait for the user.
                        if (changeToShow != null && !viewedChanges.Contains(changeToShow) && !changeToShow.UserMadeSelection)
                        {
                            changeToShow.SelectedValue = changeToShow.GetSuggestedValue();
                            changeToShow.UserMadeSelection = true;
                            viewedChanges.Add(changeToShow);
                            action = ProjectUpdater.UserActions.ACCEPT;
                        }
                        else
                        {
                            action = UpdaterDialog.WaitForUserResponse();
                        }

                        switch (action)
                        {
                        case ProjectUpdater.UserActions.ACCEPT:
                            if (changeToShow != null)
                            {
                                changeToShow.SelectedValue = changeToShow.GetSuggestedValue();
                                changeToShow.UserMadeSelection = true;
                            }
                            // Adding happens only when no resource exists yet. Storing the new
                            // UniqueID right away lets a retry find it through the check before
                            // the loop, and lets REJECT or CLEAR delete it.
                            if (resource == null)
                            {
                                if (!AddResource(dmpResource, ref resource, ref results))
                                {
                                    return false;
                                }
                                dmpResource.ResourceUniqueID = resource.UniqueID;
                            }
                            action = ProjectUpdater.UserActions.NONE;
                            break;
                        // REJECT removes the resource just added, found through the UniqueID
                        // stored on accept. Nulling the reference means a later ACCEPT adds it
                        // again.
                        case ProjectUpdater.UserActions.REJECT:
                            {
                                if (changeToShow != null)
                                {
                                    changeToShow.SelectedValue = null;
                                    changeToShow.UserMadeSelection = true;
                                }
                                if (!DeleteResource(resource, dmpResource, ref results))
                                {
                                    return false;
                                }
                                resource = null;
                            }
                            action = ProjectUpdater.UserActions.NONE;
                            break;
                        // CLEAR also removes the added resource, but it leaves the change
                        // undecided rather than rejected.
                        case ProjectUpdater.UserActions.CLEAR:
                            {
                                if (changeToShow != null)
                                {
                                    changeToShow.SelectedValue = null;
                                    changeToShow.UserMadeSelection = false;
                                }
                                if (!DeleteResource(resource, dmpResource, ref results))
                                {
                                    return false;
                                }
                                resource = null;
                            }
                            action = ProjectUpdater.UserActions.NONE;
                            break;
                        case ProjectUpdater.UserActions.NEXT:
                            break;
                        case ProjectUpdater.UserActions.PREV:
                            break;
                        case ProjectUpdater.UserActions.DONE:
                            return true;
                        case ProjectUpdater.UserActions.CANCEL:
                            return true;
                        }
                    }
                }
                else
                {
                    // Without a dialog the resource is added directly. If adding fails, resource
                    // stays null and the check below returns true, with the failure recorded only
                    // in errorMessage and results.
                    AddResource(dmpResource, ref resource, ref results);
                }

                // A null resource here means it was rejected, cleared or never added, so no field
                // changes are applied.
                if (resource == null)
                {
                    return true;
                }

                action = ProjectUpdater.UserActions.NEXT;

                // Both the current and original UniqueID now point at the new resource, so later
                // updates look it up by that value.
                dmpResource.ResourceUniqueID = resource.UniqueID;
                dmpResource.ResourceOriginalUniqueID = resource.UniqueID;
               
                // Field changes for the new resource follow on. For new resources
                // DMPSetResourceChanges skips the ResourceName step, since Add already set the
                // name.
                return DMPSetResourceChanges(dmpResource, resource, out results, out action);
            }catch(Exception e) 
            {  
                Logging.Log (GetLongLogInfo());
                Logging.Log (e);
                errorMessage = "Error#2: Unknown MS Project file error." + System.Environment.NewLine + "Error: " + e.Message + System.Environment.NewLine + System.Environment.NewLine + "Recommend to contact LiveProject support and report the error " + System.Environment.NewLine + "and leave this change pending for now.";
                return false;
            }
        }
        /// <summary>
        /// A non-zero NewSuggestedID is passed as the second argument of Resources.Add to place the
        /// resource; otherwise only the name is given. On success the ref parameter holds the new
        /// COM resource.
        /// </summary>
        private bool AddResource(DMPResource dmpResource, ref MSP.Resource resource, ref ProjectUpdateResults results)
        {
            try
            {
                if (dmpResource.NewSuggestedID != 0)
                {
                    resource = project.Resources.Add(dmpResource.ResourceName, dmpResource.NewSuggestedID);
                }
                else
                {
                    resource = project.Resources.Add(dmpResource.ResourceName);
                }
            }
            catch (COMException e)
            {
                // The resource stays as it was on failure, so callers must check the return value
                // before using it.
                Logging.Log(string.Format(
                    "COMException while adding a resource" + System.Environment.NewLine +
                    "resource (suggested ID): {0} {1}" + System.Environment.NewLine +
                    GetLongLogInfo(),
                    dmpResource.ResourceName, dmpResource.NewSuggestedID)
                    );
                Logging.Log(e);
                errorMessage = "Creating resource " + dmpResource.ResourceName +
                               " failed." + System.Environment.NewLine + "Failed to add resource to Project." + System.Environment.NewLine + System.Environment.NewLine + "Error: "
                   + GetComSpecificErrorMessage(e);
                results.ThereWasAtLeastOneError = true;
                return false;
            }
            return true;
        }
        public bool EditResourceWithChanges(DMPResource resource, out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            // Defaults match the other entry points.
            action = ProjectUpdater.UserActions.NEXT;
            results = new ProjectUpdateResults();
            if (projectApp == null || project == null)
            {
                // can't do anything!
                errorMessage = "Problem occurred updating project file.";
                Logging.Log("EditResourceWithChanges: " + GetLongLogInfo() + ": " + errorMessage);
                return false;
            }

            try
            {
                // may throw an exception if the resource no longer exists
                MSP.Resource apiResource;
                try {
                    // Lookup by UniqueID throws a COMException when the resource cannot be found.
                    apiResource = project.Resources.get_UniqueID(resource.ResourceUniqueID);
                }catch(COMException comex) {
                    // If Project itself no longer answers, this is a hard failure and false is
                    // returned with an error message.
                    if (!PingProject()) { 
                        errorMessage = "Updating resource " + resource.ResourceName + " failed."
                                       + System.Environment.NewLine + "Project is no longer responding."
                                       + System.Environment.NewLine + System.Environment.NewLine +"Error: "
                                       + GetComSpecificErrorMessage(comex);
                        Logging.Log(errorMessage);
                        return false;
                    }
                    // Project is alive but the resource is missing. The change is finalized with
                    // ERROR status and recorded as a failure, and true lets the run continue with
                    // other items.
                    ProjectUpdateResults.SetOfFailures failures;
                    failures = new ProjectUpdateResults.SetOfFailures();
                    
                    failures.ErrorReason= string.Format("Error#1: Could not locate resource with Unique ID = {0} in project file." +
                                                    System.Environment.NewLine + 
                                                    " If this resource no longer exists, this is an orphaned change and should be rejected",
                                                    resource.ResourceUniqueID);
                    failures.Failures = resource.FinalizeChanges(DashBoard.net.liveprojectserver.TD_STATUS.ERROR,failures.ErrorReason);
                    results.Failures.Add(failures);
                    Logging.Log(GetLongLogInfo());
                    Logging.Log(failures.ErrorReason);
                    Logging.Log(comex);
                    results.ThereWasAtLeastOneError = true;
                    return true;
                }
                // The resource exists, so its field changes are stepped through or applied.
                return DMPSetResourceChanges(resource, apiResource, out results, out action);
            } catch(Exception e) 
            {
                errorMessage = "Error#2: Unknown MS Project file error." + System.Environment.NewLine + "Error: " + e.Message + System.Environment.NewLine + System.Environment.NewLine + "Recommend to contact LiveProject support and report the error " + System.Environment.NewLine + "and leave this change pending for now.";

                Logging.Log(GetLongLogInfo());
                Logging.Log(errorMessage);
                Logging.Log(e);
                return false;
            }
        }

        /// <summary>
        /// The value each resource change's field held when its step was first entered in this
        /// run, so a later REJECT or CLEAR restores it even after stepping away and back.
        /// </summary>
        private Dictionary<ChangeListDescriptor, string> resourceChangeOriginalValues = new Dictionary<ChangeListDescriptor, string>();

        private bool DMPSetResourceChanges(DMPResource dmpResource, MSP.Resource resource, out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            // Results and action are reset here, so values from an earlier call are replaced.
            results = new ProjectUpdateResults();
            action = ProjectUpdater.UserActions.NEXT;

            // A resource with no changes succeeds at once with action NEXT.
            if (dmpResource.HasChanges)
            {
                // The loop works on the ordered list. Index i moves forward or backward inside the
                // body according to the last action, so PREV can walk back through earlier steps.
                List<ChangeListDescriptor> changes = dmpResource.GetChangesInOrder();
                if (UpdaterDialog != null) {
                    const string mappedPropName = @"ResourceName";
                    const string nameField = "Name";

                    // not the best way... to iterate through the list, but meh
                    for(int i = 0; i < changes.Count; ) 
                    {
                        ChangeListDescriptor change = changes[i];
                        // Each pass handles the change at i. The index only moves when a step is
                        // skipped, auto-accepted, or left with NEXT or PREV.
                        string propertyName = change.PropertyName;
                        string originalValue = null;

                        MSP.PjField projectResourceField = MSP.PjField.pjResourceName;
                        // The field enum is set through the ref argument. A null name means the
                        // property has no Project column.
                        string MPPFieldName = TranslateToProjectResourceField(propertyName, ref projectResourceField);

                        // A step is shown only for mapped properties, and for a new resource the
                        // name step is skipped.
                        if ((MPPFieldName != null) && (!dmpResource.isNew || propertyName != mappedPropName))
                        {
                            // The current value is kept so that REJECT or CLEAR can write it back
                            // after an ACCEPT on this same step. It is read only the first time
                            // the step is entered in this run.
                            if (resourceChangeOriginalValues.ContainsKey(change))
                            {
                                originalValue = resourceChangeOriginalValues[change];
                            }
                            else
                            {
                                object tmpValue = resource.GetField(projectResourceField);
                                if (tmpValue != null)
                                {
                                    originalValue = tmpValue.ToString();
                                }
                                resourceChangeOriginalValues[change] = originalValue;
                            }
                        }
                        else
                        {
                            // Skipped steps keep the current direction. For example, PREV from
                            // step 2 onto unmapped step 1 moves i to 0, and PREV past 0 returns
                            // true so the caller goes back to the previous item.
                            if (action == ProjectUpdater.UserActions.PREV)
                            {
                                i--;
                                if (i < 0)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                i++;
                            }

                            // For a new resource a skipped change is accepted with its suggestion
                            // and recorded in results.
                            if (dmpResource.isNew)
                            {
                                change.SelectedValue = change.GetSuggestedValue();
                                change.UserMadeSelection = true;
                                results.add(dmpResource, change.PropertyName);
                            }
                            continue;
                        }

                        const bool autoAccept = true;
                        // A new resource's change is accepted silently when the setting allows it,
                        // there are no conflicts, and the current field text equals the
                        // suggestion. For example, a current value "8" with a suggested "8" is
                        // never shown.
                        if (dmpResource.isNew && autoAccept && Properties.Settings.Default.AutoAcceptNonChangedSuggestions && originalValue != null && change.hasConflicts == false && change.GetSuggestedValue() != null && originalValue.ToString() == change.GetSuggestedValue().ToString())
                        {
                            // Auto-accepted steps move in the current direction exactly like
                            // skipped ones.
                            if (action == ProjectUpdater.UserActions.PREV)
                            {
                                i--;
                                if (i < 0)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                i++;
                            }

                            change.SelectedValue = change.GetSuggestedValue();
                            change.UserMadeSelection = true;
                            results.add(dmpResource, change.PropertyName);
                        }
                        else
                        {
                            // NONE keeps the wait loop below running for this step.
                            action = ProjectUpdater.UserActions.NONE;
                            SwitchProjectView("Resource Sheet");

                            if (MPPFieldName == null)
                            {
                                MPPFieldName = nameField;
                            }
                            // The column for this property is prepared before the cursor moves to
                            // the resource's row and field.
                            AddMissingResourceField(propertyName, projectResourceField);

                            GotoResource(resource, MPPFieldName);

                            RestoreProjectWindow();
                            // The dialog now shows this single change; what happens next depends
                            // on the user's response.
                            UpdaterDialog.SetTransaction(dmpResource.DMP, dmpResource, change);

                            while (action != ProjectUpdater.UserActions.NEXT && action != ProjectUpdater.UserActions.PREV)
                            {
                                action = UpdaterDialog.WaitForUserResponse();
                                switch (action)
                                {
                                // ACCEPT writes the suggestion into Project through
                                // SetResourceChange; a failure ends the whole method with false.
                                case ProjectUpdater.UserActions.ACCEPT:
                                    {
                                        change.SelectedValue = change.GetSuggestedValue();
                                        change.UserMadeSelection = true;

                                        action = ProjectUpdater.UserActions.NONE;

                                        if (!SetResourceChange(resource, dmpResource, change, ref results))
                                        {
                                            return false;
                                        }
                                    }
                                    break;
                                // REJECT writes back the value cached when the step was first
                                // entered, which undoes an earlier ACCEPT on the same step.
                                case ProjectUpdater.UserActions.REJECT:
                                    {
                                        change.SelectedValue = null;
                                        change.UserMadeSelection = true;

                                        if (originalValue != null)
                                        {
                                            resource.SetField(projectResourceField, originalValue);
                                        }
                                        //else, project already has default value, nothing to undo
                                    }
                                    action = ProjectUpdater.UserActions.NONE;
                                    break;
                                // CLEAR restores the value the same way as REJECT, but leaves the
                                // change undecided.
                                case ProjectUpdater.UserActions.CLEAR:
                                    {
                                        change.SelectedValue = null;
                                        change.UserMadeSelection = false;

                                        if (originalValue != null)
                                        {
                                            resource.SetField(projectResourceField, originalValue);
                                        }
                                        //else, project already has default value, nothing to undo
                                    }
                                    action = ProjectUpdater.UserActions.NONE;
                                    break;
                                // NEXT moves to the following change; stepping past the last one
                                // ends the method with true and action NEXT.
                                case ProjectUpdater.UserActions.NEXT:
                                    i++;
                                    if (i >= changes.Count)
                                    {
                                        return true;
                                    }
                                    break;
                                // PREV moves back; stepping before the first change returns true
                                // with action PREV, so the caller moves to the previous item.
                                case ProjectUpdater.UserActions.PREV:
                                    i--;
                                    if (i < 0)
                                    {
                                        return true;
                                    }
                                    break;
                                // DONE and CANCEL end at once, and the caller reads which one from
                                // action.
                                case ProjectUpdater.UserActions.DONE:
                                    return true;
                                case ProjectUpdater.UserActions.CANCEL:
                                    return true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // else means not UI mode
                    foreach (ChangeListDescriptor change in changes)
                    {
                        // Without a dialog, only changes the user already decided with a non-null
                        // value are written, and delete requests are left to DeleteResource. The
                        // first write failure returns false.
                        if (!change.IsDeleteResource && change.UserMadeSelection && change.SelectedValue != null)
                        {
                            if (!SetResourceChange(resource, dmpResource, change, ref results))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }
    }

}
