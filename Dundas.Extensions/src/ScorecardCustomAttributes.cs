/*
 * Presents a scorecard series' drawing settings as typed properties, storing every value as text
 * in the series' own custom-attribute slots keyed "Scorecard...". Each getter reads that text and
 * converts it back to an enum, number, bool, string or Color, using a default when the slot is
 * null. Some getters also write that default into the series. Setters for per-cell settings copy
 * the same text to each data point the series holds at that moment. The Collapsed setter also
 * passes its value to other series in the chart that have the same group name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Dundas.Charting.WinControl;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Dundas.Extensions
{	
	/// <summary>
	/// The object holds no settings of its own. Two instances over the same series see the same
	/// values, and edits made directly to the series attributes show up here on the next read.
	/// </summary>
	public class ScorecardCustomAttributes : CustomAttributes
	{
		/// <summary>
		/// Read only by the Collapsed setter, which walks this chart's series to reach others in
		/// the same group.
		/// </summary>
		Chart m_ChartObj;
		/// <summary>
		/// Backing store for every property, assigned once in the constructor. It must not be null,
		/// because every accessor dereferences it.
		/// </summary>
		Series series;

		/// <summary>
		/// Stores both references before any property can run. No attribute is written here, so a
		/// fresh series reports the getters' defaults until properties are set or read.
		/// </summary>
		public ScorecardCustomAttributes(Chart chartObj, Series selectedSeries)
		{
			this.m_ChartObj = chartObj;
			this.series=selectedSeries;
			init(selectedSeries);

		}

		/// <summary>
		/// Members are stored by name, such as "TopLeft". Enum.Parse throws on a name it does not
		/// know, so renaming or removing a member makes series that were saved with the old name
		/// fail to read.
		/// </summary>
		public enum LabelAlignment
		{
			Bottom, 
			BottomLeft, 
			BottomRight, 
			Center, 
			Left, 
			Right, 
			Top, 
			TopLeft, 
			TopRight, 
		}

		/// <summary>
		/// Stored by member name, like LabelAlignment. The CellType getter falls back to SparkLine,
		/// not to the first member, when nothing is stored.
		/// </summary>
		public enum CellStyle
		{ 
			Basic,
			SparkArea,
			SparkLine,
			SparkColumn,
			ProgressBar,
			BulletGraph,
		}

		private static void init(Series series)
		{

		}

		/// <summary>
		/// The Category, Bindable and Description attributes only affect how a property grid lists
		/// and describes the property. Storage is unchanged by them.
		/// </summary>
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Sets the position of the element in a cell")
		]
		public LabelAlignment LabelStyle
		{
			// Null and the literal text "None" both read as Center. Any other stored text must be
			// an exact LabelAlignment member name.
			get
			{
				if(series["ScorecardSeriesLabelStyle"]==null || series["ScorecardSeriesLabelStyle"].Equals("None"))
					return LabelAlignment.Center;
				else
					return (LabelAlignment)Enum.Parse(typeof(LabelAlignment),series["ScorecardSeriesLabelStyle"]);
			}
			set
			{
				// ToString on an enum yields the member name, such as "BottomRight", which is
				// exactly the text the getter parses back.
				series["ScorecardSeriesLabelStyle"] =((object)value).ToString();
				// Overwrites any value a point set for itself. Only points present now are
				// updated, so points added later carry no copy.
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardSeriesLabelStyle"] =((object)value).ToString();
				}
			}
		}

		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Sets width of the cells in this series.  This can not be applied at the datapoint level as all cells must be the same width.")
		]
		public int CellWidth
		{
			get
			{
				// Convert.ToInt32 on a null string returns 0, so an unset width reads as 0. Stored
				// text must be a plain integer.
				return Convert.ToInt32(series["ScorecardCellWidth"]);
			}
			set
			{
				// Written to the series only. No data point gets a copy.
				series["ScorecardCellWidth"] =value.ToString();
			}
		}

		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(Color)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Set/Get the Color for special cell types like sparkline and sparkcolumn"),
		]
		public Color SpecialCellColor
		{
			get
			{
				// An unset slot is first filled with opaque black (alpha 255, then 0,0,0), so
				// reading this property can change the series.
				if(series["ScorecardSpecialCellColor"]==null)
					series["ScorecardSpecialCellColor"]="255,0,0,0";

				Regex reg;
				string pattern = @"(\d+),(\d+),(\d+),(\d+)";
				int r, b, g, a;

				reg = new Regex(pattern, RegexOptions.None);
				// Only the first match is used. For example, "128,255,0,0" gives groups 128, 255,
				// 0 and 0.
				Match match = reg.Matches(series["ScorecardSpecialCellColor"])[0];

				// Group 1 is alpha and groups 2–4 are red, green and blue. This matches the order
				// that FromArgb expects, whatever order the locals were declared in.
				a = Convert.ToInt32(match.Groups[1].Value);
				r = Convert.ToInt32(match.Groups[2].Value);
				g = Convert.ToInt32(match.Groups[3].Value);
				b = Convert.ToInt32(match.Groups[4].Value);
				// FromArgb throws when a component exceeds 255, so each stored number must stay
				// within 0–255.
				return Color.FromArgb(a,r,g,b);
			}
			set
			{
				// For example, Color.FromArgb(128,255,0,0) is written as "128,255,0,0". A named
				// color keeps only its four components.
				series["ScorecardSpecialCellColor"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Sets the line type used for special cells")
		]
		public ChartDashStyle SpecialCellLineType
		{
			get
			{
				// Null and "None" read as Solid. Any other text must be a ChartDashStyle member
				// name.
				if(series["ScorecardSpecialCellLineType"]==null || series["ScorecardSpecialCellLineType"].Equals("None"))
					return ChartDashStyle.Solid;
				else
					return (ChartDashStyle)Enum.Parse(typeof(ChartDashStyle),series["ScorecardSpecialCellLineType"]);
			}
			set
			{
				// Written to the series only.
				series["ScorecardSpecialCellLineType"] =((object)value).ToString();
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("The width of the pen used to the lines in special cells")
		]
		public int SpecialCellLineWidth
		{
			get
			{
				// An unset slot reads as 0, because Convert.ToInt32 maps a null string to 0.
				return Convert.ToInt32(series["ScorecardSpecialCellLineWidth"]);
			}
			set
			{
				series["ScorecardSpecialCellLineWidth"] =value.ToString();
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("The padding between a special series in pixels from the cell border")
		]
		public float SpecialCellPadding
		{
			get
			{
				// Convert.ToSingle maps a null string to 0, so an unset padding reads as 0. The
				// text is parsed using the current culture.
				return Convert.ToSingle(series["ScorecardSpecialCellPadding"]);
			}
			set
			{
				series["ScorecardSpecialCellPadding"] =value.ToString();
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("The start point of the normal band")
		]
		public float NormalBandStart
		{
			get
			{
				// An unset start reads as 0.
				return Convert.ToSingle(series["ScorecardNormalBandStart"]);
			}
			set
			{
				// ToString follows the current culture. For example, 1.5 is stored as "1,5" under
				// a comma-decimal culture, and the getter parses it back with that same culture.
				series["ScorecardNormalBandStart"] =value.ToString();
				// Every point present now gets the same text, replacing any band start it had on
				// its own.
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardNormalBandStart"] =value.ToString();
				}
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("The width of the normal band")
		]
		public float NormalBandWidth
		{
			get
			{
				// An unset width reads as 0.
				return Convert.ToSingle(series["ScorecardNormalBandWidth"]);
			}
			set
			{
				// Written to the series and to each current point, just as NormalBandStart is.
				series["ScorecardNormalBandWidth"] =value.ToString();
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardNormalBandWidth"] =value.ToString();
				}
			}
		}
		
		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(Color)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Set/Get the Color the normal band"),
		]
		public Color NormalBandColor
		{
			get
			{
				// Uses the same "A,R,G,B" text, opaque-black default and write-on-first-read
				// behaviour as SpecialCellColor.
				if(series["ScorecardNormalBandColor"]==null)
					series["ScorecardNormalBandColor"]="255,0,0,0";

				Regex reg;
				string pattern = @"(\d+),(\d+),(\d+),(\d+)";
				int r, b, g, a;

				reg = new Regex(pattern, RegexOptions.None);
				Match match = reg.Matches(series["ScorecardNormalBandColor"])[0];

				a = Convert.ToInt32(match.Groups[1].Value);
				r = Convert.ToInt32(match.Groups[2].Value);
				g = Convert.ToInt32(match.Groups[3].Value);
				b = Convert.ToInt32(match.Groups[4].Value);
				return Color.FromArgb(a,r,g,b);
			}
			set
			{
				// Written to the series only, unlike the bullet and progress-bar colors, which are
				// also copied to each point.
				series["ScorecardNormalBandColor"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Sets the type of special cell type to use when there are multiple YValues on a datapoint")
		]
		public CellStyle CellType
		{
			get
			{
				// An unset slot reads as SparkLine without storing anything. Unlike LabelStyle,
				// "None" gets no special case, so the stored text must be a CellStyle member name.
				if(series["ScorecardCellType"]==null)
					return CellStyle.SparkLine;
				else
					return (CellStyle)Enum.Parse(typeof(CellStyle),series["ScorecardCellType"]);
			}
			set
			{
				// Written to the series only.
				series["ScorecardCellType"] =((object)value).ToString();
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Sets width of the cells in this series.  This can not be applied at the datapoint level as all cells must be the same width.")
		]
		public float SparkColumnPointWidth
		{
			get
			{
				// The default 0.9 is stored on first read, so the getter changes the series.
				// The default is written in the current culture's format, as the setter does, so
				// Convert.ToSingle reads it back.
				if(series["ScorecardSparkColumnPointWidth"]==null)
					series["ScorecardSparkColumnPointWidth"]=(0.9f).ToString();
				return Convert.ToSingle(series["ScorecardSparkColumnPointWidth"]);
			}
			set
			{
				// Stored with the current culture's decimal format, which the getter reads back.
				series["ScorecardSparkColumnPointWidth"] =value.ToString();
			}
		}
		
		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(Color)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Set/Get the Color of the first bullet graph range"),
		]
		public Color BulletRangeColor1
		{
			get
			{
				// Unset reads as opaque black, and that default is stored in the series on first
				// read.
				if(series["ScorecardBulletRangeColor1"]==null)
					series["ScorecardBulletRangeColor1"]="255,0,0,0";

				Regex reg;
				string pattern = @"(\d+),(\d+),(\d+),(\d+)";
				int r, b, g, a;

				reg = new Regex(pattern, RegexOptions.None);
				Match match = reg.Matches(series["ScorecardBulletRangeColor1"])[0];

				a = Convert.ToInt32(match.Groups[1].Value);
				r = Convert.ToInt32(match.Groups[2].Value);
				g = Convert.ToInt32(match.Groups[3].Value);
				b = Convert.ToInt32(match.Groups[4].Value);
				return Color.FromArgb(a,r,g,b);
			}
			set
			{
				// The same "A,R,G,B" text goes to the series and to each point it holds now, so
				// all those points share this range color.
				series["ScorecardBulletRangeColor1"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardBulletRangeColor1"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				}
			}
		}
		
		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(Color)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Set/Get the Color of the second bullet graph range"),
		]
		public Color BulletRangeColor2
		{
			get
			{
				// Same parsing and default as BulletRangeColor1, under its own key.
				if(series["ScorecardBulletRangeColor2"]==null)
					series["ScorecardBulletRangeColor2"]="255,0,0,0";

				Regex reg;
				string pattern = @"(\d+),(\d+),(\d+),(\d+)";
				int r, b, g, a;

				reg = new Regex(pattern, RegexOptions.None);
				Match match = reg.Matches(series["ScorecardBulletRangeColor2"])[0];

				a = Convert.ToInt32(match.Groups[1].Value);
				r = Convert.ToInt32(match.Groups[2].Value);
				g = Convert.ToInt32(match.Groups[3].Value);
				b = Convert.ToInt32(match.Groups[4].Value);
				return Color.FromArgb(a,r,g,b);
			}
			set
			{
				// Also copied to each current point.
				series["ScorecardBulletRangeColor2"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardBulletRangeColor2"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				}
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Set/Get the Color of the third bullet graph range"),
		System.ComponentModel.TypeConverter(typeof(Color)),
		]
		public Color BulletRangeColor3
		{
			get
			{
				// Same parsing and default as the other two range colors.
				if(series["ScorecardBulletRangeColor3"]==null)
					series["ScorecardBulletRangeColor3"]="255,0,0,0";

				Regex reg;
				string pattern = @"(\d+),(\d+),(\d+),(\d+)";
				int r, b, g, a;

				reg = new Regex(pattern, RegexOptions.None);
				Match match = reg.Matches(series["ScorecardBulletRangeColor3"])[0];

				a = Convert.ToInt32(match.Groups[1].Value);
				r = Convert.ToInt32(match.Groups[2].Value);
				g = Convert.ToInt32(match.Groups[3].Value);
				b = Convert.ToInt32(match.Groups[4].Value);
				return Color.FromArgb(a,r,g,b);
			}
			set
			{
				// Also copied to each current point, so the three range colors stay set at both
				// series and point level.
				series["ScorecardBulletRangeColor3"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardBulletRangeColor3"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				}
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("The percentage of the bulletgraph before the first color change")
		]
		public float BulletRangeStop1
		{
			get
			{
				// An unset stop reads as 0. The text is parsed with the current culture.
				return Convert.ToSingle(series["ScorecardBulletRangeStop1"]);
			}
			set
			{
				// Written to the series and then to each current point.
				series["ScorecardBulletRangeStop1"] =value.ToString();
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardBulletRangeStop1"] =value.ToString();
				}
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("The percentage of the bulletgraph before the second color change")
		]
		public float BulletRangeStop2
		{
			get
			{
				// Same rules as BulletRangeStop1: an unset value reads as 0.
				return Convert.ToSingle(series["ScorecardBulletRangeStop2"]);
			}
			set
			{
				// Copied to the series and to each current point.
				series["ScorecardBulletRangeStop2"] =value.ToString();
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardBulletRangeStop2"] =value.ToString();
				}
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("The maximum value on the scale for the bulletgraph")
		]
		public float BulletGraphMax
		{
			get
			{
				// An unset maximum reads as 0.
				return Convert.ToSingle(series["ScorecardBulletGraphMax"]);
			}
			set
			{
				// Copied to the series and to each current point.
				series["ScorecardBulletGraphMax"] =value.ToString();
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardBulletGraphMax"] =value.ToString();
				}
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Enable/Disable the labels on the bullet graph")
		]
		public bool BulletGraphLabels
		{
			get
			{
				// Convert.ToBoolean maps a null string to false. Any other text must be "True" or
				// "False", with case ignored.
				return Convert.ToBoolean(series["ScorecardBulletGraphLabels"]);
			}
			set
			{
				// bool.ToString writes "True" or "False", which the getter accepts.
				series["ScorecardBulletGraphLabels"] =value.ToString();
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardBulletGraphLabels"] =value.ToString();
				}
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Label format string used for bullet graph labels")
		]
		public string BulletLabelFormat
		{
			get
			{
				// Returned exactly as stored, so an unset format comes back null rather than as a
				// default.
				return series["ScorecardBulletLabelFormat"];
			}
			set
			{
				// The series gets the value itself, and each current point gets its ToString text.
				series["ScorecardBulletLabelFormat"]=value;
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardBulletLabelFormat"] =value.ToString();
				}
			}
		}

		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(String)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Set/Get the group for which this series belongs.")
		]
		public string GroupName
		{
			get
			{
				// An unset slot is filled with "None" on first read. After that, this series' raw
				// group text is "None", which the Collapsed setter compares against other series.
				if(series["ScorecardGroupName"]==null)
					series["ScorecardGroupName"] = "None";
				return series["ScorecardGroupName"];
			}
			set
			{
				// Written to the series only. Collapsed reads this slot directly, not through this
				// property.
				series["ScorecardGroupName"] = value;
			}
		}
		
		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(bool)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Enable/Disable groupd collapsing.  All Series in a group that should be collapsible needs to have this property set.")
		]
		public bool GroupCollapsible
		{
			get
			{
				// An unset slot is stored as "False" on first read, so reading changes the series.
				if(series["ScorecardGroupCollapsible"]==null)
					series["ScorecardGroupCollapsible"] = "False";

				return Convert.ToBoolean(series["ScorecardGroupCollapsible"]);
			}
			set
			{
				// Written to the series only.
				series["ScorecardGroupCollapsible"] = value.ToString();
			}
		}

		
		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(Color)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Set/Get the first color of the progress bar"),
		]
		public Color ProgressBarColor1
		{
			get
			{
				// Unset reads as opaque black, stored on first read, like the other color
				// properties.
				if(series["ScorecardProgressBarColor1"]==null)
					series["ScorecardProgressBarColor1"]="255,0,0,0";

				Regex reg;
				string pattern = @"(\d+),(\d+),(\d+),(\d+)";
				int r, b, g, a;

				reg = new Regex(pattern, RegexOptions.None);
				Match match = reg.Matches(series["ScorecardProgressBarColor1"])[0];

				a = Convert.ToInt32(match.Groups[1].Value);
				r = Convert.ToInt32(match.Groups[2].Value);
				g = Convert.ToInt32(match.Groups[3].Value);
				b = Convert.ToInt32(match.Groups[4].Value);
				return Color.FromArgb(a,r,g,b);
			}
			set
			{
				// The "A,R,G,B" text goes to the series and to each current point.
				series["ScorecardProgressBarColor1"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardProgressBarColor1"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				}
			}
		}

		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(Color)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Set/Get the second color of the progress bar"),
		]
		public Color ProgressBarColor2
		{
			get
			{
				// Same parsing and default as ProgressBarColor1.
				if(series["ScorecardProgressBarColor2"]==null)
					series["ScorecardProgressBarColor2"]="255,0,0,0";

				Regex reg;
				string pattern = @"(\d+),(\d+),(\d+),(\d+)";
				int r, b, g, a;

				reg = new Regex(pattern, RegexOptions.None);
				Match match = reg.Matches(series["ScorecardProgressBarColor2"])[0];

				a = Convert.ToInt32(match.Groups[1].Value);
				r = Convert.ToInt32(match.Groups[2].Value);
				g = Convert.ToInt32(match.Groups[3].Value);
				b = Convert.ToInt32(match.Groups[4].Value);
				return Color.FromArgb(a,r,g,b);
			}
			set
			{
				// Also copied to each current point.
				series["ScorecardProgressBarColor2"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardProgressBarColor2"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				}
			}
		}
		
		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(Color)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Set/Get the third color of the progress bar"),
		]
		public Color ProgressBarColor3
		{
			get
			{
				// Same parsing and default as the first two progress-bar colors.
				if(series["ScorecardProgressBarColor3"]==null)
					series["ScorecardProgressBarColor3"]="255,0,0,0";

				Regex reg;
				string pattern = @"(\d+),(\d+),(\d+),(\d+)";
				int r, b, g, a;

				reg = new Regex(pattern, RegexOptions.None);
				Match match = reg.Matches(series["ScorecardProgressBarColor3"])[0];

				a = Convert.ToInt32(match.Groups[1].Value);
				r = Convert.ToInt32(match.Groups[2].Value);
				g = Convert.ToInt32(match.Groups[3].Value);
				b = Convert.ToInt32(match.Groups[4].Value);
				return Color.FromArgb(a,r,g,b);
			}
			set
			{
				// Also copied to each current point.
				series["ScorecardProgressBarColor3"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardProgressBarColor3"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				}
			}
		}

		
		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(Color)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Set/Get the fourth color of the progress bar"),
		]
		public Color ProgressBarColor4
		{
			get
			{
				// Same parsing and default as the other progress-bar colors.
				if(series["ScorecardProgressBarColor4"]==null)
					series["ScorecardProgressBarColor4"]="255,0,0,0";

				Regex reg;
				string pattern = @"(\d+),(\d+),(\d+),(\d+)";
				int r, b, g, a;

				reg = new Regex(pattern, RegexOptions.None);
				Match match = reg.Matches(series["ScorecardProgressBarColor4"])[0];

				a = Convert.ToInt32(match.Groups[1].Value);
				r = Convert.ToInt32(match.Groups[2].Value);
				g = Convert.ToInt32(match.Groups[3].Value);
				b = Convert.ToInt32(match.Groups[4].Value);
				return Color.FromArgb(a,r,g,b);
			}
			set
			{
				// Also copied to each current point.
				series["ScorecardProgressBarColor4"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardProgressBarColor4"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				}
			}
		}
		
		[
			System.ComponentModel.Category("Custom Attributes"),
			System.ComponentModel.TypeConverter(typeof(Color)),
			System.ComponentModel.Bindable(true),
			System.ComponentModel.Description("Set/Get the fifth color of the progress bar"),
		]
		public Color ProgressBarColor5
		{
			get
			{
				// Same parsing and default as the other progress-bar colors, under its own key.
				if(series["ScorecardProgressBarColor5"]==null)
					series["ScorecardProgressBarColor5"]="255,0,0,0";

				Regex reg;
				string pattern = @"(\d+),(\d+),(\d+),(\d+)";
				int r, b, g, a;

				reg = new Regex(pattern, RegexOptions.None);
				Match match = reg.Matches(series["ScorecardProgressBarColor5"])[0];

				a = Convert.ToInt32(match.Groups[1].Value);
				r = Convert.ToInt32(match.Groups[2].Value);
				g = Convert.ToInt32(match.Groups[3].Value);
				b = Convert.ToInt32(match.Groups[4].Value);
				return Color.FromArgb(a,r,g,b);
			}
			set
			{
				// Also copied to each current point, so all five progress-bar colors are kept at
				// both series and point level.
				series["ScorecardProgressBarColor5"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				foreach(DataPoint dp in series.Points)
				{
					dp["ScorecardProgressBarColor5"]= ((Color)value).A + "," + ((Color)value).R + "," + ((Color)value).G + "," + ((Color)value).B;
				}
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("The height of the title series (if enabled)")
		]
		public int TitleCellHeight
		{
			get
			{
				// An unset height reads as 0.
				return Convert.ToInt32(series["ScorecardTitleCellHeight"]);
			}
			set
			{
				// Written to the series only.
				series["ScorecardTitleCellHeight"] =value.ToString();
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Sets the position of the title text in a cell")
		]
		public LabelAlignment TitleLabelStyle
		{
			get
			{
				// Same rules as LabelStyle: null or "None" reads as Center.
				if(series["ScorecardTitleLabelStyle"]==null || series["ScorecardTitleLabelStyle"].Equals("None"))
					return LabelAlignment.Center;
				else
					return (LabelAlignment)Enum.Parse(typeof(LabelAlignment),series["ScorecardTitleLabelStyle"]);
			}
			set
			{
				// Unlike LabelStyle, this is written to the series only.
				series["ScorecardTitleLabelStyle"] =((object)value).ToString();
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Enable/Disable the resizing of fonts in order to fit in a given cell")
		]
		public bool LabelsAutoFit
		{
			get
			{
				// An unset slot reads as false.
				return Convert.ToBoolean(series["ScorecardLabelsAutoFit"]);
			}
			set
			{
				// Written to the series only.
				series["ScorecardLabelsAutoFit"] =value.ToString();
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Offset position of the collapsible icon")
		]
		public int CollapseIconOffset
		{
			get
			{
				// An unset offset reads as 0.
				return Convert.ToInt32(series["ScorecardCollapseIconOffset"]);
			}
			set
			{
				// Written to the series only.
				series["ScorecardCollapseIconOffset"] =value.ToString();
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Show/Hide selected border")
		]
		public bool Selected
		{
			get
			{
				// Reads only the series value, not any point's value.
				return Convert.ToBoolean(series["ScorecardSelected"]);
			}
			set
			{
				series["ScorecardSelected"] = value.ToString();
				foreach(DataPoint dp in series.Points)
				{
					// Writes the same "True"/"False" text that bool.ToString gives the series, so
					// the series and its points agree.
					dp["ScorecardSelected"] =  (value)?"True":"False";
				}
			}
		}
		
		[
		System.ComponentModel.Category("Custom Attributes"),
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Description("Enable/Disable collapsing of the Series onto the title")
		]
		public bool Collapsed
		{
			get
			{
				// Reads only this series' own value. Other series in the group are not consulted.
				return Convert.ToBoolean(series["ScorecardCollapsed"]);
			}
			set
			{
				// This series is written first, and then the loop updates the other series in its
				// group.
				series["ScorecardCollapsed"] = value.ToString();
				// Goes through every series in the chart, including those with no group set.
				foreach(Series s in m_ChartObj.Series)
				{
					// Compares the raw group text rather than going through GroupName, so no
					// "None" default is applied here. For example, with A and B both "Sales" and C
					// "Costs", collapsing A also collapses B and leaves C unchanged. The s!=series
					// check skips the series already written.
					if(s!=series && series["ScorecardGroupName"]==s["ScorecardGroupName"])
					{
						// Writes the same "True"/"False" text that bool.ToString produces, so
						// Collapsed reads the group members back consistently.
						s["ScorecardCollapsed"] =  (value)?"True":"False";
					}
				}
			}
		}
	
	}
}
