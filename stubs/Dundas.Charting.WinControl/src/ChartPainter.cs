// Stand-in for the Dundas chart control (renderer not available here): a plain GDI+ drawing of
// the chart: background, title, legend, then per chart area either one pie/doughnut or axes with
// columns, bars, Gantt ranges, lines, splines and areas; then the annotations. 3-D and the
// drawing-style attributes are drawn flat. What is drawn is recorded as hot regions for hit tests.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace Dundas.Charting.WinControl
{
    internal class HotRegion
    {
        public GraphicsPath Path;
        public RectangleF Rect;
        public ChartElementType Type;
        public Series Series;
        public int PointIndex = -1;
        public ChartArea Area;
        public object Element;

        public bool Contains(PointF p)
        {
            return Path != null ? Path.IsVisible(p) : Rect.Contains(p);
        }
    }

    internal class ChartPainter
    {
        static readonly Color[] DefaultColors =
        {
            Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod,
            Color.CadetBlue, Color.Peru, Color.OliveDrab, Color.SlateGray, Color.Orchid, Color.Teal,
        };
        static readonly Color[] ExcelColors =
        {
            Color.RoyalBlue, Color.Firebrick, Color.OliveDrab, Color.DarkOrchid, Color.DarkCyan, Color.DarkOrange,
            Color.LightSteelBlue, Color.Salmon,
        };

        readonly Chart chart;
        readonly Graphics g;
        readonly Font font;
        Rectangle bounds;
        internal readonly List<HotRegion> regions = new List<HotRegion>();

        internal ChartPainter(Chart chart, Graphics g)
        {
            this.chart = chart;
            this.g = g;
            font = chart.Font;
        }

        #region Whole chart
        internal void Paint(Rectangle bounds)
        {
            this.bounds = bounds;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            FillBackground(bounds, chart.BackColor, chart.BackGradientEndColor, chart.BackGradientType, ChartHatchStyle.None);

            RectangleF rest = new RectangleF(bounds.X + 4, bounds.Y + 4, bounds.Width - 8, bounds.Height - 8);
            if (chart.Title.Length > 0)
            {
                using (Font titleFont = new Font(font.FontFamily, font.Size * 1.3f, FontStyle.Bold))
                {
                    SizeF size = g.MeasureString(chart.Title, titleFont, (int)rest.Width);
                    RectangleF r = new RectangleF(rest.X, rest.Y, rest.Width, size.Height);
                    using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
                        g.DrawString(chart.Title, titleFont, Brushes.Black, r, sf);
                    AddRegion(r, ChartElementType.Title, null, -1, null, null);
                    rest.Y += size.Height + 4;
                    rest.Height -= size.Height + 4;
                }
            }

            // Only the first legend gets series and point entries, since withSeries is true only
            // for i == 0; later legends show just their custom items. Dundas instead puts each
            // series in the legend that its Legend property names.
            for (int i = 0; i < chart.Legends.Count; i++)
                rest = PaintLegend(chart.Legends[i], i == 0, rest);

            List<ChartArea> areas = new List<ChartArea>(chart.ChartAreas);
            for (int i = 0; i < areas.Count; i++)
            {
                float h = rest.Height / areas.Count;
                PaintArea(areas[i], new RectangleF(rest.X, rest.Y + i * h, rest.Width, h));
            }

            foreach (Annotation a in chart.Annotations)
                if (a.Visible) PaintAnnotation(a);
        }

        /// <summary>The enabled series drawn in an area; series naming no area go to the first one.</summary>
        internal List<Series> SeriesOf(ChartArea area)
        {
            List<Series> list = new List<Series>();
            foreach (Series s in chart.Series)
            {
                if (!s.Enabled) continue;
                if (s.ChartArea == area.Name || (s.ChartArea == "" || chart.ChartAreas.GetIndex(s.ChartArea) < 0) && chart.ChartAreas.IndexOf(area) == 0)
                    list.Add(s);
            }
            return list;
        }

        Color[] PaletteColors()
        {
            switch (chart.Palette)
            {
                case ChartColorPalette.Excel: return ExcelColors;
                case ChartColorPalette.SemiTransparent:
                    return Array.ConvertAll(DefaultColors, delegate(Color c) { return Color.FromArgb(160, c); });
                case ChartColorPalette.None:
                case ChartColorPalette.Custom:
                    if (chart.PaletteCustomColors.Length > 0) return chart.PaletteCustomColors;
                    break;
            }
            return DefaultColors;
        }

        Color SeriesColor(Series s)
        {
            if (!s.Color.IsEmpty) return s.Color;
            Color[] colors = PaletteColors();
            return colors[Math.Max(0, chart.Series.IndexOf(s)) % colors.Length];
        }

        /// <summary>A point's colour: its own or its series', else the palette colour of its index (pies).</summary>
        Color PointColor(Series s, DataPoint p, int index, bool byPoint)
        {
            if (!p.Color.IsEmpty) return p.Color;
            if (!byPoint) return SeriesColor(s);
            Color[] colors = PaletteColors();
            return colors[index % colors.Length];
        }
        #endregion

        #region Legend
        class LegendEntry
        {
            public string Text;
            public Color Color;
            public Color BorderColor;
            public LegendImageStyle Style;
            public MarkerStyle Marker;
            public Color MarkerColor;
            public int MarkerSize;
            public Series Series;
            public int PointIndex = -1;
            public LegendItem Item;
        }

        List<LegendEntry> LegendEntries(Legend legend, bool withSeries)
        {
            List<LegendEntry> entries = new List<LegendEntry>();
            if (withSeries)
            {
                foreach (ChartArea area in chart.ChartAreas)
                {
                    List<Series> list = SeriesOf(area);
                    if (list.Count > 0 && IsPie(list[0].Type))
                    {
                        Series s = list[0];
                        if (!s.ShowInLegend) continue;
                        for (int i = 0; i < s.Points.Count; i++)
                        {
                            DataPoint p = s.Points[i];
                            string text = p.values.ContainsKey("LegendText") ? p.LegendText : p.AxisLabel.Length > 0 ? p.AxisLabel : p.Label;
                            entries.Add(new LegendEntry { Text = text, Color = PointColor(s, p, i, true), BorderColor = p.BorderColor, Series = s, PointIndex = i });
                        }
                        continue;
                    }
                    foreach (Series s in list)
                    {
                        if (!s.ShowInLegend) continue;
                        bool line = IsLine(s.Type);
                        entries.Add(new LegendEntry
                        {
                            Text = s.LegendText.Length > 0 ? s.LegendText : s.Name,
                            Color = SeriesColor(s),
                            BorderColor = s.BorderColor,
                            Style = line ? LegendImageStyle.Line : LegendImageStyle.Rectangle,
                            Marker = s.MarkerStyle,
                            MarkerColor = s.MarkerColor,
                            MarkerSize = s.MarkerSize,
                            Series = s,
                        });
                    }
                }
            }
            foreach (LegendItem item in legend.CustomItems)
                entries.Add(new LegendEntry
                {
                    Text = item.Name, Color = item.Color, BorderColor = item.BorderColor, Style = item.Style,
                    Marker = item.MarkerStyle, MarkerColor = item.MarkerColor, MarkerSize = item.MarkerSize, Item = item,
                });
            return entries;
        }

        /// <summary>Draws a legend docked to one side of rest and returns what is left.</summary>
        RectangleF PaintLegend(Legend legend, bool withSeries, RectangleF rest)
        {
            if (!legend.Enabled) return rest;
            List<LegendEntry> entries = LegendEntries(legend, withSeries);
            if (entries.Count == 0) return rest;

            float lineH = font.GetHeight(g) + 2, box = lineH - 4;
            float[] widths = new float[entries.Count];
            float maxW = 0;
            for (int i = 0; i < entries.Count; i++)
            {
                widths[i] = box + 6 + g.MeasureString(entries[i].Text ?? "", font).Width + 8;
                maxW = Math.Max(maxW, widths[i]);
            }

            bool horizontal = legend.Docking == LegendDocking.Top || legend.Docking == LegendDocking.Bottom;
            // Lay the items out in rows (top/bottom) or in one column (left/right).
            List<List<int>> rows = new List<List<int>>();
            List<float> rowWidths = new List<float>();
            if (horizontal)
            {
                float x = 0;
                foreach (int i in Range(entries.Count))
                {
                    if (rows.Count == 0 || x + widths[i] > rest.Width - 8 && rows[rows.Count - 1].Count > 0)
                    {
                        rows.Add(new List<int>());
                        rowWidths.Add(0);
                        x = 0;
                    }
                    rows[rows.Count - 1].Add(i);
                    x += widths[i];
                    rowWidths[rows.Count - 1] = x;
                }
            }
            else
            {
                maxW = Math.Min(maxW, rest.Width / 3);
                foreach (int i in Range(entries.Count))
                {
                    rows.Add(new List<int> { i });
                    rowWidths.Add(maxW);
                }
            }

            float legendW = horizontal ? Max(rowWidths) + 8 : maxW + 8;
            float legendH = rows.Count * lineH + 6;
            RectangleF r;
            switch (legend.Docking)
            {
                case LegendDocking.Top:
                    r = new RectangleF(Align(legend.Alignment, rest.X, rest.Width, legendW), rest.Y, legendW, legendH);
                    rest = new RectangleF(rest.X, rest.Y + legendH + 2, rest.Width, rest.Height - legendH - 2);
                    break;
                case LegendDocking.Bottom:
                    r = new RectangleF(Align(legend.Alignment, rest.X, rest.Width, legendW), rest.Bottom - legendH, legendW, legendH);
                    rest = new RectangleF(rest.X, rest.Y, rest.Width, rest.Height - legendH - 2);
                    break;
                case LegendDocking.Left:
                    r = new RectangleF(rest.X, Align(legend.Alignment, rest.Y, rest.Height, legendH), legendW, legendH);
                    rest = new RectangleF(rest.X + legendW + 2, rest.Y, rest.Width - legendW - 2, rest.Height);
                    break;
                default:
                    r = new RectangleF(rest.Right - legendW, Align(legend.Alignment, rest.Y, rest.Height, legendH), legendW, legendH);
                    rest = new RectangleF(rest.X, rest.Y, rest.Width - legendW - 2, rest.Height);
                    break;
            }

            if (legend.BackColor.A > 0)
                using (Brush b = new SolidBrush(legend.BackColor)) g.FillRectangle(b, r);
            AddRegion(r, ChartElementType.LegendArea, null, -1, null, legend);

            using (Brush text = new SolidBrush(legend.FontColor))
            using (StringFormat sf = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            {
                float y = r.Y + 3;
                for (int row = 0; row < rows.Count; row++)
                {
                    float x = horizontal ? r.X + (r.Width - rowWidths[row]) / 2 : r.X + 4;
                    foreach (int i in rows[row])
                    {
                        LegendEntry e = entries[i];
                        RectangleF image = new RectangleF(x, y + 2, box, box);
                        PaintLegendImage(e, image);
                        float w = horizontal ? widths[i] : maxW;
                        RectangleF tr = new RectangleF(x + box + 4, y, w - box - 8, lineH);
                        g.DrawString(e.Text ?? "", font, text, tr, sf);
                        AddRegion(new RectangleF(x, y, w, lineH), ChartElementType.LegendItem, e.Series, e.PointIndex, null, e.Item);
                        x += w;
                    }
                    y += lineH;
                }
            }
            return rest;
        }

        void PaintLegendImage(LegendEntry e, RectangleF r)
        {
            if (e.Style == LegendImageStyle.Line)
            {
                using (Pen p = new Pen(e.Color, 2)) g.DrawLine(p, r.Left, r.Top + r.Height / 2, r.Right, r.Top + r.Height / 2);
                if (e.Marker != MarkerStyle.None)
                    PaintMarker(new PointF(r.X + r.Width / 2, r.Y + r.Height / 2), e.Marker, Math.Min(e.MarkerSize, (int)r.Height), e.MarkerColor.IsEmpty ? e.Color : e.MarkerColor, Color.Empty);
                return;
            }
            if (e.Style == LegendImageStyle.Marker)
            {
                PaintMarker(new PointF(r.X + r.Width / 2, r.Y + r.Height / 2), e.Marker == MarkerStyle.None ? MarkerStyle.Square : e.Marker,
                    Math.Min(Math.Max(e.MarkerSize, 4), (int)r.Height), e.MarkerColor.IsEmpty ? e.Color : e.MarkerColor, Color.Black);
                return;
            }
            using (Brush b = new SolidBrush(e.Color.IsEmpty ? Color.Gray : e.Color)) g.FillRectangle(b, r);
            using (Pen p = new Pen(e.BorderColor.IsEmpty ? Color.DimGray : e.BorderColor)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
        }
        #endregion

        #region Chart areas
        void PaintArea(ChartArea area, RectangleF rect)
        {
            List<Series> list = SeriesOf(area);
            foreach (Axis a in new Axis[] { area.AxisX, area.AxisY }) a.laidOut = false;
            if (list.Count > 0 && IsPie(list[0].Type))
                PaintPie(area, list[0], rect);
            else
                PaintAxes(area, list, rect);
        }

        void PaintPie(ChartArea area, Series s, RectangleF rect)
        {
            area.plotRect = rect;
            float labelRoom = font.GetHeight(g) * 2;
            float d = Math.Min(rect.Width, rect.Height) - labelRoom * 2;
            if (d < 10) return;
            RectangleF pie = new RectangleF(rect.X + (rect.Width - d) / 2, rect.Y + (rect.Height - d) / 2, d, d);
            double total = 0;
            foreach (DataPoint p in s.Points)
                if (!p.Empty && p.YValues[0] > 0) total += p.YValues[0];
            if (total <= 0) return;

            bool doughnut = s.Type == SeriesChartType.Doughnut;
            float angle = -90;
            using (Pen border = new Pen(s.BorderColor.IsEmpty ? Color.DimGray : s.BorderColor))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    if (p.Empty || p.YValues[0] <= 0) continue;
                    float sweep = (float)(p.YValues[0] / total * 360);
                    double mid = (angle + sweep / 2) * Math.PI / 180;
                    RectangleF r = pie;
                    if (string.Equals(p.Attribute("Exploded"), "true", StringComparison.OrdinalIgnoreCase))
                        r.Offset((float)(Math.Cos(mid) * d * 0.06), (float)(Math.Sin(mid) * d * 0.06));

                    GraphicsPath path = new GraphicsPath();
                    if (doughnut)
                    {
                        RectangleF inner = RectangleF.Inflate(r, -r.Width * 0.2f, -r.Height * 0.2f);
                        path.AddArc(r, angle, sweep);
                        path.AddArc(inner, angle + sweep, -sweep);
                        path.CloseFigure();
                    }
                    else if (sweep >= 359.99f)
                        path.AddEllipse(r);
                    else
                        path.AddPie(r.X, r.Y, r.Width, r.Height, angle, sweep);

                    Color c = PointColor(s, p, i, true);
                    FillPath(path, r, c, p);
                    border.Width = Math.Max(1, p.BorderWidth);
                    g.DrawPath(border, path);
                    AddRegion(path, ChartElementType.DataPoint, s, i, area, p);

                    string label = PointLabel(p);
                    if (label.Length > 0)
                    {
                        float lr = r.Width * (doughnut ? 0.4f : 0.33f);
                        PointF at = new PointF(r.X + r.Width / 2 + (float)Math.Cos(mid) * lr, r.Y + r.Height / 2 + (float)Math.Sin(mid) * lr);
                        SizeF size = g.MeasureString(label, font);
                        RectangleF lrect = new RectangleF(at.X - size.Width / 2, at.Y - size.Height / 2, size.Width, size.Height);
                        g.DrawString(label, font, Brushes.Black, lrect, sf);
                        AddRegion(lrect, ChartElementType.DataPointLabel, s, i, area, p);
                    }
                    angle += sweep;
                }
            }
        }

        /// <summary>Everything the axes of one area need: ranges, orientation and what is on the category axis.</summary>
        class AxisLayout
        {
            public bool Horizontal;      // bars: the X axis runs up the left side
            public bool Category;        // X positions are categories (indexes or bar slots)
            public bool Dates, YDates;
            public double XMin, XMax, YMin, YMax, YStep;
            public Dictionary<double, string> AxisLabels = new Dictionary<double, string>();
        }

        void PaintAxes(ChartArea area, List<Series> list, RectangleF rect)
        {
            Axis ax = area.AxisX, ay = area.AxisY;
            AxisLayout L = new AxisLayout();

            // X range.
            double xMin = double.MaxValue, xMax = double.MinValue;
            foreach (Series s in list)
            {
                L.Horizontal |= IsHorizontal(s.Type);
                bool indexed = IsIndexed(s);
                L.Category |= indexed || IsBarLike(s.Type);
                L.Dates |= s.XValueType == ChartValueTypes.DateTime || s.XValueType == ChartValueTypes.Date || s.XValueType == ChartValueTypes.Time;
                L.YDates |= s.YValueType == ChartValueTypes.DateTime || s.YValueType == ChartValueTypes.Date || s.YValueType == ChartValueTypes.Time;
                for (int i = 0; i < s.Points.Count; i++)
                {
                    double x = Position(s, i, indexed);
                    xMin = Math.Min(xMin, x);
                    xMax = Math.Max(xMax, x);
                    string label = s.Points[i].AxisLabel;
                    if (label.Length > 0 && !L.AxisLabels.ContainsKey(x)) L.AxisLabels[x] = label;
                }
            }
            if (xMin > xMax) { xMin = 1; xMax = 1; }
            bool margin = ax.Margin && L.Category;
            double shift = margin ? 0.5 : 0;
            double fullMin = double.IsNaN(ax.SetMinimum) ? xMin - shift : ax.SetMinimum;
            double fullMax = double.IsNaN(ax.SetMaximum) ? xMax + shift : ax.SetMaximum;
            if (fullMax <= fullMin) fullMax = fullMin + 1;
            ax.autoMin = fullMin;
            ax.autoMax = fullMax;
            ax.scrollMin = fullMin - shift;
            ax.scrollMax = fullMax - shift;
            L.XMin = fullMin;
            L.XMax = fullMax;
            bool zoomed = ax.View.IsZoomed;
            if (zoomed)
            {
                L.XMin = ax.View.Position + shift;
                L.XMax = L.XMin + ax.View.Size;
            }

            // Y range.
            double yMin = double.MaxValue, yMax = double.MinValue;
            Dictionary<double, double> pos = new Dictionary<double, double>(), neg = new Dictionary<double, double>();
            foreach (Series s in list)
            {
                bool indexed = IsIndexed(s);
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    if (p.Empty) continue;
                    double y = p.YValues[0];
                    switch (s.Type)
                    {
                        case SeriesChartType.StackedBar:
                        case SeriesChartType.StackedColumn:
                        case SeriesChartType.StackedArea:
                            Dictionary<double, double> sums = y >= 0 ? pos : neg;
                            double x = Position(s, i, indexed), sum;
                            sums.TryGetValue(x, out sum);
                            sums[x] = sum + y;
                            yMin = Math.Min(yMin, sums[x]);
                            yMax = Math.Max(yMax, sums[x]);
                            break;
                        case SeriesChartType.StackedBar100:
                        case SeriesChartType.StackedColumn100:
                        case SeriesChartType.StackedArea100:
                            yMin = Math.Min(yMin, 0);
                            yMax = Math.Max(yMax, 100);
                            break;
                        default:
                            int n = s.Type == SeriesChartType.Gantt ? Math.Min(2, p.YValues.Length) : 1;
                            for (int k = 0; k < n; k++)
                            {
                                yMin = Math.Min(yMin, p.YValues[k]);
                                yMax = Math.Max(yMax, p.YValues[k]);
                            }
                            break;
                    }
                }
            }
            if (yMin > yMax) { yMin = 0; yMax = 1; }
            yMin = Math.Min(yMin, 0);
            yMax = Math.Max(yMax, 0);
            if (!double.IsNaN(ay.SetMinimum)) yMin = ay.SetMinimum;
            if (!double.IsNaN(ay.SetMaximum)) yMax = ay.SetMaximum;
            if (yMax <= yMin) yMax = yMin + 1;
            float valueLength = L.Horizontal ? rect.Width : rect.Height;
            // The Y tick step comes only from the axis Interval or NiceStep. LabelStyle.Interval
            // and MajorGrid.Interval of the Y axis are not read, unlike Dundas, where each of them
            // can set its own spacing.
            L.YStep = ay.Interval > 0 ? ay.Interval : NiceStep(yMax - yMin, Math.Max(2, valueLength / (L.Horizontal ? 70 : 35)));
            if (double.IsNaN(ay.SetMinimum)) yMin = Math.Floor(yMin / L.YStep + 1e-9) * L.YStep;
            if (double.IsNaN(ay.SetMaximum)) yMax = Math.Ceiling(yMax / L.YStep - 1e-9) * L.YStep;
            if (yMax <= yMin) yMax = yMin + L.YStep;
            L.YMin = yMin;
            L.YMax = yMax;
            ay.autoMin = yMin;
            ay.autoMax = yMax;

            // Labels and the plot rectangle.
            List<double> yTicks = new List<double>();
            for (double v = yMin; v <= yMax + L.YStep * 1e-6; v += L.YStep) yTicks.Add(v);
            float fontH = font.GetHeight(g);
            float yLabelW = 0;
            foreach (double v in yTicks) yLabelW = Math.Max(yLabelW, g.MeasureString(FormatAxisValue(ay, v, L.YDates), font).Width);
            bool scroll = zoomed && ax.ScrollBar.Enabled;
            const float scrollSize = 12;

            RectangleF plot;
            float catLength = L.Horizontal ? rect.Height : rect.Width;
            List<KeyValuePair<double, string>> xLabels = XLabels(ax, L, catLength);
            float xLabelW = 0;
            foreach (KeyValuePair<double, string> l in xLabels) xLabelW = Math.Max(xLabelW, g.MeasureString(l.Value, font).Width);
            bool rotate = false;
            if (L.Horizontal)
            {
                float left = Math.Min(xLabelW + 6, rect.Width * 0.4f) + (ax.Title.Length > 0 ? fontH + 4 : 0) + (scroll ? scrollSize : 0);
                float bottom = fontH + 6 + (ay.Title.Length > 0 ? fontH + 4 : 0);
                plot = new RectangleF(rect.X + left, rect.Y + 6, rect.Width - left - yLabelW / 2 - 6, rect.Height - bottom - 6);
            }
            else
            {
                float slot = xLabels.Count > 0 ? (rect.Width - yLabelW) / xLabels.Count : rect.Width;
                rotate = xLabelW > slot && (ax.LabelsAutoFitStyle & (LabelsAutoFitStyle.LabelsAngleStep30 | LabelsAutoFitStyle.LabelsAngleStep45 | LabelsAutoFitStyle.LabelsAngleStep90)) != 0;
                float xLabelH = rotate ? Math.Min(xLabelW * 0.72f + fontH, rect.Height / 3) : fontH;
                float left = yLabelW + 6 + (ay.Title.Length > 0 ? fontH + 4 : 0);
                float bottom = xLabelH + 6 + (ax.Title.Length > 0 ? fontH + 4 : 0) + (scroll ? scrollSize : 0);
                plot = new RectangleF(rect.X + left, rect.Y + 6, rect.Width - left - 10, rect.Height - bottom - 6);
            }
            if (plot.Width < 4 || plot.Height < 4) return;
            area.plotRect = plot;

            // Map values to pixels.
            ax.viewMin = L.XMin; ax.viewMax = L.XMax;
            ay.viewMin = L.YMin; ay.viewMax = L.YMax;
            if (L.Horizontal)
            {
                ax.pixelFrom = plot.Bottom; ax.pixelTo = plot.Top;
                ay.pixelFrom = plot.Left; ay.pixelTo = plot.Right;
            }
            else
            {
                ax.pixelFrom = plot.Left; ax.pixelTo = plot.Right;
                ay.pixelFrom = plot.Bottom; ay.pixelTo = plot.Top;
            }
            ax.laidOut = ay.laidOut = true;

            // Background, shadow, interlacing and grid.
            if (area.ShadowOffset > 0 && area.BackColor.A > 0)
                using (Brush b = new SolidBrush(Color.FromArgb(80, Color.Black)))
                    g.FillRectangle(b, plot.X + area.ShadowOffset, plot.Y + area.ShadowOffset, plot.Width, plot.Height);
            FillBackground(plot, area.BackColor, area.BackGradientEndColor, area.BackGradientType, ChartHatchStyle.None);
            AddRegion(plot, ChartElementType.PlottingArea, null, -1, area, area);

            List<double> xTicks = new List<double>();
            foreach (KeyValuePair<double, string> l in xLabels) xTicks.Add(l.Key);
            PaintInterlace(ay, yTicks, L, plot, false);
            PaintInterlace(ax, xTicks, L, plot, true);
            if (ay.MajorGrid.Enabled)
                foreach (double v in yTicks) GridLine(ay.MajorGrid, ay, v, !L.Horizontal, plot);
            if (ax.MajorGrid.Enabled)
                foreach (double v in GridTicks(ax, L, xTicks)) GridLine(ax.MajorGrid, ax, v, L.Horizontal, plot);

            // Series.
            GraphicsState state = g.Save();
            g.SetClip(RectangleF.Inflate(plot, 1, 1));
            PaintSeries(area, list, L);
            g.Restore(state);

            // Axis lines, labels and titles.
            using (Pen pen = new Pen(ax.LineColor)) g.DrawLine(pen, plot.Left, plot.Bottom, L.Horizontal ? plot.Left : plot.Right, L.Horizontal ? plot.Top : plot.Bottom);
            using (Pen pen = new Pen(ay.LineColor)) g.DrawLine(pen, plot.Left, plot.Bottom, L.Horizontal ? plot.Right : plot.Left, L.Horizontal ? plot.Bottom : plot.Top);
            PaintValueLabels(ay, yTicks, L, plot);
            PaintCategoryLabels(ax, xLabels, L, plot, rotate, scroll ? scrollSize : 0);
            PaintAxisTitles(ax, ay, L, rect);
            if (scroll) PaintScrollBar(area, ax, L, plot, scrollSize);
        }

        internal static double Position(Series s, int index, bool indexed)
        {
            return indexed ? index + 1 : s.Points[index].XValue;
        }

        /// <summary>A series whose X values are all zero is placed by point index (1, 2, ...).</summary>
        internal static bool IsIndexed(Series s)
        {
            foreach (DataPoint p in s.Points)
                if (p.XValue != 0) return false;
            return true;
        }

        static double NiceStep(double range, double count)
        {
            double raw = range / count;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            foreach (double m in new double[] { 1, 2, 2.5, 5, 10 })
                if (m * mag >= raw) return m * mag;
            return 10 * mag;
        }

        /// <summary>The labels along the X axis: category labels, numbers or dates, with their positions.</summary>
        List<KeyValuePair<double, string>> XLabels(Axis ax, AxisLayout L, float length)
        {
            List<KeyValuePair<double, string>> labels = new List<KeyValuePair<double, string>>();
            if (!ax.LabelStyle.Enabled) return labels;
            double span = L.XMax - L.XMin;
            if (L.Category)
            {
                double interval = ax.LabelStyle.Interval > 0 ? ax.LabelStyle.Interval : ax.Interval > 0 ? ax.Interval : 1;
                float slot = (float)(length / Math.Max(1, span) * interval);
                float need = L.Horizontal ? font.GetHeight(g) : 12;
                if (slot < need) interval *= Math.Ceiling(need / slot);
                for (double v = Math.Ceiling(L.XMin); v <= L.XMax; v += interval)
                {
                    string text;
                    if (!L.AxisLabels.TryGetValue(v, out text)) text = L.AxisLabels.Count > 0 ? "" : FormatAxisValue(ax, v, L.Dates);
                    labels.Add(new KeyValuePair<double, string>(v, text));
                }
                return labels;
            }
            if (L.Dates)
            {
                DateTimeIntervalType type = ax.LabelStyle.IntervalType;
                double interval = ax.LabelStyle.Interval;
                if (interval <= 0 || type == DateTimeIntervalType.Auto || type == DateTimeIntervalType.NotSet)
                {
                    type = ax.IntervalType;
                    interval = ax.Interval;
                }
                foreach (double v in DateTicks(L.XMin, L.XMax, type, interval, length))
                    labels.Add(new KeyValuePair<double, string>(v, FormatAxisValue(ax, v, true)));
                return labels;
            }
            // On a plain numeric X axis only the axis Interval sets the label step;
            // LabelStyle.Interval is read only for category and date axes. Dundas honours
            // LabelStyle.Interval on every axis.
            double step = ax.Interval > 0 ? ax.Interval : NiceStep(span, Math.Max(2, length / 80));
            for (double v = Math.Ceiling(L.XMin / step) * step; v <= L.XMax + step * 1e-6; v += step)
                labels.Add(new KeyValuePair<double, string>(v, FormatAxisValue(ax, v, false)));
            return labels;
        }

        /// <summary>Date positions from min to max by the given unit, or by a unit that fits the length.</summary>
        static List<double> DateTicks(double min, double max, DateTimeIntervalType type, double interval, float length)
        {
            if (interval <= 0 || type == DateTimeIntervalType.Auto || type == DateTimeIntervalType.NotSet || type == DateTimeIntervalType.Number)
            {
                double days = Math.Max(1e-3, max - min), wanted = Math.Max(2, length / 80);
                type = DateTimeIntervalType.Days;
                interval = Math.Max(1, Math.Ceiling(days / wanted));
                if (interval > 6) { type = DateTimeIntervalType.Weeks; interval = Math.Ceiling(interval / 7); }
                if (type == DateTimeIntervalType.Weeks && interval > 4) { type = DateTimeIntervalType.Months; interval = Math.Ceiling(days / wanted / 30); }
                if (type == DateTimeIntervalType.Months && interval > 11) { type = DateTimeIntervalType.Years; interval = Math.Ceiling(interval / 12); }
            }
            List<double> ticks = new List<double>();
            DateTime start = DateTime.FromOADate(Math.Max(min, -657434)).Date, end = DateTime.FromOADate(Math.Min(max, 2958465));
            if (type == DateTimeIntervalType.Months) start = new DateTime(start.Year, start.Month, 1);
            if (type == DateTimeIntervalType.Years) start = new DateTime(start.Year, 1, 1);
            for (DateTime d = start; d <= end && ticks.Count < 500; d = Advance(d, type, interval))
                if (d.ToOADate() >= min - 1e-9) ticks.Add(d.ToOADate());
            return ticks;
        }

        static DateTime Advance(DateTime d, DateTimeIntervalType type, double interval)
        {
            int n = Math.Max(1, (int)interval);
            switch (type)
            {
                case DateTimeIntervalType.Years: return d.AddYears(n);
                case DateTimeIntervalType.Months: return d.AddMonths(n);
                case DateTimeIntervalType.Weeks: return d.AddDays(7 * n);
                case DateTimeIntervalType.Hours: return d.AddHours(Math.Max(interval, 1));
                case DateTimeIntervalType.Minutes: return d.AddMinutes(Math.Max(interval, 1));
                case DateTimeIntervalType.Seconds:
                case DateTimeIntervalType.Milliseconds: return d.AddSeconds(Math.Max(interval, 1));
                default: return d.AddDays(Math.Max(interval, 1));
            }
        }

        /// <summary>Grid positions on the X axis: the grid's own date unit if it has one, else the labels'.</summary>
        IEnumerable<double> GridTicks(Axis ax, AxisLayout L, List<double> labelTicks)
        {
            Grid grid = ax.MajorGrid;
            if (L.Dates && !L.Category && grid.Interval > 0 && grid.IntervalType != DateTimeIntervalType.Auto && grid.IntervalType != DateTimeIntervalType.NotSet)
                return DateTicks(L.XMin, L.XMax, grid.IntervalType, grid.Interval, 0);
            if (L.Category && grid.Interval > 0)
            {
                List<double> ticks = new List<double>();
                for (double v = Math.Ceiling(L.XMin); v <= L.XMax; v += grid.Interval) ticks.Add(v);
                return ticks;
            }
            // MajorGrid.Interval counts only on category axes and on date axes with a date unit.
            // On a plain numeric X axis the grid lines follow the labels, unlike Dundas, where the
            // grid keeps its own interval.
            return labelTicks;
        }

        string FormatAxisValue(Axis axis, double v, bool date)
        {
            string format = axis.LabelStyle.Format;
            if (date)
            {
                DateTime d = DateTime.FromOADate(Math.Max(-657434, Math.Min(2958465, v)));
                return d.ToString(format.Length > 0 ? format : "d", CultureInfo.CurrentCulture);
            }
            return FormatValue(v, format);
        }

        static string FormatValue(double v, string format)
        {
            if (Math.Abs(v) < 1e-10) v = 0;
            if (string.IsNullOrEmpty(format)) return v.ToString("0.##", CultureInfo.CurrentCulture);
            if (format.Contains("{")) return string.Format(CultureInfo.CurrentCulture, format, v);
            return v.ToString(format, CultureInfo.CurrentCulture);
        }

        static float PX(Axis a, double v)
        {
            return a.ToPixel(v);
        }

        static PointF Map(ChartArea area, AxisLayout L, double x, double y)
        {
            return L.Horizontal ? new PointF(PX(area.AxisY, y), PX(area.AxisX, x)) : new PointF(PX(area.AxisX, x), PX(area.AxisY, y));
        }

        void GridLine(Grid grid, Axis axis, double v, bool horizontalLine, RectangleF plot)
        {
            float p = PX(axis, v);
            using (Pen pen = new Pen(grid.LineColor, grid.LineWidth))
            {
                pen.DashStyle = DashStyleOf(grid.LineStyle);
                if (horizontalLine)
                {
                    if (p >= plot.Top - 0.5f && p <= plot.Bottom + 0.5f) g.DrawLine(pen, plot.Left, p, plot.Right, p);
                }
                else if (p >= plot.Left - 0.5f && p <= plot.Right + 0.5f)
                    g.DrawLine(pen, p, plot.Top, p, plot.Bottom);
            }
        }

        void PaintInterlace(Axis axis, List<double> ticks, AxisLayout L, RectangleF plot, bool isX)
        {
            if (!axis.Interlaced || ticks.Count < 2) return;
            bool alongY = isX == L.Horizontal;     // bands run horizontally
            using (Brush b = new SolidBrush(axis.InterlacedColor.IsEmpty ? Color.FromArgb(40, Color.Gray) : axis.InterlacedColor))
            {
                double step = ticks[1] - ticks[0];
                for (int i = 0; i < ticks.Count; i += 2)
                {
                    double from = ticks[i] - (isX && L.Category ? step / 2 : 0), to = from + step;
                    float a = PX(axis, from), c = PX(axis, to);
                    RectangleF band = alongY
                        ? RectangleF.FromLTRB(plot.Left, Math.Max(plot.Top, Math.Min(a, c)), plot.Right, Math.Min(plot.Bottom, Math.Max(a, c)))
                        : RectangleF.FromLTRB(Math.Max(plot.Left, Math.Min(a, c)), plot.Top, Math.Min(plot.Right, Math.Max(a, c)), plot.Bottom);
                    if (band.Width > 0 && band.Height > 0) g.FillRectangle(b, band);
                }
            }
        }

        void PaintValueLabels(Axis ay, List<double> ticks, AxisLayout L, RectangleF plot)
        {
            if (!ay.LabelStyle.Enabled) return;
            using (StringFormat sf = new StringFormat())
            {
                for (int i = 0; i < ticks.Count; i++)
                {
                    if (!ay.LabelStyle.ShowEndLabels && (i == 0 || i == ticks.Count - 1)) continue;
                    string text = FormatAxisValue(ay, ticks[i], L.YDates);
                    float p = PX(ay, ticks[i]);
                    SizeF size = g.MeasureString(text, font);
                    if (L.Horizontal)
                        g.DrawString(text, font, Brushes.Black, p - size.Width / 2, plot.Bottom + 3);
                    else
                        g.DrawString(text, font, Brushes.Black, plot.Left - size.Width - 3, p - size.Height / 2);
                }
            }
        }

        void PaintCategoryLabels(Axis ax, List<KeyValuePair<double, string>> labels, AxisLayout L, RectangleF plot, bool rotate, float scrollRoom)
        {
            float fontH = font.GetHeight(g);
            using (StringFormat sf = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            {
                foreach (KeyValuePair<double, string> l in labels)
                {
                    if (l.Value.Length == 0 || l.Key < L.XMin - 1e-9 || l.Key > L.XMax + 1e-9) continue;
                    float p = PX(ax, l.Key);
                    SizeF size = g.MeasureString(l.Value, font);
                    if (L.Horizontal)
                    {
                        float w = plot.Left - scrollRoom - 4 - (ax.Title.Length > 0 ? fontH + 4 : 0);
                        sf.Alignment = StringAlignment.Far;
                        g.DrawString(l.Value, font, Brushes.Black, new RectangleF(plot.Left - scrollRoom - 4 - w, p - fontH / 2, w, fontH), sf);
                    }
                    else if (rotate)
                    {
                        GraphicsState st = g.Save();
                        g.TranslateTransform(p, plot.Bottom + scrollRoom + 3);
                        // Rotated labels always turn by 45 degrees, whichever angle-step style
                        // allowed the rotation. Dundas picks among the angles that the set styles
                        // allow (30-degree steps, 45 or 90).
                        g.RotateTransform(-45);
                        g.DrawString(l.Value, font, Brushes.Black, -size.Width, 0);
                        g.Restore(st);
                    }
                    else
                        g.DrawString(l.Value, font, Brushes.Black, p - size.Width / 2, plot.Bottom + scrollRoom + 3);
                }
            }
        }

        void PaintAxisTitles(Axis ax, Axis ay, AxisLayout L, RectangleF rect)
        {
            float fontH = font.GetHeight(g);
            Axis left = L.Horizontal ? ax : ay, bottom = L.Horizontal ? ay : ax;
            if (left.Title.Length > 0)
                using (Brush b = new SolidBrush(left.TitleColor))
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
                {
                    GraphicsState st = g.Save();
                    g.TranslateTransform(rect.Left, rect.Top + rect.Height / 2);
                    g.RotateTransform(-90);
                    g.DrawString(left.Title, font, b, new RectangleF(-rect.Height / 2, 0, rect.Height, fontH + 2), sf);
                    g.Restore(st);
                }
            if (bottom.Title.Length > 0)
                using (Brush b = new SolidBrush(bottom.TitleColor))
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
                    g.DrawString(bottom.Title, font, b, new RectangleF(rect.Left, rect.Bottom - fontH - 2, rect.Width, fontH + 2), sf);
        }

        /// <summary>A bar along the category axis: arrows at both ends and a thumb showing the zoomed view.</summary>
        void PaintScrollBar(ChartArea area, Axis ax, AxisLayout L, RectangleF plot, float size)
        {
            RectangleF bar = L.Horizontal
                ? new RectangleF(plot.Left - size, plot.Top, size, plot.Height)
                : new RectangleF(plot.Left, plot.Bottom + 1, plot.Width, size);
            float length = L.Horizontal ? bar.Height : bar.Width;
            if (length < size * 3) return;
            g.FillRectangle(Brushes.Gainsboro, bar);
            double full = Math.Max(1e-9, ax.scrollMax - ax.scrollMin);
            float track = length - 2 * size;
            float from = (float)((ax.View.Position - ax.scrollMin) / full * track), len = Math.Max(6, (float)(ax.View.Size / full * track));
            from = Math.Max(0, Math.Min(track - len, from));
            // Along the bar: decrement button, track before the thumb, thumb, track after, increment button.
            float[] edges = { 0, size, size + from, size + from + len, size + track, length };
            ChartElementType[] types =
            {
                ChartElementType.ScrollBarSmallDecrement, ChartElementType.ScrollBarLargeDecrement, ChartElementType.ScrollBarThumbTracker,
                ChartElementType.ScrollBarLargeIncrement, ChartElementType.ScrollBarSmallIncrement,
            };
            for (int i = 0; i < 5; i++)
            {
                // Bars run bottom-up on the left, so their decrement end is at the bottom.
                RectangleF part = L.Horizontal
                    ? RectangleF.FromLTRB(bar.Left, bar.Bottom - edges[i + 1], bar.Right, bar.Bottom - edges[i])
                    : RectangleF.FromLTRB(bar.Left + edges[i], bar.Top, bar.Left + edges[i + 1], bar.Bottom);
                // Both arrow buttons are always drawn, because ScrollBar.Buttons is not read.
                // Dundas shows only the buttons that this style names.
                if (i == 0 || i == 4 || i == 2)
                {
                    g.FillRectangle(i == 2 ? Brushes.DarkGray : Brushes.Silver, RectangleF.Inflate(part, -1, -1));
                    if (i != 2) PaintArrow(part, L.Horizontal ? (i == 0 ? 2 : 0) : (i == 0 ? 3 : 1));
                }
                AddRegion(part, types[i], null, -1, area, ax);
            }
        }

        /// <summary>A small triangle pointing up (0), right (1), down (2) or left (3).</summary>
        void PaintArrow(RectangleF r, int direction)
        {
            float cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, s = Math.Min(r.Width, r.Height) / 4;
            PointF[] p;
            switch (direction)
            {
                case 0: p = new[] { new PointF(cx - s, cy + s / 2), new PointF(cx + s, cy + s / 2), new PointF(cx, cy - s) }; break;
                case 1: p = new[] { new PointF(cx - s / 2, cy - s), new PointF(cx - s / 2, cy + s), new PointF(cx + s, cy) }; break;
                case 2: p = new[] { new PointF(cx - s, cy - s / 2), new PointF(cx + s, cy - s / 2), new PointF(cx, cy + s) }; break;
                default: p = new[] { new PointF(cx + s / 2, cy - s), new PointF(cx + s / 2, cy + s), new PointF(cx - s, cy) }; break;
            }
            g.FillPolygon(Brushes.Black, p);
        }
        #endregion

        #region Series
        void PaintSeries(ChartArea area, List<Series> list, AxisLayout L)
        {
            // Bar-like series share each category slot: each plain series gets its own part,
            // stacked series of one kind share one, Gantt ranges overlap.
            List<string> slots = new List<string>();
            foreach (Series s in list)
            {
                string key = SlotKey(s);
                if (key != null && !slots.Contains(key)) slots.Add(key);
            }
            double unit = CategoryUnit(list, L);
            float unitPx = Math.Abs(PX(area.AxisX, L.XMin + unit) - PX(area.AxisX, L.XMin));

            Dictionary<string, Dictionary<double, double>> stackPos = new Dictionary<string, Dictionary<double, double>>();
            Dictionary<string, Dictionary<double, double>> stackNeg = new Dictionary<string, Dictionary<double, double>>();
            Dictionary<double, double> totals100 = Totals100(list);

            foreach (Series s in list)
            {
                string key = SlotKey(s);
                if (key != null)
                {
                    // Each category's bars fill a fixed 0.8 of the unit. The PointWidth attribute,
                    // which sets that share in Dundas, is not read here.
                    float width = unitPx * 0.8f;
                    int maxWidth;
                    if (int.TryParse(s.Attribute("MaxPixelPointWidth"), out maxWidth) && maxWidth > 0) width = Math.Min(width, maxWidth * slots.Count);
                    float slotW = width / Math.Max(1, slots.Count);
                    float offset = -width / 2 + slots.IndexOf(key) * slotW;
                    if (!stackPos.ContainsKey(key))
                    {
                        stackPos[key] = new Dictionary<double, double>();
                        stackNeg[key] = new Dictionary<double, double>();
                    }
                    PaintBars(area, s, L, offset, slotW, stackPos[key], stackNeg[key], totals100);
                }
                else if (IsArea(s.Type))
                    PaintLine(area, s, L, true);
                else
                    PaintLine(area, s, L, false);
            }
        }

        static string SlotKey(Series s)
        {
            switch (s.Type)
            {
                case SeriesChartType.Column:
                case SeriesChartType.Bar: return "series:" + s.Name;
                case SeriesChartType.StackedColumn:
                case SeriesChartType.StackedBar: return "stacked";
                case SeriesChartType.StackedColumn100:
                case SeriesChartType.StackedBar100: return "stacked100";
                case SeriesChartType.Gantt: return "gantt";
            }
            return null;
        }

        /// <summary>The X distance one bar may fill: 1 for categories, else the closest two X values.</summary>
        static double CategoryUnit(List<Series> list, AxisLayout L)
        {
            double unit = double.MaxValue;
            foreach (Series s in list)
            {
                if (SlotKey(s) == null) continue;
                if (IsIndexed(s)) { unit = Math.Min(unit, 1); continue; }
                List<double> xs = new List<double>();
                foreach (DataPoint p in s.Points) xs.Add(p.XValue);
                xs.Sort();
                for (int i = 1; i < xs.Count; i++)
                    if (xs[i] > xs[i - 1]) unit = Math.Min(unit, xs[i] - xs[i - 1]);
            }
            return unit == double.MaxValue ? 1 : unit;
        }

        static Dictionary<double, double> Totals100(List<Series> list)
        {
            Dictionary<double, double> totals = new Dictionary<double, double>();
            foreach (Series s in list)
            {
                if (s.Type != SeriesChartType.StackedBar100 && s.Type != SeriesChartType.StackedColumn100) continue;
                bool indexed = IsIndexed(s);
                for (int i = 0; i < s.Points.Count; i++)
                {
                    double x = Position(s, i, indexed), t;
                    totals.TryGetValue(x, out t);
                    totals[x] = t + Math.Abs(s.Points[i].YValues[0]);
                }
            }
            return totals;
        }

        void PaintBars(ChartArea area, Series s, AxisLayout L, float offset, float slotW,
                       Dictionary<double, double> pos, Dictionary<double, double> neg, Dictionary<double, double> totals100)
        {
            bool indexed = IsIndexed(s);
            bool stacked = SlotKey(s) == "stacked" || SlotKey(s) == "stacked100";
            bool percent = SlotKey(s) == "stacked100";
            double baseline = Math.Max(L.YMin, Math.Min(L.YMax, 0));
            for (int i = 0; i < s.Points.Count; i++)
            {
                DataPoint p = s.Points[i];
                if (p.Empty) continue;
                double x = Position(s, i, indexed);
                if (x < L.XMin - 1 || x > L.XMax + 1) continue;
                double from, to, y = p.YValues[0];
                if (s.Type == SeriesChartType.Gantt)
                {
                    from = y;
                    to = p.YValues.Length > 1 ? p.YValues[1] : y;
                }
                else if (stacked)
                {
                    if (percent)
                    {
                        double t;
                        totals100.TryGetValue(x, out t);
                        y = t > 0 ? y / t * 100 : 0;
                    }
                    Dictionary<double, double> sums = y >= 0 ? pos : neg;
                    double start;
                    sums.TryGetValue(x, out start);
                    from = start;
                    to = start + y;
                    sums[x] = to;
                }
                else
                {
                    from = baseline;
                    to = y;
                }

                float c = PX(area.AxisX, x) + (L.Horizontal ? -offset - slotW : offset);
                float v1 = PX(area.AxisY, from), v2 = PX(area.AxisY, to);
                RectangleF r = L.Horizontal
                    ? RectangleF.FromLTRB(Math.Min(v1, v2), c, Math.Max(v1, v2), c + slotW)
                    : RectangleF.FromLTRB(c, Math.Min(v1, v2), c + slotW, Math.Max(v1, v2));

                Color color = PointColor(s, p, i, false);
                if (r.Width > 0 && r.Height > 0 && color.A > 0)
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(r);
                    FillPath(path, r, color, p);
                    if (!p.BorderColor.IsEmpty && p.BorderWidth > 0)
                        using (Pen pen = new Pen(p.BorderColor, p.BorderWidth)) g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                }
                AddRegion(RectangleF.Inflate(r, L.Horizontal ? 1 : 0, L.Horizontal ? 0 : 1), ChartElementType.DataPoint, s, i, area, p);

                if (p.MarkerStyle != MarkerStyle.None)
                {
                    PointF m = Map(area, L, x, to);
                    m = L.Horizontal ? new PointF(m.X, c + slotW / 2) : new PointF(c + slotW / 2, m.Y);
                    PaintMarker(m, p.MarkerStyle, p.MarkerSize, p.MarkerColor.IsEmpty ? color : p.MarkerColor, p.MarkerBorderColor);
                    float h = p.MarkerSize / 2f + 2;
                    AddRegion(new RectangleF(m.X - h, m.Y - h, 2 * h, 2 * h), ChartElementType.DataPoint, s, i, area, p);
                }

                string label = PointLabel(p);
                if (label.Length > 0)
                {
                    SizeF size = g.MeasureString(label, font);
                    PointF at;
                    if (stacked || s.Type == SeriesChartType.Gantt)
                        at = new PointF(r.X + r.Width / 2 - size.Width / 2, r.Y + r.Height / 2 - size.Height / 2);
                    else if (L.Horizontal)
                        at = new PointF(to >= from ? r.Right + 2 : r.Left - size.Width - 2, r.Y + r.Height / 2 - size.Height / 2);
                    else
                        at = new PointF(r.X + r.Width / 2 - size.Width / 2, to >= from ? r.Top - size.Height - 1 : r.Bottom + 1);
                    g.DrawString(label, font, Brushes.Black, at);
                    AddRegion(new RectangleF(at, size), ChartElementType.DataPointLabel, s, i, area, p);
                }
            }
        }

        void PaintLine(ChartArea area, Series s, AxisLayout L, bool filled)
        {
            bool indexed = IsIndexed(s);
            List<PointF> pts = new List<PointF>();
            List<int> index = new List<int>();
            for (int i = 0; i < s.Points.Count; i++)
            {
                if (s.Points[i].Empty) continue;
                pts.Add(Map(area, L, Position(s, i, indexed), s.Points[i].YValues[0]));
                index.Add(i);
            }
            if (pts.Count == 0) return;
            Color color = SeriesColor(s);
            bool spline = s.Type == SeriesChartType.Spline || s.Type == SeriesChartType.SplineArea;

            // StackedArea and StackedArea100 series also come here and are filled from the
            // baseline with their raw values. They are neither stacked on each other nor turned
            // into percentages, unlike Dundas, even though PaintAxes sized the Y range for the
            // sums or for 0 to 100.
            if (filled && pts.Count > 1)
            {
                float baseline = L.Horizontal ? PX(area.AxisY, Math.Max(L.YMin, Math.Min(L.YMax, 0))) : PX(area.AxisY, Math.Max(L.YMin, Math.Min(L.YMax, 0)));
                GraphicsPath path = new GraphicsPath();
                if (spline) path.AddCurve(pts.ToArray(), 0.5f); else path.AddLines(pts.ToArray());
                PointF last = pts[pts.Count - 1], first = pts[0];
                path.AddLine(last, L.Horizontal ? new PointF(baseline, last.Y) : new PointF(last.X, baseline));
                path.AddLine(L.Horizontal ? new PointF(baseline, first.Y) : new PointF(first.X, baseline), first);
                path.CloseFigure();
                FillPath(path, path.GetBounds(), color, s);
                if (!s.BorderColor.IsEmpty)
                    using (Pen pen = new Pen(s.BorderColor, s.BorderWidth)) g.DrawPath(pen, path);
            }
            else if (pts.Count > 1)
            {
                // Point series reach this branch too and are joined with lines. The Dundas Point
                // chart draws markers with no connecting line.
                using (Pen pen = new Pen(color, Math.Max(1, s.BorderWidth)))
                {
                    pen.LineJoin = LineJoin.Round;
                    if (spline && pts.Count > 2) g.DrawCurve(pen, pts.ToArray(), 0.5f);
                    else g.DrawLines(pen, pts.ToArray());
                }
            }

            for (int k = 0; k < pts.Count; k++)
            {
                DataPoint p = s.Points[index[k]];
                if (p.MarkerStyle != MarkerStyle.None || pts.Count == 1)
                    PaintMarker(pts[k], p.MarkerStyle == MarkerStyle.None ? MarkerStyle.Circle : p.MarkerStyle, p.MarkerSize,
                        p.MarkerColor.IsEmpty ? PointColor(s, p, index[k], false) : p.MarkerColor, p.MarkerBorderColor);
                float h = Math.Max(4, p.MarkerSize / 2f + 2);
                AddRegion(new RectangleF(pts[k].X - h, pts[k].Y - h, 2 * h, 2 * h), ChartElementType.DataPoint, s, index[k], area, p);
                string label = PointLabel(p);
                if (label.Length > 0)
                {
                    SizeF size = g.MeasureString(label, font);
                    PointF at = new PointF(pts[k].X - size.Width / 2, pts[k].Y - size.Height - 2);
                    g.DrawString(label, font, Brushes.Black, at);
                    AddRegion(new RectangleF(at, size), ChartElementType.DataPointLabel, s, index[k], area, p);
                }
            }
        }

        /// <summary>The point's label if it has one, else its value (in the label format) when shown as value.</summary>
        static string PointLabel(DataPoint p)
        {
            // Label text is used as it stands, with no keyword replacement. Dundas fills keywords
            // such as #VALY or #PERCENT from the point.
            if (p.Label.Length > 0) return p.Label;
            if (p.ShowLabelAsValue)
                return FormatValue(p.YValues.Length > 1 && p.Series != null && p.Series.Type == SeriesChartType.Gantt ? p.YValues[1] : p.YValues[0], p.LabelFormat);
            return "";
        }
        #endregion

        #region Annotations
        void PaintAnnotation(Annotation a)
        {
            ChartArea area = AreaNamed(a.AxisXName);
            if (area == null || !area.AxisX.laidOut) return;
            AxisLayout L = new AxisLayout { Horizontal = area.AxisX.pixelFrom > area.AxisX.pixelTo };
            PointF anchor;
            DataPoint p = a.anchorPoint;
            if (p != null && p.Series != null && p.Series.Points.Contains(p))
            {
                Series s = p.Series;
                int i = s.Points.IndexOf(p);
                anchor = Map(area, L, Position(s, i, IsIndexed(s)), p.YValues[p.YValues.Length > 1 && s.Type == SeriesChartType.Gantt ? 1 : 0]);
            }
            else if (!double.IsNaN(a.AnchorX) && !double.IsNaN(a.AnchorY))
                anchor = Map(area, L, a.AnchorX, a.AnchorY);
            else if (!double.IsNaN(a.X) && !double.IsNaN(a.Y))
                anchor = Map(area, L, a.X, a.Y);
            else
                return;
            if (!RectangleF.Inflate(area.plotRect, 1, 1).Contains(anchor)) return;

            // Every annotation other than a TextAnnotation is drawn as a box holding its Name, and
            // a callout is the same box plus a line to the anchor. Dundas draws each annotation
            // kind in its own shape.
            string text = a is TextAnnotation ? ((TextAnnotation)a).Text : a.Name;
            SizeF size = g.MeasureString(text, font);
            size.Width += 6;
            size.Height += 4;
            const float gap = 14;
            float x, y;
            switch (a.AnchorAlignment)
            {
                case ContentAlignment.TopLeft: x = anchor.X + gap; y = anchor.Y + gap; break;
                case ContentAlignment.TopCenter: x = anchor.X - size.Width / 2; y = anchor.Y + gap; break;
                case ContentAlignment.TopRight: x = anchor.X - gap - size.Width; y = anchor.Y + gap; break;
                case ContentAlignment.MiddleLeft: x = anchor.X + gap; y = anchor.Y - size.Height / 2; break;
                case ContentAlignment.MiddleRight: x = anchor.X - gap - size.Width; y = anchor.Y - size.Height / 2; break;
                case ContentAlignment.BottomLeft: x = anchor.X + gap; y = anchor.Y - gap - size.Height; break;
                case ContentAlignment.BottomRight: x = anchor.X - gap - size.Width; y = anchor.Y - gap - size.Height; break;
                case ContentAlignment.MiddleCenter: x = anchor.X - size.Width / 2; y = anchor.Y - size.Height / 2; break;
                default: x = anchor.X - size.Width / 2; y = anchor.Y - gap - size.Height; break;
            }
            x = Math.Max(bounds.Left, Math.Min(bounds.Right - size.Width, x));
            y = Math.Max(bounds.Top, Math.Min(bounds.Bottom - size.Height, y));
            RectangleF box = new RectangleF(x, y, size.Width, size.Height);

            if (a is CalloutAnnotation)
            {
                PointF end = new PointF(Math.Max(box.Left, Math.Min(box.Right, anchor.X)), Math.Max(box.Top, Math.Min(box.Bottom, anchor.Y)));
                g.DrawLine(Pens.DimGray, anchor, end);
            }
            using (Brush back = new SolidBrush(Color.FromArgb(235, Color.Ivory))) g.FillRectangle(back, box);
            g.DrawRectangle(Pens.DimGray, box.X, box.Y, box.Width, box.Height);
            g.DrawString(text, font, Brushes.Black, box.X + 3, box.Y + 2);
            AddRegion(box, ChartElementType.Annotation, null, -1, area, a);
        }

        /// <summary>The area an axis name such as "Default\rX" belongs to, else the first area.</summary>
        ChartArea AreaNamed(string axisName)
        {
            if (chart.ChartAreas.Count == 0) return null;
            int cut = axisName.IndexOf("\\r", StringComparison.Ordinal);
            if (cut < 0) cut = axisName.IndexOf('\r');
            int i = chart.ChartAreas.GetIndex(cut >= 0 ? axisName.Substring(0, cut) : axisName);
            return chart.ChartAreas[Math.Max(0, i)];
        }
        #endregion

        #region Helpers
        static bool IsPie(SeriesChartType t) { return t == SeriesChartType.Pie || t == SeriesChartType.Doughnut; }
        static bool IsLine(SeriesChartType t) { return t == SeriesChartType.Line || t == SeriesChartType.FastLine || t == SeriesChartType.Spline || t == SeriesChartType.Point; }
        static bool IsArea(SeriesChartType t) { return t == SeriesChartType.Area || t == SeriesChartType.SplineArea || t == SeriesChartType.StackedArea || t == SeriesChartType.StackedArea100; }
        static bool IsBarLike(SeriesChartType t)
        {
            return IsHorizontal(t) || t == SeriesChartType.Column || t == SeriesChartType.StackedColumn || t == SeriesChartType.StackedColumn100;
        }
        static bool IsHorizontal(SeriesChartType t)
        {
            return t == SeriesChartType.Bar || t == SeriesChartType.StackedBar || t == SeriesChartType.StackedBar100 || t == SeriesChartType.Gantt;
        }

        static IEnumerable<int> Range(int n)
        {
            for (int i = 0; i < n; i++) yield return i;
        }

        static float Max(List<float> list)
        {
            float m = 0;
            foreach (float f in list) m = Math.Max(m, f);
            return m;
        }

        static float Align(StringAlignment a, float start, float room, float size)
        {
            if (a == StringAlignment.Center) return start + (room - size) / 2;
            if (a == StringAlignment.Far) return start + room - size;
            return start;
        }

        static DashStyle DashStyleOf(ChartDashStyle s)
        {
            switch (s)
            {
                case ChartDashStyle.Dash: return DashStyle.Dash;
                case ChartDashStyle.DashDot: return DashStyle.DashDot;
                case ChartDashStyle.DashDotDot: return DashStyle.DashDotDot;
                case ChartDashStyle.Dot: return DashStyle.Dot;
                default: return DashStyle.Solid;
            }
        }

        internal static DashStyle ToDashStyle(ChartDashStyle s) { return DashStyleOf(s); }

        internal static bool IsSpline(SeriesChartType t) { return t == SeriesChartType.Spline || t == SeriesChartType.SplineArea; }

        static HatchStyle HatchOf(ChartHatchStyle h)
        {
            switch (h)
            {
                case ChartHatchStyle.BackwardDiagonal: return HatchStyle.BackwardDiagonal;
                case ChartHatchStyle.Cross: return HatchStyle.Cross;
                case ChartHatchStyle.DiagonalCross: return HatchStyle.DiagonalCross;
                case ChartHatchStyle.ForwardDiagonal: return HatchStyle.ForwardDiagonal;
                case ChartHatchStyle.Horizontal: return HatchStyle.Horizontal;
                case ChartHatchStyle.LargeGrid: return HatchStyle.LargeGrid;
                case ChartHatchStyle.Percent25: return HatchStyle.Percent25;
                case ChartHatchStyle.Percent50: return HatchStyle.Percent50;
                case ChartHatchStyle.SmallCheckerBoard: return HatchStyle.SmallCheckerBoard;
                case ChartHatchStyle.Vertical: return HatchStyle.Vertical;
                case ChartHatchStyle.Wave: return HatchStyle.Wave;
                default: return HatchStyle.ZigZag;
            }
        }

        internal static Brush MakeBrush(RectangleF r, Color color, Color endColor, GradientType gradient, ChartHatchStyle hatch)
        {
            if (hatch != ChartHatchStyle.None)
                return new HatchBrush(HatchOf(hatch), endColor.IsEmpty ? Color.Black : endColor, color);
            if (gradient != GradientType.None && !endColor.IsEmpty && r.Width > 0 && r.Height > 0)
            {
                switch (gradient)
                {
                    case GradientType.LeftRight: return new LinearGradientBrush(r, color, endColor, LinearGradientMode.Horizontal);
                    case GradientType.DiagonalLeft: return new LinearGradientBrush(r, color, endColor, LinearGradientMode.ForwardDiagonal);
                    case GradientType.DiagonalRight: return new LinearGradientBrush(r, color, endColor, LinearGradientMode.BackwardDiagonal);
                    default: return new LinearGradientBrush(r, color, endColor, LinearGradientMode.Vertical);
                }
            }
            return new SolidBrush(color);
        }

        void FillBackground(RectangleF r, Color color, Color endColor, GradientType gradient, ChartHatchStyle hatch)
        {
            if (color.IsEmpty || color.A == 0) return;
            using (Brush b = MakeBrush(r, color, endColor, gradient, hatch)) g.FillRectangle(b, r);
        }

        void FillPath(GraphicsPath path, RectangleF r, Color color, DataPointAttributes look)
        {
            using (Brush b = MakeBrush(r, color, look.BackGradientEndColor, look.BackGradientType, look.BackHatchStyle)) g.FillPath(b, path);
        }

        void PaintMarker(PointF c, MarkerStyle style, int size, Color color, Color border)
        {
            float h = Math.Max(2, size / 2f);
            GraphicsPath path = new GraphicsPath();
            switch (style)
            {
                case MarkerStyle.Circle: path.AddEllipse(c.X - h, c.Y - h, 2 * h, 2 * h); break;
                case MarkerStyle.Diamond: path.AddPolygon(new[] { new PointF(c.X, c.Y - h), new PointF(c.X + h, c.Y), new PointF(c.X, c.Y + h), new PointF(c.X - h, c.Y) }); break;
                case MarkerStyle.Triangle: path.AddPolygon(new[] { new PointF(c.X, c.Y - h), new PointF(c.X + h, c.Y + h), new PointF(c.X - h, c.Y + h) }); break;
                case MarkerStyle.Cross:
                    float t = h / 3;
                    path.AddRectangle(new RectangleF(c.X - h, c.Y - t, 2 * h, 2 * t));
                    path.AddRectangle(new RectangleF(c.X - t, c.Y - h, 2 * t, 2 * h));
                    break;
                // Every marker style other than Circle, Diamond, Triangle and Cross is drawn as a
                // square, unlike Dundas, which draws each of its marker shapes.
                default: path.AddRectangle(new RectangleF(c.X - h, c.Y - h, 2 * h, 2 * h)); break;
            }
            using (path)
            {
                using (Brush b = new SolidBrush(color)) g.FillPath(b, path);
                if (!border.IsEmpty) using (Pen p = new Pen(border)) g.DrawPath(p, path);
            }
        }

        HotRegion AddRegion(RectangleF r, ChartElementType type, Series s, int index, ChartArea area, object element)
        {
            HotRegion h = new HotRegion { Rect = r, Type = type, Series = s, PointIndex = index, Area = area, Element = element };
            regions.Add(h);
            return h;
        }

        void AddRegion(GraphicsPath path, ChartElementType type, Series s, int index, ChartArea area, object element)
        {
            regions.Add(new HotRegion { Path = path, Rect = path.GetBounds(), Type = type, Series = s, PointIndex = index, Area = area, Element = element });
        }
        #endregion
    }
}
