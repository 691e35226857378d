/*
 * Holds one project's settings and stores them as XML: time zones, date and duration format flags,
 * whether a comment is required, and the list of edit rules. The XML element and attribute names
 * set the stored format. Clone and CopyFrom give each time zone and rule its own Clone result, so
 * these objects are not shared. UpdateProjectSettings copies only three members and shares the
 * references it copies. ValidateEditRules checks the comment requirement first and then each edit
 * rule against the task's property changes. SerializeToString and DeserializeFromString convert
 * the settings to and from a string, and each rule gets its DeserializeCompleted call after
 * loading.
 */
using ObraRo;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using MelnoTia.LiveProject.UI;
using System.Reflection;

namespace DashBoard
{
    /// <summary>
    /// The short names given to the root, elements and attributes are the keys in the stored XML.
    /// If any of them is renamed, XML that uses the old name will no longer map onto its property.
    /// </summary>
    [Serializable, XmlRoot("ProjectSettings")]
    public class ProjectSettings : ICloneable
    {
        /// <summary>
        /// DateTime.MinValue means "not set". CopyFrom puts the current UTC time in its place.
        /// </summary>
        DateTime modified = DateTime.MinValue;
        bool useLocalTimeZone = false;
        /// <summary>
        /// Both time zones start as the current time zone. Their getters bring that default back if
        /// null was assigned, so Clone and CopyFrom can call Clone on them without a null check.
        /// </summary>
        ObraRo.TimeZoneInfo projectTimeZone = ObraRo.TimeZoneInfo.CurrentTimeZone;
        ObraRo.TimeZoneInfo localTimeZone = ObraRo.TimeZoneInfo.CurrentTimeZone;
        /// <summary>
        /// The date and duration format choices are separate booleans. Nothing in this class keeps
        /// only one of each group true.
        /// </summary>
        bool useShortDateFormat = true;
        bool useLongDateFormat = false;
        bool useCustomDateFormat = false;
        string customDateFormat = String.Empty;
        bool useProjectDefaultDurationFormat = true;
        bool useMultiUnitDurationFormat = false;
        bool useDaysOnlyDurationFormat = false;
        bool useHoursOnlyDurationFormat = false;
        bool commentRequired = false;
        /// <summary>
        /// Stays null until EditRules is first read. The getter then creates an empty list, so
        /// callers never get null.
        /// </summary>
        List<ProjectEditRule> editRules = null;

        [XmlElement("mod")]
        public DateTime Modified
        {
            get { return modified; }
            set { modified = value; }
        }
        [XmlAttribute("uselcltz")]
        public bool UseLocalTimeZone
        {
            get { return useLocalTimeZone; }
            set { useLocalTimeZone = value; }
        }
        [XmlElement("projtz")]
        public ObraRo.TimeZoneInfo ProjectTimeZone
        {
            get {
                if (projectTimeZone == null) { projectTimeZone = ObraRo.TimeZoneInfo.CurrentTimeZone; }
                return projectTimeZone;
            }
            set { projectTimeZone = value; }
        }
        [XmlElement("lcltz")]
        public ObraRo.TimeZoneInfo LocalTimeZone
        {
            get
            {
                if (localTimeZone == null) { localTimeZone = ObraRo.TimeZoneInfo.CurrentTimeZone; }
                return localTimeZone;
            }
            set { localTimeZone = value; }
        }
        [XmlAttribute("useshtdate")]
        public bool UseShortDateFormat
        {
            get { return useShortDateFormat; }
            set { useShortDateFormat = value; }
        }
        [XmlAttribute("uselngdate")]
        public bool UseLongDateFormat
        {
            get { return useLongDateFormat; }
            set { useLongDateFormat = value; }
        }
        [XmlAttribute("usecusdate")]
        public bool UseCustomDateFormat
        {
            get { return useCustomDateFormat; }
            set { useCustomDateFormat = value; }
        }
        [XmlAttribute("cusdate")]
        public string CustomDateFormat
        {
            get { if (customDateFormat == null) { customDateFormat = String.Empty; } return customDateFormat; }
            set { customDateFormat = value; }
        }
        [XmlAttribute("usepddur")]
        public bool UseProjectDefaultDurationFormat
        {
            get { return useProjectDefaultDurationFormat; }
            set { useProjectDefaultDurationFormat = value; }
        }
        [XmlAttribute("usemudur")]
        public bool UseMultiUnitDurationFormat
        {
            get { return useMultiUnitDurationFormat; }
            set { useMultiUnitDurationFormat = value; }
        }
        [XmlAttribute("usedaydur")]
        public bool UseDaysOnlyDurationFormat
        {
            get { return useDaysOnlyDurationFormat; }
            set { useDaysOnlyDurationFormat = value; }
        }
        [XmlAttribute("usehrdur")]
        public bool UseHoursOnlyDurationFormat
        {
            get { return useHoursOnlyDurationFormat; }
            set { useHoursOnlyDurationFormat = value; }
        }
        [XmlAttribute("commentreq")]
        public bool CommentRequired
        {
            get { return commentRequired; }
            set { commentRequired = value; }
        }
        [XmlElement("editrules")]
        public List<ProjectEditRule> EditRules
        {
            get { if (editRules == null) { editRules = new List<ProjectEditRule>(); } return editRules; }
            set { editRules = value; }
        }
        /// <summary>
        /// Copies only CommentRequired, ProjectTimeZone and EditRules. The time zone and the rule
        /// list are assigned by reference, so both objects then hold the same list and a rule added
        /// to one shows in the other.
        /// </summary>
        public void UpdateProjectSettings(ProjectSettings settings)
        {
            this.CommentRequired = settings.CommentRequired;
            this.ProjectTimeZone = settings.ProjectTimeZone;
            this.EditRules = settings.EditRules;
        }
        public void CopyFrom(ProjectSettings settings)
        {
            // A source with an unset Modified (MinValue) is stamped with DateTime.UtcNow, so the
            // copy always carries a real time.
            this.Modified = settings.Modified != DateTime.MinValue ? settings.Modified : DateTime.UtcNow;
            this.UseLocalTimeZone = settings.UseLocalTimeZone;
            this.UseShortDateFormat = settings.UseShortDateFormat;
            this.UseLongDateFormat = settings.UseLongDateFormat;
            this.UseCustomDateFormat = settings.UseCustomDateFormat;
            this.CustomDateFormat = settings.CustomDateFormat;
            this.UseProjectDefaultDurationFormat = settings.UseProjectDefaultDurationFormat;
            this.UseMultiUnitDurationFormat = settings.UseMultiUnitDurationFormat;
            this.UseHoursOnlyDurationFormat = settings.UseHoursOnlyDurationFormat;
            this.UseDaysOnlyDurationFormat = settings.UseDaysOnlyDurationFormat;
            this.CommentRequired = settings.CommentRequired;
            this.ProjectTimeZone = (ObraRo.TimeZoneInfo)settings.ProjectTimeZone.Clone();
            this.LocalTimeZone = (ObraRo.TimeZoneInfo)settings.LocalTimeZone.Clone();
            // The list is allocated with the source's rule count as its capacity. The loop writes
            // to the field directly, which is the list the setter has just assigned.
            this.EditRules = new List<ProjectEditRule>(settings.EditRules.Count);
            foreach (ProjectEditRule rule in settings.EditRules)
            {
                this.editRules.Add((ProjectEditRule)rule.Clone());
            }
        }
        /// <summary>
        /// Appends two rules that start disabled and does not check for existing ones, so calling
        /// it twice adds duplicates. The task properties are looked up by name with reflection, and
        /// GetProperty returns null for a name that DMPTask does not have.
        /// </summary>
        public static void AddDefaultRules(ProjectSettings settings)
        {
            Type taskType = typeof(DMPTask);
            // Resource assignments must exist on a task.
            ProjectEditRule resourceRule = new ProjectEditRule();
            resourceRule.RuleEnabled = false;
            resourceRule.Name = "Resource name must be filled in.";
            resourceRule.Rule = ProjectEditRule.RuleType.NOT_EMPTY;
            resourceRule.ApplyToAddTask = true;
            resourceRule.ApplyToEditTask = true;
            resourceRule.ApplyToDeleteTask = false;
            resourceRule.ApplyToFields = new List<CustomField>();
            PropertyInfo propInfo = taskType.GetProperty("TaskResourceAssignments");
            resourceRule.ApplyToFields.Add(new CustomField(taskType, propInfo, null));
            settings.EditRules.Add(resourceRule);
            // Validate remaining when actual is changed.
            ProjectEditRule remainingRule = new ProjectEditRule();
            remainingRule.RuleEnabled = false;
            remainingRule.Name = "Validate remaining duration.";
            remainingRule.Rule = ProjectEditRule.RuleType.VALIDATE;
            remainingRule.ApplyToAddTask = false;
            remainingRule.ApplyToEditTask = true;
            remainingRule.ApplyToDeleteTask = false;
            remainingRule.ApplyToFields = new List<CustomField>();
            propInfo = taskType.GetProperty("TaskRemainingDuration");
            remainingRule.ApplyToFields.Add(new CustomField(taskType, propInfo, null));
            // The remaining-duration rule carries one AND condition: TaskActualWork with the
            // CHANGED comparison.
            remainingRule.AndConditions = new List<AlarmCondition>();
            AlarmCondition remainingCondition = new AlarmCondition();
            remainingCondition.OnlyWhenChanged = false;
            remainingCondition.Field = "TaskActualWork";
            remainingCondition.Comparison = AlarmCondition.ComparisonType.CHANGED;
            remainingRule.AndConditions.Add(remainingCondition);
            settings.EditRules.Add(remainingRule);
        }
        /// <summary>
        /// Returns false as soon as one check fails. A missing comment fails before any rule runs.
        /// The property change list is built once and passed to every rule. Rules run in list order
        /// and stop at the first failure, which also increments the failed-validation statistic. An
        /// empty rule list with no comment requirement returns true.
        /// </summary>
        public bool ValidateEditRules(Control owner, DMPTask task, String comment, DataManagerProject.TASKCHANGETYPE typeOfChange, ref String errorMessage, ref CustomField failedField)
        {
            // Reads the field directly. The getter and the field always hold the same value.
            if ((this.commentRequired) && String.IsNullOrEmpty(comment))
            {
                errorMessage = "Please enter a comment with this suggestion.";
                MessageBoxPlus.Show(owner, errorMessage, "Comment is required", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxPlus.MessageBoxModality.ApplicationModal);
                return false;
            }
            List<DMBase.PropertyChangeDescriptor> propertyDiffs = task.GetPropertyChangeDescriptors(true, false, true);
            foreach (ProjectEditRule rule in this.EditRules)
            {
                if (!rule.Evaluate(owner, typeOfChange, task, propertyDiffs, comment, ref failedField, ref errorMessage))
                {
                    Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.FAILED_VALIDATION);
                    // A dialog appears only if the failing rule set errorMessage. With null, false
                    // is still returned but no message is shown here.
                    if (errorMessage != null)
                    {
                        MessageBoxPlus.Show(owner, errorMessage, "Edit rule validation failed", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxPlus.MessageBoxModality.ApplicationModal);
                    }
                    return false;
                }
            }
            return true;
        }
        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies the value fields and strings. The time zones and the rule
            // list are then replaced, so the clone shares none of them with the original.
            ProjectSettings newSettings = (ProjectSettings)this.MemberwiseClone();
            newSettings.ProjectTimeZone = (ObraRo.TimeZoneInfo)this.ProjectTimeZone.Clone();
            newSettings.LocalTimeZone = (ObraRo.TimeZoneInfo)this.LocalTimeZone.Clone();
            newSettings.EditRules = new List<ProjectEditRule>(this.EditRules.Count);
            foreach (ProjectEditRule rule in this.EditRules)
            {
                newSettings.EditRules.Add((ProjectEditRule)rule.Clone());
            }
            return newSettings;
        }

        #endregion
        /// <summary>
        /// Serializes to a UTF-8 MemoryStream and decodes the stream's whole internal buffer.
        /// GetBuffer can hold bytes before the first '&lt;', such as an encoding preamble, and
        /// unused zero bytes after the last '&gt;'. The two Substring calls trim both ends. For
        /// example, 300 bytes of XML in a 512-byte buffer leave 212 trailing '\0' characters, which
        /// the second cut removes.
        /// </summary>
        public static String SerializeToString(ProjectSettings settings)
        {
            string xml = String.Empty;
            System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(ProjectSettings));
            using (System.IO.MemoryStream ms = new MemoryStream())
            {
                using (XmlTextWriter xmlWriter = new XmlTextWriter(ms, System.Text.Encoding.UTF8))
                {
                    serializer.Serialize(xmlWriter, settings);
                    // Closing the writer flushes its output into the stream before the buffer is
                    // read. Without it the XML could be cut short.
                    xmlWriter.Close();
                    ms.Close();
                    xml = System.Text.Encoding.UTF8.GetString(ms.GetBuffer());
                    xml = xml.Substring(xml.IndexOf('<'));
                    xml = xml.Substring(0, xml.LastIndexOf('>') + 1);
                }
            }
            return xml;
        }
        /// <summary>
        /// Trims the input to the span from the first '&lt;' to the last '&gt;', so output from
        /// SerializeToString and strings with stray leading or trailing characters both parse. A
        /// string with no '&lt;' makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static ProjectSettings DeserializeFromString(String xml)
        {
            xml = xml.Substring(xml.IndexOf('<'));
            xml = xml.Substring(0, xml.LastIndexOf('>') + 1);
            ProjectSettings settings = null;
            System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(ProjectSettings));
            using (StringReader sr = new StringReader(xml))
            {
                using (XmlTextReader xmlReader = new XmlTextReader(sr))
                {
                    // With no resolver set, no external DTDs or entities are fetched while
                    // reading.
                    xmlReader.XmlResolver = null;
                    settings = (ProjectSettings)serializer.Deserialize(xmlReader);
                    // Each rule gets its DeserializeCompleted call before the settings are
                    // returned, so callers only receive rules that have finished loading.
                    foreach (ProjectEditRule rule in settings.EditRules)
                    {
                        rule.DeserializeCompleted();
                    }
                    xmlReader.Close();
                    sr.Close();
                }
            }
            return settings;
        }
    }
}
