using System;
using System.Drawing;
using System.Drawing.Printing;
using Logging = ObraRo.Logging;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// This class is needed in order to print anything to the printer in the dashboard
    /// usagesheet viewer.
    /// 
    /// It derives from the QuickDataGridViewPrinter and overrides functions to
    /// customize it for the data that the usage sheet control displays. The overrides
    /// are required in order to make column headers wider or narrower in order to
    /// fit the data properly.
    /// </summary>
    public class UsageSheetPrinter : QuickDataGridViewPrinter
    {
        /// <summary>
        /// This variable represents that timescale bottom tier custom control which
        /// will be printed in the header of the printed page. Without resizing this
        /// control, the dates wont print out.
        /// </summary>
        protected CalendarHeaderControl BottomHeader;

        /// <summary>
        /// This variable represents that timescale middle tier custom control which
        /// will be printed in the header of the printed page. Without resizing this
        /// control, the dates wont print out.
        /// </summary>
        protected CalendarHeaderControl MiddleHeader;

        /// <summary>
        /// This variable represents that timescale top tier custom control which
        /// will be printed in the header of the printed page. Without resizing this
        /// control, the dates wont print out.
        /// </summary>
        protected CalendarHeaderControl TopHeader;

        /// <summary>
        /// This is the main wrapper variable to get the current usage sheet. From this
        /// variable we can access the parent QDGV that this class' parent also uses
        /// in order to print nice right sized information in limited page size.
        /// </summary>
        protected UsageSheetDataGridViewControl USDGV { get { return ((UsageSheetDataGridViewControl)this.QDGV); } }     
        public int PrintUsageSheetPagesWide = 1;
        
        /// <summary>
        /// By default the entire-project mode is on and the other two modes are off.
        /// </summary>
        public bool TimescaleEntireProject = true; 
        public bool TimescaleXPagesWide = false;
        public bool TimescaleSelectedDates = false;

        private DateTime timescaleFromDate;
        public DateTime TimescaleFromDate
        {
            get { return timescaleFromDate; }
            set 
            {
                this.timescaleFromDate = value;
                // Setting the from date also moves the page cursor, so printing starts at this
                // date. Assign CurrentPageStartDate afterwards if a different start is wanted.
                CurrentPageStartDate = this.timescaleFromDate;
            }
        }
        public DateTime TimescaleToDate;
        // This variable needs to keep track of the date we are drawing on the 
        // date line in order to determine what will be printed on this page
        public DateTime CurrentPageStartDate;
        
        /// <summary>
        /// This is the contructor for the class. Since this class is a 
        /// custom one, we need to pass it our custom top, middle and bottom
        /// timescale headers.
        /// </summary>
        /// <param name="USDGV">The usage sheet that wants to print</param>
        /// <param name="BottomHeader">The bottom tier timescale</param>
        /// <param name="MiddleHeader">The middle tier timescale</param>
        /// <param name="TopHeader">The top tier timescale</param>
        /// <param name="printDoc">The print document we are adding print job to queue</param>
        /// <param name="title">The text title to print</param>
        public UsageSheetPrinter(UsageSheetDataGridViewControl USDGV, CalendarHeaderControl BottomHeader, CalendarHeaderControl MiddleHeader,
                                 CalendarHeaderControl TopHeader, PrintDocument printDoc, string title)
            : base(USDGV,printDoc, title)
        {
            this.BottomHeader = BottomHeader;
            this.MiddleHeader = MiddleHeader;
            this.TopHeader = TopHeader;
        }

        /// <summary>
        /// This function returns the height of the header and how much of a scale 
        /// to create in order for its to scale relative to a 30 point font when
        /// printing.
        /// </summary>
        /// <param name="g">The graphics device to print to</param>
        /// <returns>The scaled size of the page if it was written to 300 dpi</returns>
        protected override float GetHeaderHeight(Graphics g)
        {
            // Three timescale tiers, each 13 high as laid out in DrawHeader, are stacked: 3 × 13 =
            // 39, then scaled to page units. With a ScaleFactor of 2 the header is 78 high. Change
            // this together with the tier count or dividerSize.
            return (39 * ScaleFactor);
        }

        /// <summary>
        /// This function is the main printing function for each page of paper
        /// that is printed.
        /// </summary>
        /// <param name="g">Graphics device to print to</param>
        protected override void DrawHeader(Graphics g)
        {
            // Setup graphics that print out the top left report header
            currentX = leftMargin;
            System.Drawing.SolidBrush brushHeaderFore;
            System.Drawing.SolidBrush brushHeaderBack;
            System.Drawing.Font fontHeader;
            System.Drawing.StringFormat formatHeaderText;

            // Setup graphics that print out the column headers
            float xPos;
            float xNext = leftMargin;
            float columnHeaderWidth;

            // Loop thtough the DataGridView columns and Draw them. When they run
            // out of space, the xNext variable contains the far right nearest 
            // pixel before we would exceed a page boundary. We need that information
            // because the header "timescale" below must be printed up to this
            // point and no further
            for (DataGridViewColumn col = DGV.Columns[GetStartingColumnIndex()];
                col != null; col = GetNextColumn(col,
                ValidDataGridViewElementStates, DataGridViewElementStates.None))
            {
                columnHeaderWidth = GetHeaderWidth(g, col.Index); 
                // A column counts only if it fits whole. For example, with leftMargin 50, widths
                // 200, 100, 100 and a right limit of 380, xNext goes to 250, then 350. The third
                // column would reach 450, so xNext stops at 350.
                if (xNext + columnHeaderWidth > pageWidth - this.rightMargin)
                {
                    break;// this is the last one we can print this page
                }
                xNext += columnHeaderWidth; 
            }
            // We can print these off because we know we dont go beyond 
            // the widths of the page
            float yPos = currentY;
            float yRightBoundary = currentY + GetHeaderHeight(g);
            float currentRowHeight;
            xPos = leftMargin;
            // boundaryX is the right edge at which both the timescale and the closing border stop.
            float boundaryX = xNext;
            brushHeaderFore = GetHeaderForeBrush();
            brushHeaderBack = GetHeaderBackBrush();
            fontHeader = GetHeaderFont();
            formatHeaderText = GetHeaderFormat();
            // Retrieve the column header font's height in pixels
            currentRowHeight = GetHeaderHeight(g);
            // Retrieve the header column's width in points
            columnHeaderWidth = GetHeaderWidth(g, 0);
            float leftPaddingFactor = GetHeaderLeftPadding();
            System.Drawing.RectangleF headerTopLeftCorner;
            // Column 0's header is drawn as the corner cell, as tall as the whole three-tier
            // header. The timescale fills the space to its right.
            headerTopLeftCorner = new RectangleF(currentX,
                                                        currentY,
                                                        columnHeaderWidth,
                                                        currentRowHeight);
            g.FillRectangle(brushHeaderBack, headerTopLeftCorner);
            g.DrawRectangle(Pens.Black, currentX,
                                        currentY,
                                        columnHeaderWidth,
                                        currentRowHeight);
            headerTopLeftCorner.X += leftPaddingFactor;
            DrawHeaderCellContents(g, 0, fontHeader,
                                 brushHeaderFore, headerTopLeftCorner, formatHeaderText);

            currentX += columnHeaderWidth;

            // Setup for timescale which will be drawn into the <<empty cell header>> row
            // that we just drew
            int dividerSize = 13;
            // Control sizes are in unscaled units, so the page span is divided by ScaleFactor. For
            // example, boundaryX 350, currentX 250 and ScaleFactor 2 give a width of 50.
            int scaledWidthPixels = (int)Math.Round((boundaryX - currentX) / (this.ScaleFactor)); 
            // Setup the timescale divider positions and scales in order to
            // properly print them out
            TopHeader.Location = new Point((int)Math.Round(currentX / this.ScaleFactor), (int)Math.Round(currentY / this.ScaleFactor));
            // Locations and sizes are divided by ScaleFactor because the Graphics is scaled by the
            // same factor before the tiers print, which maps them back to currentX and currentY.
            TopHeader.Size = new Size(scaledWidthPixels, dividerSize);
            // Each tier moves currentY down by its own height scaled back up, so the tiers stack
            // top, middle, bottom. Three heights of 13 add up to the 39 that GetHeaderHeight
            // reports, which leaves currentY where the rows begin.
            currentY += (TopHeader.Height * this.ScaleFactor);

            MiddleHeader.Location = new Point((int)Math.Round(currentX / this.ScaleFactor), (int)Math.Round(currentY / this.ScaleFactor));
            MiddleHeader.Size = new Size(scaledWidthPixels, dividerSize);
            currentY += (MiddleHeader.Height * this.ScaleFactor);

            BottomHeader.Location = new Point((int)Math.Round(currentX / this.ScaleFactor), (int)Math.Round(currentY / this.ScaleFactor));
            BottomHeader.Size = new Size(scaledWidthPixels, dividerSize);
            currentY += (BottomHeader.Height * this.ScaleFactor);
            // Make sure the "resize" call draw the right number of dividers in 
            // the scaled down boundaries rather than removing some.
            this.BottomHeader.RescaleBehavior = CalendarHeaderControl.RESCALE_BEHAVIOR.ADD_DELETE_DIVIDERS;
            this.MiddleHeader.RescaleBehavior = CalendarHeaderControl.RESCALE_BEHAVIOR.ADD_DELETE_DIVIDERS;
            this.TopHeader.RescaleBehavior = CalendarHeaderControl.RESCALE_BEHAVIOR.ADD_DELETE_DIVIDERS;
            // The rescale behaviour must be set before these calls, because they lay out the
            // dividers for the new size.
            BottomHeader.ResizeHeader();
            MiddleHeader.ResizeHeader();
            TopHeader.ResizeHeader();
            // This scaling is great but, after printing this information, all fonts
            // look way too big, so we grab the prior graphics device size and
            // scale it so we dont skwew our DPI calculations. The g here represents
            // 300 dpi
            System.Drawing.Drawing2D.Matrix page = g.Transform;
            g.ScaleTransform(this.ScaleFactor, this.ScaleFactor);
            // The 3 timescales have been setup and resized and are now ready to be
            // printed. We just print them out now
            BottomHeader.Print(g);
            MiddleHeader.Print(g);
            // The transform is reset right after this call, because the closing border and the
            // rows are drawn in unscaled page units.
            TopHeader.Print(g);
            // We are done so we now reset the graphics to print around the
            // various borders ok
            g.Transform = page;

            // DRAW  the last border on the top header left corner
            g.DrawRectangle(Pens.Black, leftMargin, yPos, boundaryX - leftMargin, currentRowHeight);
        }

        /// <summary>
        /// This function determines what rows are visible in the datagridview that
        /// we are printing from and only prints valid ones.
        /// </summary>
        protected override DataGridViewElementStates ValidDataGridViewElementStates
        {
            // Column walks through GetNextColumn skip columns that are not visible, so hidden
            // columns take no page width.
            get { return DataGridViewElementStates.Visible; }
        }  

        /// <summary>
        /// This function tells the printing function what heights and widths
        /// of the page the document has.
        /// </summary>
        /// <param name="g">Graphics device to print to</param>
        protected override void CalculateHeightsAndWidths(Graphics g)
        {
            // This runs only for the first page of a job; see PrintGridPage.
            DataGridViewColumn firstColumn = GetFirstColumn(this.ValidDataGridViewElementStates);
            // Check the print area when there is at least one column to print
            if (firstColumn != null)
            {
                // Only the getter's side effects matter here; the returned value is discarded.
                object printArea = this.ValidatePrintArea;
            }

            // Loop through all of the rows and store their heights in
            // member variables
            for (int r = 0; r < DGV.Rows.Count; r++)
            {
                // One height is stored per grid row, hidden rows included, so rowHeights[r] lines
                // up with DGV.Rows[r].
                rowHeights.Add(GetRowHeight(r));
            }
        }

        protected override bool DrawRows(Graphics g)
        {
            Brush brushCellFore;
            Brush brushCellBack;
            System.Drawing.Font fontCell;
            System.Drawing.StringFormat formatCellText;

            float nextX;
            float leftPaddingFactor;

            // This is cleared below when a column does not fit, which decides whether another
            // horizontal page follows.
            allColumnsPrinted = true;
            // Retrieve the row cell style's alignment info
            formatCellText = GetRowFormat();

            // The loop resumes at currentRowIndex. The last USDGV.Details.Count rows of the grid
            // are not drawn here.
            for (int r = currentRowIndex; r < DGV.Rows.Count - USDGV.Details.Count; r++)
            {
                if (DGV.Rows[r].Visible)
                {
                    // test to see if we can fit in only a portion of the row at a time
                    if ((int)currentY + rowHeights[r] > pageHeight - bottomMargin - GetFooterHeight(g) - GetLegendHeight(g))
                    {
                        // A row is drawn whole or carried to the next page, leaving room for the
                        // footer and legend. Vertical pages are counted only while there is a
                        // single horizontal page.
                        if (this.numberOfHorizontalPages <= 1)
                            numberOfVerticalPages++;

                        // The row that did not fit becomes the first row of the next page.
                        currentRowIndex = r;
                        bottomY = currentY;
                        currentBottomY = currentY;

                        return true; // exit out
                    }
                    // Every row restarts at column 0, matching the header, which also starts at
                    // column 0.
                    currentX = leftMargin;
                    // Compute in pixel the horizontal offset of the cell's 
                    // text drawing point
                    leftPaddingFactor = GetRowLeftPadding(r);

                    // Retrieve the row cell style's font
                    using (System.Drawing.Font fontRow = GetRowFont(r))
                    {
                        // fontCell refers to the row font and is used only inside this using
                        // block, before the font is disposed.
                        fontCell = fontRow;
                        // We draw the cells of each row one column at a time
                        for (DataGridViewColumn col = DGV.Columns[0];
                            col != null; col = GetNextColumn(col,
                            ValidDataGridViewElementStates, DataGridViewElementStates.None))
                        {
                            // Compute the width in pixel of the column's cell
                            nextX = GetHeaderWidth(g, col.Index);
                            // This is the same fit rule as the header uses, so cells line up under
                            // the header columns. The first column that does not fit ends the row.
                            if ((currentX + nextX) > pageWidth - this.rightMargin)
                            {
                                allColumnsPrinted = false;
                                break;
                            }
                            // With PrintGrid off nothing is drawn, but currentX and currentY still
                            // advance, so page breaks come out the same as when drawing.
                            if (PrintGrid)
                            {
                                // Draw the cell's back ground
                                using (brushCellFore = GetCellForeBrush(col.Index, r))
                                using (brushCellBack = GetCellBackBrush(col.Index, r))
                                {
                                    System.Drawing.RectangleF auxRect =
                                                 new RectangleF(currentX,
                                                                currentY,
                                                                nextX,
                                                                rowHeights[r]);
                                    g.FillRectangle(brushCellBack, auxRect);

                                    // Draw the cell's border
                                    g.DrawRectangle(Pens.Black, currentX,
                                                                currentY,
                                                                nextX,
                                                                rowHeights[r]);

                                    // Draw the cell's text
                                    auxRect.X += leftPaddingFactor;
                                    DrawCellContents(g, col.Index, r, fontCell,
                                                brushCellFore, auxRect, formatCellText);
                                }
                            }
                            currentX += nextX;
                        }
                    }
                    currentY += rowHeights[r];
                }
            }
            // Zero means not yet set, so only the first completed page records bottomY.
            if (this.bottomY == 0)
            {
                this.bottomY = currentY;
            }

            this.currentBottomY = currentY;
            if (this.numberOfHorizontalPages <= 1)
            {
                numberOfVerticalPages++; // happens once we fall on a horizontal page end break because everything fits
            }

            if (allColumnsPrinted)
            {
                return false; // exit because we are done
            }
            else
            {
                //Try new page first
                numberOfHorizontalPages++;
                // The next horizontal page starts again from the first row.
                currentRowIndex = 0;
                currentWidthIndex++;
                return true;
            }         
        }

        protected override int GetStartingColumnIndex()
        {
            return 0;
        }

        /// <summary>
        /// Sets the sheet's dates and the timescale tiers for the page starting at
        /// CurrentPageStartDate, and reloads the sheet's columns on the bottom tier.
        /// </summary>
        private void LoadPageColumns(Graphics g)
        {
            if (TimescaleSelectedDates || TimescaleEntireProject) // Setup Column Dates For Task And Resource Sheets
            {
                // Only these two modes push the from and to dates. With TimescaleXPagesWide alone,
                // the sheet keeps its current range.
                this.USDGV.SetStartDate(TimescaleFromDate);
                this.USDGV.SetEndDate(TimescaleToDate);                
            }

            DateTime timeLine;
            DateTime startRange;
            DateTime endRange;
            
            timeLine = this.CurrentPageStartDate; //We always print the left column so the border lines up
            startRange = CurrentPageStartDate;
            // The page runs from CurrentPageStartDate to the end date of the last column that
            // fits, measured with the column widths from before the reload below.
            endRange = this.GetCurrentPageEndDate(g);
            // Setup graphics that print out the top left report header
            this.BottomHeader.SetBaseParameters(timeLine, startRange, endRange);        
            this.MiddleHeader.SetBaseParameters(timeLine, startRange, endRange);        
            this.TopHeader.SetBaseParameters(timeLine, startRange, endRange);
            
            // Setup graphics that print out the various timescale headers
            this.BottomHeader.Initialize(startRange, endRange, this.BottomHeader.Zoom, this.BottomHeader.UnitsPerDivider, true, true, false, false, false, false);
            // The bottom tier is initialized first, and its visible range then drives the middle
            // and top tiers and the grid reload. That keeps all three tiers and the columns on the
            // same dates, so keep this order.
            timeLine = this.BottomHeader.StartVisibleDate;
            startRange = this.BottomHeader.StartVisibleDate;
            endRange = this.BottomHeader.EndVisibleDate;
            
            this.MiddleHeader.Initialize(startRange, endRange, this.MiddleHeader.Zoom, this.MiddleHeader.UnitsPerDivider, false, false, false, false, false, false);
            this.TopHeader.Initialize(startRange, endRange, this.TopHeader.Zoom, this.TopHeader.UnitsPerDivider, false, false, false, false, false, false);

            // The grid is rebuilt on the bottom tier's zoom, units per divider and block width,
            // starting at its first visible date.
            USDGV.Reload(USDGV.DMPs,
                this.USDGV.GetRowItems(),
                timeLine,
                this.BottomHeader.Zoom,
                this.BottomHeader.UnitsPerDivider,
                this.BottomHeader.BlockWidth);
        }

        /// <summary>
        /// The date columns up to TimescaleToDate, as the first sheet page loads them, plus the
        /// Details column once per page wide and, as pages break on whole date columns, the widest
        /// date column once per page break. Tall, the rows the sheet prints plus title, header,
        /// legend and footer once per page tall.
        /// </summary>
        public override bool GetRequiredDimensions(Graphics g, int pagesWide, int pagesTall, ref float requiredWidth, ref float requiredHeight,
            ref int remainderPagesWide, ref int remainderPagesTall)
        {
            LoadPageColumns(g);
            DateTime start, finish;
            float widest = 0;
            requiredWidth = GetHeaderWidth(g, 0) * pagesWide;
            for (int i = 1; i < DGV.Columns.Count; i++)
            {
                USDGV.GetColumnDates(i, out start, out finish);
                if (start >= TimescaleToDate) break;
                requiredWidth += GetHeaderWidth(g, i);
                widest = Math.Max(widest, GetHeaderWidth(g, i));
            }
            requiredWidth += widest * (pagesWide - 1);
            requiredHeight = (GetTitleHeight(g) + GetHeaderHeight(g) + GetLegendHeight(g) + GetFooterHeight(g)) * pagesTall;
            for (int r = 0; r < DGV.Rows.Count - USDGV.Details.Count; r++)
            {
                if (DGV.Rows[r].Visible) requiredHeight += GetRowHeight(r);
            }
            return true;
        }

        protected override bool PrintGridPage(Graphics g)
        {
            // Every page starts at the top margin. The title, header and rows each move currentY
            // down from here.
            currentY = topMargin;

            LoadPageColumns(g);

            // We need to know the height of the columns, otherwise we wont be able to figure out
            if (pageNumber == 0)
            {
                // Row heights are measured once, on the first page, after the first reload; later
                // pages reuse them.
                CalculateHeightsAndWidths(g);
            }
            
            // The order matters: each step moves currentY down, so the header sits under the title
            // and the rows start under the header.
            this.DrawTitle(g);
            this.DrawHeader(g);
            bool done = DrawRows(g);
            this.DrawLegend(g);
            this.DrawFooter(g);
            // This counts every page run through here, including pages that PrintPage later
            // blanks, which is how skipping moves forward.
            pageNumber++;

            // True means rows or columns are left for another page.
            return done;
        }

        public void ScrollToNextPage(Graphics g)
        {
            int columnIndex = 0;
            this.currentRowIndex = 0;
            // The next page starts at the end date of the last column that fit on this one, and
            // rows restart from the top. The column count is not needed here.
            this.CurrentPageStartDate = this.GetCurrentPageEndDate(g, out columnIndex);
        }

        public DateTime GetCurrentPageEndDate(Graphics g, out int columnIndex)
        {
            columnIndex = 0;
            // This local shadows the currentX field, so measuring does not move the print
            // position.
            float currentX = this.leftMargin;
            float nextX = 0;
            DataGridViewColumn col;
            DateTime startRange, endRange;
            for (col = DGV.Columns[0];
                col != null; col = GetNextColumn(col,
                this.ValidDataGridViewElementStates, DataGridViewElementStates.None))
            {
                nextX = GetHeaderWidth(g, col.Index);
                // This is the same fit rule as DrawHeader and DrawRows use.
                if ((currentX + nextX) > pageWidth - this.rightMargin)
                {
                    break;
                }
                currentX += nextX;
                columnIndex++;
            }
            // columnIndex counts the fitting columns, column 0 included, so it is the index of the
            // first column past the page edge. With widths 200, 100, 100 from a left margin of 50
            // and a right limit of 380, two columns fit and the dates of column 2 are used: the
            // page ends where that column starts, which is where the next page begins.
            this.USDGV.GetColumnDates(columnIndex, out startRange, out endRange);
            return startRange;
        }

        public DateTime GetCurrentPageEndDate(Graphics g)
        {
            int columnIndex;
            return this.GetCurrentPageEndDate(g, out columnIndex);
        }

        /// <summary>
        /// Writes the current print settings to the log
        /// </summary>
        public override void LogPrintSettings()
        {
            string toLog = "UsageSheetPrinter settings:" + Environment.NewLine;
            // Any exception is caught and logged together with the text built so far; nothing is
            // rethrown to the print job.
            try
            {
                toLog += "PrintUsageSheetPagesWide:" + this.PrintUsageSheetPagesWide.ToString() + Environment.NewLine;
                toLog += "TimescaleEntireProject:" + this.TimescaleEntireProject.ToString() + Environment.NewLine;
                toLog += "TimescaleXPagesWide:" + this.TimescaleXPagesWide.ToString() + Environment.NewLine;
                toLog += "TimescaleSelectedDates:" + this.TimescaleSelectedDates.ToString() + Environment.NewLine;
                toLog += "TimescaleFromDate:" + this.TimescaleFromDate.ToString() + Environment.NewLine;
                toLog += "TimescaleToDate:" + this.TimescaleToDate.ToString() + Environment.NewLine;
                Logging.Log(toLog);
                base.LogPrintSettings();
            }
            catch (Exception err)
            {
                Logging.Log(toLog);
                Logging.Log(err);
            }
        }
        
        /**
         * This is an overriden function that represents the main function called
         * when printing each page. Since the entire usage sheet has chained printing,
         * we need to make sure we return more pages to print when needed. If we are
         * still printing vertical pages then we need to do this.DrawRows(g); before
         * determining that there are more pages to print.
         */
        public override bool PrintPage(Graphics g)
        {
            // This line forces every page to print
            titlePrintedForPage = false;
            // This line forces every page to attempt to print the footer since 
            // currently footers arent chained across vertical columns
            footerPrintedForPage = false;
            // The legend is likewise drawn on every page.
            legendPrintedForPage = false;

            // If the selection box isnt checked, draw all documents
            if (!PrintGrid)
            {
                // draw the whole thing regardless of the page size, bad for large
                // files, but necessary in order to allow the 2nd print file to
                // print 2 full pages with different settings. Slow at printing
                // large files but keeps things consistent...
                do
                {
                } while (PrintNextGridPage(g, TimescaleToDate, PrintUsageSheetPagesWide));
                // The loop above lays out every page without drawing cells, so all page state
                // advances to the end. Its drawing is then wiped, and false ends the job.
                g.Clear(Color.White); // blank the buffer page
                return false; // this means we dont want to print or preview the mainPicture book, we just want the data
            }
            // If not visible, fast forward to get the next valid page number
            // if the printing document has pages and/or pageranges setup
            // otherwise, just blank out the whole page
            if (!PrintThisPage())
            {
                // Pages outside the requested range are laid out and then wiped, so page state
                // keeps advancing until a page to print is reached or none remain.
                while (!PrintThisPage())
                {
                    // Print it because we didnt increment the page number, we just continued
                    if (!PrintNextGridPage(g, TimescaleToDate, PrintUsageSheetPagesWide))
                    {
                        g.Clear(Color.White); // blank the buffer page
                        return false; // no more pages to print...
                    }
                }
                g.Clear(Color.White); // blank the buffer page
            }

            // This draws the requested page. The job continues only while this page left more to
            // draw and the base reports more pages.
            return PrintNextGridPage(g, TimescaleToDate, PrintUsageSheetPagesWide) && MorePagesToPrint();
        }

        /// <summary>
        /// Prints the next page and returns whether another follows. When a stretch of dates has
        /// run out of rows, the next page starts at the following dates.
        /// </summary>
        protected bool PrintNextGridPage(Graphics g, DateTime endDate, int stretches)
        {
            int stretch = numberOfHorizontalPages;
            if (!PrintGridPage(g)) return false;
            if (numberOfHorizontalPages == stretch) return true;
            ScrollToNextPage(g);
            if (TimescaleXPagesWide) return numberOfHorizontalPages <= stretches;
            return CurrentPageStartDate < endDate;
        }
    }
}
