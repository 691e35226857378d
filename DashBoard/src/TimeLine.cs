using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// The project's time line under the status bar: the start date at the left, the finish date
    /// at the right and a marker at today, placed in proportion between the two.
    /// </summary>
    public class TimeLine : Control
    {
        private DateTime start = DateTime.MinValue;
        private DateTime finish = DateTime.MinValue;
        private DateTime now = DateTime.MinValue;

        public TimeLine()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public void SetDates(DateTime start, DateTime finish, DateTime now)
        {
            this.start = start;
            this.finish = finish;
            this.now = now;
            Invalidate();
        }

        /// <summary>
        /// Where today falls on the line, from 0 (start) to 1 (finish); below 0 or above 1 when
        /// today is outside the project.
        /// </summary>
        public double NowPosition
        {
            get
            {
                if (finish <= start)
                    return 0;
                return (double)(now - start).Ticks / (finish - start).Ticks;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (start == DateTime.MinValue || finish == DateTime.MinValue)
                return;
            Graphics g = e.Graphics;
            int lineY = 3;
            using (Pen pen = new Pen(ForeColor))
            {
                g.DrawLine(pen, 0, lineY, Width - 1, lineY);
                g.DrawLine(pen, 0, 0, 0, lineY * 2);
                g.DrawLine(pen, Width - 1, 0, Width - 1, lineY * 2);
            }
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                string startText = start.ToShortDateString();
                string finishText = finish.ToShortDateString();
                SizeF finishSize = g.MeasureString(finishText, Font);
                g.DrawString(startText, Font, brush, 0, lineY * 2);
                g.DrawString(finishText, Font, brush, Width - finishSize.Width, lineY * 2);

                double position = NowPosition;
                if (position >= 0 && position <= 1)
                {
                    float x = (float)(position * (Width - 1));
                    g.FillPolygon(Brushes.Red, new PointF[] { new PointF(x - 4, 0), new PointF(x + 4, 0), new PointF(x, lineY * 2) });
                    string nowText = "Today";
                    SizeF nowSize = g.MeasureString(nowText, Font);
                    float textX = Math.Max(0, Math.Min(Width - nowSize.Width, x - nowSize.Width / 2));
                    // Today's label gives way when it would cover a date.
                    if (textX > g.MeasureString(startText, Font).Width && textX + nowSize.Width < Width - finishSize.Width)
                        g.DrawString(nowText, Font, Brushes.Red, textX, lineY * 2);
                }
            }
        }
    }
}
