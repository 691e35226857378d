using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DashBoard
{
    /// <summary>
    /// Combo Box control where the user can select the gantt chart start/end style.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(ComboBox))]
    public class GanttEndStyleComboBox : ComboBox
    {
        /// <summary>
        /// Whether to draw a border around the items.
        /// </summary>
        public bool DrawBorder;

        /// <summary>
        /// Start/End styles to be shown in the combo box.
        /// </summary>
        public List<GanttEndStyleItem> Brushes = new List<GanttEndStyleItem>();


        /// <summary>
        /// Initializes the control as an owner drawn drop down list.
        /// </summary>
        public GanttEndStyleComboBox()
            : base()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // Owner drawing routes every item through OnDrawItem. DropDownList blocks typing, so
            // only listed styles can be chosen.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        ~GanttEndStyleComboBox()
        {

            this.Dispose(false);
        }

        /// <summary>
        /// Specifies if all start/end styles should be added or none.
        /// </summary>
        /// <param name="addDefault">Whether to add all start/end styles or not.</param>
        public void InitializeDropDown(bool addDefault)
        {
            // Brushes is not cleared. With addDefault, each call appends one item per shape to it,
            // and the combo shows everything Brushes holds.
            this.Items.Clear();
            if (addDefault)
            {
                foreach (GanttEndStyleItem.GanttEndShape style in Enum.GetValues(typeof(GanttEndStyleItem.GanttEndShape)))
                {
                    GanttEndStyleItem brush = new GanttEndStyleItem(style);
                    Brushes.Add(brush);
                }
            }
            foreach (GanttEndStyleItem brush in Brushes)
            {
                this.Items.Add(brush);
            }
        }
            
        /// <summary>
        /// Draws a start/end style items for the combobox.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
	    {

            e.DrawBackground();

            // Index is -1 when no item is being drawn. Only the background and focus rectangle are
            // drawn then.
            if (e.Index != -1 && e.Index < this.Items.Count)
            {
                //Draw the style in the combo box.
                Graphics g = e.Graphics;
                GanttEndStyleItem brush = (GanttEndStyleItem)this.Items[e.Index];

                // With a border the shape is inset 2 px per side so the outline at stroke stays
                // inside the bounds, otherwise 1 px. For example, 100x16 bounds give 96x12 or
                // 98x14.
                Rectangle stroke = e.Bounds;
                if (DrawBorder)
                {
                    stroke.X += 2;
                    stroke.Y += 2;
                    stroke.Width -= 4;
                    stroke.Height -= 4;
                }
                else
                {
                    stroke.X += 1;
                    stroke.Y += 1;
                    stroke.Width -= 2;
                    stroke.Height -= 2;
                }

                // This fill paints over what DrawBackground drew. A focused item gets the
                // highlight colour.
                if ((e.State & DrawItemState.Focus) == 0)
                {
                    g.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds);
                }
                else
                {
                    g.FillRectangle(new SolidBrush(SystemColors.Highlight), e.Bounds);
                }

                if (this.Enabled)
                {
                    brush.DrawShape(g, stroke, true, true);

                    //Draw a box around the image.
                    if (DrawBorder)
                        g.DrawRectangle(System.Drawing.Pens.Black, stroke);
                }
                else
                {
                    // Gray is set on a new item built from the stored one, not on the item held in
                    // Items.
                    GanttEndStyleItem temp = new GanttEndStyleItem(brush);
                    temp.Color = Color.Gray;
                    temp.DrawShape(g, stroke, true, true);
                    if (DrawBorder)
                        g.DrawRectangle(System.Drawing.Pens.DarkGray, stroke);
                }
            }

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StyleComboBox
            // 
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResumeLayout(false);

        }
    }
}
