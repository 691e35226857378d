/*
 * Loads a project file through the MPXJ Java library, applies change lists held by DMP tasks and
 * resources to that in-memory model, and writes it back as MPX or MSPDI XML. OpenProjectFile fills
 * the shared mpx field and remembers the path. The create, edit and delete methods change the
 * model, and SaveFile writes it, so a successful open must come first. Each task change passes
 * through DMPSetTaskChanges, which validates it, sets the field or calls an Update helper, then
 * runs RecalculateTask to re-derive dates, progress, work, costs, resource totals and slack for
 * the task and each of its parents. Caught errors are reported through ErrorMessage and
 * ProjectUpdateResults.
 */
using System;
// Java libraries
using net.sf.mpxj;
using net.sf.mpxj.mpx;
using net.sf.mpxj.mspdi;
using java.util;
using net.sf.mpxj.reader;
using net.sf.mpxj.writer;
using net.sf.mpxj.mpp; 
using java.lang;

using DashBoard.net.liveprojectserver;
using System.IO;
using ObraRo;
using System.Collections.Generic;
using System.Reflection;
using net.sf.mpxj.utility;

namespace DashBoard
{
    /// <summary>
    /// File-based implementation of IProjectUpdateWriter. Only the open, save, create, edit and
    /// delete members act on the loaded project. The dialog, dirty-tracking, window and publish
    /// members return fixed values, so a caller gets no prompts, window handling or publishing from
    /// this writer.
    /// </summary>
    public class ProjectUpdaterWriterMPXJ : IProjectUpdateWriter
    {
        /// <summary>
        /// The in-memory project model that every edit and save works on. It is null until
        /// OpenProjectFile reads a file, and it is set back to null by a failed open and by
        /// Dispose. Each create, edit and delete method checks it first and returns false with a
        /// generic errorMessage when it is null.
        /// </summary>
        private ProjectFile mpx = null;
        /// <summary>
        /// Path passed to the last OpenProjectFile call, stored before the read is attempted. The
        /// parameterless SaveFile writes back to this path, so the output format follows its
        /// extension.
        /// </summary>
        private string filename; 

        /// <summary>
        /// Text of the latest failure, read by callers through ErrorMessage. Each failure
        /// overwrites it, and no method resets it on success, so it describes the failure only when
        /// read right after a call that returned false or flagged an error.
        /// </summary>
        private string errorMessage = string.Empty;
  

        /// <summary>
        /// Does nothing; the project is loaded later by OpenProjectFile.
        /// </summary>
        public ProjectUpdaterWriterMPXJ()
        { 
        }

        #region IProjectUpdateWriter Members

        /// <summary>
        /// The setter discards the value and the getter returns null, so this writer never exposes
        /// a dialog to its callers.
        /// </summary>
        public ProjectUpdaterDialog UpdaterDialog
        {
            set
            {
            }
            get { return null; }
        }

        /// <summary>
        /// Read-only view of errorMessage; see the field for when its value is current.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// Picks a reader from the file extension, loads the whole project into mpx, and returns
        /// true only if a model was obtained. An unsupported extension, or any exception from
        /// either the Java or the .NET side, leaves mpx null and puts a message naming the file
        /// into errorMessage.
        /// </summary>
        public bool OpenProjectFile(string filename)
        {
            this.filename = filename; 
            // Path.GetExtension keeps the leading dot, so "plan.mpx" gives ".mpx". How that string
            // is matched against the supported formats is decided inside the IOServices helpers.
            string extension = Path.GetExtension(filename);
            try
            {

                // The MPX text format is read with MPXReader, and the read replaces any project
                // that was loaded before.
                if (IOServices.IsMpxFile(extension))
                {        
                    MPXReader r = new MPXReader();
                    mpx = r.read(filename);
                }
                else if (IOServices.IsMsdpiFile(extension))
                {
                    // The MSPDI XML format is read with MSPDIReader, which returns the same
                    // ProjectFile model, so the rest of the class does not depend on the source
                    // format.
                    MSPDIReader r = new MSPDIReader();
                    mpx = r.read(filename);
                }
                else
                {
                    // mpx is cleared here so that an earlier project cannot be edited or saved
                    // under the new, unsupported filename.
                    mpx = null;
                    errorMessage = "Failed to open '" + filename + "'." + Environment.NewLine + Environment.NewLine + "Error: Only Mpx and Xml (MSPDI) MS Project file formats supported for writing.";
                }
            }
            catch (java.lang.Exception e)
            {
                // Exceptions of the Java type get their own clause and are described with
                // toString(), which in Java gives the class name followed by the message. All
                // other exceptions fall through to the next clause and use Message.
                Logging.Log(e.toString());
                errorMessage = "Failed to open '" + filename + "'." + Environment.NewLine + Environment.NewLine + "Error: " + e.toString();
                mpx = null;
            }
            catch (System.Exception e)
            {
                // Any other failure is handled the same way, with the .NET Message in the text
                // shown to the user and the full exception sent to the log.
                Logging.Log(e);
                errorMessage = "Failed to open '" + filename + "'." + Environment.NewLine + Environment.NewLine + "Error: " + e.Message;
                mpx = null;
            }

            // Runs after every open attempt, whether or not it succeeded, and before the result is
            // returned.
            MemoryManagementServices.FlushMemory(true);
            return (mpx != null);
        }

        /// <summary>
        /// Writes back to the path stored by the last OpenProjectFile call. The overload picks the
        /// writer from that path's extension, so a project opened from .xml is written back as
        /// MSPDI and one opened from .mpx as MPX.
        /// </summary>
        public bool SaveFile()
        {
            return SaveFile(filename);
        }
        /// <summary>
        /// Writes mpx to the given path with a writer chosen by that path's own extension, so
        /// saving under a different extension converts between MPX and MSPDI. Returns false, with
        /// errorMessage set, for an unsupported extension or any exception. The loaded model stays
        /// as it was.
        /// </summary>
        public bool SaveFile(string filename)
        {
            bool success = true;

            // Only the target path's extension is checked here, not the extension of the file that
            // was opened.
            string extension = Path.GetExtension(filename);
            try
            {
                // Uses the same IOServices extension tests as OpenProjectFile, so any file this
                // class can read can also be written back in the same format.
                if (IOServices.IsMpxFile(extension))
                {
                    MPXWriter w = new MPXWriter();
                    w.write(mpx, filename);
                }
                else if (IOServices.IsMsdpiFile(extension))
                {
                    // MSPDIWriter writes the model as MSPDI XML to the target path.
                    MSPDIWriter w = new MSPDIWriter();
                    w.write(mpx, filename);
                }
                else
                {
                    // Nothing is written for other extensions; the method reports failure with a
                    // message that names the supported formats.
                    errorMessage = "Failed to save '" + filename + "'." + Environment.NewLine + Environment.NewLine + "Error: Only Mpx and Xml (MSPDI) MS Project file formats supported for writing.";
                    success = false;
                }
            }
            catch (java.lang.Exception e)
            {
                // The Java exception is described with toString(), the same way as in
                // OpenProjectFile.
                Logging.Log(e.toString());
                errorMessage = "Failed to save '" + filename + "'." + Environment.NewLine + Environment.NewLine + "Error: " + e.toString();
                success = false;
            }
            catch (System.Exception e)
            {
                errorMessage = "Failed to save '" + filename + "'." + Environment.NewLine + Environment.NewLine + "Error: " + e.Message;
                Logging.Log(e);
                success = false;
            }

            // success stays true only when one of the two writers finished without throwing.
            return success;
        }

        /// <summary>
        /// Reports success without acting on anything; the model stays in mpx until Dispose.
        /// </summary>
        public bool CloseFile(bool allowSave)
        {
            return true;
        }

        /// <summary>
        /// Reports success without acting on anything, and forceClose is not read.
        /// </summary>
        public bool QuitProject(bool forceClose)
        {
            return true;
        }

        /// <summary>
        /// Drops the model reference so that any later edit fails its null check, then asks for the
        /// same memory flush that OpenProjectFile uses.
        /// </summary>
        public void Dispose()
        {
            mpx = null;
            MemoryManagementServices.FlushMemory(true);
        }

        /// <summary>
        /// This function gets called prior to the DMP getting sent to the server after the user has completed
        /// verifying tasks.  Individual connectors may need to pre-process information prior to sending to the
        /// server since the DMP robot on the server will not have the ability to process / recalc based on native
        /// connector functionality.  IE. MS Project does cost updates based on various rules and these need to be
        /// processed prior to sending to the server.
        /// </summary> 
        public void PreprocessProjectInformation(DataManagerProject DMP)
        {
            //Do nothing
        }
        #endregion

        #region IProjectUpdater Members

        /// <summary>
        /// Applies the pending changes of one DMP task to the project task with the same unique ID.
        /// DMPSetTaskChanges reads the changes from the DMP task itself through GetChangesInOrder.
        /// Returns false when no project is loaded or when applying the changes throws. A task that
        /// cannot be found is recorded in results as a failure, and the method still returns true
        /// so that the caller can go on to the next task.
        /// </summary>
        public bool EditTaskWithChanges(DMPTask task, List<ChangeListDescriptor> changes, List<ChangeListDescriptor> skippedChanges, out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            results = new ProjectUpdateResults();
            // Every edit method in this writer sets NEXT here and never changes it later.
            action = ProjectUpdater.UserActions.NEXT;

            // Without a loaded model there is nothing to edit, so the call fails with a generic
            // message and results stays empty.
            if (mpx == null)
            {
                errorMessage = "Problem occurred updating project file.";
                Logging.Log("EditTaskWithChanges: " + errorMessage);
                return false;
            }

            // Integer.valueOf boxes the int for the Java API. If no task has that unique ID, the
            // lookup returns null, which is handled just below.
            Task MPXJtask = mpx.getTaskByUniqueID(java.lang.Integer.valueOf(task.TaskUniqueID));

            if (MPXJtask == null)
            {
                // This is an orphaned change where the user may have deleted the task from the project file.
                // Reject the change.
                // Update results accordingly.

                ProjectUpdateResults.SetOfFailures failure = new ProjectUpdateResults.SetOfFailures();
                failure.ErrorReason = string.Format("Error#1: Could not locate task with Unique ID = {0} in project file." + Environment.NewLine + " If this task no longer exists, this is an orphaned change and should be rejected", task.TaskUniqueID);
                // FinalizeChanges marks all of this task's pending changes as ERROR with the same
                // reason. By contrast, ValidateChange uses FinalizeThisProperty to mark only a
                // single property.
                failure.Failures = task.FinalizeChanges(TD_STATUS.ERROR, failure.ErrorReason);
                results.Failures.Add(failure);
                Logging.Log(failure.ErrorReason);
                results.ThereWasAtLeastOneError = true;

                // Returns true even though the change failed. The failure travels back to the
                // caller in results, with ThereWasAtLeastOneError set.
                return true;
            }

            try
            {
                // DMPSetTaskChanges builds its own ProjectUpdateResults, which replaces the one
                // created at the top of this method.
                return DMPSetTaskChanges(task, MPXJtask, out results);
            }
            catch (System.Exception e)
            {
                // string.Format is given no arguments here, so the text is used as built. The
                // method then returns false, and the results object stays the empty one created at
                // entry.
                errorMessage = string.Format("Error#2: Unknown MS Project file error." + Environment.NewLine + "Error: " + e.Message + Environment.NewLine + Environment.NewLine + "Recommend to contact LiveProject support and report the error " + Environment.NewLine + "and leave this change pending for now.");
                Logging.Log(errorMessage);
                Logging.Log(e);
            }

            return false;
        }

        /// <summary>
        /// Appends a task with the next free ID and unique ID and, if a row is suggested, moves it
        /// there by shifting the IDs of later tasks. It then sets defaults, recalculates, writes
        /// the new unique ID back into the ref DMP task, and applies the DMP task's changes through
        /// DMPSetTaskChanges. Returns false, with errorMessage set and an error flagged, if any
        /// step throws.
        /// </summary>
        public bool CreateNewTask(ref DMPTask dmpTask, string SubprojectPath, List<ChangeListDescriptor> skippedChanges, out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            results = new ProjectUpdateResults();
            action = ProjectUpdater.UserActions.NEXT;

            if (mpx == null)
            {
                errorMessage = "Problem occurred updating project file.";
                Logging.Log("CreateNewTask: " + errorMessage);
                return false;
            }

            try
            {
                // addTask both creates the task and adds it to the project's task list, so the
                // loop below also sees the new task.
                Task task = mpx.addTask();

                // The ID and unique ID both come from the project's counters. The ID may be
                // overwritten just below when a row position is suggested, but the unique ID never
                // changes.
                task.setID(java.lang.Integer.valueOf(mpx.getTaskID()));
                task.setUniqueID(java.lang.Integer.valueOf(mpx.getTaskUniqueID()));

                // A suggested ID of 0 means no position was asked for, so the task keeps its
                // counter ID and stays at the end.
                if (dmpTask.NewSuggestedID != 0)
                {
                    // Need to insert this new row into the specified index.
                    // To insert into a specific index, You need to get a list of all rows from
                    // position specified and adjust all their ids.

                    List allTasks = mpx.getAllTasks();

                    // Every task whose ID is at or after the suggested ID moves down by one, and
                    // that includes the new task. Example: with existing IDs 1 to 5, a new task
                    // holding 6 and a suggested ID of 3, the IDs 3, 4, 5 and 6 become 4, 5, 6 and
                    // 7, and the next line then sets the new task to 3, giving 1, 2, 3 (new), 4,
                    // 5, 6.
                    for (int i = 0; i < allTasks.size(); i++)
                    {
                        Task t = (Task)allTasks.get(i);

                        int id = ((java.lang.Number)t.getID()).intValue();

                        // Tasks before the suggested position keep their IDs.
                        if (id >= dmpTask.NewSuggestedID)
                        {
                            t.setID(java.lang.Integer.valueOf(++id));
                        }
                    }

                    // This fills the gap that the loop opened at the suggested position.
                    task.setID(java.lang.Integer.valueOf(dmpTask.NewSuggestedID));

                     // have to rearrange all IDs if we've just assigned one in here
                    mpx.updateStructure();

                }


                // Stamps the local current time, converted to a Java Date by the MPXJUtilities
                // helper.
                task.setCreateDate(MPXJUtilities.ConvertDateTimeToDate(DateTime.Now));
                // A new task starts with one day of duration, which RecalculateTask turns into a
                // finish date.
                task.setDuration(Duration.getInstance(1, TimeUnit.DAYS));
                // Remaining duration equal to the whole duration means the task starts with no
                // progress.
                task.setRemainingDuration(task.getDuration());
                // Outline level 1 puts the new task at the top of the outline. A TaskOutlineLevel
                // change applied later can move it lower.
                task.setOutlineLevel(java.lang.Integer.valueOf(1));
                // Default priority value of 500 on MPXJ's priority scale.
                task.setPriority(Priority.getInstance(500));
                // The task starts on the project start date, as returned by the MPXJUtilities
                // helper.
                task.setStart(MPXJUtilities.GetProjectStartDate(mpx));
                // This first recalculation, with dates on, computes the finish from the start and
                // one-day duration and fills in progress and costs before the DMP changes are
                // applied on top.
                RecalculateTask(task, true);

                // Both unique IDs are set to the new value, so that later edits and deletes of
                // this DMP task find the task just created.
                dmpTask.TaskUniqueID = ((java.lang.Number)task.getUniqueID()).intValue();
                dmpTask.TaskOriginalUniqueID = ((java.lang.Number)task.getUniqueID()).intValue();

                // DMPSetTaskChanges returns true whenever it returns normally, so the second
                // recalculation runs after every change set that does not throw.
                bool retVal = DMPSetTaskChanges(dmpTask, task, out results);

                // Recalculating again lets the dates, progress and costs reflect the DMP values
                // that were just written onto the task.
                if (retVal)
                {
                    RecalculateTask(task, true);
                }

                return retVal;
            }
            catch (System.Exception e)
            {
                Logging.Log(e);
                // The message names the DMP task and includes the exception text. The new task
                // stays in the model if the failure happened after addTask.
                errorMessage = "Creating task " + dmpTask.TaskName + " failed." +
                               Environment.NewLine +
                               "Failed to add task to Project." + Environment.NewLine + Environment.NewLine
                               + "Error: " + e.Message + Environment.NewLine + Environment.NewLine +
                               "Recommend to contact LiveProject support and report the error " + Environment.NewLine +
                               "and leave this change pending for now.";
                // The error flag is set on the fresh results object, which is all that the caller
                // receives on this path.
                results.ThereWasAtLeastOneError = true;
                return false;
            }
        }

        /// <summary>
        /// Removes the task that matches the DMP task's unique ID and renumbers task IDs. A task
        /// that is already missing is not treated as an error: the DMP task is still recorded in
        /// results, with an empty property name, and the method returns true.
        /// </summary>
        public bool DeleteTask(ref DMPTask dmpTask, string SubprojectPath, out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            results = new ProjectUpdateResults();
            action = ProjectUpdater.UserActions.NEXT;

            if (mpx == null)
            {
                errorMessage = "Problem occurred updating project file.";
                Logging.Log("DeleteTask: " + errorMessage);
                return false;
            }

            try
            {
                // The lookup is by unique ID, so it still finds the task after other tasks' row
                // IDs have shifted.
                Task task = mpx.getTaskByUniqueID(java.lang.Integer.valueOf(dmpTask.TaskUniqueID));
                
                // No matching task means there is nothing to remove, and the DMP task is still
                // reported as done.
                if (task != null)
                {
                    mpx.removeTask(task);
                    // Task IDs are resynchronized right after the removal, so that the remaining
                    // tasks have consecutive IDs before the next edit.
                    mpx.synchronizeTaskIDs();
                }

                // An empty property name records the whole task rather than a single field.
                results.add(dmpTask, string.Empty);
            }
            catch (System.Exception e)
            {
                Logging.Log(e);
                errorMessage = "Deleting task " + dmpTask.TaskName + " failed." +
                               Environment.NewLine + Environment.NewLine + "Error: " + e.Message + Environment.NewLine + Environment.NewLine +
                               "Recommend to contact LiveProject support and report the error " + Environment.NewLine +
                               "and leave this change pending for now.";
                results.ThereWasAtLeastOneError = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks up the resource with the DMP resource's unique ID and handles a missing one as an
        /// orphaned change, the same way EditTaskWithChanges handles a missing task. Returns false
        /// only when no project is loaded.
        /// </summary>
        public bool EditResourceWithChanges(DMPResource resource, out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            results = new ProjectUpdateResults();
            action = ProjectUpdater.UserActions.NEXT;

            if (mpx == null)
            {
                errorMessage = "Problem occurred updating project file.";
                Logging.Log("EditResourceWithChanges: " + errorMessage);
                return false;
            }

            // The lookup runs outside the try below, so an exception thrown here goes back to the
            // caller instead of being turned into errorMessage.
            Resource r = mpx.getResourceByUniqueID(java.lang.Integer.valueOf(resource.ResourceUniqueID));

            // A missing resource is recorded as a failure of all its changes, and the caller moves
            // on to the next item.
            if (r == null)
            {
                // This is an orphaned change where the user may have deleted the resource from the project file.
                // Reject the change.
                // Update results accordingly.

                ProjectUpdateResults.SetOfFailures failure = new ProjectUpdateResults.SetOfFailures();
                failure.ErrorReason = string.Format("Error#1: Could not locate resource with Unique ID = {0} in project file." + Environment.NewLine + " If this resource no longer exists, this is an orphaned change and should be rejected", resource.ResourceUniqueID);
                // Every pending change on the resource is finalized as ERROR with the same reason.
                failure.Failures = resource.FinalizeChanges(TD_STATUS.ERROR, failure.ErrorReason);
                results.Failures.Add(failure);
                Logging.Log(failure.ErrorReason);
                results.ThereWasAtLeastOneError = true;

                // Returns true as the task path does, so that the failure is reported through
                // results and not as a stopped run.
                return true;
            }

            try
            {
                return true;
            }
            catch (System.Exception e)
            {
                errorMessage = string.Format("Error#2: Unknown MS Project file error." + Environment.NewLine + "Error: " + e.Message + Environment.NewLine + Environment.NewLine + "Recommend to contact LiveProject support and report the error " + Environment.NewLine + "and leave this change pending for now.");
                Logging.Log(errorMessage);
                Logging.Log(e);
            }

            return false;
        }

        /// <summary>
        /// Adds a resource with counter-based ID and unique ID, moves it to the suggested ID by
        /// shifting later resources, stamps its creation date, and writes its unique ID back into
        /// the ref DMP resource. Returns false, with errorMessage set, if any step throws.
        /// </summary>
        public bool CreateNewResource(ref DMPResource dmpResource, out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            results = new ProjectUpdateResults();
            action = ProjectUpdater.UserActions.NEXT;

            if (mpx == null)
            {
                errorMessage = "Problem occurred updating project file.";
                Logging.Log("CreateNewResource: " + errorMessage);
                return false;
            }

            try
            {
                // addResource creates the resource and adds it to the project, so the shifting
                // loop below also visits it.
                Resource resource = mpx.addResource();

                // The ID and unique ID come from the project's resource counters, in the same way
                // as in CreateNewTask.
                resource.setID(java.lang.Integer.valueOf(mpx.getResourceID()));
                resource.setUniqueID(java.lang.Integer.valueOf(mpx.getResourceUniqueID()));

                // As with tasks, 0 means no position was asked for and the resource stays at the
                // end.
                if (dmpResource.NewSuggestedID != 0)
                {
                    // Need to insert this new row into the specified index.
                    // To insert into a specific index, You need to get a list of all rows from
                    // position specified and adjust all their ids.

                    List allResources = mpx.getAllResources();

                    // Resources at or after the suggested ID move down by one, and that includes
                    // the new one. Example: IDs 1 to 3 plus a new 4 with a suggested ID of 2
                    // become 1, 3, 4 and 5, and the line below then gives the new resource 2.
                    for (int i = 0; i < allResources.size(); i++)
                    {
                        Resource r = (Resource)allResources.get(i);

                        int id = ((java.lang.Number)r.getID()).intValue();

                        // Resources before the suggested position keep their IDs.
                        if (id >= dmpResource.NewSuggestedID)
                        {
                            r.setID(java.lang.Integer.valueOf(++id));
                        }
                    }

                    // Unlike CreateNewTask, no structure update follows the renumbering here.
                    resource.setID(java.lang.Integer.valueOf(dmpResource.NewSuggestedID));
                }

                // Stamps the local current time, converted to a Java Date by the MPXJUtilities
                // helper.
                resource.setCreationDate(MPXJUtilities.ConvertDateTimeToDate(DateTime.Now));
                
                // Both unique IDs are written back so that later edits of this DMP resource find
                // the resource just added.
                dmpResource.ResourceUniqueID = ((java.lang.Number)resource.getUniqueID()).intValue();
                dmpResource.ResourceOriginalUniqueID = ((java.lang.Number)resource.getUniqueID()).intValue();

                bool retVal = true;

                return retVal;
            }
            catch (System.Exception e)
            {
                Logging.Log(e);
                errorMessage = "Creating resource " + dmpResource.ResourceName + " failed." +
                               Environment.NewLine +
                               "Failed to add resource to Project." + Environment.NewLine + Environment.NewLine
                               + "Error: " + e.Message + Environment.NewLine + Environment.NewLine +
                               "Recommend to contact LiveProject support and report the error " + Environment.NewLine +
                               "and leave this change pending for now.";
                results.ThereWasAtLeastOneError = true;
                return false;
            }
        }

        /// <summary>
        /// Removes the resource that matches the DMP resource's unique ID and renumbers resource
        /// IDs. A resource that is already missing is still recorded in results, with an empty
        /// property name, and the method returns true.
        /// </summary>
        public bool DeleteResource(ref DMPResource dmpResource, out ProjectUpdateResults results, out ProjectUpdater.UserActions action)
        {
            results = new ProjectUpdateResults();
            action = ProjectUpdater.UserActions.NEXT;

            if (mpx == null)
            {
                errorMessage = "Problem occurred updating project file.";
                Logging.Log("DeleteResource: " + errorMessage);
                return false;
            }

            try
            {
                // The lookup is by unique ID, so row ID changes made by earlier inserts do not
                // affect it.
                Resource resource = mpx.getResourceByUniqueID(java.lang.Integer.valueOf(dmpResource.ResourceUniqueID));
                
                // Nothing is removed when no resource matches the unique ID.
                if (resource != null)
                {
                    mpx.removeResource(resource);
                    // Resource IDs are resynchronized after the removal so that the remaining
                    // resources have consecutive IDs.
                    mpx.synchronizeResourceIDs();
                }

                // The DMP resource is recorded as done whether or not a resource was actually
                // removed.
                results.add(dmpResource, string.Empty);
            }
            catch (System.Exception e)
            {
                Logging.Log(e);
                errorMessage = "Deleting resource " + dmpResource.ResourceName + " failed." +
                               Environment.NewLine + Environment.NewLine + "Error: " + e.Message + Environment.NewLine + Environment.NewLine +
                               "Recommend to contact LiveProject support and report the error " + Environment.NewLine +
                               "and leave this change pending for now.";
                results.ThereWasAtLeastOneError = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reports the project as never dirty; this writer keeps no change tracking.
        /// </summary>
        public bool IsProjectDirty()
        {
            return false;
        }

        /// <summary>
        /// Reports success without saving; the caller saves explicitly through SaveFile.
        /// </summary>
        public bool SaveProjectIfDirty(string alertText)
        {
            return true;
        }

        /// <summary>
        /// There is no window to restore, so the call only reports success.
        /// </summary>
        public bool RestoreProjectWindow(bool forceRestore)
        {
            return true;
        }

        public bool MinimizeProject()
        {
            return true;
        }


        /// <summary>
        /// This writer does not publish, so it reports false to the caller.
        /// </summary>
        public bool PublishProjectToServer()
        {
            return false;
        }
        #endregion

        #region DashBoard Native Methods

        /// <summary>
        /// Validates a change to determine if the given change is allowed.  For example, the user can't change a summary task's % complete.
        /// </summary>
        /// <param name="dmpTask"></param>
        /// <param name="task"></param>
        /// <param name="CLD"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool ValidateChange(DMPTask dmpTask, Task task, ChangeListDescriptor CLD, ProjectUpdateResults results)
        {
            // A task with no child tasks is not a summary task, so every change to it passes
            // validation.
            if (task.getChildTasks() == null || task.getChildTasks().size() == 0)
            {
                // Nothing to validate.
                return true;
            }

            // The failure object is built up front but is added to results only when one of the
            // rejecting cases below matches.
            ProjectUpdateResults.SetOfFailures failure = new ProjectUpdateResults.SetOfFailures();

            // Each of the eleven listed property names gets the same Error#4 failure on a summary
            // task. Any other property name reaches the default branch and passes.
            switch (CLD.PropertyName)
            {
                case "TaskActualDuration":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        // FinalizeThisProperty marks only this one property as ERROR, so the
                        // task's other changes can still be applied.
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        // False makes DMPSetTaskChanges skip this change with continue, so it is
                        // never recorded as a success.
                        return false;
                    }
                case "TaskActualWork":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        return false;
                    }
                case "TaskDuration":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        return false;
                    }
                case "TaskEstimated":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        return false;
                    }
                case "TaskStart":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        return false;
                    }
                case "TaskFinish":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        return false;
                    }
                case "TaskDeadline":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        return false;
                    }
                case "TaskConstraintDate":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        return false;
                    }
                case "TaskEffortDriven":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        return false;
                    }
                case "TaskConstraintType":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        return false;
                    }
                case "TaskType":
                    {
                        failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a summary task." + Environment.NewLine +
                            "It is not possible to change the {1} on such tasks." + Environment.NewLine +
                            "Recommend to reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName);
                        failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                        results.Failures.Add(failure);
                        results.ThereWasAtLeastOneError = true;
                        return false;
                    }
                // Properties not listed above are allowed on summary tasks.
                default:
                    {
                        return true;
                    }
            }
        }

        /// <summary>
        /// Walks the DMP task's changes in the order given by GetChangesInOrder and writes each
        /// accepted one onto the MPXJ task. Successes are recorded per property in results, and
        /// failures as SetOfFailures entries. The value written is read from the DMP task's own
        /// property, not from the descriptor's SelectedValue. Each change has its own try, so one
        /// failure does not stop the later changes. The method returns true whenever it completes.
        /// </summary>
        private bool DMPSetTaskChanges(DMPTask dmpTask, Task task, out ProjectUpdateResults results)
        {
            // This is a fresh results object, so the caller's earlier results are not merged into
            // it.
            results = new ProjectUpdateResults();

            // With no changes, results comes back empty and the last-suggestion-date update is
            // skipped.
            if (dmpTask.HasChanges )
            {
                int outlineLevel; 

                // The order matters because many cases recalculate the task, so later changes see
                // the values left by earlier ones.
                foreach (ChangeListDescriptor CLD in dmpTask.GetChangesInOrder())
                {
                    // Only changes that are not deletions, that the user selected, and that have a
                    // non-null selected value are applied. Others are passed over without any
                    // entry in results.
                    if (!CLD.IsDeleteTask && CLD.UserMadeSelection && CLD.SelectedValue != null)
                    {
                        try
                        {
                            // The external-task check sits inside the per-change try, so the
                            // ProjectWriteException lands in its own catch below and finalizes all
                            // of the task's changes as errors.
                            if (task.getExternalTask())
                            {
                                throw new ProjectWriteException(
                                    string.Format("Task {0} is marked in MS project as External, and cannot be written to.",
                                    dmpTask.TaskUniqueID), dmpTask.TaskUniqueID);
                            }

                            // ValidateChange records its own failure in results before returning
                            // false, so this loop only needs to skip the change.
                            if (!ValidateChange(dmpTask, task, CLD, results))
                            {
                                // We need to skip this change because validation failed.
                                continue;
                            }

                            // Each case name is a DMP property name. Cases that affect scheduling
                            // are followed by RecalculateTask; with true it always recomputes the
                            // finish date, and with false it recomputes it only for tasks without
                            // an actual finish.
                            switch (CLD.PropertyName)
                            {
                                // Descriptive fields such as name, notes, contact and WBS are
                                // copied across with no recalculation.
                                case "TaskName":    
                                    task.setName(dmpTask.TaskName);
                                    break;
                                case "TaskResourceAssignments":
                                    // Changing assignments alters work and units, so the task is
                                    // recalculated afterwards, leaving a task with an actual
                                    // finish at its current finish.
                                    UpdateResourceAssignments(task, dmpTask.TaskResourceAssignments);
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskNotes":
                                    task.setNotes(dmpTask.TaskNotesString);
                                    break;
                                case "TaskContact":
                                    task.setContact(dmpTask.TaskContact);
                                    break;
                                case "TaskWBS":
                                    task.setWBS(dmpTask.TaskWBS);
                                    break;
                                case "TaskPriority":
                                    // Priority.getInstance converts the DMP integer into MPXJ's
                                    // Priority object.
                                    task.setPriority(Priority.getInstance(dmpTask.TaskPriority));
                                    break;
                                case "TaskType":
                                    // The new task type decides which of work, duration and units
                                    // the later Update helpers keep fixed. Recalculating here
                                    // brings the dependent figures up to date under the new type.
                                    task.setType(MPXJUtilities.ConvertDMPTaskTypeToTaskType(dmpTask.TaskType));
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskOutlineLevel":
                                    // A task inside a subproject is written one level higher, but
                                    // never above level 1. Example: a DMP level of 3 becomes 2,
                                    // and a DMP level of 1 stays 1 because of Math.Max.
                                    outlineLevel = dmpTask.TaskOutlineLevel;
                                    if (dmpTask.TaskSubProjectTask)
                                    {
                                        outlineLevel = System.Math.Max(outlineLevel - 1, 1);
                                    }
                                    task.setOutlineLevel(java.lang.Integer.valueOf(outlineLevel));
                                    break;
                                case "TaskHyperlink":
                                    // The hyperlink helpers keep the display text, address and
                                    // sub-address in step; see UpdateHyperlink below.
                                    UpdateHyperlink(task, dmpTask.TaskHyperlink);
                                    break;
                                case "TaskHyperlinkAddress":
                                    UpdateHyperlinkAddress(task, dmpTask.TaskHyperlinkAddress);
                                    break;
                                case "TaskHyperlinkSubAddress":
                                    UpdateHyperlinkSubAddress(task, dmpTask.TaskHyperlinkSubAddress);
                                    break;
                                case "TaskBaselineCost":
                                    // NumberUtility.getDouble wraps the value as the Java Double
                                    // that MPXJ setters expect.
                                    task.setBaselineCost(NumberUtility.getDouble(dmpTask.TaskBaselineCost));
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskBaselineDuration":
                                    // DMP durations and dates are converted to MPXJ Duration and
                                    // Date objects by MPXJUtilities before they are set.
                                    task.setBaselineDuration(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskBaselineDuration));
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskBaselineStart":
                                    task.setBaselineStart(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskBaselineStart));
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskBaselineFinish":
                                    task.setBaselineFinish(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskBaselineFinish));
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskBaselineWork":
                                    task.setBaselineWork(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskBaselineWork));
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskEstimated":
                                    // Flag-style task options are copied directly and do not
                                    // trigger a recalculation.
                                    task.setEstimated(dmpTask.TaskEstimated);
                                    break;
                                case "TaskMilestone":
                                    task.setMilestone(dmpTask.TaskMilestone);
                                    break;
                                case "TaskEffortDriven":
                                    task.setEffortDriven(dmpTask.TaskEffortDriven);
                                    break;
                                case "TaskHideBar":
                                    task.setHideBar(dmpTask.TaskHideBar);
                                    break;
                                case "TaskIgnoreResourceCalendar":
                                    task.setIgnoreResourceCalendar(dmpTask.TaskIgnoreResourceCalendar);
                                    break;
                                case "TaskLevelAssignments":
                                    task.setLevelAssignments(dmpTask.TaskLevelAssignments);
                                    break;
                                case "TaskLevelingDelay":
                                    task.setLevelingDelay(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskLevelingDelay));
                                    break;
                                case "TaskLevelingCanSplit":
                                    task.setLevelingCanSplit(dmpTask.TaskLevelingCanSplit);
                                    break;
                                case "TaskMarked":
                                    task.setMarked(dmpTask.TaskMarked);
                                    break;
                                case "TaskRollup":
                                    task.setRollup(dmpTask.TaskRollup);
                                    break;
                                case "TaskActualWork":
                                    // Work and duration changes move the finish date, so these
                                    // cases recalculate with dates on, which recomputes the finish
                                    // even for tasks that already have an actual finish.
                                    UpdateActualWork(task, MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskActualWork));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskRemainingWork":
                                    UpdateRemainingWork(task, MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskRemainingWork));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskWork":
                                    UpdateWork(task, MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskWork));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskActualDuration":
                                    UpdateActualDuration(task, MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskActualDuration));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskRemainingDuration":
                                    UpdateRemainingDuration(task, MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskRemainingDuration));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskDuration":
                                    UpdateDuration(task, MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskActualStart":
                                    // Actual start and finish changes recalculate with dates off,
                                    // so a task that now has an actual finish keeps the finish
                                    // that UpdateActualFinish set.
                                    UpdateActualStart(task, MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskActualStart));
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskActualFinish":
                                    UpdateActualFinish(task, MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskActualFinish));
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskStart":
                                    UpdateStart(task, MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskFinish":
                                    UpdateFinish(task, MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskResume":
                                    UpdateResume(task, MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskResume));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskStop":
                                    UpdateStop(task, MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStop));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskPercentComplete":
                                    // Percent complete is applied against the task's current
                                    // duration, so a duration change earlier in the same change
                                    // list is taken into account.
                                    UpdatePercentComplete(task, task.getDuration(), dmpTask.TaskPercentComplete);
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskPercentWorkComplete":
                                    // Percent work complete is applied against the task's current
                                    // work in the same way.
                                    UpdatePercentWorkComplete(task, task.getWork(), dmpTask.TaskPercentWorkComplete);
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskPredecessorList":
                                    // The DMP relation list is converted into MPXJ relations
                                    // relative to this task before the links on both sides are
                                    // reconciled.
                                    UpdatePredecessors(task, MPXJUtilities.ConvertDMPRelationsToRelations(task, dmpTask.TaskPredecessorList));
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskSuccessorList":
                                    // Successor changes are reconciled the same way, from the
                                    // other side of the link.
                                    UpdateSuccessors(task, MPXJUtilities.ConvertDMPRelationsToRelations(task, dmpTask.TaskSuccessorList));
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskDeadline":
                                    // A deadline does not move the schedule, so the task is
                                    // recalculated with dates off.
                                    UpdateDeadline(task, MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDeadline));
                                    RecalculateTask(task, false);
                                    break;
                                // Constraint date and type feed RecalculateEarlyLateDates, so they
                                // recalculate with dates on.
                                case "TaskConstraintDate":
                                    UpdateConstraintDate(task, MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskConstraintDate));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskConstraintType":
                                    UpdateConstraintType(task, MPXJUtilities.ConvertDMPConstraintTypeToConstraintType(dmpTask.TaskConstraintType));
                                    RecalculateTask(task, true);
                                    break;
                                case "TaskActualCost":
                                    // Cost edits recalculate with dates off; RecalculateCosts
                                    // inside RecalculateTask then re-derives the task's cost
                                    // totals.
                                    UpdateActualCost(task, dmpTask.TaskActualCost);
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskCost":
                                    // UpdateCost keeps the new total by moving the difference into
                                    // the fixed cost; see that method.
                                    UpdateCost(task, dmpTask.TaskCost);
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskFixedCost":
                                    UpdateFixedCost(task, dmpTask.TaskFixedCost);
                                    RecalculateTask(task, false);
                                    break;
                                case "TaskFixedCostAccrual":
                                    // The DMP accrual value is converted to an MPXJ AccrueType
                                    // before it is set.
                                    UpdateFixedCostAccrual(task, MPXJUtilities.ConvertDMPCostAccrualToAccrueType(dmpTask.TaskFixedCostAccrual));
                                    RecalculateTask(task, false);
                                    break;
                                // Custom cost fields 1 to 10 are copied as Java Doubles with no
                                // recalculation.
                                case "TaskCost1": // numeric fields
                                    task.setCost1(NumberUtility.getDouble(dmpTask.TaskCost1));
                                    break;
                                case "TaskCost2": // numeric fields
                                    task.setCost2(NumberUtility.getDouble(dmpTask.TaskCost2));
                                    break;
                                case "TaskCost3": // numeric fields
                                    task.setCost3(NumberUtility.getDouble(dmpTask.TaskCost3));
                                    break;
                                case "TaskCost4": // numeric fields
                                    task.setCost4(NumberUtility.getDouble(dmpTask.TaskCost4));
                                    break;
                                case "TaskCost5": // numeric fields
                                    task.setCost5(NumberUtility.getDouble(dmpTask.TaskCost5));
                                    break;
                                case "TaskCost6": // numeric fields
                                    task.setCost6(NumberUtility.getDouble(dmpTask.TaskCost6));
                                    break;
                                case "TaskCost7": // numeric fields
                                    task.setCost7(NumberUtility.getDouble(dmpTask.TaskCost7));
                                    break;
                                case "TaskCost8": // numeric fields
                                    task.setCost8(NumberUtility.getDouble(dmpTask.TaskCost8));
                                    break;
                                case "TaskCost9": // numeric fields
                                    task.setCost9(NumberUtility.getDouble(dmpTask.TaskCost9));
                                    break;
                                case "TaskCost10": // numeric fields
                                    task.setCost10(NumberUtility.getDouble(dmpTask.TaskCost10));
                                    break;
                                // Custom duration fields 1 to 10 are converted with the same
                                // duration helper as the baseline fields.
                                case "TaskDuration1": // numeric fields
                                    task.setDuration1(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration1));
                                    break;
                                case "TaskDuration2": // numeric fields
                                    task.setDuration2(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration2));
                                    break;
                                case "TaskDuration3": // numeric fields
                                    task.setDuration3(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration3));
                                    break;
                                case "TaskDuration4": // numeric fields
                                    task.setDuration4(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration4));
                                    break;
                                case "TaskDuration5": // numeric fields
                                    task.setDuration5(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration5));
                                    break;
                                case "TaskDuration6": // numeric fields
                                    task.setDuration6(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration6));
                                    break;
                                case "TaskDuration7": // numeric fields
                                    task.setDuration7(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration7));
                                    break;
                                case "TaskDuration8": // numeric fields
                                    task.setDuration8(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration8));
                                    break;
                                case "TaskDuration9": // numeric fields
                                    task.setDuration9(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration9));
                                    break;
                                case "TaskDuration10": // numeric fields
                                    task.setDuration10(MPXJUtilities.ConvertDMPDurationToDuration(dmpTask.TaskDuration10));
                                    break;
                                // Custom flag fields 1 to 20 are plain booleans and are copied
                                // directly.
                                case "TaskFlag1": // boolean fields
                                    task.setFlag1(dmpTask.TaskFlag1);
                                    break;
                                case "TaskFlag2": // boolean fields
                                    task.setFlag2(dmpTask.TaskFlag2);
                                    break;
                                case "TaskFlag3": // boolean fields
                                    task.setFlag3(dmpTask.TaskFlag3);
                                    break;
                                case "TaskFlag4": // boolean fields
                                    task.setFlag4(dmpTask.TaskFlag4);
                                    break;
                                case "TaskFlag5": // boolean fields
                                    task.setFlag5(dmpTask.TaskFlag5);
                                    break;
                                case "TaskFlag6": // boolean fields
                                    task.setFlag6(dmpTask.TaskFlag6);
                                    break;
                                case "TaskFlag7": // boolean fields
                                    task.setFlag7(dmpTask.TaskFlag7);
                                    break;
                                case "TaskFlag8": // boolean fields
                                    task.setFlag8(dmpTask.TaskFlag8);
                                    break;
                                case "TaskFlag9": // boolean fields
                                    task.setFlag9(dmpTask.TaskFlag9);
                                    break;
                                case "TaskFlag10": // boolean fields
                                    task.setFlag10(dmpTask.TaskFlag10);
                                    break;
                                case "TaskFlag11": // boolean fields
                                    task.setFlag11(dmpTask.TaskFlag11);
                                    break;
                                case "TaskFlag12": // boolean fields
                                    task.setFlag12(dmpTask.TaskFlag12);
                                    break;
                                case "TaskFlag13": // boolean fields
                                    task.setFlag13(dmpTask.TaskFlag13);
                                    break;
                                case "TaskFlag14": // boolean fields
                                    task.setFlag14(dmpTask.TaskFlag14);
                                    break;
                                case "TaskFlag15": // boolean fields
                                    task.setFlag15(dmpTask.TaskFlag15);
                                    break;
                                case "TaskFlag16": // boolean fields
                                    task.setFlag16(dmpTask.TaskFlag16);
                                    break;
                                case "TaskFlag17": // boolean fields
                                    task.setFlag17(dmpTask.TaskFlag17);
                                    break;
                                case "TaskFlag18": // boolean fields
                                    task.setFlag18(dmpTask.TaskFlag18);
                                    break;
                                case "TaskFlag19": // boolean fields
                                    task.setFlag19(dmpTask.TaskFlag19);
                                    break;
                                case "TaskFlag20": // boolean fields
                                    task.setFlag20(dmpTask.TaskFlag20);
                                    break;
                                // Custom start fields 1 to 10 are converted with the same date
                                // helper as the scheduling dates but do not move the schedule.
                                case "TaskStart1": // date fields
                                    task.setStart1(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart1));
                                    break;
                                case "TaskStart2": // date fields
                                    task.setStart2(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart2));
                                    break;
                                case "TaskStart3": // date fields
                                    task.setStart3(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart3));
                                    break;
                                case "TaskStart4": // date fields
                                    task.setStart4(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart4));
                                    break;
                                case "TaskStart5": // date fields
                                    task.setStart5(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart5));
                                    break;
                                case "TaskStart6": // date fields
                                    task.setStart6(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart6));
                                    break;
                                case "TaskStart7": // date fields
                                    task.setStart7(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart7));
                                    break;
                                case "TaskStart8": // date fields
                                    task.setStart8(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart8));
                                    break;
                                case "TaskStart9": // date fields
                                    task.setStart9(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart9));
                                    break;
                                case "TaskStart10": // date fields
                                    task.setStart10(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskStart10));
                                    break;
                                // Custom finish fields 1 to 10 are converted the same way.
                                case "TaskFinish1": // date fields
                                    task.setFinish1(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish1));
                                    break;
                                case "TaskFinish2": // date fields
                                    task.setFinish2(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish2));
                                    break;
                                case "TaskFinish3": // date fields
                                    task.setFinish3(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish3));
                                    break;
                                case "TaskFinish4": // date fields
                                    task.setFinish4(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish4));
                                    break;
                                case "TaskFinish5": // date fields
                                    task.setFinish5(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish5));
                                    break;
                                case "TaskFinish6": // date fields
                                    task.setFinish6(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish6));
                                    break;
                                case "TaskFinish7": // date fields
                                    task.setFinish7(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish7));
                                    break;
                                case "TaskFinish8": // date fields
                                    task.setFinish8(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish8));
                                    break;
                                case "TaskFinish9": // date fields
                                    task.setFinish9(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish9));
                                    break;
                                case "TaskFinish10": // date fields
                                    task.setFinish10(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskFinish10));
                                    break;
                                // Custom date fields 1 to 10 are converted the same way, and one
                                // of them may also be the field that UpdateLastSuggestionDate
                                // writes.
                                case "TaskDate1": // date fields
                                    task.setDate1(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDate1));
                                    break;
                                case "TaskDate2": // date fields
                                    task.setDate2(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDate2));
                                    break;
                                case "TaskDate3": // date fields
                                    task.setDate3(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDate3));
                                    break;
                                case "TaskDate4": // date fields
                                    task.setDate4(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDate4));
                                    break;
                                case "TaskDate5": // date fields
                                    task.setDate5(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDate5));
                                    break;
                                case "TaskDate6": // date fields
                                    task.setDate6(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDate6));
                                    break;
                                case "TaskDate7": // date fields
                                    task.setDate7(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDate7));
                                    break;
                                case "TaskDate8": // date fields
                                    task.setDate8(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDate8));
                                    break;
                                case "TaskDate9": // date fields
                                    task.setDate9(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDate9));
                                    break;
                                case "TaskDate10": // date fields
                                    task.setDate10(MPXJUtilities.ConvertDMPDateTimeToDate(dmpTask.TaskDate10));
                                    break;
                                // Custom text fields 1 to 30 are copied as strings.
                                case "TaskText1": // text fields
                                    task.setText1(dmpTask.TaskText1);
                                    break;
                                case "TaskText2": // text fields
                                    task.setText2(dmpTask.TaskText2);
                                    break;
                                case "TaskText3": // text fields
                                    task.setText3(dmpTask.TaskText3);
                                    break;
                                case "TaskText4": // text fields
                                    task.setText4(dmpTask.TaskText4);
                                    break;
                                case "TaskText5": // text fields
                                    task.setText5(dmpTask.TaskText5);
                                    break;
                                case "TaskText6": // text fields
                                    task.setText6(dmpTask.TaskText6);
                                    break;
                                case "TaskText7":
                                    task.setText7(dmpTask.TaskText7);
                                    break;
                                case "TaskText8":
                                    task.setText8(dmpTask.TaskText8);
                                    break;
                                case "TaskText9":
                                    task.setText9(dmpTask.TaskText9);
                                    break;
                                case "TaskText10":
                                    task.setText10(dmpTask.TaskText10);
                                    break;
                                case "TaskText11":
                                    task.setText11(dmpTask.TaskText11);
                                    break;
                                case "TaskText12":
                                    task.setText12(dmpTask.TaskText12);
                                    break;
                                case "TaskText13":
                                    task.setText13(dmpTask.TaskText13);
                                    break;
                                case "TaskText14":
                                    task.setText14(dmpTask.TaskText14);
                                    break;
                                case "TaskText15":
                                    task.setText15(dmpTask.TaskText15);
                                    break;
                                case "TaskText16":
                                    task.setText16(dmpTask.TaskText16);
                                    break;
                                case "TaskText17":
                                    task.setText17(dmpTask.TaskText17);
                                    break;
                                case "TaskText18":
                                    task.setText18(dmpTask.TaskText18);
                                    break;
                                case "TaskText19":
                                    task.setText19(dmpTask.TaskText19);
                                    break;
                                case "TaskText20":
                                    task.setText20(dmpTask.TaskText20);
                                    break;
                                case "TaskText21":
                                    task.setText21(dmpTask.TaskText21);
                                    break;
                                case "TaskText22":
                                    task.setText22(dmpTask.TaskText22);
                                    break;
                                case "TaskText23":
                                    task.setText23(dmpTask.TaskText23);
                                    break;
                                case "TaskText24":
                                    task.setText24(dmpTask.TaskText24);
                                    break;
                                case "TaskText25":
                                    task.setText25(dmpTask.TaskText25);
                                    break;
                                case "TaskText26":
                                    task.setText26(dmpTask.TaskText26);
                                    break;
                                case "TaskText27":
                                    task.setText27(dmpTask.TaskText27);
                                    break;
                                case "TaskText28":
                                    task.setText28(dmpTask.TaskText28);
                                    break;
                                case "TaskText29":
                                    task.setText29(dmpTask.TaskText29);
                                    break;
                                case "TaskText30":
                                    task.setText30(dmpTask.TaskText30);
                                    break;
                                // Custom number fields 1 to 20 are copied as Java Doubles.
                                case "TaskNumber1": // number fields
                                    task.setNumber1(NumberUtility.getDouble(dmpTask.TaskNumber1));
                                    break;
                                case "TaskNumber2": // number fields
                                    task.setNumber2(NumberUtility.getDouble(dmpTask.TaskNumber2));
                                    break;
                                case "TaskNumber3": // number fields
                                    task.setNumber3(NumberUtility.getDouble(dmpTask.TaskNumber3));
                                    break;
                                case "TaskNumber4": // number fields
                                    task.setNumber4(NumberUtility.getDouble(dmpTask.TaskNumber4));
                                    break;
                                case "TaskNumber5": // number fields
                                    task.setNumber5(NumberUtility.getDouble(dmpTask.TaskNumber5));
                                    break;
                                case "TaskNumber6": // number fields
                                    task.setNumber6(NumberUtility.getDouble(dmpTask.TaskNumber6));
                                    break;
                                case "TaskNumber7": // number fields
                                    task.setNumber7(NumberUtility.getDouble(dmpTask.TaskNumber7));
                                    break;
                                case "TaskNumber8": // number fields
                                    task.setNumber8(NumberUtility.getDouble(dmpTask.TaskNumber8));
                                    break;
                                case "TaskNumber9": // number fields
                                    task.setNumber9(NumberUtility.getDouble(dmpTask.TaskNumber9));
                                    break;
                                case "TaskNumber10": // number fields
                                    task.setNumber10(NumberUtility.getDouble(dmpTask.TaskNumber10));
                                    break;
                                case "TaskNumber11": // number fields
                                    task.setNumber11(NumberUtility.getDouble(dmpTask.TaskNumber11));
                                    break;
                                case "TaskNumber12": // number fields
                                    task.setNumber12(NumberUtility.getDouble(dmpTask.TaskNumber12));
                                    break;
                                case "TaskNumber13": // number fields
                                    task.setNumber13(NumberUtility.getDouble(dmpTask.TaskNumber13));
                                    break;
                                case "TaskNumber14": // number fields
                                    task.setNumber14(NumberUtility.getDouble(dmpTask.TaskNumber14));
                                    break;
                                case "TaskNumber15": // number fields
                                    task.setNumber15(NumberUtility.getDouble(dmpTask.TaskNumber15));
                                    break;
                                case "TaskNumber16": // number fields
                                    task.setNumber16(NumberUtility.getDouble(dmpTask.TaskNumber16));
                                    break;
                                case "TaskNumber17": // number fields
                                    task.setNumber17(NumberUtility.getDouble(dmpTask.TaskNumber17));
                                    break;
                                case "TaskNumber18": // number fields
                                    task.setNumber18(NumberUtility.getDouble(dmpTask.TaskNumber18));
                                    break;
                                case "TaskNumber19": // number fields
                                    task.setNumber19(NumberUtility.getDouble(dmpTask.TaskNumber19));
                                    break;
                                case "TaskNumber20": // number fields
                                    task.setNumber20(NumberUtility.getDouble(dmpTask.TaskNumber20));
                                    break;

                                // These four names are accepted without writing anything, and they
                                // still reach results.add below, so they are reported as applied.
                                case "TaskRegularWork": // can not set these since they are read-only columns in MSP
                                case "TaskPreTaskUniqueID": // these need to be constructed / calculated off of the predecessor list / succcessor list column fields
                                case "TaskPostTaskUniqueID":
                                case "TaskParentUniqueID":
                                    break;
                                default:
                                    // An unrecognized name is only logged, and execution still
                                    // continues to results.add.
                                    Logging.Log("An unknown property was attempted to be written to the project file: " + CLD.PropertyName);
                                    break;
                            }

                            // Reached only when validation passed and nothing threw, so each
                            // property is recorded at most once per pass through the loop.
                            results.add(dmpTask, CLD.PropertyName);
                        }
                        catch (ProjectWriteException pEx)
                        {
                            // This handles the external-task exception thrown at the top of the
                            // try.
                            ProjectUpdateResults.SetOfFailures failure = new ProjectUpdateResults.SetOfFailures();
                            failure.ErrorReason = string.Format("Error#3: Task with Unique ID = {0} is an external task in MS Project, and cannot be modified. " + Environment.NewLine + "Recommend to reject this change.", dmpTask.TaskUniqueID);
                            // FinalizeChanges marks all of the task's changes as ERROR, not just
                            // the current one.
                            failure.Failures = dmpTask.FinalizeChanges(TD_STATUS.ERROR, failure.ErrorReason);
                            Logging.Log(failure.ErrorReason);
                            Logging.Log(pEx);
                            results.Failures.Add(failure);
                            results.ThereWasAtLeastOneError = true;
                        }
                        catch(System.Exception e)
                        {
                            // Any other exception fails only the current property, so the later
                            // changes are still tried.
                            ProjectUpdateResults.SetOfFailures failure = new ProjectUpdateResults.SetOfFailures();
                            failure.ErrorReason = string.Format("Error#6: Task with Unique ID = {0}, could not set {1}={2} - " + Environment.NewLine + e.Message + Environment.NewLine + "Recommend to try a manual update, and reject this change.", dmpTask.TaskUniqueID, DGVColumnsHelper.TranslateColumnToDisplay(CLD.PropertyName).ColDisplayName, CLD.SelectedValue.ToString());
                            // SelectedValue is non-null here because of the filter at the top of
                            // the loop, and it is shown in the message next to the column's
                            // display name.
                            failure.Failures = dmpTask.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
                            results.Failures.Add(failure);
                            results.ThereWasAtLeastOneError = true;
                        }
                    }
                }

                // Runs once, after all the changes, and only when the task had changes.
                UpdateLastSuggestionDate(dmpTask, task);
            }
            
            return true;
        }

        private void RecalculateTasks()
        {
	        // recalculate tasks
	        List allTasks = mpx.getAllTasks();
	        for (int loop = 0; loop < allTasks.size(); loop++)
	        {
		        RecalculateTask((Task)allTasks.get(loop), false);
	        }
        }

        /// <summary>
        /// Recomputes totals for every resource in the project, not only those assigned to the
        /// current task. Each call therefore visits every assignment of every resource.
        /// </summary>
        private void RecalculateResources()
        {
	        // recalculate resources
	        List allResources = mpx.getAllResources();
	        for (int loop = 0; loop < allResources.size(); loop++)
	        {
                RecalculateResource((Resource)allResources.get(loop));
	        }
        }

        /// <summary>
        /// Re-derives one task's figures after an edit, then repeats the whole process for its
        /// parent. The steps depend on the ones before them: finish from start and duration, then
        /// percentages, then actual dates, then either a rollup from the children or a move to
        /// honour predecessors, then pushes to successors, splitting work over assignments, costs,
        /// resource totals, and finally early/late dates, slack and over-allocation.
        /// </summary>
        private void RecalculateTask(Task task, bool recalculateDates)
        {
            // With recalculateDates false, a task that has an actual finish keeps its stored
            // finish, while a task without one always gets a finish recomputed from its start and
            // duration.
            if (task.getActualFinish() == null || recalculateDates)
            {
                RecalculateFinishDate(task);
            }

            // Percentages are recomputed before the actual dates because
            // RecalculateActualStartFinish reads percent complete.
            RecalculatePercentCompletes(task);
            // The same flag decides whether a task at 0% loses its actual start.
            RecalculateActualStartFinish(task, recalculateDates);

            // A summary task takes its span and totals from its children, while a leaf task is
            // moved to satisfy its predecessors.
            if (task.getSummary())
            {
                RecalculateSummaryInformation(task);
            }
            else
            {
                RescheduleBasedOnPredecessors(task);
            }

            // Successors are pushed after this task's dates are final, so that they follow its new
            // start and finish.
            RescheduleSuccessors(task);
            // Assignment work is split before costing because RecalculateCosts prices each
            // assignment's work.
            RecalculateResourceAssignments(task);
            RecalculateCosts(task);
            // Resource totals are rebuilt from assignments only after the assignments and their
            // costs are up to date.
            RecalculateResources();
            RecalculateTimephasedWork(task);
            RecalculateEstimated(task);
            // Early/late dates are computed after scheduling so that they start from the task's
            // final start and finish.
            RecalculateEarlyLateDates(task);

            // Slack is refreshed after the early and late dates.
            RecalculateSlacks(task);

            // Over-allocation compares assignment units with each resource's maximum units, so it
            // runs after assignments were rebalanced.
            RecalculateOverallocated(task);

            // Direct predecessors and successors depend on this task's dates, so their early/late
            // dates and slack are refreshed here. Tasks further along the chain are not revisited.
            List preds = task.getPredecessors();

            if (preds != null)
            {
                for (int i = 0; i < preds.size(); i++)
                {
                    Relation relation = (Relation)preds.get(i);
                    // The relation's target is the task at the other end of the link.
                    Task t = relation.getTargetTask();
                    if (t != null)
                    {
                        RecalculateEarlyLateDates(t);
                        RecalculateSlacks(t);
                    }
                }
            }

            // The same refresh is applied to each direct successor.
            List succs = task.getSuccessors();

            if (succs != null)
            {
                for (int i = 0; i < succs.size(); i++)
                {
                    Relation relation = (Relation)succs.get(i);
                    Task t = relation.getTargetTask();
                    if (t != null)
                    {
                        RecalculateEarlyLateDates(t);
                        RecalculateSlacks(t);
                    }
                }
            }

            // Recursing up the outline means each ancestor gets a full recalculation, including
            // another pass over all resources. Example: editing a level-3 task runs three full
            // passes.
            Task parentTask = task.getParentTask();

            if (parentTask != null)
            {
                // The same recalculateDates flag is used for the parent, so a dated change
                // re-derives the finish dates up the whole chain.
                RecalculateTask(parentTask, recalculateDates);
            }
        }

        /// <summary>
        /// Marks the task over-allocated when any assignment asks for more units than its
        /// resource's maximum. Example: units of 150 against a maximum of 100 sets the flag. The
        /// flag is cleared when no assignment exceeds its resource's maximum.
        /// </summary>
        private void RecalculateOverallocated(Task task)
        {
            bool overallocated = false;

            List resourceAssignments = task.getResourceAssignments();

            if (resourceAssignments != null)
            {
                for (int i = 0; i < resourceAssignments.size(); i++)
                {
                    ResourceAssignment ra = (ResourceAssignment)resourceAssignments.get(i);
                    Resource r = ra.getResource();

                    // Assignments without a resource cannot be compared and are skipped.
                    if (r != null)
                    {
                        // The loop stops at the first over-allocated assignment because one is
                        // enough to set the flag.
                        if (NumberUtility.getDouble(ra.getUnits()) > NumberUtility.getDouble(r.getMaxUnits()))
                        {
                            overallocated = true;
                            break;
                        }
                    }
                }
            }

            // The flag is written every time, so it is cleared when no assignment exceeds its
            // maximum.
            task.setOverAllocated(overallocated);
        }

        /// <summary>
        /// Clears the start, finish and total slack fields and stores the free slack computed by
        /// the MPXJUtilities helper from the task's current relations and dates.
        /// </summary>
        private void RecalculateSlacks(Task task)
        {
            ProjectCalendar calendar = MPXJUtilities.GetTaskCalendar(task);

            java.util.Date start1 = task.getEarlyStart();
            java.util.Date start2 = task.getLateStart();

            java.util.Date finish1 = task.getEarlyFinish();
            java.util.Date finish2 = task.getLateFinish();

            task.setStartSlack(null);
            Duration startSlack = task.getStartSlack();

            task.setFinishSlack(null);
            Duration finishSlack = task.getFinishSlack();

            task.setTotalSlack(null);
            Duration totalSlack = task.getTotalSlack();

            task.setFreeSlack(MPXJUtilities.CalculateFreeSlack(task));
        }

        /// <summary>
        /// Computes early and late start and finish for one task in a single pass over its direct
        /// relations, without a full network pass. A complete task pins all four values to its
        /// start and finish. Otherwise, early dates start from the current start and finish and are
        /// pushed later by predecessors; late dates start from the project finish and are pulled
        /// earlier by successors; the constraint type adjusts them; and recorded actuals override
        /// them.
        /// </summary>
        private void RecalculateEarlyLateDates(Task task)
        {
            // At 100% complete the schedule is fixed, so early and late values equal the real
            // start and finish.
            if (NumberUtility.getDouble(task.getPercentageComplete()) == 100)
            {
                task.setEarlyStart(task.getStart());
                task.setLateStart(task.getStart());
                task.setEarlyFinish(task.getFinish());
                task.setLateFinish(task.getFinish());
            }
            else
            {
                // All date arithmetic below uses the task's own calendar from the MPXJUtilities
                // helper, so weekends and non-working hours are skipped.
                ProjectCalendar calendar = MPXJUtilities.GetTaskCalendar(task);

                ConstraintType constraintType = task.getConstraintType();
                java.util.Date constraintDate = task.getConstraintDate();

                java.util.Date earlyStart = task.getStart();
                // Late start begins as the project finish minus the task duration, counted back in
                // working time on the task calendar.
                java.util.Date lateStart = calendar.getStartDate(MPXJUtilities.GetProjectFinishDate(mpx), task.getDuration());

                java.util.Date earlyFinish = task.getFinish();
                // Late finish begins at the project finish, which is the latest the task could end
                // before successors are taken into account.
                java.util.Date lateFinish = MPXJUtilities.GetProjectFinishDate(mpx);

                // Predecessors are considered only while the task has no actual start; a started
                // task's early dates come from its actuals below.
                if (task.getActualStart() == null)
                {
                    List preds = task.getPredecessors();

                    if (preds != null && preds.size() > 0)
                    {
                        java.util.Date date1 = null;
                        java.util.Date date2 = null;

                        for (int i = 0; i < preds.size(); i++)
                        {
                            Relation relation = (Relation)preds.get(i);
                            Task t = relation.getTargetTask();

                            if (task != null)
                            {
                                RelationType type = relation.getType();
                                Duration lag = relation.getLag();

                                // Finish-to-start: early start becomes the predecessor's early
                                // finish plus the lag, but only if that is later, and early finish
                                // moves to that start plus the duration if that is later. The
                                // calls with true ask MPXJ for the next working start when the
                                // result lands at the end of a working period, which suits start
                                // dates.
                                if (type == RelationType.FINISH_START)
                                {
                                    // Passing true to getDate returns the next working start
                                    // instead of the end of the previous period.
                                    date1 = calendar.getDate(t.getEarlyFinish(), lag, true);

                                    if (date1 != null && earlyStart.compareTo(date1) < 0)
                                    {
                                        date2 = calendar.getDate(date1, task.getDuration(), false);
                                        earlyStart = date1;
                                        if (date2 != null && earlyFinish.compareTo(date2) < 0)
                                        {
                                            earlyFinish = date2;
                                        }
                                    }
                                }
                                else if (type == RelationType.FINISH_FINISH)
                                {
                                    // Finish-to-finish: early finish is raised to the
                                    // predecessor's early finish plus the lag, and early start to
                                    // that finish minus the duration, only where these are later.
                                    date2 = calendar.getDate(t.getEarlyFinish(), lag, false);

                                    if (date2 != null && earlyFinish.compareTo(date2) < 0)
                                    {
                                        earlyFinish = date2;
                                        date1 = calendar.getStartDate(earlyFinish, task.getDuration());
                                        if (date1 != null && earlyStart.compareTo(date1) < 0)
                                        {
                                            earlyStart = date1;
                                        }
                                    }
                                }
                                else if (type == RelationType.START_FINISH)
                                {
                                    // Start-to-finish: the task's early finish is raised to the
                                    // predecessor's early start plus the lag, and early start is
                                    // derived backwards by the duration.
                                    date2 = calendar.getDate(t.getEarlyStart(), lag, false);

                                    if (date2 != null && earlyFinish.compareTo(date2) < 0)
                                    {
                                        earlyFinish = date2;
                                        date1 = calendar.getStartDate(earlyFinish, task.getDuration());
                                        if (date1 != null && earlyStart.compareTo(date1) < 0)
                                        {
                                            earlyStart = date1;
                                        }
                                    }
                                }
                                else if (type == RelationType.START_START)
                                {
                                    // Start-to-start: early start is raised to the predecessor's
                                    // early start plus the lag, and early finish follows by the
                                    // duration.
                                    date1 = calendar.getDate(t.getEarlyStart(), lag, true);

                                    if (date1 != null && earlyStart.compareTo(date1) < 0)
                                    {
                                        earlyStart = date1;
                                        date2 = calendar.getDate(date1, task.getDuration(), false);
                                        if (date2 != null && earlyFinish.compareTo(date2) < 0)
                                        {
                                            earlyFinish = date2;
                                        }
                                    }
                                }
                            }
                        }//foreach pred
                    }//is there preds
                }

                // Successors can only pull the late dates earlier; each comparison below keeps the
                // earlier value.
                List succs = task.getSuccessors();
                if (succs != null && succs.size() > 0)
                {
                    java.util.Date date1 = null;
                    java.util.Date date2 = null;

                    for (int i = 0; i < succs.size(); i++)
                    {
                        Relation relation = (Relation)succs.get(i);
                        Task t = relation.getTargetTask();

                        if (task != null)
                        {
                            RelationType type = relation.getType();
                            Duration lag = relation.getLag();

                            // Finish-to-start successor: late finish becomes the successor's late
                            // start shifted by the lag through calendar.getDate when that is
                            // earlier, and late start is worked back from it by the duration.
                            if (type == RelationType.FINISH_START)
                            {
                                // false is passed because this result is used as a finish date.
                                date2 = calendar.getDate(t.getLateStart(), lag, false);

                                if (date2 != null && lateFinish.compareTo(date2) > 0)
                                {
                                    date1 = calendar.getStartDate(date2, task.getDuration());
                                    lateFinish = date2;
                                    if (date1 != null && lateStart.compareTo(date1) > 0)
                                    {
                                        lateStart = date1;
                                    }
                                }
                            }
                            else if (type == RelationType.FINISH_FINISH)
                            {
                                // Finish-to-finish successor: late finish comes from the
                                // successor's late finish shifted by the lag, and late start is
                                // worked back from it.
                                date2 = calendar.getDate(t.getLateFinish(), lag, false);

                                if (date2 != null && lateFinish.compareTo(date2) > 0)
                                {
                                    date1 = calendar.getStartDate(date2, task.getDuration());
                                    lateFinish = date2;
                                    if (date1 != null && lateStart.compareTo(date1) > 0)
                                    {
                                        lateStart = date1;
                                    }
                                }
                            }
                            else if (type == RelationType.START_FINISH)
                            {
                                // Start-to-finish successor: late start comes from the successor's
                                // late finish shifted by the lag, and late finish follows forward
                                // by the duration.
                                date1 = calendar.getDate(t.getLateFinish(), lag, true);

                                if (date1 != null && lateStart.compareTo(date1) > 0)
                                {
                                    date2 = calendar.getDate(date1, task.getDuration(), false);
                                    lateStart = date1;
                                    if (date2 != null && lateFinish.compareTo(date2) > 0)
                                    {
                                        lateFinish = date2;
                                    }
                                }
                            }
                            else if (type == RelationType.START_START)
                            {
                                // Start-to-start successor: late start comes from the successor's
                                // late start shifted by the lag, and late finish follows forward
                                // by the duration.
                                date1 = calendar.getDate(t.getLateStart(), lag, true);

                                if (date1 != null && lateStart.compareTo(date1) > 0)
                                {
                                    date2 = calendar.getDate(date1, task.getDuration(), false);
                                    lateStart = date1;
                                    if (date2 != null && lateFinish.compareTo(date2) > 0)
                                    {
                                        lateFinish = date2;
                                    }
                                }
                            }
                        }
                    }//foreach succ
                }//is there any successors

                // The task's constraint is applied after the relations, so it can override what
                // they produced.
                if (constraintType == ConstraintType.AS_LATE_AS_POSSIBLE)
                {
                    // As late as possible: the early start is set to the late start, while early
                    // finish is left unchanged.
                    earlyStart = lateStart;
                }
                else if (constraintType == ConstraintType.AS_SOON_AS_POSSIBLE)
                {
                    // As soon as possible: a leveling delay, if set, pushes the early start
                    // forward by that working time.
                    if (task.getLevelingDelay() != null)
                    {
                        earlyStart = calendar.getDate(earlyStart, task.getLevelingDelay(), false);
                    }
                }
                else if (constraintType == ConstraintType.FINISH_NO_EARLIER_THAN)
                {
                    // Finish no earlier than: early finish is raised to the constraint date when
                    // the date is later.
                    if (constraintDate != null && constraintDate.compareTo(earlyFinish) > 0)
                    {
                        earlyFinish = constraintDate;
                    }
                }
                else if (constraintType == ConstraintType.FINISH_NO_LATER_THAN)
                {
                    // Finish no later than: late finish is lowered to the constraint date when the
                    // date is earlier.
                    if (constraintDate != null && constraintDate.compareTo(lateFinish) < 0)
                    {
                        lateFinish = constraintDate;
                    }
                }
                else if (constraintType == ConstraintType.MUST_FINISH_ON)
                {
                    // Must finish on: both finish values are set to the constraint date.
                    earlyFinish = constraintDate;
                    lateFinish = constraintDate;
                }
                else if (constraintType == ConstraintType.MUST_START_ON)
                {
                    // Must start on: both start values are set to the constraint date.
                    earlyStart = constraintDate;
                    lateStart = constraintDate;
                }
                else if (constraintType == ConstraintType.START_NO_EARLIER_THAN)
                {
                    // Start no earlier than: early start is raised to the constraint date when the
                    // date is later.
                    if (constraintDate != null && constraintDate.compareTo(earlyStart) > 0)
                    {
                        earlyStart = constraintDate;
                    }
                }
                else if (constraintType == ConstraintType.START_NO_LATER_THAN)
                {
                    // Start no later than: late start is lowered to the constraint date when the
                    // date is earlier.
                    if (constraintDate != null && constraintDate.compareTo(lateStart) < 0)
                    {
                        lateStart = constraintDate;
                    }
                }

                // A recorded actual start replaces both early and late start.
                if (task.getActualStart() == null)
                {
                    task.setEarlyStart(earlyStart);
                    task.setLateStart(lateStart);
                }
                else
                {
                    task.setEarlyStart(task.getActualStart());
                    task.setLateStart(task.getActualStart());
                }

                // A recorded actual finish replaces both early and late finish, and the finish
                // side is handled independently of the start side.
                if (task.getActualFinish() == null)
                {
                    task.setEarlyFinish(earlyFinish);
                    task.setLateFinish(lateFinish);
                }
                else
                {
                    task.setEarlyFinish(task.getActualFinish());
                    task.setLateFinish(task.getActualFinish());
                }

            }
        }

        /// <summary>
        /// Derives actual dates from percent complete. Above 0%, actual start is set to the start;
        /// at exactly 100%, actual finish is set to the finish, and below 100% it is cleared. At 0%
        /// with the flag on, actual start is cleared and the method returns before touching actual
        /// finish. Example: at 40%, actual start equals start and actual finish is null.
        /// </summary>
        private void RecalculateActualStartFinish(Task task, bool recalculateActualStart)
        {
            double percentComplete = NumberUtility.getDouble(task.getPercentageComplete());

            // Any progress overwrites an earlier actual start with the current start.
            if (percentComplete > 0)
            {
                task.setActualStart(task.getStart());
            }

            // At 0% with the flag off, the existing actual start is kept and the code continues on
            // to clear actual finish.
            if (percentComplete == 0)
            {
                if (recalculateActualStart)
                {
                    task.setActualStart(null);
                    return;
                }
            }

            // The check is for exactly 100, so a value such as 99.99 leaves the task without an
            // actual finish.
            if (percentComplete == 100)
            {
                task.setActualFinish(task.getFinish());
            }
            else
            {
                task.setActualFinish(null);
            }
        }

        /// <summary>
        /// Completing a task clears its estimated flag. Below 100% the flag is left as the user set
        /// it.
        /// </summary>
        private void RecalculateEstimated(Task task)
        {
            if (NumberUtility.getDouble(task.getPercentageComplete()) == 100)
            {
                task.setEstimated(false);
            }
        }

        /// <summary>
        /// Sets the finish to the start plus the duration on the task calendar. false returns the
        /// end of the last working period instead of the next working start.
        /// </summary>
        private void RecalculateFinishDate(Task task)
        {
            ProjectCalendar calendar = MPXJUtilities.GetTaskCalendar(task);
            // The duration is counted in working time, so a one-day task starting on a Friday ends
            // within Friday's working hours.
            task.setFinish(calendar.getDate(task.getStart(), task.getDuration(), false));
        }

        /// <summary>
        /// Recomputes percent complete from the task's durations, and then percent work complete. A
        /// task at exactly 100% with no duration (for example, a finished milestone) keeps its 100%
        /// instead of being recomputed.
        /// </summary>
        private void RecalculatePercentCompletes(Task task)
        {
            double percentComplete = NumberUtility.getDouble(task.getPercentageComplete());

            // Any task below 100%, or a task with some duration, gets its percentage from the
            // MPXJUtilities helper.
            if (percentComplete != 100 || MPXJUtilities.GetMinutes(mpx, task.getDuration()) > 0)
            {
                task.setPercentageComplete(NumberUtility.getDouble(MPXJUtilities.CalculatePercentComplete(task)));
            }

            // This starts from the task's percent complete just computed. At 100% it gives 100;
            // with no work it gives 0; otherwise the helper's work-based value is used.
            double percentWorkComplete = NumberUtility.getDouble(task.getPercentageComplete());

            if (percentWorkComplete == 100)
            {
                percentWorkComplete = 100;
            }
            else if (MPXJUtilities.GetMinutes(mpx, task.getWork()) == 0 && percentWorkComplete != 100)
            {
                percentWorkComplete = 0;
            }
            else
            {
                percentWorkComplete = MPXJUtilities.CalculatePercentWorkComplete(task);
            }

            task.setPercentageWorkComplete(NumberUtility.getDouble(percentWorkComplete));
        }


        private void RecalculateResources(Task task)
        {
            if (task == null || task.getResourceAssignments() == null)
            {
                return;
            }

            List assignments = task.getResourceAssignments();

            for (int i = 0; i < assignments.size(); i++)
            {
                ResourceAssignment ra = (ResourceAssignment)assignments.get(i);
                Resource resource = ra.getResource();

                if (resource != null)
                {
                    RecalculateResource(resource);
                }
            }
        }

        /// <summary>
        /// Rebuilds one resource's totals from all its task assignments. Example: two assignments
        /// with 480 and 240 work minutes and 240 and 0 actual minutes give 12 hours of work, 4
        /// actual, 8 remaining, and 33.3% work complete. Peak units is the largest assignment's
        /// units, and the resource is over-allocated when the peak exceeds its maximum units.
        /// </summary>
        private void RecalculateResource(Resource resource)
        {
            double actualCost = 0;
            double cost = 0;

            double actualWorkMinutes = 0;
            double workMinutes = 0;
            double overtimeWorkMinutes = 0;

            double peakUnits = 0;

            // A resource with no assignment list keeps all totals at zero, which are still written
            // below.
            List assignments = resource.getTaskAssignments();
            if (assignments != null)
            {
                for (int i = 0; i < assignments.size(); i++)
                {
                    ResourceAssignment ra = (ResourceAssignment)assignments.get(i);

                    actualWorkMinutes = actualWorkMinutes + MPXJUtilities.GetMinutes(mpx, ra.getActualWork());
                    workMinutes = workMinutes + MPXJUtilities.GetMinutes(mpx, ra.getWork());
                    overtimeWorkMinutes = overtimeWorkMinutes + MPXJUtilities.GetMinutes(mpx, ra.getOvertimeWork());

                    actualCost = actualCost + NumberUtility.getDouble(ra.getActualCost());
                    cost = cost + NumberUtility.getDouble(ra.getCost());

                    if (peakUnits < NumberUtility.getDouble(ra.getUnits()))
                    {
                        peakUnits = NumberUtility.getDouble(ra.getUnits());
                    }
                }
            }

            double percentWorkComplete = 0;
            // Zero work gives 0% instead of dividing by zero.
            if (workMinutes > 0)
            {
                percentWorkComplete = (actualWorkMinutes / workMinutes) * 100;
            }

            resource.setPercentWorkComplete(NumberUtility.getDouble(percentWorkComplete));
            // Work is summed in minutes and written back in hours, so 90 minutes becomes 1.5
            // hours.
            resource.setActualWork(Duration.getInstance(actualWorkMinutes / 60, TimeUnit.HOURS));
            resource.setRemainingWork(Duration.getInstance((workMinutes - actualWorkMinutes) / 60, TimeUnit.HOURS));
            resource.setWork(Duration.getInstance((workMinutes) / 60, TimeUnit.HOURS));
            // Regular work is total work minus overtime, so overtime is part of the total and not
            // added on top of it.
            resource.setRegularWork(Duration.getInstance((workMinutes - overtimeWorkMinutes) / 60, TimeUnit.HOURS));
            resource.setOvertimeWork(Duration.getInstance(overtimeWorkMinutes / 60, TimeUnit.HOURS));
            resource.setActualCost(NumberUtility.getDouble(actualCost));
            // Remaining cost is the total cost minus the actual cost across all the resource's
            // assignments.
            resource.setRemainingCost(NumberUtility.getDouble(cost - actualCost));
            resource.setCost(NumberUtility.getDouble(cost));
            resource.setPeakUnits(NumberUtility.getDouble(peakUnits));
            // The comparison reads peak units back from the resource after it was set, and is
            // written every time, so the flag also clears.
            resource.setOverAllocated(NumberUtility.getDouble(resource.getPeakUnits()) > NumberUtility.getDouble(resource.getMaxUnits()));
        }

        /// <summary>
        /// Rolls child tasks up into a summary task. The span runs from the earliest child start to
        /// the latest child finish, and duration is the working time over that span. Percent
        /// complete is the ratio of summed child actual duration to summed child duration, and the
        /// same ratio is used for work. If the span changed, successors are pushed.
        /// </summary>
        private void RecalculateSummaryInformation(Task task)
        {
            List subTasks = task.getChildTasks();
            if (subTasks == null)
            {
                return;
            }

            double duration = 0;
            double actualDuration = 0;
            double work = 0;
            double actualWork = 0;
            java.util.Date start = null;
            java.util.Date actualStart = null;
            java.util.Date finish = null;

            for (int i = 0; i < subTasks.size(); i++)
            {
                Task t = (Task)subTasks.get(i);

                // start collects the earliest actual start among the children. Children without
                // one are skipped once a value is found, and the result is null if no child has
                // started.
                if (start == null || (t.getActualStart() != null && start.compareTo(t.getActualStart()) > 0))
                {
                    start = t.getActualStart();
                }

                // actualStart collects the earliest scheduled start among the children.
                if (actualStart == null || actualStart.compareTo(t.getStart()) > 0)
                {
                    actualStart = t.getStart();
                }

                // finish collects the latest child finish.
                if (finish == null || finish.compareTo(t.getFinish()) < 0)
                {
                    finish = t.getFinish();
                }

                // Durations and work are summed over the children rather than spanned. They are
                // used only as the ratios for the percentages.
                duration = duration + MPXJUtilities.GetTotalDurationMinutes(t);
                actualDuration = actualDuration + MPXJUtilities.GetTotalActualDurationMinutes(t);

                work = work + MPXJUtilities.GetTotalWorkMinutes(t);
                actualWork = actualWork + MPXJUtilities.GetTotalActualWorkMinutes(t);
            }

            // The summary's actual start is the earliest child actual start, or null when no child
            // has started.
            task.setActualStart(start);

            // The start or finish is changed only when it differs from the children's span, and
            // then successors are pushed to follow the new dates.
            if ((actualStart != null && task.getStart().compareTo(actualStart) != 0) || (finish != null && task.getFinish().compareTo(finish) != 0))
            {
                if (actualStart != null)
                {
                    task.setStart(actualStart);
                }

                if (finish != null)
                {
                    task.setFinish(finish);
                }

                // Moving a summary can move its successors, so they are rescheduled right away.
                RescheduleSuccessors(task);
            }

            // Without a calendar the span cannot be measured, so the duration and percentage
            // updates below are skipped.
            ProjectCalendar defaultCalendar = MPXJUtilities.GetTaskCalendar(task);
            if (defaultCalendar == null)
            {
                return;
            }

            // Duration becomes the working minutes between the earliest start and the latest
            // finish. Example: children spanning Monday morning to Wednesday evening on an
            // 8-hour-a-day calendar give 1440 minutes.
            Duration activeDuration = defaultCalendar.getWork(actualStart, finish, TimeUnit.MINUTES);

            task.setDuration(activeDuration);

            double percentComplete = 0;
            // Example: children of 480 and 960 minutes with 480 and 240 actual minutes give
            // 720/1440, which is 50%.
            if (duration > 0)
            {
                percentComplete = (actualDuration / duration) * 100;
            }

            // UpdatePercentComplete splits the new span into actual and remaining duration and
            // then updates work through DurationChanged.
            UpdatePercentComplete(task, activeDuration, percentComplete);

            // Summary work is the sum of the children's work, converted from minutes to hours.
            task.setWork(MPXJUtilities.GetDurationInHours(work));

            double percentWorkComplete = 0;
            // With no work at all, a fully complete summary still reports 100% work complete
            // instead of 0.
            if (work > 0)
            {
                percentWorkComplete = (actualWork / work) * 100;
            }
            else if (percentComplete == 100)
            {
                percentWorkComplete = 100;
            }

            UpdatePercentWorkComplete(task, task.getWork(), percentWorkComplete);

            // When any child has started, the summary's actual start is aligned with its own
            // start, which is the earliest child start.
            if (start != null)
            {
                task.setActualStart(task.getStart());
            }
        }

        /// <summary>
        /// Moves a not-yet-started task so that each predecessor relation holds exactly, using the
        /// predecessor's scheduled start and finish (not its early dates). Relations are applied in
        /// list order and each one can overwrite the previous result, so the last relation that
        /// yields a date decides the position.
        /// </summary>
        private void RescheduleBasedOnPredecessors(Task task)
        {
            if (task == null)
            {
                return;
            }

            // Tasks with any progress or an actual start stay where they are.
            if (NumberUtility.getDouble(task.getPercentageComplete()) != 0 || task.getActualStart() != null)
            {
                return;
            }

            List preds = task.getPredecessors();
            if (preds == null)
            {
                return;
            }

            ProjectCalendar defaultCalendar = MPXJUtilities.GetTaskCalendar(task);

            // Each relation sets the dates whenever they differ, so the task can move earlier as
            // well as later.
            for (int i = 0; i < preds.size(); i++)
            {
                Relation relation = (Relation)preds.get(i);
                Task t = relation.getTargetTask();

                RelationType type = relation.getType();

                Duration lag = relation.getLag();

                // Finish-to-start: start becomes the predecessor's finish plus the lag, and finish
                // is that start plus the duration.
                if (type == RelationType.FINISH_START)
                {
                    java.util.Date date = defaultCalendar.getDate(t.getFinish(), lag, true);

                    if (date != null && task.getStart().compareTo(date) != 0)
                    {
                        task.setStart(date);
                        task.setFinish(defaultCalendar.getDate(date, task.getDuration(), false));
                    }
                }
                else if (type == RelationType.FINISH_FINISH)
                {
                    // Finish-to-finish: finish becomes the predecessor's finish plus the lag, and
                    // start is worked back by the duration.
                    java.util.Date date = defaultCalendar.getDate(t.getFinish(), lag, false);

                    if (date != null && task.getFinish().compareTo(date) != 0)
                    {
                        task.setFinish(date);
                        task.setStart(defaultCalendar.getStartDate(date, task.getDuration()));
                    }
                }
                else if (type == RelationType.START_FINISH)
                {
                    // Start-to-finish: finish becomes the predecessor's start plus the lag, and
                    // start is worked back by the duration.
                    java.util.Date date = defaultCalendar.getDate(t.getStart(), lag, false);

                    if (date != null && task.getFinish().compareTo(date) != 0)
                    {
                        task.setFinish(date);
                        task.setStart(defaultCalendar.getStartDate(date, task.getDuration()));
                    }
                }
                else if (type == RelationType.START_START)
                {
                    // Start-to-start: start becomes the predecessor's start plus the lag, and
                    // finish follows by the duration.
                    java.util.Date date = defaultCalendar.getDate(t.getStart(), lag, true);

                    if (date != null && task.getStart().compareTo(date) != 0)
                    {
                        task.setStart(date);
                        task.setFinish(defaultCalendar.getDate(date, task.getDuration(), false));
                    }
                }
            }
        }

        private void RecalculatePredecessors(Task task)
        {
            if (task == null)
            {
                return;
            }

            List preds = task.getPredecessors();

            if (preds == null)
            {
                return;
            }

            for (int i = 0; i < preds.size(); i++)
            {
                Relation relation = (Relation)preds.get(i);

                Task t = relation.getTargetTask();
                RelationType type = relation.getType();
                Duration lag = relation.getLag();

                RecalculatePredecessors(t);
            }
        }

        /// <summary>
        /// Pushes each successor of the task so that its relation to this task holds exactly, then
        /// recurses from that successor, so a change flows down the whole chain. Successors with an
        /// actual start are not moved, but the recursion still continues through them. The relation
        /// graph must have no cycles, or the recursion does not end.
        /// </summary>
        private void RescheduleSuccessors(Task task)
        {
            if (task == null)
            {
                return;
            }

            List succs = task.getSuccessors();

            if (succs == null)
            {
                return;
            }

            for (int i = 0; i < succs.size(); i++)
            {
                Relation relation = (Relation)succs.get(i);
                
                Task t = relation.getTargetTask();
                RelationType type = relation.getType();
                Duration lag = relation.getLag();

                // The successor's own calendar is used, because the dates being set belong to that
                // successor.
                ProjectCalendar defaultCalendar = MPXJUtilities.GetTaskCalendar(t);

                if (type == RelationType.FINISH_START)
                {
                    java.util.Date date = defaultCalendar.getDate(task.getFinish(), lag, true);
                    // The successor is moved only when it has not started and the computed start
                    // differs from its current one.
                    if (t.getActualStart() == null && date != null && t.getStart().compareTo(date) != 0)
                    {
                        t.setStart(date);
                        t.setFinish(defaultCalendar.getDate(date, t.getDuration(), false));
                    }
                }
                else if (type == RelationType.FINISH_FINISH)
                {
                    java.util.Date date = defaultCalendar.getDate(task.getFinish(), lag, false);
                    if (t.getActualStart() == null && date != null && t.getFinish().compareTo(date) != 0)
                    {
                        t.setFinish(date);
                        t.setStart(defaultCalendar.getStartDate(date, t.getDuration()));
                    }
                }
                else if (type == RelationType.START_FINISH)
                {
                    java.util.Date date = defaultCalendar.getDate(task.getStart(), lag, false);
                    if (t.getActualStart() == null && date != null && t.getFinish().compareTo(date) != 0)
                    {
                        t.setFinish(date);
                        t.setStart(defaultCalendar.getStartDate(date, t.getDuration()));
                    }
                }
                else if (type == RelationType.START_START)
                {
                    java.util.Date date = defaultCalendar.getDate(task.getStart(), lag, true);
                    if (t.getActualStart() == null && date != null && t.getStart().compareTo(date) != 0)
                    {
                        t.setStart(date);
                        t.setFinish(defaultCalendar.getDate(date, t.getDuration(), false));
                    }
                }

                // Recursion continues whether or not the successor moved, so tasks further down
                // are always visited.
                RescheduleSuccessors(t);
            }
        }

        /// <summary>
        /// Reconciles a task's assignments with the task's own work totals. Increases in work and
        /// overtime are added evenly to each assignment. Changes in actual work are spread in
        /// rounds, capped at each assignment's work when rising and floored at zero when falling.
        /// Decreases in work and overtime are removed the same way. Every assignment is aligned to
        /// the task's start and finish, and remaining work is reset to work minus actual.
        /// </summary>
        private void RecalculateResourceAssignments(Task task)
        {
            List assignments = task.getResourceAssignments();
            if (assignments == null)
            {
                return;
            }

            // units holds the number of assignments and is used as the divisor for even shares.
            double units = assignments.size();
            if (units == 0)
            {
                return;
            }

            ProjectCalendar taskCalendar = MPXJUtilities.GetTaskCalendar(task);

            java.util.Date timephased;

            // Sums of the assignments' current values, compared below with the task totals to find
            // what needs to be spread.
            double originalActualWorkMinutes = 0;
            double originalWorkMinutes = 0;
            double originalOvertimeWorkMinutes = 0;

            for (int loop = 0; loop < units; loop++)
            {
                ResourceAssignment assignment = (ResourceAssignment)assignments.get(loop);

                originalActualWorkMinutes = originalActualWorkMinutes + MPXJUtilities.GetMinutes(mpx, assignment.getActualWork());
                originalWorkMinutes = originalWorkMinutes + MPXJUtilities.GetMinutes(mpx, assignment.getWork());
                originalOvertimeWorkMinutes = originalOvertimeWorkMinutes + MPXJUtilities.GetMinutes(mpx, assignment.getOvertimeWork());
            }

            double actualWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualWork());
            double workMinutes = MPXJUtilities.GetMinutes(mpx, task.getWork());
            double overtimeWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getOvertimeWork());

            double actualCost = NumberUtility.getDouble(task.getActualCost());
            double cost = NumberUtility.getDouble(task.getCost());

            // Positive differences mean the task has more than its assignments; negative ones mean
            // less.
            double actualWorkDifferenceMinutes = actualWorkMinutes - originalActualWorkMinutes;
            double workDifferenceMinutes = workMinutes - originalWorkMinutes;
            double overtimeWorkDifferenceMinutes = overtimeWorkMinutes - originalOvertimeWorkMinutes;

            // Each share is the difference divided by the number of assignments, before any
            // capping.
            double averageWorkPerResourceMinutes = actualWorkDifferenceMinutes / units;
            double averageRemainingWorkPerResourceMinutes = workDifferenceMinutes / units;
            double averageOvertimeWorkPerResourcMinutes = overtimeWorkDifferenceMinutes / units;

            double originalAssignmentWorkMinutes = 0;
            double originalAssignmentOvertimeWorkMinutes = 0;

            for (int loop = 0; loop < units; loop++)
            {
                ResourceAssignment assignment = (ResourceAssignment)assignments.get(loop);

                originalAssignmentWorkMinutes = MPXJUtilities.GetMinutes(mpx, assignment.getWork());
                originalAssignmentOvertimeWorkMinutes = MPXJUtilities.GetMinutes(mpx, assignment.getOvertimeWork());

                // Added work is spread evenly. Example: task work of 1200 minutes against two
                // assignments of 480 each gives a difference of 240, so each assignment becomes
                // 600.
                if (workDifferenceMinutes > 0)
                {
                    assignment.setWork(MPXJUtilities.GetDurationInHours(originalAssignmentWorkMinutes + averageRemainingWorkPerResourceMinutes));
                }

                // Added overtime is spread evenly in the same way. Decreases are handled by the
                // capped rounds further down.
                if (overtimeWorkDifferenceMinutes > 0)
                {
                    assignment.setOvertimeWork(MPXJUtilities.GetDurationInHours(originalAssignmentOvertimeWorkMinutes + averageOvertimeWorkPerResourcMinutes));
                }

                Duration timephasedDuration = assignment.getDelay();
                java.util.Date taskStart = task.getStart();
                java.util.Date taskFinish = task.getFinish();

                if (timephasedDuration != null)
                {
                    timephased = taskCalendar.getDate(taskStart, timephasedDuration, false);
                }

                // Each assignment takes the task's start and finish.
                assignment.setStart(taskStart);
                assignment.setFinish(taskFinish);
            }

            double loopCount = (double)units;
            double amount = 0;
            double currentAmount;
            double resourceAmount;
            double averageAmount;

            // Added actual work is spread in rounds, and an assignment that reaches its work is
            // filled and drops out. Example: a difference of 400 over assignments of work 100 and
            // 600 gives round 1 an average of 200, so the first is filled at 100 and the second
            // gets 200; round 2 puts the remaining 100 on the second, ending at 100 and 300.
            if (actualWorkDifferenceMinutes > 0)
            {
                amount = actualWorkDifferenceMinutes;

                while (amount > 0 && loopCount > 0)
                {
                    averageAmount = amount / loopCount;
                    // Shares are rounded to two decimals, and a share that rounds to 0 ends the
                    // loop, so a leftover of less than a hundredth of a minute per assignment
                    // stays undistributed.
                    averageAmount = System.Math.Round(averageAmount, 2);

                    if (averageAmount == 0)
                    {
                        break;
                    }

                    // The count is reset each round and reduced again for each assignment that
                    // hits its limit in that round.
                    loopCount = (double)units;

                    for (int loop = 0; loop < units; loop++)
                    {
                        ResourceAssignment assignment = (ResourceAssignment)assignments.get(loop);
                        currentAmount = MPXJUtilities.GetMinutes(mpx, assignment.getActualWork());
                        resourceAmount = MPXJUtilities.GetMinutes(mpx, assignment.getWork());

                        // An assignment can take the full share only while its actual work stays
                        // within its total work.
                        if ((currentAmount + averageAmount) <= resourceAmount)
                        {
                            assignment.setActualWork(MPXJUtilities.GetDurationInHours(currentAmount + averageAmount));
                            amount = amount - averageAmount;
                        }
                        else
                        {
                            assignment.setActualWork(MPXJUtilities.GetDurationInHours(resourceAmount));
                            amount = amount - (resourceAmount - currentAmount);
                            loopCount = loopCount - 1;
                        }
                    }
                }
            }

            loopCount = (double)units;
            amount = 0;

            // Removed actual work is taken in rounds and floored at zero. Example: removing 300
            // from actuals of 100 and 400 gives round 1 an average of 150, so the first drops to 0
            // and the second to 250; round 2 takes the remaining 50 from the second, ending at 0
            // and 200.
            if (actualWorkDifferenceMinutes < 0)
            {
                amount = System.Math.Abs(actualWorkDifferenceMinutes);

                while (amount > 0 && loopCount > 0)
                {
                    averageAmount = amount / loopCount;
                    averageAmount = System.Math.Round(averageAmount, 2);

                    if (averageAmount == 0)
                    {
                        break;
                    }

                    loopCount = (double)units;

                    for (int loop = 0; loop < units; loop++)
                    {
                        ResourceAssignment assignment = (ResourceAssignment)assignments.get(loop);
                        currentAmount = MPXJUtilities.GetMinutes(mpx, assignment.getActualWork());

                        // An assignment with less actual work than the share is emptied, and only
                        // what it had counts against the amount.
                        if (currentAmount >= averageAmount)
                        {
                            assignment.setActualWork(MPXJUtilities.GetDurationInHours(currentAmount - averageAmount));
                            amount = amount - averageAmount;
                        }
                        else
                        {
                            assignment.setActualWork(MPXJUtilities.GetDurationInHours(0));
                            amount = amount - currentAmount;
                            loopCount = loopCount - 1;
                        }
                    }
                }
            }

            loopCount = (double)units;
            amount = 0;

            // Removed work is taken from assignments in the same floored rounds.
            if (workDifferenceMinutes < 0)
            {
                amount = System.Math.Abs(workDifferenceMinutes);

                while (amount > 0 && loopCount > 0)
                {
                    averageAmount = amount / loopCount;
                    averageAmount = System.Math.Round(averageAmount, 2);

                    if (averageAmount == 0)
                    {
                        break;
                    }

                    loopCount = (double)units;

                    for (int loop = 0; loop < units; loop++)
                    {
                        ResourceAssignment assignment = (ResourceAssignment)assignments.get(loop);
                        currentAmount = MPXJUtilities.GetMinutes(mpx, assignment.getWork());

                        if (currentAmount >= averageAmount)
                        {
                            assignment.setWork(MPXJUtilities.GetDurationInHours(currentAmount - averageAmount));
                            amount = amount - averageAmount;
                        }
                        else
                        {
                            assignment.setWork(MPXJUtilities.GetDurationInHours(0));
                            amount = amount - currentAmount;
                            loopCount = loopCount - 1;
                        }
                    }
                }
            }

            loopCount = (double)units;
            amount = 0;

            // Removed overtime is taken from assignments in the same floored rounds.
            if (overtimeWorkDifferenceMinutes < 0)
            {
                amount = System.Math.Abs(overtimeWorkDifferenceMinutes);

                while (amount > 0 && loopCount > 0)
                {
                    averageAmount = amount / loopCount;
                    averageAmount = System.Math.Round(averageAmount, 2);

                    if (averageAmount == 0)
                    {
                        break;
                    }

                    loopCount = (double)units;

                    for (int loop = 0; loop < units; loop++)
                    {
                        ResourceAssignment assignment = (ResourceAssignment)assignments.get(loop);
                        currentAmount = MPXJUtilities.GetMinutes(mpx, assignment.getOvertimeWork());

                        if (currentAmount >= averageAmount)
                        {
                            assignment.setOvertimeWork(MPXJUtilities.GetDurationInHours(currentAmount - averageAmount));
                            amount = amount - averageAmount;
                        }
                        else
                        {
                            assignment.setOvertimeWork(MPXJUtilities.GetDurationInHours(0));
                            amount = amount - currentAmount;
                            loopCount = loopCount - 1;
                        }
                    }
                }
            }

            // Remaining work is reset to work minus actual for every assignment after all the
            // adjustments.
            for (int loop = 0; loop < units; loop++)
            {
                ResourceAssignment assignment = (ResourceAssignment)assignments.get(loop);

                actualWorkMinutes = MPXJUtilities.GetMinutes(mpx, assignment.getActualWork());
                workMinutes = MPXJUtilities.GetMinutes(mpx, assignment.getWork());

                assignment.setRemainingWork(MPXJUtilities.GetDurationInHours(workMinutes - actualWorkMinutes));
            }
        }

        /// <summary>
        /// Sets the task's cost figures. A summary task adds up its children's costs plus its own
        /// fixed cost. A leaf task prices each assignment from its resource's standard rate, cost
        /// per use and accrual rule, then adds its fixed cost. Remaining cost is always the total
        /// minus the actual cost.
        /// </summary>
        private void RecalculateCosts(Task task)
        {
            double totalActualCost = 0;
            double totalCost = 0;

            double actualFixedCost = MPXJUtilities.CalculateActualFixedCost(task);
            double fixedCost = NumberUtility.getDouble(task.getFixedCost());

            // Summary totals come from the children's stored values, so children must be costed
            // before their parent. RecalculateTask meets this by working upward.
            if (task.getSummary())
            {
                List children = task.getChildTasks();

                if (children != null)
                {
                    for (int i = 0; i < children.size(); i++)
                    {
                        Task t = (Task)children.get(i);

                        totalActualCost = totalActualCost + NumberUtility.getDouble(t.getActualCost());
                        totalCost = totalCost + NumberUtility.getDouble(t.getCost());
                    }
                }

                // The summary's own fixed cost and actual fixed cost are added on top of the
                // children's totals.
                totalActualCost = totalActualCost + actualFixedCost;
                totalCost = totalCost + fixedCost;

                task.setActualCost(NumberUtility.getDouble(totalActualCost));
                task.setRemainingCost(NumberUtility.getDouble(totalCost - totalActualCost));
                task.setCost(NumberUtility.getDouble(totalCost));
            }
            else
            {
                // Each assignment is priced separately, and assignments without a resource are
                // counted at zero cost.
                List assignments = task.getResourceAssignments();

                for (int i = 0; i < assignments.size(); i++)
                {
                    ResourceAssignment assignment = (ResourceAssignment)assignments.get(i);

                    double actualWorkMinutes = MPXJUtilities.GetMinutes(mpx, assignment.getActualWork());
                    double workMinutes = MPXJUtilities.GetMinutes(mpx, assignment.getWork());
                    double overtimeWorkMinutes = MPXJUtilities.GetMinutes(mpx, assignment.getOvertimeWork());

                    assignment.setRemainingWork(MPXJUtilities.GetDurationInHours(workMinutes - actualWorkMinutes));

                    double actualCost = 0;
                    double cost = 0;
                    double overtimeCost = 0;

                    Resource resource = assignment.getResource();

                    if (resource != null)
                    {
                        AccrueType accrueType = resource.getAccrueAt();
                        Rate costPerHour = resource.getStandardRate();
                        Rate overtimePerHour = resource.getOvertimeRate();
                        double costPerUse = NumberUtility.getDouble(resource.getCostPerUse());

                        // Prorated: actual cost follows actual work, and the cost per use is
                        // charged once any work is complete. Example: if CalculateCost prices 120
                        // actual minutes at 100 and the cost per use is 10, actual cost is 110
                        // once work has begun.
                        if (accrueType == AccrueType.PRORATED)
                        {
                            actualCost = MPXJUtilities.CalculateCost(mpx, actualWorkMinutes, costPerHour);
                            if (NumberUtility.getDouble(task.getPercentageWorkComplete()) > 0)
                            {
                                actualCost = actualCost + costPerUse;
                            }
                        }
                        else if (accrueType == AccrueType.START)
                        {
                            // Start accrual: the full work cost plus the cost per use becomes
                            // actual as soon as any work is complete.
                            if (NumberUtility.getDouble(task.getPercentageWorkComplete()) > 0)
                            {
                                actualCost = MPXJUtilities.CalculateCost(mpx, workMinutes, costPerHour);
                                actualCost = actualCost + costPerUse;
                            }
                        }
                        else if (accrueType == AccrueType.END)
                        {
                            // End accrual: nothing is actual until work is exactly 100% complete,
                            // and then the full cost is.
                            if (NumberUtility.getDouble(task.getPercentageWorkComplete()) == 100)
                            {
                                actualCost = MPXJUtilities.CalculateCost(mpx, workMinutes, costPerHour);
                                actualCost = actualCost + costPerUse;
                            }
                        }

                        // Total cost is all work at the standard rate plus the cost per use,
                        // whatever the accrual rule.
                        cost = MPXJUtilities.CalculateCost(mpx, workMinutes, costPerHour) + costPerUse;
                        overtimeCost = MPXJUtilities.CalculateCost(mpx, overtimeWorkMinutes, overtimePerHour);
                    }

                    assignment.setActualCost(NumberUtility.getDouble(actualCost));
                    assignment.setCost(NumberUtility.getDouble(cost));

                    totalActualCost = totalActualCost + actualCost;
                    totalCost = totalCost + cost;
                }

                // The fixed cost parts are added separately to the actual and total task costs.
                task.setActualCost(NumberUtility.getDouble(totalActualCost + actualFixedCost));
                task.setCost(NumberUtility.getDouble(totalCost + fixedCost));
                // Example: assignment costs of 410 total and 110 actual, with a fixed cost of 50
                // of which 20 is actual, give a remaining cost of (410 − 110) + (50 − 20) = 330.
                task.setRemainingCost(NumberUtility.getDouble(totalCost - totalActualCost + (fixedCost - actualFixedCost)));
            }
        }

        /// <summary>
        /// Reconciles the task's predecessor links with a new list, matched by the predecessor's
        /// unique ID. Links whose predecessor is still listed are kept as they are, dropped ones
        /// are removed from the predecessor's successor list, and new ones are added together with
        /// a reverse link on the predecessor. The task is then rescheduled against its
        /// predecessors.
        /// </summary>
        private void UpdatePredecessors(Task task, List predecessors)
        {

            // The new predecessors are checked together with the current successors. Any exception
            // thrown here reaches the per-change catch in DMPSetTaskChanges and becomes an Error#6
            // failure for this property.
            MPXJUtilities.ValidateRelations(task, predecessors, task.getSuccessors());

            List currentPredecessors = task.getPredecessors(); 
            List relations = new LinkedList();

            // A task without predecessors skips straight to adding the new ones.
            if (currentPredecessors != null)
            {
                for (int i = 0; i < currentPredecessors.size(); ++i)
                {
                    Relation relation = (Relation)currentPredecessors.get(i);
                     
                    Task predecessor = relation.getTargetTask(); 
                    if (predecessor != null)
                    {
                        // Matching is by unique ID only, so a link to a predecessor that is still
                        // listed keeps its existing relation object.
                        Relation oldRelation = MPXJUtilities.FindRelation(predecessors, predecessor.getUniqueID()); 
                        if (oldRelation == null)
                        { 
                            // This relation is to be removed. 
                            MPXJUtilities.RemoveRelation(predecessor.getSuccessors(), relation);
                        }
                        else
                        {
                            relations.add(relation);
                        }
                    }
                }
            }

            // A new relation is added only when the predecessor has no successor link back to this
            // task yet.
            for (int i = 0; i < predecessors.size(); ++i)
            {
                Relation newRelation = (Relation)predecessors.get(i);

                // Get the predecessor task.
                Task predecessor = newRelation.getTargetTask(); 
                 
                // Checking the predecessor's successor list keeps the reverse link from being
                // added twice.
                if (predecessor != null && MPXJUtilities.FindRelation(predecessor.getSuccessors(), task.getUniqueID()) == null)
                { 
                    // A new relation.
                    relations.add(newRelation);

                    // Need to add the new relation (reverse link) to the predecessors successors collection to do the recalc.
                    Relation convertedRelation = new Relation(
                        predecessor, task, newRelation.getType(), newRelation.getLag());
                    
                    // The reverse link lets RescheduleSuccessors, when started from the
                    // predecessor, reach this task.
                    MPXJUtilities.AddRelation(predecessor.getSuccessors(), convertedRelation);
                }
            }

            // The task's predecessor list is replaced as a whole by the reconciled list.
            task.setPredecessors(relations); 
            RescheduleBasedOnPredecessors(task);
            RecalculatePredecessors(task);
        }

        /// <summary>
        /// Mirror of UpdatePredecessors from the other side: successor links are matched by the
        /// successor's unique ID, dropped ones lose their reverse link, and new ones gain a reverse
        /// link on the successor. The successors are then pushed to follow this task.
        /// </summary>
        private void UpdateSuccessors(Task task, List successors)
        {
            MPXJUtilities.ValidateRelations(task, task.getPredecessors(), successors);

            List currentSuccessors = task.getSuccessors();
            List relations = new LinkedList();

            if (currentSuccessors != null)
            {
                for (int i = 0; i < currentSuccessors.size(); ++i)
                {
                    Relation relation = (Relation)currentSuccessors.get(i);
                    Task successor = relation.getTargetTask();

                    if (successor != null)
                    {
                        // Successors no longer listed are unlinked from this side and from the
                        // successor's predecessor list.
                        Relation oldRelation = MPXJUtilities.FindRelation(successors, successor.getUniqueID());
                        if (oldRelation == null)
                        {
                            // This relation is to be removed.
                            MPXJUtilities.RemoveRelation(successor.getPredecessors(), relation);
                        }
                        else
                        {
                            relations.add(relation);
                        }
                    }
                }
            }

            for (int i = 0; i < successors.size(); ++i)
            {
                Relation newRelation = (Relation)successors.get(i);

                // Get the successor task.
                Task successor = newRelation.getTargetTask();

                // A new link is added only when the successor does not already point back to this
                // task.
                if (successor != null && MPXJUtilities.FindRelation(successor.getPredecessors(), task.getUniqueID()) == null)
                {
                    // A new relation.
                    relations.add(newRelation);

                    // Need to add the new relation (reverse link) to the successors predecessors collection to do the recalc.
                    Relation convertedRelation = new Relation(
                        successor, task, newRelation.getType(), newRelation.getLag());
                    
                    MPXJUtilities.AddRelation(successor.getPredecessors(), convertedRelation);
                }
            }

            // After replacing the list, RescheduleSuccessors moves any unstarted successors to
            // match the new links.
            task.setSuccessors(relations);
            RescheduleSuccessors(task);
        }

        /// <summary>
        /// Replaces the task's assignments with the DMP list. Resources no longer listed are
        /// removed and their actual work is taken off the task, and the remaining work is split
        /// evenly among the listed resources. A task that had no assignments before gets work and
        /// units derived from its duration. The task totals are then written, and UnitsChanged
        /// re-derives duration or work. Example: work 2400 and actual 600 on A and B, replaced by B
        /// and C, gives 1800 remaining with 900 each.
        /// </summary>
        private void UpdateResourceAssignments(Task task, DMPAssignmentSeparatorList dmpAssignments)
        {
            List currentAssignments = task.getResourceAssignments();

            int currentCount = 0;

            double currentActualWork = MPXJUtilities.GetMinutes(mpx, task.getActualWork());
            double currentRemainingWork = MPXJUtilities.GetMinutes(mpx, task.getRemainingWork());
            double currentWork = MPXJUtilities.GetMinutes(mpx, task.getWork());

            bool updateActuals = false;

            // currentCount records whether the task had any assignments before this edit, which
            // chooses the branch further down.
            if (currentAssignments != null)
            {
                currentCount = currentAssignments.size();
                    
                //Remove all old assignments we need to..
                for (int i = currentAssignments.size() - 1; i >= 0; i--)
                {
                    ResourceAssignment oldAssignment = (ResourceAssignment)currentAssignments.get(i);
                    // Removal walks backwards so that indexes stay valid while the live list
                    // shrinks.
                    if (!dmpAssignments.Exists(a => a.ResourceUniqueID == ((java.lang.Number)oldAssignment.getResourceUniqueID()).intValue()))
                    {
                        double actualWork = MPXJUtilities.GetMinutes(mpx, oldAssignment.getActualWork());
                        currentActualWork = currentActualWork - actualWork;
                        currentWork = currentWork - actualWork; 

                        oldAssignment.remove();

                        updateActuals = true;
                    }
                }
            }

            // Remaining work is recomputed after the removals, because removed actual work has
            // left both actual and total work.
            currentRemainingWork = currentWork - currentActualWork; 

            // Each listed resource gets an equal share of the remaining work, whether its
            // assignment is new or already existed.
            double remainingWorkPerResource = currentRemainingWork / dmpAssignments.Count;

            foreach(DMPAssignment dmpAssignment in dmpAssignments)
            {
                ResourceAssignment existing = MPXJUtilities.FindAssignment(currentAssignments, java.lang.Integer.valueOf(dmpAssignment.ResourceUniqueID));
                // A resource that is new to the task gets an assignment with the DMP units, no
                // actual work, and the even share as its work.
                if (existing == null)
                {
                    Resource resource = mpx.getResourceByUniqueID(java.lang.Integer.valueOf(dmpAssignment.ResourceUniqueID));

                    ResourceAssignment newAssignment = task.addResourceAssignment(resource);

                    newAssignment.setUnits(NumberUtility.getDouble(dmpAssignment.AssignmentUnits));
                    newAssignment.setActualWork(MPXJUtilities.GetDurationInHours(0));
                    newAssignment.setRemainingWork(MPXJUtilities.GetDurationInHours(remainingWorkPerResource));
                    newAssignment.setWork(MPXJUtilities.GetDurationInHours(remainingWorkPerResource));
                    // New assignments start with no delay after the task start.
                    newAssignment.setDelay(MPXJUtilities.GetDurationInDays(mpx, 0));
                }
                else
                {
                    // just adjust the assignment to be equal to the calced remaining / dmpAssignments.Count;
                    existing.setRemainingWork(MPXJUtilities.GetDurationInHours(remainingWorkPerResource));
                    existing.setWork(MPXJUtilities.GetDurationInHours(MPXJUtilities.GetMinutes(mpx, existing.getActualWork()) + remainingWorkPerResource));
                }
            
            }

            //Recalc based on the new assignments
            List assignments = task.getResourceAssignments();
            // With no assignments left, the task's work figures are reset to zero.
            if (assignments == null || assignments.size() == 0)
            {
                currentActualWork = 0;
                currentRemainingWork = 0;
                currentWork = 0;
            }
            else if (currentCount == 0) // Can only recalc if there were no original assignments to start with....
            {	
			    //units added to task were replaced - reinstate the ration of work to units
			    double numAssignments = assignments.size();
			    // With no work and no previous assignments, each assignment is treated as working
			    // the full duration. Example: a 960-minute duration with two resources gives 1920
			    // minutes of work.
			    if(currentWork == 0){
				    // urgh! adding a resource to a task with no work & no assignments...
				    currentActualWork = MPXJUtilities.GetMinutes(mpx, task.getActualDuration()) * numAssignments;
				    currentWork = MPXJUtilities.GetMinutes(mpx, task.getDuration()) * numAssignments;
			    }
			    else
			    {
				    // work already has a value (current & remaining assignments combined), so use it to work out 
				    // PERCENTAGE units value
				    double percentUnit = currentWork/MPXJUtilities.GetMinutes(mpx, task.getDuration())*100;
				    // Otherwise units are set from the work-to-duration ratio. Example: 960
				    // minutes of work over a 480-minute duration gives 200 for each assignment.
				    for(int i = 0; i < assignments.size(); i++)
				    {
					    (((ResourceAssignment)assignments.get(i))).setUnits(NumberUtility.getDouble(percentUnit));
				    }
				    
				    // Actual work is scaled by the number of assignments, and total work is
				    // rebuilt from actual plus remaining.
				    currentActualWork *= numAssignments;
				    currentWork = currentActualWork + currentRemainingWork;
			    }
            }

            // Remaining work is recomputed from whichever branch ran, so the three values written
            // below are consistent.
            currentRemainingWork = currentWork - currentActualWork;

            task.setActualWork(MPXJUtilities.GetDurationInHours(currentActualWork));
            task.setRemainingWork(MPXJUtilities.GetDurationInHours(currentRemainingWork));
            task.setWork(MPXJUtilities.GetDurationInHours(currentWork));

            // updateActuals is true only when an assignment was removed, and that is the only case
            // in which UnitsChanged re-derives the actual values.
            UnitsChanged(task, updateActuals);
        }
        /// <summary>
        /// Re-derives the side that is not fixed after a change in units. For fixed-units and
        /// fixed-work tasks, durations become work divided by the units factor; for fixed-duration
        /// tasks, work becomes duration times that factor. Example: if GetTaskUnits returns 2, 960
        /// remaining work minutes give 480 remaining duration minutes.
        /// </summary>
        private void UnitsChanged(Task task, bool updateActuals)
        {
            // percentComplete holds the units factor from GetTaskUnits, not progress.
            double percentComplete = MPXJUtilities.GetTaskUnits(task);

            double actualWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualWork());
            double remainingWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getRemainingWork());
            double workMinutes = 0;

            double actualDurationMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualDuration());
            double remainingDurationMinutes = MPXJUtilities.GetMinutes(mpx, task.getRemainingDuration());
            double durationMinutes = 0;

            // Fixed units and fixed work both keep work and derive duration from it.
            if (task.getType() == TaskType.FIXED_UNITS || task.getType() == TaskType.FIXED_WORK)
            {
                // A zero units factor would divide by zero, so durations are left unchanged in
                // that case.
                if (percentComplete > 0)
                {
                    if (updateActuals)
                    {
                        actualDurationMinutes = actualWorkMinutes / percentComplete;
                    }

                    remainingDurationMinutes = remainingWorkMinutes / percentComplete;
                    durationMinutes = actualDurationMinutes + remainingDurationMinutes;

                    task.setActualDuration(MPXJUtilities.GetDurationInDays(mpx, actualDurationMinutes));
                    task.setRemainingDuration(MPXJUtilities.GetDurationInDays(mpx, remainingDurationMinutes));
                    task.setDuration(MPXJUtilities.GetDurationInDays(mpx, durationMinutes));
                }
            }
            else if (task.getType() == TaskType.FIXED_DURATION)
            {
                // Fixed duration keeps duration and derives work from it.
                if (updateActuals)
                {
                    actualWorkMinutes = actualDurationMinutes * percentComplete;
                }

                remainingWorkMinutes = remainingDurationMinutes * percentComplete;
                workMinutes = actualWorkMinutes + remainingWorkMinutes;

                task.setActualWork(MPXJUtilities.GetDurationInHours(actualWorkMinutes));
                task.setRemainingWork(MPXJUtilities.GetDurationInHours(remainingWorkMinutes));
                task.setWork(MPXJUtilities.GetDurationInHours(workMinutes));
            }
        }

        private void RecalculateTimephasedWork(Task task)
        {
            List assignments = task.getResourceAssignments();

            if (assignments != null)
            {
                if (assignments.size() == 0)
                {
                    return;
                }

                for (int j = 0; j < assignments.size(); j++)
                {
                    ResourceAssignment assignment = (ResourceAssignment)assignments.get(j);
                }
            }
        }

        /// <summary>
        /// Splits the given duration by the percentage, keeping its time unit, and then updates
        /// work through DurationChanged. Example: 5 days at 40% gives 2 actual days and 3
        /// remaining.
        /// </summary>
        private void UpdatePercentComplete(Task task, Duration duration, double percentComplete)
        {
            task.setPercentageComplete(NumberUtility.getDouble(
                percentComplete));

            // The duration passed in is used as the base, which lets summary rollups pass in their
            // span instead of the stored duration.
            task.setActualDuration(Duration.getInstance(
                duration.getDuration() * (percentComplete / 100),
                duration.getUnits()));

            task.setRemainingDuration(Duration.getInstance(
                duration.getDuration() - (duration.getDuration() * (percentComplete / 100)),
                duration.getUnits()));

            // Actual work is recomputed from the new actual duration, while total work is kept and
            // remaining work becomes total minus actual.
            DurationChanged(task, true, false);
        }

        /// <summary>
        /// Splits the given work by the percentage, keeping its time unit, sets it as the task's
        /// work, and then rebalances through WorkChanged. Example: 16 hours at 25% gives 4 actual
        /// hours and 12 remaining.
        /// </summary>
        private void UpdatePercentWorkComplete(Task task, Duration work, double percentWorkComplete)
        {
            task.setPercentageWorkComplete(NumberUtility.getDouble(percentWorkComplete));

            task.setActualWork(Duration.getInstance(
                work.getDuration() * (percentWorkComplete / 100),
                work.getUnits()));

            task.setRemainingWork(Duration.getInstance(
                work.getDuration() - (work.getDuration() * (percentWorkComplete / 100)),
                work.getUnits()));

            // The base work is written back so that the total matches the base used for the split.
            task.setWork(work);

            // WorkChanged re-derives actual duration from the new actual work and keeps the total
            // duration.
            WorkChanged(task, true, false);
        }

        /// <summary>
        /// Sets the actual start. A date moves the task's start to it, while null resets the task
        /// to no progress, with zero actual duration and work and remaining values equal to the
        /// totals.
        /// </summary>
        private void UpdateActualStart(Task task, java.util.Date actualStart)
        {
            task.setActualStart(actualStart);

            // A task that has started must start on its actual start date.
            if (actualStart != null)
            {
                UpdateStart(task, actualStart);
            }
            else
            {
                // Clearing the actual start resets progress, but percent complete itself is
                // recomputed later by RecalculateTask.
                task.setActualDuration(MPXJUtilities.GetDurationInDays(mpx, 0));
                task.setRemainingDuration(task.getDuration()); 

                task.setActualWork(MPXJUtilities.GetDurationInHours(0));
                task.setRemainingWork(task.getWork());
            }
        }

        /// <summary>
        /// Sets the actual finish. A date also marks the task as started and moves its finish there
        /// through UpdateFinish. Clearing it on a task at 100% leaves 99% of duration and work
        /// actual and 1% remaining, so the task no longer counts as complete.
        /// </summary>
        private void UpdateActualFinish(Task task, java.util.Date actualFinish)
        {
            task.setActualFinish(actualFinish);

            // Actual start is set before UpdateFinish, because UpdateFinish treats a started task
            // differently from an unstarted one.
            if (actualFinish != null)
            {
                task.setActualStart(task.getStart());
                UpdateFinish(task, actualFinish);
            }
            else if (NumberUtility.getDouble(task.getPercentageComplete()) == 100)
            {
                // Example: a 10-day task gets 9.9 days actual and 0.1 remaining, and work is split
                // in the same proportion.
                task.setActualDuration(MPXJUtilities.GetDurationInDays(mpx, MPXJUtilities.GetMinutes(mpx, task.getDuration()) * .99));
                task.setRemainingDuration(MPXJUtilities.GetDurationInHours(MPXJUtilities.GetMinutes(mpx, task.getDuration()) * .01));
                task.setActualWork(MPXJUtilities.GetDurationInHours(MPXJUtilities.GetMinutes(mpx, task.getWork()) * .99));
                task.setRemainingWork(MPXJUtilities.GetDurationInHours(MPXJUtilities.GetMinutes(mpx, task.getWork()) * .01));
            }
        }

        /// <summary>
        /// Sets only the start; the caller's RecalculateTask then derives the finish from it.
        /// </summary>
        private void UpdateStart(Task task, java.util.Date start)
        {
            task.setStart(start);
        }

        /// <summary>
        /// Sets the finish and, if the task already finished, its actual finish too. An unstarted
        /// task keeps its duration and its start moves back. A started task keeps its start and its
        /// duration is recomputed. A finish on or before the start turns the task into a completed
        /// milestone.
        /// </summary>
        private void UpdateFinish(Task task, java.util.Date finish)
        {
            task.setFinish(finish);

            // A task that already has an actual finish has it moved with the new finish.
            if (task.getActualFinish() != null)
            {
                task.setActualFinish(finish);
            }

            // Before any progress, the duration is kept and the start is worked back from the new
            // finish on the task calendar.
            if (task.getActualStart() == null)
            {
                task.setStart(MPXJUtilities.GetTaskCalendar(task).getStartDate(finish, task.getDuration()));
            }
            else
            {
                double actualDurationMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualDuration());
                double remainingDurationMinutes = MPXJUtilities.GetMinutes(mpx, task.getRemainingDuration());
                double durationMinutes = MPXJUtilities.GetMinutes(mpx, task.getDuration());

                // Use the calendar duration since this controls the Duration Summary Counts
                if (finish.compareTo(task.getStart()) > 0)
                {
                    // Example: a start on Monday morning and a new finish on Wednesday evening, on
                    // an 8-hour-a-day calendar, gives 1440 minutes. With 480 actual minutes that
                    // leaves 960 remaining.
                    durationMinutes = MPXJUtilities.GetMinutes(mpx, MPXJUtilities.GetTaskCalendar(task).getDuration(task.getStart(), finish));

                    // If the actual duration already exceeds the new span, or the task has
                    // finished, the whole span becomes actual.
                    if (actualDurationMinutes > durationMinutes || task.getActualFinish() != null)
                    {
                        actualDurationMinutes = durationMinutes;
                        remainingDurationMinutes = 0;
                    }
                    else
                    {
                        remainingDurationMinutes = durationMinutes - actualDurationMinutes;
                    }
                }
                else
                {
                    // A finish at or before the start collapses the task to zero length.
                    durationMinutes = 0;
                    remainingDurationMinutes = 0;
                    actualDurationMinutes = 0;

                    // The zero-length task is marked as a 100%-complete milestone whose start,
                    // actual start and actual finish all equal the new finish.
                    task.setMilestone(true);
                    task.setPercentageComplete(NumberUtility.getDouble(100));
                    task.setStart(finish);
                    task.setActualStart(finish);
                    task.setActualFinish(finish);
                }

                task.setActualDuration(MPXJUtilities.GetDurationInDays(mpx, actualDurationMinutes));
                task.setRemainingDuration(MPXJUtilities.GetDurationInDays(mpx, remainingDurationMinutes));
                task.setDuration(MPXJUtilities.GetDurationInDays(mpx, durationMinutes));
            }
        }

        /// <summary>
        /// Only stored; resume does not trigger any rescheduling here.
        /// </summary>
        private void UpdateResume(Task task, java.util.Date resume)
        {
            task.setResume(resume);
        }

        /// <summary>
        /// Only stored; stop does not trigger any rescheduling here.
        /// </summary>
        private void UpdateStop(Task task, java.util.Date stop)
        {
            task.setStop(stop);
        }

        /// <summary>
        /// Sets the actual duration. Less than the total leaves the remainder as remaining
        /// duration; equal or more makes the task complete, with the total raised to the actual
        /// value. Example: a 5-day task given 2 actual days has 3 remaining, while given 6 it
        /// becomes 6 days with none remaining.
        /// </summary>
        private void UpdateActualDuration(Task task, Duration actualDuration)
        {
            double actualDurationLengthMinutes = MPXJUtilities.GetMinutes(mpx, actualDuration);
            double remainingDurationMinutes = MPXJUtilities.GetMinutes(mpx, task.getRemainingDuration());
            double durationLengthMinutes = MPXJUtilities.GetMinutes(mpx, task.getDuration());

            bool changeStart = false;

            // Actual duration equal to the total counts as complete.
            if (actualDurationLengthMinutes < durationLengthMinutes)
            {
                // Task is still in progress
                remainingDurationMinutes = durationLengthMinutes - actualDurationLengthMinutes;
            }
            else
            {
                // Task is complete
                remainingDurationMinutes = 0;
                // The total duration grows to match an actual duration that exceeds it.
                durationLengthMinutes = actualDurationLengthMinutes;
                changeStart = true;
            }

            task.setActualDuration(MPXJUtilities.GetDurationInDays(mpx, actualDurationLengthMinutes));
            task.setRemainingDuration(MPXJUtilities.GetDurationInDays(mpx, remainingDurationMinutes));
            task.setDuration(MPXJUtilities.GetDurationInDays(mpx, durationLengthMinutes));
            // changeStart is passed as DurationChanged's recalculateWork argument, so total work
            // is re-derived only when the task became complete.
            DurationChanged(task, true, changeStart);
        }

        /// <summary>
        /// Keeps the actual duration and makes the total duration equal to actual plus the new
        /// remaining duration.
        /// </summary>
        private void UpdateRemainingDuration(Task task, Duration remainingDuration)
        {
            double actualDurationLengthMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualDuration());
            double remainingDurationMinutes = MPXJUtilities.GetMinutes(mpx, remainingDuration);

            // Example: 2 actual days plus 3 remaining gives a 5-day duration.
            double durationLengthMinutes = actualDurationLengthMinutes + remainingDurationMinutes;

            task.setActualDuration(MPXJUtilities.GetDurationInDays(mpx, actualDurationLengthMinutes));
            task.setRemainingDuration(MPXJUtilities.GetDurationInDays(mpx, remainingDurationMinutes));
            task.setDuration(MPXJUtilities.GetDurationInDays(mpx, durationLengthMinutes));

            // Actual work is left as it is, and remaining and total work are re-derived from the
            // new durations.
            DurationChanged(task, false, true);
        }

        /// <summary>
        /// Sets the total duration. A complete task, or one whose actual duration exceeds the new
        /// value, becomes fully actual; otherwise remaining duration is the new total minus actual.
        /// Example: going from 5 to 4 days with 2 actual leaves 2 remaining.
        /// </summary>
        private void UpdateDuration(Task task, Duration duration)
        {
            double actualDurationLengthMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualDuration());
            double remainingDurationMinutes = MPXJUtilities.GetMinutes(mpx, task.getRemainingDuration());
            double durationLengthMinutes = MPXJUtilities.GetMinutes(mpx, duration);

            bool changeStart = false;

            // At 100% the task stays complete, so its actual duration follows the new total.
            if (NumberUtility.getDouble(task.getPercentageComplete()) == 100 ||  actualDurationLengthMinutes > durationLengthMinutes)
            {
                // Task is complete
                actualDurationLengthMinutes = durationLengthMinutes;
                remainingDurationMinutes = 0;
                changeStart = true;
            }
            else
            {
                // Task is still in progress
                remainingDurationMinutes = durationLengthMinutes - actualDurationLengthMinutes;
            }

            task.setActualDuration(MPXJUtilities.GetDurationInDays(mpx, actualDurationLengthMinutes));
            task.setRemainingDuration(MPXJUtilities.GetDurationInDays(mpx, remainingDurationMinutes));
            task.setDuration(MPXJUtilities.GetDurationInDays(mpx, durationLengthMinutes));
            // Actual work is re-derived only in the complete case, while remaining and total work
            // are always re-derived.
            DurationChanged(task, changeStart, true);
        }

        /// <summary>
        /// Brings work in line with a duration change. Fixed-units and fixed-duration tasks compute
        /// work from duration times the units factor. Fixed-work tasks keep their work and set
        /// every assignment's units to the work-to-duration ratio, split evenly.
        /// </summary>
        private void DurationChanged(Task task, bool recalculateActualWork, bool recalculateWork)
        {
            // percentComplete holds the units factor from GetTaskUnits, not progress.
            double percentComplete = MPXJUtilities.GetTaskUnits(task);

            double actualDurationMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualDuration());
            double remainingDurationMinutes = MPXJUtilities.GetMinutes(mpx, task.getRemainingDuration());

            double actualWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualWork());
            double remainingWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getRemainingWork());
            double workMinutes = MPXJUtilities.GetMinutes(mpx, task.getWork());

            // Fixed units and fixed duration both derive work from duration here.
            if (task.getType() == TaskType.FIXED_UNITS || task.getType() == TaskType.FIXED_DURATION)
            {
                if (recalculateActualWork)
                {
                    actualWorkMinutes = actualDurationMinutes * percentComplete;
                }

                // With recalculateWork, remaining work follows remaining duration and the total is
                // rebuilt from actual plus remaining; without it, the total is kept and remaining
                // is whatever is left.
                if (recalculateWork)
                {
                    remainingWorkMinutes = remainingDurationMinutes * percentComplete;
                    workMinutes = actualWorkMinutes + remainingWorkMinutes;
                }
                else
                {
                    // The total work is kept, and remaining work absorbs the change in actual
                    // work.
                    remainingWorkMinutes = workMinutes - actualWorkMinutes;
                }

                task.setActualWork(MPXJUtilities.GetDurationInHours(actualWorkMinutes));
                task.setRemainingWork(MPXJUtilities.GetDurationInHours(remainingWorkMinutes));
                task.setWork(MPXJUtilities.GetDurationInHours(workMinutes));
            }
            else if (task.getType() == TaskType.FIXED_WORK)
            {
                // Fixed work recomputes units instead of work.
                List assignments = task.getResourceAssignments();

                if (assignments != null && assignments.size() > 0)
                {
                    // Example: 960 work minutes over a 480-minute duration with two assignments
                    // gives (960/480)/2×100 = 100 units each.
                    double resourceUnits = (MPXJUtilities.GetMinutes(mpx, task.getWork()) / MPXJUtilities.GetMinutes(mpx, task.getDuration())) / assignments.size() * 100;

                    for (int i = 0; i < assignments.size(); i++)
                    {
                        ResourceAssignment assignment = (ResourceAssignment)assignments.get(i);
                        assignment.setUnits(NumberUtility.getDouble(resourceUnits));
                    }
                }
            }
        }

        /// <summary>
        /// Sets actual work. Less than the total leaves the remainder as remaining work; equal or
        /// more completes the work, with the total raised to the actual value. WorkChanged then
        /// rebalances assignments and durations.
        /// </summary>
        private void UpdateActualWork(Task task, Duration actualWork)
        {
            double actualWorkMinutes = MPXJUtilities.GetMinutes(mpx, actualWork);
            double remainingWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getRemainingWork());
            double workMinutes = MPXJUtilities.GetMinutes(mpx, task.getWork());

            bool changeStart = false;
            // Actual work equal to the total counts as complete.
            if (actualWorkMinutes < workMinutes)
            {
                // Task is still in progress
                remainingWorkMinutes = workMinutes - actualWorkMinutes;
            }
            else
            {
                // Task is complete
                remainingWorkMinutes = 0;
                workMinutes = actualWorkMinutes;
                changeStart = true;
            }

            task.setActualWork(MPXJUtilities.GetDurationInHours(actualWorkMinutes));
            task.setRemainingWork(MPXJUtilities.GetDurationInHours(remainingWorkMinutes));
            task.setWork(MPXJUtilities.GetDurationInHours(workMinutes));

            // changeStart is passed as WorkChanged's recalculateDuration argument, so the total
            // duration is re-derived only when the work became complete.
            WorkChanged(task, true, changeStart);
        }

        /// <summary>
        /// Keeps actual work and makes the total work equal to actual plus the new remaining work.
        /// </summary>
        private void UpdateRemainingWork(Task task, Duration remainingWork)
        {
            double actualWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualWork());
            double remainingWorkMinutes = MPXJUtilities.GetMinutes(mpx, remainingWork);

            double workMinutes = actualWorkMinutes + remainingWorkMinutes;

            task.setRemainingWork(MPXJUtilities.GetDurationInHours(remainingWorkMinutes));
            task.setWork(MPXJUtilities.GetDurationInHours(workMinutes));

            // Actual duration is left as it is, and remaining and total duration are re-derived
            // from work.
            WorkChanged(task, false, true);
        }

        /// <summary>
        /// Sets the total work and makes remaining work the total minus the current actual work. A
        /// value below the actual gives negative remaining work.
        /// </summary>
        private void UpdateWork(Task task, Duration work)
        {
            double actualWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualWork());
            double workMinutes = MPXJUtilities.GetMinutes(mpx, work);

            double remainingWorkMinutes = workMinutes - actualWorkMinutes;

            task.setRemainingWork(MPXJUtilities.GetDurationInHours(remainingWorkMinutes));
            task.setWork(MPXJUtilities.GetDurationInHours(workMinutes));

            // Actual duration is left as it is, and remaining and total duration are re-derived
            // from the new work.
            WorkChanged(task, false, true);
        }

        /// <summary>
        /// Propagates a work change. First the assignments are rebalanced to match the task totals.
        /// Then fixed-units and fixed-work tasks get their durations derived from work, and
        /// fixed-duration tasks get every assignment's units set to the work-to-duration ratio,
        /// split evenly.
        /// </summary>
        private void WorkChanged(Task task, bool recalculateActualDuration, bool recalculateDuration)
        {
            // Recalculate the resource assignments 
            double percentComplete = MPXJUtilities.GetTaskUnits(task); 
            double actualWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualWork());
            double remainingWorkMinutes = MPXJUtilities.GetMinutes(mpx, task.getRemainingWork());

            // Assignments are reconciled before durations are derived, so that the assignment work
            // matches the new task totals.
            RecalculateResourceAssignments(task); 

            double actualDurationMinutes = MPXJUtilities.GetMinutes(mpx, task.getActualDuration());
            double remainingDurationMinutes = MPXJUtilities.GetMinutes(mpx, task.getRemainingDuration());
            double durationMinutes = MPXJUtilities.GetMinutes(mpx, task.getDuration());

            // Fixed units and fixed work derive durations from work here.
            if (task.getType() == TaskType.FIXED_UNITS || task.getType() == TaskType.FIXED_WORK)
            {
                if (percentComplete > 0)
                {
                    if (recalculateActualDuration)
                    {
                        // The actual and remaining durations come from the MPXJUtilities helpers,
                        // using the units factor.
                        actualDurationMinutes = MPXJUtilities.CalculateActualDurationMinutesFromWork(task, percentComplete);
                    }

                    if (recalculateDuration)
                    {
                        remainingDurationMinutes = MPXJUtilities.CalculateRemainingDurationMinutesFromWork(task, percentComplete);
                        durationMinutes = actualDurationMinutes + remainingDurationMinutes;
                    }
                    else
                    {
                        // Without recalculateDuration, the total duration is kept and remaining
                        // duration absorbs the change in actual duration.
                        remainingDurationMinutes = durationMinutes - actualDurationMinutes;
                    }

                    task.setActualDuration(MPXJUtilities.GetDurationInDays(mpx, actualDurationMinutes));
                    task.setRemainingDuration(MPXJUtilities.GetDurationInDays(mpx, remainingDurationMinutes));
                    task.setDuration(MPXJUtilities.GetDurationInDays(mpx, durationMinutes));
                }
            }
            else if (task.getType() == TaskType.FIXED_DURATION)
            {
                List assignments = task.getResourceAssignments();

                if (assignments != null && assignments.size() > 0)
                {
                    // Example: 1920 work minutes over a 960-minute duration with one assignment
                    // gives 200 units.
                    double resourceUnits = (MPXJUtilities.GetMinutes(mpx, task.getWork()) / MPXJUtilities.GetMinutes(mpx, task.getDuration())) / assignments.size() * 100;

                    for (int i = 0; i < assignments.size(); i++)
                    {
                        ResourceAssignment assignment = (ResourceAssignment)assignments.get(i);
                        assignment.setUnits(NumberUtility.getDouble(resourceUnits));
                    }
                }
            }
        }

        /// <summary>
        /// Stores the actual cost on the task as a Java Double.
        /// </summary>
        private void UpdateActualCost(Task task, double actualCost)
        {
            task.setActualCost(NumberUtility.getDouble(actualCost));
        }

        /// <summary>
        /// Sets the total cost and moves the difference into the fixed cost, never letting it go
        /// below zero. Example: with cost 500 and fixed cost 100, a new cost of 650 gives fixed
        /// cost 250, while a new cost of 300 gives max(0, −100) = 0.
        /// </summary>
        private void UpdateCost(Task task, double cost)
        {
            double oldCost = NumberUtility.getDouble(task.getCost());
            double fixedCost = NumberUtility.getDouble(task.getFixedCost());

            // The fixed cost takes the whole change, because the assignment costs come from work
            // and rates.
            fixedCost = System.Math.Max(0, fixedCost + (cost - oldCost));

            task.setFixedCost(NumberUtility.getDouble(fixedCost));
            task.setCost(NumberUtility.getDouble(cost));
        }

        private void UpdateFixedCost(Task task, double fixedCost)
        {
            task.setFixedCost(NumberUtility.getDouble(fixedCost));
        }

        private void UpdateFixedCostAccrual(Task task, AccrueType accrueType)
        {
            task.setFixedCostAccrual(accrueType);
        }

        /// <summary>
        /// Sets the hyperlink text and keeps the address in step. An empty address takes the text,
        /// and an empty text clears both the address and the sub-address. Example: setting an empty
        /// text on a task with an address leaves both fields empty.
        /// </summary>
        private void UpdateHyperlink(Task task, string hyperlink)
        {
            task.setHyperlink(hyperlink);

            // Copying the text into an empty address leaves the link with an address to point to.
            if (string.IsNullOrEmpty(task.getHyperlinkAddress()))
            {
                task.setHyperlinkAddress(task.getHyperlink());
            }

            // An empty hyperlink clears the address and sub-address, even if the step above had
            // just copied the empty value.
            if (string.IsNullOrEmpty(task.getHyperlink()))
            {
                task.setHyperlinkAddress(string.Empty);
                task.setHyperlinkSubAddress(string.Empty);
            }
        }

        /// <summary>
        /// Sets the address, and gives an empty hyperlink text the address as its value.
        /// </summary>
        private void UpdateHyperlinkAddress(Task task, string hyperlinkAddress)
        {
            task.setHyperlinkAddress(hyperlinkAddress);

            if (string.IsNullOrEmpty(task.getHyperlink()))
            {
                task.setHyperlink(task.getHyperlinkAddress());
            }
        }

        /// <summary>
        /// Sets the sub-address, and gives an empty hyperlink text the sub-address as its value.
        /// </summary>
        private void UpdateHyperlinkSubAddress(Task task, string hyperlinkSubAddress)
        {
            task.setHyperlinkSubAddress(hyperlinkSubAddress);

            if (string.IsNullOrEmpty(task.getHyperlink()))
            {
                task.setHyperlink(task.getHyperlinkSubAddress());
            }
        }

        /// <summary>
        /// Only stored; the caller's recalculation with dates off takes it into account.
        /// </summary>
        private void UpdateDeadline(Task task, java.util.Date deadline)
        {
            task.setDeadline(deadline);
        }

        /// <summary>
        /// Only stored; RecalculateEarlyLateDates reads the constraint type when the caller
        /// recalculates.
        /// </summary>
        private void UpdateConstraintType(Task task, ConstraintType constraintType)
        {
            task.setConstraintType(constraintType);
        }

        /// <summary>
        /// Only stored; RecalculateEarlyLateDates reads the constraint date when the caller
        /// recalculates.
        /// </summary>
        private void UpdateConstraintDate(Task task, java.util.Date constraintDate)
        {
            task.setConstraintDate(constraintDate);
        }

        /// <summary>
        /// Updates the project file task's last suggestion date information if the user has enabled that function of DashBoard and the
        /// last suggestion sent date is greater (later) than the last suggestion received date.  (This indicates a new suggestion was sent
        /// that the user has responded to.)/
        /// </summary>
        /// <param name="dmpTask"></param>
        /// <param name="task"></param>
        private void UpdateLastSuggestionDate(DMPTask dmpTask, Task task)
        {
            // Does nothing unless the setting is enabled; the field to write is named by another
            // setting.
            if (DashBoard.Properties.Settings.Default.StoreSuggestionDateOnUpdate)
            {
                try
                {
                    // The accessor names are built from the setting, so a value such as "Date5"
                    // looks up getDate5 and setDate5 on the MPXJ Task. If the name is overloaded,
                    // GetMethod throws AmbiguousMatchException, which the catch below logs.
                    MethodInfo getCust = typeof(Task).GetMethod("get" + DashBoard.Properties.Settings.Default.StoreSuggestionDateField);
                    MethodInfo setCust = typeof(Task).GetMethod("set" + DashBoard.Properties.Settings.Default.StoreSuggestionDateField);

                    // An unknown field name yields null from GetMethod, and nothing is written.
                    if (getCust != null && setCust != null)
                    {
                        DateTime lastSuggestionSentReceived = dmpTask.GetLatestSuggestionSentTime();

                        // The getter's result is cast to java.util.Date, so the configured field
                        // must be a date field; any other type throws and is logged below.
                        java.util.Date jdt = (java.util.Date)getCust.Invoke(task, null);

                        DateTime lastSuggestionStored = MPXJUtilities.ConvertDateToDateTime(jdt);

                        // The stored date is only ever moved later, so replaying older suggestions
                        // does not overwrite a newer value.
                        if (lastSuggestionSentReceived > lastSuggestionStored)
                        {
                            setCust.Invoke(task, new object[] { MPXJUtilities.ConvertDateTimeToDate(lastSuggestionSentReceived) });
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // A reflection or conversion failure is logged and swallowed, so it never
                    // fails the task update it follows.
                    Logging.Log(e);
                }
            }
        }

        #endregion

    }


}
