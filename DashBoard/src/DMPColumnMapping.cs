/*
 * Pairs one MPXJ field, either a task field or a resource field, with a property name, an optional
 * alternate property name, lists of values and descriptions, and an optional set of custom-field
 * graphic indicators.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using net.sf.mpxj;

namespace DashBoard
{
    /// <summary>
    /// THis represents a mapping between a column in a sheet, and a Custom property that it is supposed
    /// to represent.
    /// </summary>
    public class DMPColumnMapping
    {
        /// <summary>
        /// Each constructor sets exactly one of taskField and resourceField and leaves the other
        /// null, so a null check tells a task mapping from a resource mapping.
        /// </summary>
        public global::net.sf.mpxj.TaskField taskField;
        public global::net.sf.mpxj.ResourceField resourceField;
        public string property;
        /// <summary>
        /// Null when one of the two-argument constructors is used.
        /// </summary>
        public string alternateProperty;
        /// <summary>
        /// Every constructor starts values and descriptions as empty lists, while graphics is never
        /// set here and stays null until a caller assigns it.
        /// </summary>
        public List<Object> values;
        public List<string> descriptions;
        public CustomFieldGraphicIndicators graphics;

        public DMPColumnMapping(TaskField taskField, string property)
        {
            this.taskField = taskField;
            resourceField = null;
            this.property = property;
            this.alternateProperty = null;
            values = new List<object>();
            descriptions = new List<string>();
        }

        public DMPColumnMapping(TaskField taskField, string property, string alternateProperty)
        {
            this.taskField = taskField;
            resourceField = null;
            this.property = property;
            this.alternateProperty = alternateProperty;
            values = new List<object>();
            descriptions = new List<string>();
        }

        public DMPColumnMapping(ResourceField resourceField, string property)
        {
            this.resourceField = resourceField;
            taskField = null;
            this.property = property;
            this.alternateProperty = null;
            values = new List<object>();
            descriptions = new List<string>();
        }

        public DMPColumnMapping(ResourceField resourceField, string property, string alternateProperty)
        {
            this.resourceField = resourceField;
            taskField = null;
            this.property = property;
            this.alternateProperty = alternateProperty;
            values = new List<object>();
            descriptions = new List<string>();
        }
    }
}
