/*
 * Four stateless TypeConverters turn a string into a DMPCostAccrual, DMPResourceType,
 * DMPTaskConstraintType or DMPTaskType object, and turn such an object back into its nested enum
 * value. Each converter adds exactly one source type, string, and one destination type, the
 * matching enum. Every other request goes to the base TypeConverter. All parsing is done by each
 * type's string constructor, and every conversion from text builds a new object.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace DashBoard
{
    /// <summary>
    /// Reads a cost accrual from its display text ("Prorated"), as grids and DMBase.SetProperty
    /// pass it, and hands other programs the accrual's enum value.
    /// </summary>
    public class DMPCostAccrualTypeConverter : TypeConverter
    {
        /// <summary>
        /// Only string is added as a source. For any other type, the answer comes from the base
        /// TypeConverter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// A string goes to the DMPCostAccrual string constructor, which does the parsing. Null is
        /// not a string, so it goes to the base, which throws NotSupportedException, as it does for
        /// any type it cannot convert.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
                return new DMPCostAccrual((string)value);
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// The enum is the only destination added here. The base still answers for string.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(DMPCostAccrual.ACCRUALTYPES) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Both tests must pass: the target must be ACCRUALTYPES and the value must be a
            // DMPCostAccrual. Asking for ACCRUALTYPES with any other value, including null, falls
            // through to the base and throws NotSupportedException.
            if (destinationType == typeof(DMPCostAccrual.ACCRUALTYPES) && value is DMPCostAccrual)
                return ((DMPCostAccrual)value).CostAccrualType;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Reads a resource type from its display text and hands other programs its enum value.
    /// </summary>
    public class DMPResourceTypeTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Each string yields a new DMPResourceType, so converting the same text twice gives two
        /// separate objects.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
                return new DMPResourceType((string)value);
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(DMPResourceType.RESOURCETYPE) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// A DMPResourceType requested as a string goes to the base, which formats it with its
        /// ToString.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(DMPResourceType.RESOURCETYPE) && value is DMPResourceType)
                return ((DMPResourceType)value).ResourceType;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Reads a constraint type from its display text and hands other programs its enum value.
    /// </summary>
    public class DMPTaskConstraintTypeTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Unrecognised text is handled by the DMPTaskConstraintType string constructor, and any
        /// exception it throws reaches the caller unchanged.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
                return new DMPTaskConstraintType((string)value);
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(DMPTaskConstraintType.CONSTRAINTTYPES) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Returns the ConstraintType held by the value. The culture argument plays no part here.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(DMPTaskConstraintType.CONSTRAINTTYPES) && value is DMPTaskConstraintType)
                return ((DMPTaskConstraintType)value).ConstraintType;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Reads a task type from its display text ("Fixed work") and hands other programs its enum
    /// value.
    /// </summary>
    public class DMPTaskTypeTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
                return new DMPTaskType((string)value);
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(DMPTaskType.TASKTYPE) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Other destinations, or a value that is not a DMPTaskType, are left to the base
        /// converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(DMPTaskType.TASKTYPE) && value is DMPTaskType)
                return ((DMPTaskType)value).TaskType;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
