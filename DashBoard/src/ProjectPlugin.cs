/*
 * Drives a Microsoft Project instance through COM interop to apply DMPTask changes: it opens the
 * project file, then creates, deletes or edits tasks. The constructor registers the object as the
 * COM message filter and launches Project. Members check projectApp first, and the task methods
 * also check project. Failures are mostly reported through errorMessage and ProjectUpdateResults
 * rather than thrown. OpenProjectFile has to run before the task methods because it sets project
 * and clears the viewed-change lists. When UpdaterDialog is set, each task method loops on
 * WaitForUserResponse until the user moves NEXT or PREV or ends with DONE or CANCEL; without a
 * dialog, changes are applied directly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Linq;
using DashBoard.net.liveprojectserver;
using ObraRo;
using MelnoTia.Windows.PInvokes;
using MelnoTia.LiveProject.UI;
using MelnoTia.LiveProject.Localization;
using MSProject = Microsoft.Office.Interop.MSProject;
using Properties = DashBoard.Properties;

namespace DashBoard
{
		public partial class ProjectPlugin : IProjectUpdateWriter, IMessageFilter
		{
				/// <summary>
				/// Number of attempts for calls retried after RPC_E_CALL_REJECTED;
				/// RetryRejectedCall also uses it as a limit in seconds.
				/// </summary>
				private const int RetryCount = 5;
				/// <summary>
				/// Milliseconds slept between retries, so five rejected calls wait about five
				/// seconds in all.
				/// </summary>
				private const int RetryDelay = 1000;
				/// <summary>
				/// COM HRESULT for a call the busy server rejected; it is the only error that
				/// triggers a retry in SaveProjectIfDirty and OpenProjectFile.
				/// </summary>
				private const int RPC_E_CALL_REJECTED = -2147418111; 
				private const int RPC_E_SERVERCALL_RETRYLATER = -2147417846;
				#region class constructor, plugin members and methods
				/// <summary>
				/// Stays null when the launch in the constructor fails, and every public method
				/// then returns early.
				/// </summary>
				MSProject.ApplicationClass projectApp;
				/// <summary>
				/// Set only by OpenProjectFile; until then the task methods refuse to run and
				/// report a problem updating the project file.
				/// </summary>
				MSProject.Project project;
				List<MSProject.Subproject> OpenSubProjects = new List<MSProject.Subproject>();
				/// <summary>
				/// True when the requested file was already the active project, so no FileOpen was
				/// needed.
				/// </summary>
				bool projectAlreadyActive = false;
				/// <summary>
				/// Whether any Project window existed before OpenProjectFile opened its file.
				/// </summary>
				bool SomeProjectAlreadyOpen = false;
				/// <summary>
				/// Whether Project was running before this object created its application instance.
				/// </summary>
				bool MSProjectAlreadyActive = false;
				/// <summary>
				/// Passed to the closing handlers so they can tell how Project is being closed.
				/// </summary>
				bool UserQuit = true;
				/// <summary>
				/// Last failure text; it is overwritten by later failures but never cleared on
				/// success.
				/// </summary>
				string errorMessage;
				ProjectUpdaterDialog projectUpdaterDialog;
				
				/// <summary>
				/// Changes CreateNewTask has already auto-accepted once; emptied whenever
				/// OpenProjectFile sets a project, so each opened file gets the automatic first
				/// accept again.
				/// </summary>
				List<ChangeListDescriptor> viewedChanges = new List<ChangeListDescriptor>();
				List<object> viewedChangeOriginalValues = new List<object>();
				#region class initialization
				/// <summary>
				/// Installs this object as the calling thread's COM message filter, so rejections
				/// from a busy Project come back to RetryRejectedCall.
				/// </summary>
				[DllImport("ole32.dll")]
        private static extern int CoRegisterMessageFilter(IMessageFilter lpMessageFilter,out IMessageFilter lplpMessageFilter);
        
        public int HandleInComingCall(uint dwCallType, IntPtr htaskCaller, uint dwTickCount, INTERFACEINFO[] lpInterfaceInfo){
        	return 1;
        }
        /// <summary>
        /// COM calls this when Project rejects an outgoing call, with dwTickCount as milliseconds
        /// since the call began. Returning 500 asks COM to retry after 500 ms; -1 cancels the call
        /// once more than RetryCount seconds have passed, e.g. at 5200 ticks 5.2 &gt; 5 cancels.
        /// </summary>
        public int RetryRejectedCall(IntPtr htaskCallee, uint dwTickCount, uint dwRejectType){
        	if(TimeSpan.FromMilliseconds(dwTickCount).TotalSeconds>RetryCount){
        		Logging.Log("RetryRejectedCall - timed out");
        		return -1;
        	}
        	Logging.Log("RetryRejectedCall - wait");
        	return 500;
        }
        public int MessagePending(IntPtr htaskCallee, uint dwTickCount, uint dwPendingType){
        	return 1;
        }
        
				public string ErrorMessage{
					get{ return errorMessage; }
				}
				
				public ProjectUpdaterDialog UpdaterDialog{
					get{ return projectUpdaterDialog; }
					set{ projectUpdaterDialog = value; }
				}
        
				/// <summary>
				/// The running check comes before the ApplicationClass is created, so
				/// MSProjectAlreadyActive reflects the state before this object touched Project.
				/// </summary>
				public ProjectPlugin(){
					try{
						MSProjectAlreadyActive = IsProjectRunning();
						// A failure to register the filter is only logged and startup continues;
						// the returned HRESULT is logged as a number.
						try{
							IMessageFilter filter;
							Logging.Log(CoRegisterMessageFilter(this, out filter).ToString());
						}catch(Exception ex1){
							Logging.Log(ex1);
						}
						projectApp = new MSProject.ApplicationClass();
						RestoreProjectWindow(MSProjectAlreadyActive);
					}catch(COMException ex){
						Logging.Log(ex);
						MSProjectAlreadyActive = false;
						errorMessage = "Failed to launch MS Project. Please make sure MS Project is installed on this machine." + 
							Environment.NewLine + Environment.NewLine + "Error: " + GetComSpecificErrorMessage(ex);
					}
					OpenSubProjects.Clear();
				}
				
				public event ProjectClosingEventHandler ProjectClosingEvent;
				
				/// <summary>
				/// Handlers receive UserQuit and may set result to true to cancel Project's
				/// closing; if none cancels, including when no handler is registered, the plugin
				/// disposes itself.
				/// </summary>
				void projectEvents_ApplicationBeforeClose(MSProject.EventInfo Info){
					bool result = false;
					if (ProjectClosingEvent != null)
					{
						// Call any registered delegates
						ProjectClosingEvent(this, UserQuit, ref result);
					}
					if (result){
						Info.Cancel = result;
						return;
					}else Dispose();
				}
				#endregion class initialization
				#region IProjectUpdateWriter Member
				
				/// <summary>
				/// Reports unsaved changes in the opened project; no application, no project or a
				/// COM failure all count as not dirty.
				/// </summary>
				public bool IsProjectDirty(){
					if(projectApp == null || project == null)
						return false;
					try{
						return !project.Saved;
					}catch(COMException comEx){
						Logging.Log(comEx);
					}
					return false;
				}

				/// <summary>
				/// Restores the Project window, then asks Project to save if dirty. Only
				/// RPC_E_CALL_REJECTED is retried, up to five tries one second apart; any other COM
				/// error or five rejections return false.
				/// </summary>
				public bool SaveProjectIfDirty(string alertText){
					if(projectApp == null)
						return false;
					RestoreProjectWindow(true);
					for(int i=0; i<RetryCount; ++i){
						try{
							return projectApp.SaveProjectIfDirty(alertText);
						}catch(COMException comEx){
							Logging.Log(comEx);
							if(comEx.ErrorCode != ProjectPlugin.RPC_E_CALL_REJECTED){
								break;
							}
							Thread.Sleep(RetryDelay);
							continue;
						}
					}
					return false;
				}
				
				/// <summary>
				/// Opens filename in Project, or reuses it when it is already the active project,
				/// and sets project. The result is FileOpen's return value, or false with
				/// errorMessage set after a non-retryable COM error or any other exception, or
				/// false after five rejected attempts.
				/// </summary>
				public bool OpenProjectFile(string filename){
					#pragma warning disable
					if(projectApp == null)
						return false;
					// If reading the windows fails, SomeProjectAlreadyOpen keeps its earlier
					// value.
					try{
						if(projectApp.Windows!=null && projectApp.Windows.Count>0)
							SomeProjectAlreadyOpen = true;
						else
							SomeProjectAlreadyOpen = false;
					}catch(COMException ex){
						Logging.Log(ex);
					}catch(Exception ex){
						Logging.Log(ex);
					}
					projectAlreadyActive = false;
					bool success = false;
					for(int i=0; i<RetryCount; ++i){
						try{
							// The UNC form lets a file opened through a network share match a
							// local path; when both comparisons fail the file is opened again.
							string uncFileName = ObraRo.IOServices.ConvertLocalPathToUnc(filename);
							if(projectApp.ActiveProject!=null){
								// Reusing the active project skips FileOpen but still clears the
								// viewed-change lists, just like a fresh open.
								if(((MSProject._IProjectDoc)projectApp.ActiveProject).FullName == filename ||
								   (uncFileName!=null && ((MSProject._IProjectDoc)projectApp.ActiveProject).FullName == uncFileName)){
									projectAlreadyActive = true;
									project = projectApp.ActiveProject;
									RestoreProjectWindow();
									viewedChanges.Clear();
									viewedChangeOriginalValues.Clear();
									return true;
								}
							}
							bool force = false;
							MSProject.PjPoolOpen poolOpen = new MSProject.PjPoolOpen();
							// force is false, the pool option is a default PjPoolOpen, and
							// Missing.Value leaves every other optional argument at Project's
							// default.
							success = projectApp.FileOpen(filename, force,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value,
							                                         poolOpen,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value,
							                                         System.Reflection.Missing.Value);
							// project is whatever Project made active after FileOpen, not a handle
							// returned by the open call.
							if(projectApp!=null)
								project = projectApp.ActiveProject;
							else{
								errorMessage = "Problem occurred opening project file.";
								Logging.Log("OpenProjectFile: " + GetLongLogInfo() + ": " + errorMessage);
								return false;
							}
							viewedChanges.Clear();
							viewedChangeOriginalValues.Clear();
							RestoreProjectWindow();
							return success;
						}catch(COMException comEx){
							Logging.Log(GetLongLogInfo());
							Logging.Log(comEx);
							// Any COM error other than a rejection ends the loop with errorMessage
							// set; rejections sleep and try again.
							if(comEx.ErrorCode != ProjectPlugin.RPC_E_CALL_REJECTED){
								errorMessage = "MS Project failed to open " + filename + "." + Environment.NewLine + Environment.NewLine + 
									"Error: " + GetComSpecificErrorMessage(comEx);
								success = false;
								break;
							}
							Thread.Sleep(RetryDelay);
							continue;
						}catch(Exception ex){
							Logging.Log(ex);
							errorMessage = "MS Project failed to open " + filename + ".";
							success = false;
							break;
						}
					}
					return success;
					#pragma warning restore
				}
				
				public void PreprocessProjectInformation(DataManagerProject DMP){
					// Do nothing.
				}

				/// <summary>
				/// Removes the task matching dmpTask.TaskUniqueID. Without a dialog it deletes at
				/// once; with one it selects the task's row in the Gantt Chart and waits for the
				/// user's decision. A task that cannot be found, or one with no delete change,
				/// counts as handled and returns true.
				/// </summary>
				public bool DeleteTask(ref DMPTask dmpTask, string SubprojectPath, out ProjectUpdateResults results, out ProjectUpdater.UserActions action){
					action = ProjectUpdater.UserActions.NEXT;
					results = new ProjectUpdateResults();
					MSProject.Task task = null;
					MSProject.Subproject subProject = null;
					if(projectApp == null || project == null){
						errorMessage = "Problem occurred updating project file.";
						Logging.Log("DeleteTask: " + GetLongLogInfo() + ": " + errorMessage);
						return false;
					}
					// Failing to open the subproject stops with errorMessage set; only the COM
					// exception branch also flags results.
					if(SubprojectPath != null){
						try{
							subProject = ActivateSubproject(SubprojectPath);
							if(subProject == null){
								errorMessage = "Deleting task " + dmpTask.TaskName + " failed: " +
                                    Environment.NewLine + "Failed to open subproject " + SubprojectPath + Environment.NewLine + Environment.NewLine +
									"Please make sure subproject file is available.";
								Logging.Log(GetLongLogInfo() + ": " + errorMessage);
								return false;
							}
						}catch(COMException comEx){
							Logging.Log(string.Format("COMException opening subproject: {0}" + Environment.NewLine + GetLongLogInfo(), SubprojectPath)); Logging.Log(comEx);							
							errorMessage = "Deleting task " + dmpTask.TaskName + " failed: " +
								Environment.NewLine + "Failed to open subproject " + SubprojectPath + Environment.NewLine + Environment.NewLine +
									"Please make sure subproject file is available." + Environment.NewLine + Environment.NewLine + "Error: " + GetComSpecificErrorMessage(comEx);
							results.ThereWasAtLeastOneError = true;
							return false;
						}
					}
					try{
						// Any lookup error is treated like an absent task.
						task = ((MSProject._IProjectDoc)project).Tasks.get_UniqueID(dmpTask.TaskUniqueID);
					}catch{ task = null; }
					if(task == null)
						return true;
					ChangeListDescriptor change;
					if(UpdaterDialog!= null){
						change = dmpTask.changes.Find(delegate(ChangeListDescriptor c){ return c.IsDeleteTask; });
						if(change == null){
							return true;
						}
						// NONE keeps the loop below waiting; each handled choice resets action to
						// NONE, so only NEXT or PREV end the loop normally.
						action = ProjectUpdater.UserActions.NONE;
						SwitchProjectView("Gantt Chart");
						try{
							projectApp.SelectTaskCell(task.ID, System.Reflection.Missing.Value, false);
							projectApp.SelectRow();
						}catch(Exception ex){
							Logging.Log(ex);
						}
						RestoreProjectWindow();
						UpdaterDialog.SetTransaction(dmpTask.DMP, dmpTask, change);
						while(action != ProjectUpdater.UserActions.NEXT && action != ProjectUpdater.UserActions.PREV){
							action = UpdaterDialog.WaitForUserResponse();
							switch(action){
								case ProjectUpdater.UserActions.ACCEPT:
									// The undo notice shows on every accept until the user ticks
									// its don't-show-again box.
									if(Properties.Settings.Default.ShowUndoDeleteNotice){
										using(MessageCheckBox okNoMoreDialog = MessageCheckBox.CreateOKAndDontShowAgainCheckBox(ApplicationIcons.favicon)){
											okNoMoreDialog.Message = strings.messageUndoDeleteInstructions;
											okNoMoreDialog.ShowDialog();
											Properties.Settings.Default.ShowUndoDeleteNotice = !okNoMoreDialog.IsChecked;
										}
									}
									if(change!=null){
										change.SelectedValue = change.GetSuggestedValue();
										change.UserMadeSelection = true;
									}
									// After a successful delete, task is nulled, so a second
									// ACCEPT calls the private DeleteTask with null, which does
									// nothing and returns true.
									if(!DeleteTask(task, dmpTask, ref results)){
										return false;
									}
									task = null;
									action = ProjectUpdater.UserActions.NONE;
									break;
								// REJECT and CLEAR both clear the chosen value; REJECT records it
								// as the user's decision while CLEAR returns the change to
								// undecided. Neither touches the task.
								case ProjectUpdater.UserActions.REJECT:
									if(change!=null){
										change.SelectedValue = null;
										change.UserMadeSelection = true;
									}
									action = ProjectUpdater.UserActions.NONE;
									break;
								case ProjectUpdater.UserActions.CLEAR:
									if(change!=null){
										change.SelectedValue = null;
										change.UserMadeSelection = false;
									}
									action = ProjectUpdater.UserActions.NONE;
									break;
								// DONE and CANCEL return at once and leave that value in action
								// for the caller.
								case ProjectUpdater.UserActions.DONE:
									return true;
								case ProjectUpdater.UserActions.CANCEL:
									return true;
							}
						}
					}else{
						return DeleteTask(task, dmpTask, ref results);
					}
					return true;
				}
						/// <summary>
						/// Deletes the Project task and records dmpTask in results with an empty
						/// message. A null task is a no-op returning true; a COM failure sets
						/// errorMessage, flags results and returns false.
						/// </summary>
						private bool DeleteTask(MSProject.Task task, DMPTask dmpTask, ref ProjectUpdateResults results){
							try{
								if(task != null){
									task.Delete();
									results.add(dmpTask, string.Empty);
								}
							}catch(COMException comEx){
								Logging.Log(string.Format("COMException while deleting a task" + Environment.NewLine + "task (unique ID): {0} {1}" + Environment.NewLine + GetLongLogInfo(), dmpTask.TaskName, dmpTask.TaskUniqueID));
								Logging.Log(comEx);
								errorMessage = "Deleting task " + dmpTask.TaskName + " failed." + Environment.NewLine + "Failed to delete task." + Environment.NewLine + Environment.NewLine + 
									"Error: " + GetComSpecificErrorMessage(comEx);
								results.ThereWasAtLeastOneError = true;
								return false;
							}
							return true;
						}
				/// <summary>
				/// Adds a Project task for dmpTask, then hands its changes to DMPSetTaskChanges.
				/// The change shown to the user is the TaskName change, or the first change when
				/// there is none.
				/// </summary>
				public bool CreateNewTask(ref DMPTask dmpTask, string SubprojectPath, List<ChangeListDescriptor> skippedChanges, out ProjectUpdateResults results, out ProjectUpdater.UserActions action){
					results = new ProjectUpdateResults();
					action = ProjectUpdater.UserActions.NEXT;
					MSProject.Task task = null;
					MSProject.Subproject subProject = null;
					if(projectApp == null || project == null){
							errorMessage = "Problem occurred updating project file.";
							Logging.Log("CreateNewTask: " + GetLongLogInfo() + ": " + errorMessage);
						return false;
					}
					try{
						if(SubprojectPath != null){
							try{
								subProject = ActivateSubproject(SubprojectPath);
								if(subProject == null){
									errorMessage = "Creating task " + dmpTask.TaskName + " failed: " +
										Environment.NewLine + "Failed to open subproject " + SubprojectPath + Environment.NewLine + Environment.NewLine +
										"Please make sure subproject file is available.";
									Logging.Log(GetLongLogInfo() + ": " + errorMessage);
									return false;
								}
							}catch(COMException comEx){
								Logging.Log(string.Format("COMException opening subproject: {0}" + Environment.NewLine + GetLongLogInfo(), SubprojectPath)); Logging.Log(comEx);							
								errorMessage = "Creating task " + dmpTask.TaskName + " failed: " +
									Environment.NewLine + "Failed to open subproject " + SubprojectPath + Environment.NewLine + Environment.NewLine +
										"Please make sure subproject file is available." + Environment.NewLine + Environment.NewLine + "Error: " + GetComSpecificErrorMessage(comEx);
								results.ThereWasAtLeastOneError = true;
								return false;
							}
						}
						string changeName = "TaskName";
						ChangeListDescriptor change = ChangeListDescriptor.GetChange(dmpTask.changes, changeName);
						// An empty changes list throws here, and the outer catch turns that into
						// the Error#2 message with a false result.
						if(change == null)
							change = dmpTask.changes[0];
						if(UpdaterDialog != null){
							string stdHeaderName = "Name";
							MSProject.PjField pjFieldLevel = MSProject.PjField.pjTaskName;
							MSProject.PjField pjFieldHeader = MSProject.PjField.pjTaskName;
							action = ProjectUpdater.UserActions.NONE;
							SwitchProjectView("Gantt Chart");
							int newTaskID = dmpTask.NewSuggestedID;
							AddMissingTaskField(changeName, pjFieldLevel, pjFieldHeader, false);
							GotoNewTask(newTaskID, false);
							RestoreProjectWindow();
							UpdaterDialog.SetTransaction(dmpTask.DMP, dmpTask, change);
							// A nonzero unique ID means the task was added on an earlier visit, so
							// it is looked up and selected instead of added again. Lookup errors
							// are ignored.
							if(dmpTask.TaskUniqueID != 0){
								try{
									task = ((MSProject._IProjectDoc)project).Tasks.get_UniqueID(dmpTask.TaskUniqueID);
									GotoTask(task, stdHeaderName);
								}catch{}
							}
							while(action != ProjectUpdater.UserActions.NEXT && action != ProjectUpdater.UserActions.PREV){
								// On the first pass for a change the user has not decided, the
								// change is auto-accepted without waiting, which adds the task. It
								// is then remembered in viewedChanges so later passes wait for the
								// user.
								if(!viewedChanges.Contains(change) && !change.UserMadeSelection){
									change.SelectedValue = change.GetSuggestedValue();
									change.UserMadeSelection = true;
									viewedChanges.Add(change);
									action = ProjectUpdater.UserActions.ACCEPT;
								}else action = UpdaterDialog.WaitForUserResponse();
								switch(action){
									case ProjectUpdater.UserActions.ACCEPT:
										if(change!=null){
											change.SelectedValue = change.GetSuggestedValue();
											change.UserMadeSelection = true;
										}
										// AddTask runs only while no task exists, so repeated
										// ACCEPTs create a single task.
										if(task == null && !AddTask(dmpTask, subProject, ref task, ref results)){
											return false;
										}
										action = ProjectUpdater.UserActions.NONE;
										break;
									case ProjectUpdater.UserActions.REJECT:
										if(change!=null){
											change.SelectedValue = null;
											change.UserMadeSelection = true;
										}
										// Rejecting or clearing removes the task just added and
										// nulls task, so a later ACCEPT adds it anew.
										if(!DeleteTask(task, dmpTask, ref results)){
											return false;
										}
										task = null;
										action = ProjectUpdater.UserActions.NONE;
										break;
									case ProjectUpdater.UserActions.CLEAR:
										if(change!=null){
											change.SelectedValue = null;
											change.UserMadeSelection = false;
										}
										if(!DeleteTask(task, dmpTask, ref results)){
											return false;
										}
										task = null;
										action = ProjectUpdater.UserActions.NONE;
										break;
									case ProjectUpdater.UserActions.DONE:
										return true;
									case ProjectUpdater.UserActions.CANCEL:
										return true;
								}
							}
						}else{
								// Without a dialog, AddTask's result is not checked; on failure
								// task stays null and the method returns true below, with the
								// error flagged in results.
								AddTask(dmpTask, subProject, ref task, ref results);
						}
						
						// Finish setting up the new task
						if(task == null)
							return true;
						// From here the DMP task is bound to the Project task: both unique IDs and
						// the first transaction's TaskUniqueId take the new task's UniqueID, e.g.
						// 42 for all three.
						action = ProjectUpdater.UserActions.NEXT;
						dmpTask.TaskUniqueID = task.UniqueID;
						dmpTask.TaskOriginalUniqueID = task.UniqueID;
						if(change != null && change.Transactions.Count>0){
							change.Transactions[0].TaskUniqueId = (uint)task.UniqueID;
						}
						// The results and action returned are the ones from DMPSetTaskChanges,
						// replacing those built above; null is passed for the changes list.
						return DMPSetTaskChanges(dmpTask, task, null, skippedChanges, out results, out action);
					}catch(Exception ex){
							Logging.Log(GetLongLogInfo());
							Logging.Log(ex);
							errorMessage = string.Format("Error#2: Unknown MS Project file error." + Environment.NewLine +
							     "Error: " + ex.Message + Environment.NewLine + Environment.NewLine +
							     "Recommend to contact LiveProject support and report the error " + Environment.NewLine + "and leave this change pending for now.");
						return false;
					}
				}
				/// <summary>
				/// With a nonzero NewSuggestedID, the task is inserted at that ID, in the
				/// subproject's source project when a subproject is given. With zero, it is
				/// appended to the main project even if a subproject was given. A COM failure sets
				/// errorMessage, flags results and returns false.
				/// </summary>
				private bool AddTask(DMPTask dmpTask, MSProject.Subproject subProject, ref MSProject.Task task, ref ProjectUpdateResults results){
					try{
						if(dmpTask.NewSuggestedID != 0){
							if(subProject == null){
								task = ((MSProject._IProjectDoc)project).Tasks.Add(dmpTask.TaskName, dmpTask.NewSuggestedID);
							}else{
								task = ((MSProject._IProjectDoc)subProject.SourceProject).Tasks.Add(dmpTask.TaskName, dmpTask.NewSuggestedID);
							}
						}else{
							task = ((MSProject._IProjectDoc)project).Tasks.Add(dmpTask.TaskName);
						}
					}catch(COMException comEx){
						Logging.Log(string.Format("COMException while adding a task" + Environment.NewLine + "task (suggested ID): {0} {1}" + Environment.NewLine + GetLongLogInfo(), dmpTask.TaskName, dmpTask.NewSuggestedID));
						Logging.Log(comEx);
						errorMessage = "Creating task " + dmpTask.TaskName + " failed." + Environment.NewLine + "Failed to add task to Project." + Environment.NewLine + Environment.NewLine + 
							"Error: " + GetComSpecificErrorMessage(comEx);
						results.ThereWasAtLeastOneError = true;
						return false;
					}
					return true;
				}
				/// <summary>
				/// Finds the Project task by TaskUniqueID and applies the given changes through
				/// DMPSetTaskChanges.
				/// </summary>
				public bool EditTaskWithChanges(DMPTask task, List<ChangeListDescriptor> changes, List<ChangeListDescriptor> skippedChanges, out ProjectUpdateResults results, out ProjectUpdater.UserActions action){
					results = new ProjectUpdateResults();
					action = ProjectUpdater.UserActions.NEXT;
					if(projectApp == null || project == null){
						errorMessage = "Problem occurred updating project file.";
						Logging.Log("EditTaskWithChanges: " + GetLongLogInfo() + ": " + errorMessage);
						return false;
					}
					try{
						MSProject.Task msTask;
						try{
							msTask = ((MSProject._IProjectDoc)project).Tasks.get_UniqueID(task.TaskUniqueID);
						}catch(COMException comEx){
							// A failed lookup is first told apart from an unresponsive Project: if
							// PingProject fails, the method returns false; otherwise the task is
							// taken as missing.
							if(!PingProject()){
								errorMessage = "Updating task " + task.TaskName + " failed." + Environment.NewLine + "Project is no longer responding." + Environment.NewLine + Environment.NewLine + 
									"Error: " + GetComSpecificErrorMessage(comEx);
								Logging.Log(errorMessage);
								return false;
							}
							// A missing task is recorded as a per-task failure: its changes are
							// finalized with ERROR status, results are flagged, and the method
							// returns true rather than false.
							ProjectUpdateResults.SetOfFailures failure = new ProjectUpdateResults.SetOfFailures();
							failure.ErrorReason = string.Format("Error#1: Could not locate task with Unique ID = {0} in project file." + Environment.NewLine + 
								" If this task no longer exists, this is an orphaned change and should be rejected", task.TaskUniqueID);
							failure.Failures = task.FinalizeChanges(TD_STATUS.ERROR, failure.ErrorReason);
							results.Failures.Add(failure);
							Logging.Log(GetLongLogInfo());
							Logging.Log(failure.ErrorReason);
							Logging.Log(comEx);
							results.ThereWasAtLeastOneError = true;
							return true;
						}
						return DMPSetTaskChanges(task, msTask, changes, skippedChanges, out results, out action);
					}catch(Exception ex){
						errorMessage = string.Format("Error#2: Unknown MS Project file error." + Environment.NewLine +
						     "Error: " + ex.Message + Environment.NewLine + Environment.NewLine +
						     "Recommend to contact LiveProject support and report the error " + Environment.NewLine + "and leave this change pending for now.");
						Logging.Log(GetLongLogInfo());
						Logging.Log(errorMessage);
						Logging.Log(ex);
						return false;
					}
				}
				#endregion
				#endregion plugin members and methods
		}
} // namespace DashBoard
