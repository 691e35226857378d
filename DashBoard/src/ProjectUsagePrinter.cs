/*
 * Prints the table, the usage sheet and the notes as one page sequence, tracked by the part field,
 * which only moves forward from TABLE to SHEET to NOTES to DONE. PrintPage drives PrintNextPage,
 * which hands each page to the base grid printing, to the nested SheetPrinter, or to the notes
 * printing. The SheetPrinter is built once in the constructor from copies of the view's controls,
 * and it shares this printer's TextOutputter. StartSheet must run before the first sheet page so
 * that it gets the current settings and dates. GetRequiredDimensions runs it early when the sheet
 * is to be printed.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DashBoard.Controls;
using Logging = ObraRo.Logging;

namespace DashBoard
{
    /// <summary>
    /// Prints a task or resource usage view: first the pages of its table, then the pages of its
    /// usage sheet, then the notes. The sheet is printed from a copy of the view's sheet and
    /// timescale headers, so printing does not scroll the view. Sheet pages run down the rows for
    /// one stretch of dates, then start again at the top for the next stretch, until the end date,
    /// or for PrintUsageSheetPagesWide stretches when TimescaleXPagesWide is set.
    /// </summary>
    public class ProjectUsagePrinter : QuickDataGridViewPrinter
    {
        /// <summary>
        /// Legend captions: the first three are used for task views and the last three for resource
        /// views, paired row by row in DrawLegend.
        /// </summary>
        private const string TaskOnTimeText = "Task is on time";
        private const string TaskDelayedText = "Task is delayed";
        private const string TaskCompleteText = "Task is complete";
        private const string ResourceHasWorkText = "Resource has work to be done.";
        private const string ResourceOverallocatedText = "Resource is overallocated.";
        private const string ResourceWorkCompletedText = "Resource has completed all work.";

        /// <summary>
        /// Gives this printer what it needs of a UsageSheetPrinter's page state.
        /// </summary>
        private class SheetPrinter : UsageSheetPrinter
        {
            public SheetPrinter(UsageSheetDataGridViewControl USDGV, CalendarHeaderControl BottomHeader, CalendarHeaderControl MiddleHeader,
                CalendarHeaderControl TopHeader, PrintDocument printDoc, string title)
                : base(USDGV, BottomHeader, MiddleHeader, TopHeader, printDoc, title)
            {
            }

            /// <summary>
            /// Prints the next sheet page, with its own title, footer and legend, and returns
            /// whether another follows.
            /// </summary>
            public bool PrintSheetPage(Graphics g, DateTime endDate, int stretches)
            {
                // These flags belong to the sheet printer instance, not to the outer printer, so
                // the reset in PrintNextPage does not reach them and they are cleared here for
                // every sheet page.
                titlePrintedForPage = false;
                footerPrintedForPage = false;
                legendPrintedForPage = false;
                return PrintNextGridPage(g, endDate, stretches);
            }
        }

        protected BaseUsageControl UsageControl;
        protected IBaseUsageSource Source;
        private SheetPrinter sheetPrinter;

        public bool PrintUsageSheet = true;
        public bool PrintUsageSheetWhiteBackground = true;
        public int PrintUsageSheetPagesWide = 1;
        public bool TimescaleEntireProject = true;
        public bool TimescaleXPagesWide;
        public bool TimescaleSelectedDates;
        public DateTime TimescaleFromDate;
        public DateTime TimescaleToDate;

        /// <summary>
        /// part only moves forward, and DONE makes PrintNextPage return false without drawing.
        /// </summary>
        private enum Part { TABLE, SHEET, NOTES, DONE }
        private Part part = Part.TABLE;
        /// <summary>
        /// The last date of the sheet, set by StartSheet and passed to every PrintSheetPage call.
        /// </summary>
        private DateTime sheetEndDate;
        /// <summary>
        /// Set by StartSheet, so a sheet already started while sizing is not started again at its
        /// first page.
        /// </summary>
        private bool sheetStarted;

        public ProjectUsagePrinter(BaseUsageControl usageControl, IBaseUsageSource source, PrintDocument printDoc, string title)
            : base(usageControl.QDV, printDoc, title)
        {
            this.UsageControl = usageControl;
            this.Source = source;

            // The copy is chosen by the view's runtime type, so a task or resource sheet keeps its
            // own subclass; any other sheet is copied as the base type.
            UsageSheetDataGridViewControl sheet;
            if (usageControl.USDGV is TaskUsageSheetDataGridViewControl)
                sheet = new TaskUsageSheetDataGridViewControl((TaskUsageSheetDataGridViewControl)usageControl.USDGV);
            else if (usageControl.USDGV is ResourceUsageSheetDataGridViewControl)
                sheet = new ResourceUsageSheetDataGridViewControl((ResourceUsageSheetDataGridViewControl)usageControl.USDGV);
            else
                sheet = new UsageSheetDataGridViewControl(usageControl.USDGV);

            CalendarHeaderControl bottom = new CalendarHeaderControl(usageControl.BottomHeader);
            CalendarHeaderControl middle = new CalendarHeaderControl(usageControl.MiddleHeader);
            CalendarHeaderControl top = new CalendarHeaderControl(usageControl.TopHeader);
            // All three headers and the sheet printer write through this printer's TextOutputter,
            // so sheet pages carry on its page numbering.
            bottom.TextOutputter = middle.TextOutputter = top.TextOutputter = TextOutputter;
            sheetPrinter = new SheetPrinter(sheet, bottom, middle, top, printDoc, title);
            sheetPrinter.TextOutputter = TextOutputter;
        }

        /// <summary>
        /// Hands the settings made since construction to the sheet printer.
        /// </summary>
        private void StartSheet()
        {
            // These settings are public fields that can change after construction, so they are
            // copied here rather than in the constructor.
            sheetPrinter.ScaleFactor = ScaleFactor;
            sheetPrinter.SetOverrideFont(OverrideFont);
            sheetPrinter.PrintWhiteBackground = PrintUsageSheetWhiteBackground;
            sheetPrinter.PrintUsageSheetPagesWide = PrintUsageSheetPagesWide;
            sheetPrinter.TimescaleEntireProject = TimescaleEntireProject;
            sheetPrinter.TimescaleXPagesWide = TimescaleXPagesWide;
            sheetPrinter.TimescaleSelectedDates = TimescaleSelectedDates;
            // With TimescaleEntireProject the range comes from the source's project dates and the
            // From/To fields are ignored; otherwise those fields are used as they stand.
            DateTime from = TimescaleEntireProject ? Source.GetProjectStartDate() : TimescaleFromDate;
            sheetEndDate = TimescaleEntireProject ? Source.GetProjectEndDate() : TimescaleToDate;
            sheetPrinter.TimescaleFromDate = from;
            sheetPrinter.TimescaleToDate = sheetEndDate;
            sheetStarted = true;
        }

        /// <summary>
        /// The table's size, or the usage sheet's where that is larger, as the sheet prints on
        /// pages of its own after the table.
        /// </summary>
        public override bool GetRequiredDimensions(Graphics g, int pagesWide, int pagesTall, ref float requiredWidth, ref float requiredHeight,
            ref int remainderPagesWide, ref int remainderPagesTall)
        {
            // A failure of the table sizing ends the call before the sheet is started.
            if (!base.GetRequiredDimensions(g, pagesWide, pagesTall, ref requiredWidth, ref requiredHeight, ref remainderPagesWide, ref remainderPagesTall))
                return false;
            if (!PrintUsageSheet) return true;
            float sheetWidth = 0, sheetHeight = 0;
            StartSheet();
            // The sheet is measured into its own width and height so that it does not overwrite
            // the table's values before they are compared.
            sheetPrinter.GetRequiredDimensions(g, pagesWide, pagesTall, ref sheetWidth, ref sheetHeight, ref remainderPagesWide, ref remainderPagesTall);
            // The larger of the two sizes wins; for example, a table 800 wide and a sheet 1200
            // wide give 1200.
            requiredWidth = Math.Max(requiredWidth, sheetWidth);
            requiredHeight = Math.Max(requiredHeight, sheetHeight);
            return true;
        }

        public override bool PrintPage(Graphics g)
        {
            try
            {
                bool skip, more;
                do
                {
                    // A page left out by PrintThisPage is still drawn so that part and the page
                    // counters advance. It is then wiped to white, and the next page is drawn on
                    // the same Graphics until one is kept or none follow.
                    skip = !PrintThisPage();
                    more = PrintNextPage(g);
                    if (skip) g.Clear(Color.White);
                }
                while (skip && more);
                // Printing goes on only if this printer has another page and the base printer's
                // MorePagesToPrint agrees.
                return more && MorePagesToPrint();
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown to the user, and false ends the print job
                // instead of letting the exception escape.
                Logging.Log(ex);
                MelnoTia.LiveProject.UI.MessageBoxes.PrintingFailed(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Prints the next page of the table, the sheet or the notes, and returns whether another
        /// page follows.
        /// </summary>
        private bool PrintNextPage(Graphics g)
        {
            // These checks skip over parts that are turned off or empty before drawing. When the
            // table is off at the first page, printing starts with the sheet; a sheet that is off
            // moves on to the notes; notes that are off or absent move on to DONE.
            if (pageNumber == 0 && !PrintGrid) part = Part.SHEET;
            if (part == Part.SHEET && !PrintUsageSheet) part = Part.NOTES;
            if (part == Part.NOTES && !(PrintNotes && ContainsNotes())) part = Part.DONE;

            // The number shown on this page is one more than the pages already counted.
            TextOutputter.SetPageNumber(pageNumber + 1);
            // The flags are cleared so that the title, footer and legend are drawn once on this
            // new page.
            titlePrintedForPage = false;
            footerPrintedForPage = false;
            legendPrintedForPage = false;
            switch (part)
            {
                case Part.TABLE:
                    if (!PrintGridPage(g)) part = Part.SHEET;
                    break;
                case Part.SHEET:
                    if (!sheetStarted) StartSheet();
                    // A false result means this page was the sheet's last, so the next call moves
                    // on to the notes.
                    if (!sheetPrinter.PrintSheetPage(g, sheetEndDate, PrintUsageSheetPagesWide)) part = Part.NOTES;
                    pageNumber++;
                    break;
                case Part.NOTES:
                    if (!PrintNotesPage(g)) part = Part.DONE;
                    pageNumber++;
                    break;
                default:
                    return false;
            }

            // The skip checks run again so that the result tells whether a page really follows.
            // For example, on the last sheet page with PrintNotes off, part moves from SHEET to
            // NOTES to DONE and false is returned.
            if (part == Part.SHEET && !PrintUsageSheet) part = Part.NOTES;
            if (part == Part.NOTES && !(PrintNotes && ContainsNotes())) part = Part.DONE;
            return part != Part.DONE;
        }

        protected override void GetRowNotesInfo(int rowIndex, out int id, out string name, out string notes)
        {
            // The defaults of zero and empty stay in place for assignment rows and for rows of any
            // other item type, so those rows add no notes.
            id = 0;
            name = String.Empty;
            notes = String.Empty;
            object item = QDGV.GetRowItem(rowIndex);
            TaskUsageRowItem taskItem = item as TaskUsageRowItem;
            ResourceUsageRowItem resourceItem = item as ResourceUsageRowItem;
            // Assignment rows carry the notes of their task or resource only once, on its own row.
            if (taskItem != null && taskItem.Assignment == null && taskItem.Task != null)
            {
                id = taskItem.Task.TaskID;
                name = taskItem.Task.TaskName;
                notes = taskItem.Task.TaskNotesString;
            }
            else if (resourceItem != null && resourceItem.Assignment == null && resourceItem.DMPR != null)
            {
                id = resourceItem.DMPR.ResourceID;
                name = resourceItem.DMPR.ResourceName;
                notes = resourceItem.DMPR.ResourceNotesString;
            }
        }

        #region Legend
        protected override float GetLegendWidth(Graphics g)
        {
            // The legend takes space only on table pages, when PrintTableLegend is on and the
            // background is not printed white; sheet and notes pages get zero.
            if (PrintTableLegend && !PrintWhiteBackground && part == Part.TABLE)
                return GetBarLegendWidth(g);
            return 0;
        }

        protected override float GetLegendHeight(Graphics g)
        {
            if (PrintTableLegend && !PrintWhiteBackground && part == Part.TABLE)
            {
                GetLegendScaleFactor(g);
                // The legend is three bars, each followed by its bar margin, plus one legend
                // margin. At both scale factors of 1 this gives (19 + 4) × 3 + 10 = 79.
                return (GetBarLegendHeight(g) + GetBarLegendMargin(g)) * 3 + GetLegendMargin(g);
            }
            return 0;
        }

        protected override float GetLegendMargin(Graphics g)
        {
            return 10 * LegendScaleFactor * ScaleFactor;
        }

        protected override float GetBarLegendMargin(Graphics g)
        {
            return 4 * LegendScaleFactor * ScaleFactor;
        }

        protected override float GetBarLegendWidth(Graphics g)
        {
            return 240 * LegendScaleFactor * ScaleFactor;
        }

        protected override float GetBarLegendHeight(Graphics g)
        {
            return 19 * LegendScaleFactor * ScaleFactor;
        }

        protected override Font GetLegendFont(Graphics g)
        {
            // The row font is disposed here, and the new font returned at legend scale belongs to
            // the caller, which DrawLegend disposes.
            using (Font rowFont = GetRowFont(0))
            {
                return new Font(rowFont.FontFamily, rowFont.Size * LegendScaleFactor, FontStyle.Regular);
            }
        }

        /// <summary>
        /// The colours of the table's rows, above the footer of each table page.
        /// </summary>
        protected override void DrawLegend(Graphics g)
        {
            // This draws at most once per page and never when the legend has no height.
            if (legendPrintedForPage || GetLegendHeight(g) == 0) return;
            legendPrintedForPage = true;
            // The block sits just above the bottom margin, with its first bar one legend margin
            // below the block's top. For example, with page height 1100, bottom margin 100 and
            // height 79, the bars start at 931, 954 and 977, and the last one ends at 996.
            float top = pageHeight - bottomMargin - GetLegendHeight(g) + GetLegendMargin(g);
            RectangleF r = new RectangleF(leftMargin, top, GetBarLegendWidth(g), GetBarLegendHeight(g));
            float step = GetBarLegendHeight(g) + GetBarLegendMargin(g);
            // The control type picks the captions, while the same three colour settings are used
            // for both task and resource views.
            bool resources = UsageControl is ResourceUsageControl;
            using (Font font = GetLegendFont(g))
            {
                DrawGridLegend(g, r, resources ? ResourceHasWorkText : TaskOnTimeText, Properties.Settings.Default.TaskOnTimeColor, font);
                r.Offset(0, step);
                DrawGridLegend(g, r, resources ? ResourceOverallocatedText : TaskDelayedText, Properties.Settings.Default.TaskLateColor, font);
                r.Offset(0, step);
                DrawGridLegend(g, r, resources ? ResourceWorkCompletedText : TaskCompleteText, Properties.Settings.Default.TaskCompletedColor, font);
            }
        }
        #endregion

        public override void LogPrintSettings()
        {
            string settings = "ProjectUsagePrinter settings:" + Environment.NewLine;
            try
            {
                settings += "PrintUsageSheet:" + PrintUsageSheet.ToString() + Environment.NewLine;
                settings += "PrintUsageSheetWhiteBackground:" + PrintUsageSheetWhiteBackground.ToString() + Environment.NewLine;
                settings += "PrintUsageSheetPagesWide:" + PrintUsageSheetPagesWide.ToString() + Environment.NewLine;
                settings += "TimescaleEntireProject:" + TimescaleEntireProject.ToString() + Environment.NewLine;
                settings += "TimescaleXPagesWide:" + TimescaleXPagesWide.ToString() + Environment.NewLine;
                settings += "TimescaleSelectedDates:" + TimescaleSelectedDates.ToString() + Environment.NewLine;
                settings += "TimescaleFromDate:" + TimescaleFromDate.ToString() + Environment.NewLine;
                settings += "TimescaleToDate:" + TimescaleToDate.ToString() + Environment.NewLine;
                Logging.Log(settings);
            }
            catch (Exception ex)
            {
                // Whatever was gathered before the failure is still logged, followed by the
                // exception, and the base settings are logged either way.
                Logging.Log(settings);
                Logging.Log(ex);
            }
            base.LogPrintSettings();
        }
    }
}
