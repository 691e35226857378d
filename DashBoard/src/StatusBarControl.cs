using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// One coloured stretch of a StatusBarControl, or a marker on it. X and Width are in the
    /// bar's units; a marker's Width is its size in pixels. Text is what a click on it reports.
    /// </summary>
    public class Zone
    {
        public float X;
        public float Width;
        public Color Color;
        public string Text;
        /// <summary>
        /// For markers: 0 draws a line, 1 a diamond.
        /// </summary>
        public int Style;

        public Zone(float x, float width, Color color)
            : this(x, width, color, null, 0)
        {
        }

        public Zone(float x, float width, Color color, string text)
            : this(x, width, color, text, 0)
        {
        }

        public Zone(float x, float width, Color color, string text, int style)
        {
            X = x;
            Width = width;
            Color = color;
            Text = text;
            Style = style;
        }
    }

    /// <summary>
    /// A bar of coloured zones with markers on top. With Range 0 the zones are in pixels;
    /// otherwise Range units span the bar's width (100 for percentages). Render draws the bar
    /// on any Graphics, so other controls can paint their face with one.
    /// </summary>
    public class StatusBarControl : Control
    {
        private List<Zone> zones = new List<Zone>();
        private List<Zone> markers = new List<Zone>();
        private float range = 0;

        public StatusBarControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// The units the bar's width stands for; 0 means pixels.
        /// </summary>
        public float Range
        {
            get { return range; }
            set { range = value; Invalidate(); }
        }

        public void AddZone(Zone zone)
        {
            zones.Add(zone);
        }

        public void AddMarkerZone(Zone marker)
        {
            markers.Add(marker);
        }

        public void ClearZonesAndMarkers()
        {
            zones.Clear();
            markers.Clear();
        }

        private float ToPixels(float units)
        {
            return range > 0 ? units * Width / range : units;
        }

        /// <summary>
        /// The texts of the zones and markers at a point of the bar.
        /// </summary>
        public ArrayList GetZoneTags(int x, int y)
        {
            ArrayList tags = new ArrayList();
            foreach (Zone zone in zones)
            {
                float left = ToPixels(zone.X);
                if (zone.Text != null && x >= left && x < left + ToPixels(zone.Width))
                    tags.Add(zone.Text);
            }
            foreach (Zone marker in markers)
            {
                float center = ToPixels(marker.X);
                if (marker.Text != null && Math.Abs(x - center) <= marker.Width / 2 + 2)
                    tags.Add(marker.Text);
            }
            return tags;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e);
        }

        /// <summary>
        /// Draws the zones, then the markers, over this control's width and height.
        /// </summary>
        public void Render(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int height = Height;
            foreach (Zone zone in zones)
            {
                RectangleF rect = new RectangleF(ToPixels(zone.X), 0, ToPixels(zone.Width), height);
                if (rect.Width <= 0 || height <= 0)
                    continue;
                using (LinearGradientBrush brush = new LinearGradientBrush(new RectangleF(rect.X, 0, rect.Width, height),
                    ControlPaint.Light(zone.Color), zone.Color, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, rect);
                }
            }
            foreach (Zone marker in markers)
            {
                float center = ToPixels(marker.X);
                if (center < 0 || center > Width)
                    continue;
                float half = marker.Width / 2;
                using (SolidBrush brush = new SolidBrush(marker.Color))
                {
                    if (marker.Style == 1)
                    {
                        float middle = height / 2f;
                        float size = Math.Min(half + 2, middle);
                        g.FillPolygon(brush, new PointF[] {
                            new PointF(center, middle - size), new PointF(center + size, middle),
                            new PointF(center, middle + size), new PointF(center - size, middle) });
                    }
                    else
                        g.FillRectangle(brush, center - half, 0, marker.Width, height);
                }
            }
        }

        /// <summary>
        /// Click always carries the mouse position, so handlers can ask GetZoneTags what was
        /// clicked.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (!(e is MouseEventArgs))
            {
                Point p = PointToClient(Cursor.Position);
                e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
            }
            base.OnClick(e);
        }
    }
}
