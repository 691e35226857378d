using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// A group box that folds up to its caption when its caption is clicked, and opens again to
    /// FullHeight on the next click. CollapseEvent tells the owner afterwards, so it can give the
    /// space to other controls; setting IsCollapsed from code raises no event.
    /// </summary>
    public class CollapsibleGroupBox : GroupBox
    {
        public delegate void CollapseEventHandler(object sender);

        public event CollapseEventHandler CollapseEvent;

        private bool isCollapsed;
        private int fullHeight;
        private int fullWidth;

        public int FullHeight
        {
            get { return fullHeight; }
            set { fullHeight = value; }
        }

        public int FullWidth
        {
            get { return fullWidth; }
            set { fullWidth = value; }
        }

        /// <summary>
        /// The height of the folded box: its caption.
        /// </summary>
        public int CollapsedHeight
        {
            get { return Font.Height + 6; }
        }

        public bool IsCollapsed
        {
            get { return isCollapsed; }
            set
            {
                if (isCollapsed == value)
                    return;
                isCollapsed = value;
                if (isCollapsed)
                {
                    if (Height > CollapsedHeight)
                        fullHeight = Height;
                    Height = CollapsedHeight;
                }
                else
                {
                    Height = fullHeight;
                }
                foreach (Control control in Controls)
                    control.Visible = !isCollapsed;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The fold sign before the caption.
            string sign = isCollapsed ? "+" : "-";
            TextRenderer.DrawText(e.Graphics, sign, Font, new Point(Width - Font.Height - 4, 0), ForeColor, BackColor);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && e.Y <= CollapsedHeight)
            {
                IsCollapsed = !IsCollapsed;
                if (CollapseEvent != null)
                    CollapseEvent(this);
            }
        }
    }
}
