/*
 * Gives a project task name-based property access, pending-change reporting, placement of pending
 * new tasks, and the data its Gantt, calendar and mail-template views read. Property reads go
 * through reflection, or through the matching resource assignment for assignment properties. When
 * suggestions are wanted, values are taken from the pending change list first. Change descriptors
 * combine the task's own changes, its assignments' changes and suggested timephased work, and each
 * is stamped with the task's ID. Pending new tasks are ordered by a comparer that calls
 * GetRecommendedIndex, which also rewrites outline level and parent IDs. The parent-task lookup
 * and the mail-template property lists are cached on the instance.
 */
using Logging = ObraRo.Logging;
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
	public partial class DMPTask : DMBase, IDataGridViewMoveRow, IGanttTask, IMailTemplateObject, ICalendarTask
	{
		/// <summary>
		/// Without a valid DMP, falls back to the stored successor string; otherwise writes a
		/// header and one line per successor. Relations whose unique ID the DMP cannot resolve are
		/// skipped, so if none resolve the result is only the header line.
		/// </summary>
		public string GetSuccessorsDescriptor()
		{
			if ((DMP == null) || !DMP.IsValid)
				return TaskSuccessorListString;

			StringBuilder successorsDescriptor = new StringBuilder("Successors:" + Environment.NewLine);
			foreach (DMPRelation relation in TaskSuccessorList)
			{
				DMPTask successorTask = DMP.GetTask(relation.UniqueTaskID);
				if (successorTask != null)
				{
					successorsDescriptor.Append("ID: " + successorTask.TaskID + "  " + successorTask.TaskName + "  Start: " + successorTask.TaskStart.ToString());
					successorsDescriptor.Append(System.Environment.NewLine);
				}
			}

			return successorsDescriptor.ToString();
		}

		/// <summary>
		/// Returns an empty string for editable tasks; otherwise the first matching reason wins:
		/// just-accepted new task, external task, subproject summary, then a new task from another
		/// user seen by a non-manager. A null ServerResource counts as not a manager.
		/// </summary>
		public string GetNotEditableString()
		{
			LPSResource localResource = ServerResource;

			if (!isEditable)
			{
				if (isAcceptedNewTask())
					return "This new task was just accepted. Please wait until project plan is updated to edit this task.";
				else if (TaskExternalTask)
					return "External Task";
				else if (TaskExternalProjectSummaryTask)
					return "Sub-project summary task";
				else
					if (isNew && !isSentByCurrentUser && ((localResource == null) || !(localResource.IsManager)))
						return "You do not have permission to edit this task. Only the sender and manager can edit a new pending task.";
					else return "Task is not editable";
			}
			else return string.Empty;
		}

		/// <summary>
		/// Timephased property names carry a date range that is parsed out. A planned-work property
		/// gives "Work on" plus the start date in short form; other timephased kinds and ordinary
		/// names use the attribute-based lookup in CommonFunctions.
		/// </summary>
		public static String GetDisplayName(String propertyName)
		{
			if (IsTimephasedTaskProperty(propertyName))
			{
				String truncatedProperty = propertyName;
				// The ref arguments must be definitely assigned before the call, so both dates
				// start as today.
				DateTime dtStart = DateTime.Today;
				DateTime dtEnd = DateTime.Today;
				ParseTimephasedProperty(propertyName, ref truncatedProperty, ref dtStart, ref dtEnd);
				switch (truncatedProperty)
				{
					case "TaskTimephasedCompleted":
						return "Actual work on " + dtStart.ToShortDateString();
					case "TaskTimephasedPlanned":
						return "Work on " + dtStart.ToShortDateString();
					default:
						break;
				}
			}
			return CommonFunctions.GetDisplayName(typeof(DMPTask), propertyName);
		}

		/// <summary>
		/// Assignment properties are routed to the assignment for the resource named inside the
		/// property; any other name is read by reflection from the runtime type. An unknown name,
		/// or no assignment for that resource, gives null rather than an exception.
		/// </summary>
		public override object GetPropertyValue(string property)
		{
			Type T = GetType();

			if (DMPAssignment.IsAssignmentProperty(property))
			{
				String resourceName = DMPAssignment.GetPropertyResourceName(property);
				// Find returns the first assignment with that resource name, so if a name is
				// duplicated the later assignments are never read.
				DMPAssignment assignment = TaskResourceAssignments.Find(delegate(DMPAssignment a)
				{
					return a.ResourceName == resourceName;
				});

				if (assignment == null)
					return null;

				return assignment.GetPropertyValue(property);
			}

			PropertyInfo piName = T.GetProperty(property);

			if (piName == null)
				return null;

			return piName.GetValue(this, null);
		}

		/// <summary>
		/// Only when suggestions are requested and changes exist is the pending suggested value
		/// preferred; in every other case, and whenever no suggestion is recorded, the current
		/// value is returned.
		/// </summary>
		public override object GetPropertyValue(string propertyName, bool showSuggested)
		{
			if (showSuggested && HasChanges)
			{
				if (propertyName == "TaskResourceAssignments")
				{
					// Starts from the live assignment list and swaps in a suggested list only if
					// one of the right type is pending.
					DMPAssignmentSeparatorList list = TaskResourceAssignments;
					object suggested = ChangeListDescriptor.GetSuggested(changes, propertyName, isNew, LastProjectUpdate);
					if (suggested != null && suggested is DMPAssignmentSeparatorList)
						list = (DMPAssignmentSeparatorList)suggested;
									
					// Suggested AssignmentUnits are written into the assignment objects
					// themselves. When no suggested list exists, these are the task's own
					// assignments.
					foreach (DMPAssignment assignment in list)
					{
						ChangeListDescriptor cld = ChangeListDescriptor.GetChange(changes, assignment.ToAssignmentProperty("AssignmentUnits"));
						if (cld != null && cld.GetSuggestedValue() != null)
						{
							object obj = cld.GetSuggestedValue();
							if (obj != null)
								assignment.SetProperty(DMPAssignment.GetPropertyName(cld.PropertyName), obj);
						}
					}
					
					return list;
				}
				else if (propertyName == "TaskNameBranch")
					propertyName = "TaskName";
					
				object suggestedvalue = ChangeListDescriptor.GetSuggested(changes, propertyName, isNew, LastProjectUpdate);
				if (suggestedvalue != null)
					return suggestedvalue;
			}
			
			return GetPropertyValue(propertyName);
		}

		/// <summary>
		/// True only for an assignment property that at least one assignment reports as changed;
		/// false for any other property or when there are no assignments.
		/// </summary>
		public bool AssignmentPropertyChanged(string property)
		{
			if (!DMPAssignment.IsAssignmentProperty(property))
				return false;

			for (int i = 0; i < TaskResourceAssignments.Count; i++)
			{
				DMPAssignment assignment = TaskResourceAssignments[i];
				if (assignment.PropertyChanged(property))
                    return true;
			}

			return false;
		}

		/// <summary>
		/// Collects the base class's descriptors, then each assignment's, then one per suggested
		/// timephased completed or planned entry. After that every entry is stamped with the task
		/// ID and notes get special before/after text.
		/// </summary>
		public override List<PropertyChangeDescriptor> GetPropertyChangeDescriptors(bool IncludeNonProjectProperties, bool checkChanges, bool checkCancelled)
		{
			List<PropertyChangeDescriptor> pcdList =  base.GetPropertyChangeDescriptors(IncludeNonProjectProperties, checkChanges, checkCancelled);

			for (int i = 0; i < TaskResourceAssignments.Count; i++)
			{
				DMPAssignment assignment = TaskResourceAssignments[i];
				List<PropertyChangeDescriptor> pcdTASK = assignment.GetPropertyChangeDescriptors(IncludeNonProjectProperties, checkChanges, checkCancelled);
				pcdList.AddRange(pcdTASK.ToArray());
			}

			foreach (DMPTimephasedAssignment assignment in this.SuggestedTimephasedCompleted)
			{
				// The range is cut to whole days. The "before" value is the task's current work
				// over that same day range, so before and after cover the same dates.
				DateTime from = assignment.Start.Date;
				DateTime to = assignment.Finish.Date;
				DMPTimephasedAssignment before = GetTimephasedCompletedWork(from, to, false, false);
				PropertyChangeDescriptor pcd = new PropertyChangeDescriptor();
				pcd.Property = GetTimephasedCompletedProperty(from, to);
                pcd.Before = before.PackString();
                pcd.After = assignment.PackString();
                pcdList.Add(pcd);
			}
			foreach (DMPTimephasedAssignment assignment in this.SuggestedTimephasedPlanned)
			{
				DateTime from = assignment.Start.Date;
				DateTime to = assignment.Finish.Date;
				DMPTimephasedAssignment before = GetTimephasedPlannedWork(from, to, false, false);
				PropertyChangeDescriptor pcd = new PropertyChangeDescriptor();
				pcd.Property = GetTimephasedPlannedProperty(from, to);
                pcd.Before = before.PackString();
                pcd.After = assignment.PackString();
                pcdList.Add(pcd);
			}

			// Each descriptor is written back by index, so the edits stick whether the descriptor
			// type is a class or a struct.
			for (int i = 0; i < pcdList.Count; i++)
			{
				PropertyChangeDescriptor pcd = pcdList[i];
                // Subproject tasks are identified by OriginalUniqueID and all others by UniqueID.
                if (this.SubProjectTask)
                    pcd.UniqueTaskID = this.OriginalUniqueID;
                else pcd.UniqueTaskID = this.UniqueID;
			
				// For notes, the reflected value is replaced by the original text as before and
				// the added text as after.
				if (pcd.Property.Equals("TaskNotes"))
				{
					pcd.Before = TaskNotes.OriginalText;
                    pcd.After = TaskNotes.AddedText;
				}

                pcdList[i] = pcd;
			}

            // If a pending notes suggestion already holds exactly this original and added text,
            // the notes descriptor is removed, because that change is already pending.
            if (checkChanges)
            {
                ChangeListDescriptor CLD = ChangeListDescriptor.GetChange(changes, "TaskNotes");
                if (CLD != null && CLD.SuggestedList != null)
                {
                    if (CLD.SuggestedList.Exists(delegate(object obj)
                    {
                        return (((DMPTaskNote)obj).OriginalText == TaskNotes.OriginalText) && (((DMPTaskNote)obj).AddedText == TaskNotes.AddedText);
                    }))
                    {
                        PropertyChangeDescriptor PCD = pcdList.Find(delegate(PropertyChangeDescriptor PCD2){ return PCD2.Property.Equals("TaskNotes"); });
                        pcdList.Remove(PCD);
                    }
                }
            }

            return pcdList;
		}

        public override PropertyChangeDescriptor GetPropertyChangeDescriptor(PropertyInfo property)
        {
            PropertyChangeDescriptor pcd = base.GetPropertyChangeDescriptor(property);
			if (this.SubProjectTask)
				pcd.UniqueTaskID = this.OriginalUniqueID;
			else pcd.UniqueTaskID = this.UniqueID;
			
			if(pcd.Property.Equals("TaskNotes"))
			{
				pcd.Before = TaskNotes.OriginalText;
                pcd.After = TaskNotes.AddedText;
			}

            return pcd;
        }

        /// <summary>
        /// Start or finish changes are accepted only when the new DMPDateTime is valid; every other
        /// property passes. For those two names, currentValue is cast directly, so it must be a
        /// DMPDateTime.
        /// </summary>
        protected override bool ValidateChange(string propertyName, object currentValue, object snapshotValue)
        {
            return (propertyName != "TaskFinish" && propertyName != "TaskStart") || ((DMPDateTime)currentValue).isValid;
        }

        /// <summary>
        /// True as soon as any field in moveFields has a change entry with pending changes; false
        /// if none do or moveFields is empty.
        /// </summary>
        public bool IsMoveSuggested()
        {
			foreach (string suggestedField in moveFields)
			{
				ChangeListDescriptor CLD = ChangeListDescriptor.GetChange(changes, suggestedField);
				if ((CLD != null) && CLD.HasPendingChanges(false))
					return true;
			}
			return false;
        }

		/// <summary>
		/// Matches by unique ID when both IDs are positive. If either is zero or negative, it falls
		/// back to the resource name: for example, an assignment with ID 0 and a resource with ID 7
		/// are compared by name.
		/// </summary>
		internal bool IsAssignedTo(DMPResource resource)
        {
            return TaskResourceAssignments.Exists(delegate(DMPAssignment assignment)
            {
                return (assignment.ResourceUniqueID <= 0 || resource.ResourceUniqueID <= 0) ? (assignment.ResourceName == resource.ResourceName) : (assignment.ResourceUniqueID == resource.ResourceUniqueID);
            });
        }

		/// <summary>
		/// Uses the ordinal, case-sensitive string equality of ==.
		/// </summary>
		internal bool IsAssignedTo(String resource)
		{
			return TaskResourceAssignments.Exists(delegate(DMPAssignment assignment){return assignment.ResourceName == resource;});
		}

        /// <summary>
        /// Only pending new task rows can be moved; the column name does not affect the answer.
        /// </summary>
        public bool isCellRowMovable(string ColumnName)
		{
			if (isNew)
				return true;
			return false;
		}

        /// <summary>
        /// Sorts pendingNewTasks in place. Nulls go first and tasks without a transaction go last.
        /// Tasks sharing a pre- or post-task are ordered by parent and chain links, and everything
        /// else by recommended index in tasks, then by modification time. Exceptions are logged and
        /// swallowed, leaving the list in whatever order Sort had reached.
        /// </summary>
        internal static void SortPendingNewTasks(List<DMPTask> tasks, List<DMPTask> pendingNewTasks)
        {
            try
            {
                // Caps how far the pre/post chains are walked. With 5 pending tasks at most 3
                // steps are taken; with 2 or fewer the cap is 0 or below and only the direct link
                // is checked.
                int maxLoopCount = pendingNewTasks.Count - 2;

                pendingNewTasks.Sort(delegate(DMPTask T1, DMPTask T2)
                {
                    if (T1 == null)
                        return T2 == null ? 0 : -1;
                    if (T2 == null)
                        return 1;
                    if (T1 == T2)
                        return 0;
                    if (T1.TransactionID == 0)
                        return 1;
                    if (T2.TransactionID == 0)
                        return -1;

                    // These link rules run only when both tasks have the same pre-task ID or the
                    // same post-task ID, which includes both being zero.
                    if (T1.TaskPreTaskUniqueID == T2.TaskPreTaskUniqueID ||
                        T1.TaskPostTaskUniqueID == T2.TaskPostTaskUniqueID)
                    {
 /*					
 * 					Justification for this change:
 * 					if we have a Transaction that have a parent transaction,
 *   				and two other tasks have the same Poststask, the parent
 *   				transacton will have a different conbination in how where
 *   				the task is placed.
 *   				e.g. Transactio with ID: 5 Parent = tranID 3, 2 Pretask =! 0, 2 Posttask = 0
 *   				and other transaction with ID: 6 Post Transaction = 5, 
 *   				no Postask or PreTask.
 *   				The problem now is that the id 5 transaction will be placed before 6
 *					resulting in an Error cause the 5 task is waiting for 6 and 6 waits for
 *   				the 3 wich never will happen because it's not shown on the server...
 */			
                        if (T1.TaskParentTransactionUniqueID != 0)
                        {
                            // A task whose parent transaction is the other task sorts after it,
                            // and the mirror case sorts before it.
                            if (T1.TaskParentTransactionUniqueID == (int)T2.TransactionID)
                                return 1;
                        }
                        if (T2.TaskParentTransactionUniqueID != 0)
                        {
                            if (T2.TaskParentTransactionUniqueID == (int)T1.TransactionID)
                                return -1;
                        }
					
                        // T1 sorts after T2 if T2 is T1's pre-transaction, directly or through the
                        // chain. For example, T1 pre=5, transaction 5 pre=3 and T2 is transaction
                        // 3 gives 1.
                        if (T1.TaskPreTransactionUniqueID > 0)
                        {                           
                            if (T1.TaskPreTransactionUniqueID == (int)T2.TransactionID)
                                return 1;

                            int loopCount = 0;
                            int preTransID = T1.TaskPreTransactionUniqueID;
                            while (preTransID > 0 && (loopCount++) < maxLoopCount)
                            {
                                DMPTask preTrans = pendingNewTasks.Find(delegate(DMPTask t) { return t.TransactionID == preTransID; });
                                if (preTrans == null)
                                    break;

                                preTransID = preTrans.TaskPreTransactionUniqueID;
                                if (preTransID == T2.TransactionID)
                                    return 1;
                            }
                        }
                        // Likewise T1 sorts before T2 when T2 is reached along T1's
                        // post-transaction chain.
                        if (T1.TaskPostTransactionUniqueID > 0)
                        {                            
                            if (T1.TaskPostTransactionUniqueID == (int)T2.TransactionID)
                                return -1;

                            int loopCount = 0;
                            int postTransID = T1.TaskPostTransactionUniqueID;
                            while (postTransID > 0 && (loopCount++) < maxLoopCount)
                            {
                                DMPTask postTrans = pendingNewTasks.Find(delegate(DMPTask t) { return t.TransactionID == postTransID; });
                                if (postTrans == null)
                                    break;

                                postTransID = postTrans.TaskPostTransactionUniqueID;
                                if (postTransID == T2.TransactionID)
                                    return -1;
                            }
                        }
                    }

                    // GetRecommendedIndex also rewrites outline level, parent IDs and the
                    // subproject flag, so each comparison can change both tasks.
                    int index1 = T1.GetRecommendedIndex(tasks);
                    int index2 = T2.GetRecommendedIndex(tasks);
                    if (index1 == index2)
                    {
                        // Equal positions are ordered by TransactionModified, earliest first.
                        return T1.TransactionModified.CompareTo(T2.TransactionModified);
                    }
                    else
                    {
                        return (index1.CompareTo(index2));
                    }
                });
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Returns where this task belongs in tasks, defaulting to tasks.Count (append). It is
        /// placed relative to its parent, pre/post task or pre/post transaction, counting only
        /// tasks in the same DMP. As a side effect it updates TaskSubProjectTask, TaskOutlineLevel
        /// and the parent IDs.
        /// </summary>
        internal int GetRecommendedIndex(List<DMPTask> tasks)
        {
            int recommendedIndex = tasks.Count;

            int parentUniqueIndex = -1;
            if (TaskParentUniqueID != 0)
            {
                parentUniqueIndex = tasks.FindIndex(delegate(DMPTask T) { return (T.UniqueID == TaskParentUniqueID && T.DMP == this.DMP); });
            }
            // A set parent transaction ID overrides the parent-task result, even when the
            // transaction is not found, which leaves -1.
            if (TaskParentTransactionUniqueID != 0)
            {
                parentUniqueIndex = tasks.FindIndex(delegate(DMPTask T) { return (T.TransactionID == TaskParentTransactionUniqueID && T.DMP == this.DMP); });
            }
            int preTaskUniqueIndex = -1;
            if (TaskPreTaskUniqueID != 0)
            {
                preTaskUniqueIndex = tasks.FindIndex(delegate(DMPTask T) { return (T.UniqueID == TaskPreTaskUniqueID && T.DMP == this.DMP); });
            }
            int postTaskUniqueIndex = -1;
            if (TaskPostTaskUniqueID != 0)
            {
                postTaskUniqueIndex = tasks.FindIndex(delegate(DMPTask T) { return (T.UniqueID == TaskPostTaskUniqueID && T.DMP == this.DMP); });
            }
            int preTaskTransUniqueIndex = -1;
            if (TaskPreTransactionUniqueID != 0)
            {
                preTaskTransUniqueIndex = tasks.FindIndex(delegate(DMPTask T) { return (T.TransactionID == TaskPreTransactionUniqueID && T.DMP == this.DMP); });
                // The pre-transaction index replaces the pre-task index when the transaction is
                // found. It also replaces it whenever a post-task was found, so a missing
                // transaction then clears the pre index to -1.
                if (postTaskUniqueIndex != -1 || preTaskTransUniqueIndex != -1)
                    preTaskUniqueIndex = preTaskTransUniqueIndex;
            }
            int postTaskTransUniqueIndex = -1;
            if (TaskPostTransactionUniqueID != 0)
            {
                postTaskTransUniqueIndex = tasks.FindIndex(delegate(DMPTask T) { return (T.TransactionID == TaskPostTransactionUniqueID && T.DMP == this.DMP); });
                // Same rule for the post side: the post-transaction index replaces the post-task
                // index when found or when a pre index exists.
                if (preTaskUniqueIndex != -1 || postTaskTransUniqueIndex != -1)
                    postTaskUniqueIndex = postTaskTransUniqueIndex;
            }
		
            // With a parent, the task goes just after a pre-task in the same sibling group, else
            // just before a fitting post-task, else straight after the parent. For example, a
            // parent at index 4 with no usable neighbour gives 5.
            if (parentUniqueIndex != -1)
            {
                // A task under a parent takes on the parent's subproject flag.
                TaskSubProjectTask = tasks[parentUniqueIndex].TaskSubProjectTask;
			
                if (preTaskUniqueIndex != -1 
                && ((tasks[preTaskUniqueIndex].TaskParentTransactionUniqueID != 0
                     && tasks[preTaskUniqueIndex].TaskParentTransactionUniqueID == TaskParentTransactionUniqueID)
                        || (tasks[preTaskUniqueIndex].TaskParentTransactionUniqueID == 0 &&
                            tasks[preTaskUniqueIndex].TaskParentUniqueID == 0)
                        || (tasks[preTaskUniqueIndex].TaskParentUniqueID == TaskParentUniqueID)))
                {
                    recommendedIndex = preTaskUniqueIndex + 1;
                }
                else if (postTaskUniqueIndex != -1
                && ((tasks[postTaskUniqueIndex].TaskParentTransactionUniqueID != 0
                         && tasks[postTaskUniqueIndex].TaskParentTransactionUniqueID == TaskParentTransactionUniqueID)
                        || (tasks[postTaskUniqueIndex].TaskParentTransactionUniqueID == 0 &&
                                tasks[postTaskUniqueIndex].TaskParentUniqueID == 0)
                        || (tasks[postTaskUniqueIndex].TaskParentUniqueID == TaskParentUniqueID)
                         || (tasks[postTaskUniqueIndex].TaskOutlineLevel == tasks[parentUniqueIndex].TaskOutlineLevel)))
                {
                    recommendedIndex = postTaskUniqueIndex;
                }
                else
                {
                    recommendedIndex = parentUniqueIndex + 1;
                }
            }
            else if (preTaskUniqueIndex != -1)
            {
                recommendedIndex = preTaskUniqueIndex + 1;
                if (TaskParentUniqueID != 0 && this.TaskOutlineLevel != 1)
                    TaskOutlineLevel = tasks[preTaskUniqueIndex].TaskOutlineLevel;
            }
            else if (postTaskUniqueIndex != -1)
            {
                recommendedIndex = postTaskUniqueIndex;
                if (TaskParentUniqueID != 0 && TaskOutlineLevel != 1)
                    TaskOutlineLevel = tasks[postTaskUniqueIndex].TaskOutlineLevel;
            }
            else
            {
                // With no anchor at all the task becomes top level and is appended.
                TaskOutlineLevel = 1;
            }

            // Level or parent IDs are then set to match: one level below a found parent, otherwise
            // the neighbour's parent IDs, making the task its sibling.
            if (parentUniqueIndex != -1)
            {
                TaskOutlineLevel = tasks[parentUniqueIndex].TaskOutlineLevel + 1;
            }
            else if (preTaskUniqueIndex != -1)
            {
                TaskParentUniqueID = tasks[preTaskUniqueIndex].TaskParentUniqueID;
                TaskParentTransactionUniqueID = tasks[preTaskUniqueIndex].TaskParentTransactionUniqueID;
            }
            else if (postTaskUniqueIndex != -1)
            {
                TaskParentUniqueID = tasks[postTaskUniqueIndex].TaskParentUniqueID;
                TaskParentTransactionUniqueID = tasks[postTaskUniqueIndex].TaskParentTransactionUniqueID;
            }
            return recommendedIndex;
        }

        /// <summary>
        /// Reflects over a throwaway instance's public properties. A property is added once per
        /// CustomFieldAttribute marked as a custom field, so a property with two such attributes
        /// appears twice.
        /// </summary>
        public static List<PropertyInfo> GetCustomFields()
        {
            List<PropertyInfo> list = new List<PropertyInfo>();
            PropertyInfo[] properties = new DMPTask().GetType().GetProperties();
            foreach(PropertyInfo property in properties)
            {
                object[] attributes = property.GetCustomAttributes(typeof(CustomFieldAttribute), true);
                if (attributes != null && attributes.Length > 0)
                {
                    foreach (CustomFieldAttribute attribute in (CustomFieldAttribute[])attributes)
                    {
                        if (attribute.IsCustomField)
                            list.Add(property);
                    }
                }
            }
            return list;
        }

		/// <summary>
		/// Collects every VisibleGanttAttribute on the public properties. When a DMP is given, each
		/// alias is set from the project's custom column header for the table. The "None" entry is
		/// inserted after sorting so it always stays at the top.
		/// </summary>
		public static List<VisibleGanttAttribute> GetGanttVisibleFields(DataManagerProject DMP, DMPTable table)
		{
			List<VisibleGanttAttribute> list = new List<VisibleGanttAttribute>();
			PropertyInfo[] properties = new DMPTask().GetType().GetProperties();
			foreach(PropertyInfo property in properties)
			{
				object[] attributes = property.GetCustomAttributes(typeof(VisibleGanttAttribute), true);
				if (attributes != null && attributes.Length > 0)
				{
					foreach (VisibleGanttAttribute attribute in (VisibleGanttAttribute[])attributes)
					{
						if (DMP != null)
						{
							attribute.Alias = DMP.GetCustomTaskColumnHeader(attribute.Property, table);
						}
						list.Add(attribute);
					}
				}
			}
			list.Sort();
			list.Insert(0, VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "None"));
			return list;
		}

		/// <summary>
		/// Only properties that carry VisibleGanttAttribute are read. A missing property, an
		/// unmarked one, or a null value all give an empty string, never null.
		/// </summary>
		public object GetFieldValue(VisibleGanttAttribute ganttProperty)
		{
			PropertyInfo property = this.GetType().GetProperty(ganttProperty.Property);
			if (property != null)
			{
				object[] attributes = property.GetCustomAttributes(typeof(VisibleGanttAttribute), true);
				if (attributes != null && attributes.Length > 0)
				{
					object obj = property.GetValue(this, null);
					if (obj != null)
						return obj;
				}
			}
			return string.Empty;
		}

		#region IGanttTask Members

		public int GetID() { return TaskID; }
		public override string GetName() { return TaskName; }
		/// <summary>
		/// A null status becomes an empty string.
		/// </summary>
		public string GetStatus() { 
			if (TaskStatus == null)
				return string.Empty;
			return TaskStatus.ToString();
		}
		int ICalendarTask.GetUniqueID() { return TaskUniqueID; }
		/// <summary>
		/// An invalid start is reported as DateTime.MinValue.
		/// </summary>
		public DateTime GetStartDate()
		{
			if (TaskStart.isValid)
				return TaskStart.Date;
			return System.DateTime.MinValue;
		}
		/// <summary>
		/// Uses the finish if valid, else start plus duration in elapsed time, else
		/// DateTime.MaxValue when neither date is set.
		/// </summary>
		public DateTime GetFinishDate()
		{
			if (TaskFinish.isValid)
				return TaskFinish.Date;
			if (TaskStart.isValid)
				return TaskStart.Date + TaskDuration.Duration;
			return System.DateTime.MaxValue;
		}
		public TimeSpan GetDuration() { return TaskDuration.Duration; }

		public Color GetTaskColor(){ return GetTaskColor(true); }
		/// <summary>
		/// New tasks always get the transaction colour, or its error variant, whatever
		/// useDefaultColors says. Otherwise the first enabled custom rule that matches wins, then
		/// the state colours if enabled. Any other state, or a disabled setting, falls to white; a
		/// failing rule is logged and the state colours are still tried.
		/// </summary>
		public Color GetTaskColor(bool useDefaultColors)
		{
			if (isNew)
			{
                if (this.HasErrorInChanges())
                    return Properties.Settings.Default.ColorErrorTransaction;
                else return Properties.Settings.Default.ColorTransactions;
			}

			if (useDefaultColors)
			{
				// Check Custom Color rules first since they have priority
				try
				{
					foreach (CustomColorRule rule in ProjectOrganizer.CustomColorRules)
					{
						if (rule.RuleEnabled && rule.Evaluate(this))
						{
							return rule.Color;
						}
					}
				}
				catch (Exception ex)
				{
					Logging.Log(ex);
				}

				try
				{
                    if (Properties.Settings.Default.UseLiveProjectTaskResourceColors)
                    {
                        switch (TaskState)
                        {
                            case TaskStates.TASK_COMPLETE:
                                return Properties.Settings.Default.TaskCompletedColor;
                            case TaskStates.TASK_LATE:
                                return Properties.Settings.Default.TaskLateColor;
                            case TaskStates.TASK_ON_TIME:
                                return Properties.Settings.Default.TaskOnTimeColor;
                        }
                    }
				}
				catch (Exception ex)
				{
					Logging.Log(ex);
				}
			}

			return  Color.White;
		}

		/// <summary>
		/// Reuses the cached parent only while it is non-null and both parent IDs are unchanged, so
		/// a null result is looked up again on every call. When the parent ID equals the task's own
		/// ID, no lookup is made.
		/// </summary>
		public DMPTask GetParentTask()
		{
			if (DMP == null)
				return null;

			if ((cachedParentTask != null)
				&& (cachedParentTaskUniqueID == TaskParentUniqueID)
				&& (cachedParentTransactionUniqueID == TaskParentTransactionUniqueID))
			{
				return cachedParentTask;
			}

			if (TaskParentUniqueID != TaskUniqueID)
				cachedParentTask = DMP.GetTask(TaskParentUniqueID);

			cachedParentTaskUniqueID = TaskParentUniqueID;
			cachedParentTransactionUniqueID = TaskParentTransactionUniqueID;

			return cachedParentTask;
		}

		/// <summary>
		/// Clears the cache and first searches the given list by parent transaction ID. If that
		/// finds nothing, it falls back to the DMP by parent unique ID.
		/// </summary>
		public DMPTask GetParentTask(List<DMPTask> tasks)
		{
			if ((cachedParentTask != null)
				&& (cachedParentTaskUniqueID == TaskParentUniqueID)
				&& (cachedParentTransactionUniqueID == TaskParentTransactionUniqueID))
			{
				return cachedParentTask;
			}

			cachedParentTask = null;

			// A parent transaction is searched in the supplied list first, and the DMP, if any, is
			// searched by unique ID only if that fails.
			if ((TaskParentTransactionUniqueID != 0) && (tasks != null))
			{
				cachedParentTask = tasks.Find(delegate(DMPTask t)
				{
					return t.TransactionID == TaskParentTransactionUniqueID;
				});
			}

			if ((cachedParentTask == null) && (TaskParentUniqueID != TaskUniqueID) && (DMP != null))
				cachedParentTask = DMP.GetTask(TaskParentUniqueID);

			cachedParentTaskUniqueID = TaskParentUniqueID;
			cachedParentTransactionUniqueID = TaskParentTransactionUniqueID;

			return cachedParentTask;
		}

		public bool IsMilestoneTask() { return Milestone; }
		public bool IsTaskCritical() { return TaskCritical; }
		public bool IsTaskSummary() { return TaskSummary; }
		public bool IsSubproject() { return TaskExternalProjectSummaryTask; }
		public bool IsMarked() { return TaskMarked; }
		/// <summary>
		/// New tasks count as hidden on the Gantt chart, while IsCalendarHidden reflects only the
		/// hide-bar flag.
		/// </summary>
		public bool IsHidden() { return TaskHideBar || isNew; }
        public bool IsCalendarHidden() { return TaskHideBar; }
		public bool IsExternal() { return TaskExternalTask; }
		public bool isForcedHidden() { return isNew; }
		public int getOutlineLevel() { return TaskOutlineLevel; }
		public double GetPercentComplete() { return TaskPercentComplete; }
		public DateTime GetPercentDateComplete() { return TaskPercentCompleteDate; }

		public DateTime GetDeadline()
		{
			if (TaskDeadline.isValid)
				return TaskDeadline.Date;
			return System.DateTime.MinValue;
		}
		public bool GetTaskRollUp() { return TaskRollup; }
		/// <summary>
		/// Each predecessor relation becomes a RelationShip with this task as successor. The
		/// predecessor can be null when the chosen DMP does not hold that unique ID, or when there
		/// is no DMP to search.
		/// </summary>
		public List<GanttInterfaceHelperClass.RelationShip> GetTaskPredecessors()
		{
			return TaskPredecessorList.ConvertAll<GanttInterfaceHelperClass.RelationShip>(delegate(DMPRelation T)
			{
				GanttInterfaceHelperClass.RelationShip rel = new GanttInterfaceHelperClass.RelationShip();
				rel.RelationType = T.GetConvertedRelationType();
				
				// We need to check if the DMPTask is a link from a subproject.
				// The Predecessor returned must be in DMP *WHICH HOLDS THE LINK* and not
				// this.DMP since this.DMP might be in another project.
				if ((T.SubprojectPath == null) || (T.SubprojectPath == String.Empty))
				{
					// Use TaskPredecessorList.DMP for the predecessor if it exists.
					if (TaskPredecessorList.DMP != null)
					{
						rel.Predecessor = TaskPredecessorList.DMP.GetTask(T.UniqueTaskID);
					}
					else
					{
						// Just to be on the safe side. This shouldn't happen, but better than leaving it at null.
						if (this.DMP != null)
							rel.Predecessor = this.DMP.GetTask(T.UniqueTaskID);
					}
				}
				else
				{
					if (this.DMP != null)
						rel.Predecessor = this.DMP.GetTask(T.UniqueTaskID);
				}
				rel.Successor = this;
				return rel;
			});
		}

		/// <summary>
		/// Mirror of GetTaskPredecessors: this task is the predecessor and each successor is
		/// resolved by the same rules.
		/// </summary>
		public List<GanttInterfaceHelperClass.RelationShip> GetTaskSuccesors()
		{
			return TaskSuccessorList.ConvertAll<GanttInterfaceHelperClass.RelationShip>(delegate(DMPRelation T)
			{
				GanttInterfaceHelperClass.RelationShip rel = new GanttInterfaceHelperClass.RelationShip();
				rel.RelationType = T.GetConvertedRelationType();

				// We need to check if the DMPTask is a link from a subproject.
				// The Successor returned must be in DMP *WHICH HOLDS THE LINK* and not
				// this.DMP since this.DMP might be in another project.
				if ((T.SubprojectPath == null) || (T.SubprojectPath == String.Empty))
				{
					// Use TaskSuccessorList.DMP for the successor if it exists.
					if (TaskSuccessorList.DMP != null)
					{
						rel.Successor = TaskSuccessorList.DMP.GetTask(T.UniqueTaskID);
					}
					else
					{
						// Just to be on the safe side. This shouldn't happen, but better than leaving it at null.
						if (this.DMP != null)
							rel.Successor = this.DMP.GetTask(T.UniqueTaskID);
					}
				}
				else
				{
					if (this.DMP != null)
						rel.Successor = this.DMP.GetTask(T.UniqueTaskID);
				}
				rel.Predecessor = this;
				return rel;
			});
		}

		/// <summary>
		/// Each split is reported by its finish time only.
		/// </summary>
		public List<DateTime> GetTaskSplits()
		{
			return TaskSplitList.ConvertAll<DateTime>(delegate(DMPTaskSplit T){return T.FinishTime;});
		}

		public bool isSplit()
		{
			return (TaskSplitList != null) && (TaskSplitList.Count > 0);
		}

		public bool SnapStart()
		{
			return IsSnapStart;
		}

		public bool SnapFinish()
		{
			return IsSnapFinish;
		}

		int IGanttTask.GetUniqueID() { return TaskUniqueID; }

		#endregion

		#region IMailTemplateObject Members

        public int UniqueIdentifier { get { return GetUniqueID(); } }

        /// <summary>
        /// New tasks report their transaction ID negated; for example, transaction 12 gives -12.
        /// </summary>
        public override int GetUniqueID()
		{
			if (isNew)
			{
				return (-(int)TransactionID);
			}
			return TaskUniqueID;
		}

		public override string GetPropertyPrefix()
		{
			return mailTemplatePrefix;
		}

		/// <summary>
		/// Builds the property and column lists from columnSet on the first call and reuses them
		/// afterwards.
		/// </summary>
		public override List<string> GetProperties()
		{
			if (MailTemplateProperties == null)
			{
				base.GetMailTemplateProperties(columnSet, mailTemplatePrefix, out MailTemplateProperties, out MailTemplateColumns);
			}

			return MailTemplateProperties;
		}

		/// <summary>
		/// Fills the lists first if needed, because the value lookup depends on
		/// MailTemplateColumns.
		/// </summary>
		public override string GetValue(string property)
		{
			if (MailTemplateProperties == null)
			{
				this.GetProperties();
			}
            return GetMailTemplateValue(property, mailTemplatePrefix, MailTemplateColumns);
		}

		/// <summary>
		/// Returns an empty string when the range does not overlap the task, when the property is
		/// not one of the five handled, or when the work value is null.
		/// </summary>
		public override string GetTimephasedValue(string property, DateTime from, DateTime to)
		{
			if (!this.IsDuringTask(from, to))
				return string.Empty;
			switch (property)
			{
				case "TaskCost":
					return GetCostString(GetCost(from, to));
				case "TaskActualCost":
					return GetCostString(GetActualCost(from, to));
				case "TaskWork":
					DMPDuration plannedWork = GetPlannedWork(from, to, false);
					if (plannedWork != null)
						return plannedWork.ToString();
					break;
				case "TaskActualWork":
					DMPDuration completedWork = GetCompletedWork(from, to, false);
					if (completedWork != null)
						return completedWork.ToString();
					break;
				case "TaskCumulativeWork":
					DMPDuration cumulativeWork = GetCumulativeWork(from, to);
					if (cumulativeWork != null)
						return cumulativeWork.ToString();
					break;
			}

			return string.Empty;
		}

		public override DGVColumnsHelper.ColumnHelper GetColumn(string property)
		{
			return base.GetMailTemplateColumn(property, mailTemplatePrefix, MailTemplateColumns);
		}

		public override Color GetColor()
		{
			return GetTaskColor();
		}

		/// <summary>
		/// A null attribute is never a valid from/to property.
		/// </summary>
		public static bool IsValidFromToProperty(VisibleGanttAttribute attribute)
		{
			if (attribute == null)
				return false;
			return ValidFromToPropertiesList.Contains(attribute.Property);
		}

		/// <summary>
		/// An invalid start or zero minutes returns the start date unchanged. With an active
		/// calendar the minutes are counted in working time; without one they are added as elapsed
		/// time, so 90 minutes means exactly 1h30 later.
		/// </summary>
		public DateTime GetDateFromDuration(double minutes)
		{
			//guard start
			if (!Start.isValid || (minutes == 0.0))
				return Start.Date;
			
			// do we have a calendar for this date
			DMPCalendar cal = this.GetActiveCalendar();
			if (cal != null)
				return cal.GetFinishDate(Start.Date, minutes);
			else
				return Start.Date + TimeSpan.FromMinutes(minutes);
		}

		/// <summary>
		/// Resolves each child unique ID in the DMP and skips any it cannot find; the list is empty
		/// when there is no DMP.
		/// </summary>
		public List<IGanttTask> GetChildTasks()
		{
			List<IGanttTask> list = new List<IGanttTask>();
			if (this.DMP != null)
			{
				foreach (int childTaskUID in this.TaskChildTasks)
				{
					DMPTask childTask = DMP.GetTask(childTaskUID);
					if (childTask != null)
						list.Add(childTask);
				}
			}
			return list;
		}

		#endregion

        public bool IsNormal() { return !this.Milestone && !this.Summary; }
        public bool IsFinished() { return this.ActualFinish.isValid; }
        public bool IsInProgress() { return this.ActualStart.isValid && !this.IsFinished(); }
        public bool IsStarted() { return this.ActualStart.isValid; }
        /// <summary>
        /// Every late/early check is false without a valid baseline date. With one, "not late"
        /// means on or before the baseline.
        /// </summary>
        public bool IsStartedLate() { return (this.BaselineStart.isValid && this.Start.CompareTo(this.BaselineStart) > 0); }
        public bool IsNotStartedLate() { return this.BaselineStart.isValid && !IsStartedLate(); }
        public bool IsFinishedLate() {  return (this.BaselineFinish.isValid && this.Finish.CompareTo(this.BaselineFinish) > 0); }
        public bool IsNotFinishedLate() { return this.BaselineFinish.isValid && !IsFinishedLate(); }
        public bool IsStartedEarly() { return (this.BaselineStart.isValid && this.Start.CompareTo(this.BaselineStart) < 0); }
    }
}
