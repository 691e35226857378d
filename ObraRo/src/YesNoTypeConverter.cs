using System;
using System.ComponentModel;
using System.Globalization;

namespace ObraRo
{
	/// <summary>
	/// Shows a bool as "Yes" or "No" and reads those words back; other text goes to the
	/// ordinary bool conversion.
	/// </summary>
	public class YesNoTypeConverter : BooleanConverter
	{
		public const string Yes = "Yes";
		public const string No = "No";

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is bool)
				return (bool)value ? Yes : No;
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text != null)
			{
				if (string.Equals(text.Trim(), Yes, StringComparison.OrdinalIgnoreCase))
					return true;
				if (string.Equals(text.Trim(), No, StringComparison.OrdinalIgnoreCase))
					return false;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
