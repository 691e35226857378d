/*
 * Converts MPXJ rates, accrual types and constraint types into the DMP model. It also pulls
 * embedded subprojects and resource-pool projects into this project, and turns MPXJ assignment,
 * task, unique-ID and relation lists into DMP lists. GetSubProject and GetResourcePoolSubProject
 * both resolve the subproject path, through the server cache for server files or on disk with a
 * fallback to the parent project's folder. Each reuses a subproject already held in subProjectDMPs
 * or creates one, hooks its password and data-modified events, then copies in its resources and,
 * for GetSubProject, its tasks shifted by the subproject unique ID offset.
 * ConvertResourceAssignment builds one DMPAssignment with clamped timephased completed and planned
 * slices, padding them when they fall short of actual or remaining work; the assignment-list
 * converters call it. Both subproject loaders throw when loading was cancelled and do nothing once
 * the object is disposed.
 */
using Logging = ObraRo.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using net.sf.mpxj;
using net.sf.mpxj.reader;
using net.sf.mpxj.utility;

using JProjectFile = net.sf.mpxj.ProjectFile;

namespace DashBoard
{
	/// <summary>
	/// This class converts MPP, MSPDI(XML), MPD and PLANNER input into a DataManagerMPXJ to be used by LiveProject.
	/// Uses MPXJ library to do parsing and converting of file format.
	/// </summary>
	internal partial class DataManagerMPXJ : DataManagerProject
	{
		/// <summary>
		/// Convert MPXJ Rate object to DMPResourceRate.
		/// </summary>
		/// <param name="rate">MPXJ Rate object to convert</param>
		/// <param name="currencySymbol">Currency symbol of DMP</param>
		/// <param name="currencyFormat">Currency format of DMP</param>
		/// <returns>Converted DMPResourceRate object</returns>
		private static DMPResourceRate ConvertResourceRateToDMPResourceRate(global::net.sf.mpxj.Rate rate, string currencySymbol, string currencyFormat)
		{
			// Symbol and format are set before the null check, so even the zero rate returned for
			// a missing rate carries them.
			DMPResourceRate dmpResourceRate = new DMPResourceRate();
			dmpResourceRate.CurrencySymbol = currencySymbol;
			dmpResourceRate.CurrencyFormat = currencyFormat;
			
			// A null rate becomes an amount of 0 per non-elapsed hour.
			if (rate == null)
			{
				dmpResourceRate.Amount = 0;
				dmpResourceRate.Elapsed = false;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.HOURS;
				return dmpResourceRate;
			}
			
			// Each MPXJ time unit maps to the DMP unit of the same size, and the ELAPSED_ variants
			// also set Elapsed to true; for example ELAPSED_DAYS gives RateUnit DAYS with Elapsed
			// true, while DAYS gives DAYS with Elapsed false.
			dmpResourceRate.Amount = rate.getAmount();
			if (rate.getUnits() == TimeUnit.DAYS)
			{
				dmpResourceRate.Elapsed = false;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.DAYS;
			}
			else if (rate.getUnits() == TimeUnit.ELAPSED_DAYS)
			{
				dmpResourceRate.Elapsed = true;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.DAYS;
			}
			else if (rate.getUnits() == TimeUnit.HOURS)
			{
				dmpResourceRate.Elapsed = false;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.HOURS;
			}
			else if (rate.getUnits() == TimeUnit.ELAPSED_HOURS)
			{
				dmpResourceRate.Elapsed = true;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.HOURS;
			}
			else if (rate.getUnits() == TimeUnit.MINUTES)
			{
				dmpResourceRate.Elapsed = false;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.MINUTES;
			}
			else if (rate.getUnits() == TimeUnit.ELAPSED_MINUTES)
			{
				dmpResourceRate.Elapsed = true;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.MINUTES;
			}
			else if (rate.getUnits() == TimeUnit.MONTHS)
			{
				dmpResourceRate.Elapsed = false;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.MONTHS;
			}
			else if (rate.getUnits() == TimeUnit.ELAPSED_MONTHS)
			{
				dmpResourceRate.Elapsed = true;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.MONTHS;
			}
			else if (rate.getUnits() == TimeUnit.PERCENT)
			{
				dmpResourceRate.Elapsed = false;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.PERCENT;
			}
			else if (rate.getUnits() == TimeUnit.ELAPSED_PERCENT)
			{
				dmpResourceRate.Elapsed = true;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.PERCENT;
			}
			else if (rate.getUnits() == TimeUnit.WEEKS)
			{
				dmpResourceRate.Elapsed = false;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.WEEKS;
			}
			else if (rate.getUnits() == TimeUnit.ELAPSED_WEEKS)
			{
				dmpResourceRate.Elapsed = true;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.WEEKS;
			}
			else if (rate.getUnits() == TimeUnit.YEARS)
			{
				dmpResourceRate.Elapsed = false;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.YEARS;
			}
			else if (rate.getUnits() == TimeUnit.ELAPSED_YEARS)
			{
				dmpResourceRate.Elapsed = true;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.YEARS;
			}
			else
			{
				// Any unit not matched above falls back to non-elapsed hours, the same result as a
				// null rate.
				dmpResourceRate.Elapsed = false;
				dmpResourceRate.RateUnit = DMPResourceRate.RATEUNIT.HOURS;
			}
			
			return dmpResourceRate;
		}

		/// <summary>
		/// Convert MPXJ AccrueType object to DMPCostAccrual.
		/// </summary>
		/// <param name="accrue">MPXJ AccrueType object to convert.</param>
		/// <returns>Converted DMPCostAccrual object</returns>
		private static DMPCostAccrual ConvertAccrueTypeToDMPCostAccrual(global::net.sf.mpxj.AccrueType accrue)
		{
			// With a null accrue the new DMPCostAccrual is returned with whatever CostAccrualType
			// its constructor sets.
			DMPCostAccrual dmpCostAccrual = new DMPCostAccrual();
			
			if (accrue != null)
			{
				if (accrue == AccrueType.START)
				{
					dmpCostAccrual.CostAccrualType = DMPCostAccrual.ACCRUALTYPES.START;
				}
				else if (accrue == AccrueType.PRORATED)
				{
					dmpCostAccrual.CostAccrualType = DMPCostAccrual.ACCRUALTYPES.PRORATED;
				}
				else // AccrueType.END
				{
					// Any value other than START or PRORATED lands here and maps to END.
					dmpCostAccrual.CostAccrualType = DMPCostAccrual.ACCRUALTYPES.END;
				}
			}
			
			return dmpCostAccrual;
		}

		/// <summary>
		/// Convert MPXJ ConstraintType to DMPTaskConstraintType.
		/// </summary>
		/// <param name="constraintType">MPXJ ConstraintType object to convert.</param>
		/// <returns>Converted DMPTaskConstraintType object</returns>
		private DMPTaskConstraintType.CONSTRAINTTYPES ConvertConstraintTypeToCONSTRAINTTYPES(global::net.sf.mpxj.ConstraintType constraintType)
		{
			if (constraintType != null)
			{
				if (constraintType == global::net.sf.mpxj.ConstraintType.AS_LATE_AS_POSSIBLE)
				{
					return DMPTaskConstraintType.CONSTRAINTTYPES.AS_LATE_AS_POSSIBLE_VALUE;
				}
				else if (constraintType == global::net.sf.mpxj.ConstraintType.AS_SOON_AS_POSSIBLE)
				{
					return DMPTaskConstraintType.CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE;
				}
				else if (constraintType == global::net.sf.mpxj.ConstraintType.FINISH_NO_EARLIER_THAN)
				{
					return DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE;
				}
				else if (constraintType == global::net.sf.mpxj.ConstraintType.FINISH_NO_LATER_THAN)
				{
					return DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE;
				}
				else if (constraintType == global::net.sf.mpxj.ConstraintType.MUST_FINISH_ON)
				{
					return DMPTaskConstraintType.CONSTRAINTTYPES.MUST_FINISH_ON_VALUE;
				}
				else if (constraintType == global::net.sf.mpxj.ConstraintType.MUST_START_ON)
				{
					return DMPTaskConstraintType.CONSTRAINTTYPES.MUST_START_ON_VALUE;
				}
				else if (constraintType == global::net.sf.mpxj.ConstraintType.START_NO_EARLIER_THAN)
				{
					return DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE;
				}
				else if (constraintType == global::net.sf.mpxj.ConstraintType.START_NO_LATER_THAN)
				{
					return DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE;
				}
			}
			// A null constraint, or any constraint type not listed above, falls back to
			// AS_SOON_AS_POSSIBLE_VALUE.
			return DMPTaskConstraintType.CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE;
		}

		/// <summary>
		/// Not used. Returns false.
		/// </summary>
		/// <returns>false</returns>
		private bool FakeTestForExternalTask(Task mpxTask)
		{
			return false;
		}

		/// <summary>
		/// Get the sub-project for the given task.
		/// </summary>
		/// <param name="mpxTask">Task from which subproject is embedded</param>
		/// <param name="task">Task from which the subproject will be added to</param>
		/// <param name="includedAsTask">Subproject included as a task</param>
		private void GetSubProject(Task mpxTask, DMPTask task, bool includedAsTask)
		{
			// Either found in subProjectDMPs or created below; it supplies the resources and tasks
			// copied into this project.
			DataManagerProject subProjectDMP = null;

			// Cancelling throws instead of returning, which unwinds the whole load and not only
			// this subproject.
			if (userCancelledLoading)
			{
				throw new Exception("User cancelled loading.");
			}
			
			if (Disposed)
			{
				// Stop spinning off more threads if this has been disposed. It happens with "File Could Not Be Loaded".
				return;
			}

			global::net.sf.mpxj.SubProject subProject = mpxTask.getSubProject();
			// While noToAll is set, this call and every later one return here without loading
			// anything.
			if ((subProject == null) || noToAll)
			{
				return;
			}
			
			// A missing offset comes back from getInt as 0; tasks with offset 0 stay ordinary
			// tasks, and nothing is marked or loaded for them.
			int taskSubProjectOffset = NumberUtility.getInt(mpxTask.getSubprojectTasksUniqueIDOffset());
			if (taskSubProjectOffset == 0)
			{
				return;
			}
			
			// From here on the task counts as an external project summary, even if the file is not
			// found further down.
			task.TaskExternalProjectSummaryTask = true;
			
			string subprojectPath = subProject.getFullPath();
			
			task.TaskSubProjectName = subprojectPath;
			// TaskOriginalSubprojectPath keeps the path as stored in the file, while
			// TaskSubProjectName may be replaced below by the local path actually found.
			task.TaskOriginalSubprojectPath = task.TaskSubProjectName;
			
			// Only the bare file name is used for the server lookup and the local fallback path; a
			// null name ends the load.
			string subprojectName = ObraRo.IOServices.GetFileName(subprojectPath);
			if (subprojectName == null)
			{
				return;
			}
			
			// This lookup is used only to record whether the subproject was included as a task;
			// the variable is then cleared and reused for the offset lookups further down.
			DMPSubProject dmpSubProject = this.GetSubproject(subprojectPath, subprojectName);
			if (dmpSubProject != null)
			{
				dmpSubProject.SubProjectIncludedAsTask = includedAsTask;
			}
			dmpSubProject = null;
			
			// Server resource ID of the subproject file; it stays 0 for local files and is stamped
			// on every copied resource and newly marked task.
			int resourceRID = 0;
			
			// Exact type comparison: only a DataEncapsulatorServerFile itself, not a subclass,
			// takes the server path.
			if (encapsulator.GetType() == typeof(DataEncapsulatorServerFile))
			{
				DataEncapsulatorServerFile dataEncapsulatorServerFile = (DataEncapsulatorServerFile)encapsulator;
				
				// Without a current server data manager the subproject is skipped, and no
				// not-found message is raised.
				if (UserAccountServer.CurrentDataManager == null)
				{
					return;
				}
				
				ServerDataCache serverDataCache = UserAccountServer.Cache;
				LPSResource resource = serverDataCache.GetResource(dataEncapsulatorServerFile.ResourceID);
				
				// The subproject is searched for on the server relative to the parent's resource;
				// its URL descriptor then becomes the path used as the FileName key below.
				LPSResource remoteResource = GetServerSubproject(resource, subprojectPath, subprojectName, false);
				if (remoteResource == null)
				{
					SubprojectNotFound(subprojectName);
					return;
				}
				
				ServerURL url = new ServerURL(remoteResource);
				subprojectPath = url.ServerUrlDescriptor;
				
				resourceRID = (int)remoteResource.resource_data.resource_id;
			}
			else if (!File.Exists(subprojectPath))
			{
				// First try the directory of the parent project.
				subprojectPath = Path.GetDirectoryName(encapsulator.GetFileName());
				// Example: a stored path C:\old\Sub.mpp that no longer exists, with the parent at
				// D:\plans\Main.mpp, gives D:\plans\Sub.mpp.
				subprojectPath = Path.Combine(subprojectPath, subprojectName);
				
				if (!File.Exists(subprojectPath))
				{
					SubprojectNotFound(subprojectName);
					return;
				}
				
				// Only a relocated local file changes TaskSubProjectName; the server path leaves
				// it at the stored path.
				task.TaskSubProjectName = subprojectPath;
			}
			
			if (subProjectDMPs != null)
			{
				// Subprojects this project already loaded are matched by an exact FileName string
				// comparison.
				subProjectDMP = subProjectDMPs.Find(delegate(DataManagerProject sub) { return (sub.FileName == subprojectPath); });
			}
			
			Logging.Log("Loading subproject " + subprojectPath);
			
			if (subProjectDMP == null)
			{
				// Creator picks the data manager for the path; if it hands back this very
				// instance, nothing is merged.
				subProjectDMP = DataManagerProject.Creator(subprojectPath, User);
				if (subProjectDMP == this)
				{
					return;
				}
				
				// A subproject that IsParentProject reports as an ancestor is only logged; it gets
				// no event hookup, no parent link, no initialisation and no entry in
				// subProjectDMPs.
				if (!IsParentProject(subProjectDMP))
				{
					// Hooking the events before InitializeWithCachedData lets password requests
					// and change notices raised during initialisation reach this project's
					// handlers.
					subProjectDMP.PasswordNeededEvent += this.subDMP_PasswordNeededEvent;
					subProjectDMP.DMDataModifiedEvent += this.subDMP_DMDataModifiedEvent;
					((DataManagerMPXJ)subProjectDMP).ParentProject = this;
					subProjectDMP.InitializeWithCachedData();
					
					if (subProjectDMPs != null)
					{
						subProjectDMPs.Add(subProjectDMP);
					}
				}
				else
				{
					Logging.Log("Circular project hierarchy found.");
				}
			}
			else
			{
				// A subproject already in subProjectDMPs is reloaded instead of recreated, so its
				// latest data is what gets merged.
				subProjectDMP.ForceReloadData();
			}
			
			// An invalid subproject contributes no resources or tasks, but the task keeps the
			// external summary flag set above.
			if (!subProjectDMP.IsValid)
			{
				return;
			}
			
			if (subProjectDMP.Resources != null)
			{
				foreach (DMPResource r in subProjectDMP.Resources)
				{
					// Resources already present in this project are not copied again; new ones are
					// cloned, so the ID shift below does not touch the subproject's own objects.
					if (!resourceData.ContainsResource(r))
					{
						// If the resource does not exist, find the subproject offset.
						dmpSubProject = this.subProjectData.GetSubProject(null, r.ResourceProjectName);
						// taskSubProjectOffset is overwritten here and keeps its last value, both
						// for later resources and for the task loop, whenever no matching
						// subproject entry is found.
						if (dmpSubProject != null)
						{
							taskSubProjectOffset = dmpSubProject.SubProjectUniqueIDOffset;
						}
						
						DMPResource newResource = (DMPResource)r.Clone();
						newResource.ResourceOriginalUniqueID = r.ResourceOriginalUniqueID;
						newResource.ResourceResourceID = resourceRID;
						// Example: unique ID 5 with offset 1000 becomes 1005 in this project,
						// while ResourceOriginalUniqueID still holds the subproject's value.
						newResource.ResourceUniqueID += taskSubProjectOffset;
						resourceData.AddResource(newResource);
					}
				}
			}
			
			if (subProjectDMP.Tasks != null)
			{
				foreach (DMPTask t in subProjectDMP.Tasks)
				{
					// Get subtask info
					if (t.TaskID == 0)
					{
						// Don't copy name.
						string name = task.TaskName;
						// The subproject task with ID 0 is not added as a task; its basic info is
						// copied onto the placeholder task instead, and the placeholder's own name
						// is put back afterwards.
						t.CopyBasicInfoToTask(task);
						task.TaskName = name;
					}
					else
					{
						dmpSubProject = this.subProjectData.GetSubProject(null, t.TaskProjectName);
						if (dmpSubProject != null)
						{
							taskSubProjectOffset = dmpSubProject.SubProjectUniqueIDOffset;
						}
						
						// Every other task is cloned, and its unique ID becomes its original
						// unique ID plus the offset, e.g. 12 + 2000 = 2012.
						DMPTask newTask = (DMPTask)t.Clone();
						newTask.TaskOriginalUniqueID = t.TaskOriginalUniqueID;
						newTask.TaskOutlineLevelOffset = task.TaskOutlineLevel;
						// Example: a placeholder at outline level 2 moves a level 1 subproject
						// task to level 3, and TaskOutlineLevelOffset records the 2.
						newTask.TaskOutlineLevel += +task.TaskOutlineLevel;
						
						newTask.SubprojectUniqueIDOffset = taskSubProjectOffset;
						newTask.TaskUniqueID = newTask.TaskOriginalUniqueID + newTask.SubprojectUniqueIDOffset;

						// A parent ID of 0 marks a top-level task of the subproject; it is hung
						// under the placeholder and added to the placeholder's child list.
						if (newTask.TaskParentUniqueID == 0)
						{
							newTask.TaskParentUniqueID = task.TaskUniqueID;
							task.TaskChildTasks.Add(newTask.TaskUniqueID);
						}
						else
						{
							// The parent ID is shifted only when the parent is missing or lives at
							// the same offset in the subproject. A parent from another offset keeps its ID.
							DMPTask parentTask = newTask.GetParentTask();
							if ((parentTask == null) || 
							    (parentTask.SubprojectUniqueIDOffset == t.SubprojectUniqueIDOffset))
							{
								newTask.TaskParentUniqueID = newTask.TaskOriginalParentUniqueID + taskSubProjectOffset;
							}
						}

						SeparatorList<int> children = newTask.TaskChildTasks;
						// Child unique IDs get the same offset as the tasks themselves, so they
						// refer to the shifted clones.
						for (int i = 0; i < children.Count; i++)
						{
							children[i] = children[i] + taskSubProjectOffset;
						}

						// These are original RIDs.
						if (!newTask.TaskSubProjectTask)
						{
							// Only tasks not already marked as subproject tasks are marked and
							// given this subproject's server resource ID; tasks already marked
							// keep their own.
							newTask.TaskSubProjectTask = true;
							newTask.TaskResourceID = resourceRID;
						}
						
						DMPAssignmentSeparatorList assignments = newTask.TaskResourceAssignments;
						for (int i = 0; i < assignments.Count; i++)
						{
							// Assignments without a resource are left as they are. Each other one
							// is cloned and pointed at the new task, and its resource unique ID is
							// shifted unless the resource came from a resource pool, whose
							// resources are copied without any shift.
							if (assignments[i].Resource != null)
							{
								DMPAssignment newAssignment = (DMPAssignment)assignments[i].Clone();
								if (!newAssignment.Resource.IsFromResourcePool)
								{
									newAssignment.ResourceUniqueID = newAssignment.ResourceUniqueID + taskSubProjectOffset;
								}
								newAssignment.Task = newTask;
								assignments[i] = newAssignment;
							}
						}
						
						// The task is added only after its IDs, parent, children and assignments
						// are adjusted, so taskData receives the final unique ID.
						taskData.AddTask(newTask);
					}
				}
			}
		}

		/// <summary>
		/// Event handler that raises the PasswordNeeded event.
		/// </summary>
		/// <param name="sender">DMP which raises the event.</param>
		/// <param name="passwordType">Type of password needed. User password or admin password.</param>
		private void subDMP_PasswordNeededEvent(DataManagerProject sender, PasswordType passwordType)
		{
			// Forwards a subproject's password request through this project's own RequestPassword,
			// passing the subproject as sender.
			RequestPassword(sender, passwordType);
		}

		/// <summary>
		/// Get the resource pool sub-project.
		/// </summary>
		/// <param name="subProject">MPXJ SubProject object</param>
		private void GetResourcePoolSubProject(SubProject subProject)
		{
			DataManagerProject subProjectDMP = null;

			if (userCancelledLoading)
			{
				throw new Exception("User cancelled loading.");
			}
			
			if (Disposed)
			{
				// Stop spinning off more threads if this has been disposed. It happens with "File Could Not Be Loaded".
				return;
			}

			// Each return below clears ProjectResourcePoolLoaded, and only reaching a valid pool
			// sets it true.
			if((subProject == null) || noToAll)
			{
				ProjectResourcePoolLoaded = false;
				return;
			}
			
			string subprojectPath = subProject.getFullPath();
			string subprojectName = ObraRo.IOServices.GetFileName(subprojectPath);
			if (subprojectName == null)
			{
				ProjectResourcePoolLoaded = false;
				return;
			}
			
			// Path resolution matches GetSubProject: a server file goes through the server cache,
			// otherwise the stored path is tried, then the same file name in the parent project's
			// folder.
			if (encapsulator.GetType() == typeof(DataEncapsulatorServerFile))
			{
				DataEncapsulatorServerFile dataEncapsulatorServerFile = (DataEncapsulatorServerFile)encapsulator;
				
				if (UserAccountServer.CurrentDataManager == null)
				{
					ProjectResourcePoolLoaded = false;
					return;
				}
				
				ServerDataCache serverDataCache = UserAccountServer.Cache;
				LPSResource resource = serverDataCache.GetResource(dataEncapsulatorServerFile.ResourceID);
				
				LPSResource remoteResource = GetServerSubproject(resource, subprojectPath, subprojectName, false);
				if (remoteResource == null)
				{
					SubprojectNotFound(subprojectName);
					ProjectResourcePoolLoaded = false;
					return;
				}
				
				ServerURL url = new ServerURL(remoteResource);
				subprojectPath = url.ServerUrlDescriptor;
			}
			else if (!File.Exists(subprojectPath))
			{
				// First try the directory of the parent project.
				subprojectPath = Path.GetDirectoryName(encapsulator.GetFileName());
				subprojectPath = Path.Combine(subprojectPath, subprojectName);
				
				if (!File.Exists(subprojectPath))
				{
					SubprojectNotFound(subprojectName);
					ProjectResourcePoolLoaded = false;
					return;
				}
			}
			
			if (subProjectDMPs != null)
			{
				subProjectDMP = subProjectDMPs.Find(delegate(DataManagerProject sub) { return (sub.FileName == subprojectPath); });
			}
			
			// A pool already in subProjectDMPs is used as it is, without the ForceReloadData that
			// GetSubProject applies.
			if (subProjectDMP == null)
			{
				subProjectDMP = DataManagerProject.Creator(subprojectPath, User);
				// If the pool is this project or one of its ancestors, nothing is loaded and the
				// parent project, when there is one, is flagged as the resource pool.
				if (IsParentProject(subProjectDMP) || (subProjectDMP == this))
				{
					ProjectResourcePoolLoaded = false;
					if (ParentProject != null)
					{
						ParentProject.IsResourcePool = true;
					}
					return;
				}
				else
				{
					subProjectDMP.DMDataModifiedEvent += this.subDMP_DMDataModifiedEvent;
					subProjectDMP.PasswordNeededEvent += this.subDMP_PasswordNeededEvent;
					((DataManagerMPXJ)subProjectDMP).ParentProject = this;
					subProjectDMP.InitializeWithCachedData();
					
					if (subProjectDMPs != null)
					{
						subProjectDMPs.Add(subProjectDMP);
					}
				}
			}

			if(!subProjectDMP.IsValid)
			{
				ProjectResourcePoolLoaded = false;
				return;
			}
			
			ProjectResourcePoolLoaded = true;
				
			if (subProjectDMP.Resources != null)
			{
				// The pool replaces this project's resources entirely: existing ones are removed,
				// and each pool resource is cloned with IsFromResourcePool set and its unique ID
				// unchanged. When the pool has no resource list, existing resources stay.
				resourceData.RemoveAllResources();
				foreach(DMPResource r in subProjectDMP.Resources)
				{
					DMPResource newResource = (DMPResource)r.Clone();
					newResource.IsFromResourcePool = true;
					
					resourceData.AddResource(newResource);
				}
			}
		}

		/// <summary>
		/// Event handler that raises the DMDataModified event.
		/// </summary>
		/// <param name="source">Data source that was modified.</param>
		private void subDMP_DMDataModifiedEvent(DataEncapsulator source)
		{
			if (Disposed)
			{
				// Stop spinning off more threads if this has been disposed. It happens with "File Could Not Be Loaded".
				return;
			}
			
			// The change is reported with this project's own encapsulator rather than the
			// subproject's source, so listeners see this project as modified.
			this.OnDataChanged(encapsulator);
		}

		/// <summary>
		/// Determine the state of the DMPTask.
		/// </summary>
		/// <param name="task">Task to determin state of.</param>
		private void GetTaskState(DMPTask task)
		{
			if (task == null)
			{
				return;
			}
			
			// Rules in order: 100 percent complete is complete; otherwise an automatically
			// scheduled task whose finish date is on or before the first project's current date is
			// late; everything else, including manually scheduled tasks and a project list with no
			// entries, is on time. Example: 60 percent done, finishing on the 10th, current date
			// the 10th gives late.
			if (task.TaskPercentComplete == 100)
			{
				task.TaskState = DMPTask.TaskStates.TASK_COMPLETE;
			}
			else if (task.IsManuallyScheduled() == false &&
			    	 projectData.Projects.Count > 0 &&
				     task.TaskFinish.Date <= projectData.Projects[0].ProjectCurrentDate)
			{
				task.TaskState = DMPTask.TaskStates.TASK_LATE;
			}
			else
			{
				task.TaskState = DMPTask.TaskStates.TASK_ON_TIME;
			}
		}

		/// <summary>
		/// Convert a MPXJ ResourceAssignment to a DMPAssignment
		/// </summary>
		/// <param name="mpxAssignment">MPXJ ResourceAssignment object to convert</param>
		/// <param name="task">DMPTask that is assigned to this resource</param>
		/// <returns>Converted DMPAssignment object from input MPXJ ResourceAssignment object</returns>
		private DMPAssignment ConvertResourceAssignment(global::net.sf.mpxj.ResourceAssignment mpxAssignment, DMPTask task)
		{
			global::net.sf.mpxj.Resource mpxResource = mpxAssignment.getResource();
			DMPAssignment newAssignment = new DMPAssignment();
			
			newAssignment.DMP = this;
			newAssignment.Task = task;
			
			// The resource is looked up by unique ID first; if none is found, or its name differs
			// from the MPXJ resource's name, the lookup by name replaces it.
			newAssignment.ResourceUniqueID = NumberUtility.getInt(mpxAssignment.getResourceUniqueID());
			
			DMPResource resource = GetResource(newAssignment.ResourceUniqueID);
			if ((mpxResource != null) && ((resource == null) || (resource.ResourceName != mpxResource.getName())))
			{
				resource = GetResourceByName(mpxResource.getName());
			}
			
			// With no matching DMP resource only the MPXJ name is kept and Resource stays unset;
			// with neither resource the assignment gets no name at all.
			if ((resource == null) && (mpxResource != null))
			{
				newAssignment.ResourceName = mpxResource.getName();
			}
			else if (resource != null)
			{
				newAssignment.Resource = resource;
				newAssignment.ResourceName = resource.ResourceName;
			}
			
			newAssignment.AssignmentActualCost = NumberUtility.getDouble(mpxAssignment.getActualCost());
			newAssignment.AssignmentCost = NumberUtility.getDouble(mpxAssignment.getCost());
			newAssignment.AssignmentActualWork = ConvertMPXDuration(mpxAssignment.getActualWork());
			newAssignment.AssignmentWork = ConvertMPXDuration(mpxAssignment.getWork());
			newAssignment.AssignmentDelay = ConvertMPXDuration(mpxAssignment.getDelay());
			
			newAssignment.AssignmentStart = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(mpxAssignment.getStart()), this);
			newAssignment.AssignmentFinish = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(mpxAssignment.getFinish()), this);
			
			double units = NumberUtility.getDouble(mpxAssignment.getUnits());
			// For material resources the MPXJ units are divided by 100, e.g. 250 becomes 2.5;
			// other resources keep the value unchanged, e.g. 100.
			newAssignment.AssignmentUnits = newAssignment.IsMaterial ? units/100 : units;
			newAssignment.AssignmentWorkContour = new DMPWorkContour(ConvertWorkContourToWORKCONTOUR(mpxAssignment.getWorkContour()));
			newAssignment.AssignmentWorkingExceptions = mpxAssignment.getTimephasedExceptions();
			
			java.util.List complete = mpxAssignment.getTimephasedComplete();
			java.util.List planned = mpxAssignment.getTimephasedPlanned();
			// Work totals of the slices kept below; they are compared afterwards with actual and
			// remaining work to decide whether a slice must be padded or added.
			double timephasedCompletedTotalMinutes = 0;
			double timephasedPlannedTotalMinutes = 0;

			if (complete != null)
			{
				for (int i = 0; i < complete.size(); i++)
				{
					TimephasedResourceAssignment timePhasedMPP = (TimephasedResourceAssignment)(complete.@get(i));
					// Slices with zero work are skipped, and kept slices are clamped to the
					// assignment's start and finish.
					if (timePhasedMPP.getTotalWork().getDuration() != 0)
					{
						DMPTimephasedAssignment timePhasedDMP = new DMPTimephasedAssignment(this);
						timePhasedDMP.Start = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(timePhasedMPP.getStart()), this);
						timePhasedDMP.Finish = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(timePhasedMPP.getFinish()), this);
						timePhasedDMP.TotalWork = ConvertMPXDuration(timePhasedMPP.getTotalWork());
						timePhasedDMP.WorkPerDay = ConvertMPXDuration(timePhasedMPP.getWorkPerDay());
						timePhasedDMP.Units = NumberUtility.getDouble(timePhasedMPP.getUnits());
						
						// timePhasedMPP.getStart() and timePhasedMPP.getFinish() are outside of the assignment boundaries.
						if (timePhasedDMP.Start.CompareTo(newAssignment.AssignmentStart) < 0)
						{
							timePhasedDMP.Start = new DMPDateTime(newAssignment.AssignmentStart);
						}
						if (timePhasedDMP.Finish.CompareTo(newAssignment.AssignmentFinish) > 0)
						{
							timePhasedDMP.Finish = new DMPDateTime(newAssignment.AssignmentFinish);
						}

						timephasedCompletedTotalMinutes += timePhasedDMP.TotalWork.TotalMinutes;
						
						newAssignment.AddTimePhasedCompleted(timePhasedDMP);
					}
				}
			}
			
			if (planned != null)
			{
				for (int i = 0; i < planned.size(); i++)
				{
					TimephasedResourceAssignment timePhasedMPP = (TimephasedResourceAssignment)(planned.@get(i));
					// Same conversion, skipping and clamping as for completed slices, feeding the
					// planned list and the planned total instead.
					if (timePhasedMPP.getTotalWork().getDuration() != 0)
					{
						DMPTimephasedAssignment timePhasedDMP = new DMPTimephasedAssignment(this);
						timePhasedDMP.Start = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(timePhasedMPP.getStart()), this);
						timePhasedDMP.Finish = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(timePhasedMPP.getFinish()), this);
						timePhasedDMP.TotalWork = ConvertMPXDuration(timePhasedMPP.getTotalWork());
						timePhasedDMP.WorkPerDay = ConvertMPXDuration(timePhasedMPP.getWorkPerDay());
						timePhasedDMP.Units = NumberUtility.getDouble(timePhasedMPP.getUnits());
						
						// timePhasedMPP.getStart() and timePhasedMPP.getFinish() are outside of the assignment boundaries.
						if (timePhasedDMP.Start.CompareTo(newAssignment.AssignmentStart) < 0)
						{
							timePhasedDMP.Start = new DMPDateTime(newAssignment.AssignmentStart);
						}
						if (timePhasedDMP.Finish.CompareTo(newAssignment.AssignmentFinish) > 0)
						{
							timePhasedDMP.Finish = new DMPDateTime(newAssignment.AssignmentFinish);
						}

						timephasedPlannedTotalMinutes += timePhasedDMP.TotalWork.TotalMinutes;
						
						newAssignment.AddTimePhasedPlanned(timePhasedDMP);
					}
				}
			}

			if (timephasedCompletedTotalMinutes < newAssignment.AssignmentActualWork.TotalMinutes)
			{
				// This is a rare case where percent complete = 100%, but the actual work is not equal to work.
				double minutesToAdd = newAssignment.AssignmentActualWork.TotalMinutes - timephasedCompletedTotalMinutes;
				// The first completed slice absorbs the shortfall: its work grows by minutesToAdd,
				// and its finish moves later by minutesToAdd * 100 / Units of working time, e.g.
				// 60 missing minutes on a 50 unit slice push the finish 120 minutes later.
				if (newAssignment.TimephasedCompleted.Count > 0)
				{
					DMPTimephasedAssignment timePhasedDMP = newAssignment.TimephasedCompleted[0];
					timePhasedDMP.TotalWork = DMPDuration.WorkFromTotalMinutes(this, timePhasedDMP.TotalWork.TotalMinutes + minutesToAdd);
					if (newAssignment.Calendar != null)
					{
						timePhasedDMP.Finish = new DMPDateTime(newAssignment.Calendar.GetFinishDate(timePhasedDMP.Finish.Date, minutesToAdd * 100 / timePhasedDMP.Units), this);
					}
					else
					{
						timePhasedDMP.Finish = new DMPDateTime(timePhasedDMP.Finish.Date + TimeSpan.FromMinutes(minutesToAdd * 100 / timePhasedDMP.Units), this);
					}
				}
				else
				{
					// Without completed slices, one new slice covers the shortfall from the
					// assignment start at 100 units, ending after minutesToAdd of calendar working
					// time, or of plain clock minutes when there is no calendar.
					DMPTimephasedAssignment timePhasedDMP = new DMPTimephasedAssignment(this);
					timePhasedDMP.Start = newAssignment.AssignmentStart;
					timePhasedDMP.Finish = newAssignment.AssignmentFinish;
					if (newAssignment.Calendar != null)
					{
						timePhasedDMP.Finish = new DMPDateTime(newAssignment.Calendar.GetFinishDate(newAssignment.AssignmentStart.Date, minutesToAdd), this);
					}
					else
					{
						timePhasedDMP.Finish = new DMPDateTime(newAssignment.AssignmentStart.Date + TimeSpan.FromMinutes(minutesToAdd), this);
					}
					timePhasedDMP.Finish.DMP = this;
					timePhasedDMP.TotalWork = DMPDuration.WorkFromTotalMinutes(this, minutesToAdd);
					timePhasedDMP.WorkPerDay = DMPDuration.WorkFromTotalMinutes(this, this.GetMinutesPerDay());
					timePhasedDMP.Units = 100;
					
					newAssignment.AddTimePhasedCompleted(timePhasedDMP);
				}
			}

			// Remaining work is Work minus ActualWork; e.g. 480 minutes of work, 120 actual and
			// 300 planned leave 60 minutes to add.
			if (timephasedPlannedTotalMinutes < newAssignment.AssignmentWork.TotalMinutes - newAssignment.AssignmentActualWork.TotalMinutes)
			{
				// The timephased planned work does not cover the remaining work.
				double minutesToAdd = newAssignment.AssignmentWork.TotalMinutes - newAssignment.AssignmentActualWork.TotalMinutes - timephasedPlannedTotalMinutes;
				// As with completed work, the first planned slice takes the extra minutes and its
				// finish moves later by the time scaled by its units.
				if (newAssignment.TimephasedPlanned.Count > 0)
				{
					DMPTimephasedAssignment timePhasedDMP = newAssignment.TimephasedPlanned[0];
					timePhasedDMP.TotalWork = DMPDuration.WorkFromTotalMinutes(this, timePhasedDMP.TotalWork.TotalMinutes + minutesToAdd);
					if (newAssignment.Calendar != null)
					{
						timePhasedDMP.Finish = new DMPDateTime(newAssignment.Calendar.GetFinishDate(timePhasedDMP.Finish.Date, minutesToAdd * 100 / timePhasedDMP.Units), this);
					}
					else
					{
						timePhasedDMP.Finish = new DMPDateTime(timePhasedDMP.Finish.Date + TimeSpan.FromMinutes((minutesToAdd * 100 / timePhasedDMP.Units)), this);
					}
				}
				else
				{
					// Without planned slices, the new slice is placed backwards from the
					// assignment finish, starting minutesToAdd of working time earlier, and uses
					// the assignment's own units.
					DMPTimephasedAssignment timePhasedDMP = new DMPTimephasedAssignment(this);
					if (newAssignment.Calendar != null)
					{
						timePhasedDMP.Start = new DMPDateTime(newAssignment.Calendar.GetStartDate(newAssignment.AssignmentFinish.Date, minutesToAdd), this);
					}
					else
					{
						timePhasedDMP.Start = new DMPDateTime(newAssignment.AssignmentFinish.Date - TimeSpan.FromMinutes(minutesToAdd), this);
					}
					timePhasedDMP.Start.DMP = this;
					timePhasedDMP.Finish = newAssignment.AssignmentFinish;
					timePhasedDMP.TotalWork = DMPDuration.WorkFromTotalMinutes(this, minutesToAdd);
					timePhasedDMP.WorkPerDay = DMPDuration.WorkFromTotalMinutes(this, this.GetMinutesPerDay());
					timePhasedDMP.Units = newAssignment.AssignmentUnits;
					
					newAssignment.AddTimePhasedPlanned(timePhasedDMP);
				}
			}

			return newAssignment;
		}

		/// <summary>
		/// Convert a java.util.List of resource assignments to a List of DMPAssignment.
		/// </summary>
		/// <param name="task">DMPTask that is assigned to this resource</param>
		/// <param name="resourceAssignments">List of MPXJ ResourceAssignment object to convert</param>
		/// <returns>Converted List of DMPAssignment from input List MPXJ ResourceAssignment</returns>
		private DMPAssignmentSeparatorList ConvertResourceAssignments(DMPTask task, java.util.List resourceAssignments)
		{
			DMPAssignmentSeparatorList list = new DMPAssignmentSeparatorList();

			if (resourceAssignments != null)
			{
				for (int i = 0; i < resourceAssignments.size(); i++)
				{
					global::net.sf.mpxj.ResourceAssignment mpxAssignment = (global::net.sf.mpxj.ResourceAssignment)(resourceAssignments.@get(i));
					DMPAssignment assignment = this.ConvertResourceAssignment(mpxAssignment, task);
					// A resource name already in the list sets DuplicateResourceAssignmentNames on
					// the task, but the duplicate is still added.
					if (list.Exists(delegate(DMPAssignment a) { return (a.ResourceName == assignment.ResourceName); }))
					{
						task.DuplicateResourceAssignmentNames = true;
					}
					list.Add(assignment);
				}
			}

			return list;
		}

		/// <summary>
		/// Convert a java.util.List of MPXJ resource assignments to a DMPAssignment List, one per task.
		/// </summary>
		/// <param name="taskAssignments">List of MPXJ ResourceAssignment objects to convert.</param>
		/// <returns>DMPAssignment list.</returns>
		private DMPAssignmentSeparatorList ConvertTaskAssignments(java.util.List taskAssignments)
		{
			DMPAssignmentSeparatorList list = new DMPAssignmentSeparatorList();
			
			if (taskAssignments != null)
			{
				for (int i = 0; i < taskAssignments.size(); i++)
				{
					global::net.sf.mpxj.ResourceAssignment mpxAssignment = (global::net.sf.mpxj.ResourceAssignment)(taskAssignments.@get(i));
					global::net.sf.mpxj.Task mpxAssignedTask = mpxAssignment.getTask();
					if (mpxAssignedTask != null)
					{
						// Unique IDs above 0 are shifted by the task's subproject offset before
						// lookup, the same way GetSubProject stores subproject tasks; e.g. 7 with
						// offset 3000 looks up 3007.
						int taskUniqueID = NumberUtility.getInt(mpxAssignedTask.getUniqueID());
						
						// Get the task this is assigned to.
						DMPTask dmpTask = null;
						if (taskUniqueID > 0)
						{
							taskUniqueID += NumberUtility.getInt(mpxAssignedTask.getSubprojectTasksUniqueIDOffset());
							dmpTask = GetTask(taskUniqueID);
						}
						
						// Get the task from the resource pool.
						if (dmpTask == null && mpxAssignedTask.getSubProject() != null)
						{
							if (NumberUtility.getInt(mpxAssignedTask.getUniqueID()) > 0)
							{
								dmpTask = GetResourcePoolTask(NumberUtility.getInt(mpxAssignedTask.getUniqueID()), mpxAssignedTask.getSubProject().getFullPath());
							}
							if (dmpTask == null)
							{
								dmpTask = GetResourcePoolTask(NumberUtility.getInt(mpxAssignedTask.getID()), mpxAssignedTask.getName(), mpxAssignedTask.getSubProject().getFullPath());
							}
						}
						
						if (dmpTask != null)
						{
							// Only one assignment per task is kept, compared by reference, and
							// later ones for the same task are skipped. The task's existing
							// assignment for this resource name and unique ID is reused, otherwise
							// a new one is converted.
							if (!list.Exists(delegate(DMPAssignment a) { return ReferenceEquals(a.Task, dmpTask); }))
							{
								DMPAssignment assignment = (mpxAssignment.getResource() != null) ? dmpTask.GetAssignment(mpxAssignment.getResource().getName(), NumberUtility.getInt(mpxAssignment.getResourceUniqueID())) : null;
								if (assignment != null)
								{
									list.Add(assignment);
								}
								else
								{
									list.Add(this.ConvertResourceAssignment(mpxAssignment, dmpTask));
								}
							}
						}
					}
				}
			}
			
			return list;
		}

		/// <summary>
		/// Convert a java.util.List to SeparatorList.
		/// </summary>
		/// <param name="taskList">List of MPXJ tasks to convert.</param>
		/// <returns>List of Task UIDs.</returns>
		private SeparatorList<int> ConvertTaskList(java.util.List taskList)
		{
			SeparatorList<int> list = new SeparatorList<int>();
			
			if (taskList != null)
			{
				for (int i = 0; i < taskList.size(); i++)
				{
					global::net.sf.mpxj.Task mpxTask = (global::net.sf.mpxj.Task)(taskList.@get(i));
					// Each task contributes its own unique ID with no subproject offset, and a
					// null ID becomes 0.
					list.Add(global::net.sf.mpxj.utility.NumberUtility.getInt(mpxTask.getUniqueID()));
				}
			}
			return list;
		}

		/// <summary>
		/// Convert a java.util.List to List.
		/// </summary>
		/// <param name="uniqueIDList">List to convert.</param>
		/// <returns>List.</returns>
		private List<int> ConvertUniqueIDList(java.util.List uniqueIDList)
		{
			List<int> list = new List<int>();
			
			if (uniqueIDList != null)
			{
				for (int i = 0; i < uniqueIDList.size(); i++)
				{
					java.lang.Integer uniqueID = (java.lang.Integer)(uniqueIDList.@get(i));
					// Each element is cast to java.lang.Integer, so the list has to hold only
					// Integers; null entries become 0.
					list.Add(global::net.sf.mpxj.utility.NumberUtility.getInt(uniqueID));
				}
			}
			return list;
		}

		/// <summary>
		/// Convert a java List of Relation to SeparatorList of DMPRelation.
		/// </summary>
		/// <param name="relationList">List of MPXJ Relation objects.</param>
		/// <returns>List of DMPRelation.</returns>
		private SeparatorList<DMPRelation> ConvertRelationsToSeparatorListOfDMPRelation(java.util.List relationList)
		{
			DMPRelation dmpPredecessor;
			SeparatorList<DMPRelation> list = new SeparatorList<DMPRelation>();
			
			if (relationList != null)
			{
				for (int i = 0; i < relationList.size(); i++)
				{
					dmpPredecessor = new DMPRelation();
					global::net.sf.mpxj.Relation mpxPredecessor = (global::net.sf.mpxj.Relation)(relationList.@get(i));
					// Only the target task's unique ID is stored, without any subproject offset,
					// and relations with no target task are dropped.
					global::net.sf.mpxj.Task mpxTask = mpxPredecessor.getTargetTask();
					if (mpxTask != null)
					{
						dmpPredecessor.UniqueTaskID = global::net.sf.mpxj.utility.NumberUtility.getInt(mpxTask.getUniqueID());
						dmpPredecessor.TypeOfRelation = ConvertRelationTypeToRelationType(mpxPredecessor.getType());
						dmpPredecessor.LagTime = ConvertMPXDuration(mpxPredecessor.getLag());
						list.Add(dmpPredecessor);
					}
				}
			}
			return list;
		}
	}
}
