/*
 * Describes how a calendar task is drawn (bar kind, hatch brush, text layout, font, text colour,
 * shadow and which task attributes appear as text) and saves or restores that description in a
 * flat ArrayList. Every constructor chains to the parameterless one, so Format is always set up.
 * StoreCalendarTaskStyle writes the type name and then tag/value pairs closed by an ENDLIST tag.
 * RestoreCalendarTaskStyle walks the same list from a given index, applies each tag it meets and
 * returns where it stopped.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace DashBoard
{
	/// <summary>
	/// The visual representation that can and plan to be used with the Calendar.
	/// </summary>
	public class CalendarTaskStyle
	{
		public enum BarType
		{
			[Description("Bar")]
			BAR,
			[Description("Line")]
			LINE,
			[Description("None")]
			NONE
		}

		public BarType Type;
		public BrushStyleItem BrushStyle = new BrushStyleItem(HatchStyle.Percent25, Color.Blue);
		public StringFormat Format;
		public List<VisibleGanttAttribute> Fields = new List<VisibleGanttAttribute>();
		public bool Shadow = false;
		public bool UseLiveProjectColors = false;
		public Font Font;
        public Color TextColor = Color.Black;

		public CalendarTaskStyle()
		{
			// Text is centred both ways on a single line and cut at a character boundary when it
			// doesn't fit.
			Format = new StringFormat();
			Format.Alignment = StringAlignment.Center;
			Format.LineAlignment = StringAlignment.Center;
			Format.Trimming = StringTrimming.Character;
			Format.FormatFlags = StringFormatFlags.NoWrap;
		}

		/// <summary>
		/// The caller's list is assigned, not copied, so later changes to it show up in this
		/// style's Fields.
		/// </summary>
		public CalendarTaskStyle(BarType type, BrushStyleItem brushStyle, List<VisibleGanttAttribute> fields) : this()
		{
			Type = type;
			BrushStyle = brushStyle;
			Fields = fields;
		}

        public CalendarTaskStyle(BarType type, BrushStyleItem brushStyle, List<VisibleGanttAttribute> fields, Color textColor)
            : this()
        {
            Type = type;
            BrushStyle = brushStyle;
            Fields = fields;
            TextColor = textColor;
        }

		public CalendarTaskStyle(BarType type, BrushStyleItem brushStyle, Font font, Color textColor, List<VisibleGanttAttribute> fields) : this()
		{
			Type = type;
			BrushStyle = brushStyle;
			Fields = fields;
			Font = font;
            TextColor = textColor;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="copy"></param>
		public CalendarTaskStyle(CalendarTaskStyle copy)
			: this()
		{
			Type = copy.Type;
			// A new brush object and a new list, so later edits to this style's brush or field
			// list don't reach the source. Font is the same object as the source's, and Format is
			// the fresh default from this() rather than the source's.
			BrushStyle = new BrushStyleItem(copy.BrushStyle); 
			Fields = new List<VisibleGanttAttribute>(copy.Fields.ToArray()); 
			Shadow = copy.Shadow; 
			UseLiveProjectColors = copy.UseLiveProjectColors; 
			Font = copy.Font;
            TextColor = copy.TextColor;
		}

        #region Serialization constants

        /// <summary>
        /// Each stored value is preceded by one of these tags. ENDLIST sits at 1000, apart from the
        /// value tags, which run from 0 to 6.
        /// </summary>
        private enum StoreEnumerations
        {
            TYPE,
            STYLE,
            FIELDS,
            SHADOW,
            FONT,
            TEXTCOLOR,
            USE_LIVEPROJECT_COLORS,
            ENDLIST = 1000
        }

        #endregion

        public void StoreCalendarTaskStyle(ArrayList AL)
        {
            // The type name leads the block so that RestoreCalendarTaskStyle can reject a list
            // position that holds something else.
            AL.Add(this.GetType().ToString());

            AL.Add(StoreEnumerations.TYPE);
            AL.Add(Type);

            AL.Add(StoreEnumerations.STYLE);
            BrushStyle.StoreBrushStyleItem(AL);
            
            // Each attribute gets its own FIELDS tag and only its name is stored; an empty list
            // writes no FIELDS entries at all.
            foreach(VisibleGanttAttribute visible in Fields)
            {
                AL.Add(StoreEnumerations.FIELDS);
                AL.Add(visible.Name);
            }

            AL.Add(StoreEnumerations.SHADOW);
            AL.Add(Shadow);

            AL.Add(StoreEnumerations.FONT);
            // The Font object itself goes into the list, and it is null when a constructor without
            // a font was used.
            AL.Add(Font);

            AL.Add(StoreEnumerations.TEXTCOLOR);
            // Color.Name gives a known name such as "Black" or, for other colours, an eight-digit
            // hexadecimal ARGB string, which the restore side parses back.
            AL.Add(TextColor.Name);

            AL.Add(StoreEnumerations.USE_LIVEPROJECT_COLORS);
            AL.Add(UseLiveProjectColors);

            AL.Add(StoreEnumerations.ENDLIST);
        }

        public int RestoreCalendarTaskStyle(ArrayList AL, int index)
        {
            int i = index;

            // On a type-name mismatch the unchanged index is returned and the style is left as it
            // was, so the caller can tell that nothing was read.
            if (AL[i++].ToString()!=GetType().ToString())
            {
                return index;
            }

            // Cleared up front because each FIELDS tag adds one attribute rather than replacing
            // the list.
            Fields.Clear();

            while(true)
            {
                // Tags are read until ENDLIST, so stored entries may come in any order, and any
                // tag that is absent keeps the current value.
                StoreEnumerations p = (StoreEnumerations) AL[i++];

                switch (p)
                {
                    case StoreEnumerations.ENDLIST:
                        return i;
                    case StoreEnumerations.TYPE:
                        Type=(BarType)AL[i++];
                        break;
                    case StoreEnumerations.STYLE:
                        // The brush reads its own entries, and its return value becomes the loop
                        // position.
                        i=BrushStyle.RestoreBrushStyle(AL, i);
                        break;
                    case StoreEnumerations.FIELDS:
                        // Each stored name is resolved against the visible attributes of DMPTask.
                        Fields.Add(VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), (string)AL[i++]));
                        break;
                    case StoreEnumerations.SHADOW:
                        Shadow=(bool)AL[i++];
                        break;
                    case StoreEnumerations.USE_LIVEPROJECT_COLORS:
                        UseLiveProjectColors=(bool)AL[i++];
                        break;
                    case StoreEnumerations.FONT:
                        Font=(System.Drawing.Font)AL[i++];
                        break;
                    case StoreEnumerations.TEXTCOLOR:
                        string colorName = (string)AL[i++];
                        TextColor = Color.FromName(colorName);
                        int argb;
                        // Worked case: "ff123456" is not a known name, so FromName gives an
                        // unknown colour. The hex parse then yields the 32-bit value 0xFF123456,
                        // and FromArgb rebuilds alpha 255, red 0x12, green 0x34 and blue 0x56.
                        if (!TextColor.IsKnownColor && int.TryParse(colorName, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
                            TextColor = Color.FromArgb(argb);
                        break;
                }
            }
        }
	}
}
