/*
 * Owner-drawn, non-editable combo box that lists GanttMiddleStyleItem entries and paints each one
 * as its shape instead of as text. InitializeDropDown fills Items from the public Brushes list,
 * optionally first appending one item for each GanttMiddleShape value. OnDrawItem then draws every
 * entry, in grey while the control is disabled.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
namespace DashBoard
{
    [ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
    public class GanttMiddleStyleComboBox : ComboBox
    {
        #region -- Variables --

        /// <summary>
        /// Copied into Items by InitializeDropDown; later changes show only after that method runs
        /// again.
        /// </summary>
        public List<GanttMiddleStyleItem> Brushes = new List<GanttMiddleStyleItem>();

        /// <summary>
        /// When true, each shape is inset 2 pixels per side and outlined; when false, it is inset 1
        /// pixel with no outline.
        /// </summary>
        public bool DrawBorder = false;

        #endregion -- Variables end--

        #region -- Public Methods --

        // Constructor
        public GanttMiddleStyleComboBox()
        {
            // create owner drawn combobox
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        // Destructor
        ~GanttMiddleStyleComboBox()
        {
            Dispose(false);
        }

        public void InitializeDropDown(bool addDefault)
        {
           // clear the combobox
            this.Items.Clear();

            // optionally add an item for each middle shape, then add every item to the combobox
            if (addDefault)
            {
                // Appends to Brushes, which is not cleared here, after any items already in it.
                foreach (GanttMiddleStyleItem.GanttMiddleShape colorTmp in System.Enum.GetValues(typeof(GanttMiddleStyleItem.GanttMiddleShape)))
                {
                    GanttMiddleStyleItem gm = new GanttMiddleStyleItem(colorTmp);
                    Brushes.Add(gm);
                }
            }

            foreach (GanttMiddleStyleItem color in Brushes)
            {
                this.Items.Add(color);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();

            // Index is -1 when there is no item to draw, such as a closed box with nothing
            // selected. In that case only the background and the focus rectangle are drawn.
            if (e.Index != -1 && e.Index < this.Items.Count)
            {
                Graphics g = e.Graphics;
                GanttMiddleStyleItem bgd = (GanttMiddleStyleItem)this.Items[e.Index];
                Rectangle r = e.Bounds;
                if (DrawBorder)
                {
                    r.X += 2;
                    r.Y += 2;
                    r.Width -= 4;
                    r.Height -= 4;
                }
                else
                {
                    r.X += 1;
                    r.Y += 1;
                    r.Width -= 2;
                    r.Height -= 2;
                }

                // Fills the full item bounds, not the inset r, so the margin around the shape
                // shows the window colour or the highlight colour.
                if ((e.State & DrawItemState.Focus) == 0)
                {
                    g.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds);
                }
                else
                {
                    g.FillRectangle(new SolidBrush(SystemColors.Highlight), e.Bounds);
                }

                if (Enabled)
                {
                    bgd.DrawShape(g, r);

                    if (DrawBorder)
                    {
                        g.DrawRectangle(Pens.Black, r);
                    }
                }
                else
                {
                    // Draws a grey copy, so the listed item's own colour is left as it is.
                    GanttMiddleStyleItem brush = new GanttMiddleStyleItem(bgd);
                    brush.Color = Color.Gray;
                    brush.DrawShape(g, r);
                    if (DrawBorder)
                    {
                        g.DrawRectangle(Pens.DarkGray, r);
                    }
                }
            }

            e.DrawFocusRectangle();
        }


        #endregion
        #region -- Component Designer Code --

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ResumeLayout(false);
        }

        #endregion

    }

}
