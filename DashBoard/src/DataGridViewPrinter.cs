/*
 * Prints a DataGridView onto a PrintDocument, one page per PrintPage call, splitting a wide grid
 * into bands of columns and a long grid into runs of rows. On the first grid page
 * CalculateHeightsAndWidths fills columnStartIndexes, columnWidths and rowHeights. DrawHeader and
 * DrawRows then read those lists, together with currentWidthIndex and currentRowIndex, to know
 * which band and which row to start from. DrawRows finishes every row of one column band before
 * moving on to the next band, so pages come out band by band. Fonts and colours come from the
 * grid's cell, row and default styles, scaled by ScaleFactor, and subclasses change the drawing
 * through the virtual methods. A separate notes layout prints per-row notes text and carries text
 * that does not fit over to the next page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Logging = ObraRo.Logging;


namespace DashBoard
{
    /// <summary>
    /// The pagination fields below carry over between PrintPage calls, so together they describe
    /// where the next page resumes.
    /// </summary>
    public class DataGridViewPrinter : PrinterBase
    {
        //a reference to the DataGridView object that the class will print using its printing fuitnctionality
        protected DataGridView DGV;

        //Indices used for pagination
        protected int currentRowIndex;
        /// <summary>
        /// Index into columnStartIndexes of the column band being printed; DrawRows moves it on
        /// when a band is finished.
        /// </summary>
        protected int currentWidthIndex;
        /// <summary>
        /// Set to false by DrawRows when a column did not fit before the right margin, which means
        /// another band follows.
        /// </summary>
        protected bool allColumnsPrinted = true;

        //Current page dimmensions
        protected List<float> rowHeights;
        /// <summary>
        /// rowHeights above holds one scaled height per grid row, indexed by grid row index and
        /// including hidden rows; columnWidths holds one scaled width per printable column in
        /// display order, and GetRequiredDimensions sums it.
        /// </summary>
        protected List<float> columnWidths;
        /// <summary>
        /// The first entry is the grid index of the first printable column (0 when there is none).
        /// Each further entry is the grid index of the column that starts a new horizontal page.
        /// </summary>
        protected List<int> columnStartIndexes = new List<int>();
        /// <summary>
        /// Y position at which DrawRows last broke a page; lastPageBottom is where the final row of
        /// a band ended.
        /// </summary>
        protected float pageBottom;
        protected float lastPageBottom;

        //Flag used to indicate if the grid will be printing, or the notes
        public bool PrintGrid = true;

        #region Constructor

        /// <summary>
        /// Keeps the grid reference; the layout lists start empty and are filled by
        /// CalculateHeightsAndWidths.
        /// </summary>
        public DataGridViewPrinter(DataGridView DGV, PrintDocument printDoc, string title) : base(printDoc, title)
        {
            this.DGV = DGV;
            rowHeights = new List<float>();
            columnWidths = new List<float>();
        }

        #endregion

        #region Overridable Methods

        /// <summary>
        /// With no OverrideFont the base font is the header font, so both share one cached font;
        /// with an override a fresh clone is returned on each call.
        /// </summary>
        protected override Font GetBaseFont()
        {
            if (OverrideFont != null) return (Font)OverrideFont.Clone();
            return GetHeaderFont();
        }
 
        /// <summary>
        /// The bar legend hooks return zero here and so reserve no space; subclasses that draw a
        /// legend override them.
        /// </summary>
        protected virtual float GetBarLegendMargin(Graphics g)
        {
            return 0;
        }

        protected virtual float GetBarLegendWidth(Graphics g)
        {
            return 0;

        }

        protected virtual float GetBarLegendHeight(Graphics g)
        {
            return 0;  
        }

        /// <summary>
        /// Draws nothing; PrintGridPage still calls it after the rows so that a subclass can add a
        /// legend.
        /// </summary>
        protected override void DrawLegend(Graphics g)
        {
        }

        /// <summary>
        /// The fill comes first so that the text and the black border are drawn on top of it; the
        /// text uses the row format.
        /// </summary>
        protected virtual void DrawGridLegend(Graphics g, RectangleF r, string text, Color backColor, Font font)
        {
            using (SolidBrush b = new SolidBrush(backColor))
            {
                g.FillRectangle(b, r);
            }
            DrawCellText(g, text, font, Brushes.Black, r, GetRowFormat());
            g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
        }

        private SolidBrush headerForeBrush = null;
        /// <summary>
        /// Built once and cached for the life of the printer, so style changes made after the first
        /// call are not seen; an empty header colour falls back to the grid default.
        /// </summary>
        protected virtual SolidBrush GetHeaderForeBrush()
        {
            if (headerForeBrush == null)
            {
                Color ForeColor = DGV.ColumnHeadersDefaultCellStyle.ForeColor;
                if (ForeColor.IsEmpty) ForeColor = DGV.DefaultCellStyle.ForeColor;
                headerForeBrush = new SolidBrush(ForeColor);
            }
            return headerForeBrush;
        }

        private SolidBrush headerBackBrush = null;
        /// <summary>
        /// Cached like the fore brush, with the same fallback from the header style to the grid
        /// default style.
        /// </summary>
        protected virtual SolidBrush GetHeaderBackBrush()
        {
            if (headerBackBrush == null)
            {
                Color BackColor = DGV.ColumnHeadersDefaultCellStyle.BackColor;
                if (BackColor.IsEmpty) BackColor = DGV.DefaultCellStyle.BackColor;
                headerBackBrush = new SolidBrush(BackColor);
            }
            return headerBackBrush;
        }

        private Font headerFont = null;
        /// <summary>
        /// An OverrideFont is cloned on every call. Otherwise the header style font, or the grid
        /// default when that is null, is cached; when ScaleFactor is not 1, a new font at Size
        /// times ScaleFactor replaces it, so 10pt at 0.8 gives 8pt.
        /// </summary>
        protected virtual Font GetHeaderFont()
        {
            if (OverrideFont != null) return (Font)OverrideFont.Clone();
            if (headerFont == null)
            {
                headerFont = DGV.ColumnHeadersDefaultCellStyle.Font;
                if (headerFont == null) headerFont = DGV.DefaultCellStyle.Font;
                if (ScaleFactor != 1.0f) headerFont = new Font(headerFont.FontFamily, headerFont.Size * ScaleFactor, headerFont.Style);
            }
            return headerFont;
        }

        private StringFormat headerFormat = null;
        /// <summary>
        /// NoWrap and LineLimit keep header text to one line, trimmed by character; NoClip lets the
        /// text draw past the cell bounds.
        /// </summary>
        protected virtual StringFormat GetHeaderFormat()
        {
            if (headerFormat == null)
            {
                headerFormat = new StringFormat();
                headerFormat.Trimming = StringTrimming.Character;
                headerFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            }
            return headerFormat;
        }

        private float headerHeight = 0;
        /// <summary>
        /// Cached once it is nonzero; a zero header height from the grid is recomputed on each
        /// call.
        /// </summary>
        protected virtual float GetHeaderHeight(Graphics g)
        {
            if (headerHeight == 0) headerHeight = DGV.ColumnHeadersHeight * ScaleFactor;
            return headerHeight;
        }

        /// <summary>
        /// With FitCellContents the width is the column's preferred width over all cells, header
        /// included, widened by 20%: 100 px at ScaleFactor 1 gives 120. Otherwise it is the
        /// on-screen width, scaled. Either way it is capped at clientAreaWidth, so any single
        /// column fits within one page width.
        /// </summary>
        public virtual float GetHeaderWidth(Graphics g, int columnIndex)
        {
            float result = 0;
            if (FitCellContents)
            {
                result = (float)(DGV.Columns[columnIndex].GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true) * 1.2 * ScaleFactor); 
            }
            else
            {
                result = (float)(DGV.Columns[columnIndex].Width * ScaleFactor);
            }
            if (result > clientAreaWidth) result = clientAreaWidth;
            return result;
        }

        /// <summary>
        /// The grid's own left margin, scaled, serves as the text indent inside each header cell.
        /// </summary>
        protected virtual float GetHeaderLeftPadding()
        {
            return DGV.Margin.Left * ScaleFactor;
        }

        /// <summary>
        /// A null header text draws nothing over the background and border that are already drawn.
        /// </summary>
        protected virtual void DrawHeaderCellContents(Graphics g, int columnIndex, Font font, SolidBrush foreBrush, RectangleF bounds, StringFormat format)
        {
            if (DGV.Columns[columnIndex].HeaderText != null)
            {
                
                //Recalculate the bounds so that the specified text is centered within the bounds of the cell.
                string headerText = DGV.Columns[columnIndex].HeaderText.ToString();
                SizeF textSize = CalculateTextSize(g, headerText, font);
                // Centers the text vertically: with a 30-high cell and 14-high text, Y moves down
                // by 8 and the height shrinks to 14.
                bounds.Y = bounds.Y + (float)((bounds.Height - textSize.Height) / 2.0);
                bounds.Height = bounds.Height - (bounds.Height - textSize.Height);
                TextOutputter.DrawString(g, DGV.Columns[columnIndex].HeaderText.ToString(), font, foreBrush, bounds, format);
            }
        }

        /// <summary>
        /// Draws the header cells of the current band from left to right and stops at the first
        /// column that would cross pageWidth - rightMargin, the same test DrawRows uses, so header
        /// and rows cover the same columns. When PrintGrid is false nothing is drawn, but X and Y
        /// still advance.
        /// </summary>
        protected virtual void DrawHeader(Graphics g)
        {
            float currentWidth;
            float headerWidth = leftMargin;
            SolidBrush headerForeBrush = GetHeaderForeBrush();
            SolidBrush headerBackBrush = GetHeaderBackBrush();
            Font headerFont = GetHeaderFont();
            StringFormat headerFormat = GetHeaderFormat();
            float height = GetHeaderHeight(g);
            RectangleF cellRectangle;
            float leftPadding = GetHeaderLeftPadding();

            // Note the current X position in a local variable
            //currentX has now changed to headerWidth to allow us to check the width of the page and start a new page if necessary
            DataGridViewColumn nextColumn = DGV.Columns[GetStartingColumnIndex()];

            // The starting column is looked up by grid index, while the walk that follows goes by
            // display order.
            while (nextColumn != null)
            {
                currentWidth = GetHeaderWidth(g, nextColumn.Index);

                if (headerWidth + currentWidth > (pageWidth - rightMargin))     break;
               
                if (PrintGrid)
                {
                    cellRectangle = new RectangleF(headerWidth, currentY, currentWidth, height);

                    g.FillRectangle(headerBackBrush, cellRectangle);
                    g.DrawRectangle(Pens.Black, headerWidth, currentY, currentWidth, height);
                   
                    // The padding shifts only the text; the fill and border use the unpadded
                    // rectangle.
                    cellRectangle.X += leftPadding;

                    DrawHeaderCellContents(g, nextColumn.Index, headerFont, headerForeBrush, cellRectangle, headerFormat);
                }

                headerWidth += currentWidth;
                nextColumn = GetNextColumn(nextColumn, ValidDataGridViewElementStates, DataGridViewElementStates.None);
            }

            // Update the position of the top of the first row based on the height of the header row.
            currentX = headerWidth;
            // currentX ends at the right edge of the last header drawn; currentY moves below the
            // header, ready for the first row.
            currentY += height;
        }

        /// <summary>
        /// The first column in display order whose state has every include flag. Mono's column
        /// collection answers GetFirstColumn and GetNextColumn with null, so the printers walk the
        /// columns themselves.
        /// </summary>
        protected DataGridViewColumn GetFirstColumn(DataGridViewElementStates include)
        {
            // Ties on DisplayIndex keep the column met first in the collection; a grid with no
            // matching column gives null.
            DataGridViewColumn first = null;
            foreach (DataGridViewColumn c in DGV.Columns)
                if ((c.State & include) == include && (first == null || c.DisplayIndex < first.DisplayIndex))
                    first = c;
            return first;
        }

        /// <summary>
        /// The column after column in display order whose state has every include flag and no
        /// exclude flag, or null.
        /// </summary>
        protected DataGridViewColumn GetNextColumn(DataGridViewColumn column, DataGridViewElementStates include, DataGridViewElementStates exclude)
        {
            // Only columns after the given column's DisplayIndex qualify, and the smallest such
            // index wins, so columns that fail the state tests are skipped over.
            DataGridViewColumn next = null;
            foreach (DataGridViewColumn c in DGV.Columns)
                if (c.DisplayIndex > column.DisplayIndex && (c.State & include) == include && (c.State & exclude) == 0
                    && (next == null || c.DisplayIndex < next.DisplayIndex))
                    next = c;
            return next;
        }

        /// <summary>
        /// Grid index of the first column of the band chosen by currentWidthIndex; it needs
        /// CalculateHeightsAndWidths to have filled columnStartIndexes.
        /// </summary>
        protected virtual int GetStartingColumnIndex()
        {
            return columnStartIndexes[currentWidthIndex];
        }

        /// <summary>
        /// Always returns a new Font: either the OverrideFont clone, or the row or grid default
        /// font rebuilt at Size times ScaleFactor. The caller owns it and must dispose it, as
        /// DrawRows does with using. A rowIndex past the last row falls back to the grid default.
        /// </summary>
        protected virtual Font GetRowFont(int rowIndex)
        {
            Font result;

            if (OverrideFont != null)
            {
                result = (Font)OverrideFont.Clone();
            }
            else
            {
                result = null;
                // get the row font from the associated DataGridViewRow.
                if (DGV.Rows.Count > rowIndex) result = DGV.Rows[rowIndex].DefaultCellStyle.Font;

                // If the cell font was null, get the inherited font for the table
                if (result == null) result = DGV.DefaultCellStyle.Font;

                //We rebuild teh font with ScaleSize so that we do not modify the original DataGridView
                result = new Font(result.FontFamily, result.Size * ScaleFactor, result.Style);
            }
            return result;
        }

        /// <summary>
        /// Only a font set directly on the cell's own Style is used, returned as a new scaled copy
        /// for the caller to dispose; null tells the caller to use the row font.
        /// </summary>
        protected virtual Font GetCellFont(int rowIndex, int columnIndex)
        {
            Font result=null;


            // get the row font from the associated DataGridViewRow.
            if ((DGV.Rows.Count > rowIndex) && (DGV.Columns.Count > columnIndex)) result = DGV[columnIndex, rowIndex].Style.Font;

            if (result != null)
            {
                result = new Font(result.FontFamily, result.Size * ScaleFactor, result.Style);
            } 

            return result;
        }

        private StringFormat rowFormat = null;
        /// <summary>
        /// Like the header format but without NoClip, so cell text is clipped to its cell.
        /// </summary>
        protected virtual StringFormat GetRowFormat()
        {
            if (rowFormat == null)
            {
                rowFormat = new StringFormat();
                rowFormat.Trimming = StringTrimming.Character;
                rowFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
            }
            return rowFormat;
        }

        /// <summary>
        /// The colour falls back from the cell style to the row default style to the grid default
        /// style, each step taken only while the colour is still empty. A new brush is returned on
        /// each call, and DrawRows disposes it.
        /// </summary>
        protected virtual Brush GetCellForeBrush(int columnIndex, int rowIndex)
        {
            Color ForeColor = Color.Empty;
            if ((DGV.Rows.Count > rowIndex) && (DGV.Columns.Count > columnIndex)) ForeColor = DGV[columnIndex, rowIndex].Style.ForeColor;
            if (ForeColor.IsEmpty && (DGV.Rows.Count > rowIndex)) ForeColor = DGV.Rows[rowIndex].DefaultCellStyle.ForeColor;
            if (ForeColor.IsEmpty) ForeColor = DGV.DefaultCellStyle.ForeColor;
            return new SolidBrush(ForeColor);
        }
    
        /// <summary>
        /// Uses the same fallback chain as the fore brush, applied to the background colour.
        /// </summary>
        protected virtual Brush GetCellBackBrush(int columnIndex, int rowIndex)
        {
            Color BackColor = Color.Empty;
            if ((DGV.Rows.Count > rowIndex) && (DGV.Columns.Count > columnIndex)) BackColor = DGV[columnIndex, rowIndex].Style.BackColor;
            if (BackColor.IsEmpty && (DGV.Rows.Count > rowIndex)) BackColor = DGV.Rows[rowIndex].DefaultCellStyle.BackColor;
            if (BackColor.IsEmpty) BackColor = DGV.DefaultCellStyle.BackColor;
            return new SolidBrush(BackColor);
        }

        /// <summary>
        /// Returns 0 for an empty grid, which lets the print-area check in
        /// CalculateHeightsAndWidths read row 0 without an index error.
        /// </summary>
        protected virtual float GetRowHeight(int rowIndex)
        {
            if (DGV.Rows.Count == 0) return 0;
            return DGV.Rows[rowIndex].Height * ScaleFactor;
        }

        protected virtual float GetRowLeftPadding(int rowIndex)
        {
            return DGV.Margin.Left * ScaleFactor; ;
        }

        /// <summary>
        /// Draws the cell's FormattedValue as text; a null value leaves only the background and
        /// border that DrawRows already drew.
        /// </summary>
        protected virtual void DrawCellContents(Graphics g, int columnIndex, int rowIndex, Font font, Brush foreBrush, RectangleF bounds, StringFormat format)
        {
            // Draw the cell value
            if (DGV.Rows[rowIndex].Cells[columnIndex].FormattedValue != null)
            {
           
                DrawCellText(g, DGV.Rows[rowIndex].Cells[columnIndex].FormattedValue.ToString(), font, foreBrush, bounds, format);
            }
       }

        /// <summary>
        /// Single point through which cell and legend text reach DrawText, so subclasses can change
        /// how all of that text is drawn.
        /// </summary>
        protected virtual void DrawCellText(Graphics g, string text, Font font, Brush foreBrush, RectangleF bounds, StringFormat format)
        {
            DrawText(g, text, font, foreBrush, bounds, format);
        }
 
        /// <summary>
        /// Draws the rows of the current column band from currentRowIndex down and returns true
        /// when another page is needed. A row that would end below the footer and legend area stops
        /// the page, and its index is stored so the next page resumes there. When all rows fit but
        /// some columns did not, the row index resets to 0 and the next band starts: with two
        /// bands, page one may show rows 0-39 of band 0, page two rows 40-59, and page three rows
        /// 0-39 of band 1.
        /// </summary>
        protected virtual bool DrawRows(Graphics g)
        {
            Font rowFont; Brush foreBrush;  Brush backBrush;
            StringFormat rowFormat = GetRowFormat();
            float currentWidth;
            float leftPadding;
            // Reset on each page; any column that does not fit below sets it to false.
            allColumnsPrinted = true;


            for (int rowIndex = currentRowIndex; rowIndex < DGV.Rows.Count; rowIndex++)
            {
               
                // check the visibility in the datagrid to see if we are printing this row
                if (DGV.Rows[rowIndex].Visible)
                {

                    // currentY is truncated to an int before the test. Vertical pages are counted
                    // here only while there is a single horizontal band.
                    if ((int)currentY + rowHeights[rowIndex] > (pageHeight - bottomMargin - GetFooterHeight(g) - GetLegendHeight(g)))
                    {
                        if (numberOfHorizontalPages <= 1) numberOfVerticalPages++;
                        currentRowIndex = rowIndex;
                        bottomY = currentY;
                        currentBottomY = currentY;
                        pageBottom = currentY;
                        return true;
                    }
                    // Every row starts at the left margin, and its columns are walked from the
                    // current band's first column.
                    currentX = leftMargin;
                    leftPadding = GetRowLeftPadding(rowIndex);
                    using (rowFont = GetRowFont(rowIndex))
                    {
                        DataGridViewColumn nextColumn = DGV.Columns[GetStartingColumnIndex()];
                        while (nextColumn != null)
                        {
                            // Calculate the cell width and ensure it will fit on the page
                            currentWidth = GetHeaderWidth(g, nextColumn.Index);
                            if (currentX + currentWidth > (pageWidth - rightMargin))
                            {
                                // Column widths do not vary by row, so every row stops at the same
                                // column and sets this flag the same way.
                                allColumnsPrinted = false;
                                break;
                            }

                            if (PrintGrid)
                            {
                                using ( foreBrush = GetCellForeBrush(nextColumn.Index, rowIndex)  )
                                {
                                    using (backBrush = GetCellBackBrush(nextColumn.Index, rowIndex))
                                    {

                                        // Calculate the cell bounds and draw teh cell background and outline.
                                        RectangleF cellRectangle = new RectangleF(currentX, currentY, currentWidth, rowHeights[rowIndex]);
                                        g.FillRectangle(backBrush, cellRectangle);
                                        g.DrawRectangle(Pens.Black, currentX, currentY, currentWidth, rowHeights[rowIndex]);

                                        //Adjust the cell bounds for any padding and draw the cell contents.
                                        cellRectangle.X += leftPadding;

                                        // A cell-level font overrides the row font for this cell
                                        // only and is disposed straight after drawing.
                                        Font newRowFont = GetCellFont(rowIndex, nextColumn.Index);
                                        DrawCellContents(g, nextColumn.Index, rowIndex, newRowFont != null ? newRowFont : rowFont, foreBrush, cellRectangle, rowFormat);
                                        if (newRowFont != null) newRowFont.Dispose();
                                    }
                                }
                            }

                            // Note the current X position so that we have it for X-padding and the next iteration of the loop.
                            currentX = currentX + currentWidth;
                            nextColumn = GetNextColumn(nextColumn, ValidDataGridViewElementStates, DataGridViewElementStates.None);
                        }
                    }
                    
                    // Update the Y position with specified height of the current row in case we want to repeat the header for safety.
                    currentY += rowHeights[rowIndex];
                }
            }
            // bottomY is set here only if no earlier page break set it; currentBottomY and
            // lastPageBottom record where this band ended.
            if (bottomY == 0) bottomY = currentY;
            currentBottomY = currentY;
            lastPageBottom = currentY;
            if (numberOfHorizontalPages <= 1) numberOfVerticalPages++;
            if (allColumnsPrinted) return false;
            else numberOfHorizontalPages++;
            // Starting the next band: rows restart at the top and the next entry of
            // columnStartIndexes is used.
            currentRowIndex = 0;
            currentWidthIndex++;
            return true;
        }

        /// <summary>
        /// PrintAllColumns selects every visible column, including those scrolled out of view;
        /// otherwise only the columns currently displayed on screen are printed.
        /// </summary>
        protected virtual DataGridViewElementStates ValidDataGridViewElementStates
        {
            get
            {
                if (PrintAllColumns)
                {
                    return DataGridViewElementStates.Visible;
                }
                else
                {
                    return DataGridViewElementStates.Displayed;
                }
            }
        }

        /// <summary>
        /// Measures the raw Value as text, not the formatted value.
        /// </summary>
        protected virtual SizeF CalculateCellSize(Graphics g, int columnIndex, int rowIndex, Font font)
        {
            return CalculateTextSize(g, DGV.Rows[rowIndex].Cells[columnIndex].Value.ToString(), font);
        }

        /// <summary>
        /// Called from PrintGridPage on page 0 and from GetRequiredDimensions. It records the first
        /// printable column as the first band, optionally checks that title, footer, legend, header
        /// and one row fit the page height, and then splits the columns into bands. With
        /// clientAreaWidth 500 and widths 200, 200 and 200, the running totals are 200 and 400;
        /// then 600 exceeds 500, so the third column starts band two with the total reset to 200.
        /// </summary>
        protected virtual void CalculateHeightsAndWidths(Graphics g)
        {
            float currentWidth;
            float totalWidth = 0;

            DataGridViewColumn column = GetFirstColumn(ValidDataGridViewElementStates);
            // Index 0 is added even when no column qualifies, so columnStartIndexes[0] exists for
            // GetStartingColumnIndex.
            columnStartIndexes.Add(column != null ? column.Index : 0);

            if (column != null && ValidatePrintArea)
            {
                // Calculate the dimensions of the title, footer and header to so that the print area height doesn't have to be computed for each row
                float requiredHeight = GetTitleHeight(g) + GetFooterHeight(g) + GetLegendHeight(g) + GetRowHeight(0) + GetHeaderHeight(g);
                // The exception message reaches the user through the catch blocks in PrintPage and
                // GetRequiredDimensions.
                if (requiredHeight > clientAreaHeight)
                {
                    string suggestions =
                        "Printing area is not large enough to print." + Environment.NewLine + Environment.NewLine +
                        "To be able to print, you can try the following:" + Environment.NewLine + Environment.NewLine +
                        "- Decrease the scaling percentage." + Environment.NewLine +
                        "- Decrease the margins on the page.";
                    throw new Exception(suggestions);
                }
            }

            // Check the width of each column in turn. If the grid width gets to longer than the area we have for printing
            // start a new set of columns.
            while (column != null)
            {
                currentWidth = GetHeaderWidth(g, column.Index);

                columnWidths.Add(currentWidth);
                //Check if the current width is greater than the client area, which means we have to print horizontal pages
                if (totalWidth + currentWidth <= clientAreaWidth)
                {
                    totalWidth += currentWidth;
                }
                else
                {
                    // A column that starts a band counts alone toward the new band's total, and
                    // the cap in GetHeaderWidth means it fits on its own.
                    totalWidth = currentWidth;
                    columnStartIndexes.Add(column.Index);

                }
                column = GetNextColumn(column, ValidDataGridViewElementStates, DataGridViewElementStates.None);
            }

            // Precalculate all row heights in the DataGridView.
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                // Heights are stored for every row, hidden ones included, so rowHeights can be
                // indexed by grid row index.
                rowHeights.Add(GetRowHeight(i));
            }
        }
        #endregion


        /// <summary>
        /// Row at which the next notes page resumes; DrawNotes advances it.
        /// </summary>
        private int continuedRowIndex = 0;

        /// <summary>
        /// Rest of a notes string that did not fit on the last notes page. It is printed first on
        /// the next page, and while it is set no further rows are started.
        /// </summary>
        private string overflowText = null;

        protected virtual float GetNotesHeaderHeight(Graphics g)
        {
            return (float)(20 * ScaleFactor);
        }
        protected virtual float GetNotesRowHeight(Graphics g, Font font)
        {
            // "Wy" spans ascenders and descenders, giving a full line height. The font comes in
            // already scaled, so only the padding is scaled here.
            return (float)(CalculateTextSize(g, "Wy", font).Height + 2 * ScaleFactor);
        }
        protected virtual float GetNotesPadding(Graphics g)
        {
            return (float)(10 * ScaleFactor); 
        }
        /// <summary>
        /// Notes column positions: the ID column starts one padding in from the left margin, and
        /// Name starts after the ID column plus another padding, so at ScaleFactor 1 with a 50
        /// margin they are 60 and 110.
        /// </summary>
        protected virtual float GetIDOffset(Graphics g)
        {
            return (float)(leftMargin + GetNotesPadding(g));
        }
        protected virtual float GetIDWidth(Graphics g)
        {
            return (float)(40 * ScaleFactor); 
        }
        protected virtual float GetNameOffset(Graphics g)
        {
            return GetIDOffset(g) + GetIDWidth(g) + GetNotesPadding(g);
        }
        protected virtual float GetNameWidth(Graphics g)
        {
            return pageWidth - leftMargin - rightMargin - (GetNotesPadding(g) - GetIDWidth(g));
        }

        /// <summary>
        /// True when any row yields non-empty notes. With this class's GetRowNotesInfo every notes
        /// string is empty, so the result is false unless a subclass supplies notes.
        /// </summary>
        protected virtual bool ContainsNotes()
        {
            for (int rowIndex = 0; rowIndex < DGV.RowCount; rowIndex++)
            {
                int id; string name, notes;
                GetRowNotesInfo(rowIndex, out id, out name, out notes);
                if (!string.IsNullOrEmpty(notes)) return true;
            }
            return false;
        }

        #region Notes
        /// <summary>
        /// Draws one notes page inside r and returns true while rows or overflow text remain. It
        /// first prints any overflow text, then continues from continuedRowIndex.
        /// </summary>
        private bool DrawNotes(Graphics g, RectangleF r)
        {
            bool result;

            // Notes text uses the row font family at a fixed 7pt times ScaleFactor; ID and name
            // use a bold copy of the scaled row font.
            using (Font notesRowFont = new Font(GetRowFont(0).FontFamily, 7*ScaleFactor))
            {
                using ( Font notesRowBoldFont = new Font(GetRowFont(0), FontStyle.Bold))
                {
                    StringFormat notesIDFormat = new StringFormat();
                    notesIDFormat.Alignment = StringAlignment.Center;
                    notesIDFormat.LineAlignment = StringAlignment.Center;

                    StringFormat notesFormat = new StringFormat();
                    notesFormat.Alignment = StringAlignment.Near;
                    notesFormat.LineAlignment = StringAlignment.Near;
                    notesFormat.Trimming = StringTrimming.Word;
                    notesFormat.FormatFlags = StringFormatFlags.LineLimit;

                    Brush foreBrush = Brushes.Black;

                    // This local currentY hides the inherited field, so laying out notes does not
                    // move the grid's vertical position.
                    float currentY = r.Y + GetNotesHeaderHeight(g);
                    float rowHeight = GetNotesRowHeight(g, notesRowFont);
                    float notesPadding = GetNotesPadding(g);

                    DrawText(g, "ID", notesRowFont, foreBrush, new RectangleF(GetIDOffset(g), currentY, GetIDWidth(g), rowHeight), notesFormat);
                    DrawText(g, "Name", notesRowFont, foreBrush, new RectangleF(GetNameOffset(g), currentY, GetNameWidth(g), rowHeight), notesFormat);

                    currentY += rowHeight + 1;

                    g.DrawLine(Pens.Black, r.Left +notesPadding, currentY, r.Right-notesPadding , currentY);

                    currentY += 5*ScaleFactor;

                    // Notes text runs from the ID column to the right margin.
                    float maxNotesWidth = pageWidth - GetIDOffset(g) - rightMargin;
                    int charactersOnPage, linesOnPage;
                    SizeF size;

                    if (overflowText != null)
                    {
                        // charactersOnPage tells how much of the overflow fits in the space left;
                        // the remainder is kept for the next page, or overflowText is cleared when
                        // all of it fits.
                        size = g.MeasureString(overflowText, notesRowFont, new SizeF(maxNotesWidth, r.Bottom - currentY), notesFormat, out charactersOnPage, out linesOnPage);
                        TextOutputter.DrawString(g, overflowText, notesRowFont, foreBrush, new RectangleF(GetIDOffset(g), currentY, maxNotesWidth, r.Bottom - currentY), notesFormat);
                        if (charactersOnPage < overflowText.Length) overflowText = overflowText.Substring(charactersOnPage);
                        else overflowText = null;
                        currentY += size.Height;
                    }

                    // Loop over each row in the DataGridView
                    int rowIndex = continuedRowIndex;
                    // The loop stops as soon as a row's notes overflow, so the overflow is
                    // finished before any later row starts.
                    for (; rowIndex < DGV.RowCount && overflowText == null; rowIndex++)
                    {
                        int id; string name, notes;

                        GetRowNotesInfo(rowIndex, out id, out name, out notes);
                        if (!string.IsNullOrEmpty(notes))
                        {
                            size = g.MeasureString(notes, notesRowFont, new SizeF(maxNotesWidth, r.Bottom - currentY - notesPadding - rowHeight), notesFormat, out charactersOnPage, out linesOnPage);
                            // A row needs room for its ID and name line, one text line and the
                            // padding; if there is not enough, the loop breaks and
                            // continuedRowIndex stays at this row so it starts the next page.
                            if (currentY + (rowHeight * 2) + notesPadding > r.Bottom) break;
                            // Text beyond charactersOnPage goes to overflowText. The for-loop
                            // increment then runs before the test fails, so after printing the
                            // overflow the next page continues at the following row.
                            if (charactersOnPage < notes.Length) overflowText = notes.Substring(charactersOnPage);
                            currentY += notesPadding;
                            DrawText(g, id.ToString(), notesRowBoldFont, foreBrush, new RectangleF(GetIDOffset(g), currentY, GetIDWidth(g), rowHeight), notesFormat);
                            DrawText(g, name.ToString(), notesRowBoldFont, foreBrush, new RectangleF(GetNameOffset(g), currentY, GetNameWidth(g), rowHeight),notesFormat);
                            currentY += rowHeight;
                            TextOutputter.DrawString(g, notes, notesRowFont, foreBrush, new RectangleF(GetIDOffset(g), currentY, maxNotesWidth, r.Bottom - currentY), notesFormat);
                            currentY += size.Height;
                        }
                    }
                    continuedRowIndex = rowIndex;
                }
            }
            g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
            // More notes pages follow while rows remain or overflow text is pending.
            result = continuedRowIndex < DGV.RowCount || overflowText != null;
            return result;
        }

        /// <summary>
        /// The base version reports no notes for any row; subclasses fill id, name and notes from
        /// their own row data.
        /// </summary>
        protected virtual void GetRowNotesInfo(int rowIndex, out int id, out string name, out string notes)
        {
            id = 0; name = string.Empty; notes = string.Empty;
        }

        /// <summary>
        /// Lays out a notes page: the title at the top margin, the notes in the area between title
        /// and footer, then the footer; returns whether DrawNotes has more to print.
        /// </summary>
        protected virtual bool PrintNotesPage(Graphics g)
        {
            currentY = topMargin;
            DrawTitle(g);
            bool result = DrawNotes(g, new RectangleF(leftMargin, currentY, pageWidth - leftMargin - rightMargin, pageHeight - bottomMargin - GetFooterHeight(g) - currentY) );
            DrawFooter(g);
            return result;
        }
        #endregion




        /// <summary>
        /// Lays out one grid page from top to bottom. The layout lists are built when pageNumber is
        /// 0, so they exist before DrawHeader reads them. Returns true while DrawRows reports more
        /// rows or bands.
        /// </summary>
        protected virtual bool PrintGridPage(Graphics g)
        {

            // Check the current vertical printing position against the top margin. If less, start the column heading printing on a new page.
            currentY = topMargin;

            if (pageNumber == 0)
            {
                CalculateHeightsAndWidths(g);
            }

            DrawTitle(g);
            DrawHeader(g);
            bool result = DrawRows(g);
            DrawLegend(g);
            DrawFooter(g);
            pageNumber++;
            return result;

        }

        #region Class methods

        /// <summary>
        /// PrintTableLegend is reported by LogPrintSettings; FitCellContents makes GetHeaderWidth
        /// use preferred cell widths, and PrintAllColumns widens the column set from displayed to
        /// visible.
        /// </summary>
        public bool PrintTableLegend = false;
        public bool PrintNotes = false;
        public bool FitCellContents = false;
        public bool PrintAllColumns = false;

        /// <summary>
        /// If building or logging the text fails, the partial settings text and the exception are
        /// logged rather than thrown.
        /// </summary>
        public override void LogPrintSettings()
        {
            string settings = "DataGridViewPrinter settings:" + Environment.NewLine;
            try
            {
                settings = settings + "PrintGrid:" + PrintGrid.ToString() + Environment.NewLine;
                settings = settings + "PrintTableLegend:" + PrintTableLegend.ToString() + Environment.NewLine;
                Logging.Log(settings);
                base.LogPrintSettings();
            }
            catch (Exception ex)
            {
                Logging.Log(settings);
                Logging.Log(ex);
            }

        }

        /// <summary>
        /// Sums every printable column width into requiredWidth. requiredHeight gets the visible
        /// row heights plus the header, title, legend and footer heights once per page tall: header
        /// 20, title 30, legend 0, footer 10 and pagesTall 2 give 120 before any rows. Errors are
        /// logged, reported through the printing-failed message box and returned as false.
        /// </summary>
        public override bool GetRequiredDimensions(Graphics g, int pagesWide, int pagesTall, ref float requiredWidth, ref float requiredHeight,
            ref int remainderPagesWide, ref int remainderPagesTall)
        {
            float width;
            int i;
            bool result;
            try
            {
                // This fills the layout lists, so it must run before the width loop reads
                // columnWidths.
                CalculateHeightsAndWidths(g);

                //Calculate dimensions for horizontal pages
                requiredWidth = 0;
                foreach (float f in  columnWidths)
                {
                    width = (float)f;
                    requiredWidth = requiredWidth + width;
                }

                //Calculate dimensions for vertical pages
                requiredHeight = 0;
                requiredHeight = requiredHeight + GetHeaderHeight(g) * pagesTall;
                requiredHeight = requiredHeight + GetTitleHeight(g) * pagesTall;
                // Bounded by both counts in case rowHeights holds fewer entries than the grid has
                // rows.
                for (i = 0; (i < DGV.Rows.Count && i < rowHeights.Count); i++)
                {
                    if (DGV.Rows[i].Visible) requiredHeight = requiredHeight + rowHeights[i];
                }
                requiredHeight = requiredHeight + GetLegendHeight(g) * pagesTall;
                requiredHeight = requiredHeight + GetFooterHeight(g) * pagesTall;
                result = true;
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
                MelnoTia.LiveProject.UI.MessageBoxes.PrintingFailed(ex.Message);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Called once per printed page and returns whether another page follows. The title, footer
        /// and legend flags are reset so each of them is drawn once on this page.
        /// </summary>
        public override bool PrintPage(Graphics g)
        {
            try
            {
                TextOutputter.SetPageNumber(pageNumber + 1);
                titlePrintedForPage = false;
                footerPrintedForPage = false;
                legendPrintedForPage = false;


                // Runs every grid page through pagination, then clears the page to white, takes
                // back the page numbers those pages counted and ends the job.
                if (!PrintGrid)
                {
                    int firstPage = pageNumber;
                    while (PrintGridPage(g));
                    pageNumber = firstPage;
                    g.Clear(Color.White);
                    return false;
                }

                // Pages that PrintThisPage rejects are still laid out, so pagination advances, and
                // then wiped white before the next page is drawn over the same Graphics. Running
                // out of grid pages ends the job on a blank page.
                if (!PrintThisPage())
                {
                    while (!PrintThisPage())
                    {
                        if (!PrintGridPage(g))
                        {
                            g.Clear(Color.White);
                            return false;
                        }
                    }
                    g.Clear(Color.White);
                }

                // More pages follow only if the grid has more to print and MorePagesToPrint also
                // agrees.
                return PrintGridPage(g) && MorePagesToPrint();



            }
            catch (Exception ex)
            {
                // Any failure is logged, shown to the user and ends the job.
                Logging.Log(ex);
                MelnoTia.LiveProject.UI.MessageBoxes.PrintingFailed(ex.Message);
                return false;
            }

        }
    }
        #endregion

}
