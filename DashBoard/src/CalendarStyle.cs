/*
 * Holds the drawing settings for a calendar view: week length, date formats for the month, week
 * and day levels, border pen, fonts and colours. A copy constructor makes an independent style.
 * StoreCalendarStyle appends the settings to a flat ArrayList as a type-name header followed by
 * tag and value entries, closed by ENDLIST. RestoreCalendarStyle reads them back from a given
 * index and returns the index just after ENDLIST, so several objects can be stored one after
 * another in the same list.
 */
using System.Drawing;
using System.Collections;

namespace DashBoard
{
    public class CalendarStyle
    {
		public enum WeekType {FIVE_DAY_WEEK, SEVEN_DAY_WEEK};

        public WeekType TypeOfWeek = WeekType.SEVEN_DAY_WEEK;

		public int WeekDayCount
        {
            get
            {
                // A FIVE_DAY_WEEK style gives 5 and every other value gives 7.
                return (TypeOfWeek == WeekType.SEVEN_DAY_WEEK) ? 7 : 5;
            }
        }

        public GanttDateTimeFormatter.FormatInfo MonthFormat = GanttDateTimeFormatter.DefaultCalendarMonthFormat();
        public GanttDateTimeFormatter.FormatInfo WeekFormat = GanttDateTimeFormatter.DefaultCalendarWeekFormat();
        public GanttDateTimeFormatter.FormatInfo DayFormat = GanttDateTimeFormatter.DefaultCalendarDayFormat();
        /// <summary>
        /// Configured by the parameterless constructor. The copy constructor gets a fresh one
        /// through this() and does not take it from the source.
        /// </summary>
        public StringFormat DayStringFormat = new StringFormat();

        /// <summary>
        /// Starts as the shared system Pens.Silver. Restore swaps in a new Pen built from the
        /// stored colour.
        /// </summary>
        public Pen BorderPen = Pens.Silver;

        public bool FitToWindow = true;
        public bool RoundedTasks = true;

        /// <summary>
        /// The three fonts stay null until a caller sets them, and Store adds them to the list
        /// whatever they hold, null included.
        /// </summary>
        public Font MonthFont;
        public Color MonthColor = Color.Black;
        public Font WeekFont;
        public Color WeekColor = Color.Black;
        public Font DayFont;
        public Color DayColor = Color.Black;

        public CalendarStyle()
        {
            DayStringFormat.Alignment = StringAlignment.Center;
            DayStringFormat.LineAlignment = StringAlignment.Center;
            DayStringFormat.Trimming = StringTrimming.Character;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="CalendarStyle"/> class.
		/// </summary>
		/// <param name="copy">The copy.</param>
        public CalendarStyle(CalendarStyle copy) : this()
        {
            // The three formats are built anew from the source's formats. The pen and fonts are
            // reference types assigned directly, so the copy shares those objects with the source.
            TypeOfWeek = copy.TypeOfWeek;
            MonthFormat = new GanttDateTimeFormatter.FormatInfo(copy.MonthFormat);
            WeekFormat = new GanttDateTimeFormatter.FormatInfo(copy.WeekFormat);
            DayFormat = new GanttDateTimeFormatter.FormatInfo(copy.DayFormat);

            BorderPen = copy.BorderPen;

            FitToWindow = copy.FitToWindow;
            RoundedTasks = copy.RoundedTasks;

            MonthFont = copy.MonthFont;
            MonthColor = copy.MonthColor;
            WeekFont = copy.WeekFont;
            WeekColor = copy.WeekColor;
            DayFont = copy.DayFont;
            DayColor = copy.DayColor;
        }

        /// <summary>
        /// Tags take their numbers from declaration order, BORDER_COLOR being 0, and ENDLIST is
        /// pinned at 1000. Reordering the members would make a list written earlier be read with
        /// the wrong tags.
        /// </summary>
        private enum StoreEnumerations { BORDER_COLOR, WEEK_FORMAT, MONTH_FORMAT,
                                         WEEK_TYPE, FIT_TO_WINDOW, DAY_FORMAT,
                                         ROUNDED_TASKS,
                                         MONTH_FONT, WEEK_FONT, DAY_FONT,
                                         MONTH_COLOR, WEEK_COLOR, DAY_COLOR,
                                         ENDLIST = 1000
                                       };

        public void StoreCalendarStyle(ArrayList AL)
        {
            // Restore compares this header with its own type name before reading anything else.
            AL.Add(GetType().ToString());

            AL.Add(StoreEnumerations.BORDER_COLOR);
			// Colours are stored by Name. For a colour made from RGB values that is a hex ARGB
			// string, which ColorFromStoredName turns back into a colour.
			AL.Add(BorderPen.Color.Name);

            AL.Add(StoreEnumerations.WEEK_FORMAT);
            // Each format takes two entries, UserString then Apply2Zoom, and Restore hands both,
            // in that order, to GetFormatInfo.
            AL.Add(WeekFormat.UserString);
            AL.Add(WeekFormat.Apply2Zoom);

            AL.Add(StoreEnumerations.MONTH_FORMAT);
            AL.Add(MonthFormat.UserString);
            AL.Add(MonthFormat.Apply2Zoom);

            AL.Add(StoreEnumerations.DAY_FORMAT);
            AL.Add(DayFormat.UserString);
            AL.Add(DayFormat.Apply2Zoom);

            AL.Add(StoreEnumerations.WEEK_TYPE);
            AL.Add(TypeOfWeek);

            AL.Add(StoreEnumerations.FIT_TO_WINDOW);
            AL.Add(FitToWindow);

            AL.Add(StoreEnumerations.ROUNDED_TASKS);
            AL.Add(RoundedTasks);

            // The Font objects themselves go into the list, not their names.
            AL.Add(StoreEnumerations.MONTH_FONT);
            AL.Add(MonthFont);
            AL.Add(StoreEnumerations.MONTH_COLOR);
            AL.Add(MonthColor.Name);
            AL.Add(StoreEnumerations.WEEK_FONT);
            AL.Add(WeekFont);
            AL.Add(StoreEnumerations.WEEK_COLOR);
            AL.Add(WeekColor.Name);
            AL.Add(StoreEnumerations.DAY_FONT);
            AL.Add(DayFont);
            AL.Add(StoreEnumerations.DAY_COLOR);
            AL.Add(DayColor.Name);

            // Without this tag Restore would not know where the style ends.
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// A full list written by Store has 31 entries: 1 header, 10 tag-value pairs, 3
        /// tag-and-two-value triples and ENDLIST. Restoring from index 0 therefore returns 31. If
        /// the header does not match, nothing is read and the given index is returned unchanged.
        /// </summary>
        public int RestoreCalendarStyle(ArrayList AL, int index)
        {
            int i = index;

            // The header is read with i++, but a mismatch returns the original index, so the
            // caller's position does not move.
            if (AL[i++].ToString() != GetType().ToString())
                return index;

            while (true)
            {
                // A tag value with no matching case changes nothing, and the next entry is read as
                // a tag. If ENDLIST never appears, indexing goes past the end and ArrayList throws
                // ArgumentOutOfRangeException.
                switch ((StoreEnumerations)AL[i++])
                {
                    case StoreEnumerations.BORDER_COLOR:
                        // Builds a new Pen from the colour rather than reusing a shared one.
                        BorderPen = new Pen(ColorFromStoredName((string)AL[i++]));
                        break;
                    case StoreEnumerations.WEEK_FORMAT:
                        // Reads two entries, the user string and then the zoom unit, in the order
                        // Store wrote them.
                        WeekFormat = GanttDateTimeFormatter.GetFormatInfo((string)AL[i++], (GanttInterfaceHelperClass.ZOOMUNIT)AL[i++]);
                        break;
                    case StoreEnumerations.MONTH_FORMAT:
                        MonthFormat = GanttDateTimeFormatter.GetFormatInfo((string)AL[i++], (GanttInterfaceHelperClass.ZOOMUNIT)AL[i++]);
                        break;
                    case StoreEnumerations.DAY_FORMAT:
                        DayFormat = GanttDateTimeFormatter.GetFormatInfo((string)AL[i++], (GanttInterfaceHelperClass.ZOOMUNIT)AL[i++]);
                        break;
                    case StoreEnumerations.WEEK_TYPE:
                        TypeOfWeek = (WeekType)AL[i++];
                        break;
                    case StoreEnumerations.FIT_TO_WINDOW:
                        FitToWindow = (bool)AL[i++];
                        break;
                    case StoreEnumerations.ROUNDED_TASKS:
                        RoundedTasks = (bool)AL[i++];
                        break;
                    case StoreEnumerations.MONTH_FONT:
                        MonthFont = (Font)AL[i++];
                        break;
                    case StoreEnumerations.MONTH_COLOR:
                        MonthColor = ColorFromStoredName((string)AL[i++]);
                        break;
                    case StoreEnumerations.WEEK_FONT:
                        WeekFont = (Font)AL[i++];
                        break;
                    case StoreEnumerations.WEEK_COLOR:
                        WeekColor = ColorFromStoredName((string)AL[i++]);
                        break;
                    case StoreEnumerations.DAY_FONT:
                        DayFont = (Font)AL[i++];
                        break;
                    case StoreEnumerations.DAY_COLOR:
                        DayColor = ColorFromStoredName((string)AL[i++]);
                        break;
                    case StoreEnumerations.ENDLIST:
                        // i already points past ENDLIST, so the caller can continue reading at
                        // that index.
                        return i;
                }
            }
        }

        /// <summary>
        /// Reads a colour written by Store: a known colour name, or the hex ARGB value that
        /// Color.Name gives for a colour made from RGB values.
        /// </summary>
        private static Color ColorFromStoredName(string name)
        {
            // A known name such as "Red" comes back as that known colour. A stored "ff336699" is
            // not a known name, so it is parsed as hex into a negative int and FromArgb gives
            // alpha 255 with RGB 33 66 99. A name that is neither keeps the FromName result.
            Color c = Color.FromName(name);
            int argb;
            if (!c.IsKnownColor && int.TryParse(name, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out argb))
                c = Color.FromArgb(argb);
            return c;
        }
    }
}
