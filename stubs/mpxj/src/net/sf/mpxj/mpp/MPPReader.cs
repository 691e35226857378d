// Stand-in for net.sf.mpxj.mpp (MPPReader and the Gantt view types) of the MPXJ plan-file
// library, written from the program's calls. The binary Microsoft Project format (.mpp/.mpt)
// is not read here: MPPReader reports that with an MPXJException. The view, bar-style,
// font-style and timescale types exist so the program's view import compiles; only the binary
// format holds views, so none are ever made.
using System;
using Integer = java.lang.Integer;
using List = java.util.List;
using Color = java.awt.Color;

namespace net.sf.mpxj.mpp
{
    public class MPPReader : reader.AbstractProjectReader
    {
        internal const string NotSupported = "The binary Microsoft Project format (.mpp) can't be read here; save the plan as Microsoft Project XML (.xml) or MPX.";

        /// <summary>
        /// These setters ignore their arguments and store nothing. In MPXJ's MPPReader they set how
        /// timephased data, note formatting and a password-protected file are handled when the plan
        /// is read.
        /// </summary>
        public void setUseRawTimephasedData(bool value) { }
        public void setPreserveNoteFormatting(bool value) { }
        public void setReadPassword(string value) { }

        protected override ProjectFile Read(System.IO.Stream stream) { throw new MPXJException(NotSupported); }
    }

    /// <summary>Base of the constant sets below (Java enums: compared by reference).</summary>
    public abstract class MppConstant { }

    /// <summary>
    /// A constant here has no name(), ordinal() or code, unlike a Java enum constant; its ToString
    /// gives only the class name. The same holds for every constant class in this file.
    /// </summary>
    public sealed class GanttBarShowForTasks : MppConstant
    {
        private static GanttBarShowForTasks N() { return new GanttBarShowForTasks(); }
        public static readonly GanttBarShowForTasks
            ACTIVE = N(), CRITICAL = N(), DELIVERABLE = N(), DEPENDENCY = N(), EXTERNAL = N(), FINISHED = N(), 
            FINISHEDEARLY = N(), FINISHEDLATE = N(), FINISHEDONTIME = N(), FLAG1 = N(), FLAG10 = N(), FLAG11 = 
            N(), FLAG12 = N(), FLAG13 = N(), FLAG14 = N(), FLAG15 = N(), FLAG16 = N(), FLAG17 = N(), FLAG18 = 
            N(), FLAG19 = N(), FLAG2 = N(), FLAG20 = N(), FLAG3 = N(), FLAG4 = N(), FLAG5 = N(), FLAG6 = N(), 
            FLAG7 = N(), FLAG8 = N(), FLAG9 = N(), GROUPBYSUMMARY = N(), INPROGRESS = N(), LATE = N(), 
            MANUALLYSCHEDULED = N(), MARKED = N(), MILESTONE = N(), NONCRITICAL = N(), NORMAL = N(), 
            NOTFINISHED = N(), NOTSTARTED = N(), NOT_ACTIVE = N(), NOT_DELIVERABLE = N(), NOT_DEPENDENCY = N(), 
            NOT_EXTERNAL = N(), NOT_FINISHEDEARLY = N(), NOT_FINISHEDLATE = N(), NOT_FINISHEDONTIME = N(), 
            NOT_FLAG1 = N(), NOT_FLAG10 = N(), NOT_FLAG11 = N(), NOT_FLAG12 = N(), NOT_FLAG13 = N(), NOT_FLAG14 
            = N(), NOT_FLAG15 = N(), NOT_FLAG16 = N(), NOT_FLAG17 = N(), NOT_FLAG18 = N(), NOT_FLAG19 = N(), 
            NOT_FLAG2 = N(), NOT_FLAG20 = N(), NOT_FLAG3 = N(), NOT_FLAG4 = N(), NOT_FLAG5 = N(), NOT_FLAG6 = 
            N(), NOT_FLAG7 = N(), NOT_FLAG8 = N(), NOT_FLAG9 = N(), NOT_GROUPBYSUMMARY = N(), NOT_INPROGRESS = 
            N(), NOT_LATE = N(), NOT_MANUALLYSCHEDULED = N(), NOT_MARKED = N(), NOT_MILESTONE = N(), NOT_NORMAL 
            = N(), NOT_PLACEHOLDER = N(), NOT_PLACEHOLDERDURATION = N(), NOT_PLACEHOLDERFINISH = N(), 
            NOT_PLACEHOLDERSTART = N(), NOT_PROJECTSUMMARY = N(), NOT_ROLLEDUP = N(), NOT_SPLIT = N(), 
            NOT_STARTEDEARLY = N(), NOT_STARTEDLATE = N(), NOT_STARTEDONTIME = N(), NOT_SUMMARY = N(), 
            NOT_WARNING = N(), PLACEHOLDER = N(), PLACEHOLDERDURATION = N(), PLACEHOLDERFINISH = N(), 
            PLACEHOLDERSTART = N(), PROJECTSUMMARY = N(), ROLLEDUP = N(), SPLIT = N(), STARTEDEARLY = N(), 
            STARTEDLATE = N(), STARTEDONTIME = N(), SUMMARY = N(), WARNING = N();
    }

    public sealed class GanttBarStartEndShape : MppConstant
    {
        private static GanttBarStartEndShape N() { return new GanttBarStartEndShape(); }
        public static readonly GanttBarStartEndShape NONE = N(), UPARROW = N(), DOWNARROW = N(), DIAMOND = N(), CIRCLE = N(),
            UPPOINTER = N(), DOWNPOINTER = N(), LEFTBRACKET = N(), RIGHTBRACKET = N(), LEFTGRADIENT = N(), RIGHTGRADIENT = N(),
            LEFTARROW = N(), RIGHTARROW = N(), NORTHHOMEPLATE = N(), SOUTHHOMEPLATE = N(), NORTHMINIHOMEPLATE = N(),
            SOUTHMINIHOMEPLATE = N(), VERTICALBAR = N(), SQUARE = N(), STAR = N(), UPARROWCIRCLED = N(), DOWNARROWCIRCLED = N(),
            DIAMONDCIRCLED = N(), UPPOINTERCIRCLED = N(), DOWNPOINTERCIRCLED = N();
    }

    public sealed class GanttBarStartEndType : MppConstant
    {
        private static GanttBarStartEndType N() { return new GanttBarStartEndType(); }
        public static readonly GanttBarStartEndType DASHED = N(), FRAMED = N(), SOLID = N();
    }

    public sealed class GanttBarMiddleShape : MppConstant
    {
        private static GanttBarMiddleShape N() { return new GanttBarMiddleShape(); }
        public static readonly GanttBarMiddleShape NONE = N(), ROUNDED = N(), TOPTHINROUNDED = N(), MIDDLETHINROUNDED = N(),
            BOTTOMTHINROUNDED = N(), TOPLINE = N(), MIDDLELINE = N(), BOTTOMLINE = N();
    }

    public sealed class ChartPattern : MppConstant
    {
        private static ChartPattern N() { return new ChartPattern(); }
        public static readonly ChartPattern TRANSPARENT = N(), SOLID = N(), LIGHTDOTTED = N(), DOTTED = N(), HEAVYDOTTED = N(),
            BACKSLASH = N(), FORWARDSLASH = N(), CHECKERED = N(), VERTICALSTRIPE = N(), HORIZONTALSTRIPE = N(), GRID = N();
    }

    public sealed class TimescaleUnits : MppConstant
    {
        private static TimescaleUnits N() { return new TimescaleUnits(); }
        public static readonly TimescaleUnits NONE = N(), MINUTES = N(), HOURS = N(), DAYS = N(), WEEKS = N(), THIRDS_OF_MONTHS = N(),
            MONTHS = N(), QUARTERS = N(), HALF_YEARS = N(), YEARS = N();
    }

    public sealed class TimescaleAlignment : MppConstant
    {
        private static TimescaleAlignment N() { return new TimescaleAlignment(); }
        public static readonly TimescaleAlignment LEFT = N(), CENTER = N(), RIGHT = N();
    }

    public sealed class LinkStyle : MppConstant
    {
        private static LinkStyle N() { return new LinkStyle(); }
        public static readonly LinkStyle NONE = N(), END_TOP = N(), END_START = N();
    }

    /// <summary>A named date or timescale label format with its code.</summary>
    public sealed class TimescaleFormat
    {
        private readonly int value;
        private readonly string name;
        /// <summary>
        /// Nothing assigns value or name, so getValue always returns 0 and getName returns null. In
        /// MPXJ's TimescaleFormat each constant carries its own code and display name.
        /// </summary>
        public int getValue() { return value; }
        public string getName() { return name; }
    }

    public sealed class FontBase
    {
        private readonly string name;
        private readonly int size;
        /// <summary>
        /// No constructor or setter fills these fields, so getName always returns null and getSize
        /// returns 0. MPXJ builds each FontBase with the font name and size read from the file.
        /// </summary>
        public string getName() { return name; }
        public int getSize() { return size; }
    }

    public sealed class TimescaleTier
    {
        public TimescaleUnits Units = TimescaleUnits.NONE;
        public int Count = 1;
        public TimescaleAlignment Alignment = TimescaleAlignment.CENTER;
        public TimescaleFormat Format;
        public bool TickLines = true;
        public TimescaleUnits getUnits() { return Units; }
        public int getCount() { return Count; }
        public TimescaleAlignment getAlignment() { return Alignment; }
        public TimescaleFormat getFormat() { return Format; }
        public bool getTickLines() { return TickLines; }
    }

    public sealed class TableFontStyle
    {
        public int RowUniqueID;
        public FieldType FieldType;
        public FontBase FontBase;
        public bool Bold, Italic, Underline, ColorChanged, BackgroundColorChanged;
        public Color Color, BackgroundColor;
        public int getRowUniqueID() { return RowUniqueID; }
        public FieldType getFieldType() { return FieldType; }
        public FontBase getFontBase() { return FontBase; }
        public bool getBold() { return Bold; }
        public bool getItalic() { return Italic; }
        public bool getUnderline() { return Underline; }
        public Color getColor() { return Color; }
        public bool getColorChanged() { return ColorChanged; }
        public Color getBackgroundColor() { return BackgroundColor; }
        public bool getBackgroundColorChanged() { return BackgroundColorChanged; }
    }

    /// <summary>How one kind of Gantt bar looks and which tasks it is drawn for.</summary>
    public class GanttBarCommonStyle
    {
        public GanttBarStartEndShape StartShape, EndShape;
        public GanttBarStartEndType StartType, EndType;
        public Color StartColor, MiddleColor, EndColor;
        public GanttBarMiddleShape MiddleShape;
        public ChartPattern MiddlePattern;
        public TaskField LeftText, RightText, TopText, BottomText, InsideText;
        public GanttBarStartEndShape getStartShape() { return StartShape; }
        public GanttBarStartEndType getStartType() { return StartType; }
        public Color getStartColor() { return StartColor; }
        public GanttBarMiddleShape getMiddleShape() { return MiddleShape; }
        public ChartPattern getMiddlePattern() { return MiddlePattern; }
        public Color getMiddleColor() { return MiddleColor; }
        public GanttBarStartEndShape getEndShape() { return EndShape; }
        public GanttBarStartEndType getEndType() { return EndType; }
        public Color getEndColor() { return EndColor; }
        public TaskField getLeftText() { return LeftText; }
        public TaskField getRightText() { return RightText; }
        public TaskField getTopText() { return TopText; }
        public TaskField getBottomText() { return BottomText; }
        public TaskField getInsideText() { return InsideText; }
    }

    public sealed class GanttBarStyle : GanttBarCommonStyle
    {
        public string Name;
        public int Row = 1;
        public TaskField FromField, ToField;
        public readonly java.util.ArrayList ShowForTasks = new java.util.ArrayList();
        public string getName() { return Name; }
        public int getRow() { return Row; }
        public TaskField getFromField() { return FromField; }
        public TaskField getToField() { return ToField; }
        public List getShowForTasks() { return ShowForTasks; }
    }

    /// <summary>A bar style changed for one task.</summary>
    public sealed class GanttBarStyleException : GanttBarCommonStyle
    {
        public int TaskUniqueID, BarStyleIndex;
        public int getTaskUniqueID() { return TaskUniqueID; }
        public int getBarStyleIndex() { return BarStyleIndex; }
    }

    /// <summary>A Gantt chart view; only the binary format holds views.</summary>
    public sealed class GanttChartView
    {
        public Integer ID;
        public string Name, TableName;
        public bool ShowInMenu, ShowDrawings, RoundBarsToWholeDays, ShowBarSplits, AlwaysRollupGanttBars, HideRollupBarsWhenSummaryExpanded;
        public GanttBarStyle[] BarStyles = new GanttBarStyle[0];
        public GanttBarStyleException[] BarStyleExceptions = new GanttBarStyleException[0];
        public TableFontStyle[] TableFontStyles = new TableFontStyle[0];
        public TimescaleTier TopTier = new TimescaleTier(), MiddleTier = new TimescaleTier(), BottomTier = new TimescaleTier();
        public LinkStyle LinkStyle = LinkStyle.END_TOP;
        public TimescaleFormat BarDateFormat;
        public int GanttBarHeight = 12;
        public Integer getID() { return ID; }
        public string getName() { return Name; }
        public bool getShowInMenu() { return ShowInMenu; }
        public string getTableName() { return TableName; }
        public GanttBarStyle[] getBarStyles() { return BarStyles; }
        public GanttBarStyleException[] getBarStyleExceptions() { return BarStyleExceptions; }
        public TableFontStyle[] getTableFontStyles() { return TableFontStyles; }
        public TimescaleTier getTimescaleTopTier() { return TopTier; }
        public TimescaleTier getTimescaleMiddleTier() { return MiddleTier; }
        public TimescaleTier getTimescaleBottomTier() { return BottomTier; }
        public LinkStyle getLinkStyle() { return LinkStyle; }
        public TimescaleFormat getBarDateFormat() { return BarDateFormat; }
        public int getGanttBarHeight() { return GanttBarHeight; }
        public bool getShowDrawings() { return ShowDrawings; }
        public bool getRoundBarsToWholeDays() { return RoundBarsToWholeDays; }
        public bool getShowBarSplits() { return ShowBarSplits; }
        public bool getAlwaysRollupGanttBars() { return AlwaysRollupGanttBars; }
        public bool getHideRollupBarsWhenSummaryExpanded() { return HideRollupBarsWhenSummaryExpanded; }
    }
}
