// Stand-in for the Dundas chart control (renderer not available here): chart areas and their
// axes (scale, grid, tick marks, labels, zoomed view and scroll bar). An axis remembers where it
// was last drawn, so values can be turned into pixel positions.
using System;
using System.Drawing;

namespace Dundas.Charting.WinControl
{
    public class ChartArea3DStyle : ChartElement
    {
        /// <summary>
        /// Enable3D, Light and WallWidth are only stored here. ChartPainter draws every area flat,
        /// unlike Dundas, which draws a 3-D scene when Enable3D is set.
        /// </summary>
        public bool Enable3D { get { return Get("Enable3D", false); } set { Set("Enable3D", value); } }
        public LightStyle Light { get { return Get("Light", LightStyle.Simplistic); } set { Set("Light", value); } }
        public int WallWidth { get { return Get("WallWidth", 7); } set { Set("WallWidth", value); } }
    }

    public class Grid : ChartElement
    {
        readonly bool enabledByDefault;

        internal Grid(bool enabledByDefault) { this.enabledByDefault = enabledByDefault; }

        public bool Enabled { get { return Get("Enabled", enabledByDefault); } set { Set("Enabled", value); } }
        public double Interval { get { return Get("Interval", 0d); } set { Set("Interval", value); } }
        public DateTimeIntervalType IntervalType { get { return Get("IntervalType", DateTimeIntervalType.Auto); } set { Set("IntervalType", value); } }
        /// <summary>
        /// These interval offsets, and those on LabelStyle and Axis, are stored but never read by
        /// ChartPainter, so labels and grid lines start unshifted. Dundas moves them by the offset.
        /// </summary>
        public double IntervalOffset { get { return Get("IntervalOffset", 0d); } set { Set("IntervalOffset", value); } }
        public DateTimeIntervalType IntervalOffsetType { get { return Get("IntervalOffsetType", DateTimeIntervalType.Auto); } set { Set("IntervalOffsetType", value); } }
        public Color LineColor { get { return Get("LineColor", Color.Black); } set { Set("LineColor", value); } }
        public ChartDashStyle LineStyle { get { return Get("LineStyle", ChartDashStyle.Solid); } set { Set("LineStyle", value); } }
        public int LineWidth { get { return Get("LineWidth", 1); } set { Set("LineWidth", value); } }
    }

    public class TickMark : Grid
    {
        internal TickMark(bool enabledByDefault) : base(enabledByDefault) { }

        public float Size { get { return Get("Size", 1f); } set { Set("Size", value); } }
    }

    public class LabelStyle : ChartElement
    {
        public bool Enabled { get { return Get("Enabled", true); } set { Set("Enabled", value); } }
        public string Format { get { return Get("Format", ""); } set { Set("Format", value ?? ""); } }
        public double Interval { get { return Get("Interval", 0d); } set { Set("Interval", value); } }
        public DateTimeIntervalType IntervalType { get { return Get("IntervalType", DateTimeIntervalType.Auto); } set { Set("IntervalType", value); } }
        public double IntervalOffset { get { return Get("IntervalOffset", 0d); } set { Set("IntervalOffset", value); } }
        public DateTimeIntervalType IntervalOffsetType { get { return Get("IntervalOffsetType", DateTimeIntervalType.Auto); } set { Set("IntervalOffsetType", value); } }
        public bool ShowEndLabels { get { return Get("ShowEndLabels", true); } set { Set("ShowEndLabels", value); } }
    }

    public class AxisScrollBar : ChartElement
    {
        public bool Enabled { get { return Get("Enabled", true); } set { Set("Enabled", value); } }
        public ScrollBarButtonStyle Buttons { get { return Get("Buttons", ScrollBarButtonStyle.All); } set { Set("Buttons", value); } }
    }

    /// <summary>The visible part of an axis: a start position and a size, both in axis values.</summary>
    public class AxisDataView : ChartElement
    {
        internal Axis Axis { get { return (Axis)owner; } }

        public double Position { get { return Get("Position", double.NaN); } set { Set("Position", value); } }
        public double Size { get { return Get("Size", double.NaN); } set { Set("Size", value); } }
        public double MinSize { get { return Get("MinSize", double.NaN); } set { Set("MinSize", value); } }

        public bool IsZoomed
        {
            get { return !double.IsNaN(Size) && Size > 0 && !double.IsNaN(Position); }
        }

        public void Zoom(double viewStart, double viewEnd)
        {
            double size = viewEnd - viewStart;
            if (!double.IsNaN(MinSize) && size < MinSize) size = MinSize;
            Position = viewStart;
            Size = size;
        }

        /// <summary>Shows the whole axis again (the count of views to undo is not kept here).</summary>
        public void ZoomReset(int numberOfViews)
        {
            Position = double.NaN;
            Size = double.NaN;
        }

        public double GetViewMinimum()
        {
            return IsZoomed ? Position : Axis.Minimum;
        }

        public double GetViewMaximum()
        {
            return IsZoomed ? Position + Size : Axis.Maximum;
        }
    }

    public class Axis : ChartElement
    {
        readonly LabelStyle labelStyle = new LabelStyle();
        readonly Grid majorGrid = new Grid(true);
        readonly Grid minorGrid = new Grid(false);
        /// <summary>
        /// ChartPainter never draws major or minor tick marks or the minor grid, whatever their
        /// Enabled says. Dundas draws major tick marks by default and the minor grid when it is
        /// enabled.
        /// </summary>
        readonly TickMark majorTickMark = new TickMark(true);
        readonly TickMark minorTickMark = new TickMark(false);
        readonly AxisDataView view = new AxisDataView();
        readonly AxisScrollBar scrollBar = new AxisScrollBar();

        // Where the axis was last drawn: values viewMin..viewMax run from pixel pixelFrom to pixelTo.
        internal bool laidOut;
        internal double viewMin, viewMax, autoMin = double.NaN, autoMax = double.NaN;
        internal float pixelFrom, pixelTo;
        // The range the zoomed view's position may scroll over.
        internal double scrollMin, scrollMax;

        public Axis()
        {
            foreach (ChartElement e in Parts) e.owner = this;
        }

        internal override ChartElement[] Parts
        {
            get { return new ChartElement[] { labelStyle, majorGrid, minorGrid, majorTickMark, minorTickMark, view, scrollBar }; }
        }

        public LabelStyle LabelStyle { get { return labelStyle; } }
        public Grid MajorGrid { get { return majorGrid; } }
        public Grid MinorGrid { get { return minorGrid; } }
        public TickMark MajorTickMark { get { return majorTickMark; } }
        public TickMark MinorTickMark { get { return minorTickMark; } }
        public AxisDataView View { get { return view; } }
        public AxisScrollBar ScrollBar { get { return scrollBar; } }

        public double Interval { get { return Get("Interval", 0d); } set { Set("Interval", value); } }
        public DateTimeIntervalType IntervalType { get { return Get("IntervalType", DateTimeIntervalType.Auto); } set { Set("IntervalType", value); } }
        public double IntervalOffset { get { return Get("IntervalOffset", 0d); } set { Set("IntervalOffset", value); } }
        public DateTimeIntervalType IntervalOffsetType { get { return Get("IntervalOffsetType", DateTimeIntervalType.Auto); } set { Set("IntervalOffsetType", value); } }

        /// <summary>The value set, else the one worked out when the chart was last drawn (NaN before).</summary>
        public double Minimum { get { return Get("Minimum", autoMin); } set { Set("Minimum", value); } }
        public double Maximum { get { return Get("Maximum", autoMax); } set { Set("Maximum", value); } }
        internal double SetMinimum { get { return Get("Minimum", double.NaN); } }
        internal double SetMaximum { get { return Get("Maximum", double.NaN); } }

        public Color LineColor { get { return Get("LineColor", Color.Black); } set { Set("LineColor", value); } }
        public bool Interlaced { get { return Get("Interlaced", false); } set { Set("Interlaced", value); } }
        public Color InterlacedColor { get { return Get("InterlacedColor", Color.Empty); } set { Set("InterlacedColor", value); } }
        public LabelsAutoFitStyle LabelsAutoFitStyle { get { return Get("LabelsAutoFitStyle", LabelsAutoFitStyle.DecreaseFont | LabelsAutoFitStyle.LabelsAngleStep45); } set { Set("LabelsAutoFitStyle", value); } }
        /// <summary>
        /// ChartPainter never makes a label font smaller, so LabelsAutoFitMinFontSize and the
        /// DecreaseFont style have no effect here. Dundas shrinks the label font down to this size
        /// when the labels do not fit.
        /// </summary>
        public int LabelsAutoFitMinFontSize { get { return Get("LabelsAutoFitMinFontSize", 6); } set { Set("LabelsAutoFitMinFontSize", value); } }
        public bool Margin { get { return Get("Margin", true); } set { Set("Margin", value); } }
        public string Title { get { return Get("Title", ""); } set { Set("Title", value ?? ""); } }
        public Color TitleColor { get { return Get("TitleColor", Color.Black); } set { Set("TitleColor", value); } }

        internal float ToPixel(double v)
        {
            if (viewMax == viewMin) return pixelFrom;
            return (float)(pixelFrom + (v - viewMin) / (viewMax - viewMin) * (pixelTo - pixelFrom));
        }

        /// <summary>The pixel position (chart coordinates) of an axis value, as last drawn.</summary>
        public double ValueToPixelPosition(double axisValue)
        {
            Chart c = Chart;
            if (c != null) c.EnsureLayout();
            return ToPixel(axisValue);
        }
    }

    public class ChartArea : ChartElement
    {
        /// <summary>
        /// ChartPainter lays out and draws only AxisX and AxisY. AxisX2 and AxisY2 keep their
        /// settings but are never drawn, unlike Dundas, which draws the secondary axes when they
        /// are enabled.
        /// </summary>
        readonly Axis axisX = new Axis(), axisX2 = new Axis(), axisY = new Axis(), axisY2 = new Axis();
        readonly ChartArea3DStyle area3DStyle = new ChartArea3DStyle();

        // The plotting rectangle as last drawn.
        internal RectangleF plotRect;

        public ChartArea()
        {
            foreach (ChartElement e in Parts) e.owner = this;
        }

        internal override string KeyName { get { return Name; } }
        internal override ChartElement[] Parts { get { return new ChartElement[] { axisX, axisX2, axisY, axisY2, area3DStyle }; } }

        public string Name { get { return Get("Name", ""); } set { Set("Name", value ?? ""); } }
        public Axis AxisX { get { return axisX; } }
        public Axis AxisX2 { get { return axisX2; } }
        public Axis AxisY { get { return axisY; } }
        public Axis AxisY2 { get { return axisY2; } }
        public ChartArea3DStyle Area3DStyle { get { return area3DStyle; } }

        public Color BackColor { get { return Get("BackColor", Color.Empty); } set { Set("BackColor", value); } }
        public GradientType BackGradientType { get { return Get("BackGradientType", GradientType.None); } set { Set("BackGradientType", value); } }
        public Color BackGradientEndColor { get { return Get("BackGradientEndColor", Color.Empty); } set { Set("BackGradientEndColor", value); } }
        public Color BorderColor { get { return Get("BorderColor", Color.Black); } set { Set("BorderColor", value); } }
        public int BorderWidth { get { return Get("BorderWidth", 1); } set { Set("BorderWidth", value); } }
        public int ShadowOffset { get { return Get("ShadowOffset", 0); } set { Set("ShadowOffset", value); } }

        /// <summary>Works out the axis scales again from the current data.</summary>
        public void ReCalc()
        {
            Chart c = Chart;
            if (c != null) { c.ElementChanged(); c.EnsureLayout(); }
        }
    }
}
