/*
 * Gives typed, designer-friendly properties for the text-valued custom attributes of one chart
 * series. Each property turns its value into a string and back, storing it in the series indexer
 * under a key from StringTable.StringDecoder.a. The enum and Color getters treat a null entry as
 * unset: they write a default through their own setter and then return it, so reading one of them
 * changes the series. Colors are stored as four ARGB numbers joined by a separator, and
 * ColorFromUglyString parses them back with a regex. Every accessor reaches the series through sr,
 * so the constructor must receive a usable series.
 */
using Dundas.Charting.WinControl;
using Dundas.Extensions.Support;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Dundas.Extensions
{
    /// <summary>
    /// Holds only references to the chart and series and caches no values. Each get reads the
    /// series at that moment, so changes made to its custom attributes elsewhere show up on the
    /// next read.
    /// </summary>
    public class PiePlusCustomAttributes : CustomAttributes
    {
        private Chart ch;
        /// <summary>
        /// The series whose custom attributes every property reads and writes. If it is null, each
        /// accessor throws NullReferenceException on the indexer.
        /// </summary>
        private Series sr;

        #region PiePlusCustomAttribute Constructors

        /// <summary>
        /// Primary constructor.
        /// </summary>
        public PiePlusCustomAttributes(Chart chartObj, Series selectedSeries)
        {
            // Both references are stored without checking them, so a bad argument only fails
            // later, when a property is first used.
            ch = chartObj;
            sr = selectedSeries;
            SetNonBrowsableProperties( selectedSeries );
        }
        #endregion

        #region PiePlusCustomAttribute Properties

        #region PiePlus Custom Attribute Properties

        /// <summary>
        /// A float kept as culture-formatted text. It follows the plain get/set pattern that the
        /// radial size, the minimum pie size, the shimmer angles and the start angle also use.
        /// </summary>
        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( float ) ),
    Description( "Gets or sets the horizontal callout line size. This attribute is only applied if labels are drawn outside of data points." )
]
        public float LabelsHorizontalLineSize
        {
            get
            {
                // When the key is missing the indexer yields null, and Convert.ToSingle(null, ...)
                // returns 0. Unlike the enum and Color getters, this one writes no default back.
                return Convert.ToSingle( sr[StringTable.StringDecoder.a( "ᒵᓊᓋᓎᓕᓜᒱᓘᓛᓒᓣᓘᓗᓝᓊᓕᒵᓒᓗᓎᒼᓒᓣᓎ" )], CultureInfo.CurrentCulture );
            }

            set
            {
                // Formatting and parsing both use the current culture. For example, 1.5 is stored
                // as "1,5" under a culture with a comma decimal separator and read back as 1.5
                // under that same culture.
                sr[StringTable.StringDecoder.a( "ᒵᓊᓋᓎᓕᓜᒱᓘᓛᓒᓣᓘᓗᓝᓊᓕᒵᓒᓗᓎᒼᓒᓣᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        /// <summary>
        /// Works like LabelsHorizontalLineSize but under its own key. A missing entry reads as 0.
        /// </summary>
        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( float ) ),
    Description( "Gets or sets the radial callout line size. This attribute is only applied if labels are drawn outside of data points." )
]
        public float LabelsRadialLineSize
        {
            get
            {
                return Convert.ToSingle( sr[StringTable.StringDecoder.a( "ᒵᓊᓋᓎᓕᓜᒻᓊᓍᓒᓊᓕᒵᓒᓗᓎᒼᓒᓣᓎ" )], CultureInfo.CurrentCulture );
            }

            set
            {
                sr[StringTable.StringDecoder.a( "ᒵᓊᓋᓎᓕᓜᒻᓊᓍᓒᓊᓕᒵᓒᓗᓎᒼᓒᓣᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        /// <summary>
        /// The setter stores any float, negative or above 100 included. Nothing here clamps it to a
        /// percentage range.
        /// </summary>
        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( float ) ),
    Description( "Gets or sets the minimum pie size. When used with outside labelling, this property controls the minimum acceptable pie size, measured as a percentage of the chart area size. This will prevent the pie from becoming too small due to the labels dominating the chart area." )
]
        public float MinimumRelativePieSize
        {
            get
            {
                return Convert.ToSingle( sr[StringTable.StringDecoder.a( "ᒶᓒᓗᓒᓖᓞᓖᒻᓎᓕᓊᓝᓒᓟᓎᒹᓒᓎᒼᓒᓣᓎ" )], CultureInfo.CurrentCulture );
            }

            set
            {
                sr[StringTable.StringDecoder.a( "ᒶᓒᓗᓒᓖᓞᓖᒻᓎᓕᓊᓝᓒᓟᓎᒹᓒᓎᒼᓒᓣᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }
        #endregion

        #region Pie Custom Attribute Properties

        /// <summary>
        /// Values of this enum are stored in the series by member name, as written by ToString. The
        /// getter parses that name back, so renaming a member makes previously stored text fail to
        /// parse.
        /// </summary>
        public enum PiePieDrawingStyle
        {
            /// <summary>
            /// Default style.
            /// </summary>
            Default,
            /// <summary>
            /// SoftEdge style.
            /// </summary>
            SoftEdge,
            /// <summary>
            /// Concave style.
            /// </summary>
            Concave,
            /// <summary>
            /// Convex style.
            /// </summary>
            Convex,
            /// <summary>
            /// Shimmer style.
            /// </summary>
            Shimmer,
            /// <summary>
            /// Bevel Wedge style.
            /// </summary>
            BevelWedge,
            /// <summary>
            /// LightSource style.
            /// </summary>
            LightSource,
            /// <summary>
            /// Outline style.
            /// </summary>
            Outline,
            /// <summary>
            /// InverseOutline style.
            /// </summary>
            InverseOutline,
            /// <summary>
            /// Crescent style.
            /// </summary>
            Crescent
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( "PiePlusDrawingStyle" ),
    Description( "Gets or sets the drawing style of the Pie chart." )
]
        public PiePieDrawingStyle PiePlusDrawingStyle
        {
            get
            {
                // A null entry means the attribute was never set on the series.
                if ( sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒹᓕᓞᓜᒭᓛᓊᓠᓒᓗᓐᒼᓝᓢᓕᓎ" )] == null )
                {
                    // Goes through the setter, so the series ends up holding "Default" before the
                    // value is returned. A second read then takes the Enum.Parse branch.
                    PiePlusDrawingStyle = PiePieDrawingStyle.Default;
                    return PiePieDrawingStyle.Default;
                }
                else
                {
                    // Enum.Parse is case-sensitive here. Text that names no member throws
                    // ArgumentException, and a number such as "3" parses to the member with that
                    // value.
                    return (PiePieDrawingStyle)Enum.Parse( typeof( PiePieDrawingStyle ), sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒹᓕᓞᓜᒭᓛᓊᓠᓒᓗᓐᒼᓝᓢᓕᓎ" )] );
                }
            }
            set
            {
                // For an enum, ToString with a format provider gives the member name, e.g.
                // "SoftEdge", which is exactly what the getter parses.
                sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒹᓕᓞᓜᒭᓛᓊᓠᓒᓗᓐᒼᓝᓢᓕᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        /// <summary>
        /// Stored by member name, like PiePieDrawingStyle. Disabled is what a read of an unset
        /// series returns and writes.
        /// </summary>
        public enum PiePieLabelStyle
        {
            /// <summary>
            /// Disables the label.
            /// </summary>
            Disabled,
            /// <summary>
            /// Labels are drawn inside the pie slice.
            /// </summary>
            Inside,
            /// <summary>
            /// Labels are drawn outside the pie slice and connected with 
            /// an adjustable line.
            /// </summary>
            Outside,
            /// <summary>
            /// Draws the labels tangentially along an ellipse around the pie.
            /// </summary>
            Ellipse,
            /// <summary>
            /// Draws the labels horizontally in the corners of the pie chart, and 
            /// draws lines from the labels to the corresponding slices.
            /// </summary>
            Corner,
            /// <summary>
            /// Draws the labels along an ellipse parallel to the bottom of the pie 
            /// chart, on the left and right sides of the chart.
            /// </summary>
            Side
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( "PieLabelStyle" ),
    Description( "Gets or sets the data point labels position." )
]
        public PiePieLabelStyle PieLabelStyle
        {
            get
            {
                if ( sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓊᓋᓎᓕᒼᓝᓢᓕᓎ" )] == null )
                {
                    // Writes "Disabled" into the series before returning it, so after the first
                    // read the attribute is no longer unset.
                    PieLabelStyle = PiePieLabelStyle.Disabled;
                    return PiePieLabelStyle.Disabled;
                }
                else
                {
                    return (PiePieLabelStyle)Enum.Parse( typeof( PiePieLabelStyle ), sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓊᓋᓎᓕᒼᓝᓢᓕᓎ" )] );
                }
            }
            set
            {
                sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓊᓋᓎᓕᒼᓝᓢᓕᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter(typeof(double)),
    Description( "Gets or sets the arrow size of line for Pie and Doughnut charts" )
]
        public double PieLineArrowSize
        {
            get
            {
                // The only numeric property that writes a default when the entry is missing. The
                // others silently read 0.
                if ( sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓒᓗᓎᒪᓛᓛᓘᓠᒼᓒᓣᓎ" )] == null )
                {
                    PieLineArrowSize = 1;
                    return 1;
                }
                else
                {
                    // Parsed as a double with the current culture. Text that does not parse throws
                    // FormatException.
                    return Convert.ToDouble( sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓒᓗᓎᒪᓛᓛᓘᓠᒼᓒᓣᓎ" )], CultureInfo.CurrentCulture );
                }
            }
            set
            {
                sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓒᓗᓎᒪᓛᓛᓘᓠᒼᓒᓣᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        /// <summary>
        /// Stored by member name. None is the default that an unset read returns and writes back.
        /// </summary>
        public enum PiePieLineArrowType
        {
            /// <summary>
            /// No Arrow.
            /// </summary>
            None,
            /// <summary>
            /// Triangle arrow.
            /// </summary>
            Triangle,
            /// <summary>
            /// Sharp Triangle arrow.
            /// </summary>
            SharpTriangle,
            /// <summary>
            /// Lines.
            /// </summary>
            Lines
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( "PieLineArrowType" ),
    Description( "Gets of sets the arrow type of line for Pie and Doughnut charts." )
]
        public PiePieLineArrowType PieLineArrowType
        {
            get
            {
                if ( sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓒᓗᓎᒪᓛᓛᓘᓠᒽᓢᓙᓎ" )] == null )
                {
                    // Writes "None" into the series as a side effect of reading.
                    PieLineArrowType = PiePieLineArrowType.None;
                    return PiePieLineArrowType.None;
                }
                else
                {
                    return ( PiePieLineArrowType )Enum.Parse( typeof( PiePieLineArrowType ), sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓒᓗᓎᒪᓛᓛᓘᓠᒽᓢᓙᓎ" )] );
                }
            }
            set
            {
                sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓒᓗᓎᒪᓛᓛᓘᓠᒽᓢᓙᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        /// <summary>
        /// Stored as four decimal components rather than a color name, so named and system colors
        /// come back as plain ARGB colors.
        /// </summary>
        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( Color ) ),
    Description( "Gets or sets the color of the radial and horizontal label lines." )
]
        public Color PieLineColor
        {
            get
            {
                if ( sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓒᓗᓎᒬᓘᓕᓘᓛ" )] == null )
                {
                    // Color.Empty has A, R, G and B all 0, so the setter stores four zeros. The
                    // next read parses them into Color.FromArgb(0, 0, 0, 0).
                    PieLineColor = Color.Empty;
                    return Color.Empty;
                }
                else
                {
                    // Text that does not fit ColorFromUglyString's pattern makes that helper throw
                    // rather than fall back to a default.
                    return ColorFromUglyString( sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓒᓗᓎᒬᓘᓕᓘᓛ" )] );
                }
            }
            set
            {
                // Builds the text as A, R, G, B joined by the same separator. For example,
                // Color.FromArgb(255, 0, 128, 0) becomes 255, 0, 128 and 0 in that order, the
                // order ColorFromUglyString reads its groups.
                sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓒᓗᓎᒬᓘᓕᓘᓛ" )] = 
                    value.A + StringTable.StringDecoder.a( "ᒕᒉ" ) + value.R + StringTable.StringDecoder.a( "ᒕᒉ" ) + value.G + StringTable.StringDecoder.a( "ᒕᒉ" ) + value.B;
            }
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( int ) ),
    Description( "Determines the starting angle of the first pie slice, measured in degrees." )
]
        public int PieStartAngle
        {
            get
            {
                // A missing entry reads as 0. Stored text with a fractional part, such as "12.5",
                // throws FormatException from Convert.ToInt32.
                return Convert.ToInt32( sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒼᓝᓊᓛᓝᒪᓗᓐᓕᓎ" )], CultureInfo.CurrentCulture );
            }

            set
            {
                sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒼᓝᓊᓛᓝᒪᓗᓐᓕᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( float ) ),
    Description( "Determines the angle of the effect for the Shimmer pie drawing style." )
]
        public float ShimmerAngle
        {
            get
            {
                // Read and written like the other float properties, with 0 when unset.
                return Convert.ToSingle( sr[StringTable.StringDecoder.a( "ᒼᓑᓒᓖᓖᓎᓛᒪᓗᓐᓕᓎ" )], CultureInfo.CurrentCulture );
            }

            set
            {
                sr[StringTable.StringDecoder.a( "ᒼᓑᓒᓖᓖᓎᓛᒪᓗᓐᓕᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( Color ) ),
    Description( "Gets or sets the starting color of the gradient for the Shimmer pie drawing style" )
]
        public Color ShimmerStartColor
        {
            get
            {
                // Same unset handling as PieLineColor: reading writes Color.Empty's four zero
                // components into the series.
                if ( sr[StringTable.StringDecoder.a( "ᒼᓑᓒᓖᓖᓎᓛᒼᓝᓊᓛᓝᒬᓘᓕᓘᓛ" )] == null )
                {
                    ShimmerStartColor = Color.Empty;
                    return Color.Empty;
                }
                else
                {
                    return ColorFromUglyString( sr[StringTable.StringDecoder.a( "ᒼᓑᓒᓖᓖᓎᓛᒼᓝᓊᓛᓝᒬᓘᓕᓘᓛ" )] );
                }
            }
            set
            {
                // Same A, R, G, B layout as PieLineColor, so all three color properties share
                // ColorFromUglyString.
                sr[StringTable.StringDecoder.a( "ᒼᓑᓒᓖᓖᓎᓛᒼᓝᓊᓛᓝᒬᓘᓕᓘᓛ" )] =
                    value.A + StringTable.StringDecoder.a( "ᒕᒉ" ) + value.R + StringTable.StringDecoder.a( "ᒕᒉ" ) + value.G + StringTable.StringDecoder.a( "ᒕᒉ" ) + value.B;
            }
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( Color ) ),
    Description( "Gets or sets the ending color of the gradient for the Shimmer pie drawing style" )
]
        public Color ShimmerEndColor
        {
            get
            {
                // Same default-on-read handling as the other color properties.
                if ( sr[StringTable.StringDecoder.a( "ᒼᓑᓒᓖᓖᓎᓛᒮᓗᓍᒬᓘᓕᓘᓛ" )] == null )
                {
                    ShimmerEndColor = Color.Empty;
                    return Color.Empty;
                }
                else
                {
                    return ColorFromUglyString( sr[StringTable.StringDecoder.a( "ᒼᓑᓒᓖᓖᓎᓛᒮᓗᓍᒬᓘᓕᓘᓛ" )] );
                }
            }
            set
            {
                sr[StringTable.StringDecoder.a( "ᒼᓑᓒᓖᓖᓎᓛᒮᓗᓍᒬᓘᓕᓘᓛ" )] =
    value.A + StringTable.StringDecoder.a( "ᒕᒉ" ) + value.R + StringTable.StringDecoder.a( "ᒕᒉ" ) + value.G + StringTable.StringDecoder.a( "ᒕᒉ" ) + value.B;
            }
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( float ) ),
    Description( "Determines the angle of the gradient for the Shimmer pie drawing style." )
]
        public float ShimmerGradientAngle
        {
            get
            {
                // A missing entry reads as 0, and nothing is written back.
                return Convert.ToSingle( sr[StringTable.StringDecoder.a( "ᒼᓑᓒᓖᓖᓎᓛᒰᓛᓊᓍᓒᓎᓗᓝᒪᓗᓐᓕᓎ" )], CultureInfo.CurrentCulture );
            }

            set
            {
                sr[StringTable.StringDecoder.a( "ᒼᓑᓒᓖᓖᓎᓛᒰᓛᓊᓍᓒᓎᓗᓝᒪᓗᓐᓕᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        /// <summary>
        /// The only property kept as raw text. Its content is passed through unvalidated in either
        /// direction.
        /// </summary>
        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( string ) ),
    Description( "Gets or sets pie label offset." )
]
        public string PieLabelOffset
        {
            get
            {
                // Returns the stored text unchanged, including null when the attribute is unset.
                return sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓊᓋᓎᓕᒸᓏᓏᓜᓎᓝ" )];
            }

            set
            {
                sr[StringTable.StringDecoder.a( "ᒹᓒᓎᒵᓊᓋᓎᓕᒸᓏᓏᓜᓎᓝ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( bool ) ),
    Description( "Determines whether label lines should be splines." )
]
        public bool UseSplineLine
        {
            get
            {
                // Convert.ToBoolean returns false for null and accepts "True" or "False" in any
                // letter case. bool.ToString writes "True" or "False", so the round trip holds.
                return Convert.ToBoolean( sr[StringTable.StringDecoder.a( "ᒾᓜᓎᒼᓙᓕᓒᓗᓎᒵᓒᓗᓎ" )], CultureInfo.CurrentCulture );
            }

            set
            {
                sr[StringTable.StringDecoder.a( "ᒾᓜᓎᒼᓙᓕᓒᓗᓎᒵᓒᓗᓎ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }

        [
    Bindable(true),
    Category( "Custom Attributes" ),
    TypeConverter( typeof( bool ) ),
    Description( "Determines whether label lines should use the pie slice color." )
]
        public bool UseSliceColor
        {
            get
            {
                // Same conversion as UseSplineLine. An unset attribute reads as false.
                return Convert.ToBoolean( sr[StringTable.StringDecoder.a( "ᒾᓜᓎᒼᓕᓒᓌᓎᒬᓘᓕᓘᓛ" )], CultureInfo.CurrentCulture );
            }

            set
            {
                sr[StringTable.StringDecoder.a( "ᒾᓜᓎᒼᓕᓒᓌᓎᒬᓘᓕᓘᓛ" )] = value.ToString( CultureInfo.CurrentCulture );
            }
        }
        #endregion

        #region Helper functions
        static void SetNonBrowsableProperties( Series selectedSeries )
        {
        }

        /// <summary>
        /// Parses the text written by the color setters back into a Color. It reads the first regex
        /// match and builds the color from four captured groups.
        /// </summary>
        static Color ColorFromUglyString( string uglyStr )
        {
            int a;
            int r;
            int g;
            int b;
            Regex matcher;
            MatchCollection mc;

            // The pattern is built on every call, not cached, because the method is static and
            // keeps no state.
            matcher = new Regex( StringTable.StringDecoder.a( "ᒑᓅᓍᒓᒒᒕᒉᒑᓅᓍᒓᒒᒕᒉᒑᓅᓍᒓᒒᒕᒉᒑᓅᓍᒓᒒ" ) );

            // Only the first match is used. Any later matches in the same text are ignored.
            mc = matcher.Matches( uglyStr );

            // If the text does not match, mc is empty and mc[0] throws
            // ArgumentOutOfRangeException. Groups 1 to 4 are taken as alpha, red, green and blue,
            // the order in which the setters write them.
            a = Convert.ToInt32( mc[0].Groups[1].Value, CultureInfo.CurrentCulture );
            r = Convert.ToInt32( mc[0].Groups[2].Value, CultureInfo.CurrentCulture );
            g = Convert.ToInt32( mc[0].Groups[3].Value, CultureInfo.CurrentCulture );
            b = Convert.ToInt32( mc[0].Groups[4].Value, CultureInfo.CurrentCulture );

            // Color.FromArgb throws ArgumentException if any component is outside 0 to 255. For
            // example, parsed components 255, 0, 128 and 0 give opaque green at half intensity.
            return Color.FromArgb( a, r, g, b );
        }
        #endregion
        #endregion
    }
}
