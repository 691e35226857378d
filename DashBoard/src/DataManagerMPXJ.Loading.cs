/*
 * Loads a project file into this data manager and builds its cached task, resource and project
 * data. LoadData takes the file from the first source. It unlocks a secure project file with the
 * current, stored or requested password, then parses the file with the MPXJ MPX or MSPDI reader
 * chosen by extension, falling back to the MPP binary reader, and leaves the parsed model in mpx.
 * After a successful parse it marks the data valid and calls CacheAllData, which turns the model
 * into DMP tasks, resources, relations and project dates, and then hands over to the base class. A
 * timer started before parsing can ask the user to abort; the answer sets userCancelledLoading,
 * which the caching loops and hierarchy walks poll and turn into an exception. The finally block
 * removes the timer, releases mpx and flushes memory whatever the outcome.
 */
using Logging = ObraRo.Logging;
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using net.sf.mpxj;

using MelnoTia.LiveProject.UI;

using NGenerics.DataStructures;

namespace DashBoard
{
	partial class DataManagerMPXJ : DataManagerProject
	{
        /// <summary>
        /// The file to load comes from the first entry of Sources, cast to DataEncapsulatorFile.
        /// Success is reported only through CurrentValidity and the exception field; nothing is
        /// thrown to the caller from inside the main try.
        /// </summary>
        protected override void LoadData(DataEncapsulator source)
		{
			if (this.Disposed) return;
			// Validity is cleared before any other check, so every early return and every failure
			// below leaves the manager marked invalid. It turns true only once a model has been
			// parsed.
			this.CurrentValidity = false;

 			// With no sources nothing is parsed and no timer is created.
 			if ((this.Sources == null) || (this.Sources.Count == 0)) 
			{
				return;
			}

            // Custom task fields are gathered again for each load, so fields from a previously
            // loaded file are not carried over.
            customTaskFields.Clear();
            			
			this.encapsulator = (DataEncapsulatorFile)this.Sources[0];
			string sourceFilename = this.encapsulator.GetFileName();

            // These per-load flags start false. AllowUserScheduledDurations is turned on only by
            // the MPP branch. userCancelledLoading can be set by the timer handler while this load
            // runs.
            passwordProtected = false;
            this.AllowUserScheduledDurations = false; 
            userCancelledLoading = false;
            // The notes are read through RichTextBoxes made on this (often a pool) thread; making a
            // control installs a Windows Forms context on the thread, which Mono's own awaits on
            // that pool thread then wait on for ever. The thread's context is put back at the end.
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;

            try
            {
                // System.Timers.Timer takes its interval in milliseconds, so the setting is a
                // millisecond timeout. The timer is created here but started only after any
                // secure-file unlocking, so time spent unlocking does not count towards the
                // warning.
                this.loadTimer = new System.Timers.Timer(DashBoard.Properties.Settings.Default.ProjectLoadingWarningTimeout);
                // Elapsed is raised on a thread-pool thread, not on the loading thread. The
                // handler therefore talks to this load only through userCancelledLoading and
                // showingAbortLoadingQuery.
                this.loadTimer.Elapsed += new System.Timers.ElapsedEventHandler(loadTimer_Elapsed);

			// The encapsulator's filename lock is held for the whole parse and caching. Any other
			// code that locks FilenameLock waits until this load is finished.
			lock(this.encapsulator.FilenameLock)
			{
				// A null or empty name, or a file that no longer exists, skips loading without an
				// error. Validity stays false, and the finally block still runs.
				if ((sourceFilename != null) && (sourceFilename != string.Empty) 
					&& System.IO.File.Exists(sourceFilename))
				{
					try
					{
						// The exception field holds the most recent failure of this load for
						// callers to inspect.
						exception = null;
                        // The format is decided by the extension of the URI name, not of the local
                        // file name.
                        string uriFilename = this.encapsulator.GetURIName();
                        string extension = Path.GetExtension(uriFilename);

                        // When the file is secure, its decrypted bytes are placed in
                        // projectStream, and every reader below reads that stream instead of the
                        // path.
                        bool isMemoryStreamLoaded = false;
                        java.io.InputStream projectStream = null;
                        

						// A secure file must pass three gates: the premium feature, a readable
						// secure container and a valid participant password. If any gate fails,
						// mpx is cleared and the method returns with the data invalid.
						if (ObraRo.SecureFile.IsSecureFileExtension(extension))
						{
                            IsSecureFile = true;
                            // Passing false to IsAllowed is part of the feature check. Without the
                            // premium feature, a secure file is never opened.
                            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE, false))
                            {
                                mpx = null;
                                return;
                            }
                            SecureProject = (ObraRo.SecureProjectFile)
                                ObraRo.SecureFile.GetSecureFile(sourceFilename, true);
                            // A null result from GetSecureFile ends the load with the data
                            // invalid.
                            if (SecureProject == null)
                            {
                                mpx = null;
                                return;
                            }

                            string password = string.Empty;
                            // If the current password is rejected, credentials stored for this
                            // file name are used next. If there are none, a password is requested
                            // and this load ends with passwordProtected set. If the current
                            // password is accepted, it is stored as the viewer credentials for
                            // this file, so later loads can find it.
                            if ((((ObraRo.SecureFile)SecureProject).ValidateParticipantPassword(this.SecureFilePassword) == false))
                                //the false means no rights at all in the file - was returning true for people with rights to modify milestones
                            {
                                if (SecureFileCredentialsOrganizer.Instance.TryGetViewerCredentials(sourceFilename, ref password))
                                {
                                    SecureFilePassword = password;
                                }
                                else
                                {
                                    this.passwordProtected = true;
                                    this.RequestPassword(PasswordType.SECUREFILE_PASSWORD);
                                    mpx = null;
                                    return;
                                }
                            }
                            else
                            {
                                SecureFileCredentialsOrganizer.Instance.AddViewerCredentials(sourceFilename, SecureFilePassword);
                            }

                            // Column visibility comes from the secure file. For plain files both
                            // lists are cleared below, so columns hidden by an earlier secure file
                            // do not stay hidden.
                            this.visibleTaskColumns = this.SecureProject.GetVisibleTaskColumns();
                            this.visibleResourceColumns = this.SecureProject.GetVisibleResourceColumns();

                            // The decrypted project bytes are wrapped in a Java
                            // ByteArrayInputStream, because the MPXJ readers take a
                            // java.io.InputStream.
                            projectStream = new java.io.ByteArrayInputStream(((ObraRo.SecureFile)this.SecureProject).GetFileData(this.SecureFilePassword));
                            isMemoryStreamLoaded = true;
                            // The extension is recomputed from the URI name with
                            // IOServices.GetExtension instead of Path.GetExtension before the
                            // format checks below choose a reader.
                            extension = ObraRo.IOServices.GetExtension(uriFilename);
						}
                        else
                        {
                            IsSecureFile = false;
                            SecureProject = null;
                            this.visibleTaskColumns.Clear();
                            this.visibleResourceColumns.Clear();
                            this.passwordProtected = false;
                        }
                        
                        // The warning timer starts here and runs through parsing and caching until
                        // the finally block stops it.
                        loadTimer.Start();



						// The MPX and MSPDI branches log failures of both Java and .NET exception
						// types and leave mpx null. That sends the file on to the MPP reader below
						// instead of ending the load. Both branches set checkForRTFNotes to false.
						if (ObraRo.IOServices.IsMpxFile(extension))
						{
                            #region Load mpx
                            try
                            {
                                global::net.sf.mpxj.mpx.MPXReader reader = new global::net.sf.mpxj.mpx.MPXReader();
                                if (isMemoryStreamLoaded)
                                {
                                    mpx = reader.read(projectStream);
                                }
                                else
                                {
                                    mpx = reader.read(sourceFilename);
                                }
                                checkForRTFNotes = false;
                            }
                            catch (java.lang.Exception e)
                            {
                                exception = e;
                                Logging.Log(e.toString());
                                mpx = null;
                            }
                            catch (System.Exception e)
                            {
                                exception = e;
                                Logging.Log(e);
                                mpx = null;
                            }
                            #endregion
                        }

						else if (ObraRo.IOServices.IsMsdpiFile(extension))
						{
                            #region Load Microsoft Project Server XML
                            // The MSPDI reader is used when the extension names a Project XML
                            // file. It reads the decrypted stream for secure files and the path
                            // otherwise, with the same failure handling as the MPX branch.
                            try
                            {
                                global::net.sf.mpxj.mspdi.MSPDIReader reader = new global::net.sf.mpxj.mspdi.MSPDIReader();
                                if (isMemoryStreamLoaded)
                                {
                                    mpx = reader.read(projectStream);
                                }
                                else
                                {
                                    mpx = reader.read(sourceFilename);
                                }
                                checkForRTFNotes = false;
                            }
                            catch (java.lang.Exception e)
                            {
                                exception = e;
                                Logging.Log(e.toString());
                                mpx = null;
                            }
                            catch (System.Exception e)
                            {
                                exception = e;
                                Logging.Log(e);
                                mpx = null;
                            }
                            #endregion
                        }


						// This block is reached when the extension matched neither MPX nor MSPDI,
						// or when either of those readers failed. In both cases the file is then
						// tried as an MPP binary.
						if (mpx == null)
						{
                            #region Load Microsoft Project 2000 binary
                            try
                            {
                                global::net.sf.mpxj.mpp.MPPReader reader = new global::net.sf.mpxj.mpp.MPPReader();
                                // Raw timephased data and preserved note formatting are requested.
                                // Because notes keep their formatting, checkForRTFNotes is set to
                                // true only on this path. projectPassword lets a protected MPP
                                // open once a password has been supplied after an earlier
                                // RequestPassword.
                                reader.setUseRawTimephasedData(true);
                                reader.setPreserveNoteFormatting(true);
                                reader.setReadPassword(projectPassword);
                                if (isMemoryStreamLoaded)
                                {
                                    mpx = reader.read(projectStream);
                                }
                                else
                                {
                                    mpx = reader.read(sourceFilename);
                                }

                                // User-scheduled durations are allowed only when the reader
                                // reports MPP file type 14. Any other type leaves the value false
                                // from the reset above.
                                this.AllowUserScheduledDurations = 
                                    (mpx.getMppFileType() == 14);

                                checkForRTFNotes = true;
                            }
                            catch (global::net.sf.mpxj.MPXJException e)
                            {
                                exception = e;
                                Logging.Log(e.toString());
                                Logging.Log(e.InnerException);
                                // Password protection is recognised by the exact text of the
                                // exception message. Only the first message text triggers a
                                // password request. Either way mpx becomes null, so the load stops
                                // at the check below.
                                if (e.getMessage() == "File is password protected. Please enter password.")
                                {
                                    this.passwordProtected = true;
                                    this.RequestPassword(PasswordType.PROJECT_PASSWORD);
                                }
                                else if (e.getMessage() == "File is password protected") //the mpp library doesn't always produce the same error message
                                {
                                    this.passwordProtected = true;
                                }
                                mpx = null;
                            }
                            catch (java.lang.Exception e)
                            {
                                exception = e;
                                Logging.Log(e.toString());
                                mpx = null;
                            }
                            catch (System.Exception e)
                            {
                                exception = e;
                                Logging.Log(e);
                                mpx = null;
                            }
                            #endregion
                        }
						// Every reader failed, so the load ends here with the data invalid and the
						// last failure in exception.
						if (mpx == null)
						{
							return;
						}
						// Validity is set before caching. CacheAllData throws on a cancel or on a
						// failed caching step, and the catches below turn that back to false.
						this.CurrentValidity = true;

						// The parsed model in mpx must still be set when CacheAllData runs,
						// because it reads the model directly. The finally block releases the
						// model afterwards.
						this.CacheAllData();
						
						// The base class receives the encapsulator only after caching has
						// succeeded. A throw from CacheAllData skips this call.
						base.LoadData(this.encapsulator);

                    }

                    catch (java.lang.Exception e)
					{
						// Caching failures end up here, including the user-cancel exceptions and
						// the wrapped "Caching project data failed." exception. They are logged
						// and recorded, the data is marked invalid, and nothing is rethrown.
						exception = e;
						this.CurrentValidity = false;
						Logging.Log(e);
					}
					catch (System.Exception e)
					{
						exception = e;
						this.CurrentValidity = false;
						Logging.Log(e);
					}

				}
			}
            }
            finally
            {
                // If the abort query is still on screen when loading ends, it is closed by its
                // title. The timer is then stopped, disposed and set to null. A late Elapsed
                // callback sees null and returns at once.
                if (this.loadTimer != null)
                {
                    if (this.showingAbortLoadingQuery) MessageBoxPlus.CloseMessageBox(abortLoadingQueryTitle);
                    this.loadTimer.Stop();
                    this.loadTimer.Dispose();
                    this.loadTimer = null;
                }
                // The parsed MPXJ model is released after every load, whether it succeeded or
                // failed. Only the cached DMP data stays in memory.
                mpx = null;
                ObraRo.MemoryManagementServices.FlushMemory(true);
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
		}

        /// <summary>
        /// Runs on a timer thread when the configured loading time has passed. The timer is stopped
        /// while the question is on screen, so the question cannot stack. OK asks for cancellation.
        /// Cancel restarts the timer for another full interval.
        /// </summary>
        private void loadTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            const MessageBoxPlus.MessageBoxModality abortLoadingQueryModality = MessageBoxPlus.MessageBoxModality.StickyWindow;


            // After the load finishes, LoadData's finally block sets the timer to null, so a
            // callback that was already queued does nothing.
            if (this.loadTimer == null) return;

            try
            {
                this.loadTimer.Stop();
                // While the subprojects-not-found note is on screen the question is skipped. The
                // timer was just stopped and is not restarted, so no further warning comes for
                // this load.
                if (this.showingSubprojectsNotFoundNote) return;

                // This flag lets LoadData's finally block close the question if loading ends while
                // the question is still open.
                this.showingAbortLoadingQuery = true;
                Logging.Log("Warning: project '" + FileName + "' is taking a long time to load.");
                string message = "Project '" + FileName + "' has been loading for a long time." + Environment.NewLine + Environment.NewLine + "This could be because the project is extremely large or due to a problem in LiveProject." + Environment.NewLine + Environment.NewLine + "We recommend you inform MelnoTia of this potential problem." + Environment.NewLine + Environment.NewLine + "Click OK To abort the loading or cancel to allow the loading to continue.";
                if (MessageBoxPlus.Show(
                    message,
                    abortLoadingQueryTitle,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning,
                    abortLoadingQueryModality) == DialogResult.OK)
                {
                    // Choosing OK does not interrupt the MPXJ reader. The flag is only polled by
                    // CacheAllData and the hierarchy walks, which then throw "User cancelled
                    // loading." and the load ends invalid.
                    this.userCancelledLoading = true;
                }
                else
                {
                    // The timer is checked for null again, because the load may have finished and
                    // disposed it while the question was open.
                    if (this.loadTimer != null) this.loadTimer.Start();
                }
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            // The flag is cleared even when showing the box threw, because the catch above only
            // logs the error.
            this.showingAbortLoadingQuery = false;
        }

        

		/// <summary>
		/// Builds the cached DMP model from mpx in a fixed order. First the raw MPXJ lists are
		/// read, then the alias maps, calendars, project, resource, subproject, task and column
		/// data are built. After that, a post-processing block links assignments, relations,
		/// subprojects and dates. Finally it reports bad items, drops the raw lists and evaluates
		/// task alarms against the previous task data. It throws on cancel, and it throws when
		/// post-processing failed.
		/// </summary>
		private void CacheAllData()
		{
			if (this.Disposed) return;
			if (userCancelledLoading)
			{
				throw new Exception("User cancelled loading.");
			}
			
			// The previous task data is kept so that alarms can compare each task's old and new
			// values after taskData has been replaced.
			DMPTaskData oldTask = this.taskData;
								
			// The bad-item lists are reported in dialogs after caching, and the assignment map is
			// refilled by GetResourceData. All three are cleared so that entries from an earlier
			// load do not carry over.
			this.badResources.Clear();
			this.badTasks.Clear();
			
			this.resourceTaskAssignments.Clear();
			
            

            // The raw lists tasks, resources and subProjects are cleared and set to null after
            // post-processing. Any step that needs the MPXJ objects must run before that cleanup.
            readTasks();
			readResourcePoolTasks();
			readResources();
			readSubProjects();

			// The alias maps have to be read here, while mpx still holds the parsed model.
			this.taskAliasMap = this.mpx.getTaskFieldAliasMap();
			this.resourceAliasMap = this.mpx.getResourceFieldAliasMap();

			GetCustomFieldValueLists();
			GetBaseCalendarData();
			GetProjectData();
			GetResourceData(); //Create Resource Assignments
			GetSubProjectData(); //May create unique id resource and task maps
			ResolveCalendars();
            GetGanttData();
			GetTaskData();
			if (this.IsResourcePool)
			{
				GetResourceData(); //Update Resource Assignments
			}
			GetColumnData();

			// A failure inside the post-processing block is logged and held here. Reporting,
			// cleanup and alarm evaluation still run afterwards, and the failure is rethrown,
			// wrapped, at the end. Failures in the steps above propagate at once.
			Exception cacheException = null;

			try
			{
                taskData.GetUniqueIDTaskMap();
                resourceData.GetUniqueIDResourceMap();
				
				if (resourceData != null)
				{
					List<DMPResource> rsrcs = resourceData.Resources;
					foreach(DMPResource res in rsrcs)
					{
                        if (userCancelledLoading)
                        {
                            throw new Exception("User cancelled loading.");
                        }
                        if (resourceTaskAssignments.ContainsKey(res))
						{
							// The assignments gathered for this resource during GetResourceData
							// are converted into its assignment list.
							res.TaskResourceAssignments = ConvertTaskAssignments(resourceTaskAssignments[res]);
						}
						// For a resource-pool resource, each assignment is replaced by the task's
						// own assignment with the same resource name, found through the task's
						// original unique ID and project file. If that task exists but has no such
						// assignment, the assignment is dropped. If the task is not found, or the
						// lookup throws, the pool assignment is kept.
						if (res.IsFromResourcePool)
						{
							DMPAssignmentSeparatorList assigns = new DMPAssignmentSeparatorList();
							foreach(DMPAssignment assign in res.TaskResourceAssignments)
							{
								DMPAssignment taskAssign = null;
								try
								{
									DMPTask task = assign.Task;
									if (task != null)
									{
                                        task = GetTaskByOriginalUniqueIDAndProject(task.TaskProjectFile, task.TaskOriginalUniqueID);
										if (task != null)
										{
											taskAssign = task.GetAssignment(res.ResourceName); 
											if (taskAssign == null)
											{
												continue;
											}
										}
									}
								}
								catch(Exception exception)
								{
									Logging.Log(exception);
                                }
								if (taskAssign == null)
								{
									assigns.Add(assign);
								}
								else
								{
									assigns.Add(taskAssign);
								}
							}
							res.TaskResourceAssignments = assigns;
						}

                        // DMP is set on each assignment before Refresh is called on it.
                        res.TaskResourceAssignments.ForEach(delegate(DMPAssignment assignment)
                        {
                            assignment.DMP = this;
                            assignment.Refresh();
                        });


                        // With the setting off, assignments to resource-pool tasks are removed
                        // from the resource's list. They are still kept on the tasks themselves.
                        if (!DashBoard.Properties.Settings.Default.ShowResourcePoolOnlyAssignments)
                        {
                            res.TaskResourceAssignments.RemoveAll(
                            delegate(DMPAssignment assignment)
                            {
                                return (assignment.Task != null) && assignment.Task.IsResourcePoolTask;
                            });
                        }
					}	
				}

				if (taskData != null)
				{
					// Successor lists are rebuilt from the predecessor lists below. They are
					// cleared first so that successors are not added twice.
					taskData.ClearSuccessors();
					List<DMPTask> stasks = taskData.Tasks;
                    // Circular child links are removed before anything below walks the task tree.
                    this.ValidateTaskHierarchy(stasks);

                    for (int i = stasks.Count - 1; i >= 0 ; i--)
                    {
                        if (userCancelledLoading)
                        {
                            throw new Exception("User cancelled loading.");
                        }
                        DMPTask stask = stasks[i];
                        stask.DMP = this;
						// The parent is looked up by its unique ID. A task without a loaded parent
						// keeps its current TaskParentTaskName.
						DMPTask ptask = GetTask(stask.TaskParentUniqueID);
						if (ptask != null)
						{
							stask.TaskParentTaskName = ptask.TaskName;
						}

                        // Each task assignment is also placed on its resource. If the resource
                        // does not already hold this assignment, any resource-pool assignment for
                        // the same task is removed first, so the task's own assignment replaces it
                        // rather than appearing twice.
                        stask.TaskResourceAssignments.ForEach(delegate(DMPAssignment assignment)
                        {
                            if (assignment != null)
                            {
                                assignment.DMP = this;
                                assignment.Refresh();
                                DMPResource res = assignment.Resource;
                                if ((res != null) && (res.TaskResourceAssignments.ContainsAssignment(assignment) == false))
                                {
                                    res.TaskResourceAssignments.RemoveResourcePoolAssignmentByTask(assignment.Task);
                                    res.TaskResourceAssignments.Add(assignment);
                                }
                            }
                        });

						if (stask.TaskPredecessorList != null)
						{
							// Predecessor relations come in holding the unique ID from the file.
							// Each is resolved within the same project file to the loaded task,
							// and TaskID and UniqueTaskID are rewritten to the loaded IDs, with
							// the file's ID kept in OriginalUniqueTaskID. For example, file ID 7
							// loaded as unique ID 1007 gives UniqueTaskID 1007 and
							// OriginalUniqueTaskID 7. For external tasks, the subproject path and
							// subproject ID are used instead. Unresolved predecessors are left
							// unchanged and get no successor.
							foreach(DMPRelation predrel in stask.TaskPredecessorList)
							{											
								DMPTask predecessorTask = GetTaskByOriginalUniqueID(
																    stask.TaskProjectFile, 
																    predrel.UniqueTaskID);
								if (predecessorTask != null)
								{
									predrel.TaskID = predecessorTask.TaskID;
                                    if (predecessorTask.TaskExternalTask)
                                    {
                                        predrel.SubprojectPath = predecessorTask.TaskProjectName;
                                        predrel.TaskID = predecessorTask.TaskSubprojectID;
                                    }
 									predrel.OwnerPath = stask.TaskProjectFile;
                                    predrel.OriginalUniqueTaskID = predecessorTask.TaskOriginalUniqueID;
                                    predrel.UniqueTaskID = predecessorTask.TaskUniqueID;
                                    
                                    #region KD-325 - Predecessor-Successor Lag
                                    // The matching successor relation on the predecessor is built
                                    // by reversing the predecessor relation, with the same
                                    // relation type. Its lag is a new DMPDuration built from the
                                    // predecessor's lag, and its owner is the predecessor's
                                    // project file.
                                    DMPRelation succrel = predrel.RevertDirection(stask.TaskID, stask.TaskUniqueID, predrel.TypeOfRelation);
                                    succrel.OriginalUniqueTaskID = stask.TaskOriginalUniqueID;
                                    succrel.OwnerPath = predecessorTask.TaskProjectFile;
                                    succrel.LagTime = new DMPDuration(predrel.LagTime);
                                    if (stask.TaskExternalTask)
                                    {
                                        succrel.SubprojectPath = stask.TaskProjectName;
                                        succrel.TaskID = stask.TaskSubprojectID;
                                    }
                                    #endregion
                                    predecessorTask.TaskSuccessorList.Add(succrel);
								}
							}
						}
						// GetTaskState runs after the task's relations and assignments are linked.
						GetTaskState(stask);
					}

                    // Finish-date rollup failures are only logged, so a bad hierarchy does not
                    // abort caching.
                    try
                    {
                        UpdateTaskFinishDates(stasks);
                    }
                    catch (Exception exception)
                    {
                        Logging.Log(exception);
                    }

					// Project start and finish are the extremes over outline-level-1 tasks and
					// external project summary tasks. The MaxValue and MinValue sentinels mean no
					// valid date was found, and they are tested below.
					DateTime projStart = DateTime.MaxValue;
					DateTime projFinish = DateTime.MinValue;
                    for (int i = stasks.Count - 1; i >= 0; i--)
                    {
                        if (userCancelledLoading)
                        {
                            throw new Exception("User cancelled loading.");
                        }
                        DMPTask stask = stasks[i];
						if ((stask.TaskOutlineLevel == 1) || stask.TaskExternalProjectSummaryTask)
						{
							if (stask.TaskStart.isValid && (projStart > stask.TaskStart.Date))
							{
								projStart = stask.TaskStart.Date;
                                // When an external project summary task extends the project start,
                                // its dates are pushed up through every ancestor, stopping before
                                // the root with unique ID 0. Ancestors are only widened: an
                                // ancestor finishing on day 10 above a summary finishing on day 15
                                // is moved to day 15.
                                if (stask.TaskExternalProjectSummaryTask)
                                {
                                    DMPTask parent = stask.GetParentTask();
                                    while ((parent != null) && (0 != parent.TaskUniqueID))
                                    {
                                        if (parent.TaskFinish.CompareTo(stask.TaskFinish) < 0) parent.TaskFinish = new DMPDateTime(stask.TaskFinish);
                                        if (parent.TaskStart.CompareTo(stask.TaskStart) > 0) parent.TaskStart = new DMPDateTime(stask.TaskStart);
                                        parent = parent.GetParentTask();
                                    }
                                }
                            }

						}
						if ((stask.TaskOutlineLevel == 1) || stask.TaskExternalProjectSummaryTask)
						{
							if (stask.TaskFinish.isValid && (projFinish < stask.TaskFinish.Date))
							{
								projFinish = stask.TaskFinish.Date;
								// The same widening of ancestors happens when an external project
								// summary task extends the project finish.
								if (stask.TaskExternalProjectSummaryTask)
                                {
                                    DMPTask parent = stask.GetParentTask();
                                    while ((parent != null) && (0 != parent.TaskUniqueID))
                                    {
                                        if (parent.TaskFinish.CompareTo(stask.TaskFinish) < 0) parent.TaskFinish = new DMPDateTime(stask.TaskFinish);
                                        if (parent.TaskStart.CompareTo(stask.TaskStart) > 0) parent.TaskStart = new DMPDateTime(stask.TaskStart);
                                        parent = parent.GetParentTask();    
                                    }
                                }
							}
						}

						// An external placeholder task that has a loaded counterpart in its
						// subproject is removed. First, the successor entry on each of its
						// predecessors and the predecessor entry on each of its successors are
						// pointed at the subproject task, by unique ID and owner path.
						if (stask.TaskExternalTask)
						{
                            DMPTask subtask = GetTaskByOriginalUniqueID(stask.TaskProjectName, stask.TaskSubprojectUniqueID);
							if (subtask != null)
							{
                                stask.TaskPredecessorList.ForEach(delegate(DMPRelation predecessorRelation)
                                {
                                    DMPTask subproject_pred_task = GetTaskByOriginalUniqueID(stask.TaskProjectFile, predecessorRelation.UniqueTaskID);
                                    if (subproject_pred_task == null) return;
                                    DMPRelation subproject_pred_succ = subproject_pred_task.TaskSuccessorList.Find(
                                        delegate(DMPRelation relation)
                                        {
                                            return (relation.UniqueTaskID == stask.TaskUniqueID);
                                        });
                                    if (subproject_pred_succ == null) return;
                                    subproject_pred_succ.UniqueTaskID = subtask.TaskUniqueID;
                                    subproject_pred_succ.OwnerPath = subtask.TaskProjectFile;
                                });
                                stask.TaskSuccessorList.ForEach(delegate(DMPRelation successorRelation)
                                {
                                    DMPTask subproject_succ_task = GetTask(successorRelation.UniqueTaskID);
                                    if (subproject_succ_task == null) return;
                                    DMPRelation subproject_succ_pred = subproject_succ_task.TaskPredecessorList.Find(
                                        delegate(DMPRelation relation)
                                        {
                                            return (relation.UniqueTaskID == stask.TaskUniqueID);
                                        });
                                    if (subproject_succ_pred == null) return;
                                    subproject_succ_pred.UniqueTaskID = subtask.TaskUniqueID;
                                    subproject_succ_pred.OwnerPath = subtask.TaskProjectFile;
                                });

								taskData.RemoveTask(stask);
							}
						}
					}

					// The computed start is written to both the project record and the root task
					// with unique ID 0, when they exist.
					if (projStart != DateTime.MaxValue)
					{
						DMPProject proj = this.projectData.GetProject();
						if (proj != null) proj.ProjectStartDate = projStart;
						DMPTask task = taskData.GetTask(0);
						if (task != null)
						{
							task.TaskStart = new DMPDateTime(projStart, this);
						}
					}

					// The computed finish is written to the project record and the root task in
					// the same way.
					if (projFinish != DateTime.MinValue)
					{
						DMPProject proj = this.projectData.GetProject();
						if (proj != null) proj.ProjectFinishDate = projFinish;
						DMPTask task = taskData.GetTask(0);
						if (task != null)
						{
							task.TaskFinish = new DMPDateTime(projFinish, this);
						}
					}


					// A resource with a non-zero subproject unique ID duplicates a master
					// resource. Assignments on both resources that match the duplicate's original
					// unique ID and name, compared case-insensitively in the current culture, are
					// pointed at the master's unique ID, and the duplicate is then removed. If no
					// master is found, the resource is kept.
					if (resourceData != null)
					{
						List<DMPResource> res = resourceData.Resources;
						for (int i = res.Count - 1; i >= 0; i--) 
						{
                            if (userCancelledLoading)
                            {
                                throw new Exception("User cancelled loading.");
                            }
                            DMPResource resource = res[i];
							resource.DMP = this;
							if (resource.ResourceSubprojectUniqueID != 0)
							{
								DMPResource masterResource = GetResource(resource.ResourceSubprojectUniqueID);
								if (masterResource != null)
								{
									for (int j = resource.TaskResourceAssignments.Count - 1; j >= 0; j--)
									{
                                        DMPAssignment resAssignment = resource.TaskResourceAssignments[j];
                                        if ((resAssignment.ResourceUniqueID == resource.ResourceOriginalUniqueID) &&
                                            resAssignment.ResourceName.Equals(resource.ResourceName, StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            resAssignment.ResourceUniqueID = masterResource.ResourceUniqueID;
                                        }
                                    }

                                    for (int j = masterResource.TaskResourceAssignments.Count - 1; j >= 0; j--)
                                    {
                                        DMPAssignment resAssignment = masterResource.TaskResourceAssignments[j];
                                        if ((resAssignment.ResourceUniqueID == resource.ResourceOriginalUniqueID) &&
                                            resAssignment.ResourceName.Equals(resource.ResourceName, StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            resAssignment.ResourceUniqueID = masterResource.ResourceUniqueID;
                                        }
                                    }

                                    resourceData.RemoveResource(resource);
								}
							}
							// Work and overallocation are updated for every resource in the list,
							// including one that was just removed.
							resource.UpdateWork();
							resource.UpdateOverallocation();
						}
					}

				
					// Each task gets the distinct, non-empty groups and initials of its assigned
					// resources, in assignment order. For example, groups "Eng", "Eng" and "" give
					// the single entry "Eng". Assignments whose resource unique ID no longer
					// resolves are skipped.
					foreach (DMPTask stask in stasks)
					{
						if (userCancelledLoading)
						{
							throw new Exception("User cancelled loading.");
						}
						SeparatorList<string> slist = new SeparatorList<string>();
						SeparatorList<string> ilist = new SeparatorList<string>();

						foreach (DMPAssignment assign in stask.TaskResourceAssignments)
						{
							DMPResource resource = this.GetResource(assign.ResourceUniqueID);
							if (resource != null)
							{
								if ((resource.ResourceGroup != String.Empty)
									&& (slist.Contains(resource.ResourceGroup) == false))
								{
									slist.Add(resource.ResourceGroup);
								}
								if ((resource.ResourceInitials != String.Empty)
									&& (ilist.Contains(resource.ResourceInitials) == false))
								{
									ilist.Add(resource.ResourceInitials);
								}
							}
						}
						stask.TaskResourceGroup = slist.ToString();
						stask.TaskResourceInitials = ilist.ToString();
					}



					//Must be done post tasks, which detects resource subprojects
					//Remove parent references for external subprojects
					for (int i = this.subProjectDMPs.Count - 1; i >= 0; i--)
					{
						// The loop runs from the end so that RemoveAt does not shift the indexes
						// still to be visited.
						if (this.IsParentProject(this.subProjectDMPs[i]))
						{
							this.subProjectDMPs.RemoveAt(i);
						}
					}

                    {
                        // The project's actual duration, duration and percent complete are taken
                        // from the root summary task, if it exists.
                        DMPTask summaryTask = this.GetTask(0);
                        if (summaryTask != null)
                        {
                            DMPProject projproj = this.projectData.GetProject();
                            if (projproj != null)
                            {
                                projproj.ProjectActualDuration = new DMPDuration(summaryTask.TaskActualDuration);
                                projproj.ProjectDuration = new DMPDuration(summaryTask.TaskDuration);
                                projproj.ProjectPercentComplete = summaryTask.TaskPercentComplete;
                            }
                        }
                    }
                    
                    // Free slack is recalculated only for MSPDI files. This uses the raw MPXJ
                    // tasks, so it has to run before the tasks list is cleared below.
                    if (ObraRo.IOServices.IsMsdpiFile(Path.GetExtension(this.encapsulator.GetURIName())))
                    {
                        foreach (Task t in tasks)
                        {
                            t.setFreeSlack(MPXJUtilities.CalculateFreeSlack(t));
                        }
                    }
				}

            }
			catch (Exception exception)
			{
				Logging.Log(exception);
				cacheException = exception;
			}

            {
                // Bad tasks collected while reading are logged and then shown to the user in a
                // modal dialog, one line per task using its ToString output.
                if (badTasks.Count > 0)
                {
                    Logging.Log("Bad tasks:");
                    List<string> errors = new List<string>(badTasks.Count);

                    foreach (DMPTask task in badTasks)
                    {
                        Logging.Log(task.ToString());
                        errors.Add(task.ToString());
                    }

                    string message = "LiveProject had errors while reading the following tasks:" +
                        Environment.NewLine + Environment.NewLine +
                        "Please report this problem to support@helpdesk.example.";

                    using (MultiLineErrorForm errorsForm = new MultiLineErrorForm(message, errors))
                    {
                        errorsForm.Text = "LiveProject";
                        errorsForm.ShowDialog();
                    }
                }
                // Bad resources are reported in the same way, in a second modal dialog.
                if (badResources.Count > 0)
                {
                    Logging.Log("Bad resources:");
                    List<string> errors = new List<string>(badResources.Count);

                    foreach (DMPResource resource in badResources)
                    {
                        Logging.Log(resource.ToString());
                        errors.Add(resource.ToString());
                    }

                    string message =
                        "LiveProject had errors while reading the following resources:" +
                        Environment.NewLine + Environment.NewLine +
                        "Please report this problem to support@helpdesk.example.";

                    using (MultiLineErrorForm errorsForm = new MultiLineErrorForm(message, errors))
                    {
                        errorsForm.Text = "LiveProject";
                        errorsForm.ShowDialog();
                    }
                }


                // The raw MPXJ lists are set to null so the parsed objects can be collected. After
                // this point no step can use them.
                if (this.tasks != null)
                {
                    this.tasks.Clear();
                    this.tasks = null;
                }
                if (this.resources != null)
                {
                    this.resources.Clear();
                    this.resources = null;
                }
                if (this.subProjects != null)
                {
                    this.subProjects.Clear();
                    this.subProjects = null;
                }

                // Alarms are evaluated only on a reload, when there is previous task data and at
                // least one alarm. Any failure here, including a user cancel, is only logged and
                // does not fail the load.
                try
                {
                    // Recompose the Task Alarm Instances
                    if ((this.taskData != null) && (this.Alarms.Count > 0) && (oldTask != null))
                    {

                        Hashtable oldtaskmap = oldTask.GetUniqueIDTaskMap();
                        Hashtable newtaskmap = this.taskData.GetUniqueIDTaskMap();

                        List<DMPTask> newtasks = this.taskData.GetTasks(false);

                        List<PropertyInfo> prisalt = null;

                        foreach (DMPTask newtask in newtasks)
                        {
                            // The old task is matched by unique ID. A task that is new in this
                            // load gets null here.
                            DMPTask oldtask = (DMPTask)oldtaskmap[newtask.TaskUniqueID];
                            foreach (ProjectTaskAlarmContainer con in this.Alarms)
                            {
                                if (userCancelledLoading)
                                {
                                    throw new Exception("User cancelled loading.");
                                }
                                // When EvaluateAlarm returns true, every instance of that alarm
                                // records the old task, the new task and the changed properties,
                                // as reported by EvaluateAlarm through prisalt.
                                if (con.Alarm.EvaluateAlarm(oldtaskmap, newtaskmap, oldtask, newtask, ref prisalt))
                                {
                                    foreach (ProjectTaskAlarmInstance inst in con.Instances)
                                    {
                                        AlarmInstance<DMPTask>.Data data = new AlarmInstance<DMPTask>.Data();
                                        data.oldValue = oldtask;
                                        data.newValue = newtask;
                                        data.changedProperties = prisalt;
                                        inst.AddAlarmData(data);
                                    }
                                }
                            }
                        }
                        // After all tasks have been evaluated, each alarm instance is asked to
                        // trigger. The sound plays at most once per alarm container, however many
                        // of its instances triggered.
                        foreach (ProjectTaskAlarmContainer con in this.Alarms)
                        {
                            bool triggerSound = false;
                            foreach (ProjectTaskAlarmInstance inst in con.Instances)
                            {
                                if (userCancelledLoading)
                                {
                                    throw new Exception("User cancelled loading.");
                                }
                                if (inst.TriggerAlarm())
                                {
                                    triggerSound = true;
                                }
                            }
                            if (triggerSound)
                            {
                                con.Alarm.PlaySound();
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logging.Log(exception);
                }
			}
			// Wrapping the held failure makes LoadData mark the data invalid. This happens only
			// after the bad-item report, the cleanup and the alarm steps above have run.
			if (cacheException != null)
			{
				throw new Exception("Caching project data failed.", cacheException);
			}
		}

        /// <summary>
        /// Rebuilds taskHierarchy by walking down from the root task with unique ID 0. If there is
        /// no root task, it walks from each outline-level-1 task instead. Any child link that leads
        /// back to a task already recorded is removed from the parent's child list.
        /// </summary>
        private void ValidateTaskHierarchy(List<DMPTask> tasks)
        {
            this.taskHierarchy.Clear();
            DMPTask rootTask = this.GetTask(0);
            if (rootTask != null)
            {
                this.ValidateTaskHierarchy(rootTask, 0);
            }
            else
            {
                foreach (DMPTask task in tasks)
                {
                    if (task.TaskOutlineLevel == 1)
                    {
                        ValidateTaskHierarchy(task, 0);
                    }
                }
            }
        }
        /// <summary>
        /// Records the task, then visits its children from last to first so that RemoveAt keeps the
        /// remaining indexes valid. For example, if A has children [B, C] and B has child A, then
        /// when B is visited A is already recorded, so A is removed from B's children. Beyond depth
        /// 25 the task is not recorded and the walk stops.
        /// </summary>
        private void ValidateTaskHierarchy(DMPTask task, int depthGuard)
        {
            if (depthGuard > 25)
            {
                Logging.Log("ERROR: Depth guard for ValidateTaskHierarchy hit. Most likely circular child tasks.");
                return;
            }

            if (userCancelledLoading)
            {
                throw new Exception("User cancelled loading.");
            }
            this.taskHierarchy.Add(task.TaskUniqueID, task);
            List<int> childTasks = task.TaskChildTasks;
            for (int i = childTasks.Count - 1; i >= 0; i--)
            {
                int childTask = childTasks[i];
                if (this.taskHierarchy.ContainsKey(childTask))
                {
                    //remove circular tasks!
                    Logging.Log("ERROR: task " + task.ToString() + " has recursive child task: " + childTask.ToString());
                    childTasks.RemoveAt(i);
                }
                else
                {
                    DMPTask childTask_ = this.GetTask(childTask);
                    if (childTask_ != null)
                    {
                        ValidateTaskHierarchy(childTask_, depthGuard + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Rolls finish dates up the tree from the root task with unique ID 0. If there is no root
        /// task, it starts from each outline-level-1 summary task.
        /// </summary>
        private void UpdateTaskFinishDates(List<DMPTask> tasks)
        {
            DMPTask rootTask = this.GetTask(0);
            if (rootTask != null)
            {
                this.UpdateTaskFinishDate(rootTask, 0);
            }
            else
            {
                foreach (DMPTask task in tasks)
                {
                    if (task.TaskSummary && (task.TaskOutlineLevel == 1))
                    {
                        this.UpdateTaskFinishDate(task, 0);
                    }
                }
            }
        }
        /// <summary>
        /// Updates summary children first, then sets the task's finish to the latest finish among
        /// its children in the same project file. For example, children finishing on days 3 and 8
        /// make the finish day 8, even if it was day 10. A child that is the task itself or its
        /// parent is removed. A task with no qualifying children keeps its finish.
        /// </summary>
        private void UpdateTaskFinishDate(DMPTask task, int depthGuard)
        {
            if (depthGuard > 25)
            {
                Logging.Log("ERROR: Depth guard for UpdateTaskFinishDate hit. Most likely circular child tasks.");
                return;
            }
            if (userCancelledLoading)
            {
                throw new Exception("User cancelled loading.");
            }

            List<int> childTasks = task.TaskChildTasks;
            DateTime maxFinishDate = DateTime.MinValue;
            for (int i = childTasks.Count - 1; i >= 0; i--)
            {
                int childTaskUID = childTasks[i];
                if (childTaskUID == task.TaskUniqueID || childTaskUID == task.TaskParentUniqueID)
                {
                    //remove circular tasks!
                    Logging.Log("ERROR: task " + task.ToString() + " has recursive child task: " + childTaskUID.ToString());
                    childTasks.RemoveAt(i);
                }
                else
                {
                    DMPTask childTask = this.GetTask(childTaskUID);
                    if (childTask != null && childTask.TaskProjectFile == task.TaskProjectFile)
                    {
                        if (childTask.TaskSummary)
                        {
                            UpdateTaskFinishDate(childTask, depthGuard + 1);
                        }

                        if (maxFinishDate < childTask.TaskFinish.Date)
                        {
                            maxFinishDate = childTask.TaskFinish.Date;
                        }
                    }
                }
            }

            if (maxFinishDate != DateTime.MinValue)
            {
                task.TaskFinish = new DMPDateTime(maxFinishDate, this);
            }
        }

	}
}
