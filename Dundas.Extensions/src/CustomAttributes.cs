namespace Dundas.Extensions
{
	using System;
	using System.Drawing;
	using System.ComponentModel;

	using Dundas.Extensions.Support;

	/// <summary>
	/// Holds the double Value1, double Value2, Color1, Color2, and bool ShowInLegend values.
	/// These values can be converted to and from a single string.
	/// </summary>
	public struct ColorRange
	{
		public double value1;
		public double value2;
		public Color color1;
		public Color color2;
		public bool showInLegend;

		// this constructor will be used to turn a string into a struct.
		internal ColorRange(string str) : this(0, 0, Color.Empty, Color.Empty, true)
		{
			setValues( str );
		}
		
		// this constructor will be used to make a new struct from the internals
		internal ColorRange(double x1, double x2, Color color1, Color color2, bool showInLegend)
		{
			value1 = x1;
			value2 = x2;
			this.color1 = color1;
			this.color2 = color2;
			this.showInLegend = showInLegend;
		}
		
		// and a ToString override to turn it back into a string
		public override string ToString()
		{
			string result = string.Empty;
			// Values are written with invariant culture and at most eight decimals, so the decimal
			// point is always '.'; 1.5 becomes "value1:1.5 ". Each pair ends with a space, so the
			// whole string carries a trailing space.
			result += VALUE1 + SEPARATOR + value1.ToString("0.########", System.Globalization.CultureInfo.InvariantCulture) + SPLITTER;
			result += VALUE2 + SEPARATOR + value2.ToString("0.########", System.Globalization.CultureInfo.InvariantCulture) + SPLITTER;
			// Colours are stored as their signed ARGB integer, so an opaque red gives -16711680 >>
			// becomes "color1:-65536 ".
			result += COLOR1 + SEPARATOR + color1.ToArgb().ToString() + SPLITTER;
			result += COLOR2 + SEPARATOR + color2.ToArgb().ToString() + SPLITTER;
			result += SHOW_IN_LEGEND + SEPARATOR + showInLegend.ToString() + SPLITTER;
			return result;
		}

		private void setValues( string str )
		{
			// extract the parts
			string[] parts 
				= str.Split( new string[] { SPLITTER }, StringSplitOptions.RemoveEmptyEntries );

			foreach( string part in parts )
			{
				// extract the key value pair
				string[] keyValuePair = part.Split(new string[] { SEPARATOR }, StringSplitOptions.None);

				// Keys are lower-cased before comparison, and a part whose key matches no constant
				// is ignored.
				keyValuePair[0] = keyValuePair[0].ToLower();

				if (keyValuePair[0] == VALUE1)
				{
					this.value1 = Convert.ToDouble(keyValuePair[1], System.Globalization.CultureInfo.InvariantCulture);
				}
				else if (keyValuePair[0] == VALUE2)
				{
					this.value2 = Convert.ToDouble(keyValuePair[1], System.Globalization.CultureInfo.InvariantCulture);
				}
				else if (keyValuePair[0] == COLOR1)
				{
					// Parsed with the current culture, unlike the two doubles above.
					this.color1 = Color.FromArgb(Convert.ToInt32(keyValuePair[1]));
				}
				else if (keyValuePair[0] == COLOR2)
				{
					this.color2 = Color.FromArgb( Convert.ToInt32(keyValuePair[1] ) );
				}
				else if (keyValuePair[0] == SHOW_IN_LEGEND.ToLower())
				{
					this.showInLegend = Convert.ToBoolean(keyValuePair[1]);
				}
			}
		}

		private static readonly string SPLITTER = @" ";
		private static readonly string SEPARATOR = @":";
		private static readonly string VALUE1 = "value1";
		private static readonly string VALUE2 = "value2";
		private static readonly string COLOR1 = "color1";
		private static readonly string COLOR2 = "color2";
		private static readonly string SHOW_IN_LEGEND = "showInLegend";
	}

	/// <summary>
	/// Custom Attribute Proxy class provides type conversion on the <see cref="System.String"/> type of the Custom Attribute collection
	/// in the <see cref="Dundas.Charting.WinControl.DataPointAttributes"/> data type.  
	/// </summary>
	public class TimelineCustomAttributes : CustomAttributes
	{
		#region Fields

		private Dundas.Charting.WinControl.Chart chart;
		private Dundas.Charting.WinControl.Series series;

		private static readonly string TEXTWRAPTHRESHOLD = StringDecoder.a("ᒽᓎᓡᓝᓀᓛᓊᓙᒽᓑᓛᓎᓜᓑᓘᓕᓍ");
		private static readonly string TEXTTRUNCATELENGTH = StringDecoder.a("ᒽᓎᓡᓝᒽᓛᓞᓗᓌᓊᓝᓎᒵᓎᓗᓐᓝᓑ");

		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="chartObj"></param>
		/// <param name="selectedSeries"></param>
		public TimelineCustomAttributes( Dundas.Charting.WinControl.Chart chartObj, Dundas.Charting.WinControl.Series selectedSeries )
		{
			// The series is required; every property reads and writes its custom attributes
			// directly.
			chart = chartObj;
			series = selectedSeries;

			setCustomAttributes(selectedSeries);
		}

		#endregion

		#region Private Methods

		static void setCustomAttributes(Dundas.Charting.WinControl.Series s)
		{
			return;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The number of characters to allow before wrapping text.
		/// </summary>
		[Description("Gets or sets the number of characters causing text that follows whitespace to be automatically wrapped to the next line."), Category("Custom Attributes"), Bindable(true)]
		public int TextWrapThreshold
		{
			get
			{
				// A missing attribute reads as null, which means "not set" and yields the default
				// of 30.
				if (series[TEXTWRAPTHRESHOLD] == null)
				{
					return 30;
				}
				else
				{
					// A stored value that is not an integer throws here.
					return Convert.ToInt32(series[TEXTWRAPTHRESHOLD]); 
				}
			}

			// Custom attributes hold strings, so the number is stored as text.
			set	{ series[TEXTWRAPTHRESHOLD] = value.ToString(); }
		}

		/// <summary>
		/// The number of characters to allow before truncating text.
		/// </summary>
		[Description("Gets or sets the number of characters to display before truncating and adding an ellipsis (...)."), Category("Custom Attributes"), Bindable(true)]
		public int TextTruncateLength
		{
			get
			{
				// An unset attribute yields the default of 800.
				if ( series[TEXTTRUNCATELENGTH] == null )
				{
					return 800;
				}
				else
				{
					return Convert.ToInt32( series[TEXTTRUNCATELENGTH] );
				}
			}

			set	{ series[TEXTTRUNCATELENGTH] = value.ToString(); }
		}

		#endregion
	}
}
