// Stand-in for the Dundas chart control (renderer not available here): the threshold overlay
// helpers the program's charts take from Dundas.Extensions (missing from the Dundas.Extensions folder).
// From a chart's PostPaint they draw a horizontal threshold line and recolour the part of a line
// or area series that lies below (Down) or above (Up) the threshold.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Dundas.Charting.WinControl;

namespace Dundas.Extensions
{
    public enum ThresholdOverlayLocation { None, Up, Down }

    public class LineStyle
    {
        public LineStyle(Color color, int width, ChartDashStyle dashStyle)
        {
            Color = color;
            Width = width;
            DashStyle = dashStyle;
        }

        public Color Color { get; set; }
        public int Width { get; set; }
        public ChartDashStyle DashStyle { get; set; }

        internal Pen MakePen()
        {
            return new Pen(Color, Width) { DashStyle = ChartPainter.ToDashStyle(DashStyle) };
        }
    }

    public class AreaStyle
    {
        public AreaStyle(Color color, Color endColor, GradientType gradientType)
        {
            Color = color;
            EndColor = endColor;
            GradientType = gradientType;
        }

        public Color Color { get; set; }
        public Color EndColor { get; set; }
        public GradientType GradientType { get; set; }
    }

    public static class ThresholdLineHelper
    {
        /// <summary>Redraws the line of the series beyond the threshold with the overlay line, then the threshold line.</summary>
        public static void DrawSeries(Chart chart, ChartGraphics graphics, Series series, double threshold,
                                      ThresholdOverlayLocation location, LineStyle overlay, LineStyle thresholdLine)
        {
            Draw(chart, graphics.Graphics, series, threshold, location, overlay, null, thresholdLine);
        }

        /// <summary>Fills the area of the series beyond the threshold with the overlay style, then draws the threshold line.</summary>
        public static void DrawSeries(Chart chart, ChartGraphics graphics, Series series, double threshold,
                                      ThresholdOverlayLocation location, AreaStyle overlay, LineStyle thresholdLine)
        {
            Draw(chart, graphics.Graphics, series, threshold, location, null, overlay, thresholdLine);
        }

        static void Draw(Chart chart, Graphics g, Series series, double threshold, ThresholdOverlayLocation location,
                         LineStyle lineOverlay, AreaStyle areaOverlay, LineStyle thresholdLine)
        {
            int areaIndex = chart.ChartAreas.GetIndex(series.ChartArea);
            if (chart.ChartAreas.Count == 0) return;
            ChartArea area = chart.ChartAreas[areaIndex < 0 ? 0 : areaIndex];
            Axis ax = area.AxisX, ay = area.AxisY;
            if (!ax.laidOut || !ay.laidOut) return;
            RectangleF plot = area.plotRect;

            List<PointF> pts = new List<PointF>();
            bool indexed = ChartPainter.IsIndexed(series);
            for (int i = 0; i < series.Points.Count; i++)
                if (!series.Points[i].Empty)
                    pts.Add(new PointF(ax.ToPixel(ChartPainter.Position(series, i, indexed)), ay.ToPixel(series.Points[i].YValues[0])));
            float ty = ay.ToPixel(threshold);

            GraphicsState state = g.Save();
            if (location != ThresholdOverlayLocation.None && pts.Count > 1)
            {
                g.SetClip(location == ThresholdOverlayLocation.Down
                    ? RectangleF.FromLTRB(plot.Left, ty, plot.Right, plot.Bottom)
                    : RectangleF.FromLTRB(plot.Left, plot.Top, plot.Right, ty));
                bool spline = ChartPainter.IsSpline(series.Type) && pts.Count > 2;
                using (GraphicsPath path = new GraphicsPath())
                {
                    if (spline) path.AddCurve(pts.ToArray(), 0.5f); else path.AddLines(pts.ToArray());
                    if (lineOverlay != null)
                    {
                        using (Pen pen = lineOverlay.MakePen()) g.DrawPath(pen, path);
                    }
                    else
                    {
                        float baseline = ay.ToPixel(System.Math.Max(ay.viewMin, System.Math.Min(ay.viewMax, 0)));
                        path.AddLine(pts[pts.Count - 1], new PointF(pts[pts.Count - 1].X, baseline));
                        path.AddLine(new PointF(pts[0].X, baseline), pts[0]);
                        path.CloseFigure();
                        using (Brush b = ChartPainter.MakeBrush(path.GetBounds(), areaOverlay.Color, areaOverlay.EndColor, areaOverlay.GradientType, ChartHatchStyle.None))
                            g.FillPath(b, path);
                    }
                }
            }
            g.Restore(state);

            if (thresholdLine != null && ty >= plot.Top && ty <= plot.Bottom)
                using (Pen pen = thresholdLine.MakePen()) g.DrawLine(pen, plot.Left, ty, plot.Right, ty);
        }
    }
}
