/*
 * Decides whether a task matches a named rule that can be switched on or off and is built from two
 * lists of alarm conditions. The rule can be saved to and reloaded from a flat ArrayList. A task
 * matches when any or-condition holds, or, failing that, when every and-condition holds. A rule
 * with no conditions matches every task. Store writes tag-value pairs closed by an end tag, and
 * Restore reads them back, leaving each condition's data to the condition itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DashBoard
{
    public class TaskSelectionRule : ICloneable
    {
        public string Name = "Task selection rule";
        public bool RuleEnabled = true;
        public System.Drawing.Color Color = System.Drawing.Color.Empty;

        private List<AlarmCondition> orConditions = new List<AlarmCondition>();
        private List<AlarmCondition> andConditions = new List<AlarmCondition>();

        /// <summary>
        /// Compared against each column helper's property name; matching columns are left out of
        /// the selectable fields.
        /// </summary>
        private static string[] IgnoredTaskFields = new string[] { "TaskUniqueID", "TaskCalendar", "TaskNameBranch" };
        /// <summary>
        /// Task properties that are always appended, even though no column helper supplies them.
        /// </summary>
        private static string[] AddedTaskFields = new string[] { "TaskName" };

        private List<CustomField> fields;

        /// <summary>
        /// Builds the selectable task fields from the full project column set; with a null project,
        /// no alias lookup is passed to the fields.
        /// </summary>
        public static List<CustomField> GetFields(DataManagerProject DMP)
        {
            List<CustomField> fields = new List<CustomField>();

            Type taskType = typeof(DMPTask);

            List<string> ignoredFields = new List<string>(IgnoredTaskFields);
            CustomField.GetCustomFieldAliasDeleg col = null;
            if (DMP != null)
                col = new CustomField.GetCustomFieldAliasDeleg(DMP.GetCustomTaskColumnHeader);
            // Each column that is kept yields a field wrapping the task property named by the
            // helper's column name.
            foreach (DGVColumnsHelper.ColumnHelper helper in DGVColumnsHelper.GetColumnHelpers(DashBoard.DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS))
            {
                if (!ignoredFields.Contains(helper.ColPropertyName))
                    fields.Add(new CustomField(taskType, taskType.GetProperty(helper.ColName), col));
            }
            foreach (string field in AddedTaskFields)
            {
                fields.Add(new CustomField(taskType, taskType.GetProperty(field), col));
            }
            // Sorting uses CustomField's own ordering, so the added fields are placed by that
            // ordering rather than left at the end.
            fields.Sort();
            return fields;
        }

        public List<CustomField> Fields
        {
            get { if (fields == null) fields = GetFields(null); return fields; }
        }

        public List<AlarmCondition> OrConditions
        {
            // The getters create a new empty list if null was assigned, so Evaluate, Clone and
            // Restore never see null.
            get { if (orConditions == null) orConditions = new List<AlarmCondition>(); return orConditions; }
            set { orConditions = value; }
        }

        public List<AlarmCondition> AndConditions
        {
            get { if (andConditions == null) andConditions = new List<AlarmCondition>(); return andConditions; }
            set { andConditions = value; }
        }

        /// <summary>
        /// A disabled rule rejects every task, whatever its conditions.
        /// </summary>
        public bool Evaluate(DMBase task)
        {
            if (!RuleEnabled)
                return false;
            if (!EvaluateConditions(task))
                return false;
            return true;
        }
        private bool EvaluateConditions(DMBase task)
        {
            if (OrConditions.Count == 0 && AndConditions.Count == 0)
                return true;
            Type taskType = task.GetType();
            bool result = false;
            // The first true or-condition decides, and a fresh task snapshot is taken for each
            // condition checked.
            foreach (AlarmCondition orCondition in OrConditions)
            {
                if (orCondition.EvaluateCondition(taskType, task.GetSnapshot(), task))
                {
                    result = true;
                    break;
                }
            }
            // And-conditions are checked only when no or-condition held. For example, or-list
            // [false] with and-list [true, true] gives true, but or-list [false] with an empty
            // and-list gives false.
            if (!result && AndConditions.Count > 0)
            {
                //If there were any and conditions specified, check each of them
                result = true;
                foreach (AlarmCondition andCondition in AndConditions)
                {
                    if (!andCondition.EvaluateCondition(taskType, task.GetSnapshot(), task))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        public override string ToString()
        {
            return Name;
        }

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies the list references, so both lists are replaced with new ones
            // holding cloned conditions. This keeps edits to the copy's conditions from reaching
            // the original.
            TaskSelectionRule result = (TaskSelectionRule)this.MemberwiseClone();
            result.OrConditions = new List<AlarmCondition>(this.OrConditions.Count);
            foreach (AlarmCondition ac in this.OrConditions)
            {
                result.OrConditions.Add((AlarmCondition)ac.Clone());
            }
            result.AndConditions = new List<AlarmCondition>(this.AndConditions.Count);
            foreach (AlarmCondition ac in this.AndConditions)
            {
                result.AndConditions.Add((AlarmCondition)ac.Clone());
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Tags written before each stored value; ENDLIST has the value 1000 and closes a rule's
        /// record.
        /// </summary>
        enum StoreEnumerations { NAME, ANDCONDITIONS, ORCONDITIONS, RULEENABLED, COLOR, ENDLIST = 1000 };


        public void Store(System.Collections.ArrayList AL)
        {
            // The type name is written first so that Restore can reject a record belonging to
            // another type.
            AL.Add(this.GetType().ToString());
            AL.Add((int)StoreEnumerations.NAME);
            AL.Add(Name);
            AL.Add((int)StoreEnumerations.RULEENABLED);
            AL.Add(RuleEnabled);
            // An empty color is not written, so restoring such a record leaves the target's Color
            // as it was.
            if (!Color.IsEmpty)
            {
                AL.Add((int)StoreEnumerations.COLOR);
                AL.Add(Color.ToArgb());
            }
            if (AndConditions != null)
            {
                // Each condition list is written as its tag, then its count, then each condition's
                // own stored items.
                AL.Add((int)StoreEnumerations.ANDCONDITIONS);
                AL.Add(AndConditions.Count);
                for (int i = 0; i < AndConditions.Count; i++)
                {
                    AndConditions[i].Store(AL);
                }
            }
            if (OrConditions != null)
            {
                AL.Add((int)StoreEnumerations.ORCONDITIONS);
                AL.Add(OrConditions.Count);
                for (int i = 0; i < OrConditions.Count; i++)
                {
                    OrConditions[i].Store(AL);
                }
            }
            AL.Add((int)StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Reads a record written by Store, starting at index, and returns the index just after its
        /// ENDLIST tag. On a type-name mismatch it returns the original index and reads nothing.
        /// For example, type name, NAME, name, RULEENABLED, true, ANDCONDITIONS, 0, ORCONDITIONS,
        /// 0, ENDLIST, starting at 0, returns 10.
        /// </summary>
        public int Restore(System.Collections.ArrayList AL, int index)
        {
            int i = index;
            if (AL[i++].ToString() != GetType().ToString())
                return index;
            bool done = false;
            while (!done)
            {
                switch ((int)AL[i++])
                {
                    case (int)StoreEnumerations.NAME:
                        Name = (string)AL[i++];
                        break;
                    case (int)StoreEnumerations.ANDCONDITIONS:
                        {
                            int count = (int)AL[i++];
                            // Restored conditions replace the existing ones rather than being
                            // merged; each condition's Restore returns the index after its own
                            // data.
                            AndConditions.Clear();
                            for (int j = 0; j < count; j++)
                            {
                                AlarmCondition newCondition = new AlarmCondition();
                                i = newCondition.Restore(AL, i);
                                AndConditions.Add(newCondition);
                            }
                            break;
                        }
                    case (int)StoreEnumerations.ORCONDITIONS:
                        {
                            int count = (int)AL[i++];
                            OrConditions.Clear();
                            for (int j = 0; j < count; j++)
                            {
                                AlarmCondition newCondition = new AlarmCondition();
                                i = newCondition.Restore(AL, i);
                                OrConditions.Add(newCondition);
                            }
                            break;
                        }
                    case (int)StoreEnumerations.RULEENABLED:
                        RuleEnabled = (bool)AL[i++];
                        break;
                    case (int)StoreEnumerations.COLOR:
                        Color = System.Drawing.Color.FromArgb((int)AL[i++]);
                        break;
                    case (int)StoreEnumerations.ENDLIST:
                        done = true;
                        break;
                }
            }
            return i;
        }
    }
}
