/*
 * Defines an alarm over project tasks: which tasks it watches, which changes trigger it, and how
 * it is saved. Both constructors set ProjectTaskCondition as the Condition. It first calls
 * IsAppliedTo, which checks the apply-to conditions, the resource filter, and the selected tasks
 * and their relations. It then checks the alarm's Or/And conditions or, when there are none,
 * compares the tasks over Fields. The static AddAlarm and list dialogs work with
 * ProjectOrganizer.Alarms and raise the static list event, while Edit raises the per-instance
 * event. Store writes tag/value pairs closed by ENDLIST, and Restore reads them back in any order
 * until that tag.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using BasicListManagementLibrary;
using System.Windows.Forms;
using System.Reflection;
using MelnoTia.LiveProject.Localization;
using MelnoTia.LiveProject.UI;
using ObraRo;

namespace DashBoard
{
    public class ProjectTaskAlarm : AlarmBase<DMPTask>
    {
        /// <summary>
        /// Compared with each column's ColPropertyName in GetFields. TaskNotesString is both here
        /// and in AddedFields, so the column pass skips it and the second loop adds it.
        /// </summary>
        private static string[] IgnoredFields = new string[] {"TaskUniqueID",
            "TaskCalendar",
            "TaskNameBranch",
            "TaskNotesString"};

        /// <summary>
        /// Appended by GetFields after the column pass, whatever the column set holds.
        /// </summary>
        private static string[] AddedFields = new string[] { "TaskName",
            "TaskNotesString" };

        public delegate void ProjectAlarmChangedEventHandler();
        public delegate void ProjectAlarmsChangedEventHandler();

        public event ProjectAlarmChangedEventHandler ProjectAlarmChangedEvent;
        /// <summary>
        /// Static, so one subscription covers every alarm; raised when the alarm list may have
        /// changed.
        /// </summary>
        public static event ProjectAlarmsChangedEventHandler ProjectAlarmsChangedEvent;

        /// <summary>
        /// Cache behind the Fields property, built on first read.
        /// </summary>
        private List<CustomField> fields = null;

        /// <summary>
        /// Read by IsAppliedTo. NewTask matches tasks absent from the old snapshot, and the
        /// relation flags below widen a match from the tasks in TaskUniqueIDs to their related
        /// tasks.
        /// </summary>
        public bool NewTask = false;
        public bool Predecessors = false;
        public bool Successors = false;
        public bool ParentTask = false;
        public bool ChildTasks = false;

        /// <summary>
        /// Resource names checked only when AnyResource is false; null means no resource filter.
        /// </summary>
        public List<string> Resources = null;

        /// <summary>
        /// Selected task ids; when null, ChildTasks, ParentTask, Predecessors and Successors can
        /// never match.
        /// </summary>
        public List<int> TaskUniqueIDs = null;

        public string ProjectIdentifier = null;

        /// <summary>
        /// Records a statistic, appends the alarm to the shared list and notifies list subscribers.
        /// </summary>
        public static void AddAlarm(ProjectTaskAlarm alarm)
        {
            Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.TASK_ALARM_ADDED);

            ProjectOrganizer.Alarms.Add(alarm);

            if (ProjectAlarmsChangedEvent != null)
            {
                ProjectAlarmsChangedEvent();
            }
        }


       
        /// <summary>
        /// Shows the management dialog modally, raises the list event whatever the user did, and
        /// returns the dialog's highlighted entry as a ProjectTaskAlarm.
        /// </summary>
        public static ProjectTaskAlarm ShowProjectAlarmList(ArrayList AL)
        {

            using (ProjectAlarmManagementDialog dlg = new ProjectAlarmManagementDialog(AL))
            {
                dlg.ShowDialog();


                if (ProjectAlarmsChangedEvent != null)
                {
                    ProjectAlarmsChangedEvent();
                }

                return (ProjectTaskAlarm)dlg.GetHighlighted();
            }
        }

        /// <summary>
        /// Same as the other overload, but hands the project list to the dialog before it is shown.
        /// </summary>
        public static ProjectTaskAlarm ShowProjectAlarmList(ArrayList AL, List<DataManagerProject> DMPs)
        {

            using (ProjectAlarmManagementDialog dlg = new ProjectAlarmManagementDialog(AL))
            {
                dlg.DMPs = DMPs;
                dlg.ShowDialog();


                if (ProjectAlarmsChangedEvent != null)
                {
                    ProjectAlarmsChangedEvent();
                }
                return (ProjectTaskAlarm)dlg.GetHighlighted();
            }
        }

        public override BasicListManagementObject Copy()
        {
            return new ProjectTaskAlarm(this);
        }

        /// <summary>
        /// When newFilter is true, saving as a new alarm is disabled. Returns the alarm the dialog
        /// ends with on OK, or null on cancel.
        /// </summary>
        public ProjectTaskAlarm Edit(List<DataManagerProject> DMPs, bool newFilter)
        {

            using (EditProjectTaskAlarmDialog dlg = new EditProjectTaskAlarmDialog())
            {

                dlg.AllowSaveAsNew = !newFilter;

                dlg.Initialize(this, DMPs);
                

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    dlg.updateOriginalProjectAlarm();
                    ProjectTaskAlarm newAlarm = dlg.projectAlarm;
                    if (ProjectAlarmChangedEvent != null)
                    {
                        ProjectAlarmChangedEvent();
                    }
                    // Reference comparison: a different instance means the dialog produced a
                    // separate alarm, which is registered so it joins the shared list.
                    if (newAlarm != this)
                    {
                        ProjectTaskAlarm.AddAlarm(newAlarm);
                    }
                    return newAlarm;
                }
                else
                {
                    return null;
                }

            }
            
        }


        /// <summary>
        /// Both default to true, so a fresh alarm applies to every task and resource until
        /// narrowed.
        /// </summary>
        public bool AnyResource = true;
        public bool AnyTask = true;

        /// <summary>
        /// Variant without a project list; AllowSaveAsNew is left at the dialog's default. Returns
        /// true on OK, false on cancel.
        /// </summary>
        public override bool Edit()
        {

            using (EditProjectTaskAlarmDialog dlg = new EditProjectTaskAlarmDialog())
            {

                dlg.Initialize(this,null);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    dlg.updateOriginalProjectAlarm();
                    ProjectTaskAlarm newAlarm = dlg.projectAlarm;
                    if (ProjectAlarmChangedEvent != null)
                    {
                        ProjectAlarmChangedEvent();
                    }
                    if (newAlarm != this)
                    {
                        ProjectTaskAlarm.AddAlarm(newAlarm);
                    }
                    
                    return true;
                }
                else
                {
                    return false;
                }

            }
            
        }

        public override string ToString()
        {
            return this.AlarmName;
        }


        #region Populate_fields

        /// <summary>
        /// Obtiene la lista de campos activos en un DMP
        /// </summary>
        public static List<CustomField> GetFields(DataManagerProject DMP)
        {
            // Builds one CustomField per column of the full project column set, skipping
            // IgnoredFields, then adds AddedFields and sorts. Headers come from the project's
            // custom column names only when DMP is given.
            List<CustomField> fields = new List<CustomField>();
            Type objType = typeof(DMPTask);

            List<string> ignoredFields = new List<string>(ProjectTaskAlarm.IgnoredFields);

            CustomField.GetCustomFieldAliasDeleg getCustomFieldAliasDeleg = null;

            if (DMP != null)
            {
                getCustomFieldAliasDeleg = new CustomField.GetCustomFieldAliasDeleg(DMP.GetCustomTaskColumnHeader);
            }

            //Fields descuenta los ignorados

            foreach (DGVColumnsHelper.ColumnHelper ch in DGVColumnsHelper.GetColumnHelpers(DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS))
            {
                if (!ignoredFields.Contains(ch.ColPropertyName))
                {
                    fields.Add(new CustomField(objType, objType.GetProperty(ch.ColName), getCustomFieldAliasDeleg));
                }
             }

            foreach (string fieldName in ProjectTaskAlarm.AddedFields)
            {
                fields.Add(new CustomField(objType, objType.GetProperty(fieldName), getCustomFieldAliasDeleg));
            }


            // Ordering follows CustomField's own comparison.
            fields.Sort();

            return fields;
        }

        #endregion

        public List<CustomField> Fields
        {
            get
            {
                // Built once with no project, so these fields never carry project aliases.
                if (fields == null)
                {
                    fields = ProjectTaskAlarm.GetFields(null);

                }
                return fields;
            }
        }

        public ProjectTaskAlarm()
            : base()
        {
            // Set in both constructors so copies evaluate changes the same way as originals.
            this.Condition = ProjectTaskCondition;
        }

        /// <summary>
        /// Copy constructor: the id and resource lists are copied into new lists, so editing the
        /// copy leaves the source untouched.
        /// </summary>
        public ProjectTaskAlarm(ProjectTaskAlarm PA)
            : base(PA)
        {
            this.Condition = ProjectTaskCondition;

            if (PA != null)
            {
                this.AlarmName = (string)PA.AlarmName.Clone();
                this.NewTask = PA.NewTask;
                this.Predecessors = PA.Predecessors;
                this.Successors = PA.Successors;
                this.ParentTask = PA.ParentTask;
                this.ChildTasks = PA.ChildTasks;
                this.AnyResource = PA.AnyResource;

                if (PA.Resources != null)
                {
                    this.Resources = new List<string>(PA.Resources);
                }
                else
                {
                    Resources = null;
                }

                this.AnyTask = PA.AnyTask;

                if (PA.TaskUniqueIDs != null)
                {
                    this.TaskUniqueIDs = new List<int>(PA.TaskUniqueIDs);
                }
                else
                {
                    TaskUniqueIDs = null;
                }

            }
        }

        /// <summary>
        /// Returns false for a task missing from the new snapshot (newTask null). Otherwise the
        /// alarm must first apply to the task. With no Or/And conditions, the comparison over
        /// Fields decides. Otherwise an Or match, or failing that all And conditions, triggers the
        /// alarm. Matched properties are appended to changedProperties for highlighting.
        /// </summary>
        private static bool ProjectTaskCondition(AlarmBase<DMPTask> sender, Hashtable oldTasks, Hashtable newTasks, DMPTask oldTask, DMPTask newTask, ref List<PropertyInfo> changedProperties)
        {

            ProjectTaskAlarm projectAlarm = (ProjectTaskAlarm)sender;

            if (newTask == null)
            {
                return false;
            }

            Type type = typeof(DMPTask);

            ////Aplica ProjectTaskAlarm
            if (ProjectTaskAlarm.IsAppliedTo(projectAlarm, oldTasks, newTasks, oldTask, newTask))
            {
                ////Campos de la alarma personalizada
                if (projectAlarm.AndConditions.Count == 0 && projectAlarm.OrConditions.Count == 0)
                {
                    return new AlarmCondition().EvaluateConditions(projectAlarm.Fields, oldTask, newTask, changedProperties);
                }
                else
                {
                    bool condi = false;

                    // Each matching Or condition records its property. The loop stops at the first
                    // match unless HIGHLIGHT is set without full-row highlighting. In that case it
                    // keeps going so every matching field can be highlighted.
                    foreach (AlarmCondition alarmCondition in projectAlarm.OrConditions)
                    {
                        if (alarmCondition.EvaluateCondition(type, oldTask, newTask))
                        {
                            condi = true;

                            PropertyInfo pi = GetProperty(type, alarmCondition.Field);
                            if (pi != null)
                            {
                                changedProperties.Add(pi);
                            }

                            if (((projectAlarm.Alert & AlarmBase<DMPTask>.AlertType.HIGHLIGHT)==0) || projectAlarm.FullRowHighlight)
                            {
                                break;
                            }
                        }
                    }

                    // The And pass runs only if no Or condition matched. For example, with no Or
                    // conditions and And conditions A true, B false, the loop stops at B and the
                    // result is false.
                    if (!condi)
                    {
                        if (projectAlarm.AndConditions.Count > 0)
                        {
                            condi = true;

                            foreach (AlarmCondition alarmCondition in projectAlarm.AndConditions)
                            {
                                if (!alarmCondition.EvaluateCondition(type, oldTask, newTask))
                                {
                                    condi = false;
                                    break;
                                }
                                PropertyInfo pi = GetProperty(type, alarmCondition.Field);
                                if (pi != null)
                                {
                                    changedProperties.Add(pi);
                                }
                            }
                        }
                    }

                    return condi;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Yields null for a null field name or a name DMPTask lacks, so such a condition adds no
        /// property.
        /// </summary>
        private static PropertyInfo GetProperty(Type type, string field)
        {
            PropertyInfo pi = null;

            if (field != null)
            {
                pi = type.GetProperty(field);
            }

            return pi;
        }


        /// <summary>
        /// Campos de aplicacion de la alarma
        /// </summary>
        private static bool IsAppliedTo(ProjectTaskAlarm alarm, Hashtable oldTasks, Hashtable newTasks, DMPTask oldTask, DMPTask newTask)
        {

            // The apply-to filter runs only when apply-to conditions exist, using the same logic:
            // any Or match passes, else all And conditions must hold. If both fail, the alarm does
            // not apply.
            if (alarm.ApplyToAndConditions.Count > 0 || alarm.ApplyToOrConditions.Count > 0)
            {
                Type type = typeof(DMPTask);
                bool condi = false;

                foreach (AlarmCondition alarmCondition in alarm.ApplyToOrConditions)
                {
                    if (alarmCondition.EvaluateCondition(type, oldTask, newTask))
                    {
                        condi = true;
                        break;
                    }
                }


                if (!condi)
                {
                    if (alarm.ApplyToAndConditions.Count > 0)
                    {
                        condi = true;

                        foreach (AlarmCondition alarmCondition in alarm.ApplyToAndConditions)
                        {
                            if (!alarmCondition.EvaluateCondition(type, oldTask, newTask))
                            {
                                condi = false;
                                break;
                            }
                        }
                    }
                }

                if (!condi)
                {
                    return false;
                }
            }

            if (!IsTaskAssignedTo(alarm, newTask))
            {
                return false;
            }

            // Reached only with a non-null newTask, because ProjectTaskCondition returns earlier
            // on null.
            if (alarm.AnyTask || (alarm.TaskUniqueIDs != null && alarm.TaskUniqueIDs.Contains(newTask.TaskUniqueID)))
            {
                return true;
            }

            if (alarm.NewTask && newTask != null && oldTask == null)
            {
                return true;
            }

            // Every remaining check looks tasks up in the selected ids.
            if (alarm.TaskUniqueIDs == null)
            {
                return false;
            }

            // The task is a child of a selected task.
            if (alarm.ChildTasks && alarm.TaskUniqueIDs.Contains(newTask.TaskParentUniqueID))
            {
                return true;
            }

            // The task has a selected task among its children.
            if (alarm.ParentTask)
            {
                foreach (int i in alarm.TaskUniqueIDs)
                {
                    if (newTask.TaskChildTasks.Contains(i))
                    {
                        return true;
                    }
                }
            }

            // Looks through the task's successors: with Predecessors on, a task matches when it
            // precedes a selected task.
            if (alarm.Predecessors)
            {
                foreach (DMPRelation dmpRelation in newTask.TaskSuccessorList)
                {
                    if (alarm.TaskUniqueIDs.Contains(dmpRelation.UniqueTaskID))
                    {
                        return true;
                    }
                }
            }


            // Looks through the task's predecessors: with Successors on, a task matches when it
            // follows a selected task.
            if (alarm.Successors)
            {
                foreach (DMPRelation dmpRelation in newTask.TaskPredecessorList)
                {
                    if (alarm.TaskUniqueIDs.Contains(dmpRelation.UniqueTaskID))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static bool IsTaskAssignedTo(ProjectTaskAlarm alarm, DMPTask task)
        {
                // A match needs at least one listed resource assigned to the task; an empty list
                // finds nothing and returns false, while a null list accepts every task.
                if (!alarm.AnyResource && alarm.Resources != null)
                {
                    string resource = alarm.Resources.
                        Find(delegate(string resource2) { return task.IsAssignedTo(resource2); });
                    return resource != null;
                }
                else
                {
                    return true;
                }
        }
        #region backup

        /// <summary>
        /// Layout: type name, then tag/value pairs. Lists are written as tag, count, items; for
        /// example, ids [7, 9] become TASKS, 2, 7, 9. Base data follows BASEALARM, and ENDLIST
        /// closes the record.
        /// </summary>
        public override void Store(ArrayList AL)
        {
            AL.Add(this.GetType().ToString());


            AL.Add(StoreEnumerations.NEWTASKS);
            AL.Add(this.NewTask);
            AL.Add(StoreEnumerations.PREDECESSORS);
            AL.Add(this.Predecessors);
            AL.Add(StoreEnumerations.SUCCESSORS);
            AL.Add(this.Successors);
            AL.Add(StoreEnumerations.CHILDTASKS);
            AL.Add(this.ChildTasks);
            AL.Add(StoreEnumerations.PARENTTASK);
            AL.Add(this.ParentTask);
            AL.Add(StoreEnumerations.ANYTASK);
            AL.Add(this.AnyTask);

            // A null list writes nothing, so Restore leaves that field as it was.
            if (this.TaskUniqueIDs != null)
            {
                AL.Add(StoreEnumerations.TASKS);
                AL.Add(this.TaskUniqueIDs.Count);
                for (int i = 0; i < this.TaskUniqueIDs.Count; i++)
                {
                    AL.Add(this.TaskUniqueIDs[i]); //int
                }
            }

            AL.Add(StoreEnumerations.ANYRESOURCE);
            AL.Add(this.AnyResource);
            if (this.Resources != null)
            {
                AL.Add(StoreEnumerations.RESOURCES);
                AL.Add(this.Resources.Count);
                for (int i = 0; i < this.Resources.Count; i++)
                {
                    AL.Add(this.Resources[i]);
                }
            }

            AL.Add(StoreEnumerations.PROJECTIDENTIFIER);
            AL.Add(this.ProjectIdentifier);

            AL.Add(StoreEnumerations.BASEALARM);
            base.Store(AL);

            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Tag values are stored in the list, so renumbering existing members would misread saved
        /// data.
        /// </summary>
        private enum StoreEnumerations
        {
            BASEALARM,
            NEWTASKS,
            PREDECESSORS,
            SUCCESSORS,
            PARENTTASK,
            CHILDTASKS,
            ANYTASK,
            TASKS,
            ANYRESOURCE,
            RESOURCES,
            CONDITIONS,
            PROJECTIDENTIFIER,
            ENDLIST=1000
        }

        /// <summary>
        /// If the type name does not match, it returns the original index so the caller can try
        /// another type. Otherwise it reads tags in any order until ENDLIST and returns the index
        /// just past it.
        /// </summary>
        public override int Restore(ArrayList AL, int index)
        {
            int i = index;

            if (AL[i++].ToString() != this.GetType().ToString())
            {
                return index;
            }




            while (true)
            {

                switch ((int)AL[i++])
                {
                    case (int)StoreEnumerations.NEWTASKS:
                        this.NewTask = (bool)AL[i++]; continue;

                    case (int)StoreEnumerations.PREDECESSORS:
                        this.Predecessors = (bool)AL[i++]; continue;

                    case (int)StoreEnumerations.SUCCESSORS:
                        this.Successors = (bool)AL[i++]; continue;

                    case (int)StoreEnumerations.PARENTTASK:
                        this.ParentTask = (bool)AL[i++]; continue;

                    case (int)StoreEnumerations.CHILDTASKS:
                        this.ChildTasks = (bool)AL[i++]; continue;

                    case (int)StoreEnumerations.ANYTASK:
                        this.AnyTask = (bool)AL[i++]; continue;

                    case (int)StoreEnumerations.TASKS:
                        int count = (int)AL[i++];
                        this.TaskUniqueIDs = new List<int>();
                        for (int j = 0; j < count; j++)
                        {
                            this.TaskUniqueIDs.Add((int)AL[i++]);
                        }
                        continue;

                    case (int)StoreEnumerations.ANYRESOURCE:
                        this.AnyResource = (bool)AL[i++]; continue;

                    case (int)StoreEnumerations.RESOURCES:
                        int count2 = (int)AL[i++];
                        this.Resources = new List<string>();
                        for (int j = 0; j < count2; j++)
                        {
                            this.Resources.Add((string)AL[i++]);
                        }
                        continue;

                    case (int)StoreEnumerations.PROJECTIDENTIFIER:
                        this.ProjectIdentifier = (string)AL[i++]; continue;

                    case (int)StoreEnumerations.BASEALARM:
                        // The base class consumes its own entries and returns where reading
                        // resumes.
                        i = base.Restore(AL, i);
                        continue;

                    case (int)StoreEnumerations.ENDLIST:
                        return i;
                }
            }
        }


        #endregion
    }
}
