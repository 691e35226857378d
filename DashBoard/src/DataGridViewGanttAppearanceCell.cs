/*
 * A grid text cell that paints a Gantt bar style as a drawn shape instead of text. When the value
 * is exactly a GanttBarStyleItem, the normal background and borders are painted, then the item
 * draws itself in an inset rectangle. Any other value paints as an ordinary text cell.
 */
using System;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class DataGridViewGanttAppearanceCell : DataGridViewTextBoxCell
    {

        public DataGridViewGanttAppearanceCell()
            : base()
        {
        }

        protected override void Paint(Graphics graphics,
            Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value,
            object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // The exact type comparison means a subclass of GanttBarStyleItem takes the plain text
            // path.
            if ((value != null) && (value.GetType().Equals(typeof(GanttBarStyleItem))))
            {
                // Removing ContentForeground stops the base class from drawing the formatted text
                // underneath the shape.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                    cellState, value, formattedValue, errorText, cellStyle,
                    advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
                GanttBarStyleItem GBSI = (value as GanttBarStyleItem);

                // The shape is inset 10 pixels on each side. A cell at X=0 that is 120 wide gives
                // a shape at X=10 with width 100.
                Rectangle R = cellBounds;
                R.X += 10;
                R.Width -= 20;
                GBSI.DrawShape(graphics, R);
            }
            else
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                    cellState, value, formattedValue, errorText, cellStyle,
                    advancedBorderStyle, paintParts);
            }
        }
    }
}
