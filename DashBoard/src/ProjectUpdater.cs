/*
 * Applies a reviewed set of task and resource changes to a project plan file, then reports the
 * outcome of each change to the server. Update checks that the file can be reached, pauses file
 * watching and starts an STA worker thread. The worker walks four phases (new resources, resource
 * changes, new tasks, task changes) in a state loop. It opens a plan writer only when the first
 * item needs one, and each writer call returns an action that moves the walk forward, back, to
 * done or to cancel. After the walk it handles reported errors, saves and closes the plan,
 * finalizes pending successes and sends the finished transactions; SubmitChangesDone then
 * optionally publishes, resumes watching and raises UpdateCompleted, all on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using MileMex;
using MessageBoxPlus = MileMex.MessageBoxPlus;
using ObraRo;
using MelnoTia.LiveProject.UI;
using DashBoard.net.liveprojectserver;
using MelnoTia.LiveProject.Localization;
using LumenWorks.Framework.IO.Csv;
using MelnoTia.Windows.PInvokes;

namespace DashBoard
{
    public class ProjectUpdater
    {
        /// <summary>
        /// Outcome stored in Result before UpdateCompleted fires. FAILED means the walk was
        /// cancelled or failed, or the user gave up on a failed save. RETURN_TO_REVIEW comes from
        /// the error dialog's Retry, Abort or any other answer. SUCCESS covers everything else,
        /// including a cancelled error dialog whose errors were turned into rejections.
        /// </summary>
        public enum SUBMITRESULT
        {
           FAILED = 0,
           RETURN_TO_REVIEW = 1,
           SUCCESS = 2,
        }

        /// <summary>
        /// The setter is write-only. Besides keeping the strip for SetStatusMessage and ShowErrors,
        /// it hands the same strip to the server data facade as its status provider. Publish later
        /// sets that provider to null, so the facade reports to the strip again only after this
        /// setter runs again.
        /// </summary>
        public StatusStripPlusControl StatusStrip
        {
            set { statusStrip = value; serverDataFacade.StatusProvider = statusStrip; }
        }
        /// <summary>
        /// Set in SubmitChangesDone just before UpdateCompleted is raised, so handlers of that
        /// event can read the final outcome here.
        /// </summary>
        public SUBMITRESULT Result;

        private LPSResource Resource = null;
        private DataManagerProject DMP = null;

        /// <summary>
        /// These are the caller's own list objects, not copies made here. The phases index into
        /// them, and SubmitChangesDone clears Tasks, which empties the caller's list as well.
        /// </summary>
        private List<DMPTask> Tasks = null;
        private List<DMPResource> Resources = null;

        private DataManagerServerDataFacade serverDataFacade = new DataManagerServerDataFacade();

        /// <summary>
        /// Recreated at the start of each worker run. Every writer call merges its per-item results
        /// into it, and it feeds error handling, finalization and the server update.
        /// </summary>
        private ProjectUpdateResults UpdateResults = new ProjectUpdateResults();
        /// <summary>
        /// Follow-up transactions built by CheckForNewTasksResourcesWithErrors for details that
        /// failed on new tasks or resources. They reach the server only when a caller invokes
        /// SendNewTransactions.
        /// </summary>
        private List<LPSTransaction> NewTransactions = new List<LPSTransaction>();
        /// <summary>
        /// Handed to the writer on each task edit and task creation. When it holds entries, the
        /// task-change phase also revisits new tasks and passes them only the entries that belong
        /// to each task.
        /// </summary>
        private List<ChangeListDescriptor> skippedChanges = new List<ChangeListDescriptor>();

        /// <summary>
        /// Filled by DisableResourceWatcher so that EnableResourceWatcher resumes exactly the same
        /// subproject paths.
        /// </summary>
        private List<string> subprojects = null;
        
        /// <summary>
        /// Set when SaveProject actually attempts a save, and reset if the user gives up on it.
        /// SubmitChangesDone offers publishing only while it is true.
        /// </summary>
        private bool SaveHasHappened = false;
        
        /// <summary>
        /// Passes the plan file location with each message so the strip can show which file is
        /// being worked on; a null message clears the strip. A non-null message reads Resource, so
        /// it must only be called after Update has set it.
        /// </summary>
        private void SetStatusMessage(string message)
        {
            if (statusStrip != null)
            {
                if (message != null)
                    statusStrip.SetStatus(message, Resource.resource_data.original_file_location, true, true);
                else
                    statusStrip.SetStatus(null, null, false, false);
            }
        }

        private StatusStripPlusControl statusStrip = null;

        /// <summary>
        /// Navigation returned by the writer through its out parameter after each item. Only NEXT,
        /// PREV, DONE and CANCEL have their own branch in the phase loops; NONE, ACCEPT, REJECT and
        /// CLEAR fall to the default branch and advance like NEXT.
        /// </summary>
        public enum UserActions
        {
            NONE = 0,
            ACCEPT,
            REJECT,
            CLEAR,
            NEXT,
            PREV,
            DONE,
            CANCEL,
        }
        /// <summary>
        /// Phases of the walk in UpdateProject. Moving forward, the order is NEW_RESOURCES,
        /// RESOURCE_CHANGES, NEW_TASKS, TASK_CHANGES, then END. DONE and CANCEL stop the walk
        /// early, with success or failure respectively.
        /// </summary>
        private enum UpdateState
        {
            RESOURCE_CHANGES = 0,
            NEW_RESOURCES,
            TASK_CHANGES,
            NEW_TASKS,
            DONE,
            CANCEL,
            END,
        }

        /// <summary>
        /// FileShouldChange becomes true only when there are pending successes to save, and
        /// AbortAll is set by ShowErrors when the user aborts. CloseProject and SaveProject both
        /// read these flags, so the flags must be set before either of them runs.
        /// </summary>
        private bool FileShouldChange = false;
        private bool AbortAll = false;

        /// <summary>
        /// The plan writer. OpenProject creates it lazily, the first time an item needs a change,
        /// and CloseProject disposes and nulls it. Null means no plan is open, which is why each
        /// phase checks it before calling the writer.
        /// </summary>
        private IProjectUpdateWriter PP = null;
        /// <summary>
        /// Shared between the phase loops and the writer calls. Each writer call overwrites it
        /// through its out parameter, and the loop then reads it to choose the next index. When no
        /// item calls the writer, it keeps its last value, so a PREV keeps the walk stepping
        /// backwards.
        /// </summary>
        private UserActions action = UserActions.NEXT;

        /// <summary>
        /// Raised from the worker thread, not from the thread that called Update. Handlers that
        /// touch Windows Forms controls therefore have to marshal back to the UI thread.
        /// </summary>
        public event EventHandler UpdateCompleted = null;

        /// <summary>
        /// When false, no updater dialog is shown and items are picked only by user-made changes or
        /// deletions, not by suggested ones. Rejected selections are then checked inside each
        /// phase, and the closing save question is skipped.
        /// </summary>
        public bool InteractiveUpdate = true;                
        /// <summary>
        /// Extra transactions that UpdateTransactions sends along with the run's results; the list
        /// is cleared after sending.
        /// </summary>
        public List<LPSTransaction> Orphans = new List<LPSTransaction>();

        public ProjectUpdater()
        {
        }

        /// <summary>
        /// Returns false only when the file cannot be found and the user declines to retry. True
        /// means the worker thread has started, not that the update succeeded; the outcome arrives
        /// later through Result and UpdateCompleted.
        /// </summary>
        public bool Update(LPSResource resource, DataManagerProject dmp, List<DMPTask> tasks, List<DMPResource> resources)
        {
            Resource = resource;
            DMP = dmp;

            Tasks = tasks;
            Resources = resources;

            Logging.Log("Update: " + Resource.ToString() + " at " + Resource.resource_data.original_file_location);
            // A null from GetFileName is treated as the file being unreachable. The loop re-checks
            // after each Retry and ends only when the file is found or the user picks any other
            // button.
            while (Resource.GetFileName() == null)
            {
                DialogResult result = MessageBoxPlus.Show("File not found at " + Resource.resource_data.original_file_location + "." + Environment.NewLine + "Please make sure the file is accessible then try again.", "File not found", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                if (result != DialogResult.Retry)
                {
                    Logging.Log("Resource not accessible.");
                    return false;
                }
            }
            
            Statistics.Increment(Statistics.STATISTICS_FIELDS.STAT_UPDATE_COUNTER);
            
            // Watching of the plan and its subprojects, and reloading of DMP, are paused here.
            // They are resumed in SubmitChangesDone, which every path of the worker reaches.
            DisableResourceWatcher();

            SubmitChanges();
            return true;
        }

        private void SubmitChanges()
        {
            Logging.Log("SubmitChanges");
            SetStatusMessage("Updating project file: ");
            // The worker gets a single-threaded apartment because it shows Windows Forms dialogs
            // and message boxes and drives the plan writer. Update returns as soon as the thread
            // has started.
            Thread T = new Thread(new ThreadStart(SubmitChangesWorker));
            T.SetApartmentState(ApartmentState.STA);
            T.Start();
        }

        /// <summary>
        /// Common end of the worker. It runs on the worker thread and is called exactly once per
        /// run, from whichever exit path the worker takes.
        /// </summary>
        private void SubmitChangesDone(SUBMITRESULT result)
        {
            // The dialog is closed again here because the failed-walk path reaches this method
            // without passing through the close in SubmitChangesWorker.
            if (InteractiveUpdate)
            {
                ProjectUpdaterDialog.CloseProjectUpdaterDialog();
            }            
            Result = result;
            SetStatusMessage(null);            
            
           
            bool success = true;
            // Publish is offered only after a save. Its result is passed to EnableResourceWatcher
            // as updateLastChanged; when nothing was saved, true is passed.
            if(SaveHasHappened)
                success = Publish();

            EnableResourceWatcher(success);
            
            if (UpdateCompleted != null)
                UpdateCompleted(this, EventArgs.Empty);

            //Inorder to prevent the Data leak in the Data-Manager-Project,
            //clear the task list, set to null for immediate garbage collection.
            if (Tasks != null)
            {
                Tasks.Clear(); //Explicitly removes the reference on each of the task objects.
                Tasks = null;   //Reset the collection object to null.
            }
        }

        /// <summary>
        /// Runs on the worker thread. Per-run state is reset first, because the same instance keeps
        /// its fields between runs.
        /// </summary>
        private void SubmitChangesWorker()
        {
            Logging.Log("SubmitChangesWorker");
            SUBMITRESULT result = SUBMITRESULT.SUCCESS;

            // Update the projects
            UpdateResults = new ProjectUpdateResults();

            // Clearing PP and the flags ensures that CloseProject, SaveProject and
            // SubmitChangesDone see only this run's decisions.
            PP = null;
            
            FileShouldChange = false;
            AbortAll = false;
            SaveHasHappened = false;
            // On a failed or cancelled walk nothing is saved or sent to the server.
            // The plan is closed unsaved, SubmitChangesDone runs, then in interactive mode the
            // data is refreshed.
            if (!UpdateProject())
            {
                // FileShouldChange is still false from the reset above, so CloseProject discards
                // any edits already made to an opened plan.
                CloseProject();
                SubmitChangesDone(SUBMITRESULT.FAILED);                
                if(InteractiveUpdate)
                    DMP.Refresh(true);
                return;
            }

            if (InteractiveUpdate)
            {
                // In interactive mode the rejected-selection check runs once over every task and
                // resource after the walk. Non-interactive runs do the same check item by item
                // inside the phases.
                for (int i = 0; i < Tasks.Count; i++)
                {
                    CheckForRejected(Tasks[i]);
                }
                for (int i = 0; i < Resources.Count; i++)
                {
                    CheckForRejected(Resources[i]);
                }
            }
            // Need to close the form first, if we're in interactive mode
            if (InteractiveUpdate)
            {
                ProjectUpdaterDialog.CloseProjectUpdaterDialog();
            }
            
            // Errors reported by the writer lead to the error dialog. On abort, new-task ids are
            // reset and the plan is closed unsaved, which also skips the save and the server
            // update below. Otherwise, error details on new tasks and resources are split off into
            // follow-up transactions.
            if ((UpdateResults != null) && UpdateResults.ThereWasAtLeastOneError)
            {
               result = ShowErrors();
               if(AbortAll)
               {
                  ClearUpdates();
                  CloseProject(); 
               }
               else
                  CheckForNewTasksResourcesWithErrors();
            }
            
            if (!AbortAll)
            {
                // Worked case: two pending successes give FileShouldChange true and a save. Zero
                // pending successes leave the file untouched, though rejections and orphans can
                // still be sent below.
                FileShouldChange = (UpdateResults != null) && (UpdateResults.PendingSuccesses.Count != 0);
                // The save must come before the close: CloseProject decides from FileShouldChange
                // whether to keep the edits, and SaveProject clears that flag when the user
                // abandons a failed save.
                bool saveResult = SaveProject();                                           

                CloseProject();

                if (!saveResult)
                {
                    SubmitChangesDone(SUBMITRESULT.FAILED);                    
                    return;
                }

                // The server is updated when there are changes, or when there are orphan
                // transactions in the public Orphans list or on DMP. Pending successes are
                // finalized only here, after a successful save.
                if (((UpdateResults != null) && UpdateResults.hasChanges()) || ((Orphans != null) && (Orphans.Count > 0)) || ((DMP != null) && (DMP.OrphanTransactions != null) && (DMP.OrphanTransactions.Count > 0)))
                {
                    // Need to finalize all the successfull things now since we know we have successfully
                    // saved the project file.
                    foreach (ProjectUpdateResults.SetOfPendingSuccesses S in UpdateResults.PendingSuccesses)
                    {
                        // A pending set with no Property finalizes every change on its task; one
                        // with a Property finalizes only that property. Sets without a Task are
                        // skipped.
                        if (S.Task != null)
                        {
                            if (S.Property == null)
                            {
                                UpdateResults.Successfull.AddRange(S.Task.FinalizeChanges());
                            }
                            else
                            {
                                UpdateResults.Successfull.AddRange(S.Task.FinalizeThisProperty(S.Property));
                            }
                        }
                    }
                    UpdateTransactions();
                }
            }
            
            SubmitChangesDone(result);
        }

        /// <summary>
        /// Runs right before the plan is closed unsaved on abort. For each successful or failed
        /// transaction that creates a new task, it sets TaskUniqueId back to 0; other transactions
        /// are left unchanged.
        /// </summary>
        private void ClearUpdates()
        {
            for (int i = 0; i < UpdateResults.Successfull.Count; i++)
            {
                LPSTransaction currentTransaction = UpdateResults.Successfull[i];
                if (currentTransaction.IsNewTask)
                {
                    currentTransaction.TaskUniqueId = 0;
                }
            }
            List<LPSTransaction> failures = UpdateResults.GetAllFailedTransactions();
            for (int i = 0; i < failures.Count; i++)
            {
                LPSTransaction currentTransaction = failures[i];
                if (currentTransaction.IsNewTask)
                {
                    currentTransaction.TaskUniqueId = 0;
                }
            }               
        }

        /// <summary>
        /// Creates the writer, opens the plan and, in interactive mode, the updater dialog. Returns
        /// false whenever the user cancels a retry prompt, and callers then end the walk with
        /// failure.
        /// </summary>
        private bool OpenProject()
        {
            Logging.Log("Opening Project file: " + Resource.resource_data.original_file_location);
            SetStatusMessage("Opening project file: ");
            string extention = IOServices.GetExtension(Resource.resource_data.original_file_location);
            DialogResult result;
            try
            {
                // Writer choice: ProjectPlugin when the UseLPToUpdateProjectPlans setting is off
                // or the file has an mpp extension, and ProjectUpdaterWriterMPXJ otherwise.
                // Example: with the setting on, an mpp file still gets ProjectPlugin, while a
                // non-mpp file gets the MPXJ writer.
                if ((!Properties.Settings.Default.UseLPToUpdateProjectPlans) || IOServices.IsMppFile(extention))
                {
                    PP = new ProjectPlugin();
                }
                else
                {
                    PP = new ProjectUpdaterWriterMPXJ();
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
                PP = null;
                
                // If creating the writer throws, a file for which IsMsdpiFile is true gets a Retry
                // option. Retry turns the setting on and switches to ProjectUpdaterWriterMPXJ, and
                // the setting stays on for later updates in this process. Every other case shows
                // the error and fails.
                if (!Properties.Settings.Default.UseLPToUpdateProjectPlans && IOServices.IsMsdpiFile(extention))
                {
                    result = MessageBoxPlus.Show("Failed to launch MS Project. Please make sure MS Project is installed on" + Environment.NewLine
                        + "this machine or click Retry to switch to using LiveProject to update your" + Environment.NewLine
                        + "xml project files directly. *" + Environment.NewLine + Environment.NewLine
                        + "* NOTE: This feature is currently in Beta. Please enable Beta-features at" + Environment.NewLine
                        + "your own risk." + Environment.NewLine
                        + "They are not thoroughly tested and may undergo major changes." + Environment.NewLine
                        + "However they are included in the hopes that they may be of use" + Environment.NewLine
                        + "to some users, hopefully even you." + Environment.NewLine
                        + "Please report any problems to support@vendor.example." + Environment.NewLine + Environment.NewLine
                        + "Error: " + e.Message, "Failed to open MS Project", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button2);
                    if (result != DialogResult.Retry)
                    {
                        return false;
                    }
                    Properties.Settings.Default.UseLPToUpdateProjectPlans = true;
                    PP = new ProjectUpdaterWriterMPXJ();
                }
                else
                {
                    MessageBoxPlus.Show("Failed to launch MS Project. Please make sure MS Project is installed on this machine." + Environment.NewLine
                        + Environment.NewLine
                        + "Error: " + e.Message, "Failed to open MS Project", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            
            // A ProjectPlugin that reports an ErrorMessage right after construction is replaced by
            // a new one on each Retry; the MPXJ writer skips this check.
            if (PP is ProjectPlugin)
            {
                while (PP.ErrorMessage != null)
                {
                    result = MessageBoxPlus.Show(PP.ErrorMessage, "Failed to open MS Project", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
                    if (result != DialogResult.Retry)
                    {
                        return false;
                    }
                    PP = new ProjectPlugin();
                }
            }
            // Opening is retried until it succeeds or the user cancels. An empty ErrorMessage
            // falls back to a generic text.
            while (!PP.OpenProjectFile(Resource.resource_data.original_file_location))
            {
                Logging.Log("Failed to open: " + Resource.resource_data.original_file_location);
                String message = PP.ErrorMessage;
                if (String.IsNullOrEmpty(message))
                {
                    message = "Failed to open MS Project file.";
                }
                result = MessageBoxPlus.Show(message, "Failed to open MS Project file", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
                if (result != DialogResult.Retry)
                {
                    // The plan never opened, so the failed walk must not close whatever file is
                    // active.
                    PP.Dispose();
                    PP = null;
                    return false;
                }
            }

            if (InteractiveUpdate)
            {
                // Creating the dialog is a separate call, and this thread then polls every 100 ms
                // until Instance exists, because the writer is given that instance as its
                // UpdaterDialog.
                ProjectUpdaterDialog.CreateProjectUpdaterDialog();
                while (ProjectUpdaterDialog.Instance == null)
                {
                    Thread.Sleep(100);
                }                
                ProjectUpdaterDialog.Instance.ProjectFile = Resource.resource_data.original_file_location;
                PP.UpdaterDialog = ProjectUpdaterDialog.Instance;
            }
            // Called once per opened plan, after the dialog is attached and before any item is
            // edited.
            PP.PreprocessProjectInformation(DMP);
            return true;
        }

        /// <summary>
        /// Calls CloseFile(false) when nothing should change or the run was aborted. Calls
        /// CloseFile(true) when changes exist and CloseProjectAfterUpdate is on, and makes no
        /// CloseFile call otherwise. The plan application is then quit or minimized according to
        /// that setting, and the result of that last call is returned. With no writer, it returns
        /// false.
        /// </summary>
        private bool CloseProject()
        {
            bool result = false;

            if (PP != null)
            {
                if (!FileShouldChange || AbortAll)
                {
                    result = PP.CloseFile(false);
                }
                else if (Properties.Settings.Default.CloseProjectAfterUpdate)
                {
                    result = PP.CloseFile(true);
                }
                if (Properties.Settings.Default.CloseProjectAfterUpdate)
                {
                    result = PP.QuitProject(false);
                }
                else
                {
                    result = PP.MinimizeProject();
                }
                // Disposing and nulling PP lets the next OpenProject start from scratch, and a
                // second CloseProject call returns false without touching the writer.
                PP.Dispose();
                PP = null;
            }

            return result;
        }

        /// <summary>
        /// Resource-change phase: edits existing resources that have changes. Moving forward it
        /// goes up from index 0; entered with PREV it starts at the last resource and goes down.
        /// User-deleted and new resources are left to UpdateNewResources. Returns false, stopping
        /// the walk, on a failed open or edit or on CANCEL.
        /// </summary>
        private bool UpdateResourceChanges(ref UpdateState nextState)
        {
            int index = 0;
            // Example: entered with PREV and three resources, the phase visits indexes 2, 1 and 0,
            // then steps to -1 and hands over to NEW_RESOURCES.
            if ((action == UserActions.PREV) && (Resources.Count > 0))
            {
                index = (Resources.Count - 1);
            }

            while (index < Resources.Count)
            {
                DMPResource currentResource = Resources[index];
                if (!currentResource.isDeletedByUser() && !currentResource.isNew)
                {
                    // If this is the interactive update and this resource has changes relevant to us
                    if ((InteractiveUpdate && currentResource.HasChanges) || currentResource.isChangedByUser())
                    {
                        // The plan is opened only on the first item that needs it, so a run with
                        // nothing to change never starts the writer.
                        if (PP == null)
                        {
                            if(!OpenProject())
                                return false;
                            SetStatusMessage("Updating project file: ");
                        }

                        if (!EditResource(currentResource))
                            return false;
                    }
                }
                // Non-interactive runs check rejected selections for every visited resource,
                // including those skipped above, because the post-walk pass in SubmitChangesWorker
                // runs only in interactive mode.
                if (!InteractiveUpdate)
                {
                    CheckForRejected(currentResource);
                }

                switch (action)
                {
                    case UserActions.NEXT:
                        index++;
                        break;

                    case UserActions.PREV:
                        index--;
                        if (index < 0)
                        {
                            nextState = UpdateState.NEW_RESOURCES;
                            return true;
                        }
                        break;

                    case UserActions.DONE:
                        nextState = UpdateState.DONE;
                        return true;

                    case UserActions.CANCEL:
                        nextState = UpdateState.CANCEL;
                        return false;

                    default:
                        index++;
                        break;
               }
            }
            // Moving forward past the last resource leads to the new-task phase.
            nextState = UpdateState.NEW_TASKS;
            return true;
        }

        /// <summary>
        /// New-resource phase, the first of the walk. Adds new resources and deletes those
        /// suggested for deletion or deleted by the user, going down from the last index when
        /// moving forward. Example with three resources: moving forward visits 2, 1 and 0, then
        /// hands over to RESOURCE_CHANGES.
        /// </summary>
        private bool UpdateNewResources(ref UpdateState nextState)
        {
            int index = Resources.Count - 1;
            if (action == UserActions.PREV)
            {
                index = 0;
            }

            // The Count check matters when the phase is entered with PREV on an empty list: index
            // starts at 0, and the check keeps Resources[0] from being read.
            while (index >= 0 && Resources.Count > 0)
            {
                DMPResource currentResource = Resources[index];
                // Interactive runs act on any resource with changes or a suggested deletion.
                // Non-interactive runs act only on resources the user changed or deleted.
                if (currentResource.isNew && ((InteractiveUpdate && currentResource.HasChanges) || currentResource.isChangedByUser()))
                {
                    if (PP == null)
                    {
                        if (!OpenProject())
                            return false;
                        SetStatusMessage("Updating project file: ");
                    }

                    if (!AddResource(currentResource, index))
                    {
                        return false;
                    }
                }
                else if ((InteractiveUpdate && currentResource.isDeleteSuggested(false)) || currentResource.isDeletedByUser())
                {
                    if (PP == null)
                    {
                        if (!OpenProject())
                            return false;
                        SetStatusMessage("Updating project file: ");
                    }

                    if (!DeleteResource(currentResource, index))
                    {
                        return false;
                    }
                }
                if (!InteractiveUpdate)
                {
                    CheckForRejected(currentResource);
                }

                switch (action)
                {
                    case UserActions.NEXT:
                        index--;
                        break;

                    case UserActions.PREV:
                        index++;	// Cannot go back from the first screen since this is the frist
                        // Stepping back past the first screen resets to the last index with action
                        // NEXT, since there is no earlier phase to return to.
                        if (index >= Resources.Count)
                        {
                            index = Resources.Count - 1;
                            action = UserActions.NEXT;
                        }
                        break;

                    case UserActions.DONE:
                        nextState = UpdateState.DONE;
                        return true;

                    case UserActions.CANCEL:
                        nextState = UpdateState.CANCEL;
                        return false;

                    default:
                        index--;
                        break;
                }
            }
            // Reached when moving forward past index 0; RESOURCE_CHANGES is the next block in
            // UpdateProject.
            nextState = UpdateState.RESOURCE_CHANGES;
            return true;
        }

        /// <summary>
        /// Task-change phase, the last before END. Edits existing tasks that have changes. New
        /// tasks are revisited only while skippedChanges holds entries, and the result of that
        /// re-edit does not stop the walk.
        /// </summary>
        private bool UpdateTaskChanges(ref UpdateState nextState)
        {
            int index = 0;
            if ((action == UserActions.PREV) && (Tasks.Count > 0))
            {
                index = (Tasks.Count - 1);
            }

            while (index < Tasks.Count)
            {
                DMPTask currentTask = Tasks[index];
                if (!currentTask.isDeletedByUser())
                {
                    // Only actually show the dialog if it has any changes relevant to us
                    if ((InteractiveUpdate && currentTask.HasChanges) || currentTask.isChangedByUser())
                    {
                        if (!currentTask.isNew)
                        {
                            if (PP == null) // May be null if it was not a new task/resource
                            {
                                if (!OpenProject())
                                    return false;
                                SetStatusMessage("Updating project file: ");
                            }

                            if (!EditTask(currentTask, null))
                                return false;
                        }
                        else if (skippedChanges.Count > 0)
                        {
                            // A new task already got its plan entry in UpdateNewTasks. Here only
                            // the skipped changes that are in the task's own change list are
                            // passed, and the return value is not checked.
                            EditTask(currentTask, skippedChanges);
                        }
                    }
                }
                if (!InteractiveUpdate)
                {
                    CheckForRejected(currentTask);
                }

                switch (action)
                {
                    case UserActions.NEXT:
                        index++;
                        break;

                    case UserActions.PREV:
                        index--;
                        if (index < 0)
                        {
                            // Stepping back past the first task returns to the new-task phase.
                            nextState = UpdateState.NEW_TASKS;
                            return true;
                        }
                        break;

                    case UserActions.DONE:
                        nextState = UpdateState.DONE;
                        return true;

                    case UserActions.CANCEL:
                        nextState = UpdateState.CANCEL;
                        return false;

                    default:
                        index++;
                        break;
                }
            }
            // END leads UpdateProject to ask, in interactive mode, whether to save.
            nextState = UpdateState.END;
            return true;
        }

        /// <summary>
        /// New-task phase. Adds new tasks and deletes tasks suggested for deletion or deleted by
        /// the user, going down from the last index when moving forward. The index is passed on so
        /// AddTask and DeleteTask can look back for a subproject summary task.
        /// </summary>
        private bool UpdateNewTasks(ref UpdateState nextState)
        {
            int index = Tasks.Count - 1;
            if (action == UserActions.PREV)
            {
                index = 0;
            }

            while (index >= 0)
            {
                DMPTask currentTask = Tasks[index];
                // Only actually show the dialog if it has any changes relevant to us
                if (currentTask.isNew && ((InteractiveUpdate && currentTask.HasChanges) || currentTask.isChangedByUser()))
                {
                    if (PP == null)
                    {
                        if (!OpenProject())
                            return false;
                        SetStatusMessage("Updating project file: ");
                    }

                    if (!AddTask(currentTask, index))
                    {
                        return false;
                    }
                }
                else if ((InteractiveUpdate && currentTask.isDeleteSuggested(false)) || currentTask.isDeletedByUser())
                {
                    if (PP == null)
                    {
                        if (!OpenProject())
                            return false;
                        SetStatusMessage("Updating project file: ");
                    }

                    if (!DeleteTask(currentTask, index))
                    {
                        return false;
                    }
                }
                if (!InteractiveUpdate)
                {
                    CheckForRejected(currentTask);
                }

                switch (action)
                {
                    case UserActions.NEXT:
                        index--;
                        break;

                    case UserActions.PREV:
                        index++;	// Cannot go back from the first screen since this is the frist
                        if (index >= Tasks.Count)
                        {
                            // Moving backwards past the highest index leaves this phase for
                            // RESOURCE_CHANGES, the phase before it.
                            nextState = UpdateState.RESOURCE_CHANGES;
                            return true;
                        }
                        break;

                    case UserActions.DONE:
                        nextState = UpdateState.DONE;
                        return true;

                    case UserActions.CANCEL:
                        nextState = UpdateState.CANCEL;
                        return false;

                    default:
                        index--;
                        break;
                }
            }
            nextState = UpdateState.TASK_CHANGES;
            return true;
        }

        /// <summary>
        /// Drives the phases. Each block runs only when state matches it, and each phase sets the
        /// next state. A phase that points to an earlier block falls through the remaining checks
        /// and is picked up on the next pass of the loop. Example: an all-forward run goes
        /// NEW_RESOURCES, RESOURCE_CHANGES, NEW_TASKS, TASK_CHANGES and END within one pass.
        /// </summary>
        private bool UpdateProject()
        {
            // The action is reset to NEXT so that each run starts forward, whatever the last
            // action of a previous run was.
            action = UserActions.NEXT;
            UpdateState state = UpdateState.NEW_RESOURCES;
            while (true)
            {
                if (state == UpdateState.NEW_RESOURCES)
                {
                    if (!UpdateNewResources(ref state))
                        return false;
                }

                if (state == UpdateState.RESOURCE_CHANGES)
                {
                    if (!UpdateResourceChanges(ref state))
                        return false;
                }

                if (state == UpdateState.NEW_TASKS)
                {
                    if (!UpdateNewTasks(ref state))
                        return false;
                }

                if (state == UpdateState.TASK_CHANGES)
                {
                    if (!UpdateTaskChanges(ref state))
                        return false;
                }

                if (state == UpdateState.DONE)
                    return true;
                if (state == UpdateState.CANCEL)
                    return false;
                
                if (state == UpdateState.END)
                {
                    // Non-interactive runs finish here without asking. Only a Yes answer ends an
                    // interactive walk at END.
                    if (InteractiveUpdate && MessageBoxes.QuestionNoMoreSuggestionsSaveProject(null) != DialogResult.Yes)
                    {
                        // Skip almost to the end and move backwards at the end wards, hence going back to the last step
                        state = UpdateState.TASK_CHANGES;
                        action = UserActions.PREV;
                    }
                    else
                    {
                        return true;
                    }
                }
            }            
        }

        /// <summary>
        /// Saves only when there are pending successes and no abort. Returns false only when the
        /// user cancels a failed save; a run with nothing to save, or a failed publish that the
        /// user stops, still returns true.
        /// </summary>
        private bool SaveProject()
        {
            if (FileShouldChange && !AbortAll)
            {
                // SaveHasHappened is set before the first attempt and reset only if the user gives
                // up. SubmitChangesDone therefore offers publishing after any save that eventually
                // succeeded.
                SaveHasHappened = true;
                SetStatusMessage("Saving project file: ");
                // Update it with all the changes
                PP.RestoreProjectWindow(false);

                while (!PP.SaveFile())
                {
                    PP.RestoreProjectWindow(false);
					string message = PP.ErrorMessage;
                    if (String.IsNullOrEmpty(message))
                    {
                        message = "Failed to save project file.";
                    }
                    if (MessageBoxPlus.Show(message, "Error saving project file", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) != DialogResult.Retry)
                    {
                        FileShouldChange = false;
                        SaveHasHappened = false;
                        return false;
                    }
                }
                
                // Publishing through the writer happens only with PublishProjectAfterUpdate on. It
                // is separate from Publish in this class, which goes through the server data
                // facade.
                if (Properties.Settings.Default.PublishProjectAfterUpdate)
                {
                  PP.RestoreProjectWindow(false);
                   //Retry loop for publishing in the case of file being updated not being able to be published                   
                      while (!PP.PublishProjectToServer())
                      {
                         PP.RestoreProjectWindow(false);
                         string message = PP.ErrorMessage;
                         if (String.IsNullOrEmpty(message))
                         {
                            message = "Failed to publish project file.";
                         }
                        if (MessageBoxPlus.Show(message, "Error Publishing", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) != DialogResult.Retry)
                        {   
                            break;
                        }
                    }

                }                
             }
            return true;
        }


        /// <summary>
        /// Edits one task through the writer. With changes null, the writer gets null for the list.
        /// With a list, only entries also found in task.changes are kept. Example: skippedChanges
        /// holds A, B and C, and the task's changes hold B and D, so only B is passed. If none
        /// match, the writer is not called and the method returns true.
        /// </summary>
        private bool EditTask(DMPTask task, List<ChangeListDescriptor> changes)
        {
            ProjectUpdateResults results;
            List<ChangeListDescriptor> localCopy = null;
            if (changes != null)
            {
                localCopy = new List<ChangeListDescriptor>(changes);
                localCopy.RemoveAll(delegate(ChangeListDescriptor CLD)
                {
                    return (!task.changes.Contains(CLD));
                });
                if (localCopy.Count == 0)
                    return true;
            }            
            // The writer fills results and sets action. Results are merged only on success; on
            // failure the writer's message is shown and false ends the walk.
            if (PP.EditTaskWithChanges(task, localCopy, skippedChanges, out results, out action))
            {
                UpdateResults.add(results);
                return true;
            }
            MessageBoxPlus.Show(PP.ErrorMessage, "Failed to edit task", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// Edits one existing resource through the writer, merging its results on success. A
        /// failure shows the writer's message and stops the walk.
        /// </summary>
        private bool EditResource(DMPResource resource)
        {
            ProjectUpdateResults results;
            if (PP.EditResourceWithChanges(resource, out results, out action))
            {
                UpdateResults.add(results);
                return true;
            }
            MessageBoxPlus.Show(PP.ErrorMessage, "Failed to edit resource", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// Adds a new task. For a task flagged TaskSubProjectTask, it walks back from this task's
        /// index to the nearest task flagged TaskExternalProjectSummaryTask and passes that task's
        /// TaskOriginalSubprojectPath. Example: if tasks 3 and 4 follow summary task 2, adding task
        /// 4 checks indexes 4, 3 and 2, then uses task 2's path.
        /// </summary>
        private bool AddTask(DMPTask task, int index)
        {
            String subprojectPath = null;
            if(task.TaskSubProjectTask)
            {
                int statrtIndex = index;
                for( ; statrtIndex >= 0; statrtIndex--)
                {
                    if(Tasks[statrtIndex].TaskExternalProjectSummaryTask)
                        break;
                }
                if(Tasks[statrtIndex].TaskExternalProjectSummaryTask)
                    subprojectPath = Tasks[statrtIndex].TaskOriginalSubprojectPath;
            }
            ProjectUpdateResults results;

            // The task is passed by reference, so the writer can replace the reference held here.
            // It also sets the next action.
            if (PP.CreateNewTask(ref task, subprojectPath, skippedChanges, out results, out action))
            {
                UpdateResults.add(results);
                return true;
            }

            MessageBoxPlus.Show(PP.ErrorMessage, "Failed to add task", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
        }

        /// <summary>
        /// Adds one new resource through the writer, which can replace the resource reference and
        /// sets the next action. A failure shows the writer's message and stops the walk.
        /// </summary>
        private bool AddResource(DMPResource resource, int index)
        {
            ProjectUpdateResults results;
            if (PP.CreateNewResource(ref resource, out results, out action))
            {
                UpdateResults.add(results);
                return true;
            }
            MessageBoxPlus.Show(PP.ErrorMessage, "Failed to add resource", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
        }

        /// <summary>
        /// Deletes a task using the same backward lookup for a subproject path as AddTask.
        /// </summary>
        private bool DeleteTask(DMPTask task, int index)
        {
            String subprojectPath = null;
            if(task.TaskSubProjectTask)
            {
                int statrtIndex = index;
                for( ; statrtIndex >= 0; statrtIndex--)
                {
                    if(Tasks[statrtIndex].TaskExternalProjectSummaryTask)
                        break;
                }
                if(Tasks[statrtIndex].TaskExternalProjectSummaryTask)
                    subprojectPath = Tasks[statrtIndex].TaskOriginalSubprojectPath;
            }
            ProjectUpdateResults results;
            if (PP.DeleteTask(ref task, subprojectPath, out results, out action))
            {
                UpdateResults.add(results);
                return true;
            }

            MessageBoxPlus.Show(PP.ErrorMessage, "Failed to delete task", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
        }

        /// <summary>
        /// Deletes one resource through the writer and merges its results. A failure shows the
        /// writer's message and stops the walk.
        /// </summary>
        private bool DeleteResource(DMPResource resource, int index)
        {
            ProjectUpdateResults results;
            if (PP.DeleteResource(ref resource, out results, out action))
            {
                UpdateResults.add(results);
                return true;
            }
            MessageBoxPlus.Show(PP.ErrorMessage, "Failed to delete resource", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
        }

        /// <summary>
        /// For each change where the user made a selection but left SelectedValue null, the change
        /// is finalized through FinalizeChanges with ACCEPTED status and no value. The returned
        /// transactions go into UpdateResults.Rejected, which UpdateTransactions sends later. Items
        /// without changes are skipped.
        /// </summary>
        private void CheckForRejected(DMBase task)
        {
            if (task.HasChanges)
            {
                for (int i = 0; i < task.changes.Count; i++)
                {
                    ChangeListDescriptor CLD = task.changes[i];
                    if (CLD.UserMadeSelection && (CLD.SelectedValue == null))
                    {
                        UpdateResults.Rejected.AddRange(task.FinalizeChanges(ref CLD, TD_STATUS.ACCEPTED, null));
                    }
                }
            }
        }

        /// <summary>
        /// Collects every transaction touched by this run without duplicates, using Contains. It
        /// marks the fully resolved ones complete and sends all of them to the server. Afterwards
        /// it clears Failures, Successfull and Orphans, and leaves Rejected, PendingSuccesses and
        /// DMP.OrphanTransactions as they are.
        /// </summary>
        private void UpdateTransactions()
        {
            // Update the transactions on the server side
            LiveProjectServer server = new LiveProjectServer();

            List<LPSTransaction> allFinished = new List<LPSTransaction>();
            foreach (LPSTransaction T in UpdateResults.Successfull)
            {
                if (!allFinished.Contains(T))
                {
                    allFinished.Add(T);
                }
            }
            foreach (LPSTransaction T in UpdateResults.Rejected)
            {
                if (!allFinished.Contains(T))
                {
                    allFinished.Add(T);
                }
            }
            foreach (ProjectUpdateResults.SetOfFailures f in UpdateResults.Failures)
            {
                if (f.Failures != null)
                {
                    foreach (LPSTransaction T in f.Failures)
                    {
                        if (!allFinished.Contains(T))
                        {
                            allFinished.Add(T);
                        }
                    }
                }
            }
            foreach (LPSTransaction T in Orphans)
            {
                if (!allFinished.Contains(T))
                {
                    allFinished.Add(T);
                }
            }
            foreach(LPSTransaction T in DMP.OrphanTransactions)
            {
                if (!allFinished.Contains(T))
                {
                    allFinished.Add(T);
                }
            }
            
            // This is a bit of a brute force way to discover which transactions where done
            // and which are orphans. Since there are not more that a couple of hundred lines of
            // transaction details, this is acceptable performance-wise
            allFinished.ForEach(delegate(LPSTransaction T)
            {
                // A transaction is marked complete only when none of its details is PENDING,
                // ERROR or ORPHAN. return leaves the delegate for this transaction only, so tags
                // on details after the first unresolved one are not cleared.
                if (T.transaction_data.details != null)
                {
                    foreach (ServerTransactionDetail TD in T.transaction_data.details)
                    {
                        TD.tag = null;
                        if (TD.status == TD_STATUS.PENDING || TD.status == TD_STATUS.ERROR || TD.status == TD_STATUS.ORPHAN)
                        {
                            return;
                        }
                    }
                }
                T.transaction_data.complete = true;
            });

           {
             bool RetryUpdateTransactions = true;           
             
             while (RetryUpdateTransactions)
             {
                 // The loop repeats while ShowErrorMessage returns true, sending the same full
                 // list again on each retry.
                 LPSReturnStatus update_status = server.ActionOnTransaction(allFinished);
                 RetryUpdateTransactions = update_status.ShowErrorMessage(false, true);  
             }
           }

          allFinished.Clear();
          
          if (UpdateResults.Failures!=null)
          {
            UpdateResults.Failures.Clear();
          }

          if (UpdateResults.Successfull!=null)
          {
            UpdateResults.Successfull.Clear();
          }
          Orphans.Clear();
        }

        /// <summary>
        /// Sends each transaction in NewTransactions, wrapping every detail in
        /// LPSTransactionDetails. A failed send is retried while the error prompt asks for it. Once
        /// the user declines, false is returned and later transactions are not sent. The list is
        /// not cleared here.
        /// </summary>
        public bool SendNewTransactions()
        {
            Logging.Log("SendNewTransactions");
            LiveProjectServer server = new LiveProjectServer();
            bool retry = true;

            for (int i = 0; i < NewTransactions.Count; i++)
            {
                LPSTransaction T = NewTransactions[i];
                List<LPSTransactionDetails> details = new List<LPSTransactionDetails>();
                foreach (ServerTransactionDetail TD in T.transaction_data.details)
                {
                    details.Add(new LPSTransactionDetails(TD));
                };

                while (retry)
                {
                    LPSReturnStatus server_status = server.SendTransaction(T, details);
                    if (server_status.Success)
                    {
                        break;
                    }
                    retry = server_status.ShowErrorMessage(false, true);
                    if (!retry)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the transaction-problem dialog on top and maps its answer. Retry returns to review
        /// without aborting, so the worker still saves. Cancel turns every ERROR detail of the
        /// failed transactions into REJECTED and counts as success. Abort, or any other answer,
        /// returns to review and sets AbortAll, which discards the plan edits.
        /// </summary>
        private SUBMITRESULT ShowErrors()
        {
            SUBMITRESULT result = SUBMITRESULT.SUCCESS;

            if (statusStrip != null)
                statusStrip.SetStatus(null, null, false, false);

            Statistics.Increment(Statistics.STATISTICS_FIELDS.STAT_FAILED_UPDATES);

            TransactionProblemSavingDialog errorDialog = new TransactionProblemSavingDialog();
            errorDialog.TopMost = true;

            switch (errorDialog.ShowDialog())
            {
                case DialogResult.Retry:
                    result = SUBMITRESULT.RETURN_TO_REVIEW;
                    break;

                case DialogResult.Cancel:
                    // Changed so all transactions with error will be changed to rejected
                    List<LPSTransaction> failures = UpdateResults.GetAllFailedTransactions();
                    foreach(LPSTransaction T in failures)
                    {
                        for (int i = 0; i < T.transaction_data.details.Length; i++)
                        {
                            if (T.transaction_data.details[i].status == TD_STATUS.ERROR)
                            {
                                T.transaction_data.details[i].status = TD_STATUS.REJECTED;
                            }
                        }
                    }
                    result = SUBMITRESULT.SUCCESS;
                    break;

                case DialogResult.Abort:
                default:
                    result = SUBMITRESULT.RETURN_TO_REVIEW;
                    AbortAll = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// For failed transactions that create a new task or resource, moves each ERROR detail into
        /// a follow-up transaction. The original detail is marked REJECTED with an explanatory
        /// error text. A clone goes into a new transaction for the same project resource, queued in
        /// NewTransactions, with one follow-up per failed transaction that has at least one error.
        /// </summary>
        private void CheckForNewTasksResourcesWithErrors()
        {
            foreach (ProjectUpdateResults.SetOfFailures failures in UpdateResults.Failures)
            {
                for (int i = 0; i < failures.Failures.Count; i++)
                {
                    LPSTransaction T = failures.Failures[i];
                    if (T.IsNewTask || T.IsNewResource)
                    {
                        // Check which details have errors
                        if (T.transaction_data.details != null)
                        {
                            LPSTransaction colectT = null;
                            List<ServerTransactionDetail> collectD = null;
                            List<ServerTransactionDetail> detailsBackup = new List<ServerTransactionDetail>(T.transaction_data.details);
                            // The index runs from last to first, so the clones are collected in
                            // reverse order. Example: with four details where indexes 1 and 3 are
                            // ERROR, the clone of 3 is added before the clone of 1, and the
                            // originals at 1 and 3 become REJECTED.
                            for (int j = detailsBackup.Count - 1; j >= 0; j--)
                            {
                                ServerTransactionDetail TD = T.transaction_data.details[j];
                                if (TD.status == TD_STATUS.ERROR)
                                {
                                    ServerTransactionDetail newDetail = LPSTransactionDetails.CloneDetail(TD);
                                    // The clone's transaction_id is zeroed so it no longer carries
                                    // the failed transaction's id.
                                    newDetail.transaction_id = 0;
                                    // Update old detail and move it to the new transaction
                                    TD.status = TD_STATUS.REJECTED;
                                    TD.error_text = "Auto-rejected by LiveProject - see error message below.";

                                    if (colectT == null)
                                    {
                                        colectT = new LPSTransaction();
                                        collectD = new List<ServerTransactionDetail>();
                                        if (T.IsNewTask)
                                        {
                                            colectT.transaction_data.transaction_type = TRANSACTION_TYPES.PROJECT_CHANGE;
                                        }
                                        else
                                        {
                                            colectT.transaction_data.transaction_type = TRANSACTION_TYPES.PROJECT_CHANGE_RESOURCE;
                                        }
                                        colectT.transaction_data.resource_id = Resource.resource_data.resource_id;
                                        colectT.transaction_data.comment = string.Empty;
                                    }
                                    collectD.Add(newDetail);
                                }
                            }
                            // Now change the succesful transaction to be rejected errors and reinsert them
                            if (colectT != null)
                            {
                                // The failed transaction's details array is rebuilt from the list
                                // taken before the loop, and the clones become the new
                                // transaction's details.
                                T.transaction_data.details = detailsBackup.ToArray();
                        
                                colectT.transaction_data.details = collectD.ToArray();
                                NewTransactions.Add(colectT);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Publishes the plan and its file-based subprojects through the server data facade after a
        /// save. Returns false when Resource is null, when the user declines or when the connection
        /// check fails. Otherwise it returns true once PublishResources has been called, whatever
        /// that call's outcome.
        /// </summary>
        private bool Publish()
        {
            Logging.Log("Publish");
            if (Resource == null)
            {
                Logging.Log("Resource == null!");
                return false;
            }
            // Building the log line is wrapped so that an exception there is logged and cannot
            // stop the publish.
            try
            {
              Logging.Log("Resource: " + Resource.ToString() + " at " + Resource.resource_data.original_file_location);
            }
            catch(Exception e)
            {
              Logging.Log(e);
            }
            

            // Unless AutoPublishAfterUpdate is on, the user is asked first. Ticking the box turns
            // auto-publishing on for later runs, and any answer other than OK cancels.
            if (!Properties.Settings.Default.AutoPublishAfterUpdate)
            {
                using (MessageCheckBox msgCheckbox = new MessageCheckBox())
                {
                    msgCheckbox.Message = strings.questionProjectFileUpdatedPublishFileOnServer;
                    msgCheckbox.MessageBoxTitle = strings.ApplicationName;
                    msgCheckbox.CheckBoxText = strings.questionAlwaysAutoPublishAfterUpdates;
                    msgCheckbox.OKButtonText = strings.buttonYes;
                    msgCheckbox.CancelButtonText = strings.buttonNo;
                    DialogResult result = msgCheckbox.ShowDialog();
                    
                    if (result != DialogResult.OK)
                    {
                        Logging.Log("Publish declined.");
                        return false;
                    }
                    if (msgCheckbox.IsChecked)
                    {
                        Properties.Settings.Default.AutoPublishAfterUpdate = true;
                    }
                }
            }

            // The connection check comes after the question, so a declined publish makes no
            // network check. On failure, the user is told how to publish later.
            if (LiveProjectServer.CheckConnection(true).data.status != STATUS_TYPES.SUCCESS)
            {
                Logging.Log("Network connection not available. Publish cancelled.");
                MessageBoxPlus.Show("To publish this file later, go to LiveProject Explorer, " + Environment.NewLine + "right-click on the file and select Publish.",
                    "Publish Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            serverDataFacade.PublishExtendedErrorMessage = "To publish this file later, go to LiveProject Explorer, " + Environment.NewLine + "right-click on the file and select Publish.";
            // Setting StatusProvider to null detaches the facade from the status strip for this
            // and later publishes, until StatusStrip is set again.
            serverDataFacade.StatusProvider = null;

            List<LPSResource> publishResources = new List<LPSResource>();
            publishResources.Add(Resource);
            if ((DMP != null) && (DMP.SubProjectDMPs != null))
            {
                foreach (DataManagerProject subProject in DMP.SubProjectDMPs)
                {
                    DataEncapsulator DEO = subProject.Source;
                    // Only sources whose runtime type is exactly DataEncapsulatorFile count, since
                    // derived types fail this GetType comparison. Subprojects for which
                    // GetServerSubproject returns null are left out.
                    if ((DEO != null) && (DEO.GetType() == typeof(DataEncapsulatorFile)))
                    {
                        DataEncapsulatorFile F = (DataEncapsulatorFile)DEO;
                        string filename = F.GetFileName();
                        string filepathname = IOServices.GetFileName(filename);
                        LPSResource serverResource = subProject.GetServerSubproject(Resource, filename, filepathname, true);
                        if (serverResource != null)
                            publishResources.Add(serverResource);
                    }
                }
            }
            serverDataFacade.PublishResources(publishResources, false);
            Logging.Log("ProjectUpdater: after publish resources. Setting resources to null.");
            publishResources = null;
            return true;
        }

        /// <summary>
        /// Returns the file names of subprojects whose source is exactly a DataEncapsulatorFile.
        /// The list is empty when DMP is null.
        /// </summary>
        private List<string> GetSubprojects()
        {
            List<string> result = new List<string>();
            if (DMP != null)
            {
                foreach (DataManagerProject sub in DMP.SubProjectDMPs)
                {
                    DataEncapsulator DEO = sub.Source;
                    if ((DEO != null) && (DEO.GetType() == typeof(DataEncapsulatorFile)))
                    {
                        DataEncapsulatorFile F = (DataEncapsulatorFile)DEO;
                        result.Add(F.GetFileName());
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Pauses automatic queries on the plan file and on each file-based subproject, and pauses
        /// reloading on DMP. The subproject list is stored in a field so EnableResourceWatcher
        /// resumes the same paths even if DMP's subprojects change in the meantime.
        /// </summary>
        private void DisableResourceWatcher()
        {
            Logging.Log("DisableResourceWatcher");
            subprojects = GetSubprojects();

            if (Resource != null)
            {
                foreach (string s in subprojects)
                {
                    if (ResourceWatcher.Instance != null)
                    {
                        ResourceWatcher.Instance.DisableAutoQuery(s);
                    }
                }
                if (ResourceWatcher.Instance != null)
                {
                    ResourceWatcher.Instance.DisableAutoQuery(Resource.resource_data.original_file_location);
                }                
            }
            if (DMP != null)
            {
                DMP.DisableReload();
            }
        }

        /// <summary>
        /// Resumes what DisableResourceWatcher paused, passing updateLastChanged for each path,
        /// then drops the stored subproject list. It iterates that list, which only
        /// DisableResourceWatcher fills, so it must follow a call to that method.
        /// </summary>
        private void EnableResourceWatcher(bool updateLastChanged)
        {
            Logging.Log("EnableResourceWatcher");
            if (Resource != null)
            {
                foreach (string s in subprojects)
                {
                    if (ResourceWatcher.Instance != null)
                    {
                        ResourceWatcher.Instance.EnableAutoQuery(s, updateLastChanged);
                    }
                }
                if (ResourceWatcher.Instance != null)
                {
                    ResourceWatcher.Instance.EnableAutoQuery(Resource.resource_data.original_file_location, updateLastChanged);
                }
                subprojects.Clear();
                subprojects = null;
            }
            if (DMP != null)
            {
                DMP.EnableReload();
            }
        }

        /// <summary>
        /// Handler for a closing notification from ProjectPlugin. Only closings reported as
        /// user-initiated show the prompt. Pressing Cancel sets cancel to true; OK, or a closing
        /// not started by the user, leaves cancel unchanged.
        /// </summary>
        private void PP_ProjectClosingEvent(ProjectPlugin sender, bool userClosed, ref bool cancel)
        {
            if (userClosed)
            {
                string Message = "Closing Project while an update is in progress will cause the update\nto fail and could leave your Project in a bad state. Press OK to continue\nto close Project or Cancel to cancel the closing to allow the update to finish.";
                DialogResult Result = MessageBoxPlus.Show(Message, "Are you sure?", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (Result == DialogResult.Cancel)
                {
                    cancel = true;
                }
            }
        }
    }
}
