/*
 * Provides a drop-down-only combo box whose items are color names, each drawn with a filled swatch
 * to the left of its name. InitializeDropDown takes colors from the KnownColor enumeration,
 * filtered into system and non-system colors, keeps them in Colors and adds their names as items.
 * Drawing turns each item's text back into a Color through Color.FromName, so items are expected
 * to be color names. Owner-draw variable mode makes OnMeasureItem size each row from its text and
 * OnDrawItem paint the swatch and label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DashBoard
{
    [ToolboxBitmap(typeof(ComboBox))]
    public class ColorComboBox : ComboBox
    {
        public ColorComboBox()
            : base()
        {
            // OwnerDrawVariable makes WinForms call OnMeasureItem for each item and OnDrawItem to
            // paint it.
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // DropDownList prevents the user from typing text that is not one of the listed color
            // names.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        ~ColorComboBox()
        {
            Dispose(false);
        }

        /// <summary>
        /// Colors gathered by InitializeDropDown; each one's Name becomes an item.
        /// </summary>
        public List<Color> Colors = new List<Color>();

        /// <summary>
        /// A fixed palette of 16 named colors.
        /// </summary>
        public static Color[] ProjectColors = { Color.Black, Color.Red, Color.Yellow, Color.Lime, Color.Aqua,
             Color.Blue, Color.Fuchsia, Color.White, Color.Maroon, Color.Green, Color.Olive, Color.Navy, Color.Purple,
             Color.Teal, Color.Gray, Color.Silver };

        public void InitializeDropDown(bool addSystemColors, bool addNonSystemColors)
        {
            this.Items.Clear();

            // Color.FromName resolves each enum name, and IsSystemColor separates UI-element
            // colors such as Window from named colors such as Red; for example, passing false and
            // true adds only the named colors.
            foreach(string colorName in Enum.GetNames(typeof (KnownColor)))
            {
                 Color knownClr = Color.FromName(colorName);
                 if (knownClr.IsSystemColor)
                 {
                     if (addSystemColors)
                         Colors.Add(knownClr);
                 }
                 else if (addNonSystemColors)
                        Colors.Add(knownClr);
            }
            // Items hold color names as strings, not Color values.
            foreach (Color clr in Colors)
                this.Items.Add(clr.Name);
        }
 

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The background is drawn even for index -1, the empty area shown when nothing is
            // selected.
            e.DrawBackground();

            if (e.Index != -1)
            {
                Graphics g = e.Graphics;
                Rectangle bounds = e.Bounds;

                Rectangle colourBounds = bounds;
                // The swatch area is Left + 25 wide, for example 25 pixels when the item starts at
                // x = 0; the text area begins at its right edge.
                colourBounds.Width = (colourBounds.Left + 25);
                bounds.X = colourBounds.Right;

                string colourName = Items[e.Index].ToString();
                Color colour = Color.FromName(colourName);
                Color borderColour = Color.Black;
                // In a disabled control every swatch is drawn gray.
                if (this.Enabled == false){
                    colour = Color.Gray;
                    borderColour = Color.DarkGray;
                }

                using (Brush drawBrush = new SolidBrush(colour))
                {
                    // The swatch is inset 3 px from the left and 2 px from the top; for example, a
                    // 17 px item gives a 13 px tall rectangle, outlined with a 2 px black pen and
                    // then filled.
                    g.DrawRectangle(new Pen(Color.Black, 2), colourBounds.X + 3, colourBounds.Y + 2,
                        colourBounds.Width - 4, colourBounds.Height - 4);
                    g.FillRectangle(drawBrush, new Rectangle(colourBounds.X + 3, colourBounds.Y + 2,
                        colourBounds.Width - 4, colourBounds.Height - 4));
                }

                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;

                // Unfocused items use window colors, and the focused item uses highlight colors.
                if ((e.State & DrawItemState.Focus) == 0)
                {
                    g.FillRectangle(new SolidBrush(SystemColors.Window), bounds);
                    Brush drawBrush = new SolidBrush(SystemColors.WindowText);
                    g.DrawString(colourName, this.Font, drawBrush, bounds, sf);
                }
                else
                {
                    g.FillRectangle(new SolidBrush(SystemColors.Highlight), bounds);
                    Brush drawBrush = new SolidBrush(SystemColors.HighlightText);
                    g.DrawString(colourName, this.Font, drawBrush, bounds, sf);
                }
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Size comes from the text in the control's font, with 4 px added to the height; for
        /// example, a measured height of 13.6 becomes 17.6 and is truncated to 17.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            string colourName = Items[e.Index].ToString();

            SizeF size = e.Graphics.MeasureString(colourName, this.Font);
            size.Height += 4;

            e.ItemHeight = (int)size.Height;
            e.ItemWidth = (int)size.Width;
        }

        /// <summary>
        /// Designer layout: sets a 240 px drop-down height and turns IntegralHeight off.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColorComboBox
            // 
            this.DropDownHeight = 240;
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IntegralHeight = false;
            this.ResumeLayout(false);
        }
    }
}
