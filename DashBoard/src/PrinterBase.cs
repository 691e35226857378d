using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Logging = ObraRo.Logging;

namespace DashBoard
{
    /// <summary>
    /// Page layout shared by the printers: the page and margins of the print document, the scale,
    /// the title at the top of each page, the footer at the bottom, the legend above the footer and
    /// the page range chosen in the print dialog. Positions are in page units (hundredths of an
    /// inch). Each call to PrintPage prints one page and returns whether another follows.
    /// </summary>
    public class PrinterBase
    {
        protected PrintDocument printDoc;
        protected string title;

        /// <summary>
        /// 1.0 prints at the size shown on screen.
        /// </summary>
        public float ScaleFactor = 1.0f;

        /// <summary>
        /// Further scale of the legend so that it fits the page width; see GetLegendScaleFactor.
        /// </summary>
        public float LegendScaleFactor = 1.0f;

        /// <summary>
        /// Set when ScaleFactor came from GetScaleFactor.
        /// </summary>
        public bool FitToPages;

        /// <summary>
        /// When true, a layout that cannot fit a single row on the page stops printing with advice.
        /// </summary>
        public bool ValidatePrintArea = true;

        /// <summary>
        /// The font the user chose for the whole printout, or null to use the view's fonts.
        /// </summary>
        protected Font OverrideFont;

        public PrintTextOutputter TextOutputter = new PrintTextOutputter();
        public bool SaveTextOutputEnabled;
        public string SaveTextOutputFilename;

        protected float pageWidth, pageHeight;
        protected float leftMargin, rightMargin, topMargin, bottomMargin;
        protected float clientAreaWidth, clientAreaHeight;

        protected float currentX, currentY;
        /// <summary>
        /// Bottom of the rows on the first full page, and on the page printed last.
        /// </summary>
        protected float bottomY, currentBottomY;

        /// <summary>
        /// Pages printed so far, skipped pages included.
        /// </summary>
        protected int pageNumber;
        protected int numberOfVerticalPages, numberOfHorizontalPages = 1;

        protected bool titlePrintedForPage, footerPrintedForPage, legendPrintedForPage;

        public PrinterBase(PrintDocument printDoc, string title)
        {
            this.printDoc = printDoc;
            this.title = title;

            PageSettings pageSettings = printDoc.DefaultPageSettings;
            pageWidth = pageSettings.Landscape ? pageSettings.PaperSize.Height : pageSettings.PaperSize.Width;
            pageHeight = pageSettings.Landscape ? pageSettings.PaperSize.Width : pageSettings.PaperSize.Height;
            leftMargin = pageSettings.Margins.Left;
            rightMargin = pageSettings.Margins.Right;
            topMargin = pageSettings.Margins.Top;
            bottomMargin = pageSettings.Margins.Bottom;
            clientAreaWidth = pageWidth - leftMargin - rightMargin;
            clientAreaHeight = pageHeight - topMargin - bottomMargin;
        }

        public void SetOverrideFont(Font font)
        {
            OverrideFont = font == null ? null : (Font)font.Clone();
        }

        public void SaveTextOutput()
        {
            if (!SaveTextOutputEnabled || string.IsNullOrEmpty(SaveTextOutputFilename)) return;
            try
            {
                TextOutputter.Save(SaveTextOutputFilename);
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        #region Text
        /// <summary>
        /// The font the title, footer and legend are built from. The result may be shared: callers
        /// do not dispose it.
        /// </summary>
        protected virtual Font GetBaseFont()
        {
            if (OverrideFont != null) return OverrideFont;
            if (baseFont == null || baseFont.Size != SystemFonts.DefaultFont.Size * ScaleFactor)
                baseFont = new Font(SystemFonts.DefaultFont.FontFamily, SystemFonts.DefaultFont.Size * ScaleFactor);
            return baseFont;
        }
        private Font baseFont;

        protected SizeF CalculateTextSize(Graphics g, string text, Font font)
        {
            return g.MeasureString(text, font);
        }

        protected void DrawText(Graphics g, string text, Font font, Brush brush, RectangleF r, StringFormat format)
        {
            TextOutputter.DrawString(g, text, font, brush, r, format);
        }

        private Font CreateTitleFont()
        {
            Font baseFont = GetBaseFont();
            return new Font(baseFont.FontFamily, baseFont.Size * 1.5f, FontStyle.Bold);
        }

        private Font CreateFooterFont()
        {
            Font baseFont = GetBaseFont();
            return new Font(baseFont.FontFamily, baseFont.Size * 0.9f, FontStyle.Regular);
        }
        #endregion

        #region Title and footer
        public virtual float GetTitleHeight(Graphics g)
        {
            if (string.IsNullOrEmpty(title)) return 0;
            using (Font font = CreateTitleFont())
            {
                return CalculateTextSize(g, title, font).Height * 1.5f;
            }
        }

        /// <summary>
        /// Draws the title centred at currentY once per page and moves currentY below it. A part
        /// laid out again from the top of a page it shares (the Gantt beside the table) only moves
        /// below the title, so both start at the same height.
        /// </summary>
        protected virtual void DrawTitle(Graphics g)
        {
            if (string.IsNullOrEmpty(title)) return;
            float height = GetTitleHeight(g);
            if (titlePrintedForPage)
            {
                currentY += height;
                return;
            }
            titlePrintedForPage = true;
            using (Font font = CreateTitleFont())
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap;
                DrawText(g, title, font, Brushes.Black, new RectangleF(leftMargin, currentY, clientAreaWidth, height), format);
            }
            currentY += height;
        }

        public virtual float GetFooterHeight(Graphics g)
        {
            using (Font font = CreateFooterFont())
            {
                return CalculateTextSize(g, "Wy", font).Height * 1.5f;
            }
        }

        /// <summary>
        /// Draws the print date on the left and the page number on the right, once per page, just
        /// above the legend, which takes the bottom of the page.
        /// </summary>
        protected virtual void DrawFooter(Graphics g)
        {
            if (footerPrintedForPage) return;
            footerPrintedForPage = true;
            float height = GetFooterHeight(g);
            RectangleF r = new RectangleF(leftMargin, pageHeight - bottomMargin - GetLegendHeight(g) - height, clientAreaWidth, height);
            using (Font font = CreateFooterFont())
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Far;
                format.FormatFlags = StringFormatFlags.NoWrap;
                g.DrawLine(Pens.Gray, r.Left, r.Top, r.Right, r.Top);
                DrawText(g, DateTime.Now.ToShortDateString(), font, Brushes.Black, r, format);
                format.Alignment = StringAlignment.Far;
                DrawText(g, "Page " + PrintTextOutputter.PageNumberField, font, Brushes.Black, r, format);
            }
        }
        #endregion

        #region Legend
        public float GetLegendScaleFactor(Graphics g)
        {
            LegendScaleFactor = 1.0f;
            float width = GetLegendWidth(g);
            if (width > clientAreaWidth && width > 0) LegendScaleFactor = clientAreaWidth / width;
            return LegendScaleFactor;
        }

        protected virtual float GetLegendWidth(Graphics g)
        {
            return 0;
        }

        protected virtual float GetLegendHeight(Graphics g)
        {
            return 0;
        }

        protected virtual float GetLegendPadding(Graphics g)
        {
            return 0;
        }

        protected virtual float GetLegendMargin(Graphics g)
        {
            return 0;
        }

        /// <summary>
        /// Returns a new Font, which the caller disposes.
        /// </summary>
        protected virtual Font GetLegendFont(Graphics g)
        {
            return (Font)GetBaseFont().Clone();
        }

        protected virtual void DrawLegend(Graphics g)
        {
        }
        #endregion

        #region Pages
        /// <summary>
        /// False for a page outside the range chosen in the print dialog. The page about to be
        /// printed is number pageNumber + 1. It is asked as each page starts, also when pages
        /// before the range are laid out and wiped, so the title, footer and legend are still to
        /// be drawn on that page.
        /// </summary>
        protected bool PrintThisPage()
        {
            titlePrintedForPage = false;
            footerPrintedForPage = false;
            legendPrintedForPage = false;
            TextOutputter.SetPageNumber(pageNumber + 1);
            PrinterSettings settings = printDoc.PrinterSettings;
            if (settings.PrintRange != PrintRange.SomePages) return true;
            return pageNumber + 1 >= settings.FromPage && pageNumber + 1 <= settings.ToPage;
        }

        protected bool MorePagesToPrint()
        {
            PrinterSettings settings = printDoc.PrinterSettings;
            if (settings.PrintRange != PrintRange.SomePages) return true;
            return pageNumber + 1 <= settings.ToPage;
        }

        /// <summary>
        /// The width and height the printout needs at the current scale, with title, header,
        /// legend and footer counted once per page down.
        /// </summary>
        public virtual bool GetRequiredDimensions(Graphics g, int pagesWide, int pagesTall, ref float requiredWidth, ref float requiredHeight,
            ref int remainderPagesWide, ref int remainderPagesTall)
        {
            requiredWidth = clientAreaWidth;
            requiredHeight = clientAreaHeight;
            return true;
        }

        /// <summary>
        /// The scale at which the printout fills fitPagesWide by fitPagesTall pages, keeping 2% per
        /// page for rounding. Called on a printer built at scale 1.0.
        /// </summary>
        public virtual float GetScaleFactor(Graphics g, int fitPagesWide, int fitPagesTall, ref int remainderPagesWide, ref int remainderPagesTall)
        {
            float requiredWidth = 0, requiredHeight = 0;
            remainderPagesWide = fitPagesWide;
            remainderPagesTall = fitPagesTall;
            if (!GetRequiredDimensions(g, fitPagesWide, fitPagesTall, ref requiredWidth, ref requiredHeight, ref remainderPagesWide, ref remainderPagesTall))
                return 1.0f;

            float scale = float.MaxValue;
            if (requiredWidth > 0) scale = (float)(clientAreaWidth * fitPagesWide * (1.0 - 0.02 * fitPagesWide) / requiredWidth);
            if (requiredHeight > 0) scale = Math.Min(scale, (float)(clientAreaHeight * fitPagesTall * (1.0 - 0.02 * fitPagesTall) / requiredHeight));
            if (scale == float.MaxValue || scale <= 0) scale = 1.0f;
            return scale;
        }

        public virtual bool PrintPage(Graphics g)
        {
            return false;
        }

        /// <summary>
        /// Shows a print preview dialog and then gives the document back the print controller it
        /// had: Mono's preview leaves its own controller on the document, where the next preview
        /// (of another view) or print would send its pages. Mono's preview puts its controller in
        /// only where the document's does not show a status dialog, as the one the print dialog
        /// leaves after a print does, so there the document goes to the preview with a plain one.
        /// </summary>
        public static void ShowPreview(PrintPreviewDialog dialog, IWin32Window owner)
        {
            PrintController controller = dialog.Document.PrintController;
            if (CommonFunctions.IsRunningMono) dialog.Document.PrintController = new StandardPrintController();
            try
            {
                dialog.ShowDialog(owner);
            }
            finally
            {
                dialog.Document.PrintController = controller;
            }
        }

        /// <summary>
        /// QueryPageSettings handler of the print documents. Mono's preview draws each page on a
        /// bitmap of the paper's portrait size whatever the orientation, so a landscape page is
        /// given to a preview as the paper turned on its side.
        /// </summary>
        public static void TurnLandscapePaperForPreview(object sender, QueryPageSettingsEventArgs e)
        {
            PrintController controller = ((PrintDocument)sender).PrintController;
            if (controller == null || !controller.IsPreview || !e.PageSettings.Landscape) return;
            PaperSize paper = e.PageSettings.PaperSize;
            e.PageSettings.PaperSize = new PaperSize(paper.PaperName, paper.Height, paper.Width);
            e.PageSettings.Landscape = false;
        }

        /// <summary>
        /// Called as each page starts. Mono's printer Graphics (PostScript) turns lines from page
        /// units into points but sets text in points as given, and so clips the text of a rectangle
        /// away. There the page is set in points scaled to hundredths of an inch, where lines and
        /// text meet as on the preview, which draws on a bitmap and is left as it is.
        /// </summary>
        public static void SetPrinterPageUnit(object sender, PrintPageEventArgs e)
        {
            if (!CommonFunctions.IsRunningMono || ((PrintDocument)sender).PrintController.IsPreview) return;
            e.Graphics.PageUnit = GraphicsUnit.Point;
            e.Graphics.Transform = new Matrix(0.72f, 0, 0, 0.72f, 0, 0);
        }

        /// <summary>
        /// Called as a job begins and ends. For a landscape job Mono turns the pages and asks CUPS
        /// to turn them as well, which puts every page after the first sideways off the paper. A
        /// printer job therefore goes out with a copy of the page settings, of the paper turned on
        /// its side (Mono hands the job's settings to CUPS after EndPrint, so they stay the job's).
        /// The end of a job that was turned gives the document back its own page settings, which
        /// the page setup dialogs edit.
        /// </summary>
        public static void TurnLandscapePaperForPrinter(PrintDocument doc, bool begin)
        {
            PageSettings page = doc.DefaultPageSettings;
            if (!begin)
            {
                if (turnedDocuments.TryGetValue(doc, out page)) doc.DefaultPageSettings = page;
                turnedDocuments.Remove(doc);
                return;
            }
            if (!CommonFunctions.IsRunningMono || doc.PrintController.IsPreview || !page.Landscape) return;
            turnedDocuments[doc] = page;
            page = (PageSettings)page.Clone();
            page.PaperSize = new PaperSize(page.PaperSize.PaperName, page.PaperSize.Height, page.PaperSize.Width) { RawKind = page.PaperSize.RawKind };
            page.Landscape = false;
            doc.DefaultPageSettings = page;
        }
        private static readonly Dictionary<PrintDocument, PageSettings> turnedDocuments = new Dictionary<PrintDocument, PageSettings>();

        public virtual void LogPrintSettings()
        {
            string settings = "PrinterBase settings:" + Environment.NewLine;
            try
            {
                settings += "Title:" + title + Environment.NewLine;
                settings += "ScaleFactor:" + ScaleFactor.ToString() + Environment.NewLine;
                settings += "FitToPages:" + FitToPages.ToString() + Environment.NewLine;
                settings += "Page:" + pageWidth.ToString() + "x" + pageHeight.ToString() + Environment.NewLine;
                settings += "Margins:" + leftMargin.ToString() + "," + rightMargin.ToString() + "," + topMargin.ToString() + "," + bottomMargin.ToString() + Environment.NewLine;
                settings += "OverrideFont:" + (OverrideFont == null ? "none" : OverrideFont.ToString()) + Environment.NewLine;
                settings += "SaveTextOutputEnabled:" + SaveTextOutputEnabled.ToString() + Environment.NewLine;
                settings += "SaveTextOutputFilename:" + SaveTextOutputFilename + Environment.NewLine;
                Logging.Log(settings);
            }
            catch (Exception ex)
            {
                Logging.Log(settings);
                Logging.Log(ex);
            }
        }
        #endregion
    }
}
