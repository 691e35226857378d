/*
 * Turns each tab's image into a close button. The constructor loads an inactive and an active
 * close icon into the ImageList, and OnControlAdded gives every new page the inactive one.
 * OnMouseMove hit-tests the pointer with CloseButtonTabIndex and swaps the hovered tab to the
 * active icon. OnMouseLeave puts it back. A left click on an icon removes that page. currentIndex
 * carries the hovered tab between these handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DashBoard.Properties;

namespace DashBoard.Controls
{
    public class TabControlPlus : TabControl
    {
        /// <summary>
        /// Positions in ImageList, matching the order the constructor adds the two icons; pages
        /// choose their close icon by these indexes.
        /// </summary>
        private const int INACTIVE_CLOSE_INDEX = 0;
        private const int ACTIVE_CLOSE_INDEX = 1;

        // Only need to calculate the size of one
        private Size imageSize;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Index of the tab whose close icon is drawn as hovered, or -1 when none is.
        /// </summary>
        int currentIndex = -1;

        public TabControlPlus()
        {
            InitializeComponent();

            imageSize = Resources.CloseIconInactive.Size;
            ImageList = new ImageList();
            ImageList.Images.Add(Resources.CloseIconInactive);// INACTIVE_CLOSE_INDEX
            ImageList.Images.Add(Resources.CloseIcon);// ACTIVE_CLOSE_INDEX
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            if (e.Control is TabPage)
            {
                TabPage t = (TabPage)e.Control;
                // New pages start with the inactive icon, so every tab shows a close button before
                // the mouse reaches it.
                t.ImageIndex = INACTIVE_CLOSE_INDEX;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int newIndex = CloseButtonTabIndex(e.Location);
            if (newIndex == -1)
            {
                // No longer hovering over button
                if (currentIndex >= 0 && currentIndex < TabCount)
                {
                    // The range check guards against a stale index, such as after a click has
                    // removed that page and TabCount has dropped.
                    TabPages[currentIndex].ImageIndex = INACTIVE_CLOSE_INDEX;
                }
            }
            else if (newIndex != currentIndex)
            {
                TabPages[newIndex].ImageIndex = ACTIVE_CLOSE_INDEX;
            }

            currentIndex = newIndex;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (currentIndex >= 0 && currentIndex < TabCount)
            {
                TabPages[currentIndex].ImageIndex = INACTIVE_CLOSE_INDEX;
            }
            currentIndex = -1;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            int clickedIndex = CloseButtonTabIndex(e.Location);
            if (clickedIndex != -1)
            {
                // Removing a page shifts every later page down by one index.
                TabPages.Remove(TabPages[clickedIndex]);
            }
        }

        private int CloseButtonTabIndex(Point p)
        {
            //first test to see if the image is one that can be clicked otherwise an exception will be thrown
            if (ImageList.Images.Count == 0)
            {
                return -1;
            }
            for (int x = 0; x < TabCount; x++)
            {
                // The hit area is the icon box inside the tab, not the whole tab. A tab at (10,0)
                // with a 16x16 icon gives a box from (15,3) to (31,19). The first tab whose box
                // holds the point wins, otherwise -1 is returned.
                Rectangle r = GetTabRect(x);
                // "hard code" the location the image will be rendered - 5 pixels from the left, and 3 from the top
                r.X = r.X + 5;
                r.Y = r.Y + 3;
                r.Height = imageSize.Height;
                r.Width = imageSize.Width;
                if (r.Contains(p))
                {
                    return x;
                }
            }
            return -1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (ImageList != null)
                {
                    ImageList.Dispose();
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TabControlPlus
            // 
            this.Size = new System.Drawing.Size(332, 226);
            this.ResumeLayout(false);
        }
    }
}
