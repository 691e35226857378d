/*
 * Owner-drawn, pick-only drop-down of BrushStyleItem entries in which each row is painted with its
 * own brush as a preview swatch. InitializeDropDown fills Items from the public Brushes list,
 * optionally after appending one item per HatchStyle value, and OnDrawItem paints each row, using
 * a gray brush while the control is disabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObraRo;


namespace DashBoard
{
    /*
     * This is a custom combobox control
     * It allows you to select from a list of available chart bar brush options
     * Optionally every hatch style is added to the list,
     *   and each item is drawn with its own brush so you can see it as you are picking your choice
    */

    [ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
    public class HatchStyleComboBox : ComboBox
    {
        /// <summary>
        /// When true, swatches are inset 2 pixels and outlined; when false they are inset 1 pixel
        /// with no outline.
        /// </summary>
        public bool DrawBorder;
        /// <summary>
        /// Source list for Items; callers may add their own entries before calling
        /// InitializeDropDown.
        /// </summary>
        public List<BrushStyleItem> Brushes = new List<BrushStyleItem>();

        public HatchStyleComboBox()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // OwnerDrawFixed makes the control call OnDrawItem for every row; DropDownList blocks
            // typed text, so only listed items can be chosen.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;

        }

        ~HatchStyleComboBox()
        {
            this.Dispose(false);
        }

        public void InitializeDropDown(bool addDefault)
        {
            // Items are cleared and rebuilt from Brushes, while Brushes itself is not cleared
            // here.
            this.Items.Clear();

            if (addDefault)
            {
                foreach (HatchStyle hs in Enum.GetValues(typeof(HatchStyle)))
                {
                    BrushStyleItem bsi = new BrushStyleItem();
                    bsi.HatchStyle = hs;
                    Brushes.Add(bsi);
                }
            }

            foreach (BrushStyleItem bsi in Brushes)
                this.Items.Add(bsi);

        }
        #region ComboBox Overrides

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();

            // Index is -1 when there is no item to draw, such as with an empty list, and then only
            // the background and focus rectangle are painted.
            if (e.Index != -1 && e.Index < this.Items.Count)
            {
                Graphics g = e.Graphics;

                BrushStyleItem bsi = (BrushStyleItem)this.Items[e.Index];

                // Rectangle is a struct, so shrinking rect leaves e.Bounds whole for the full-row
                // fill below.
                Rectangle rect = e.Bounds;
                if (this.DrawBorder)
                {
                    rect.X += 2;
                    rect.Y += 2;
                    rect.Width -= 4;
                    rect.Height -= 4;
                }
                else
                {
                    rect.X += 1;
                    rect.Y += 1;
                    rect.Width -= 2;
                    rect.Height -= 2;
                }

              
                // Focused rows get the highlight color behind the swatch, so the current choice
                // shows in the margin around it.
                if ((e.State & DrawItemState.Focus) == 0)
                    g.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds);
                else
                    g.FillRectangle(new SolidBrush(SystemColors.Highlight), e.Bounds);

                if (this.Enabled)
                {
                    // The brush taken from the item is disposed as soon as this row is painted.
                    using (System.Drawing.Brush brush = bsi.Brush)
                    {
                        g.FillRectangle(brush, rect);
                        if (this.DrawBorder)
                            g.DrawRectangle(Pens.Black, rect);
                    }
                }
                else
                {
                    // Disabled rows use a gray brush so the control looks inactive.
                    using (System.Drawing.Brush brush = bsi.GetBrush(Color.Gray))
                    {
                        g.FillRectangle(brush, rect);
                        if (this.DrawBorder)
                            g.DrawRectangle(Pens.DarkGray, rect);
                    }

                }
            }

            // Drawn last so the focus cue sits on top of the swatch.
            e.DrawFocusRectangle();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HatchStyleComboBox
            // 
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
