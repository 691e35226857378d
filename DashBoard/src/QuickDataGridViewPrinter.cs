/*
 * Specializes grid printing for a QuickDataGridViewControl. Cell backgrounds print white unless
 * PrintWhiteBackground is cleared. Tree-branch cells are measured and drawn with their state image
 * and indented text, and header cells that carry an image show the image in place of text.
 * Indicator cells, and per-cell indicators supplied by the control, are rendered through
 * DrawIndicators; every other cell falls back to the base text drawing.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace DashBoard
{
    public class QuickDataGridViewPrinter : DataGridViewPrinter
    {

        /// <summary>
        /// The constructor accepts only a QuickDataGridViewControl, so this cast holds for the grid
        /// it was given.
        /// </summary>
        protected QuickDataGridViewControl QDGV
        {
            get { return (QuickDataGridViewControl)DGV; }
        }

        public QuickDataGridViewPrinter(QuickDataGridViewControl QDGV, PrintDocument printDoc, string title) : base (QDGV, printDoc, title)
        {
        }

        // We do not need to use screen based colours when printing as we are pushing ink onto white paper!
        public bool PrintWhiteBackground = true;

        /// <summary>
        /// Returns a new white brush on each call, or the control's own brush when
        /// PrintWhiteBackground is false; DrawRows disposes whatever it gets.
        /// </summary>
        protected override Brush GetCellBackBrush(int columnIndex, int rowIndex)
        {
            if (PrintWhiteBackground)
            {
                return new SolidBrush(Color.White);
            }
            else
            {
                return QDGV.GetCellBackBrush(columnIndex, rowIndex);
            }
        }

        /// <summary>
        /// A tree cell is as wide as its text plus the branch offset. A cell whose value is not
        /// a TreeBranch is measured as plain text.
        /// </summary>
        protected override SizeF CalculateCellSize(Graphics g, int columnIndex, int rowIndex, Font font)
        {
            object cell = DGV.Rows[rowIndex].Cells[columnIndex];
            if (cell != null && cell is DataGridViewTreeBranchCell && ((DataGridViewTreeBranchCell)cell).Value is TreeBranch)
            {
                DataGridViewTreeBranchCell tbc = cell as DataGridViewTreeBranchCell;
                TreeBranch tb = tbc.Value as TreeBranch;
                // The branch offset is added to the measured text width, so 60 px of text with a
                // 32 px offset gives 92.
                int TreeBranchWidth = tbc.TreeBranchTextOffset(tb);
                SizeF size = g.MeasureString(tb.Text, font);
                size.Width = size.Width + TreeBranchWidth;
                return size;
            } 
            else
            {
                // A null Value is measured as an empty string.
                return g.MeasureString((DGV.Rows[rowIndex].Cells[columnIndex].Value ?? "").ToString(), font); 
            }
        }

        protected override void DrawHeaderCellContents(Graphics g, int columnIndex, Font font, SolidBrush foreBrush, RectangleF bounds, StringFormat format)
        {
             DataGridViewColumnHeaderCell headerCell = DGV.Columns[columnIndex].HeaderCell;
             if (headerCell is DataGridViewColumnHeaderCellPlus)
             {
                 DataGridViewColumnHeaderCellPlus hCell = headerCell as DataGridViewColumnHeaderCellPlus;
                 if (hCell.HeaderImage != null)
                 {
                     // The header image is a 14-unit square scaled by ScaleFactor, placed 6 scaled
                     // units from the left and centered vertically, so a 30-high cell at
                     // ScaleFactor 1 puts it 8 below the top. Header text is not drawn for such a
                     // cell.
                     int imagewidth = (int)(14 * ScaleFactor);
                     int x, y;
                     x = (int)(bounds.Location.X + (6 * ScaleFactor));
                     y = (int)(bounds.Location.Y + (bounds.Height - imagewidth) / 2);
                     g.DrawImage(hCell.HeaderImage, x, y, imagewidth, imagewidth);
                 }
                 else base.DrawHeaderCellContents (g, columnIndex, font, foreBrush, bounds, format);

             }
             else
             {
                 base.DrawHeaderCellContents(g, columnIndex, font, foreBrush, bounds, format);
             }
        }

        protected override void DrawCellContents(Graphics g, int columnIndex, int rowIndex, Font font, Brush foreBrush, RectangleF bounds, StringFormat format)
        {
            object cell = DGV.Rows[rowIndex].Cells[columnIndex];

            if (cell != null)
            {
                if (cell is DataGridViewTreeBranchCell)
                {
                    DataGridViewTreeBranchCell tbc = cell as DataGridViewTreeBranchCell;
                    TreeBranch tb = tbc.Value as TreeBranch;
                    if (tb != null)
                    {
                        // The position comes from the cell's screen layout; the next lines scale
                        // only its distance from the cell's left edge.
                        PointF treeBranchPosition = tbc.GetTreeBranchImagePosition(tb, bounds);

                        //adjust for the fact that the grid padding is actually just the left padding, not the left and paddiing which all we can access programmatically
                        float treeBranchLeftAdjustment = treeBranchPosition.X - bounds.Location.X - (treeBranchPosition.X - bounds.Location.X) * ScaleFactor;
                        // Net effect: X becomes bounds.X plus the offset times ScaleFactor, so an
                        // offset of 20 at ScaleFactor 0.5 gives bounds.X + 10.
                        treeBranchPosition.X = treeBranchPosition.X - treeBranchLeftAdjustment;

                        // The image is drawn only when the branch shows graphics and its unscaled
                        // width ends before the cell's right edge.
                        if (tb.ShowGraphics && (treeBranchPosition.X + tb.StateImage.Width < bounds.Right))
                        {
                            System.Drawing.Drawing2D.GraphicsState state = g.Save();
                            // Under the scale transform, coordinates are divided by ScaleFactor so
                            // the image lands at the page position computed above while being
                            // drawn at scaled size; Save and Restore undo the transform for the
                            // rest of the page.
                            g.ScaleTransform(ScaleFactor, ScaleFactor);

                            // Moves the image down by half the height it loses when scaled,
                            // centering it in the unscaled image slot: a 16-high image at 0.5
                            // moves down 4.
                            float y = (float)(treeBranchPosition.Y + ((tb.StateImage.Height - (tb.StateImage.Height * ScaleFactor)) / 2));
                            g.DrawImage(tb.StateImage, treeBranchPosition.X / ScaleFactor, y / ScaleFactor);
                            g.Restore(state);
                        }

                        PointF textPosition = tbc.GetTreeBranchTextPosition(tb, bounds, ref treeBranchPosition);

                        // Scales the gap after the image, which is the image width plus 5, so with
                        // a 16-wide image at ScaleFactor 0.5 the text moves 10.5 to the left.
                        textPosition.X = textPosition.X + (((tb.StateImage.Width) + 5 )* ScaleFactor) - (tb.StateImage.Width + 5);
                        RectangleF textRectangle = bounds;
                        textRectangle.Location = textPosition;
                        // The width shrinks by the text's indent so the text stays inside the
                        // cell.
                        textRectangle.Width = textRectangle.Width - (textRectangle.Location.X - bounds.Location.X);
                        base.DrawCellContents(g, columnIndex, rowIndex, font, foreBrush, textRectangle, format);

                    }
                    else
                    {
                        base.DrawCellContents(g, columnIndex, rowIndex, font, foreBrush, bounds, format);
                    }
                }
                else if (cell is DataGridViewIndicatorsCell)
                {
                    // Indicator values are drawn into the cell bounds truncated to whole units,
                    // passed as both rectangles; any other value falls back to text.
                    DataGridViewIndicatorsCell ic = cell as DataGridViewIndicatorsCell;
                    GraphicalIndicatorsItem ii = ic.Value as GraphicalIndicatorsItem;
                    if (ii != null )
                    {

                        Rectangle rectScaled = new Rectangle((int)bounds.X, (int)bounds.Y, (int)(bounds.Width), (int)(bounds.Height));
                        ii.DrawIndicators(g, rectScaled, rectScaled);
                    }
                    else
                    {
                        base.DrawCellContents(g, columnIndex, rowIndex, font, foreBrush, bounds, format);
                    }
                }
                else
                {
                    // Ordinary cells may still carry an indicator that the control supplies for
                    // this row and column; without one the formatted value is printed.
                    GraphicalIndicatorsItem gii = QDGV.GetIndicator(rowIndex, columnIndex);
                    if (gii != null)
                    {
                        Rectangle rectScaled = new Rectangle((int)bounds.X, (int)bounds.Y, (int)(bounds.Width), (int)(bounds.Height));
                        gii.DrawIndicators(g, rectScaled, rectScaled);
                    }
                    else
                    {
                        base.DrawCellContents(g, columnIndex, rowIndex, font, foreBrush, bounds, format);
                    }
                }
            }
        }
    }
}
