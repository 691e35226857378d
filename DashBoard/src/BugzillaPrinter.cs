/*
 * Prints a data grid page with a legend of three colored bars, each naming a bug state. The legend
 * is sized and drawn only when PrintTableLegend and PrintGrid are set and PrintWhiteBackground is
 * not. Every legend size is multiplied by ScaleFactor and LegendScaleFactor. DrawLegend calls
 * GetLegendHeight first, so GetLegendScaleFactor runs before the other size getters read
 * LegendScaleFactor.
 */
using Dundas.Charting.WinControl;
using System.Drawing;
using System.Drawing.Printing;

namespace DashBoard
{
    public class BugzillaPrinter : QuickDataGridViewPrinter
    {
        const string BugResolvedLaterText = "Bug is RESOLVED and LATER.";
        const string BugNewText = "Bug is NEW or ASSIGNED.";
        const string BugResolvedText = "Bug is RESOLVED and FIXED, WONTFIX, DUPLICATE, WORKSFORME or INVALID.";

        public BugzillaPrinter(QuickDataGridViewControl QDGV, PrintDocument printDoc, string title)
            : base(QDGV, printDoc, title)
        {
        }

        protected override float GetLegendWidth(Graphics g)
        {
            float Width = 0;
            // When the legend is skipped the width stays zero, so no page space is reserved for
            // it.
            if (PrintTableLegend && !PrintWhiteBackground && PrintGrid)
            {
                Width += GetBarLegendWidth(g);
            }

            return Width;
        }

        protected override float GetLegendHeight(Graphics g)
        {
            if (PrintTableLegend && !PrintWhiteBackground && PrintGrid)
            {
                // Runs before LegendScaleFactor is read below, on every height request.
                GetLegendScaleFactor(g);
                return 100 * ScaleFactor * LegendScaleFactor;
            }
            return 0;
        }

        protected override float GetLegendPadding(Graphics g)
        {
            return 10 * LegendScaleFactor * ScaleFactor;
        }

        protected override float GetBarLegendMargin(Graphics g)
        {
            return 5 * LegendScaleFactor * ScaleFactor;
        }

        protected override float GetLegendMargin(Graphics g)
        {
            return (20 * LegendScaleFactor * ScaleFactor);
        }

        protected override float GetBarLegendWidth(Graphics g)
        {
            return 480 * LegendScaleFactor * ScaleFactor;
        }

        protected override float GetBarLegendHeight(Graphics g)
        {
            // The bar is as tall as the first grid row and uses only LegendScaleFactor, unlike the
            // other legend sizes.
            return GetRowHeight(0) * LegendScaleFactor;
        }

        protected override Font GetLegendFont(Graphics g)
        {
            // The row font is disposed once its family and size are copied; the new font belongs
            // to the caller, which DrawLegend disposes with its own using block.
            using (Font dataGridFont = GetRowFont(0))
            {
                return new Font(dataGridFont.FontFamily, dataGridFont.Size * LegendScaleFactor, FontStyle.Regular);
            }
        }

        protected override void DrawLegend(Graphics g)
        {
            // These three checks match the condition in the size getters, so the legend is drawn
            // only where space was reserved for it.
            if (!PrintTableLegend)
                return; //no need to print the legend

            if (PrintWhiteBackground)
                return; //CANNOT display the bar legend if we have selcted a white background to save ink.

            if (!PrintGrid)
                return; //cannot print legend without the chart on the page

            //figure out the total legend height for alignment
            float legendHeight = GetLegendHeight(g);

            //figure out where to print legend
            float LegendTop = (pageHeight - bottomMargin) - legendHeight + GetLegendMargin(g);
            float LegendLeft = leftMargin;
            float stringOffset = GetLegendPadding(g);
            float barHeight = GetBarLegendHeight(g);
            float barWidth = GetBarLegendWidth(g);
            float barMargin = GetBarLegendMargin(g);

            // The first bar starts at the left margin, 80 × ScaleFactor × LegendScaleFactor above
            // the bottom margin (height 100 minus margin 20); with both factors at 1 that is 80
            // units up.
            RectangleF rectBarLegend = new RectangleF(LegendLeft, LegendTop, barWidth, barHeight);
            using (Font legendFont = GetLegendFont(g))
            {
                // print the chart legend
                if (PrintTableLegend && !PrintWhiteBackground && PrintGrid)
                {
                    // Each step moves down one bar height plus the bar margin, which stacks the
                    // three bars.
                    float width = barHeight + barMargin;
                    DrawGridLegend(g, rectBarLegend, BugResolvedLaterText, Properties.Settings.Default.TaskOnTimeColor, legendFont);
                    rectBarLegend.Offset(0, width);
                    DrawGridLegend(g, rectBarLegend, BugNewText, Properties.Settings.Default.TaskLateColor, legendFont);
                    rectBarLegend.Offset(0, width);
                    DrawGridLegend(g, rectBarLegend, BugResolvedText, Properties.Settings.Default.TaskCompletedColor, legendFont);
                    rectBarLegend.Offset(0, width);
                    // Moving up by three steps cancels the three downward offsets, and the
                    // rectangle ends beside the first bar, past the bar width and the padding.
                    rectBarLegend.Offset(barWidth + stringOffset, width * -3);
                }

            } //end using font
        }
    }
}
