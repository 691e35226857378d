/*
 * Exposes a chart series' string-keyed custom attributes as typed properties, with designer
 * attributes (category, description, bindability) so a property grid can edit them. The
 * constructor keeps the series and fills in defaults for five keys the series does not yet have.
 * Each getter reads the stored string by key and converts it, either by Enum.Parse or by a Convert
 * method. Each setter writes value.ToString() back under the same key. No values are cached here,
 * so reads always reflect the series' current strings, including changes made elsewhere.
 */
namespace Dundas.Extensions
{
    using System;
    using System.ComponentModel;
    using Dundas.Charting.WinControl;

    public class ColumnPlusCustomAttributes : CustomAttributes
    {
        private Chart _chart;
        private Series _series;

        /// <summary>
        /// The defaults must be seeded before any enum getter runs, since those getters parse the
        /// stored string and cannot handle a missing key.
        /// </summary>
        public ColumnPlusCustomAttributes(Chart chartObj, Series selectedSeries)
        {
            this._chart = chartObj;
            this._series = selectedSeries;
            setDefaultCustomAttributesColumnPlus(selectedSeries);
        }

        /// <summary>
        /// A key is filled only when the series indexer returns null, so any existing value, valid
        /// or not, is kept. For example, a series already holding LabelStyle "Top" keeps "Top"
        /// while its other missing keys get defaults. ShowLightSource, PointWidth, ColumnOffset and
        /// the two light source positions receive no default.
        /// </summary>
        private static void setDefaultCustomAttributesColumnPlus(Series series)
        {
            if (series[@"EmptyPointValue"] == null)
            {
                series[@"EmptyPointValue"] = "Average";
            }
            if (series[@"LabelStyle"] == null)
            {
                series[@"LabelStyle"] = "Auto";
            }
            if (series[@"DrawingStyle"] == null)
            {
                series[@"DrawingStyle"] = "Default";
            }
            if (series[@"ComicBookStyle"] == null)
            {
                series[@"ComicBookStyle"] = "Style1";
            }
            if (series[@"Saturate"] == null)
            {
                series[@"Saturate"] = @"False";
            }
        }

        [Bindable(true), TypeConverter("ComicComicBookStyle"),
        Category("Custom Attributes"),
        Description("The type of comic book drawing style.")]
        public ComicComicBookStyle ComicBookStyle
        {
            get
            {
                // Enum.Parse matches the stored text to a member name case-sensitively, so "Mixed"
                // yields Mixed while "mixed" throws. A key removed after construction (null) also
                // throws. Because the setter writes the member name, values set through this
                // property always parse back.
                ComicComicBookStyle style = (ComicComicBookStyle)Enum.Parse(typeof(ComicComicBookStyle), this._series[@"ComicBookStyle"]);
                return style;
            }
            set
            {
                this._series[@"ComicBookStyle"] = value.ToString();
            }
        }

        /// <summary>
        /// Member names are the exact strings stored under ComicBookStyle, and Style1 is the seeded
        /// default.
        /// </summary>
        public enum ComicComicBookStyle
        {
            Style1,
            Style2,
            Mixed
        }

        [Category("Custom Attributes"),
        Bindable(true),
        TypeConverter(typeof(bool)),
        Description("Set to true to render the original source of light over the chart area.")]
        public bool ShowLightSource
        {
            get
            {
                // Convert.ToBoolean returns false for a null string, so an unset ShowLightSource
                // reads as false. Text other than "True" or "False" in any casing throws
                // FormatException.
                return Convert.ToBoolean(this._series[@"ShowLightSource"]);
            }
            set
            {
                this._series[@"ShowLightSource"] = value.ToString();
            }
        }

        [Bindable(true), Category("Custom Attributes"),
        TypeConverter(typeof(bool)),
        Description("Determines if the colors are given a saturated effect.")]
        public bool Saturate
        {
            get
            {
                // The constructor seeds "False", so this reads false until set.
                return Convert.ToBoolean(this._series[@"Saturate"]);
            }
            set
            {
                this._series[@"Saturate"] = value.ToString();
            }
        }

        [Bindable(true), TypeConverter(typeof(float)), Category("Custom Attributes"),
        Description("Gets or sets the width (in pixels) of data points")]
        public float PointWidth
        {
            get
            {
                // A missing key converts to 0. Both Convert.ToSingle and the setter's ToString use
                // the current culture, so a value round-trips only if the culture is unchanged
                // between write and read.
                return Convert.ToSingle(this._series[@"PointWidth"]);
            }
            set
            {
                this._series[@"PointWidth"] = value.ToString();
            }
        }

        [Category("Custom Attributes"), Bindable(true),
        TypeConverter(typeof(double)),
        Description("The X axis value to position the light source.")]
        public double LightSourcePositionX
        {
            get
            {
                // A missing key reads as 0; the same culture rule as PointWidth applies.
                return Convert.ToDouble(this._series[@"LightSourcePositionX"]);
            }
            set
            {
                this._series[@"LightSourcePositionX"] = value.ToString();
            }
        }

        [Description("The Y axis value to position the light source."), Bindable(true), Category("Custom Attributes"), TypeConverter(typeof(double))]
        public double LightSourcePositionY
        {
            get
            {
                return Convert.ToDouble(this._series[@"LightSourcePositionY"]);
            }
            set
            {
                this._series[@"LightSourcePositionY"] = value.ToString();
            }
        }

        [Category("Custom Attributes"),
        TypeConverter(typeof(float)),
        Bindable(true),
        Description("Offsets the column horizontally by the specified number of pixels.")]
        public double ColumnOffset
        {
            get
            {
                // The text is parsed as a float and then widened to double. As a result, a setter
                // value of 0.1 is stored as "0.1" but reads back as about 0.100000001490116.
                return Convert.ToSingle(this._series[@"ColumnOffset"]);
            }
            set
            {
                this._series[@"ColumnOffset"] = value.ToString();
            }
        }

        [Description("The drawing style used to draw the columns."), Category("Custom Attributes"), Bindable(true), TypeConverter("ColumnEmptyPointValue")]
        public ChartExDrawingStyle DrawingStyle
        {
            get
            {
                // This follows the same parsing rule as ComicBookStyle, and the constructor seeds
                // "Default".
                ChartExDrawingStyle style = (ChartExDrawingStyle)Enum.Parse(typeof(ChartExDrawingStyle), this._series[@"DrawingStyle"]);
                return style;
            }
            set
            {
                this._series[@"DrawingStyle"] = value.ToString();
            }
        }

        /// <summary>
        /// Member names are the exact strings stored under DrawingStyle. Renaming a member changes
        /// what gets written and stops older stored text from parsing.
        /// </summary>
        public enum ChartExDrawingStyle
        {
            ComicBook,
            Edged,
            Default,
            Gleam,
            Chapeau,
            Gemstone,
            Polished,
            LightSource,
            Fog,
            Snow,
            Wood,
            Glazed,
            Barber,
            Racing
        }

        [Description("The value to be used for Empty Points."),
        Category("Custom Attributes"),
        Bindable(true),
        TypeConverter("ColumnEmptyPointValue")]
        public ChartExEmptyPointValue EmptyPointValue
        {
            get
            {
                // If the stored value is anything other than "Average" or "Zero" by name,
                // Enum.Parse throws.
                ChartExEmptyPointValue value2 = (ChartExEmptyPointValue)Enum.Parse(typeof(ChartExEmptyPointValue), this._series[@"EmptyPointValue"]);
                return value2;
            }
            set
            {
                this._series[@"EmptyPointValue"] = value.ToString();
            }
        }

        public enum ChartExEmptyPointValue
        {
            /// <summary>
            /// Average is the name the constructor seeds when EmptyPointValue is absent.
            /// </summary>
            Average,
            Zero
        }

        [TypeConverter("ColumnLabelStyle"), Bindable(true), Category("Custom Attributes"), Description("The data point label position.")]
        public ChartExLabelStyle LabelStyle
        {
            get
            {
                // Auto is seeded by the constructor, so a new series reads Auto here.
                ChartExLabelStyle style = (ChartExLabelStyle)Enum.Parse(typeof(ChartExLabelStyle), this._series[@"LabelStyle"]);
                return style;
            }
            set
            {
                this._series[@"LabelStyle"] = value.ToString();
            }
        }

        /// <summary>
        /// Names must match the LabelStyle strings exactly, since both the getter and setter go
        /// through member names.
        /// </summary>
        public enum ChartExLabelStyle
        {
            Auto,
            Top,
            Bottom,
            Right,
            Left,
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Center
        }
    }
}
