using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// One day box of the calendar: the back shading of its kind of day, and a top and a bottom
    /// bar whose corners show the date in the formats of its CalendarDayStyle. A corner whose
    /// format is the overflow indicator shows the overflow image while ShowOverflowIndicator is
    /// set, which the calendar does when the day holds more tasks than it can show.
    /// </summary>
    public class CalendarDayControl : Control, IPrintable
    {
        private DateTime date = DateTime.Today;
        private CalendarDayStyle style = new CalendarDayStyle();
        private bool showOverflowIndicator;

        /// <summary>
        /// The project dates that formats counting from the start or the end refer to.
        /// </summary>
        public DateTime ProjectStartDate = DateTime.Today;
        public DateTime ProjectEndDate = DateTime.Today;

        /// <summary>
        /// A day outside the month being shown is drawn without its date and shading.
        /// </summary>
        public bool Blank;

        public CalendarDayControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.Size = new Size(100, 60);
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; Invalidate(); }
        }

        public CalendarDayStyle Style
        {
            get { return style; }
            set { style = value ?? new CalendarDayStyle(); Invalidate(); }
        }

        public bool ShowOverflowIndicator
        {
            get { return showOverflowIndicator; }
            set { showOverflowIndicator = value; Invalidate(); }
        }

        /// <summary>
        /// Height of the top bar, 0 when its style shows nothing there.
        /// </summary>
        public int TopBarHeight
        {
            get { return style.ShowTopBar() ? BarHeight(style.TopLeftFont, style.TopRightFont) : 0; }
        }

        public int BottomBarHeight
        {
            get { return style.ShowBottomBar() ? BarHeight(style.BottomLeftFont, style.BottomRightFont) : 0; }
        }

        private int BarHeight(Font left, Font right)
        {
            int h = Math.Max((left ?? Font).Height, (right ?? Font).Height);
            return Math.Max(h, CalendarDayStyle.OverFlowImageHeight) + 2;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DoPaint(e.Graphics, new Rectangle(0, 0, Width, Height));
        }

        /// <summary>
        /// Draws the day into r. The border is the calendar's and is not drawn here.
        /// </summary>
        public void DoPaint(Graphics g, Rectangle r)
        {
            if (Blank)
                return;
            if (style.BackBrushStyle != null && !style.BackBrushStyle.IsBlank)
            {
                using (Brush b = style.BackBrushStyle.GetBrush(r, style.BackBrushStyle.Color))
                    g.FillRectangle(b, r);
            }
            int top = TopBarHeight;
            if (top > 0)
            {
                Rectangle bar = new Rectangle(r.X, r.Y, r.Width, top);
                DrawBar(g, bar, style.TopBarBrushStyle, style.TopLeftFormat, style.TopLeftFont, style.TopLeftColor,
                    style.TopRightFormat, style.TopRightFont, style.TopRightColor);
            }
            int bottom = BottomBarHeight;
            if (bottom > 0)
            {
                Rectangle bar = new Rectangle(r.X, r.Bottom - bottom, r.Width, bottom);
                DrawBar(g, bar, style.BottomBarBrushStyle, style.BottomLeftFormat, style.BottomLeftFont, style.BottomLeftColor,
                    style.BottomRightFormat, style.BottomRightFont, style.BottomRightColor);
            }
        }

        private void DrawBar(Graphics g, Rectangle bar, BrushStyleItem brushStyle,
            GanttDateTimeFormatter.FormatInfo leftFormat, Font leftFont, Color leftColor,
            GanttDateTimeFormatter.FormatInfo rightFormat, Font rightFont, Color rightColor)
        {
            if (brushStyle != null)
            {
                using (Brush b = brushStyle.GetBrush(brushStyle.Color))
                    g.FillRectangle(b, bar);
            }
            DrawCorner(g, bar, leftFormat, leftFont, leftColor, StringAlignment.Near);
            DrawCorner(g, bar, rightFormat, rightFont, rightColor, StringAlignment.Far);
        }

        private void DrawCorner(Graphics g, Rectangle bar, GanttDateTimeFormatter.FormatInfo format, Font font, Color color, StringAlignment alignment)
        {
            if (format == null)
                return;
            if (format == GanttDateTimeFormatter.OverflowIndicatorFormat)
            {
                if (showOverflowIndicator && CalendarDayStyle.OverFlowImage != null)
                {
                    int x = alignment == StringAlignment.Near ? bar.X + 1 : bar.Right - CalendarDayStyle.OverFlowImageWidth - 1;
                    g.DrawImage(CalendarDayStyle.OverFlowImage, x, bar.Y + (bar.Height - CalendarDayStyle.OverFlowImageHeight) / 2,
                        CalendarDayStyle.OverFlowImageWidth, CalendarDayStyle.OverFlowImageHeight);
                }
                return;
            }
            if (string.IsNullOrEmpty(format.FormatString))
                return;
            string text = GanttDateTimeFormatter.DateFormat(date, ProjectStartDate, ProjectEndDate, format);
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
            using (Brush brush = new SolidBrush(color))
            {
                sf.Alignment = alignment;
                sf.LineAlignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.Character;
                g.DrawString(text, font ?? Font, brush, bar, sf);
            }
        }

        public void Print(Graphics g)
        {
            DoPaint(g, new Rectangle(Location, Size));
        }
    }
}
