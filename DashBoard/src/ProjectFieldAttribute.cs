using System;
using System.Reflection;

namespace DashBoard
{
    /// <summary>
    /// Marks a model property as a field of the project plan, and whether changes to it are sent
    /// to the server as suggestions.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ProjectFieldAttribute : Attribute
    {
        private bool isProjectField;
        private bool isTransferField;

        public ProjectFieldAttribute(bool isProjectField, bool isTransferField)
        {
            this.isProjectField = isProjectField;
            this.isTransferField = isTransferField;
        }

        public bool IsProjectField { get { return isProjectField; } }
        public bool IsTransferField { get { return isTransferField; } }
    }

    /// <summary>
    /// Marks a property that a Gantt bar or calendar bar may show or draw from, with its display
    /// name. Alias is the project's own column title for it, when it has one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class VisibleGanttAttribute : Attribute, IComparable
    {
        private const string NoneName = "None";

        private string property;
        private string name;
        private string alias;

        public VisibleGanttAttribute(string property, string name)
        {
            this.property = property;
            this.name = name;
        }

        public string Property { get { return property; } }
        public string Name { get { return name; } }
        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(alias))
                return alias;
            return name;
        }

        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            return string.Compare(ToString(), obj.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Two entries are the same field when they name the same property, whatever their aliases.
        /// </summary>
        public override bool Equals(object obj)
        {
            VisibleGanttAttribute other = obj as VisibleGanttAttribute;
            return other != null && other.property == property;
        }

        public override int GetHashCode()
        {
            return property == null ? 0 : property.GetHashCode();
        }

        /// <summary>
        /// The field of the type whose property name or display name is the given text (stored
        /// styles keep either). "None" gives the empty entry, which names no property of the type;
        /// any other unknown text gives null.
        /// </summary>
        public static VisibleGanttAttribute GetVisibleGanttField(Type type, string field)
        {
            if (type == null || string.IsNullOrEmpty(field)) return null;
            VisibleGanttAttribute byName = null;
            foreach (PropertyInfo pi in type.GetProperties())
            {
                VisibleGanttAttribute attribute = GetVisibleGanttField(pi);
                if (attribute == null) continue;
                if (attribute.Property == field) return attribute;
                if (byName == null && attribute.Name == field) byName = attribute;
            }
            if (byName == null && field == NoneName)
            {
                byName = new VisibleGanttAttribute(NoneName, NoneName);
            }
            return byName;
        }

        public static VisibleGanttAttribute GetVisibleGanttField(PropertyInfo pi)
        {
            if (pi == null) return null;
            object[] attributes = pi.GetCustomAttributes(typeof(VisibleGanttAttribute), true);
            if (attributes != null && attributes.Length > 0)
                return (VisibleGanttAttribute)attributes[0];
            return null;
        }
    }

    /// <summary>
    /// Marks a property as one of the plan's custom fields (Text1, Flag3, Number5 ...).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class CustomFieldAttribute : Attribute
    {
        private bool isCustomField;

        public CustomFieldAttribute(bool isCustomField)
        {
            this.isCustomField = isCustomField;
        }

        public bool IsCustomField { get { return isCustomField; } }
    }
}
