/*
 * A grid column whose cells show a task's scheduling mode as an icon and edit it through a
 * drop-down list. The column installs DataGridViewTaskModeCell as its template and refuses
 * unrelated cell templates. When painting, the cell looks up the row's object through
 * QuickDataGridViewControl. It then picks an image from the DMPTaskMode value and the task's
 * placeholder flag. Editing fills a combo box editing control with DMPTaskMode.Values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DashBoard
{
    public class DataGridViewTaskModeColumn : DataGridViewColumnPlus
    {
        public DataGridViewTaskModeColumn()
          : base(new DataGridViewTaskModeCell()) { }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Passes when the new template's runtime type is DataGridViewTaskModeCell or one
                // of its base types. Null is let through to the base setter.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewTaskModeCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewTaskModeCell");
                }
                base.CellTemplate = value;
            }
        }
    }
    public class DataGridViewTaskModeCell : DataGridViewCustomTextCell
    {
        public DataGridViewTaskModeCell() : base()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // EditType below makes the grid create a DataGridViewComboBoxEditingControl, which
            // this cast relies on.
            DataGridViewComboBoxEditingControl cbo = this.DataGridView.EditingControl as DataGridViewComboBoxEditingControl;
            // combo box values
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            // Clearing the source first drops any earlier binding. The list is then bound to the
            // task mode values and the cell's current value is selected.
            cbo.DataSource = null;
            cbo.DataSource = DMPTaskMode.Values;
            cbo.SelectedItem = this.Value;
        }

        protected override void Paint(
              Graphics graphics,
              Rectangle clipBounds,
              Rectangle cellBounds,
              int rowIndex,
              DataGridViewElementStates cellState,
              object value, object formattedValue,
              string errorText,
              DataGridViewCellStyle cellStyle,
              DataGridViewAdvancedBorderStyle advancedBorderStyle,
              DataGridViewPaintParts paintParts)
        {
            // Only DMPTaskMode values are drawn here. Any other value falls through to normal text
            // painting at the end.
            if (value != null && value.GetType().Equals(typeof(DMPTaskMode)))
            {
                // Paints the background and border without the content foreground, so no text
                // appears under the icon.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState,
                    value, formattedValue, errorText, cellStyle,
                    advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
                bool find = false;
                bool isTaskPlaceHolder = false;
                if (this.DataGridView is QuickDataGridViewControl)
                {
                    object rowItem = ((QuickDataGridViewControl)this.DataGridView).GetRowItem(rowIndex);

                    // Task rows use their own placeholder flag. Usage rows count only when they
                    // stand for a task, with no assignment. Any other row gets the background
                    // only, with no icon.
                    if (rowItem is DMPTaskUI)
                    {
                        isTaskPlaceHolder = ((DMPTaskUI)rowItem).TaskPlaceHolder;
                        find = true;
                    }
                    else if (rowItem is TaskUsageRowItem)
                    {
                        TaskUsageRowItem tri = (TaskUsageRowItem)rowItem;
                        if (tri.Assignment == null && tri.Task != null)
                        {
                            isTaskPlaceHolder = tri.Task.TaskPlaceHolder;
                            find = true;
                        }
                    }
                }

                if (find)
                {
                    DMPTaskMode taskMode = value as DMPTaskMode;
                    // Automatic scheduling has one image. Manual scheduling uses a separate image
                    // for placeholder tasks. Any other mode draws nothing.
                    switch (taskMode.TaskMode)
                    {
                        case DMPTaskMode.TASKMODE.AUTO_SCHEDULED:
                            {
                                DrawTaskMode(graphics, cellBounds, clipBounds, global::DashBoard.Properties.Resources.AutoScheduled);
                            }
                            break;
                        case DMPTaskMode.TASKMODE.MANUALLY_SCHEDULED:
                            {
                                if (isTaskPlaceHolder)
                                {
                                    DrawTaskMode(graphics, cellBounds, clipBounds, global::DashBoard.Properties.Resources.ManuallyScheduledPlaceHolder);
                                }
                                else
                                {
                                    DrawTaskMode(graphics, cellBounds, clipBounds, global::DashBoard.Properties.Resources.ManuallyScheduled);
                                }
                            }
                            break;
                    }
                }
                return;
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        /// <summary>
        /// Insets the image 3 pixels and limits its width by the cell width, the inner height and
        /// the clip edge. For a 100x22 cell at X = 0, with the clip ending at 100, both width and
        /// height come to 16. A 16x16 image is drawn at full size, while a 32x32 image is scaled
        /// down to 16x16.
        /// </summary>
        void DrawTaskMode(Graphics g, Rectangle ContainingRectangle, Rectangle ClipBounds, Image img)
        {
            int x = ContainingRectangle.X + 3;
            int y = ContainingRectangle.Y + 3;
            int totalHeight = ContainingRectangle.Height - 6;
            int width = Math.Min(ContainingRectangle.Width, Math.Min(totalHeight, ClipBounds.Right - x));
            g.DrawImage(img, x, y, Math.Min(width, img.Width), Math.Min(totalHeight, img.Height));
        }

        public override Type EditType
        {
            get
            {
                // Return the type of the editing contol that DataGridViewComboCell uses.
                return typeof(DataGridViewComboBoxEditingControl);
            }
        }
    }
}
