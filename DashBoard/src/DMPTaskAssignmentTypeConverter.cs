using System;
using System.ComponentModel;
using System.Globalization;

using LiveProjectRemoteClientLibrary;

namespace DashBoard {
    /// <summary>
    /// Turns a DMPAssignment into the Assignment type of the remote client library. Conversions
    /// from other types, and to types other than Assignment, are left to the base TypeConverter.
    /// </summary>
    public class DMPTaskAssignmentTypeConverter : TypeConverter {
        // Overrides the CanConvertFrom method of TypeConverter.
        // The ITypeDescriptorContext interface provides the context for the
        // conversion. Typically, this interface is used at design time to 
        // provide information about the design-time container.
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            return base.CanConvertFrom(context, sourceType);
        }

        // Overrides the CanConvertTo method of TypeConverter.
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(Assignment)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }


        // Overrides the ConvertFrom method of TypeConverter.
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            return base.ConvertFrom(context, culture, value);
        }


        // Overrides the ConvertTo method of TypeConverter.
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(Assignment)) {
                // The value must be a non-null DMPAssignment. Any other type fails the cast, and
                // null fails on the next line.
                DMPAssignment dmpAssignment = (DMPAssignment)value;
                Assignment assignment = new Assignment();
                assignment.ResourceName = dmpAssignment.ResourceName;
                assignment.TaskUniqueID = dmpAssignment.TaskUniqueID;
                assignment.ResourceUniqueID = dmpAssignment.ResourceUniqueID;
                assignment.Units = dmpAssignment.AssignmentUnits;
                // The resource type and material label are copied only when the assignment has a
                // resource. Otherwise they keep Assignment's defaults.
                DMPResource dmpResource = dmpAssignment.Resource;
                if (dmpResource != null) {
                    assignment.ResourceType = dmpResource.ResourceType.ResourceType;
                    assignment.MaterialLabel = dmpResource.ResourceMaterialLabel;
                }
                return assignment;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// No list of standard values is offered for this type.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return false;
        }
    }
}
