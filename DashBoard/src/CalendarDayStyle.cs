using System;
using System.Collections;

namespace DashBoard
{
	/// <summary>
	/// Each day on the gantt diagramm is drawn in the same manner, i.e. there 
	/// are 4 bars (2 top and 2 bottom) and one  part which is the days back - 
	/// look at the complete manual under "Shortcuts & Toolbars-Calendar usage" 
	/// for further explanation.
	/// The CalendarDayStyle-Class defines the drawing used for those 5 parts 
	/// which are drawn too into one timeslot which is one part of a Gantt 
	/// diagram. To make it clear for explanation we call those parts "top-left", 
	/// "top-right", "bottom-left" and "bottom-right" for the strings that can 
	/// vary from day to day and "top", "bottom" for the bars top and bottom of 
	/// each day.  As any time used in the Gantt diagram can have this "day 
	/// drawing" you can also set the CalendarDayStyle to each of those time 
	/// objects.  Usually you will do that by setting the CalendarDayStyle not 
	/// directly to a TimeSpan, but you use a CalendarDayObject 
	/// (see for instance the SetWorkingDay()-methode in GanttDiagramCommands). 
	/// Quite unusual, but possible -you can also use the same CalendarDayStyle 
	/// object for more than one TimeSpan.
	/// </summary>
    public class CalendarDayStyle
    {
        public GanttDateTimeFormatter.FormatInfo TopLeftFormat      = GanttDateTimeFormatter.DefaultCalendarDayTopLeftFormat();
        public GanttDateTimeFormatter.FormatInfo TopRightFormat     = GanttDateTimeFormatter.DefaultCalendarDayTopRightFormat();
        public GanttDateTimeFormatter.FormatInfo BottomLeftFormat   = GanttDateTimeFormatter.DefaultCalendarDayBottomLeftFormat();
        public GanttDateTimeFormatter.FormatInfo BottomRightFormat  = GanttDateTimeFormatter.DefaultCalendarDayBottomRightFormat();

        public BrushStyleItem TopBarBrushStyle    = new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.Percent50, System.Drawing.Color.Silver);
        public BrushStyleItem BottomBarBrushStyle = new BrushStyleItem(System.Drawing.Drawing2D.HatchStyle.Percent50, System.Drawing.Color.Silver);
        public BrushStyleItem BackBrushStyle      = new BrushStyleItem(false, true);

        public System.Drawing.Font  TopLeftFont     = null;
        public System.Drawing.Font  TopRightFont    = null;
        public System.Drawing.Font  BottomLeftFont  = null;
        public System.Drawing.Font  BottomRightFont = null;

        public System.Drawing.Color TopLeftColor     = System.Drawing.Color.Black;
        public System.Drawing.Color TopRightColor    = System.Drawing.Color.Black;
        public System.Drawing.Color BottomLeftColor  = System.Drawing.Color.Black;
        public System.Drawing.Color BottomRightColor = System.Drawing.Color.Black;

        /// <summary>
        /// Static, so every style shares this image and its 12 x 12 size.
        /// </summary>
        public static System.Drawing.Image OverFlowImage = DashBoard.Properties.Resources.OverflowIndicator;
        public static int OverFlowImageWidth    = 12;
        public static int OverFlowImageHeight   = 12;

        /// <summary>
        /// Tag values follow declaration order (0 to 14), and the boxed tags are what the list
        /// holds. Add new tags after COLOR_BR and never reorder them, or lists written earlier are
        /// read with different meanings.
        /// </summary>
        private enum StoreEnumerations
        {
            // use own IDs - because the following wouldn't have all possibilities
            FORMAT_TL,
            FORMAT_TR,
            FORMAT_BL,
            FORMAT_BR,
            STYLE_TOP,
            STYLE_BOTTOM,
            STYLE_BACK,

            FONT_TL,
            COLOR_TL,
            FONT_TR,
            COLOR_TR,
            FONT_BL,
            COLOR_BL,
            FONT_BR,
            COLOR_BR,
            
            /// <summary>
            /// Fixed far above the other tags, so it stays the same when tags are added.
            /// RestoreCalendarDayStyle stops only at this tag.
            /// </summary>
            ENDLIST = 1000
        }
        public CalendarDayStyle()
		{}
		public CalendarDayStyle(BrushStyleItem backBrushStyle)
		{
			this.BackBrushStyle = backBrushStyle;
		}
		/// <summary>
		/// Formats and brush styles are copied into new instances, so changing them on one style
		/// leaves the other alone. A null format stays null.
		/// </summary>
		public CalendarDayStyle(CalendarDayStyle copy)
		{
			this.TopLeftFormat		= (copy.TopLeftFormat!=null)		? new GanttDateTimeFormatter.FormatInfo(copy.TopLeftFormat) : null;
			this.TopRightFormat		= (copy.TopRightFormat!=null)		? new GanttDateTimeFormatter.FormatInfo(copy.TopRightFormat) : null;
			this.BottomLeftFormat	= (copy.BottomLeftFormat!=null)		? new GanttDateTimeFormatter.FormatInfo(copy.BottomLeftFormat) : null;
			this.BottomRightFormat	= (copy.BottomRightFormat!=null)	? new GanttDateTimeFormatter.FormatInfo(copy.BottomRightFormat) : null;

			this.TopBarBrushStyle = new BrushStyleItem(copy.TopBarBrushStyle);
			this.BottomBarBrushStyle = new BrushStyleItem(copy.BottomBarBrushStyle);
			this.BackBrushStyle = new BrushStyleItem(copy.BackBrushStyle);

			// Fonts are assigned by reference, so both styles point to the same Font objects.
			this.TopLeftFont		= copy.TopLeftFont;
			this.TopRightFont		= copy.TopRightFont;
			this.BottomLeftFont		= copy.BottomLeftFont;
			this.BottomRightFont	= copy.BottomRightFont;

			this.TopLeftColor		=copy.TopLeftColor;
			this.TopRightColor		=copy.TopRightColor;
			this.BottomLeftColor	=copy.BottomLeftColor;
			this.BottomRightColor	=copy.BottomRightColor;
		}
		/// <summary>
		/// True only when this slot holds OverflowIndicatorFormat, as compared with ==. The four
		/// properties below work the same way for their slots.
		/// </summary>
		public bool OverFlowIconTopLeft
		{
			get { return (this.TopLeftFormat == GanttDateTimeFormatter.OverflowIndicatorFormat); }
		}
		public bool OverFlowIconTopRight
		{
			get { return (this.TopRightFormat == GanttDateTimeFormatter.OverflowIndicatorFormat); }
		}
		public bool OverFlowIconBottomLeft
		{
			get { return (this.BottomLeftFormat == GanttDateTimeFormatter.OverflowIndicatorFormat); }
		}
		public bool OverFlowIconBottomRight
		{
			get { return (this.BottomRightFormat == GanttDateTimeFormatter.OverflowIndicatorFormat); }
		}
		/// <summary>
		/// The top bar is drawn if either top corner has a format with a non-empty string or shows
		/// the overflow icon. A null format counts as nothing to show.
		/// </summary>
		public bool ShowTopBar()
		{
			return ((this.TopLeftFormat!=null     && this.TopLeftFormat.FormatString!=string.Empty) ||
					(this.TopRightFormat!=null    && this.TopRightFormat.FormatString!=string.Empty) ||
					(OverFlowIconTopLeft)  ||
					(OverFlowIconTopRight)
					);
		}
		public bool ShowBottomBar()
		{
			return ((this.BottomLeftFormat!=null  && this.BottomLeftFormat.FormatString!=string.Empty) ||
					(this.BottomRightFormat!=null && this.BottomRightFormat.FormatString!=string.Empty) ||
					(OverFlowIconBottomLeft) ||
					(OverFlowIconBottomRight)
					);
		}
		/// <summary>
		/// The layout is the type name, then tag/value groups, then ENDLIST. A format writes three
		/// entries (tag, UserString, Apply2Zoom). A brush writes its tag and then whatever
		/// StoreBrushStyleItem adds. Null formats and brushes are left out.
		/// </summary>
		public void StoreCalendarDayStyle(ArrayList AL)
		{
			AL.Add(GetType().ToString());

			if (this.TopLeftFormat!=null)
			{
				AL.Add(CalendarDayStyle.StoreEnumerations.FORMAT_TL);
				AL.Add(TopLeftFormat.UserString);
				AL.Add(TopLeftFormat.Apply2Zoom);
			}

			if (this.TopRightFormat!=null)
			{
				AL.Add(CalendarDayStyle.StoreEnumerations.FORMAT_TR);
				AL.Add(TopRightFormat.UserString);
				AL.Add(TopRightFormat.Apply2Zoom);
			}

			if (this.BottomLeftFormat!=null)
			{
				AL.Add(CalendarDayStyle.StoreEnumerations.FORMAT_BL);
				AL.Add(BottomLeftFormat.UserString);
				AL.Add(BottomLeftFormat.Apply2Zoom);
			}
			if (BottomRightFormat!=null)
			{
				AL.Add(CalendarDayStyle.StoreEnumerations.FORMAT_BR);
				AL.Add(BottomRightFormat.UserString);
				AL.Add(BottomRightFormat.Apply2Zoom);
			}

			if (TopBarBrushStyle!=null)
			{
				AL.Add(CalendarDayStyle.StoreEnumerations.STYLE_TOP);
				TopBarBrushStyle.StoreBrushStyleItem(AL);
			}

			if (BottomBarBrushStyle!=null)
			{
				AL.Add(CalendarDayStyle.StoreEnumerations.STYLE_BOTTOM);
				BottomBarBrushStyle.StoreBrushStyleItem(AL);
			}

			if (BackBrushStyle!=null)
			{
				AL.Add(CalendarDayStyle.StoreEnumerations.STYLE_BACK);
				BackBrushStyle.StoreBrushStyleItem(AL);
			}

			// Fonts and colours are always written, even when the font is null. This gives two
			// entries per tag.
			AL.Add(CalendarDayStyle.StoreEnumerations.FONT_TL);
			AL.Add(TopLeftFont);
			AL.Add(CalendarDayStyle.StoreEnumerations.COLOR_TL);
			// The colour is stored as its Name string and read back by name, or as hex ARGB for custom colours.
			AL.Add(TopLeftColor.Name);

			AL.Add(CalendarDayStyle.StoreEnumerations.FONT_TR);
			AL.Add(TopRightFont);
			AL.Add(CalendarDayStyle.StoreEnumerations.COLOR_TR);
			AL.Add(TopRightColor.Name);

			AL.Add(CalendarDayStyle.StoreEnumerations.FONT_BL);
			AL.Add(BottomLeftFont);
			AL.Add(CalendarDayStyle.StoreEnumerations.COLOR_BL);
			AL.Add(BottomLeftColor.Name);

			AL.Add(CalendarDayStyle.StoreEnumerations.FONT_BR);
			AL.Add(BottomRightFont);
			AL.Add(CalendarDayStyle.StoreEnumerations.COLOR_BR);
			AL.Add(BottomRightColor.Name);


			AL.Add(CalendarDayStyle.StoreEnumerations.ENDLIST);
		}

		private static System.Drawing.Color ColorFromStoredName(string name)
		{
			System.Drawing.Color c = System.Drawing.Color.FromName(name);
			int argb;
			if (!c.IsKnownColor && int.TryParse(name, System.Globalization.NumberStyles.HexNumber, null, out argb))
				c = System.Drawing.Color.FromArgb(argb);
			return c;
		}

		/// <summary>
		/// restore CalendarDayStyle from value
		/// </summary>
		/// <param name="AL">restore value</param>
		/// <param name="index">index to start restoring at</param>
		/// <returns>last used index + 1</returns>
		public int RestoreCalendarDayStyle(ArrayList AL, int index)
		{
			// Returns index itself when the list does not start with this type's name, so nothing
			// is consumed. Otherwise returns the position just past ENDLIST.
			int ret = index;

			if (AL[ret].ToString() != GetType().ToString())
				return index;

			ret++;

			// No bounds check here. A list without ENDLIST runs past its end, and ArrayList
			// throws.
			for(;;)
			{
				switch( (CalendarDayStyle.StoreEnumerations) AL[ret] )
				{
					case CalendarDayStyle.StoreEnumerations.ENDLIST:
						ret ++;
						return ret;

					// A tag missing from the list leaves that field as it was, for example the
					// default from its initializer.
					case CalendarDayStyle.StoreEnumerations.FORMAT_TL:
						ret ++;
						// This relies on C#'s left-to-right argument order: the first AL[ret++]
						// reads UserString, the second reads the zoom unit.
						this.TopLeftFormat     = GanttDateTimeFormatter.GetFormatInfo((string)AL[ret++],(GanttInterfaceHelperClass.ZOOMUNIT) AL[ret++]);
						break;
					case CalendarDayStyle.StoreEnumerations.FORMAT_TR:
						ret ++;
						this.TopRightFormat    = GanttDateTimeFormatter.GetFormatInfo((string)AL[ret++],(GanttInterfaceHelperClass.ZOOMUNIT) AL[ret++]);
						break;
					case CalendarDayStyle.StoreEnumerations.FORMAT_BL:
						ret ++;
						this.BottomLeftFormat  = GanttDateTimeFormatter.GetFormatInfo((string)AL[ret++],(GanttInterfaceHelperClass.ZOOMUNIT) AL[ret++]);
						break;
					case CalendarDayStyle.StoreEnumerations.FORMAT_BR:
						ret ++;
						this.BottomRightFormat = GanttDateTimeFormatter.GetFormatInfo((string)AL[ret++],(GanttInterfaceHelperClass.ZOOMUNIT) AL[ret++]);
						break;

						
					case CalendarDayStyle.StoreEnumerations.STYLE_TOP:
						ret ++;
						// Restores into the existing instance, so this field must not be null.
						// RestoreBrushStyle returns the next index to read.
						ret = TopBarBrushStyle.RestoreBrushStyle(AL, ret);
						break;
					case CalendarDayStyle.StoreEnumerations.STYLE_BOTTOM:
						ret ++;
						ret = BottomBarBrushStyle.RestoreBrushStyle(AL, ret);
						break;
					case CalendarDayStyle.StoreEnumerations.STYLE_BACK:
						ret ++;
						ret = BackBrushStyle.RestoreBrushStyle(AL, ret);
						break;

					case CalendarDayStyle.StoreEnumerations.FONT_TL:
						// The pre-increment reads the value after the tag, and the trailing ++
						// steps past it.
						TopLeftFont  = (System.Drawing.Font) AL[++ret]; ++ret;
						break;
					case CalendarDayStyle.StoreEnumerations.COLOR_TL:
						TopLeftColor = ColorFromStoredName((string) AL[++ret]); ++ret;
						break;

					case CalendarDayStyle.StoreEnumerations.FONT_TR:
						TopRightFont  = (System.Drawing.Font) AL[++ret]; ++ret;
						break;
					case CalendarDayStyle.StoreEnumerations.COLOR_TR:
						TopRightColor = ColorFromStoredName((string) AL[++ret]); ++ret;
						break;

					case CalendarDayStyle.StoreEnumerations.FONT_BL:
						BottomLeftFont  = (System.Drawing.Font) AL[++ret]; ++ret;
						break;
					case CalendarDayStyle.StoreEnumerations.COLOR_BL:
						BottomLeftColor = ColorFromStoredName((string) AL[++ret]); ++ret;
						break;

					case CalendarDayStyle.StoreEnumerations.FONT_BR:
						BottomRightFont  = (System.Drawing.Font) AL[++ret]; ++ret;
						break;
					case CalendarDayStyle.StoreEnumerations.COLOR_BR:
						BottomRightColor = ColorFromStoredName((string) AL[++ret]); ++ret;
						break;

					// An unrecognised tag moves ahead by one entry only.
					default:
						ret ++;
						break;
				}
			}
		}
    }
}
