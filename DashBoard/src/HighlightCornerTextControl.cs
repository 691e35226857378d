/*
 * A TextBox that paints itself. With user painting on, OnPaint draws the themed text box when
 * visual styles are supported, then fills a triangle of CornerColor in the top-right corner of the
 * repainted area, sized by CornerSize. The property setters only store the value and do not
 * request a repaint, so a change appears at the next paint.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace DashBoard
{
    public class HighlightCornerTextControl : TextBox
    {
        private System.ComponentModel.IContainer components;

        int cornerSize = 10;
        Color cornerColor = Color.DeepSkyBlue;

        public int CornerSize
        {
            get { return cornerSize; }
            set { cornerSize = value; }
        }

        public Color CornerColor
        {
            get { return cornerColor; }
            set { cornerColor = value; }
        }

        public HighlightCornerTextControl()
        {
            InitializeComponent();
            // Without UserPaint the native text box draws itself and this OnPaint override is not
            // called.
            this.SetStyle(ControlStyles.UserPaint, true);
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint the textbox
            if (TextBoxRenderer.IsSupported)
                TextBoxRenderer.DrawTextBox(e.Graphics, e.ClipRectangle, Text, Font,
                    TextBoxState.Normal);

            // Paint highlight corners on this control 
            Rectangle spaceOccupied = new Rectangle(e.ClipRectangle.Location,
                new Size(e.ClipRectangle.Width, e.ClipRectangle.Height));
            
            Point cornerStart = new Point(0, 0);
            Point cornerTip = new Point(0, 0);
            Point cornerEnd = new Point(0, 0);

            // The triangle's right angle sits at the clip rectangle's top-right corner. For a clip
            // of (0,0,100,20) and CornerSize 10, the points are (100,0), (100,10) and (90,0).
            cornerStart.X = spaceOccupied.Right;
            cornerStart.Y = spaceOccupied.Top;

            cornerTip.X = spaceOccupied.Right;
            cornerTip.Y = spaceOccupied.Top + CornerSize;

            cornerEnd.X = spaceOccupied.Right - CornerSize;
            cornerEnd.Y = spaceOccupied.Top;


            Point[] triangle = new Point[]{ cornerStart, cornerTip, cornerEnd };
            using (SolidBrush brush = new SolidBrush(CornerColor))
            {
                e.Graphics.FillPolygon(brush, triangle);
            }

            // This runs after the custom drawing, so any Paint event handlers draw on top of the
            // corner.
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
