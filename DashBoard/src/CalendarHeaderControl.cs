/*
 * Renders a horizontal calendar header for a Gantt-style view. The visible date window, a zoom
 * unit and a count of units per divider become a list of labelled blocks, each with a pixel
 * position, width and date range, and painting, printing and mouse handling all read that list.
 * Initialize is the main entry point: it can pick the zoom and units through AutoZoom so labels
 * fit, aligns the start and end to divider boundaries, and rebuilds the block list from the
 * divider before the window start. Scrolling and resizing keep the list in step by adding or
 * removing blocks at its ends, or by rebuilding it. TicksPerPixel, derived from the window and the
 * control width, ties dates to pixels throughout, and Initialize reads the project and anchor
 * dates that SetBaseParameters stores.
 */
using System;
using ObraRo;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Globalization;
using StickyWindows;

namespace DashBoard
{
    /// <summary>
    /// The IPrintable members below expose divider pixel positions and dates, and paint the header
    /// onto an external Graphics.
    /// </summary>
    public class CalendarHeaderControl : UserControl, IPrintable
    {
        IContainer components;
        /// <summary>
        /// Starts with the long day format; Initialize and AutoZoom swap in the short default
        /// format of the chosen zoom whenever this formatter's Apply2Zoom no longer matches the
        /// zoom.
        /// </summary>
        GanttDateTimeFormatter.FormatInfo formatter = GanttDateTimeFormatter.GetDefaultZoomFormat(GanttInterfaceHelperClass.ZOOMUNIT.DAY, GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT);
        DateTime startVisibleDate = new DateTime();
        DateTime endVisibleDate = new DateTime();
        GanttDateTimeFormatter.FORMAT_TIERS formatTier;
        GanttInterfaceHelperClass.Alignments alignment;
        /// <summary>
        /// Preferred block widths in pixels, indexed by the integer value of the zoom unit;
        /// AutoZoom uses them to decide when a single unit is already too wide and how many units
        /// give a comfortable block.
        /// </summary>
        double[] PreferredSizes = { 240, 230, 220, 210, 200, 160, 130, 100, 70, 50 };
        /// <summary>
        /// Upper limit on units per divider, indexed by the integer value of the zoom unit;
        /// AutoZoom moves to a coarser unit when more than this would be needed, and clamps its
        /// final answer to it.
        /// </summary>
        int[] MaxUnitsPerZoomLevel = { 50, 50, 50, 50, 50, 50, 50, 50, 50 };
        /// <summary>
        /// Current zoom unit, read by the rounding, block-building and scrolling methods, so
        /// changing it without calling Initialize leaves BlockList at the old scale.
        /// </summary>
        GanttInterfaceHelperClass.ZOOMUNIT zoom;
        /// <summary>
        /// Number of zoom units each block spans, e.g. 3 with DAY zoom gives three-day blocks;
        /// values above 1 make divider alignment step from the CalculatedFix anchor instead of
        /// plain unit rounding.
        /// </summary>
        int unitsPerDivider = 1;
        /// <summary>
        /// Anchor date from which multi-unit dividers are counted; SetBaseParameters stores only
        /// its date part.
        /// </summary>
        DateTime fixedStartDate = DateTime.Today;
        /// <summary>
        /// FixedStartDate rounded down to the start of its zoom unit by CalculatePrePostDates;
        /// CalculatePreviousZoomTime and CalculateNextZoomTime step from here in whole dividers, so
        /// multi-unit boundaries line up with it.
        /// </summary>
        DateTime CalculatedFix;
        /// <summary>
        /// Divider boundaries at or before the visible start and at or after the visible end; the
        /// block list is built from PreStartDate, so the first block may begin left of pixel 0 and
        /// a partly visible block still gets its label.
        /// </summary>
        DateTime PreStartDate, PostEndDate;
        /// <summary>
        /// A floor for the pixel width needed per label; at -1 it never exceeds the measured label
        /// width, so only the formatter's widest text counts.
        /// </summary>
        public double MinimumRequiredBlockWidth = -1d;
        public enum RESCALE_BEHAVIOR
        {
            SCALE_VISIBLE_INTERVAL = 0,
            ADD_DELETE_DIVIDERS = 1,
        }
        /// <summary>
        /// DoPaint sets this back to ADD_DELETE_DIVIDERS on every paint, so SCALE_VISIBLE_INTERVAL
        /// only affects ResizeHeader calls made before the next paint.
        /// </summary>
        public RESCALE_BEHAVIOR RescaleBehavior = RESCALE_BEHAVIOR.ADD_DELETE_DIVIDERS;
        /// <summary>
        /// Project start and end, passed to the date formatter with each label; Initialize moves
        /// the end out by one day when the two are equal.
        /// </summary>
        DateTime StartProjectDate, EndProjectDate;
        // data structures
        struct BlockInfo
        {
            /// <summary>
            /// BlockInfo is a value type, so entries read from BlockList are copies; code that
            /// changes a block must write the copy back, as DoScroll does when it relays positions.
            /// LeftPos is negative for blocks that start before the visible start.
            /// </summary>
            public string Text;
            public double LeftPos;
            public double Width;
            public DateTime LeftDateTime;
            public DateTime RightDateTime;
            public BlockInfo(string text, double left, double width, DateTime Start, DateTime End)
            {
                Text = text;
                LeftPos = left;
                Width = width;
                LeftDateTime = Start;
                RightDateTime = End;
            }
            public int getLeftPosInt()
            {
                return (int)LeftPos;
            }
            public void SetLeftPos(double newleft)
            {
                LeftPos = newleft;
            }
            public int getRightPosInt()
            {
                return (int)(LeftPos + Width);
            }
            public int GetWidthInt()
            {
                // Both edges are truncated separately, so this can differ from (int)Width: LeftPos
                // 10.6 and Width 10.6 give a right edge of 21 and a left edge of 10, a width of
                // 11.
                return (getRightPosInt() - getLeftPosInt());
            }
        }
        /// <summary>
        /// Blocks in left-to-right order, each starting where the previous one ends in both pixels
        /// and dates; BuildBlockList creates the list, and scrolling and resizing edit it in place.
        /// </summary>
        List<BlockInfo> BlockList = new List<BlockInfo>();

        /// <summary>
        /// When set, DoPaint sends label text through this outputter instead of drawing it on the
        /// Graphics directly.
        /// </summary>
        public PrintTextOutputter TextOutputter = null;

        // Initialization
        void InitializeComponent()
        {
            this.SuspendLayout();
            this.CausesValidation = false;
            this.DoubleBuffered = true;
            this.Name = "CalendarHeaderControl";
            this.Size = new System.Drawing.Size(511, 13);
            this.Font = new Font("Microsoft Sans Serif", 7.75F, FontStyle.Regular, 
                GraphicsUnit.Point, ((byte)(0)));
            this.MouseLeave += new System.EventHandler(CalendarHeaderControl_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(CalendarHeaderControl_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(CalendarHeaderControl_MouseDoubleClick);
            this.MouseHover += new System.EventHandler(CalendarHeaderControl_MouseHover);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Property Get and Sets
        #region Properties
        [Description("Set to indicate formatting defaults for this control")]
        [DisplayName("Header Tier")]
        public GanttDateTimeFormatter.FORMAT_TIERS FormatTier
        {
            get { return (formatTier); }
            set { formatTier = value; }
        }

        public GanttInterfaceHelperClass.Alignments Alignment
        {
            get { return (alignment); }
            set { alignment = value ; }
        }

        public GanttDateTimeFormatter.FormatInfo Formatter
        {
            get { return (formatter); }
            set
            {
                // Null assignments are ignored and keep the current formatter, since AutoZoom,
                // ScaleEndDate and NameDateTime use it without a null check.
                if (value != null)
                {
                    formatter = value;
                }
            }
        }

        [DisplayName("Start time")]
        [Description("Visible start time of control.")]
        public DateTime StartVisibleDate
        {
            get { return startVisibleDate; }
            set { startVisibleDate = value; }
        }

        [Description("Visible end time of control")]
        [DisplayName("End time")]
        public DateTime EndVisibleDate
        {
            get { return endVisibleDate; }
            set { endVisibleDate = value; }
        }

        public TimeSpan VisibleInterval
        {
            get { return endVisibleDate - startVisibleDate; }
        }

        bool isValid
        {
            get
            {
                // A zero-tick date counts as unset; the window is usable only when both ends are
                // set and the end is strictly later than the start. TicksPerPixel, AutoZoom,
                // GenerateInternalList and CalculatePrePostDates all test this first.
                return ((startVisibleDate.Ticks != 0) && (endVisibleDate.Ticks != 0) && (endVisibleDate > startVisibleDate));
            }
        }

        double TicksPerPixel
        {
            get
            {
                if( ! isValid)
                {
                    return (0);
                }
                // Width is taken as at least 30 pixels. Example: a 30-day window on a 600-pixel
                // control gives 30 × 864,000,000,000 ticks / 600 = 43,200,000,000 ticks per pixel,
                // so one day spans 20 pixels.
                return ((EndVisibleDate.Ticks - StartVisibleDate.Ticks) / Math.Max(30d, Width));
            }
        }

        [DisplayName("Zoom level")]
        [Description("Determines label zoom (Years, Half Years, Quarters, Months, TriMonths, Weeks, Dates, Days, Hours, Minutes)")]
        public GanttInterfaceHelperClass.ZOOMUNIT Zoom
        {
            get { return zoom; }
            set { zoom = value; }
        }

        [Description("Number of days/month/years/etc. per divider, based on zoom level")]
        [DisplayName("#Units")]
        public int UnitsPerDivider
        {
            get { return unitsPerDivider; }
            set { unitsPerDivider = value; }
        }

        bool UseFixedCalculationOK
        {
            get
            {
                // True for WEEK and every unit with a higher integer value; BuildBlockList then
                // reuses one fixed block width, while coarser units have each block measured
                // separately because months and years vary in length.
                return ((int)Zoom >= (int)GanttInterfaceHelperClass.ZOOMUNIT.WEEK);
            }
        }
        
        [Description("If set, the Anchor Date servers as a point-of-origin for multiple-unit zoom levels")]
        [DisplayName("Anchor Date")]
        public DateTime FixedStartDate
        {
            get { return fixedStartDate; }
            set { fixedStartDate = value; }
        }

        public List<double> BlockWidth
        {
            get
            {
                List<double> widths = new List<double>();
                if (BlockList != null && BlockList.Count > 0)
                {
                    BlockList.ForEach(BI => widths.Add(BI.Width));
                }
                else
                {
                    // With no blocks yet, a single default width of 40 is reported.
                    widths.Add(40d);
                }
                return (widths);
            }
        }

        // AppearanceTab
        bool showTickLines = true;
        public bool ShowTickLines
        {
            get { return showTickLines; }
            set { showTickLines = value; }
        }

        #endregion

        #region Construction
        // Class constructors
        public CalendarHeaderControl()
        {
            InitializeComponent();
        }

        public CalendarHeaderControl(CalendarHeaderControl copy)
            : this()
        {
            // Copies only formatting and zoom settings; the visible dates, anchor, project dates
            // and block list are not carried over, so the copy needs SetBaseParameters and
            // Initialize before it has any blocks.
            this.FormatTier = copy.FormatTier;
            this.Alignment = copy.Alignment;
            this.Formatter = copy.Formatter;
            this.Zoom = copy.Zoom;
            this.UnitsPerDivider = copy.UnitsPerDivider;
            this.MinimumRequiredBlockWidth = copy.MinimumRequiredBlockWidth;
            this.ShowTickLines = copy.ShowTickLines;
        }

        #endregion

        public void SetBaseParameters(DateTime Fdate, DateTime startprojectdate, DateTime endprojectdate)
        {
            StartProjectDate = startprojectdate;
            EndProjectDate = endprojectdate;
            this.FixedStartDate = Fdate.Date;
            // CalculatePrePostDates rounds with the current Zoom, and only when the current
            // visible window is valid, so the anchor is aligned to whatever zoom is set at this
            // moment; Initialize realigns it from FixedStartDate.
            DateRange CFD = CalculatePrePostDates(Fdate, endVisibleDate);
            CalculatedFix = CFD.Date1;
        }

        public void Initialize(DateTime Sdate, DateTime Edate, GanttInterfaceHelperClass.ZOOMUNIT Zlevel, int UPD,
            bool RoundStartDate, bool AutoScaleEndDate, bool AutoZoomToFit,
            bool CanScaleDownToZLevel, bool UsePreferredSizesOnAutoScale, bool RoundResultsToHumans)
        {
            StartVisibleDate = Sdate;
            // The end is written to the field directly, and a zero-length window is widened by one
            // day so that isValid can pass.
            endVisibleDate = Edate;
            if (StartVisibleDate == EndVisibleDate)
            {
                EndVisibleDate = EndVisibleDate.AddDays(1);
            }
            if (StartProjectDate == EndProjectDate)
            {
                EndProjectDate = EndProjectDate.AddDays(1);
            }
            // Realigns the anchor to the current zoom before the rounding steps below use it.
            DateRange CFD = CalculatePrePostDates(FixedStartDate, endVisibleDate);
            CalculatedFix = CFD.Date1;
            // AutoZoom picks the zoom and units itself, treating Zlevel as the finest unit allowed
            // and UPD as a minimum unit count when scaling down is off; otherwise the given values
            // are used as they are.
            if (AutoZoomToFit)
            {
                AutoZoom(Zlevel, UPD, CanScaleDownToZLevel, UsePreferredSizesOnAutoScale, RoundResultsToHumans);
            }
            else
            {
                Zoom = Zlevel;
                UnitsPerDivider = UPD;
                // A formatter set up for another zoom is replaced by that zoom's short default
                // format.
                if (Formatter.Apply2Zoom != Zoom)
                {
                    formatter = GanttDateTimeFormatter.GetDefaultZoomFormat(Zoom, GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT);
                }
            }
            // Moves the start back to the divider boundary at or before it, so the first whole
            // block begins at the visible start.
            if (RoundStartDate)
            {
                StartVisibleDate = CalculatePreviousZoomTime(StartVisibleDate);
            }
            // Recomputes the end from the control width so that each block is just wide enough for
            // its label; see ScaleEndDate.
            if (AutoScaleEndDate)
            {
                EndVisibleDate = ScaleEndDate();
            }
            // Brackets the window in whole dividers before GenerateInternalList builds blocks from
            // PreStartDate up to PostEndDate; Invalidate then repaints using the new list.
            PreStartDate = CalculatePreviousZoomTime(StartVisibleDate);
            PostEndDate = CalculateNextZoomTime(EndVisibleDate);
            GenerateInternalList();
            this.Invalidate(); // Force a repaint 
        }

        /// <summary>
        /// Steps one notch coarser, updating zoom and units through the ref parameters. Most units
        /// move to the next coarser unit with one unit per divider. HOUR goes 1 to 6 to 12 and then
        /// to DAY; MINUTE rises through 5, 10, 20 and 30 and then becomes HOUR; YEAR counts units
        /// up. Returns false once YEAR reaches 5 units, after units has already been set to 5.
        /// </summary>
        bool ZoomOut(ref GanttInterfaceHelperClass.ZOOMUNIT zoom, ref int units)
        {
            switch (zoom)
            {
                case GanttInterfaceHelperClass.ZOOMUNIT.YEAR:
                    units++;
                    if (units >= 5)
                    {
                        return (false);
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:
                    zoom = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                    units = 1;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:
                    zoom = GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR;
                    units = 1;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:
                    zoom = GanttInterfaceHelperClass.ZOOMUNIT.QUARTER;
                    units = 1;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:
                    zoom = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
                    units = 1;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:
                    zoom = GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH;
                    units = 1;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.DAY:
                    zoom = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
                    units = 1;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:
                    if (units >= 12)
                    {
                        zoom = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
                        units = 1;
                    }
                    else if (units >= 6)
                    {
                        units = 12;
                    }
                    else
                    {
                        units = 6;
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:
                    if (units >= 30)
                    {
                        zoom = GanttInterfaceHelperClass.ZOOMUNIT.HOUR;
                        units = 1;
                    }
                    else if (units >= 20)
                    {
                        units = 30;
                    }
                    else if (units >= 10)
                    {
                        units = 20;
                    }
                    else if (units >= 5)
                    {
                        units = 10;
                    }
                    else
                    {
                        units = 5; // arbitrary 5-minute minimum
                    }
                    break;
            }
            return (true);
        }

        /// <summary>
        /// Steps one notch finer. From YEAR to DAY the unit count is halved with integer division
        /// (5 becomes 2) until it reaches 1, and then the next finer unit is taken with 1 unit,
        /// except that DAY becomes HOUR with 12. HOUR snaps down through 12, 6 and 1 and then
        /// becomes MINUTE with 30. MINUTE snaps down through 30, 20, 10 and 5; at 5 or fewer it
        /// sets 1 and returns false as the finest level.
        /// </summary>
        bool ZoomIn(ref GanttInterfaceHelperClass.ZOOMUNIT zoom, ref int units)
        {
            switch (zoom)
            {
                case GanttInterfaceHelperClass.ZOOMUNIT.YEAR:
                    if (units >= 2)
                    {
                        units = units / 2;
                    }
                    else
                    {
                        zoom = GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR;
                        units = 1;
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:
                    if (units >= 2)
                    {
                        units = units / 2;
                    }
                    else
                    {
                        zoom = GanttInterfaceHelperClass.ZOOMUNIT.QUARTER;
                        units = 1;
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:
                    if (units >= 2)
                    {
                        units = units / 2;
                    }
                    else
                    {
                        zoom = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
                        units = 1;
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:
                    if (units >= 2)
                    {
                        units = units / 2;
                    }
                    else
                    {
                        zoom = GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH;
                        units = 1;
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:
                    if (units >= 2)
                    {
                        units = units / 2;
                    }
                    else
                    {
                        zoom = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
                        units = 1;
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:
                    if (units >= 2)
                    {
                        units = units / 2;
                    }
                    else
                    {
                        zoom = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
                        units = 1;
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.DAY:
                    if (units >= 2)
                    {
                        units = units / 2;
                    }
                    else
                    {
                        zoom = GanttInterfaceHelperClass.ZOOMUNIT.HOUR;
                        units = 12;
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:
                    if (units > 12)
                    {
                        units = 12;
                    }
                    else if (units > 6)
                    {
                        units = 6;
                    }
                    else if (units > 1)
                    {
                        units = 1;
                    }
                    else
                    {
                        zoom = GanttInterfaceHelperClass.ZOOMUNIT.MINUTE;
                        units = 30;
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:
                    if (units > 60)
                    {
                        units = 30;
                    }
                    else if (units > 30)
                    {
                        units = 30;
                    }
                    else if (units > 20)
                    {
                        units = 20;
                    }
                    else if (units > 10)
                    {
                        units = 10;
                    }
                    else if (units > 5)
                    {
                        units = 5;
                    }
                    else
                    {
                        units = 1;
                        return (false); // arbitrary 1-minute minimum
                    }
                    break;
            }
            return (true);
        }

        /// <summary>
        /// Picks the zoom unit and the units per divider so the widest label fits in a block. For a
        /// candidate unit it computes the pixels one unit spans, then the smallest unit count whose
        /// block holds the label and the count that reaches the preferred width. Needing too many
        /// units moves to a coarser unit; a single unit wider than the preferred size moves finer,
        /// but never past ZLevel. The result is optionally rounded to a tidy count, clamped to
        /// MaxUnitsPerZoomLevel and stored in Zoom, UnitsPerDivider and the formatter.
        /// </summary>
        void AutoZoom(GanttInterfaceHelperClass.ZOOMUNIT ZLevel, int MinUnits, bool ScaleDownToFit, bool UsePreferredSizesOnAutoScale, bool RoundResultsToHumans)
        {
            if (!isValid)
            {
                return;
            }
            GanttInterfaceHelperClass.ZOOMUNIT z = Zoom;
            // Larger integer values are finer units, so this keeps the search from starting finer
            // than the caller's level.
            if ((int)z > (int)ZLevel)       // don't wanna start higher than the user-specified level
            {
                z = ZLevel;
            }
            TimeSpan VisibleInterval = new TimeSpan(EndVisibleDate.Ticks - StartVisibleDate.Ticks);
            // Pixels covered by one unit of z, using the longest length of that unit; for example,
            // DAY at 20 pixels per day gives 20.
            double PixelsPerCurrentInterval = GetZoomLevelWorstCaseTicks(z, 1) / TicksPerPixel;
            int MaxPixelsInZoomlevel, PreferredPixelsInZoomlevel;
            using (Graphics g = CreateGraphics())
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                // calculate divisor to find halves/quarters/eigths/tenths label length
                MaxPixelsInZoomlevel = (int)((int)Math.Max(formatter.MaxWidth(g, this.Font), MinimumRequiredBlockWidth) / PixelsPerCurrentInterval) + 1;
                // The line above turns label width into a unit count: label pixels divided by
                // pixels per unit, truncated, plus one, so a 45-pixel label at 20 pixels per day
                // needs (int)(45 / 20) + 1 = 3 days. This line does the same for the preferred
                // block width of the zoom unit.
                PreferredPixelsInZoomlevel = (int)(PreferredSizes[(int)z] / PixelsPerCurrentInterval) + 1;
                // Without scaling down, neither count may fall below the caller's minimum number
                // of units.
                if (!ScaleDownToFit)
                {
                    MaxPixelsInZoomlevel = Math.Max(MinUnits, MaxPixelsInZoomlevel);
                    PreferredPixelsInZoomlevel = Math.Max(MinUnits, PreferredPixelsInZoomlevel);
                }
                bool done = false;
                while (!done)
                {
                    // More units than the per-level limit would be needed, so the next coarser
                    // unit is tried; YEAR ends the search.
                    if (MaxPixelsInZoomlevel > MaxUnitsPerZoomLevel[(int)z])
                    {
                        if (z == GanttInterfaceHelperClass.ZOOMUNIT.YEAR)
                        {
                            done = true; // no bigger is possible
                            break;
                        }
                        z--;
                    }
                    else if (MaxPixelsInZoomlevel == 1 && PixelsPerCurrentInterval > PreferredSizes[(int)z] && ScaleDownToFit != false)
                    {
                        // The branch above is taken when one unit already suffices and is wider
                        // than the preferred size; it moves one unit finer unless z is MINUTE or
                        // already equals ZLevel.
                        if (z == GanttInterfaceHelperClass.ZOOMUNIT.MINUTE || (ScaleDownToFit && z == ZLevel))
                        {
                            done = true;
                            break;
                        }
                        z++;
                    }
                    else
                    {
                        done = true;
                        break;
                    }
                    // Each move reloads the formatter for the new unit, because label width and
                    // therefore both counts depend on it, and the three values are recomputed
                    // before the next pass.
                    if (Formatter.Apply2Zoom != z)
                    {
                        formatter = GanttDateTimeFormatter.GetDefaultZoomFormat(z, GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT);
                    }
                    PixelsPerCurrentInterval = GetZoomLevelWorstCaseTicks(z, 1) / TicksPerPixel;
                    MaxPixelsInZoomlevel = (int)((int)Math.Max(formatter.MaxWidth(g, this.Font), MinimumRequiredBlockWidth) / PixelsPerCurrentInterval) + 1;
                    PreferredPixelsInZoomlevel = (int)(PreferredSizes[(int)z] / PixelsPerCurrentInterval) + 1;
                }
                // Without preferred sizes, the rounding below aims at the minimum count instead.
                if (!UsePreferredSizesOnAutoScale)
                {
                    PreferredPixelsInZoomlevel = MaxPixelsInZoomlevel;
                }
                // GetBestFitInInterval replaces the count with a tidy multiple near the preferred
                // count; for example, 8 hours becomes 10.
                if (RoundResultsToHumans)
                {
                    MaxPixelsInZoomlevel = GetBestFitInInterval(z, MaxPixelsInZoomlevel, PreferredPixelsInZoomlevel);
                }
                // Final clamp to the per-level limit before the result is stored.
                MaxPixelsInZoomlevel = (int)Math.Min((int)MaxUnitsPerZoomLevel[(int)z], (int)MaxPixelsInZoomlevel);
                Zoom = z;
                UnitsPerDivider = MaxPixelsInZoomlevel;
                // The formatter is realigned to the final zoom, since the loop may have ended
                // without moving.
                if (Formatter.Apply2Zoom != Zoom)
                {
                    formatter = GanttDateTimeFormatter.GetDefaultZoomFormat(Zoom, GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT);
                }
            }
        }

        /// <summary>
        /// Rounds a unit count to a value readers expect for the zoom. Each unit passes GetFit five
        /// candidate step sizes, listed from most to least favoured, plus a tolerance. YEAR keeps
        /// the preferred count, and any unit not listed gets 1. For MONTH, QUARTER and HALFYEAR the
        /// tolerance is the preferred count itself.
        /// </summary>
        private int GetBestFitInInterval(GanttInterfaceHelperClass.ZOOMUNIT Z, int BestMinFitUpD, int BestPreferredFitUpD)
        {
            int test;
            switch (Z)
            {
                case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:
                    test = GetFit(MaxUnitsPerZoomLevel[(int)(Z)], BestMinFitUpD, BestPreferredFitUpD, 15, 20, 5, 2, 1, 2);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:
                    test= GetFit(MaxUnitsPerZoomLevel[(int)(Z)], BestMinFitUpD, BestPreferredFitUpD, 24, 12, 10, 6, 2, 3);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.DAY:
                    test = GetFit(MaxUnitsPerZoomLevel[(int)(Z)], BestMinFitUpD, BestPreferredFitUpD, 1, 2, 7, 14, 10, 1);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:
                    test = GetFit(MaxUnitsPerZoomLevel[(int)(Z)], BestMinFitUpD, BestPreferredFitUpD, 1, 2, 26, 12, 10, 4);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:
                    test = GetFit(MaxUnitsPerZoomLevel[(int)(Z)], BestMinFitUpD, BestPreferredFitUpD, 1, 3, 27, 18, 9, 6);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:
                    test = GetFit(MaxUnitsPerZoomLevel[(int)(Z)], BestMinFitUpD, BestPreferredFitUpD, 1, 24, 12, 6, 3, BestPreferredFitUpD);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:
                    test = GetFit(MaxUnitsPerZoomLevel[(int)(Z)], BestMinFitUpD, BestPreferredFitUpD, 1, 8, 6, 4, 2, BestPreferredFitUpD);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:
                    test = GetFit(MaxUnitsPerZoomLevel[(int)(Z)], BestMinFitUpD, BestPreferredFitUpD, 1, 16, 8, 4, 2, BestPreferredFitUpD);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.YEAR:
                    test = BestPreferredFitUpD;
                    break;
                default:
                    test = 1;
                    break;
            }
            return (test);
        }

        /// <summary>
        /// One candidate for GetFit: the divisor's position in the argument list as its priority,
        /// the unit count it produced, and that count's distance from the preferred count.
        /// </summary>
        struct FitStruct
        {
            public int Priority;
            public int DivisorValue;
            public int AbsoluteDivisorValue;
            public FitStruct(int P, int DVal, int DAbsVal)
            {
                Priority = P;
                DivisorValue = DVal;
                AbsoluteDivisorValue = DAbsVal;
            }
        }
        /// <summary>
        /// Runs GetOneFit for each divisor and sorts the candidates by distance from PrefVal. Among
        /// all candidates within TILT of the closest distance, it then picks the one with the
        /// lowest priority. Example for HOUR with MinVal 3, PrefVal 8 and MaxVal 50: divisors 24,
        /// 12, 10, 6 and 2 give 24, 12, 10, 6 and 8 at distances 16, 4, 2, 2 and 0. With TILT 3,
        /// distances up to 3 qualify, and of those 10 has the lowest priority, so 10 is returned.
        /// </summary>
        private int GetFit(int MaxVal, int MinVal, int PrefVal, int Divisor1, int Divisor2, int Divisor3, int Divisor4, int Divisor5, int TILT)
        {
            int Best1 = GetOneFit(MaxVal, MinVal, PrefVal, Divisor1);
            int Best2 = GetOneFit(MaxVal, MinVal, PrefVal, Divisor2);
            int Best3 = GetOneFit(MaxVal, MinVal, PrefVal, Divisor3);
            int Best4 = GetOneFit(MaxVal, MinVal, PrefVal, Divisor4);
            int Best5 = GetOneFit(MaxVal, MinVal, PrefVal, Divisor5);
            int Diff1 = Math.Abs(PrefVal - Best1);
            int Diff2 = Math.Abs(PrefVal - Best2);
            int Diff3 = Math.Abs(PrefVal - Best3);
            int Diff4 = Math.Abs(PrefVal - Best4);
            int Diff5 = Math.Abs(PrefVal - Best5);
            List<FitStruct> myFits = new List<FitStruct>();
            myFits.Add(new FitStruct(1, Best1, Diff1));
            myFits.Add(new FitStruct(2, Best2, Diff2));
            myFits.Add(new FitStruct(3, Best3, Diff3));
            myFits.Add(new FitStruct(4, Best4, Diff4));
            myFits.Add(new FitStruct(5, Best5, Diff5));
            myFits.Sort(delegate(FitStruct t, FitStruct t2)
            {
                return t.AbsoluteDivisorValue.CompareTo(t2.AbsoluteDivisorValue);
            });
            FitStruct ClosestFit = myFits[0];
            int BestDifference = ClosestFit.AbsoluteDivisorValue;
            // The loop stops at the first candidate beyond the tolerance; because the list is
            // sorted, no later candidate can qualify.
            foreach (FitStruct t in myFits)
            {
                if (t.AbsoluteDivisorValue > (BestDifference + TILT))
                {
                    break;
                }
                if (t.Priority < ClosestFit.Priority)
                {
                    ClosestFit = t;
                }
            }
            return ClosestFit.DivisorValue;
        }

        /// <summary>
        /// Rounds PrefVal down to a multiple of Divisor1, moves up one step if that is below MinVal
        /// or if the next multiple is closer to PrefVal, and adds 5000 whenever the value exceeds
        /// MaxVal so that GetFit ranks it far away. Example: PrefVal 8 with divisor 6 gives 6, and
        /// 12 would be farther away, so 6 is kept.
        /// </summary>
        private int GetOneFit(int MaxVal, int MinVal, int PrefVal, int Divisor1)
        {
            int test1 = (PrefVal - PrefVal % Divisor1); // candidate, over/under preferred size
            if (test1 < MinVal)
            {
                test1 += Divisor1;
            }
            if (test1 > MaxVal)
            {
                test1 += 5000; // force bad value 
            }
            if (Math.Abs(PrefVal - test1) > Math.Abs(PrefVal - (test1 + Divisor1)))
            {
                test1 += Divisor1;
            }
            if (test1 > MaxVal)
            {
                test1 += 5000; // force bad value 
            }
            return(test1);
        }

        /// <summary>
        /// Chooses an end date so that the control width holds as many blocks as labels fit. The
        /// label width plus one pixel is the space per block, and each block spans the longest
        /// length of UnitsPerDivider zoom units. Example: DAY, 2 units, a 49-pixel label and a
        /// 500-pixel control give 500 / 50 = 10 blocks of 2 days, so the end is 20 days after the
        /// start. On any exception the current end is kept.
        /// </summary>
        DateTime ScaleEndDate()
        {
            try
            {
                using (Graphics g = CreateGraphics())
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    double myWidth = Math.Max(formatter.MaxWidth(g, this.Font), MinimumRequiredBlockWidth) + 1;
                    long Ticks4BiggestBlock = GetZoomLevelWorstCaseTicks(Zoom, UnitsPerDivider);
                    TimeSpan VisibleInterval = new TimeSpan((long)(Ticks4BiggestBlock * Width / myWidth));
                    DateTime new_end_date = StartVisibleDate.AddTicks(VisibleInterval.Ticks);
                    return new_end_date;
                }
            }
            catch (Exception)
            {
                return EndVisibleDate;
            }
        }

        /// <summary>
        /// Longest span of ZU units of zoom Z in ticks, counting a year as 365 days, a half year as
        /// 184, a quarter as 92, a month as 31 and a TRIMONTH as 11. It is used wherever a block
        /// width must be assumed before real dates are known. Any other zoom value gives 0.
        /// </summary>
        long GetZoomLevelWorstCaseTicks(GanttInterfaceHelperClass.ZOOMUNIT Z, int ZU)
        {
            switch (Z)
            {
                case GanttInterfaceHelperClass.ZOOMUNIT.YEAR:
                    return (new TimeSpan(365, 0, 0, 0, 0).Ticks * ZU);
                case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:
                    return (new TimeSpan(184, 0, 0, 0, 0).Ticks * ZU);
                case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:
                    return (new TimeSpan(92, 0, 0, 0, 0).Ticks * ZU);
                case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:
                    return (new TimeSpan(31, 0, 0, 0, 0).Ticks * ZU);
                case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:
                    return (new TimeSpan(11, 0, 0, 0, 0).Ticks * ZU);
                case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:
                    return (new TimeSpan(7, 0, 0, 0, 0).Ticks * ZU);
                case GanttInterfaceHelperClass.ZOOMUNIT.DAY:
                    return (new TimeSpan(1, 0, 0, 0, 0).Ticks * ZU);
                case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:
                    return (new TimeSpan(0, 1, 0, 0, 0).Ticks * ZU);
                case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:
                    return (new TimeSpan(0, 0, 1, 0, 0).Ticks * ZU);
            }
            return (0);
        }

        void GenerateInternalList()
        {
            if (!isValid)
            {
                return;
            }
            BlockList = BuildBlockList(PreStartDate, StartVisibleDate, PostEndDate);
        }

        /// <summary>
        /// Returns source plus the whole number of periods of UnitsPerDivider zoom units that fit
        /// before target, with the period length measured once from source. Example: DAY with 1
        /// unit, source at midnight on day 1 and target at noon on day 3 give midnight on day 3.
        /// When target is at or before source, the result is one period after source.
        /// </summary>
        DateTime RoundDateToNearestPreDate(DateTime source, DateTime target)
        {
            if (!isValid)
            {
                return(target);
            }
            TimeSpan OffsetFromSourceToTarget = new TimeSpan(target.Ticks - source.Ticks);
            TimeSpan PeriodLength = new TimeSpan(GanttInterfaceHelperClass.AddToPeriod(Zoom, source, UnitsPerDivider).Ticks - source.Ticks);
            int blocks = 0;
            // With a zero period length, or a target at or before source, the block count stays 0.
            if (PeriodLength.Ticks != 0 && OffsetFromSourceToTarget.Ticks / PeriodLength.Ticks > 0)
            {
                blocks = (int)(OffsetFromSourceToTarget.Ticks / PeriodLength.Ticks);
            }
            if (OffsetFromSourceToTarget.Ticks > 0)
            {
                return (source.AddTicks(PeriodLength.Ticks * blocks));
            }
            else
            {
                return (source.AddTicks(PeriodLength.Ticks * (blocks + 1)));
            }
        }

        /// <summary>
        /// Finds the divider boundary at or before FirstDate. With more than one unit per divider,
        /// it walks from CalculatedFix in whole dividers toward FirstDate until it passes it, then
        /// steps back once if it walked forward. Example: DAY with 3 units and the anchor on day 1,
        /// FirstDate day 8: the walk visits days 4, 7 and 10, then steps back to day 7. With one
        /// unit, it simply rounds FirstDate down to the start of its unit.
        /// </summary>
        DateTime CalculatePreviousZoomTime(DateTime FirstDate)
        {
            DateTime temp = CalculatedFix;
            if (UnitsPerDivider > 1)
            {
                int direction = 1;
                if (CalculatedFix > FirstDate)
                {
                    direction = -1;
                }
                TimeSpan Interval = new TimeSpan(FirstDate.Ticks - temp.Ticks);
                // calculate fix
                while ((direction == 1 && temp <= FirstDate) || (direction == -1 && temp >= FirstDate))
                {
                    temp = GanttInterfaceHelperClass.AddToPeriod(Zoom, temp, UnitsPerDivider * direction);
                }
                if (direction == 1)
                {
                    temp = GanttInterfaceHelperClass.AddToPeriod(Zoom, temp, -UnitsPerDivider);
                }
            }
            else
            {
                temp = FirstDate;
                temp = CalculatePrePostDates(temp, endVisibleDate).Date1;
            }
            return (temp);
        }
        /// <summary>
        /// Mirrors CalculatePreviousZoomTime to find the boundary after FirstDate. Walking forward,
        /// it stops at the first boundary strictly after FirstDate; walking backward, it stops just
        /// past FirstDate and steps forward once, giving the first boundary at or after it. In the
        /// same example, day 8 gives day 10. With one unit, it rounds down to the start of
        /// FirstDate's unit and adds one unit.
        /// </summary>
        DateTime CalculateNextZoomTime(DateTime FirstDate)
        {
            DateTime temp = CalculatedFix;
            if (UnitsPerDivider > 1)
            {
                int direction = 1;
                if (CalculatedFix > FirstDate)
                {
                    direction = -1;
                }
                TimeSpan Interval = new TimeSpan(FirstDate.Ticks - temp.Ticks);
                // calculate fix
                while ((direction == 1 && temp <= FirstDate) || (direction == -1 && temp >= FirstDate))
                { 
                    temp = GanttInterfaceHelperClass.AddToPeriod(Zoom, temp, UnitsPerDivider * direction);
                }
                if (direction == -1)
                {
                    temp = GanttInterfaceHelperClass.AddToPeriod(Zoom, temp, UnitsPerDivider);
                }
            }
            else
            {
                temp = FirstDate;
                temp = CalculatePrePostDates(temp, endVisibleDate).Date1;
                temp = GanttInterfaceHelperClass.AddToPeriod(Zoom, temp, UnitsPerDivider);
            }
            return (temp);
        }

        /// <summary>
        /// Counts dividers between two dates under the current zoom. The range is first widened to
        /// whole units; calendar units count the difference between the first and last unit's
        /// fields, and time units use the span length. The total is divided by unitsPerDivider,
        /// truncated, and kept at a minimum of 1. Example: MONTH with 1 unit, from the 15th of
        /// month 1 to the 2nd of month 3, gives 3 − 1 = 2.
        /// </summary>
        public int GetNumberOfDividers(DateTime SDate, DateTime EDate)
        {
            DateRange r = CalculatePrePostDates(SDate, EDate);
            TimeSpan span = new TimeSpan(r.Date2.Ticks - r.Date1.Ticks);
            double TotalDividersCount = 0;

            switch (Zoom)
            {
                case GanttInterfaceHelperClass.ZOOMUNIT.YEAR:
                    TotalDividersCount = r.Date2.Year - r.Date1.Year;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:
                    TotalDividersCount += (r.Date2.Month - r.Date1.Month) / 6;
                    TotalDividersCount += (r.Date2.Year - r.Date1.Year) * 2;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:
                    TotalDividersCount += (r.Date2.Month - r.Date1.Month) / 3;
                    TotalDividersCount += (r.Date2.Year - r.Date1.Year) * 4;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:
                    TotalDividersCount += r.Date2.Month - r.Date1.Month;
                    TotalDividersCount += (r.Date2.Year - r.Date1.Year) * 12;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:
                    TotalDividersCount += (r.Date2.Year - r.Date1.Year) * 3 * 12;
                    TotalDividersCount += (r.Date2.Month - r.Date1.Month) * 3;
                    // TRIMONTH counts three periods per month, plus one for each ten days between
                    // the start and end days, using integer division.
                    TotalDividersCount += (r.Date2.Day - r.Date1.Day) / 10;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:
                    TotalDividersCount = span.TotalDays / 7;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.DAY:
                    TotalDividersCount = span.TotalDays;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:
                    TotalDividersCount = span.TotalHours;
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:
                    TotalDividersCount = span.TotalMinutes;
                    break;
            }
            TotalDividersCount /= unitsPerDivider;
            return ((int)Math.Max(1d, TotalDividersCount));
        }

        /// <summary>
        /// Date1 is the start of the first unit and Date2 the end of the last unit, as filled in by
        /// CalculatePrePostDates.
        /// </summary>
        struct DateRange
        {
            public DateTime Date1, Date2;
        }

        /// <summary>
        /// Widens SDate back to the start of its zoom unit and EDate forward to the end of its
        /// unit. The result depends on the current Zoom, and both dates come back unchanged when
        /// the visible window is invalid or the zoom is not handled.
        /// </summary>
        DateRange CalculatePrePostDates(DateTime SDate, DateTime EDate)
        {
            DateRange r = new DateRange();
            r.Date1 = SDate;
            r.Date2 = EDate;
            if (!isValid)
            {
                return (r);
            }
            switch (Zoom)
            {
                case GanttInterfaceHelperClass.ZOOMUNIT.YEAR:
                    // YEAR runs from midnight on the first day of the start year to the last
                    // millisecond of the end year.
                    r.Date1 = new DateTime(SDate.Year, 1, 1, 0, 0, 0, 0); // past start of year
                    r.Date2 = new DateTime(EDate.Year, 12, 31, 23, 59, 59, 999); // past end of year
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:
                    {
                        int temp;
                        // Month / 7 * 6 is 0 for months 1 to 6 and 6 for months 7 to 12, so half
                        // years start in month 1 or 7 and end in month 6 or 12.
                        temp = SDate.Month / 7 * 6;
                        r.Date1 = new DateTime(SDate.Year, 1 + temp, 1, 0, 0, 0, 0);
                        temp = EDate.Month / 7 * 6;
                        r.Date2 = new DateTime(EDate.Year, 6 + temp, DateTime.DaysInMonth(EDate.Year, 6 + temp), 23, 59, 59, 999);
                        break;
                    }
                case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:
                    {
                        int temp;
                        // (Month − 1) / 3 * 3 maps months 1 to 12 onto 0, 3, 6 or 9, so quarters
                        // start in months 1, 4, 7 or 10; for example, month 5 gives 3 and a start
                        // in month 4.
                        temp = (SDate.Month - 1) / 3 * 3; // months start at zero
                        r.Date1 = new DateTime(SDate.Year, 1 + temp, 1, 0, 0, 0, 0);
                        temp = (EDate.Month - 1) / 3 * 3;
                        r.Date2 = new DateTime(EDate.Year, 3 + temp, DateTime.DaysInMonth(EDate.Year, 3 + temp), 23, 59, 59, 999);
                        break;
                    }
                case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:
                    r.Date1 = new DateTime(SDate.Year, SDate.Month, 1, 0, 0, 0, 0);
                    r.Date2 = new DateTime(EDate.Year, EDate.Month, DateTime.DaysInMonth(EDate.Year, EDate.Month), 23, 59, 59, 999);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:
                    // TRIMONTH splits each month into periods starting on days 1, 11 and 21.
                    if (SDate.Day >= 21)
                    {
                        r.Date1 = new DateTime(SDate.Year, SDate.Month, 21);
                    }
                    else if (SDate.Day >= 11)
                    {
                        r.Date1 = new DateTime(SDate.Year, SDate.Month, 11);
                    }
                    else
                    {
                        r.Date1 = new DateTime(SDate.Year, SDate.Month, 1);
                    }
                    // End dates are pushed to the end of their period, while a date exactly at
                    // midnight on day 11 or 21 stays with the earlier period. Example: 10:00 on
                    // day 15 ends at 23:59:59.999 on day 21.
                    if ((EDate.Day > 21) || ((EDate.Day == 21 && EDate != EDate.Date) || (EDate.Day == 1 && EDate == EDate.Date)))
                    {
                        DateTime temp1 = new DateTime(EDate.Year, EDate.Month, 1, 23,59,59,999);
                        DateTime temp2 = temp1.AddMonths(1);
                        r.Date2 = temp2.AddTicks(-1);
                    }
                    else if ((EDate.Day > 11) || ((EDate.Day == 11 && EDate != EDate.Date)))
                    {
                        r.Date2 = new DateTime(EDate.Year, EDate.Month, 21, 23, 59, 59, 999);
                    }
                    else
                    {
                        r.Date2 = new DateTime(EDate.Year, EDate.Month, 11, 23, 59, 59, 999);
                    }
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:
                    {
                        int temp;
                        // Moves the start back to the first day of the week set by the current
                        // culture, and the end to six days after the start of its own week.
                        temp = GetDayOfWeekOffset(SDate.DayOfWeek);
                        r.Date1 = new DateTime(SDate.Year, SDate.Month, SDate.Day, 0, 0, 0, 0).AddDays(temp);
                        temp = GetDayOfWeekOffset(EDate.DayOfWeek) + 6;
                        r.Date2 = new DateTime(EDate.Year, EDate.Month, EDate.Day, 23, 59, 59, 999).AddDays(temp);
                        break;
                    }
                case GanttInterfaceHelperClass.ZOOMUNIT.DAY:
                    r.Date1 = new DateTime(SDate.Year, SDate.Month, SDate.Day, 0, 0, 0, 0);
                    r.Date2 = new DateTime(EDate.Year, EDate.Month, EDate.Day, 23, 59, 59, 999);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:
                    r.Date1 = new DateTime(SDate.Year, SDate.Month, SDate.Day, SDate.Hour, 0, 0, 0);
                    r.Date2 = new DateTime(EDate.Year, EDate.Month, EDate.Day, EDate.Hour, 59, 59, 999);
                    break;
                case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:
                    r.Date1 = new DateTime(SDate.Year, SDate.Month, SDate.Day, SDate.Hour, SDate.Minute, 0, 0);
                    r.Date2 = new DateTime(EDate.Year, EDate.Month, EDate.Day, EDate.Hour, EDate.Minute, 59, 999);
                    break;
                default:
                    return (r);
            }
            return (r);
        }

        /// <summary>
        /// Days to add to reach the culture's first day of the week, always between −6 and 0.
        /// Example: with weeks starting on Monday, a Sunday gives 1 − 0 = 1, which is reduced to
        /// −6, and a Wednesday gives −2.
        /// </summary>
        int GetDayOfWeekOffset(DayOfWeek DoW)
        {
            DayOfWeek FirstDayOfWeek = DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;
            int offset = -(int)DoW;
            offset += (int)FirstDayOfWeek;
            if (offset > 0)
            {
                offset -= 7;
            }
            return offset;
        }

        /// <summary>
        /// Builds blocks from PDate until the pointer reaches EDate. The first block sits at the
        /// pixel offset of PDate from SDate, which is negative when PDate is earlier. Each block is
        /// labelled with its start date, and its end becomes the next block's start. Example: DAY
        /// with 1 unit at 20 pixels per day, with PDate one day before SDate, gives blocks at −20,
        /// 0, 20 and so on.
        /// </summary>
        List<BlockInfo> BuildBlockList(DateTime PDate, DateTime SDate, DateTime EDate)
        {
            List<BlockInfo> newBlockList = new List<BlockInfo>();
            string text = String.Empty;
            double BlockLocation = 0 - (((SDate.Ticks - PDate.Ticks) / TicksPerPixel));
            DateTime PointerDate = PDate;
            DateTime CalcDate = PDate;
            TimeSpan Interval = new TimeSpan(GanttInterfaceHelperClass.AddToPeriod(Zoom, PointerDate, UnitsPerDivider).Ticks - PointerDate.Ticks);
            double BlockWidth = (Interval.Ticks / TicksPerPixel);
            // For zooms coarser than WEEK, each block's width is measured from its own period
            // because months and years differ; from WEEK down, the width of the first interval is
            // reused for every block.
            while (PointerDate.Ticks < EDate.Ticks)
            {
                if (!UseFixedCalculationOK)
                {
                    BlockWidth = CalculateNextVariableDate(ref CalcDate);
                }
                else
                {
                    CalcDate = GanttInterfaceHelperClass.AddToPeriod(Zoom, CalcDate, UnitsPerDivider);
                }
                text = NameDateTime(PointerDate);
                newBlockList.Add(new BlockInfo(text, BlockLocation, BlockWidth, PointerDate, CalcDate));
                BlockLocation += BlockWidth;
                PointerDate = CalcDate;
            }
            return (newBlockList);
        }

        /// <summary>
        /// Returns the pixel width of the UnitsPerDivider period starting at SDate, and advances
        /// SDate to that period's end.
        /// </summary>
        double CalculateNextVariableDate(ref DateTime SDate)
        {
            TimeSpan Interval = new TimeSpan(GanttInterfaceHelperClass.AddToPeriod(Zoom, SDate, UnitsPerDivider).Ticks - SDate.Ticks);
            double BlockWidth = (Interval.Ticks / TicksPerPixel);
            SDate = GanttInterfaceHelperClass.AddToPeriod(Zoom, SDate, UnitsPerDivider);
            return (BlockWidth);
        }

        /// <summary>
        /// Advances SDate by the given number of zoom units without measuring any width.
        /// </summary>
        void CalculateNextFixedDate(ref DateTime SDate, int NumberOfUnitsPerBlock)
        {
            SDate = GanttInterfaceHelperClass.AddToPeriod(Zoom, SDate, NumberOfUnitsPerBlock);
        }

        /// <summary>
        /// Formatting failures are logged and give an empty label, so one bad date does not stop a
        /// block list from being built.
        /// </summary>
        string NameDateTime(DateTime DatePointer)
        {
            try
            {
                return (GanttDateTimeFormatter.DateFormat(DatePointer, StartProjectDate, EndProjectDate, Formatter));
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            return (String.Empty);
        }

        // Conversion methods
        public int ConvertDateToPixel(DateTime DT)
        {
            // Truncates the pixel offset computed by ConvertDateToPixelD.
            return ((int)ConvertDateToPixelD(DT));
        }

        public double ConvertDateToPixelD(DateTime DT)
        {
            // Offset of DT from the visible start at the current scale, capped at 60000 pixels on
            // the right; dates before the start give negative values. Example: at 20 pixels per
            // day, a date three days after the start gives 60.
            double tempo = (double)((DT.Ticks - StartVisibleDate.Ticks) / TicksPerPixel);
            if (tempo > 60000)
            {
                return (60000);
            }
            return (tempo);
        }

        // ovveride painting
        protected override void OnPaint(PaintEventArgs e)
        {
            // In the designer only an outline is drawn, and the block list is not painted.
            if (this.DesignMode)
            {
                e.Graphics.DrawRectangle(Pens.Black, this.ClientRectangle.Left, this.ClientRectangle.Top, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                return;
            }
            base.OnPaint(e);
            DoPaint(e.Graphics);
        }

        public void DoPaint(Graphics g)
        {
            // Resets the rescale mode on every paint; see RescaleBehavior.
            RescaleBehavior = RESCALE_BEHAVIOR.ADD_DELETE_DIVIDERS;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            SolidBrush textBrush = new SolidBrush(this.ForeColor);
            SolidBrush backBrush = new SolidBrush(this.BackColor);
            // Each block gets its background, a single-line label laid out within the block's
            // rectangle and offset by the control's padding, and, when tick lines are on, a gray
            // outline whose left edge is the divider the mouse handlers detect.
            foreach (BlockInfo t in BlockList)
            {
                g.FillRectangle(backBrush, (float)t.LeftPos, 0, (float)t.LeftPos + (float)t.Width, (float)this.Height);
                SizeF textsize = g.MeasureString(t.Text, this.Font);
                RectangleF r = new RectangleF((float)t.LeftPos + this.Padding.Left, (float)(this.Padding.Top - 1), (float)t.Width, this.Height);
                StringFormat myStringFormat = new StringFormat(StringFormatFlags.NoWrap);
                switch (Alignment)
                {
                    case GanttInterfaceHelperClass.Alignments.Left:
                        myStringFormat.Alignment = StringAlignment.Near;
                        break;
                    case GanttInterfaceHelperClass.Alignments.Center:
                        myStringFormat.Alignment = StringAlignment.Center;
                        break;
                    case GanttInterfaceHelperClass.Alignments.Right:
                        myStringFormat.Alignment = StringAlignment.Far;
                        break;
                }
                // Printing can route labels through the outputter; otherwise they are drawn
                // straight onto the Graphics.
                if (this.TextOutputter != null)
                {
                    TextOutputter.DrawString(g, t.Text, this.Font, Brushes.Black, r, myStringFormat);
                }
                else
                {
                    g.DrawString(t.Text, this.Font, Brushes.Black, r, myStringFormat);
                }
                myStringFormat.Dispose();
                if (this.ShowTickLines)
                {
                    g.DrawRectangle(Pens.Gray, (float)t.LeftPos, 0, (float)t.Width, (float)this.Height - 1);
                }
            }
            // draw top/bottom border lines
            g.DrawLine(Pens.Gray, 0, 0, (float)this.Width, 0);
            // The bottom border sits on pixel row Height − 1, so it stays inside the control, and
            // both borders are drawn after the blocks so they stay on top.
            g.DrawLine(Pens.Gray, 0, (float)this.Height-1, (float)this.Width, (float)this.Height-1);
            textBrush.Dispose();
            backBrush.Dispose();
        }

        void CalendarHeaderControl_MouseHover(object sender, EventArgs e)
        {
        }

        void CalendarHeaderControl_MouseLeave(object sender, EventArgs e)
        {
            // Only the cursor this control set is reset, leaving any other cursor alone.
            if (this.Cursor == Cursors.VSplit)
            {
                this.Cursor = Cursors.Default;
            }
            MouseOnDivider = false;
        }

        /// <summary>
        /// True while the pointer is within one pixel of a block's left edge; the double-click
        /// handler checks it.
        /// </summary>
        bool MouseOnDivider = false;
        void CalendarHeaderControl_MouseMove(object sender, MouseEventArgs e)
        {
            bool tempbool = false;
            if (BlockList != null && BlockList.Count > 0)
            {
                foreach (BlockInfo bl in BlockList)
                {
                    // A divider is hit when X is within one pixel of a block's left edge, so a
                    // 3-pixel band around each left edge counts.
                    if (e.X <= bl.LeftPos + 1 && e.X >= bl.LeftPos - 1)
                    {
                        tempbool = true;
                        break;
                    }
                }
            }
            this.Cursor = (tempbool) ? Cursors.VSplit : Cursors.Default;
            MouseOnDivider = tempbool;
        }

        void CalendarHeaderControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Raises OnColumnDividerDoubleClick only for left-button double clicks on a divider,
            // passing the mouse arguments along.
            if (MouseOnDivider && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.OnColumnDividerDoubleClick != null)
                {
                    OnColumnDividerDoubleClick(this, e);
                }
            }
        }

        /// <summary>
        /// Raised by the double-click handler, with the MouseEventArgs passed as the EventArgs.
        /// </summary>
        public event EventHandler OnColumnDividerDoubleClick;

        #region IPrintable Members

        /// <summary>
        /// Each block's left edge in whole pixels, one entry per block; null if building the list
        /// throws.
        /// </summary>
        public List<int> GetDividerPositions()
        {
            try
            {
                return (BlockList.ConvertAll<int>(T => T.getLeftPosInt()));
            }
            catch
            {
                return (null);
            }
        }

        /// <summary>
        /// The start date of every block plus the end date of the last one, so n blocks give n + 1
        /// dates; with no blocks the index throws and null is returned.
        /// </summary>
        public List<DateTime> GetDividerDays()
        {
            try
            {
                List<DateTime> x = (BlockList.ConvertAll<DateTime>(T => T.LeftDateTime));
                x.Add(BlockList[BlockList.Count - 1].RightDateTime);
                return (x);
            }
            catch
            {
                return (null);
            }
        }

        

        #endregion

        /// <summary>
        /// Adjusts the blocks after the control width changes. In SCALE_VISIBLE_INTERVAL mode the
        /// list is rebuilt for the same dates, so blocks stretch or shrink. Otherwise the scale is
        /// kept: either blocks starting beyond the new width are dropped, or blocks are appended
        /// until the right edge is covered, and the visible end is recomputed from the new width.
        /// </summary>
        public void ResizeHeader()
        {
            if (BlockList.Count == 0)
            {
                return;
            }
            if (RescaleBehavior == RESCALE_BEHAVIOR.SCALE_VISIBLE_INTERVAL)
            {
                GenerateInternalList();
                return;
            }
            int PositionToMatch = 0;
            for (int i = 0; i < BlockList.Count; i++)
            {
                // Finds the first block whose left edge lies past the width; 0 is also the value
                // when no block does.
                if (BlockList[i].LeftPos > Width)
                {
                    PositionToMatch = i;
                    break;
                }
            }
            // now, do we need to cover up blocks just hanging out there?
            if (PositionToMatch != 0)
            {
                // Drops that block and every block after it.
                BlockList.RemoveRange(PositionToMatch, BlockList.Count - PositionToMatch);
                // The first block's ticks per pixel times the new width gives the new visible
                // span, which keeps TicksPerPixel at that block's scale for widths of 30 pixels or
                // more. Example: a one-day block 20 pixels wide on a 700-pixel control gives 35
                // days.
                TimeSpan VisibleInterval = new TimeSpan((long)(Width * ((BlockList[0].RightDateTime.Ticks - BlockList[0].LeftDateTime.Ticks) / BlockList[0].Width)));
                EndVisibleDate = StartVisibleDate.Add(VisibleInterval);
                PostEndDate = CalculateNextZoomTime(EndVisibleDate);
            }
            else
            {
                // Same scale-preserving end date as in the branch above.
                TimeSpan VisibleInterval = new TimeSpan((long)(Width * ((BlockList[0].RightDateTime.Ticks - BlockList[0].LeftDateTime.Ticks) / BlockList[0].Width)));
                EndVisibleDate = StartVisibleDate.Add(VisibleInterval);
                PostEndDate = CalculateNextZoomTime(EndVisibleDate);
                // Appends blocks, each sized at the kept scale, until the last block's right edge
                // reaches the width.
                while ((BlockList[BlockList.Count - 1].LeftPos + BlockList[BlockList.Count - 1].Width) < Width)
                {
                    AddOneDividerOnRight();
                }
            }
            return;
        }

        /// <summary>
        /// Scrolls by a date offset. Start and end shift by DestStartDate minus the current start,
        /// ignoring zero shifts and any that would go before MinDate or past MaxDate. Initialize
        /// then reruns with the current zoom and units and every option off, which rebuilds the
        /// whole block list.
        /// </summary>
        public void DoScroll(DateTime DestStartDate)
        {
            TimeSpan i = new TimeSpan(DestStartDate.Ticks - StartVisibleDate.Ticks);
            if (i.Ticks == 0 || DestStartDate < GanttInterfaceHelperClass.MinDate || (endVisibleDate.Add(i) > GanttInterfaceHelperClass.MaxDate))
            {
                return;
            }
            StartVisibleDate = DestStartDate;
            EndVisibleDate = endVisibleDate.Add(i);
            this.Initialize(DestStartDate, EndVisibleDate, Zoom, UnitsPerDivider, false, false, false, false, false, false);
        }

        /// <summary>
        /// Appends a block after the last one. It starts at the last block's end date and right
        /// pixel edge, spans UnitsPerDivider zoom units, and takes its width from the current
        /// TicksPerPixel.
        /// </summary>
        private void AddOneDividerOnRight()
        {
            BlockInfo target = BlockList[BlockList.Count - 1];
            DateTime NextDate = target.RightDateTime;
            NextDate = GanttInterfaceHelperClass.AddToPeriod(Zoom, NextDate, UnitsPerDivider);
            string text = NameDateTime(target.RightDateTime);
            double BlockWidth = (NextDate.Ticks - target.RightDateTime.Ticks) / TicksPerPixel;
            BlockList.Add(new BlockInfo(text, target.LeftPos + target.Width, BlockWidth, target.RightDateTime, NextDate));
        }

        /// <summary>
        /// Inserts a block before the first one, spanning UnitsPerDivider units back from its start
        /// date and placed so that its right edge meets the first block's left edge.
        /// </summary>
        private void AddOneDividerOnLeft()
        {
            BlockInfo target = BlockList[0];
            DateTime NextDate = target.LeftDateTime;
            NextDate = GanttInterfaceHelperClass.AddToPeriod(Zoom, NextDate, -UnitsPerDivider);
            string text = NameDateTime(NextDate);
            double BlockWidth = (target.LeftDateTime.Ticks - NextDate.Ticks) / TicksPerPixel;
            BlockList.Insert(0, new BlockInfo(text, target.LeftPos - BlockWidth, BlockWidth, NextDate, target.LeftDateTime));
        }

        /// <summary>
        /// Scrolls by whole dividers and returns the new start, or the old start when the move is
        /// refused. The start moves by Steps × UnitsPerDivider zoom units, and the end moves by the
        /// same number of ticks.
        /// </summary>
        public DateTime DoScroll(int Steps)
        {
            if (Steps == 0)
            {
                return (StartVisibleDate);
            }

            DateTime new_start_date = DateTime.MinValue;
            DateTime new_end_date = DateTime.MinValue;
            new_start_date = GanttInterfaceHelperClass.AddToPeriod(Zoom, StartVisibleDate, Steps * UnitsPerDivider);

            TimeSpan Offset = new TimeSpan(new_start_date.Ticks - StartVisibleDate.Ticks);
            new_end_date = EndVisibleDate.Add(Offset);
            // The window may not start before MinDate or end after MaxDate; a refused move changes
            // no state.
            if (new_start_date < GanttInterfaceHelperClass.MinDate || new_end_date > GanttInterfaceHelperClass.MaxDate)
            {
                return (StartVisibleDate); // start boundary or end boundary hit
            }
            // The bounds are shifted before the rebuild branch below, which builds the new list
            // from them.
            PreStartDate = GanttInterfaceHelperClass.AddToPeriod(Zoom, PreStartDate, Steps * UnitsPerDivider);
            PostEndDate = GanttInterfaceHelperClass.AddToPeriod(Zoom, PostEndDate, Steps * UnitsPerDivider);
            // Jumps past the current window, more steps than there are blocks, or an empty list
            // are handled by rebuilding from the new dates instead of shifting blocks.
            if ((Steps > 0 && new_start_date > EndVisibleDate) || ( 
                  (Steps < 0 && new_end_date < startVisibleDate) || ( 
                    (Steps > BlockList.Count || BlockList.Count == 0))))
            {
                startVisibleDate = new_start_date;
                endVisibleDate = new_end_date;
                GenerateInternalList();
                return (StartVisibleDate);
            }

            // The shifted list is laid out from the old first block's position, so the pixel grid
            // stays in place while the dates move underneath it.
            double MarkerPos = BlockList[0].LeftPos;
            // For Steps = 2 with ten blocks, two blocks are appended and the first two removed, so
            // the count stays at ten; negative steps do the reverse at the other end.
            if (Steps >= 0)
            {
                for (int i = 0; i < Steps; i++)
                {
                    AddOneDividerOnRight();
                }
                BlockList.RemoveRange(0, Steps); // remove old labels
            }
            else
            {
                for (int i = 0; i < -Steps; i++)
                {
                    AddOneDividerOnLeft();
                }
                BlockList.RemoveRange(BlockList.Count + Steps, -Steps);
            }
            // Because BlockInfo is a struct, each entry is copied, given its new LeftPos and
            // stored back; positions accumulate block widths starting from MarkerPos.
            for (int i = 0; i < BlockList.Count; i++)
            {
                BlockInfo t = BlockList[i];
                t.LeftPos = MarkerPos;
                MarkerPos += t.Width;
                BlockList[i] = t;

            }
            startVisibleDate = new_start_date;
            endVisibleDate = new_end_date;
            Invalidate();
            return (startVisibleDate);
        }

        #region HeaderDong
        public int GetTotalDividers()
        {
            // Counts dividers across the current visible window.
            return (GetNumberOfDividers(StartVisibleDate, EndVisibleDate));
        }

        public double GetScale()
        {
            // Returns the current ticks per pixel, or 0 when the window is invalid.
            return(TicksPerPixel);
        }

        #endregion

        #region IPrintable Members


        /// <summary>
        /// Paints the header onto a print surface at the control's location. The origin moves to
        /// Location, drawing is clipped to the control's size, the background is filled and DoPaint
        /// draws the blocks. The translation and the previous clip are then restored so later
        /// drawing on g is unaffected.
        /// </summary>
        public void Print(Graphics g)
        {
            using (SolidBrush myback = new SolidBrush(BackColor))
            {
                Region old_region = g.Clip;
                g.TranslateTransform(Location.X, Location.Y);
                g.SetClip(new RectangleF(0, 0, Size.Width, Size.Height));
                g.FillRectangle(myback, new Rectangle(0, 0, Width, Height));
                DoPaint(g);
                g.TranslateTransform(-Location.X, -Location.Y);
                g.SetClip(old_region, CombineMode.Replace);
            }
        }

        #endregion
    }
}
