using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Marks the ends of the status bar's zones: each percentage is a zone's share, and a tick
    /// with the running total is drawn where the zone ends. Shares 40 and 25 give ticks at 40%
    /// and 65%.
    /// </summary>
    public class PercentLineIndicatorControl : Control
    {
        private List<float> percentages = new List<float>();

        public PercentLineIndicatorControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public List<float> Percentages
        {
            get { return percentages; }
            set
            {
                percentages = value != null ? value : new List<float>();
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float total = 0;
            float lastTextEnd = float.MinValue;
            using (Pen pen = new Pen(ForeColor))
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                foreach (float percentage in percentages)
                {
                    total += percentage;
                    float x = Math.Min(100, total) * (Width - 1) / 100;
                    g.DrawLine(pen, x, 0, x, 4);
                    string text = string.Format("{0:F0}%", total);
                    SizeF size = g.MeasureString(text, Font);
                    float textX = Math.Max(0, Math.Min(Width - size.Width, x - size.Width / 2));
                    // A label that would overlap the one before is left out.
                    if (textX > lastTextEnd)
                    {
                        g.DrawString(text, Font, brush, textX, 4);
                        lastTextEnd = textX + size.Width;
                    }
                }
            }
        }
    }
}
