// Stand-in for the Dundas chart control (renderer not available here): the chart control. It
// holds series, areas, legends and annotations, draws them simply (ChartPainter) on screen, for
// printing and to images, answers hit tests from what it last drew, and shows point tool tips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
    public delegate void PaintEventHandler(object sender, ChartPaintEventArgs e);

    /// <summary>The whole chart picture; PostPaint is raised with it as sender once per drawing.</summary>
    public class ChartPicture
    {
        internal ChartPicture() { }
    }

    /// <summary>What is drawn on, with the chart's axes as last laid out.</summary>
    public class ChartGraphics
    {
        readonly Graphics graphics;

        internal ChartGraphics(Graphics graphics)
        {
            this.graphics = graphics;
        }

        public Graphics Graphics { get { return graphics; } }
    }

    public class ChartPaintEventArgs : EventArgs
    {
        readonly Chart chart;
        readonly ChartGraphics chartGraphics;

        internal ChartPaintEventArgs(Chart chart, ChartGraphics chartGraphics)
        {
            this.chart = chart;
            this.chartGraphics = chartGraphics;
        }

        public Chart Chart { get { return chart; } }
        public ChartGraphics ChartGraphics { get { return chartGraphics; } }
    }

    public class HitTestResult
    {
        internal HitTestResult() { PointIndex = -1; }

        public ChartElementType ChartElementType { get; internal set; }
        public Series Series { get; internal set; }
        public int PointIndex { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
        public object Object { get; internal set; }
    }

    public class ToolTipEventArgs : EventArgs
    {
        public ToolTipEventArgs(int x, int y, string text, HitTestResult result)
        {
            X = x;
            Y = y;
            Text = text;
            HitTestResult = result;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        public string Text { get; set; }
        public HitTestResult HitTestResult { get; private set; }
    }

    /// <summary>The chart-wide values and the top collections, kept like any other part.</summary>
    internal class ChartRoot : ChartElement
    {
        readonly Chart chart;
        internal readonly ChartElementCollection<Series> series;
        internal readonly ChartElementCollection<ChartArea> chartAreas;
        internal readonly ChartElementCollection<Legend> legends;
        internal readonly ChartElementCollection<Annotation> annotations;

        internal ChartRoot(Chart chart)
        {
            this.chart = chart;
            series = new ChartElementCollection<Series>(this);
            chartAreas = new ChartElementCollection<ChartArea>(this);
            legends = new ChartElementCollection<Legend>(this);
            annotations = new ChartElementCollection<Annotation>(this);
        }

        internal override Chart Chart { get { return chart; } }
        internal override IElementList[] Lists { get { return new IElementList[] { chartAreas, series, legends, annotations }; } }
    }

    [ToolboxItem(true)]
    public class Chart : Control, ISupportInitialize
    {
        public delegate void ToolTipEventHandler(object sender, ToolTipEventArgs e);

        internal readonly ChartRoot root;
        readonly PrintingManager printing;
        readonly ChartSerializer serializer;
        readonly ChartUI ui;
        readonly ToolTip toolTip = new ToolTip();
        readonly ChartPicture picture = new ChartPicture();
        string toolTipText = "";
        int initializing;
        bool layoutDirty = true;
        List<HotRegion> regions;
        Size regionsSize;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            root = new ChartRoot(this);
            printing = new PrintingManager(this);
            serializer = new ChartSerializer(this);
            ui = new ChartUI(this);
            BackColor = Color.White;
        }

        public ChartElementCollection<Series> Series { get { return root.series; } }
        public ChartElementCollection<ChartArea> ChartAreas { get { return root.chartAreas; } }
        public ChartElementCollection<Legend> Legends { get { return root.legends; } }
        public ChartElementCollection<Annotation> Annotations { get { return root.annotations; } }

        public ChartColorPalette Palette { get { return root.Get("Palette", ChartColorPalette.Dundas); } set { root.Set("Palette", value); } }
        public Color[] PaletteCustomColors { get { return root.Get("PaletteCustomColors", new Color[0]); } set { root.Set("PaletteCustomColors", value ?? new Color[0]); } }
        public GradientType BackGradientType { get { return root.Get("BackGradientType", GradientType.None); } set { root.Set("BackGradientType", value); } }
        public Color BackGradientEndColor { get { return root.Get("BackGradientEndColor", Color.Empty); } set { root.Set("BackGradientEndColor", value); } }

        /// <summary>A title drawn across the top; empty for none.</summary>
        public string Title { get { return root.Get("Title", ""); } set { root.Set("Title", value ?? ""); } }

        /// <summary>Hot regions are always taken from the latest drawing here; kept for callers.</summary>
        public bool AlwaysRecreateHotregions { get { return root.Get("AlwaysRecreateHotregions", false); } set { root.Set("AlwaysRecreateHotregions", value); } }

        /// <summary>When set, a failure while drawing leaves the picture unfinished instead of throwing.</summary>
        public bool SuppressExceptions { get { return root.Get("SuppressExceptions", false); } set { root.Set("SuppressExceptions", value); } }

        public PrintingManager Printing { get { return printing; } }
        public ChartSerializer Serializer { get { return serializer; } }
        public ChartUI UI { get { return ui; } }

        public event PaintEventHandler PostPaint;
        public event ToolTipEventHandler GetToolTipText;

        public void BeginInit()
        {
            initializing++;
        }

        public void EndInit()
        {
            if (initializing > 0) initializing--;
            ElementChanged();
        }

        /// <summary>What lies at a point of the chart, as last drawn.</summary>
        public HitTestResult HitTest(int x, int y)
        {
            EnsureLayout();
            HitTestResult result = new HitTestResult();
            for (int i = regions.Count - 1; i >= 0; i--)
            {
                HotRegion r = regions[i];
                if (!r.Contains(new PointF(x, y))) continue;
                result.ChartElementType = r.Type;
                result.Series = r.Series;
                result.PointIndex = r.PointIndex;
                result.ChartArea = r.Area;
                result.Object = r.Element;
                break;
            }
            return result;
        }

        internal void ElementChanged()
        {
            layoutDirty = true;
            if (initializing == 0 && IsHandleCreated && !InvokeRequired) Invalidate();
        }

        /// <summary>Lays the chart out (off screen) when it changed since it was last drawn.</summary>
        internal void EnsureLayout()
        {
            if (!layoutDirty && regions != null && regionsSize == ClientSize) return;
            using (Bitmap b = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height)))
            using (Graphics g = Graphics.FromImage(b))
                Draw(g, new Rectangle(Point.Empty, ClientSize), false, true);
        }

        /// <summary>Draws the whole chart into bounds; screen drawings also keep the hot regions.</summary>
        internal void Draw(Graphics g, Rectangle bounds, bool raiseEvents, bool keepRegions)
        {
            ChartPainter painter = new ChartPainter(this, g);
            try
            {
                painter.Paint(bounds);
                if (raiseEvents && PostPaint != null)
                    PostPaint(picture, new ChartPaintEventArgs(this, new ChartGraphics(g)));
            }
            catch (Exception)
            {
                if (!SuppressExceptions) throw;
            }
            if (keepRegions)
            {
                regions = painter.regions;
                regionsSize = bounds.Size;
                layoutDirty = false;
            }
        }

        /// <summary>The chart drawn to a bitmap of its own size.</summary>
        internal Bitmap ToBitmap()
        {
            Bitmap b = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                Draw(g, new Rectangle(0, 0, b.Width, b.Height), true, false);
            }
            return b;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (initializing > 0) return;
            Draw(e.Graphics, ClientRectangle, true, true);
        }

        protected override void OnResize(EventArgs e)
        {
            layoutDirty = true;
            base.OnResize(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            HitTestResult r = HitTest(e.X, e.Y);
            string text = "";
            if ((r.ChartElementType == ChartElementType.DataPoint || r.ChartElementType == ChartElementType.DataPointLabel)
                && r.Series != null && r.PointIndex >= 0 && r.PointIndex < r.Series.Points.Count)
                text = r.Series.Points[r.PointIndex].ToolTip;
            else if (r.ChartElementType == ChartElementType.LegendItem && r.Object is LegendItem)
                text = ((LegendItem)r.Object).ToolTip;
            // The ToolTip text of the point or legend item is offered as it stands, with no
            // keyword replacement. Dundas, by contrast, fills keywords such as #VALY in tool tips
            // from the point's values.
            ToolTipEventArgs args = new ToolTipEventArgs(e.X, e.Y, text, r);
            if (GetToolTipText != null) GetToolTipText(this, args);
            string newText = args.Text ?? "";
            if (newText != toolTipText)
            {
                toolTipText = newText;
                toolTip.SetToolTip(this, newText);
            }
        }

        /// <summary>A click on a scroll bar moves the zoomed view of its axis.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            HitTestResult r = HitTest(e.X, e.Y);
            Axis axis = r.Object as Axis;
            if (axis == null || e.Button != MouseButtons.Left) return;
            AxisDataView v = axis.View;
            double step = 0;
            switch (r.ChartElementType)
            {
                case ChartElementType.ScrollBarSmallDecrement: step = -Math.Max(1, Math.Floor(v.Size / 10)); break;
                case ChartElementType.ScrollBarSmallIncrement: step = Math.Max(1, Math.Floor(v.Size / 10)); break;
                case ChartElementType.ScrollBarLargeDecrement: step = -v.Size; break;
                case ChartElementType.ScrollBarLargeIncrement: step = v.Size; break;
                // A press on the thumb returns here and does nothing, so the thumb cannot be
                // dragged. In Dundas, dragging the scroll bar thumb moves the view.
                default: return;
            }
            double low = axis.scrollMin, high = axis.scrollMax - v.Size;
            v.Position = Math.Max(low, Math.Min(high, v.Position + step));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
