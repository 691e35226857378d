/*
 * Draws one dark grey line across a user control, in a direction and dash style chosen through two
 * designer-visible properties. OnPaint reads both fields on every repaint and creates and disposes
 * its own pen each time. The property setters only store the value and do not trigger a repaint.
 */
namespace DashBoard
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public partial class GreyLineControl : UserControl
    {
        public enum DRAWDIRECTION
        {
            HORIZONTAL,
            VERTICAL,
            TOPLEFTBOTTOMRIGHT,
            BOTTOMLEFTTOPRIGHT
        };
        /// <summary>
        /// Defaults to HORIZONTAL, the enum's zero value.
        /// </summary>
        private GreyLineControl.DRAWDIRECTION drawDirection;

        [Description("Set drawdirection for the grey line"), DisplayName("Draw direction")]
        public GreyLineControl.DRAWDIRECTION DrawDirection
        {
            get { return this.drawDirection; }
            set { this.drawDirection = value; }
        }

        /// <summary>
        /// Defaults to DashStyle.Solid, the enum's zero value.
        /// </summary>
        private DashStyle lineDashStyle;
        [Description("Set dash style for the grey line"), DisplayName("Dash style")]
        public DashStyle LineDashStyle
        {
            get { return this.lineDashStyle; }
            set { this.lineDashStyle = value; }
        }


        public GreyLineControl()
        {
            InitializeComponent();

            //default height of the control
            this.Height = 1;

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen p = new Pen(Color.DarkGray);
            p.DashStyle = this.lineDashStyle;

            switch (this.drawDirection)
            {
                case DRAWDIRECTION.HORIZONTAL:
                    // Integer division picks the middle row; with the default Height of 1, 1 / 2
                    // gives 0, so the line runs along the top row.
                    e.Graphics.DrawLine(p, 0, this.Height / 2, this.Width, this.Height / 2);
                    break;
                case DRAWDIRECTION.VERTICAL:
                    e.Graphics.DrawLine(p, this.Width / 2, 0, this.Width / 2, this.Height);
                    break;
                case DRAWDIRECTION.TOPLEFTBOTTOMRIGHT:
                    e.Graphics.DrawLine(p, 0, 0, this.Width, this.Height);
                    break;
                case DRAWDIRECTION.BOTTOMLEFTTOPRIGHT:
                    e.Graphics.DrawLine(p, 0, this.Height, this.Width, 0);
                    break;
                // This is reached only for values cast outside the enum, which fall back to a
                // horizontal line.
                default:
                    e.Graphics.DrawLine(p, 0, this.Height / 2, this.Width, this.Height / 2);
                    break;
            }

            // The pen is disposed on every paint so its GDI resources are not held between
            // repaints.
            p.Dispose();
        }


    }
}
