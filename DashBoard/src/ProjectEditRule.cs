/*
 * Defines one configurable edit rule for project tasks, saved to XML through attribute-mapped
 * fields. Each check first gates on RuleEnabled and on which of add, edit or delete the rule
 * covers. RuleApplies, CannotEdit and Evaluate also require the OR/AND conditions to hold before
 * the RuleType is applied to the fields in ApplyToFields. Message texts come from GetErrorMessage
 * with #name#, #field#, #value# and #action# tags filled in per task. Selected fields reach XML
 * only as property names through FieldList, and DeserializeCompleted must run after loading to
 * rebuild ApplyToFields from those names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using System.Windows.Forms;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    [Serializable]
    [XmlRoot("ProjEditRule")]
    public class ProjectEditRule : ICloneable
    {
        private const string defaultName = "New rule";
        /// <summary>
        /// ReplaceStringTags fills #field# and #value#; #value# stays literal when the field's
        /// current value on the task is null.
        /// </summary>
        private const string defaultValidationMessage = "Press OK if the current value of '#value#' for field '#field#' is correct.";
        private const string defaultIfChangedMessage = "Press OK to confirm the new value of '#value#' for field '#field#'.";

        /// <summary>
        /// Also used as the rule name in the default failure texts and returned by ToString.
        /// </summary>
        [XmlAttribute("name")]
        public string Name = defaultName;

        /// <summary>
        /// When false, every check treats the rule as passing or not applying, so it returns an
        /// empty list, false or true as appropriate.
        /// </summary>
        [XmlAttribute("enabled")]
        public bool RuleEnabled = true;

        /// <summary>
        /// Cache of all selectable task fields, built on first read of Fields; Clone resets it so a
        /// copy builds its own.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private List<CustomField> fields = null;
       
        [XmlAttribute("usecuserrmsg")]
        public bool UseCustomErrorMessage = false;
        
        /// <summary>
        /// Used only when UseCustomErrorMessage is set, and may contain any of the four tags; a
        /// null text yields an empty message.
        /// </summary>
        [XmlAttribute("cuserrmsg")]
        public string CustomErrorMessage;//#field#
        
        /// <summary>
        /// Defaults to VALIDATE, the first enum member.
        /// </summary>
        [XmlAttribute("rule")]
        public RuleType Rule;
        
        /// <summary>
        /// Scope flags. For CHANGE_TO_TASK on a task whose isNew is true, the change still counts
        /// as an add, so it is checked when ApplyToAddTask is set even if ApplyToEditTask is not.
        /// </summary>
        [XmlAttribute("add")]
        public bool ApplyToAddTask = true;
        
        [XmlAttribute("edit")]
        public bool ApplyToEditTask = true;

        [XmlAttribute("del")]
        public bool ApplyToDeleteTask = false;
        
        /// <summary>
        /// Checked in Evaluate only after the rule-type check passes; an empty or null comment then
        /// fails the rule.
        /// </summary>
        [XmlAttribute("comment")]
        public bool CommentMandatory = false;

        /// <summary>
        /// See EvaluateConditions for how the two lists combine; the property getters replace a
        /// null list with an empty one.
        /// </summary>
        private List<AlarmCondition> orConditions = new List<AlarmCondition>();
        private List<AlarmCondition> andConditions = new List<AlarmCondition>();

        /// <summary>
        /// When saving, the FieldList getter builds this from ApplyToFields; when loading, the
        /// serializer adds names to the list the getter returns, and DeserializeCompleted consumes
        /// them.
        /// </summary>
        [NonSerialized]
        private List<string> fieldList = null;


        public enum RuleType
        {
            [Description("Validate")]
            VALIDATE,
            [Description("Must edit")]
            MUST_EDIT,
            [Description("Cannot edit")]
            CANNOT_EDIT,
            [Description("Must contain value")]
            NOT_EMPTY,
            [Description("If changed")]
            IF_CHANGED
        };

        /// <summary>
        /// The ignore test uses each column's ColPropertyName, while the DMPTask property is looked
        /// up by ColName; Type.GetProperty returns null for a name with no match, giving a
        /// CustomField whose Property is null. TaskName is added after the column scan, and with a
        /// null DMP no alias delegate is supplied.
        /// </summary>
        public static List<CustomField> GetFields(DataManagerProject DMP)
        {
            List<CustomField> projectFields = new List<CustomField>();
            Type TaskType = typeof(DMPTask);

            List<string> ignoredFields = new List<string>(IgnoredFields);

            CustomField.GetCustomFieldAliasDeleg aliasdeleg = null;
            if (DMP != null)
                aliasdeleg = new CustomField.GetCustomFieldAliasDeleg(DMP.GetCustomTaskColumnHeader);


            foreach (DGVColumnsHelper.ColumnHelper ch in DGVColumnsHelper.GetColumnHelpers(
                DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS))
                if (!ignoredFields.Contains(ch.ColPropertyName))
                    projectFields.Add(new CustomField(TaskType, TaskType.GetProperty(ch.ColName), aliasdeleg));

            foreach (string AddedProp in AddedFields)
            {
                projectFields.Add(new CustomField(TaskType, TaskType.GetProperty(AddedProp), aliasdeleg));
            }

            projectFields.Sort();
            return projectFields;
        }

        /// <summary>
        /// Columns left out of the selectable fields.
        /// </summary>
        private static String[] IgnoredFields = new String[] {  "TaskUniqueID",
                                                               "TaskCalendar",
                                                               "TaskNameBranch"};

        private static String[] AddedFields = new String[] { "TaskName" };

        [XmlIgnore]
        public List<CustomField> Fields
        {
            get
            {
                // Built with GetFields(null), so these fields carry no project alias delegate.
                if (fields == null)
                    fields = GetFields(null);
                return fields;
            }
        }

        [XmlElement("fields")]
        public List<string> FieldList
        {
            get
            {
                // Built only once; later changes to ApplyToFields are not reflected until
                // fieldList is reset by Clone or DeserializeCompleted. Fields with a null Property
                // are left out.
                if (fieldList == null)
                {
                    fieldList = new List<string>(this.ApplyToFields.Count);
                    foreach (CustomField @field in ApplyToFields)
                        if (@field.Property != null)
                            fieldList.Add(@field.Property.Name);
                }
                return fieldList;
            }
        }

        [XmlElement("orconditions")]
        public List<AlarmCondition> OrConditions
        {
            get
            {
                if (orConditions == null)
                    orConditions = new List<AlarmCondition>();
                return orConditions;
            }
            // Null is accepted here; the getter replaces it with an empty list on next read.
            set
            {
                orConditions = value;
            }
        }

        [XmlElement("andconditions")]
        public List<AlarmCondition> AndConditions
        {
            get
            {
                if (andConditions == null)
                    andConditions = new List<AlarmCondition>();
                return andConditions;
            }
            set
            {
                andConditions = value;
            }
        }

        /// <summary>
        /// Not written to XML directly; it is persisted as names through FieldList and rebuilt in
        /// DeserializeCompleted.
        /// </summary>
        [XmlIgnore]
        public List<CustomField> ApplyToFields = new List<CustomField>();

        /// <summary>
        /// Only VALIDATE rules produce descriptors, one per applied field, taken from the task's
        /// current state; Evaluate's VALIDATE branch later finds them by property name. Unlike
        /// RuleApplies, the OR/AND conditions are not checked. The Exists test keeps one descriptor
        /// per property name if a field is listed twice.
        /// </summary>
        public List<DMBase.PropertyChangeDescriptor> GetValidationChanges(DataManagerProject.TASKCHANGETYPE action, DMPTask task)
        {
            List<DMBase.PropertyChangeDescriptor> changes = new List<DMBase.PropertyChangeDescriptor>();
            if (!RuleEnabled)
                return changes;

            switch (action)
            {
                case DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK:
                    if (ApplyToEditTask == false)
                    {
                        if (!(task.isNew == true && ApplyToAddTask == true))
                            return changes;
                    }
                    break;
                case DataManagerProject.TASKCHANGETYPE.NEW_TASK:
                    if (ApplyToAddTask == false)
                        return changes;
                    break;
                case DataManagerProject.TASKCHANGETYPE.DELETE_TASK:
                    // Deletes never yield validation changes, whatever ApplyToDeleteTask says.
                    return changes;
            }

            if (Rule == RuleType.VALIDATE)
            {
                foreach (CustomField field in this.ApplyToFields)
                {
                    if (!changes.Exists(
                        delegate(DMBase.PropertyChangeDescriptor change)
                        {
                            return field.Property.Name == change.Property;
                        }))
                        changes.Add(task.GetPropertyChangeDescriptor(field.Property));
                }
            }
            return changes;
        }

        /// <summary>
        /// True when the rule is enabled, obj is a DMPTask, the action is in scope, the conditions
        /// hold and property names one of ApplyToFields; the RuleType is not consulted.
        /// </summary>
        public bool RuleApplies(DataManagerProject.TASKCHANGETYPE action, DMBase obj, string property)
        {
            if (!RuleEnabled || !(obj is DMPTask))
                return false;
            DMPTask task = (DMPTask)obj;

            switch (action)
            {
                case DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK:
                    if (ApplyToEditTask == false)
                    {
                        if (!(task.isNew == true && ApplyToAddTask == true))
                            return false;
                    }
                    break;
                case DataManagerProject.TASKCHANGETYPE.NEW_TASK:
                    if (ApplyToAddTask == false)
                        return false;
                    break;
                case DataManagerProject.TASKCHANGETYPE.DELETE_TASK:
                    if (ApplyToDeleteTask == false)
                        return false;
                    break;
            }

            if (!EvaluateConditions(task))
                return false;

            return ApplyToFields.Exists(
                delegate(CustomField CF)
                {
                    return CF.Property.Name == property;
                });
        }

        /// <summary>
        /// Convenience overload that discards the failing field and message.
        /// </summary>
        public bool CannotEdit(DataManagerProject.TASKCHANGETYPE action, DMPTask task, string property)
        {
            CustomField cannotEditField = null;
            string errorMessage = null;

            return CannotEdit(action, task, property, ref cannotEditField, ref errorMessage);
        }

        /// <summary>
        /// True only for an enabled CANNOT_EDIT rule whose scope covers the action, whose
        /// conditions hold and whose ApplyToFields contains property; only then are failedField and
        /// errorMessage set, otherwise both are left unchanged. Example: a default-scoped
        /// CANNOT_EDIT rule on TaskName gives true for CHANGE_TO_TASK on TaskName but false for
        /// DELETE_TASK, since ApplyToDeleteTask defaults to false.
        /// </summary>
        public bool CannotEdit(DataManagerProject.TASKCHANGETYPE action, DMPTask task, string property,
            ref CustomField failedField, ref string errorMessage)
        {
            if (Rule != RuleType.CANNOT_EDIT)
                return false;

            if (!RuleEnabled)
                return false;
            
            CustomField cannotEditField;

            switch (action)
            {
                case DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK:
                    if (ApplyToEditTask == false)
                    {
                        if (!(task.isNew == true && ApplyToAddTask == true))
                            return false;
                    }
                    break;
                case DataManagerProject.TASKCHANGETYPE.NEW_TASK:
                    if (ApplyToAddTask == false)
                        return false;
                    break;
                case DataManagerProject.TASKCHANGETYPE.DELETE_TASK:
                    if (ApplyToDeleteTask == false)
                        return false;
                    break;
            }

            if (!EvaluateConditions(task))
                return false;

            // Matching uses CF.Property.Name, so every applied field must have a non-null
            // Property.
            cannotEditField = ApplyToFields.Find(
            delegate(CustomField CF)
            {
                return CF.Property.Name == property;
            });

            if (cannotEditField != null)
            {
                failedField = cannotEditField;
                errorMessage = GetErrorMessage(task, action, failedField);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Lists the applied fields' property names for every rule type except CANNOT_EDIT, when
        /// enabled and in scope for add or edit; deletes always give an empty list, and the OR/AND
        /// conditions are not checked.
        /// </summary>
        public List<string> GetRequiredFields(DMPTask task, DataManagerProject.TASKCHANGETYPE action)
        {
            List<string> requiredProperties = new List<string>();

            if (Rule == RuleType.CANNOT_EDIT)
                return requiredProperties;

            if (!RuleEnabled)
                return requiredProperties;


            switch (action)
            {
                case DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK:
                    if (ApplyToEditTask == false)
                    {
                        if (!(task.isNew == true && ApplyToAddTask == true))
                            return requiredProperties;
                    }
                    break;
                case DataManagerProject.TASKCHANGETYPE.NEW_TASK:
                    if (ApplyToAddTask == false)
                        return requiredProperties;
                    break;
                case DataManagerProject.TASKCHANGETYPE.DELETE_TASK:
                    return requiredProperties;
            }

            foreach (CustomField field in ApplyToFields)
            {
                if (field.Property != null)
                    requiredProperties.Add(field.Property.Name);
            }

            return requiredProperties;
        }

        /// <summary>
        /// Tests if the provided task is valid accoding to this rule.
        /// </summary>
        /// <param name="task">Task to be validated.</param>
        /// <returns>False if the task is not valid.</returns>
        public bool Evaluate(Control owner, DataManagerProject.TASKCHANGETYPE action, DMPTask task, List<DMBase.PropertyChangeDescriptor> changes, string comment, ref CustomField failedField, ref string errorMessage)
        {
            // True means the rule does not block the change: a disabled rule, an action out of
            // scope, or unmet conditions all pass.
            if (!RuleEnabled)
                return true;


            switch (action)
            {
                case DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK:
                    if (ApplyToEditTask == false)
                    {
                        if (!(task.isNew == true && ApplyToAddTask == true))
                            return true;
                    }
                    break;
                case DataManagerProject.TASKCHANGETYPE.NEW_TASK:


                    if (ApplyToAddTask == false)
                        return true;
                    break;
                case DataManagerProject.TASKCHANGETYPE.DELETE_TASK:
                    if (ApplyToDeleteTask == false)
                        return true;
                    break;
            }

            if (!EvaluateConditions(task))
                return true;

            // IF_CHANGED asks the user to confirm each applied field that appears in changes;
            // anything but OK (Cancel is the default button) fails with failedField set and
            // errorMessage null.
            if (Rule == RuleType.IF_CHANGED)
            {
                foreach (CustomField field in ApplyToFields)
                {
                    if (changes.Exists(
                        delegate(DMBase.PropertyChangeDescriptor change)
                        {
                            return field.Property.Name == change.Property;
                        }))
                    {
                        if (MessageBoxPlus.Show(owner, GetErrorMessage(task, action, field), "Please confirm",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2,
                            MessageBoxPlus.MessageBoxModality.TopMost) != DialogResult.OK)
                        {
                            failedField = field;
                            errorMessage = null;
                            return false;
                        }
                    }
                }
            }
            else if (Rule == RuleType.VALIDATE)
            {
                // VALIDATE prompts for each applied field whose value did not change, that is, no
                // descriptor was found (IsEmpty) or its Before equals its After; for example
                // Before 5 and After 5 gives changed false and a prompt.
                foreach (CustomField field in ApplyToFields)
                {
                    DMBase.PropertyChangeDescriptor fieldChange = changes.Find(
                        delegate(DMBase.PropertyChangeDescriptor change)
                        {
                            return field.Property.Name == change.Property;
                        });
                    bool changed = fieldChange.IsEmpty ? false : fieldChange.Before != fieldChange.After;

                    // there were no changes that match the rule.. present a modal dialog to the user confirming that they
                    // want this change to occur.
                    if (changed == false && MessageBoxPlus.Show(owner, GetErrorMessage(task, action, field), "Please confirm",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2,
                        MessageBoxPlus.MessageBoxModality.TopMost) != DialogResult.OK)
                    {
                        failedField = field;
                        errorMessage = null;
                        return false;
                    }
                }
            }
            else if (Rule == RuleType.CANNOT_EDIT)
            {
                // Fails on the first change, in the order of changes, whose property is in
                // ApplyToFields.
                CustomField cannotEditField;

                foreach (DMBase.PropertyChangeDescriptor change in changes)
                {
                    cannotEditField = ApplyToFields.Find(
                    delegate(CustomField CF)
                    {
                        return CF.Property.Name == change.Property;
                    });

                    if (cannotEditField != null)
                    {
                        failedField = cannotEditField;
                        errorMessage = GetErrorMessage(task, action, failedField);
                        return false;
                    }
                }
            }
            else if (Rule == RuleType.MUST_EDIT)
            {
                // Fails on the first applied field with no descriptor in changes; a descriptor's
                // presence counts as edited even if Before equals After.
                foreach (CustomField field in ApplyToFields)
                {
                    if (!changes.Exists(
                        delegate(DMBase.PropertyChangeDescriptor change)
                        {
                            return field.Property.Name == change.Property;
                        }))
                    {
                        failedField = field;
                        errorMessage = GetErrorMessage(task, action, failedField);
                        return false;
                    }
                }
            }
            else if (Rule == RuleType.NOT_EMPTY)
            {
                // Checks the task's current values, not the changes.
                foreach (CustomField field in ApplyToFields)
                {
                    if (task.IsValueEmpty(field.Property))
                    {
                        failedField = field;
                        errorMessage = GetErrorMessage(task, action, failedField);
                        return false;
                    }
                }
            }

            // Reached only after the rule-type check passed, so a rule failure is reported first.
            // With a custom message failedField is null, so #field# and #value# stay unreplaced.
            if (CommentMandatory)
            {
                if (string.IsNullOrEmpty(comment))
                {
                    failedField = null;
                    if (UseCustomErrorMessage)
                        errorMessage = GetErrorMessage(task, action, failedField);
                    else
                    {
                        errorMessage = "Rule '" + this.Name + "' failed validation.";
                        errorMessage += System.Environment.NewLine + System.Environment.NewLine +
                            "Reason: Comment must be included with this suggestion.";
                    }
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Both lists empty means the rule always applies. Otherwise one true OR condition is
        /// enough and the AND list is then skipped; failing that, all AND conditions must be true,
        /// and an empty AND list gives false. Examples: OR [false] with AND [true, true] gives
        /// true; OR [false] with AND [] gives false. Each condition gets its own task.GetSnapshot()
        /// call.
        /// </summary>
        private bool EvaluateConditions(DMPTask task)
        {
            if (OrConditions.Count == 0 && AndConditions.Count == 0)
                return true;

            Type PropertyType = task.GetType();

            // evaluate the highlight conditions.. if there are OR conditions, we want to the conditions to
            // be true at least once.  if there are AND conditions, all conditions must be true.

            bool evaluate = false;
            foreach (AlarmCondition AC in OrConditions)
            {
                if (AC.EvaluateCondition(PropertyType, task.GetSnapshot(), task) == true)
                {
                    evaluate = true;
                    break;
                }
            }

            if (!evaluate && AndConditions.Count > 0)
            {
                evaluate = true;
                foreach (AlarmCondition AC in AndConditions)
                {
                    if (AC.EvaluateCondition(PropertyType, task.GetSnapshot(), task) == false)
                    {
                        evaluate = false;
                        break;
                    }
                }
            }
            return evaluate;
        }

        /// <summary>
        /// Takes the raw text from GetErrorMessage() and fills its tags for this task, action and
        /// field.
        /// </summary>
        public string GetErrorMessage(DMPTask task, DataManagerProject.TASKCHANGETYPE action, CustomField field)
        {
            return ReplaceStringTags(GetErrorMessage(), task, action, field);
        }

        /// <summary>
        /// Picks the custom text when enabled, else a confirmation prompt for VALIDATE or
        /// IF_CHANGED, else a failure text naming the rule with a reason line for CANNOT_EDIT,
        /// MUST_EDIT or NOT_EMPTY. Tags are left unreplaced here.
        /// </summary>
        public string GetErrorMessage()
        {
            string ret = null;
            if (UseCustomErrorMessage)
                ret = CustomErrorMessage;
            else if (Rule == RuleType.VALIDATE)
                ret = defaultValidationMessage;
            else if (Rule == RuleType.IF_CHANGED)
                ret = defaultIfChangedMessage;
            else
            {
                ret = "Rule '" + this.Name + "' failed validation.";
                if(Rule == RuleType.CANNOT_EDIT)
                    ret += System.Environment.NewLine + System.Environment.NewLine +
                        "Reason: You are not allowed to edit field '#field#'.";
                else if (Rule == RuleType.MUST_EDIT)
                    ret += System.Environment.NewLine + System.Environment.NewLine +
                        "Reason: You must edit field '#field#'.";
                else if(Rule == RuleType.NOT_EMPTY)
                    ret += System.Environment.NewLine + System.Environment.NewLine + "Reason: Field '#field#' must not be left empty.";
            }
            if (ret == null)
                ret = String.Empty;

            return ret;
        }

        /// <summary>
        /// Tags absent from s are left as they are, and #action# is filled only for the three
        /// listed actions. When field is given, its Property must be non-null, since the value is
        /// read from the task by reflection.
        /// </summary>
        private string ReplaceStringTags(string s, DMPTask task, DataManagerProject.TASKCHANGETYPE action, CustomField field)
        {
            if (Name != null)
                s = s.Replace("#name#", Name);
            if (field != null)
            {
                s = s.Replace("#field#", field.ToString());
                object val = field.Property.GetValue(task, null);
                if (val != null)
                    s = s.Replace("#value#", val.ToString());
            }
            switch (action)
            {
                case DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK:
                    s = s.Replace("#action#", "edit");
                    break;
                case DataManagerProject.TASKCHANGETYPE.NEW_TASK:
                    s = s.Replace("#action#", "add new");
                    break;
                case DataManagerProject.TASKCHANGETYPE.DELETE_TASK:
                    s = s.Replace("#action#", "delete");
                    break;
            }
            return s;
        }

        #region Clone Methods
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Shallow member copy, then new condition lists holding clones of each condition and new
        /// CustomField wrappers over the same property and alias delegate, so editing the copy's
        /// lists leaves this rule's lists intact. Both caches are cleared so the copy rebuilds
        /// Fields and FieldList from its own state.
        /// </summary>
        public object Clone()
        {
            ProjectEditRule ret = (ProjectEditRule)this.MemberwiseClone();
            ret.fields = null;
            ret.fieldList = null;
            ret.OrConditions = new List<AlarmCondition>(this.OrConditions.Count);
            foreach (AlarmCondition cond in this.OrConditions)
                ret.OrConditions.Add((AlarmCondition)cond.Clone());
            ret.AndConditions = new List<AlarmCondition>(this.AndConditions.Count);
            foreach (AlarmCondition cond in this.AndConditions)
                ret.AndConditions.Add((AlarmCondition)cond.Clone());
            ret.ApplyToFields = new List<CustomField>(this.ApplyToFields.Count);
            foreach (CustomField field in this.ApplyToFields)
                ret.ApplyToFields.Add(new CustomField(field.Type, field.Property, field.GetCustomFieldAlias));
            return ret;
        }

        public void SerializeCompleted()
        {
        }

        /// <summary>
        /// Must run after XML loading: maps each saved name to the entry in Fields with that
        /// property name, dropping names with no match, then clears fieldList so the next read of
        /// FieldList regenerates it from the rebuilt ApplyToFields.
        /// </summary>
        public void DeserializeCompleted()
        {
            this.ApplyToFields.Clear();
            CustomField field;
            foreach (string name in fieldList)
            {
                field = Fields.Find(
                    delegate(CustomField CF)
                    {
                        return CF.Property != null ? CF.Property.Name == name : false;
                    });
                if (field != null)
                    this.ApplyToFields.Add(field);
            }
            fieldList = null;
        }
        #endregion
    }
}
