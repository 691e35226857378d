// Stand-in for the Dundas chart control (renderer not available here): legends, their extra
// items, and the callout annotations placed at axis values or anchored to data points.
using System;
using System.Drawing;

namespace Dundas.Charting.WinControl
{
    public class LegendItem : ChartElement
    {
        internal override string KeyName { get { return Name; } }

        public string Name { get { return Get("Name", ""); } set { Set("Name", value ?? ""); } }
        public Color Color { get { return Get("Color", Color.Empty); } set { Set("Color", value); } }
        public Color BorderColor { get { return Get("BorderColor", Color.Black); } set { Set("BorderColor", value); } }
        public int BorderWidth { get { return Get("BorderWidth", 1); } set { Set("BorderWidth", value); } }
        public MarkerStyle MarkerStyle { get { return Get("MarkerStyle", MarkerStyle.None); } set { Set("MarkerStyle", value); } }
        public int MarkerSize { get { return Get("MarkerSize", 5); } set { Set("MarkerSize", value); } }
        public Color MarkerColor { get { return Get("MarkerColor", Color.Empty); } set { Set("MarkerColor", value); } }
        public Color MarkerBorderColor { get { return Get("MarkerBorderColor", Color.Empty); } set { Set("MarkerBorderColor", value); } }
        public string ToolTip { get { return Get("ToolTip", ""); } set { Set("ToolTip", value ?? ""); } }
        public LegendImageStyle Style { get { return Get("Style", LegendImageStyle.Rectangle); } set { Set("Style", value); } }
    }

    public class Legend : ChartElement
    {
        readonly ChartElementCollection<LegendItem> customItems;

        public Legend()
        {
            customItems = new ChartElementCollection<LegendItem>(this);
        }

        internal override string KeyName { get { return Name; } }
        internal override IElementList[] Lists { get { return new IElementList[] { customItems }; } }

        public string Name { get { return Get("Name", ""); } set { Set("Name", value ?? ""); } }
        public bool Enabled { get { return Get("Enabled", true); } set { Set("Enabled", value); } }
        public StringAlignment Alignment { get { return Get("Alignment", StringAlignment.Near); } set { Set("Alignment", value); } }
        public Color BackColor { get { return Get("BackColor", Color.White); } set { Set("BackColor", value); } }
        public LegendDocking Docking { get { return Get("Docking", LegendDocking.Right); } set { Set("Docking", value); } }
        public bool DockInsideChartArea { get { return Get("DockInsideChartArea", true); } set { Set("DockInsideChartArea", value); } }
        public string DockToChartArea { get { return Get("DockToChartArea", ""); } set { Set("DockToChartArea", value ?? ""); } }
        public Color FontColor { get { return Get("FontColor", Color.Black); } set { Set("FontColor", value); } }

        /// <summary>Items shown after the ones the series give.</summary>
        public ChartElementCollection<LegendItem> CustomItems { get { return customItems; } }
    }

    /// <summary>
    /// An annotation placed in axis values (X, Y), or anchored: to a data point, else to
    /// (AnchorX, AnchorY). AnchorAlignment names the corner of the annotation nearest the anchor.
    /// </summary>
    public class Annotation : ChartElement
    {
        internal DataPoint anchorPoint;

        internal override string KeyName { get { return Name; } }

        public string Name { get { return Get("Name", ""); } set { Set("Name", value ?? ""); } }
        public bool Visible { get { return Get("Visible", true); } set { Set("Visible", value); } }
        public string AxisXName { get { return Get("AxisXName", ""); } set { Set("AxisXName", value ?? ""); } }
        public string YAxisName { get { return Get("YAxisName", ""); } set { Set("YAxisName", value ?? ""); } }
        public bool AllowAnchorMoving { get { return Get("AllowAnchorMoving", false); } set { Set("AllowAnchorMoving", value); } }
        public ContentAlignment AnchorAlignment { get { return Get("AnchorAlignment", ContentAlignment.BottomCenter); } set { Set("AnchorAlignment", value); } }
        public double AnchorX { get { return Get("AnchorX", double.NaN); } set { Set("AnchorX", value); } }
        public double AnchorY { get { return Get("AnchorY", double.NaN); } set { Set("AnchorY", value); } }
        public double X { get { return Get("X", double.NaN); } set { Set("X", value); } }
        public double Y { get { return Get("Y", double.NaN); } set { Set("Y", value); } }

        public void Anchor(DataPoint dataPoint)
        {
            anchorPoint = dataPoint;
            Changed();
        }
    }

    public class TextAnnotation : Annotation
    {
        public string Text { get { return Get("Text", ""); } set { Set("Text", value ?? ""); } }
    }

    public class CalloutAnnotation : TextAnnotation
    {
        readonly SmartLabelsStyle smartLabels = new SmartLabelsStyle();

        public CalloutAnnotation()
        {
            smartLabels.owner = this;
        }

        internal override ChartElement[] Parts { get { return new ChartElement[] { smartLabels }; } }

        public SmartLabelsStyle SmartLabels { get { return smartLabels; } }
    }
}
