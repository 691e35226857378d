using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// One saved Gantt chart view. Each timescale tier (top, middle, bottom) has its own units,
    /// unit count, alignment, tick lines and format. Only the top and middle tiers have an on/off
    /// flag.
    /// </summary>
    public class DMPGanttView
    {
        public int ID;
        public string Name = string.Empty;
        public bool ShowInMenu = true;
        /// <summary>
        /// The DMP that this DMP Gantt View pertains to.
        /// </summary>
        public DataManagerProject DMP;
        /// <summary>
        /// The task table to be applied when this gantt view is opened.  Defaults to the Entry table.
        /// </summary>
        public string DefaultTaskTable = "Entry";
        public bool UserDefined;
        public int MenuIndex;
        /// <summary>
        /// If this DMP Gantt View corresponds to a plan engine, the font styles that each task should use in the Gantt view.
        /// </summary>
        public List<DMPFontStyle> TableFontStyles;

        /// <summary>
        /// Returns null when TableFontStyles is null. Otherwise returns a new list of every style
        /// whose RowUniqueID matches, which may be empty or hold several styles for one row, so
        /// callers must handle both null and empty.
        /// </summary>
        public List<DMPFontStyle> GetFontStyle(int uniqueID)
        {
            if (TableFontStyles == null)
                return null;
            return TableFontStyles.FindAll(delegate(DMPFontStyle style) { return style.RowUniqueID == uniqueID; });
        }
        /// <summary>
        /// Returns Name, so anything that displays this object as text shows the view's name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        private List<GanttBarStyleItem> barStyles;
        /// <summary>
        /// List of GanttBarStyleItems, which determine what bars should look like on the Gantt chart.
        /// </summary>
        public List<GanttBarStyleItem> BarStyles
        {
            get
            {
                // A null list and an empty list are treated alike: both are rebuilt from
                // ProjectOrganizer.GanttBarStyles. Assigning an empty list therefore never sticks.
                // Each entry is built through new GanttBarStyleItem(item) rather than added by
                // reference.
                if (barStyles == null || barStyles.Count == 0)
                {
                    barStyles = new List<GanttBarStyleItem>(ProjectOrganizer.GanttBarStyles.Count);
                    foreach (GanttBarStyleItem item in ProjectOrganizer.GanttBarStyles)
                        barStyles.Add(new GanttBarStyleItem(item));
                }
                return barStyles;
            }
            // Stores the given reference as is, null included; the next read then rebuilds the
            // defaults.
            set { barStyles = value; }
        }

        private List<DashBoard.CustomGantt.GanttBarStyleExceptionItem> barStyleExceptions;
        /// <summary>
        /// List of GanttBarStyleExceptionItems, which specify on a per-row basis whether or not to use a particular GanttBarStyleItem
        /// </summary>
        public List<DashBoard.CustomGantt.GanttBarStyleExceptionItem> BarStyleExceptions
        {
            // Unlike BarStyles, this has no default and stays null until assigned.
            get { return barStyleExceptions; }
            set { barStyleExceptions = value; }
        }

        private bool topTimescaleHeaderEnabled = true;
        /// <summary>
        /// Determines whether the top timescale band should be displayed.
        /// </summary>
        public bool TopTimescaleHeaderEnabled
        {
            get { return topTimescaleHeaderEnabled; }
            set { topTimescaleHeaderEnabled = value; }
        }

        private bool middleTimescaleHeaderEnabled = true;
        /// <summary>
        /// Determines whether the middle timescale band should be displayed.
        /// </summary>
        public bool MiddleTimescaleHeaderEnabled
        {
            get { return middleTimescaleHeaderEnabled; }
            set { middleTimescaleHeaderEnabled = value; }
        }

        /// <summary>
        /// No initializer, so the top tier starts at the enum's zero value, while middle starts at
        /// WEEK and bottom at DAY.
        /// </summary>
        private GanttInterfaceHelperClass.ZOOMUNIT topTimescaleUnits;
        /// <summary>
        /// The units of the top timescale.
        /// </summary>
        public GanttInterfaceHelperClass.ZOOMUNIT TopTimescaleUnits
        {
            get { return topTimescaleUnits; }
            set { topTimescaleUnits = value; }
        }

        private GanttInterfaceHelperClass.ZOOMUNIT middleTimescaleUnits = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
        /// <summary>
        /// The units of the middle timescale.
        /// </summary>
        public GanttInterfaceHelperClass.ZOOMUNIT MiddleTimescaleUnits
        {
            get { return middleTimescaleUnits; }
            set { middleTimescaleUnits = value; }
        }

        private GanttInterfaceHelperClass.ZOOMUNIT bottomTimescaleUnits = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
        /// <summary>
        /// The units of the bottom timescale.
        /// </summary>
        public GanttInterfaceHelperClass.ZOOMUNIT BottomTimescaleUnits
        {
            get { return bottomTimescaleUnits; }
            set { bottomTimescaleUnits = value; }
        }

        /// <summary>
        /// The unit counts all default to 1. The setters accept any int, including zero or
        /// negative, without checking.
        /// </summary>
        private int topUnitCount = 1;
        /// <summary>
        /// The unit count of the top timescale (i.e. if the units are weeks and the unit count is 2, each timescale cell will be 2 weeks).
        /// </summary>
        public int TopUnitCount
        {
            get { return topUnitCount; }
            set { topUnitCount = value; }
        }

        private int middleUnitCount = 1;
        /// <summary>
        /// The unit count of the middle timescale (i.e. if the units are weeks and the unit count is 2, each timescale cell will be 2 weeks).
        /// </summary>
        public int MiddleUnitCount
        {
            get { return middleUnitCount; }
            set { middleUnitCount = value; }
        }

        private int bottomUnitCount = 1;
        /// <summary>
        /// The unit count of the bottom timescale (i.e. if the units are weeks and the unit count is 2, each timescale cell will be 2 weeks).
        /// </summary>
        public int BottomUnitCount
        {
            get { return bottomUnitCount; }
            set { bottomUnitCount = value; }
        }

        private GanttInterfaceHelperClass.Alignments topAlignment = GanttInterfaceHelperClass.Alignments.Center;
        /// <summary>
        /// The alignment of the caption in the top timescale.
        /// </summary>
        public GanttInterfaceHelperClass.Alignments TopAlignment
        {
            get { return topAlignment; }
            set { topAlignment = value; }
        }

        private GanttInterfaceHelperClass.Alignments middleAlignment = GanttInterfaceHelperClass.Alignments.Center;
        /// <summary>
        /// The alignment of the caption in the middle timescale.
        /// </summary>
        public GanttInterfaceHelperClass.Alignments MiddleAlignment
        {
            get { return middleAlignment; }
            set { middleAlignment = value; }
        }

        private GanttInterfaceHelperClass.Alignments bottomAlignment = GanttInterfaceHelperClass.Alignments.Center;
        /// <summary>
        /// The alignment of the caption in the bottom timescale.
        /// </summary>
        public GanttInterfaceHelperClass.Alignments BottomAlignment
        {
            get { return bottomAlignment; }
            set { bottomAlignment = value; }
        }

        private bool topTickLines = true;
        /// <summary>
        /// Identifies whether to display tick lines in the top timescale.
        /// </summary>
        public bool TopTickLines
        {
            get { return topTickLines; }
            set { topTickLines = value; }
        }

        private bool middleTickLines = true;
        /// <summary>
        /// Identifies whether to display tick lines in the middle timescale.
        /// </summary>
        public bool MiddleTickLines
        {
            get { return middleTickLines; }
            set { middleTickLines = value; }
        }

        private bool bottomTickLines = true;
        /// <summary>
        /// Identifies whether to display tick lines in the bottom timescale.
        /// </summary>
        public bool BottomTickLines
        {
            get { return bottomTickLines; }
            set { bottomTickLines = value; }
        }

        /// <summary>
        /// Built on first read from whatever TopTimescaleUnits is at that moment, using the long
        /// tier format, then cached. Changing TopTimescaleUnits later does not refresh it. The
        /// setter ignores null, so assigning null cannot restore the default.
        /// </summary>
        private GanttDateTimeFormatter.FormatInfo topFormat;
        /// <summary>
        /// Format information for the top timescale.
        /// </summary>
        public GanttDateTimeFormatter.FormatInfo TopFormat { get { if (topFormat == null) topFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(TopTimescaleUnits, GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT); return topFormat; } set { if (value != null) topFormat = value; } }

        /// <summary>
        /// Same lazy rule as TopFormat, using MiddleTimescaleUnits and the middle tier format. Once
        /// built it no longer follows unit changes, and null assignments are ignored.
        /// </summary>
        private GanttDateTimeFormatter.FormatInfo middleFormat;
        /// <summary>
        /// Format information for the middle timescale.
        /// </summary>
        public GanttDateTimeFormatter.FormatInfo MiddleFormat { get { if (middleFormat == null) middleFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(MiddleTimescaleUnits, GanttDateTimeFormatter.FORMAT_TIERS.MIDDLE_FORMAT); return middleFormat; } set { if (value != null) middleFormat = value; } }

        /// <summary>
        /// Same lazy rule as TopFormat, using BottomTimescaleUnits and the short tier format. Once
        /// built it no longer follows unit changes, and null assignments are ignored.
        /// </summary>
        private GanttDateTimeFormatter.FormatInfo bottomFormat;
        /// <summary>
        /// Format information for the bottom timescale.
        /// </summary>
        public GanttDateTimeFormatter.FormatInfo BottomFormat { get { if (bottomFormat == null) bottomFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(BottomTimescaleUnits, GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT); return bottomFormat; } set { if (value != null) bottomFormat = value; } }

        /// <summary>
        /// No initializer, so the link style starts at the enum's zero value.
        /// </summary>
        private GanttInterfaceHelperClass.LinkStyle barLinkStyle;
        /// <summary>
        /// The link style for this Gantt view.
        /// </summary>
        public GanttInterfaceHelperClass.LinkStyle BarLinkStyle
        {
            get { return barLinkStyle; }
            set { barLinkStyle = value; }
        }

        private int barHeight = 12;
        /// <summary>
        /// The height of a bar in this Gantt view.
        /// </summary>
        public int BarHeight
        {
            get { return barHeight; }
            set { barHeight = value; }
        }

        private bool alwaysRollUp = false;
        /// <summary>
        /// Whether or not summary bars are always displayed collapsed, not matter how the tasks are formatted in the Gantt chart.
        /// </summary>
        public bool AlwaysRollUp
        {
            get { return alwaysRollUp; }
            set { alwaysRollUp = value; }
        }

        private bool hideRollupBarsWhenSummaryExpanded = false;
        /// <summary>
        /// Whether or not rollup bars (collapsed instances of subtask bars displayed on the parent bar) should be hidden when the parent bar is expanded.
        /// </summary>
        public bool HideRollupBarsWhenSummaryExpanded
        {
            get { return hideRollupBarsWhenSummaryExpanded; }
            set { hideRollupBarsWhenSummaryExpanded = value; }
        }

        /// <summary>
        /// Kept as a plain int with no range check; 0 is the starting value.
        /// </summary>
        private int dateFormat = 0;
        /// <summary>
        /// The format of dates in this Gantt view.
        /// </summary>
        public int DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }

        private bool roundBarsToWholeDays = true;
        /// <summary>
        /// Whether or not to round all bars in this Gantt view to whole days.
        /// </summary>
        public bool RoundBarsToWholeDays
        {
            get { return roundBarsToWholeDays; }
            set { roundBarsToWholeDays = value; }
        }

        private bool showBarSplits = true;
        /// <summary>
        /// Whether or not to show bar splits in this Gantt view.
        /// </summary>
        public bool ShowBarSplits
        {
            get { return showBarSplits; }
            set { showBarSplits = value; }
        }

        private bool showDrawings = true;
        /// <summary>
        /// Whether or not to show manual drawings on the Gantt chart.
        /// </summary>
        public bool ShowDrawings
        {
            get { return showDrawings; }
            set { showDrawings = value; }
        }
    }

}
