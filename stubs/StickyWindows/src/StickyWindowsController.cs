// Stand-in for StickyWindows (StickyWindows.StickyWindowsController): makes a form snap to the
// edges of its screen's working area and to the edges of other forms that have a controller, when
// it is moved to within a few pixels of them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace StickyWindows
{
    public class StickyWindowsController
    {
        /// <summary>
        /// How close, in pixels, an edge must come before the form snaps to it.
        /// </summary>
        private const int SnapDistance = 10;
        private static readonly List<Form> stickyForms = new List<Form>();
        private readonly Form form;
        private bool snapping;

        public StickyWindowsController(Form form)
        {
            this.form = form;
            lock (stickyForms)
            {
                stickyForms.Add(form);
            }
            form.Move += new EventHandler(Form_Move);
            form.Disposed += delegate
            {
                lock (stickyForms)
                {
                    stickyForms.Remove(form);
                }
            };
        }

        private void Form_Move(object sender, EventArgs e)
        {
            if (snapping || form.WindowState != FormWindowState.Normal)
            {
                return;
            }
            Rectangle bounds = form.Bounds;
            Rectangle area = Screen.FromControl(form).WorkingArea;
            // Outer edges of the working area: the form's own edge lines up with them.
            int dx = Nearest(int.MaxValue, area.Left - bounds.Left, area.Right - bounds.Right);
            int dy = Nearest(int.MaxValue, area.Top - bounds.Top, area.Bottom - bounds.Bottom);
            List<Form> others;
            lock (stickyForms)
            {
                others = new List<Form>(stickyForms);
            }
            foreach (Form other in others)
            {
                if (other == form || !other.Visible || other.WindowState != FormWindowState.Normal)
                {
                    continue;
                }
                Rectangle o = other.Bounds;
                // Side by side only counts when the forms overlap in the other direction.
                if (bounds.Bottom >= o.Top && bounds.Top <= o.Bottom)
                {
                    dx = Nearest(dx, o.Right - bounds.Left, o.Left - bounds.Right, o.Left - bounds.Left, o.Right - bounds.Right);
                }
                if (bounds.Right >= o.Left && bounds.Left <= o.Right)
                {
                    dy = Nearest(dy, o.Bottom - bounds.Top, o.Top - bounds.Bottom, o.Top - bounds.Top, o.Bottom - bounds.Bottom);
                }
            }
            Point location = bounds.Location;
            if (Math.Abs(dx) <= SnapDistance)
            {
                location.X += dx;
            }
            if (Math.Abs(dy) <= SnapDistance)
            {
                location.Y += dy;
            }
            if (location != bounds.Location)
            {
                snapping = true;
                try
                {
                    form.Location = location;
                }
                finally
                {
                    snapping = false;
                }
            }
        }

        private static int Nearest(int best, params int[] offsets)
        {
            foreach (int offset in offsets)
            {
                if (Math.Abs(offset) < Math.Abs(best))
                {
                    best = offset;
                }
            }
            return best;
        }
    }
}
