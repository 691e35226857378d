// Stand-in for the Dundas chart control (renderer not available here): the enumerations the
// program's charts set and compare.
using System;

namespace Dundas.Charting.WinControl
{
    /// <summary>
    /// Holds only a subset of the library's chart types; the real enumeration also has types such
    /// as Radar, Polar, Candlestick and Stock, so the numeric values here need not match it.
    /// </summary>
    public enum SeriesChartType
    {
        Point,
        FastLine,
        Line,
        Spline,
        Bar,
        StackedBar,
        StackedBar100,
        Column,
        StackedColumn,
        StackedColumn100,
        Area,
        SplineArea,
        StackedArea,
        StackedArea100,
        Pie,
        Doughnut,
        Gantt,
    }

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    /// <summary>Printer-friendly printing walks the values from index 1, so None stays first.</summary>
    public enum ChartHatchStyle
    {
        None,
        BackwardDiagonal,
        Cross,
        DiagonalCross,
        ForwardDiagonal,
        Horizontal,
        LargeGrid,
        Percent25,
        Percent50,
        SmallCheckerBoard,
        Vertical,
        Wave,
        ZigZag,
    }

    public enum GradientType { None, LeftRight, TopBottom, Center, DiagonalLeft, DiagonalRight, HorizontalCenter, VerticalCenter }

    public enum ChartColorPalette { None, Dundas, Excel, SemiTransparent, Custom }

    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }

    public enum ChartElementType
    {
        Nothing,
        Title,
        PlottingArea,
        Axis,
        ScrollBarThumbTracker,
        ScrollBarSmallDecrement,
        ScrollBarSmallIncrement,
        ScrollBarLargeDecrement,
        ScrollBarLargeIncrement,
        DataPoint,
        DataPointLabel,
        LegendArea,
        LegendItem,
        Annotation,
    }

    public enum LightStyle { None, Simplistic, Realistic }

    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross }

    public enum LabelCalloutStyle { Underlined, Box, None }

    public enum LabelOutsidePlotAreaStyle { Partial, Yes, No }

    public enum LegendImageStyle { Rectangle, Line, Marker }

    public enum LegendDocking { Top, Right, Bottom, Left }

    public enum LineAnchorCap { None, Arrow, Diamond, Square, Round }

    [Flags]
    public enum ScrollBarButtonStyle { None = 0, SmallScroll = 1, ResetZoom = 2, All = 3 }

    public enum ChartValueTypes { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time }

    [Flags]
    public enum LabelsAutoFitStyle
    {
        None = 0,
        IncreaseFont = 1,
        DecreaseFont = 2,
        OffsetLabels = 4,
        LabelsAngleStep30 = 8,
        LabelsAngleStep45 = 16,
        LabelsAngleStep90 = 32,
        WordWrap = 64,
    }

    [Flags]
    public enum SerializationContent { Default = 1, Data = 2, Appearance = 4, All = 7 }

    public enum ChartCommandType { SaveAs, CopyToClipboard }
}
