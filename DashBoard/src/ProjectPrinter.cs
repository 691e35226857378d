/*
 * Prints a project table with a Gantt chart, a colour legend and optional notes pages, building on
 * the base grid printer. The class is the IGantt source for its own GanttControl. Most chart
 * queries go straight through to the Source given at construction. The visible start and end dates
 * are worked out here for each horizontal page, so the control draws one page-wide slice of the
 * timeline. PrintPage runs the phases in order: table pages through the base class, then the chart
 * (beside the last table columns or on its own pages), then notes. Cursor fields such as
 * ganttVerticalPage, ganttHorizontalPage, ganttFirstPageWidth, ganttPrinted and scalingAdjusted
 * keep their values across PrintPage calls and are never reset to their start values in this
 * class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Logging = ObraRo.Logging;
using System.Windows.Forms;

using DashBoard.Controls;
using DashBoard.CustomGantt;

namespace DashBoard
{
    /// <summary>
    /// Joins the base table printer with the IGantt role, so the embedded GanttControl reads its
    /// settings and its per-page time window from this object.
    /// </summary>
    public class ProjectPrinter : QuickDataGridViewPrinter, IGantt
    {
        /// <summary>
        /// Captions drawn beside the colour swatches in DrawLegend. The first group labels task
        /// rows; the three Resource captions replace them when PrintResourceView is true.
        /// </summary>
        private const string OnTimeText = "Task is on time";
        private const string DelayedText = "Task is delayed";
        private const string CompleteText = "Task is complete";
        private const string PendingChangeText = "A pending suggestion exists";
        private const string PendingConflictText = "Pending suggestion has a conflict";
        private const string AcceptedSuggestionText = "A suggestion was accepted";
        private const string RejectedSuggestionText = "A suggestion was rejected";
        private const string ErrorText = "There was an error while updating Project file";
        private const string ResourceHasWorkText = "Resource has work to be done.";
        private const string ResourceOverallocatedText = "Resource is overallocated.";
        private const string ResourceWorkCompletedText = "Resource has completed all work.";
        private const string NormalTaskText = "Normal task:";
        private const string PercentCompleteText = "% complete:";
        private const string CriticalTaskText = "Critical task:";
        private const string SummaryTaskText = "Summary task:";
        private const string MilestoneTaskText = "Milestone:";
        private const string ExternalTaskText = "External task:";
        private const string DeadlineTaskText = "Deadline:";
        private const string RolledSummaryTaskText = "Rolled up Summary task:";
        private const string SplitTaskText = "Split task:";

        /// <summary>
        /// Chart used for rendering only. DrawGantt sets its location and size for each tile and
        /// prints it onto the page Graphics under a ScaleFactor transform.
        /// </summary>
        protected GanttControl Gantt = new GanttControl();

        /// <summary>
        /// The live view whose settings, styles and task lists the IGantt members below pass
        /// through.
        /// </summary>
        protected IGantt Source;

        /// <summary>
        /// True while base table pages remain. It is cleared once base.PrintPage reports no more,
        /// and PrintPage then moves on to the chart and notes steps.
        /// </summary>
        bool printingGrid = true;

        /// <summary>
        /// One instance is reused for every legend sample. DrawGanttBarLegend reassigns its style,
        /// location and size before each print.
        /// </summary>
        private FakeTaskControl fakeTaskControl = new FakeTaskControl();

        /// <summary>
        /// Set when the stand-alone chart run ends, so later PrintPage calls go straight to the
        /// notes step.
        /// </summary>
        bool ganttPrinted = false;

        /// <summary>
        /// Backing value for PrintGantt. The getter still reports false while TimePerPixel is zero.
        /// </summary>
        bool printGantt = true;

        /// <summary>
        /// Makes sure the one-time TimePerPixel rescale in GetVisibleEndDate runs at most once.
        /// Nothing in this class clears it.
        /// </summary>
        bool scalingAdjusted = false;

        /// <summary>
        /// Chart pagination cursor: the pixel offset down the rows, the index of the row page
        /// within the current time slice, and the index of the time slice. DrawGantt advances all
        /// three.
        /// </summary>
        int ganttVerticalPosition = 0;
        int ganttVerticalPage = 0;
        int ganttHorizontalPage = 0;
        /// <summary>
        /// Chart width on the first chart page, in page units. It is captured on the first
        /// DrawGantt call while it is still zero. When the chart shares a page with the table this
        /// is narrower than clientAreaWidth, so the date methods treat the first page separately.
        /// </summary>
        float ganttFirstPageWidth = 0;

        /// <summary>
        /// Makes the chart read all its settings from this printer, and sends its text, including
        /// the three timelines, through the base printer's TextOutputter so page numbers and text
        /// output match the table.
        /// </summary>
        public ProjectPrinter(QuickDataGridViewControl QDGV, IGantt Source, PrintDocument printDoc, string title)
            : base(QDGV, printDoc, title)
        {
            this.Source = Source;

            this.Gantt.AllowVisibleAreaAdjustment = false;

            // The chart queries this printer rather than Source. This lets the visible-date
            // members below return per-page ranges while the other members pass through.
            this.Gantt.SetIGanttSource(this);

            this.Gantt.TextOutputter = TextOutputter;
            this.Gantt.TopTimeline.TextOutputter = TextOutputter;
            this.Gantt.MiddleTimeline.TextOutputter = TextOutputter;
            this.Gantt.BottomTimeline.TextOutputter = TextOutputter;
        }

        /// <summary>
        /// How many horizontal pages the timeline spreads over when PrintGanttXPagesWide is set.
        /// DrawGantt's continue test also reads it. Defaults to 1.
        /// </summary>
        public int PrintGanttPagesWide = 1;
        public bool PrintGanttOnSeparatePage;
        public bool PrintGanttXPagesWide;
        public bool PrintResourceView;
        public bool PrintGanttLegend;

        #region Settings
        /// <summary>
        /// Time covered by one unscaled chart pixel. Zero turns chart printing off through
        /// PrintGantt, and GetVisibleEndDate may stretch this value once so that the range ends on
        /// a page edge.
        /// </summary>
        TimeSpan timePerPixel = TimeSpan.Zero;
        public TimeSpan TimePerPixel
        {
            get { return timePerPixel; }
            set { timePerPixel = value; }
        }

        /// <summary>
        /// When GanttTimescaleEntireProject is true, the range is the project start and end padded
        /// by GetBufferTimeSpanHint percent on each side. Otherwise GanttTimescaleFromDate and
        /// GanttTimescaleToDate are used as given. GanttTimescaleSelectedDates is only written to
        /// the log in this class.
        /// </summary>
        public bool GanttTimescaleEntireProject;
        public bool GanttTimescaleSelectedDates;

        public DateTime GanttTimescaleFromDate;
        public DateTime GanttTimescaleToDate;
        #endregion

        /// <summary>
        /// Adds three table-key columns and six Gantt-key columns, each followed by padding.
        /// GetBarLegendWidth already includes both scale factors, while the raw 105 from
        /// GetGanttLegendWidth is scaled here. With both factors at 1: table 3×(240+12)=756, Gantt
        /// 6×(105+12)=702.
        /// </summary>
        protected override float GetLegendWidth(Graphics g)
        {
            float legendWidth = 0f;
            float legendPadding = this.GetLegendPadding(g);

            if (this.PrintTableLegend && !this.PrintWhiteBackground && this.PrintGrid)
            {
                legendWidth += (this.GetBarLegendWidth(g) + legendPadding) * 3f;
            }

            if (this.PrintGanttLegend && this.PrintGantt)
            {
                float barWidth = this.GetGanttLegendWidth(g) * this.ScaleFactor * this.LegendScaleFactor;
                legendWidth += (barWidth + legendPadding) * 6f;
            }

            return legendWidth;
        }

        /// <summary>
        /// Calls GetLegendScaleFactor before LegendScaleFactor is read, then reserves 90 units
        /// scaled by both factors. It returns zero under the same conditions in which DrawLegend
        /// draws nothing.
        /// </summary>
        protected override float GetLegendHeight(Graphics g)
        {
            if ((this.PrintTableLegend && !this.PrintWhiteBackground && this.PrintGrid)
                || (this.PrintGanttLegend && this.PrintGantt))
            {
                this.GetLegendScaleFactor(g);
                return 90f * this.LegendScaleFactor * this.ScaleFactor;
            }
            return 0f;
        }

        /// <summary>
        /// Legend metrics are fixed unit sizes multiplied by LegendScaleFactor and ScaleFactor, so
        /// the key shrinks along with the printed table. Example: at factors 0.5 and 0.8 this
        /// padding is 12×0.4=4.8.
        /// </summary>
        protected override float GetLegendPadding(Graphics g)
        {
            return 12f * this.LegendScaleFactor * this.ScaleFactor;
        }

        protected override float GetBarLegendMargin(Graphics g)
        {
            return 4f * this.LegendScaleFactor * this.ScaleFactor;
        }

        protected float GetGanttLegendMargin(Graphics g)
        {
            return 12f * this.LegendScaleFactor * this.ScaleFactor;
        }

        protected override float GetLegendMargin(Graphics g)
        {
            return 10f * this.LegendScaleFactor * this.ScaleFactor;
        }

        protected override float GetBarLegendWidth(Graphics g)
        {
            return 240f * this.LegendScaleFactor * this.ScaleFactor;
        }

        protected override float GetBarLegendHeight(Graphics g)
        {
            return 19f * this.LegendScaleFactor * this.ScaleFactor;
        }

        protected float GetGanttLegendLabelHeight(Graphics g)
        {
            return 13f * this.LegendScaleFactor * this.ScaleFactor;
        }

        /// <summary>
        /// Returns a raw size with no factors applied; callers multiply by ScaleFactor and
        /// LegendScaleFactor themselves, as does GetGanttLegendHeight below.
        /// </summary>
        protected float GetGanttLegendWidth(Graphics g)
        {
            return 105f;
        }

        protected float GetGanttLegendHeight(Graphics g)
        {
            return 13f;
        }

        /// <summary>
        /// Returns a new Font that the caller owns and disposes, which is why DrawLegend wraps it
        /// in using and the override font is cloned. Otherwise the first row's font is resized by
        /// LegendScaleFactor, and the temporary row font is disposed here.
        /// </summary>
        protected override Font GetLegendFont(Graphics g)
        {
            if (this.OverrideFont != null)
            {
                return (Font)this.OverrideFont.Clone();
            }

            using (Font rowFont = this.GetRowFont(0))
            {
                return new Font(rowFont.FontFamily, rowFont.Size * this.LegendScaleFactor, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Draws the key once, at the bottom of the page, in up to two parts from left to right.
        /// The table key comes first as columns of up to three swatches; the Gantt bar styles
        /// follow as groups of a name column and a sample column, three rows per group.
        /// legendPrintedForPage, which PrintPage resets, limits it to one draw per page, and
        /// nothing is drawn when the task list is empty.
        /// </summary>
        protected override void DrawLegend(Graphics g)
        {
            if ((!this.PrintTableLegend || this.PrintWhiteBackground || !this.PrintGrid)
                && (!this.PrintGanttLegend || !this.PrintGantt))
            {
                return;
            }

            if (legendPrintedForPage)
            {
                return;
            }

            if (Source.GetTaskList().Count == 0)
            {
                return;
            }

            legendPrintedForPage = true;
            this.GetLegendScaleFactor(g);

            float legendHeight = this.GetLegendHeight(g);

            // Right-hand width budget for the Gantt key. x2 is the left start, so x1 - (r1.X - x2)
            // is the width left after the table key.
            float x1 = clientAreaWidth;

            // The key sits above the bottom margin in the space GetLegendHeight reserved, inset
            // from its top by the legend margin.
            float y1 = pageHeight - this.bottomMargin - legendHeight + this.GetLegendMargin(g);

            float x2 = this.leftMargin;

            float padding = this.GetLegendPadding(g);
            float barHeight = this.GetBarLegendHeight(g);
            float barWidth = this.GetBarLegendWidth(g);
            float barMargin = this.GetBarLegendMargin(g);

            float legendLabelHeight = GetGanttLegendLabelHeight(g);

            float textMargin = this.GetGanttLegendMargin(g);

            RectangleF r1 = new RectangleF(x2, y1, barWidth, barHeight);

            using (Font font = this.GetLegendFont(g))
            {
                if (this.PrintTableLegend && !this.PrintWhiteBackground && this.PrintGrid)
                {

                    // Row pitch of the table key: one swatch height plus the gap between swatches.
                    float moveDown = barHeight + barMargin;

                    if (!this.PrintResourceView)
                    {
                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.OnTimeText, DashBoard.Properties.Settings.Default.TaskOnTimeColor, font);
                        r1.Offset(0f, moveDown);
                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.DelayedText, DashBoard.Properties.Settings.Default.TaskLateColor, font);
                        r1.Offset(0f, moveDown);
                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.CompleteText, DashBoard.Properties.Settings.Default.TaskCompletedColor, font);

                        // Starts the next column: move right one swatch width plus padding, and
                        // back up the two rows just added to return to the top row.
                        r1.Offset((float)(barWidth + padding), (float)(moveDown * -2f));
                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.PendingChangeText, DashBoard.Properties.Settings.Default.ColorTransactions, font);
                        r1.Offset(0f, moveDown);
                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.PendingConflictText, DashBoard.Properties.Settings.Default.ColorConflictedTransaction, font);
                        r1.Offset(0f, moveDown);
                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.AcceptedSuggestionText, DashBoard.Properties.Settings.Default.ColorAcceptedTransaction, font);

                        r1.Offset((float)(barWidth + padding), (float)(moveDown * -2f));
                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.RejectedSuggestionText, DashBoard.Properties.Settings.Default.ColorRejectedTransaction, font);
                        r1.Offset(0f, moveDown);
                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.ErrorText, DashBoard.Properties.Settings.Default.ColorErrorTransaction, font);

                        // The third column holds only two entries, so the key backs up one row. r1
                        // then ends at the top of the next free column, where the Gantt key
                        // begins.
                        r1.Offset((float)(barWidth + padding), (float)(moveDown * -1f));
                    }
                    else
                    {

                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.ResourceHasWorkText, DashBoard.Properties.Settings.Default.TaskOnTimeColor, font);
                        r1.Offset(0f, moveDown);
                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.ResourceOverallocatedText, DashBoard.Properties.Settings.Default.TaskLateColor, font);
                        r1.Offset(0f, moveDown);
                        DrawGridLegend(g, r1, DashBoard.ProjectPrinter.ResourceWorkCompletedText, DashBoard.Properties.Settings.Default.TaskCompletedColor, font);

                        // Resource view has a single column of three entries; the key returns to
                        // its top row one column to the right for the Gantt key.
                        r1.Offset((float)(barWidth + padding), (float)(moveDown * -2f));
                    }
                }

                if (this.PrintGanttLegend && this.PrintGantt)
                {
                    StringFormat rowFormat = GetRowFormat();

                    List<GanttBarStyleItem> barStyles;

                    if (this.UseProjectGanttBarStyles)
                    {
                        barStyles = this.GetProjectBarStyles();
                    }
                    else
                    {
                        barStyles = this.GetBarStyles();
                    }

                    // Only styles flagged ShowInLegend are counted and drawn, and the removal
                    // applies to the list object the source returned.
                    barStyles.RemoveAll(delegate(GanttBarStyleItem style) { return !style.ShowInLegend; });

                    // Number of three-row groups. For example, 7 styles give ceil(7/3)=3 groups.
                    float columns = (float)Math.Ceiling(((double)barStyles.Count / 3d));

                    // Each group gets an equal share of the width left after the table key.
                    float colWidth = (float)((x1 - (r1.X - x2)) / columns);

                    // Row pitch for the Gantt key: the raw 13-unit height scaled by both factors,
                    // plus the text margin.
                    float textHeight = this.GetGanttLegendHeight(g) * this.ScaleFactor * this.LegendScaleFactor + textMargin;

                    // A group holds a name column and a sample column, each barX wide and each
                    // followed by padding, so 2×barX + 2×padding = colWidth. For example, colWidth
                    // 300 and padding 12 give barX 138.
                    float barX = (float)((colWidth - padding * 2.0f) / 2.0);

                    r1.Height = legendLabelHeight;

                    r1.Width = barX;

                    int i, j = 0;

                    // j counts the styles placed so far. Each pass writes up to three names, goes
                    // back to the group's top, draws the matching samples beside them, then moves
                    // right to the next group. For 7 styles the passes place 3, 3 and 1.
                    while (j < barStyles.Count)
                    {
                        i = 0;
                        while (i < 3 && j + i < barStyles.Count)
                        {
                            GanttBarStyleItem style = barStyles[j + i];

                            this.DrawCellText(g, style.Name, font, Brushes.Black, r1, rowFormat);
                            r1.Offset(0f, textHeight);
                            i++;
                        }

                        // Backs up by the i rows actually written, which may be fewer than three
                        // on the last group, and moves right to the sample column.
                        r1.Offset((float)(barX + padding), (float)(textHeight * -1f * i));

                        i = 0;
                        while (i < 3 && j + i < barStyles.Count)
                        {
                            GanttBarStyleItem style = barStyles[j + i];

                            DrawGanttBarLegend(g, r1, style, font);
                            r1.Offset(0f, textHeight);
                            i++;
                        }

                        r1.Offset((float)(barX + padding), (float)(textHeight * -1f * i));

                        j += i;
                    }
                }
            }
        }

        /// <summary>
        /// r is in page units. The sample bar draws under a scale transform, so its box is divided
        /// by the same factor, and the page's own transform comes back afterwards.
        /// </summary>
        protected virtual void DrawGanttBarLegend(Graphics g, RectangleF r, GanttBarStyleItem style, Font font)
        {
            float sf = this.ScaleFactor * this.LegendScaleFactor;
            Matrix page = g.Transform;
            g.ScaleTransform(sf, sf);

            fakeTaskControl.Style = style;
            // For example, r.X 240 with sf 0.8 gives 300, which the scale transform draws back at
            // 240. Casting to int truncates, so the sample may shift by less than one scaled
            // pixel.
            fakeTaskControl.Location = new Point((int)(r.X / sf), (int)(r.Y / sf));
            fakeTaskControl.Size = new Size((int)(r.Width / sf), (int)(r.Height / sf));

            fakeTaskControl.Print(g);

            g.Transform = page;
        }

        /// <summary>
        /// Prints one chart tile and advances the cursor. Tiles run down all row pages for one time
        /// slice; the next call then wraps to the next horizontal slice with the vertical state
        /// reset. Returns true while tiles remain: more row pages, fewer than PrintGanttPagesWide
        /// slices so far, or, when PrintGanttXPagesWide is false, a timescale end that lies past
        /// the tile's last visible date.
        /// </summary>
        bool DrawGantt(Graphics g)
        {
            // The wrap happens at the start of the next call. ganttHorizontalPage therefore moves
            // only when another tile is requested, and the end-of-timescale test in the return
            // still sees the page just drawn.
            if (ganttVerticalPage == this.numberOfVerticalPages)
            {
                this.ganttVerticalPage = 0;
                this.ganttVerticalPosition = 0;

                this.ganttHorizontalPage++;
            }

            // The chart normally reaches the page body's bottom. On the last row page beside a
            // table it stops at currentBottomY, so its frame ends with the last printed row.
            int rowBottom = (int)Math.Round((double)this.bottomY);

            if (this.PrintGrid && this.ganttVerticalPage == this.numberOfVerticalPages - 1)
            {
                rowBottom = (int)Math.Round((double)this.currentBottomY);
            }

            // A zero X means no position has been set, so the chart starts at the left margin.
            if (this.currentX == 0)
            {
                this.currentX = this.leftMargin;
            }

            // Each chart element gets its own clone, so no two elements share one Font instance.
            if (OverrideFont != null)
            {
                Gantt.Font = (Font)OverrideFont.Clone();
                Gantt.TopTimeline.Font = (Font)OverrideFont.Clone();
                Gantt.MiddleTimeline.Font = (Font)OverrideFont.Clone();
                Gantt.BottomTimeline.Font = (Font)OverrideFont.Clone();
            }

            // Location and size are divided by ScaleFactor because the chart prints under
            // ScaleTransform(ScaleFactor). For example, currentX 50 at scale 0.5 places the
            // control at 100, which is drawn at 50 on the page.
            Gantt.Location = new Point((int)Math.Round((double)(this.currentX / this.ScaleFactor)), (int)Math.Round((double)(currentY / this.ScaleFactor)));
            Gantt.Size = new Size((int)Math.Round((double)((pageWidth - this.currentX - this.rightMargin) / this.ScaleFactor)), (int)Math.Round((double)((rowBottom - this.currentY) / this.ScaleFactor)));

            // Captured only once, so the first-page width stays fixed for the date calculations on
            // later pages.
            if (ganttFirstPageWidth == 0)
            {
                ganttFirstPageWidth = (this.pageWidth - this.currentX - this.rightMargin);
            }

            // Raises the data-ready and draw-location events for handlers registered through the
            // Subscribe methods, passing the current vertical offset before the tile is printed.
            this.GanttDataReadyEvent();
            this.GanttDataReadyEvent();
            this.GanttDrawLocationEvent(ganttVerticalPosition);

            if (PrintGantt)
            {
                Matrix page = g.Transform;
                g.ScaleTransform(this.ScaleFactor, this.ScaleFactor);
                Gantt.Print(g);
                g.Transform = page;

                // The frame is drawn after the page transform has been restored, so it uses page
                // units directly.
                g.DrawRectangle(Pens.Black, currentX, currentY, (this.pageWidth - this.currentX - this.rightMargin), rowBottom - this.currentY);
            }

            // The next tile starts one chart height lower, less the column header, which is drawn
            // again on every tile. For example, height 600 with a 40-pixel header moves on by 560.
            ganttVerticalPosition += Gantt.Height - GetColumnHeaderHeight();
            ganttVerticalPage++;


            return (ganttVerticalPage < numberOfVerticalPages || ganttHorizontalPage < this.PrintGanttPagesWide - 1
                || (!this.PrintGanttXPagesWide && GanttPagesRemaining(Gantt.EndVisibleDate)));

        }

        /// <summary>
        /// The end date is the project end or GanttTimescaleToDate, depending on the timescale
        /// mode. A gap of a minute or less beyond the visible end does not count as remaining.
        /// </summary>
        bool GanttPagesRemaining(DateTime endVisibleDate)
        {
            if (this.GanttTimescaleEntireProject) return (GetProjectEndDate() > endVisibleDate.AddMinutes(1));
            else return (GanttTimescaleToDate > endVisibleDate.AddMinutes(1));
        }

        /// <summary>
        /// Reports false whenever TimePerPixel is zero, whatever value was assigned. Every chart
        /// branch in this class is skipped until a time scale is set.
        /// </summary>
        public bool PrintGantt
        {
            get
            {
                if (TimePerPixel == TimeSpan.Zero)
                { return false; }

                return printGantt;
            }
            set
            {
                printGantt = value;
            }
        }

        #region IGantt Members

        public event GanttControl.DataReadyEventHandler GanttDataReadyEvent;

        public event GanttControl.DataVisibleTasksChangedEventHandler GanttVisibleTasksChangedEvent;

        public event GanttControl.DrawLocationEventHandler GanttDrawLocationEvent;

        /// <summary>
        /// The IGantt members from here on mostly return Source's answer unchanged. The exceptions
        /// are AlignWithAdjacentTable, GetZoomSelection, the two visible-date methods,
        /// GetBufferTimeSpanHint, the event subscriptions, and the setters, which do nothing.
        /// </summary>
        public bool GetTopCalendarHeaderEnabled()
        {
            return Source.GetTopCalendarHeaderEnabled();
        }

        public bool GetMiddleCalendarHeaderEnabled()
        {
            return Source.GetMiddleCalendarHeaderEnabled();
        }

        public int GetColumnHeaderHeight()
        {
            return Source.GetColumnHeaderHeight();
        }

        /// <summary>
        /// Always true for the printed chart, whatever Source reports.
        /// </summary>
        public bool AlignWithAdjacentTable()
        {
            return true;
        }

        public bool UseProjectGanttBarStyles
        {
            get
            {
                return Source.UseProjectGanttBarStyles;
            }
        }

        public GanttBarStyleItem GetBarStyleException(IGanttTask task, int styleIndex /* 0, 1 or 2 */)
        {
            return Source.GetBarStyleException(task, styleIndex);
        }

        public int GetGanttRowHeight(int row)
        {
            return Source.GetGanttRowHeight(row);
        }

        public int GetGanttRowOffset(int row)
        {
            return Source.GetGanttRowOffset(row);
        }

        public bool GetGanttTopTextUsed(int row)
        {
            return Source.GetGanttTopTextUsed(row);
        }

        public bool GetGanttBottomTextUsed(int row)
        {
            return Source.GetGanttBottomTextUsed(row);
        }

        public List<GanttBarStyleItem> GetBarStyles()
        {
            return Source.GetBarStyles();
        }

        public void SetBarStyles(List<GanttBarStyleItem> barStyles)
        {
            Source.SetBarStyles(barStyles);
        }

        public List<GanttBarStyleItem> GetDefaultBarStyles()
        {
            return Source.GetDefaultBarStyles();
        }

        public void SetDefaultBarStyles(List<GanttBarStyleItem> barStyles)
        {
            Source.SetDefaultBarStyles(barStyles);
        }

        public List<GanttBarStyleItem> GetProjectBarStyles()
        {
            return Source.GetProjectBarStyles();
        }

        public List<VisibleGanttAttribute> GetListOfVisibleFields()
        {
            return Source.GetListOfVisibleFields();
        }

        public List<IGanttTask> GetVisibleTaskList()
        {
            return Source.GetVisibleTaskList();
        }

        public List<IGanttTask> GetTaskList()
        {
            return Source.GetTaskList();
        }

        /// <summary>
        /// Subscriptions are kept on this printer's own events rather than passed to Source.
        /// </summary>
        public void SubscribeToDataReadyEvent(GanttControl.DataReadyEventHandler DRHandler)
        {
            GanttDataReadyEvent += DRHandler;
        }

        public void SubscribeToVisibleTasksChangedEvent(GanttControl.DataVisibleTasksChangedEventHandler DVTCHandler)
        {
            GanttVisibleTasksChangedEvent += DVTCHandler;
        }

        public void UnsubscribeFromDataReadyEvent(GanttControl.DataReadyEventHandler DRHandler)
        {
            GanttDataReadyEvent -= DRHandler;
        }

        public void UnsubscribeFromVisibleTasksChangedEvent(GanttControl.DataVisibleTasksChangedEventHandler DVTCHandler)
        {
            GanttVisibleTasksChangedEvent -= DVTCHandler;
        }

        public void SubscribeToSetDrawLocationEvent(GanttControl.DrawLocationEventHandler DRHandler)
        {
            GanttDrawLocationEvent += DRHandler;
        }

        public void UnsubscribeFromSetDrawLocationEvent(GanttControl.DrawLocationEventHandler DRHandler)
        {
            GanttDrawLocationEvent -= DRHandler;
        }

        public GanttInterfaceHelperClass.ZOOMUNIT GetZoom()
        {
            return Source.GetZoom();
        }

        public GanttInterfaceHelperClass.ZOOMSELECTION GetZoomSelection()
        {
            // Always reports SETBYPARENT, whatever Source uses.
            return GanttInterfaceHelperClass.ZOOMSELECTION.SETBYPARENT;
        }

        public int GetZoomUnits()
        {
            return Source.GetZoomUnits();
        }

        public System.DateTime GetProjectStartDate()
        {
            return Source.GetProjectStartDate();
        }

        public System.DateTime GetProjectEndDate()
        {
            return Source.GetProjectEndDate();
        }

        public List<DayOfWeek> GetNonWorkDays()
        {
            return Source.GetNonWorkDays();
        }

        public List<GanttInterfaceHelperClass.StartStopDate> GetNonWorkDayExceptions()
        {
            return Source.GetNonWorkDayExceptions();
        }

        /// <summary>
        /// Returns the first date shown on the current horizontal page. Page 0 starts at the range
        /// start. With a fixed page count, later pages start at their share of the total printed
        /// width, or at equal parts when the chart has its own pages. Otherwise each page covers
        /// its width in unscaled pixels times TimePerPixel.
        /// </summary>
        public System.DateTime GetVisibleStartDate()
        {
            System.DateTime startDate = (this.GanttTimescaleEntireProject) ? this.GetProjectStartDate() : this.GanttTimescaleFromDate;
            System.DateTime endDate = (this.GanttTimescaleEntireProject) ? this.GetProjectEndDate() : this.GanttTimescaleToDate;

            TimeSpan range = endDate - startDate;

            TimeSpan buffer;

            if (this.GanttTimescaleEntireProject)
            {
                // The padding is GetBufferTimeSpanHint percent of the span. A 100-day project gets
                // 2 days at each end, widening it to 104 days.
                buffer = TimeSpan.FromTicks((long)((range.Ticks * this.GetBufferTimeSpanHint(this.GetZoom())) / 100.0));
                startDate -= buffer;
                endDate += buffer;
            }

            range = endDate - startDate;

            if (ganttHorizontalPage == 0)
            {
                return startDate;
            }

            if (PrintGanttXPagesWide)
            {
                if (!PrintGanttOnSeparatePage)
                {
                    // Beside a table the first page is narrower. For example: first page 400,
                    // client width 1000, three pages wide gives a total of 2400. Page 2 starts
                    // after 400+1000=1400, so at 1400/2400 of the range.
                    float totalWidth = ganttFirstPageWidth + clientAreaWidth * (PrintGanttPagesWide - 1);

                    float currWidth = ganttFirstPageWidth + clientAreaWidth * (ganttHorizontalPage - 1);

                    return startDate + TimeSpan.FromTicks((long)(range.Ticks * (currWidth / totalWidth)));
                }
                else
                {
                    // On separate pages every page gets an equal slice. Three pages over 90 days
                    // give 30 days each, so page 2 starts at day 60; integer tick division
                    // truncates any remainder.
                    range = TimeSpan.FromTicks(range.Ticks / PrintGanttPagesWide);

                    return startDate + TimeSpan.FromTicks(range.Ticks * (long)ganttHorizontalPage);
                }
            }
            else
            {

                // Page widths are in scaled page units, so dividing by ScaleFactor gives chart
                // pixels before multiplying by TimePerPixel. For example, width 500 at scale 0.5
                // is 1000 pixels; at one hour per pixel that is 1000 hours.
                TimeSpan firstPageRange = TimeSpan.FromTicks((long)(ganttFirstPageWidth / this.ScaleFactor * TimePerPixel.Ticks));
                TimeSpan otherPageRange = TimeSpan.FromTicks((long)(clientAreaWidth / this.ScaleFactor * TimePerPixel.Ticks));

                if (!PrintGanttOnSeparatePage)
                {
                    // Beside a table, page 1 begins after the narrow first page, and each later
                    // page adds one full page span.
                    return startDate + firstPageRange + TimeSpan.FromTicks(otherPageRange.Ticks * (long)(ganttHorizontalPage - 1));
                }
                else
                {
                    return startDate + TimeSpan.FromTicks(otherPageRange.Ticks * (long)ganttHorizontalPage);
                }
            }
        }

        /// <summary>
        /// Returns the end of the current horizontal page, which equals the start that
        /// GetVisibleStartDate gives for the page after it. One step is added: the first time it
        /// runs in pixel-scaled mode, it stretches TimePerPixel so the whole range ends exactly on
        /// a page edge.
        /// </summary>
        public System.DateTime GetVisibleEndDate()
        {
            DateTime startDate = this.GanttTimescaleEntireProject ? this.GetProjectStartDate() : this.GanttTimescaleFromDate;
            DateTime endDate = this.GanttTimescaleEntireProject ? this.GetProjectEndDate() : this.GanttTimescaleToDate;

            TimeSpan range = endDate - startDate;

            TimeSpan buffer;

            if (this.GanttTimescaleEntireProject)
            {
                buffer = TimeSpan.FromTicks((long)((range.Ticks * this.GetBufferTimeSpanHint(this.GetZoom())) / 100.0));
                startDate -= buffer;
                endDate += buffer;
            }

            range = endDate - startDate;

            long firstPageRange;
            long otherPageRange;

            if (PrintGanttXPagesWide)
            {
                if (!PrintGanttOnSeparatePage)
                {
                    float totalWidth = ganttFirstPageWidth + clientAreaWidth * (PrintGanttPagesWide - 1);

                    float currWidth = ganttFirstPageWidth + clientAreaWidth * ganttHorizontalPage;

                    return startDate + TimeSpan.FromTicks((long)(range.Ticks * (currWidth / totalWidth)));
                }
                else
                {
                    range = TimeSpan.FromTicks(range.Ticks / PrintGanttPagesWide);
                    return startDate + TimeSpan.FromTicks(range.Ticks * (ganttHorizontalPage + 1));
                }
            }
            else
            {
                firstPageRange = (long)(ganttFirstPageWidth / this.ScaleFactor * TimePerPixel.Ticks);
                otherPageRange = (long)(clientAreaWidth / this.ScaleFactor * TimePerPixel.Ticks);

                if (!scalingAdjusted)
                {
                    // The flag is set before the rescale, so TimePerPixel is changed at most once,
                    // and later calls use the adjusted value as it stands.
                    scalingAdjusted = true;
                    // adjust so that pixels match up with gantt causing some wasted space


                    DateTime tempEndDate = startDate;

                    if (PrintGanttOnSeparatePage) tempEndDate += TimeSpan.FromTicks(otherPageRange);
                    else tempEndDate += TimeSpan.FromTicks(firstPageRange);

                    // For example, a first page of 200 against a client width of 1000 is a ratio
                    // of 0.2, below 0.25, so one full page is added to the first step.
                    if ((!PrintGanttOnSeparatePage) && ((ganttFirstPageWidth / clientAreaWidth) < .25)) // threshold at which we give another page of gantt width to start with
                    {
                        tempEndDate += TimeSpan.FromTicks(otherPageRange);
                    }

                    // Adds whole page spans while a full span still fits, so tempEndDate stops at
                    // the last page edge at or before endDate.
                    while (tempEndDate < endDate)
                    {
                        if ((endDate.Ticks - tempEndDate.Ticks) >= otherPageRange)
                        {
                            tempEndDate += TimeSpan.FromTicks(otherPageRange);
                        }
                        else break;
                    }

                    TimeSpan allGanttTime = tempEndDate - startDate;

                    // Example: range 100 days, first page 20 days, other pages 30 days. The edges
                    // reach 80, so the factor is 100/80=1.25, and the pages become
                    // 25+37.5+37.5=100. The factor falls below one, compressing the scale instead,
                    // when the first step already passes endDate.
                    double factor = (double)range.Ticks / (double)allGanttTime.Ticks;

                    TimePerPixel = TimeSpan.FromTicks((long)(TimePerPixel.Ticks * factor));

                    firstPageRange = (long)(ganttFirstPageWidth / this.ScaleFactor * TimePerPixel.Ticks);
                    otherPageRange = (long)(clientAreaWidth / this.ScaleFactor * TimePerPixel.Ticks);
                }

                if (!PrintGanttOnSeparatePage)
                {
                    return startDate + TimeSpan.FromTicks(firstPageRange) + TimeSpan.FromTicks(otherPageRange * ganttHorizontalPage);
                }
                else
                {
                    return startDate + TimeSpan.FromTicks(otherPageRange * (ganttHorizontalPage + 1));
                }
            }
        }

        /// <summary>
        /// The visible-date methods read this as a percent: ticks × 2 / 100. The zoom argument is
        /// not used.
        /// </summary>
        public double GetBufferTimeSpanHint(GanttInterfaceHelperClass.ZOOMUNIT Zoom)
        {
            return 2d;
        }

        public GanttInterfaceHelperClass.StartStopDate GetSelectedTaskTimeSpan()
        {
            return Source.GetSelectedTaskTimeSpan();
        }

        public int GetTaskHeight()
        {
            return Source.GetTaskHeight();
        }

        public GanttInterfaceHelperClass.LinkStyle GetLinkStyle()
        {
            return Source.GetLinkStyle();
        }

        public bool GetShowTaskSplits()
        {
            return Source.GetShowTaskSplits();
        }

        public bool GetRoundBarsToWholeDays()
        {
            return Source.GetRoundBarsToWholeDays();
        }

        public bool GetHideRollupBarsWhenSummaryExpanded()
        {
            return Source.GetHideRollupBarsWhenSummaryExpanded();
        }

        public bool GetAlwaysRollUp()
        {
            return Source.GetAlwaysRollUp();
        }

        public GanttInterfaceHelperClass.ZOOMUNIT GetTopCalendarHeaderUnits()
        {
            return Source.GetTopCalendarHeaderUnits();
        }

        public int GetTopCalendarHeaderUnitCount()
        {
            return Source.GetTopCalendarHeaderUnitCount();
        }

        public bool GetTopCalendarHeaderTickLines()
        {
            return Source.GetTopCalendarHeaderTickLines();
        }

        public GanttInterfaceHelperClass.Alignments GetTopCalendarHeaderAlignment()
        {
            return Source.GetTopCalendarHeaderAlignment();
        }

        public GanttDateTimeFormatter.FormatInfo GetTopCalendarHeaderFormatting()
        {
            return Source.GetTopCalendarHeaderFormatting();
        }

        public GanttInterfaceHelperClass.ZOOMUNIT GetMiddleCalendarHeaderUnits()
        {
            return Source.GetMiddleCalendarHeaderUnits();
        }

        public bool GetMiddleCalendarHeaderTickLines()
        {
            return Source.GetMiddleCalendarHeaderTickLines();
        }

        public GanttInterfaceHelperClass.Alignments GetMiddleCalendarHeaderAlignment()
        {
            return Source.GetMiddleCalendarHeaderAlignment();
        }

        public GanttDateTimeFormatter.FormatInfo GetMiddleCalendarHeaderFormatting()
        {
            return Source.GetMiddleCalendarHeaderFormatting();
        }

        public int GetMiddleCalendarHeaderUnitCount()
        {
            return Source.GetMiddleCalendarHeaderUnitCount();
        }

        public GanttInterfaceHelperClass.ZOOMUNIT GetBottomCalendarHeaderUnits()
        {
            return Source.GetBottomCalendarHeaderUnits();
        }

        public int GetBottomCalendarHeaderUnitCount()
        {
            return Source.GetBottomCalendarHeaderUnitCount();
        }

        public bool GetBottomCalendarHeaderTickLines()
        {
            return Source.GetBottomCalendarHeaderTickLines();
        }

        public GanttInterfaceHelperClass.Alignments GetBottomCalendarHeaderAlignment()
        {
            return Source.GetBottomCalendarHeaderAlignment();
        }

        public GanttDateTimeFormatter.FormatInfo GetBottomCalendarHeaderFormatting()
        {
            return Source.GetBottomCalendarHeaderFormatting();
        }

        public bool isExpanded(IGanttTask task)
        {
            return Source.isExpanded(task);
        }

        public DMPCalendar GetCalendar()
        {
            return Source.GetCalendar();
        }


        /// <summary>
        /// Notifications, subscriptions and setters from the chart are accepted and discarded, so
        /// printing leaves Source's settings unchanged.
        /// </summary>
        public void TaskStylesChanged()
        {
        }

        public void MouseWheelEvent(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void SetColumnHeaderHeight(int Height)
        {
        }

        public void SubscribeToTransactionsAddedEvent(GanttControl.DataTransactionsAddedEventHandler DTAHandler)
        {
        }

        public void UnsubscribeFromTransactionsAddedEvent(GanttControl.DataTransactionsAddedEventHandler DTAHandler)
        {
            
        }

        public void SubscribeToDialogEvents(GanttControl.DialogEventHandler DialogEventHandler)
        {
            
        }

        public void UnsubscribeToDialogEvents(GanttControl.DialogEventHandler DialogEventHandler)
        {
            
        }

        public void SetZoom(GanttInterfaceHelperClass.ZOOMUNIT zoom)
        {
            
        }

        public void SetZoomSelection(GanttInterfaceHelperClass.ZOOMSELECTION zoomSelection)
        {
            
        }

        public void SetZoomUnits(int zoomUnits)
        {
            
        }

        public void SetVisibleStartDate(DateTime visibleStartDate)
        {
            
        }

        public void SetVisibleEndDate(DateTime visibleEndDate)
        {
            
        }

        public void SetLinkStyle(GanttInterfaceHelperClass.LinkStyle linkStyle)
        {
            
        }

        public void SetShowTaskSplits(bool showSplits)
        {
            
        }

        public void SetRoundBarsToWholeDays(bool roundBarsToWholeDays)
        {
            
        }

        public void SetHideRollupBarsWhenSummaryExpanded(bool hideRollupBarsWhenSummaryExpanded)
        {
            
        }

        public void SetAlwaysRollUp(bool alwaysRollUp)
        {
            
        }

        public void SetTopCalendarHeaderUnits(GanttInterfaceHelperClass.ZOOMUNIT Units)
        {
            
        }

        public void SetTopCalendarHeaderUnitCount(int Count)
        {
            
        }

        public void SetTopCalendarHeaderTickLines(bool TickLines)
        {
            
        }

        public void SetTopCalendarHeaderAlignment(GanttInterfaceHelperClass.Alignments Alignment)
        {
            
        }

        public void SetTopCalendarHeaderFormatting(GanttDateTimeFormatter.FormatInfo Formatting)
        {
            
        }

        public void SetMiddleCalendarHeaderUnits(GanttInterfaceHelperClass.ZOOMUNIT Units)
        {
            
        }

        public void SetMiddleCalendarHeaderUnitCount(int Count)
        {
            
        }

        public void SetMiddleCalendarHeaderTickLines(bool TickLines)
        {
            
        }

        public void SetMiddleCalendarHeaderAlignment(GanttInterfaceHelperClass.Alignments Alignment)
        {
            
        }

        public void SetMiddleCalendarHeaderFormatting(GanttDateTimeFormatter.FormatInfo Formatting)
        {
            
        }

        public void SetBottomCalendarHeaderUnits(GanttInterfaceHelperClass.ZOOMUNIT Units)
        {
            
        }

        public void SetBottomCalendarHeaderUnitCount(int Count)
        {
            
        }

        public void SetBottomCalendarHeaderTickLines(bool TickLines)
        {
            
        }

        public void SetBottomCalendarHeaderAlignment(GanttInterfaceHelperClass.Alignments Alignment)
        {
            
        }

        public void SetBottomCalendarHeaderFormatting(GanttDateTimeFormatter.FormatInfo Formatting)
        {
            
        }


        #endregion

        /// <summary>
        /// Reads the id, name and notes from the row item, cast to DMPResource in resource view and
        /// to DMPTaskUI otherwise. The explicit cast accepts only the matching type or null. A null
        /// item leaves the defaults of zero and empty strings.
        /// </summary>
        protected override void GetRowNotesInfo(int rowIndex, out int id, out string name, out string notes)
        {
            id = 0;
            name = String.Empty;
            notes = String.Empty;

            if (this.PrintResourceView)
            {
                DMPResource r = (DMPResource)this.QDGV.GetRowItem(rowIndex);
                if (r != null)
                {
                    id = r.ResourceID;
                    name = r.ResourceName;
                    notes = r.ResourceNotesString;
                }
            }
            else
            {
                DMPTaskUI t = (DMPTaskUI)this.QDGV.GetRowItem(rowIndex);

                if (t != null)
                {
                    id = t.TaskID;
                    name = t.TaskName;
                    notes = t.TaskNotesString;
                }
            }
        }

        /// <summary>
        /// Lays out one stand-alone chart page from the top margin in a fixed order: title, chart
        /// tile, legend, footer. It returns DrawGantt's answer on whether tiles remain. For an
        /// empty task list it returns false without drawing anything.
        /// </summary>
        protected virtual bool PrintGanttPage(Graphics g)
        {
            if (Source.GetTaskList().Count == 0) return false;

            currentY = this.topMargin;

            DrawTitle(g);

            bool rt = DrawGantt(g);

            DrawLegend(g);

            DrawFooter(g);

            return rt;
        }

        #region Logging
        /// <summary>
        /// Writes this class's settings as one log block, then calls the base settings. An error
        /// while building the text is logged and does not stop the base call.
        /// </summary>
        public override void LogPrintSettings()
        {
            try
            {
                string LogString = "ProjectPrinter settings:" + Environment.NewLine;

                LogString += "PrintResourceView:" + this.PrintResourceView.ToString() + Environment.NewLine;

                LogString += "PrintGantt:" + this.PrintGantt.ToString() + Environment.NewLine;
                LogString += "PrintGanttOnSeparatePage:" + this.PrintGanttOnSeparatePage.ToString() + Environment.NewLine;
                LogString += "PrintGanttPagesWide:" + this.PrintGanttPagesWide.ToString() + Environment.NewLine;
                LogString += "GanttTimescaleEntireProject:" + this.GanttTimescaleEntireProject.ToString() + Environment.NewLine;
                LogString += "GanttTimescaleSelectedDates:" + this.GanttTimescaleSelectedDates.ToString() + Environment.NewLine;
                LogString += "GanttTimescaleFromDate:" + this.GanttTimescaleFromDate.ToString() + Environment.NewLine;
                LogString += "GanttTimescaleToDate:" + this.GanttTimescaleToDate.ToString() + Environment.NewLine;
                LogString += "PrintGanttLegend:" + this.PrintGanttLegend.ToString() + Environment.NewLine;

                Logging.Log(LogString);
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }

            base.LogPrintSettings();
        }
        #endregion

        /// <summary>
        /// Picks the scale at which the table, with room left for the chart, fits fitPagesWide by
        /// fitPagesTall pages, taking the smaller of the width and height ratios.
        /// remainderPagesWide reports how many pages wide the chart needs; remainderPagesTall stays
        /// 1. If an exception occurs, it is logged and reported in a message box, and 1 is
        /// returned.
        /// </summary>
        public override float GetScaleFactor(Graphics g, int fitPagesWide, int fitPagesTall, ref int remainderPagesWide, ref int remainderPagesTall)
        {
            remainderPagesWide = 1;
            remainderPagesTall = 1;

            float scale = 1f;

            float fillWidth = 0f;
            float fillHeight = 0f;

            try
            {
                // plenty of space
                float availableWidth = this.clientAreaWidth * fitPagesWide;
                float availableHeight = this.clientAreaHeight * fitPagesTall;

                CalculateHeightsAndWidths(g);

                // calculate space needed

                fillWidth = 0f;
                if (this.PrintGrid)
                {
                    foreach (float x in this.columnWidths)
                    {
                        fillWidth += (float)x;
                    }
                }

                // For a lack of a better way to allow for space for the gantt when thinking about scale.
                if (this.PrintGantt)
                {
                    if (this.PrintGrid)
                    {
                        if (fitPagesWide == 1)
                        {
                            availableWidth = (float)(availableWidth * 0.4); // shrink available space, so columns stay relativly large relative to Gantt.
                        }
                        else
                        {
                            availableWidth = (float)(availableWidth / 2.0); // again, keep columns relativly large relative to Gantt.  This gives padding between Grid / Gantt.
                        }
                    }
                    else
                    {
                        // With no table, the chart alone is treated as needing one full page
                        // width.
                        fillWidth = this.clientAreaWidth;
                    }
                }

                fillHeight = 0f;
                // Header, title, legend and footer repeat on every vertical page, so each is
                // counted once per page. Rows are counted once.
                fillHeight += this.GetHeaderHeight(g) * fitPagesTall;   // header
                fillHeight += this.GetTitleHeight(g) * fitPagesTall;   // title

                // Only visible rows count, and the loop stops at whichever is shorter: the grid's
                // rows or rowHeights.
                for (int i = 0; i < this.DGV.Rows.Count && i < rowHeights.Count; i++)
                {
                    if (this.DGV.Rows[i].Visible)
                    {
                        fillHeight += this.rowHeights[i];
                    }
                }

                fillHeight += this.GetLegendHeight(g) * fitPagesTall;   // legend
                fillHeight += this.GetFooterHeight(g) * fitPagesTall;   // footer

                // For example, one page 1000 wide with a table and chart offers 400; 400×0.98=392,
                // and over a 784-wide table that gives a scale of 0.5.
                float scaleWidth = (float)(availableWidth * (1.0 - (0.02 * fitPagesWide)) / fillWidth);    // 2% margin for rounding errors on widths
                float scaleHeight = (float)(availableHeight * (1.0 - (0.02 * fitPagesTall)) / fillHeight);  // 2% margin for rounding errors on heights

                double ganttWidth;

                if (this.PrintGantt)
                {
                    if (this.PrintGrid && fitPagesWide > 1)
                    {
                        // availableWidth was halved, so doubling it restores the full multi-page
                        // width. Whatever the columns don't use goes to the chart, rounded up to
                        // whole pages with a minimum of two. For example, 3 pages of 1000 and 900
                        // of columns: 3000-900=2100 gives 3 pages.
                        ganttWidth = availableWidth * 2f - fillWidth;
                        remainderPagesWide = (int)Math.Max(2, Math.Ceiling(ganttWidth / clientAreaWidth));
                    }
                    else
                    {
                        remainderPagesWide = fitPagesWide;
                    }
                }

                if (scaleWidth < scaleHeight)
                {
                    scale = scaleWidth;
                }
                else
                {
                    scale = scaleHeight;
                }

            }
            catch (Exception x)
            {
                Logging.Log(x);
                MelnoTia.LiveProject.UI.MessageBoxes.PrintingFailed(x.Message);
            }

            return scale;
        }
        /// <summary>
        /// Called once per physical page; it runs the phases in order. Table pages come from
        /// base.PrintPage, with a chart tile beside the table's last columns when they share pages.
        /// Stand-alone chart pages follow, then notes. Pages outside a SomePages range are drawn to
        /// move the cursors on, then cleared, and the next page is drawn on the same sheet. Returns
        /// whether another page should follow; exceptions are logged, shown in a message box, and
        /// end the job.
        /// </summary>
        public override bool PrintPage(Graphics g)
        {
            try
            {
                // Stores the page number in TextOutputter so that it can be replaced
                // in titles / footers.
                TextOutputter.SetPageNumber(this.pageNumber + 1);

                // Resets the once-per-page guards, so the title, footer and legend each draw once
                // on this sheet.
                titlePrintedForPage = false;
                footerPrintedForPage = false;
                legendPrintedForPage = false;

                if (this.printingGrid)
                {
                    // base.PrintPage has already drawn its table page when it returns false; false
                    // only marks that table was the last one.
                    if (!base.PrintPage(g))
                    {
                        printingGrid = false;
                    }

                    if (this.PrintGrid)
                    {
                        // When sharing pages, the chart tile is added once every column band of
                        // the table has been printed.
                        if (this.PrintGantt && !this.PrintGanttOnSeparatePage && this.allColumnsPrinted)
                        {
                            // The Gantt beside a table page left out of the page range is drawn to
                            // move on, then wiped with it, and the next page is printed instead.
                            PrinterSettings range = printDoc.PrinterSettings;
                            bool wiped = range.PrintRange == PrintRange.SomePages && (pageNumber < range.FromPage || pageNumber > range.ToPage);
                            // more is true while chart tiles, table pages or notes remain.
                            bool more = this.PrintGanttPage(g) || this.printingGrid || this.PrintNotes;
                            if (!wiped || !more)
                                return more && this.MorePagesToPrint();
                            g.Clear(Color.White);
                        }
                        else
                        {
                            // When the table ran out on pages left out of the page range, the
                            // wiped page takes the first page after the table instead.
                            PrinterSettings range = printDoc.PrinterSettings;
                            // Otherwise execution falls through to the chart and notes steps,
                            // which draw on this same Graphics.
                            if (this.printingGrid || range.PrintRange != PrintRange.SomePages || pageNumber >= range.FromPage)
                                return (this.MorePagesToPrint()
                                    && (this.PrintGantt || this.printingGrid || (this.PrintNotes && ContainsNotes())));
                        }
                    }
                }

                currentX = this.leftMargin;

                if (!ganttPrinted && PrintGantt)
                {
                    // Skipped only when a table shares the page and the chart is set to exactly
                    // one page wide through PrintGanttXPagesWide; in that case the chart is drawn
                    // only beside the table.
                    if (!PrintGrid || PrintGanttOnSeparatePage || PrintGanttPagesWide !=1 || !PrintGanttXPagesWide)
                    {
                        // Printer thinks some pages to print on, don't print those.
                        if (!PrintThisPage())
                        {
                            // Each unwanted page is still drawn, so DrawGantt moves its cursors on
                            // before the wanted page.
                            while (!PrintThisPage())
                            {
                                if (!PrintGanttPage(g))
                                {
                                    // The gantt ran out while skipping, so the page is blanked and
                                    // the pages after the gantt are printed on it.
                                    g.Clear(Color.White);
                                    pageNumber++;
                                    ganttPrinted = true;
                                    // With ganttPrinted now set, the recursive call skips the
                                    // chart step and goes straight to notes.
                                    return PrintPage(g);
                                }
                                pageNumber++;
                            }
                            g.Clear(Color.White);
                        }

                        // Draws the wanted page. If it held the last tile, ganttPrinted is set and
                        // the job continues only when notes are to follow.
                        if (PrintThisPage() && PrintGanttPage(g))
                        {
                            pageNumber++;
                            return (this.MorePagesToPrint());
                        }
                        else
                        {
                            pageNumber++;
                            ganttPrinted = true;
                            return (this.MorePagesToPrint() && PrintNotes && ContainsNotes());
                        }
                    }
                }
                

                if (PrintNotes && ContainsNotes())
                {
                    // Notes pages outside the printed range are drawn and wiped, as the gantt
                    // pages are.
                    while (!PrintThisPage())
                    {
                        bool more = PrintNotesPage(g);
                        g.Clear(Color.White);
                        // Ends the job when the notes run out while unwanted pages are being
                        // skipped.
                        if (!more) return false;
                        pageNumber++;
                    }
                    if (PrintThisPage() && PrintNotesPage(g))
                    {
                        pageNumber++;
                        return (this.MorePagesToPrint());
                    }
                    // The last notes page has been drawn, or none could be drawn.
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logging.Log("Printing failed:");
                Logging.Log(ex);
                MelnoTia.LiveProject.UI.MessageBoxes.PrintingFailed(ex.Message);
            }
            // Reached when no step above chose to continue, including after an exception.
            return false;
        }
    }
}
