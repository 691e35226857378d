/*
 * Base user control for dashboard charts: a derived control builds a Chart and passes it to
 * Initialize, which hooks mouse and paint handlers, pushes every Options-menu setting onto the
 * chart, inserts the drill and timeline items, and triggers the first Reload. Data arrives through
 * the Reload overloads. They filter project sources down to visible ones, settle the single
 * `source` field and the `sources` list, and end in the protected virtual Reload(bool) that
 * subclasses override to rebuild their series. Toolbar and menu handlers change zoom, size and
 * display options and mostly finish with another Reload; size changes raise PreferredHeightChanged
 * or PreferredWidthChanged so the hosting container can re-lay out. Printing serializes the chart
 * into a memory stream, restyles it, pages through the X axis view, and loads the saved state back
 * when the last page is done. Store and Restore write and read a tagged ArrayList of the same
 * settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using MelnoTia.Windows.PInvokes;
using DashBoard.Controls.Dashboards;


using Dundas.Charting.WinControl;
using Dundas.Extensions;

using MelnoTia.LiveProject.UI;
using Logging = ObraRo.Logging;

namespace DashBoard.Controls.Charts
{
    /// <summary>
    /// toolStrip1 carries the chart's buttons. contextMenuStrip1 is both the Options drop-down and
    /// the control's right-click menu. The Chart itself is never created here; it comes from the
    /// derived class through Initialize.
    /// </summary>
    public class BaseChartControl : UserControl, IDashboardControl, IColumnFlowContainerItem
    {
        /// <summary>
        /// Nesting counter for FreezePainting. Only the step from 0 to 1 and the step back to 0
        /// touch the window, so nested freeze/unfreeze pairs, such as Print's dialog and the print
        /// document's begin/end events, combine into one frozen period.
        /// </summary>
        private int paintFrozen = 0;
        /// <summary>
        /// Reading returns true while any freeze is outstanding. Setting true counts only when the
        /// handle exists and the control is visible. Setting false at a count of zero returns at
        /// once, so a false whose matching true was skipped while the control was hidden does
        /// nothing.
        /// </summary>
        protected bool FreezePainting
        {
            get { return paintFrozen > 0; }
            set
            {
                if (value == true && IsHandleCreated && Visible)
                {
                    if (paintFrozen++ == 0)
                    {
                        // Only the first freeze disables redraw. Later nested freezes just raise
                        // the counter.
                        Win32.SetRedraw(Handle, false);
                    }
                }

                if (value == false)
                {
                    if (paintFrozen == 0)
                    {
                        return;
                    }

                    // The last matching unfreeze re-enables redraw and invalidates the control and
                    // all its children. Without that invalidate, whatever changed while frozen
                    // would stay unpainted until something else forced a repaint.
                    if (--paintFrozen == 0)
                    {
                        Win32.SetRedraw(Handle, true);
                        Invalidate(true);
                    }
                }
            }
        }



        #region IColumnFlowContainerItem Members

        /// <summary>
        /// Returns the height the column-flow container should give this chart and stores it in
        /// PreferredMinimumHeight. The stored value therefore carries over into later FIXED calls
        /// and into Store.
        /// </summary>
        public int GetPreferredHeight(ChartSizeType sizeType, int suggestedHeight)
        {
            switch( sizeType )
            {
                case ChartSizeType.VERTICAL:
                    // With autosize on, VERTICAL grows with the suggestion but never below 560: a
                    // suggested 400 gives 560, and a suggested 700 gives 700. With autosize off
                    // the stored height is returned untouched.
                    if( autosizeToolStripMenuItem.Checked ) PreferredMinimumHeight = Math.Max( 560, suggestedHeight);
                    return PreferredMinimumHeight;
                case ChartSizeType.VERTICAL_MINIMAL:
                    if( autosizeToolStripMenuItem.Checked )
                    {
                        if (!LimitWidth)
                        {
                            // The autosize cap is the parent form's client height minus 150, but
                            // at least 560. A client height of 900 gives a cap of 750, so a
                            // suggested 1000 becomes 750 and a suggested 600 stays 600; with no
                            // parent form the cap is 560.
                            int maxIdealHeight = ParentForm != null ? Math.Max(ParentForm.ClientSize.Height - 150, 560) : 560;
                            PreferredMinimumHeight = Math.Min(maxIdealHeight, suggestedHeight);
                        }
                        else
                            PreferredMinimumHeight = suggestedHeight;
                    }
                    else if (!LimitWidth)
                        PreferredMinimumHeight = suggestedHeight;
                    // If autosize is off and LimitWidth is on, neither branch assigns, so a height
                    // set with the height buttons survives.
                    return PreferredMinimumHeight;
                // FIXED, HORIZONTAL and any other value ignore the suggestion and return the
                // stored height, which starts at 280.
                case ChartSizeType.FIXED:
                default:
                    return PreferredMinimumHeight;
            }
        }

        /// <summary>
        /// Every size type passes the suggested width straight back. PreferredMinimumWidth, set by
        /// the width buttons, is not consulted here.
        /// </summary>
        public int GetPreferredWidth(ChartSizeType sizeType, int suggestedWidth)
        {
            switch (sizeType)
            {
                default:
                    return suggestedWidth;
            }
        }

        #endregion

        #region CreateInstance
        /// <summary>
        /// chartType is a type name handed to Activator.CreateInstance with a null assembly name,
        /// which searches the executing assembly; the returned handle is then unwrapped and cast.
        /// Any failure yields null rather than an exception: an unknown name, a type without a
        /// usable parameterless constructor, or a type that is not a BaseChartControl. Callers must
        /// test the result for null.
        /// </summary>
        public static BaseChartControl Creator(string chartType)
        {
            try
            {
                return (BaseChartControl)Activator.CreateInstance(null, chartType).Unwrap();
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// When this is a MonitorControlProjectBase, the filtered task and resource views are sent
        /// to it instead of opening project files in the organiser form.
        /// </summary>
        public MonitorControlBase OwnerMonitor;

        /// <summary>
        /// Becomes true only at the end of Initialize, after every Configure call and menu
        /// insertion. Derived code can test it to tell setup apart from later user actions.
        /// </summary>
        protected bool InitializeCompleted;
        /// <summary>
        /// ExplodeOnClick turns on the click handler's exploded-point marking. SupportDrillDown
        /// decides whether the drill items are added to the toolbar and menu, and only in
        /// Initialize, so it must be set before that call.
        /// </summary>
        protected bool ExplodeOnClick;
        protected bool SupportDrillDown;

        /// <summary>
        /// Two independent threshold overlays that Chart_PostPaint reads on every paint. A value of
        /// zero or below suppresses that overlay even when its Show flag is true.
        /// </summary>
        protected bool ShowThreshold;
        protected double ThresholdValue;
        protected Color ThresholdColor;
        protected bool ShowThreshold2;
        protected double Threshold2Value;
        protected Color Threshold2Color;

        /// <summary>
        /// IsTimeline switches zoom, the interlace menu items, the Configure Timeline item,
        /// DateFormat and the stored timeline settings to date-axis behaviour. The menu item is
        /// only inserted during Initialize, so the flag must be set beforehand. TruncateLabels and
        /// CombineValues mirror their menu check states; LimitWidth does the same and also affects
        /// height and width sizing.
        /// </summary>
        protected bool IsTimeline;
        protected bool TruncateLabels;
        protected bool CombineValues;
        protected bool LimitWidth;

        /// <summary>
        /// The single source the chart treats as current. Reload clears it when it is no longer
        /// visible or when a multi-source list replaces a one-source list. Reload sets it when
        /// exactly one visible source remains.
        /// </summary>
        protected IProjectDashboardSource source;
        /// <summary>
        /// Supplied by Initialize, null before that and after Dispose. The Configure methods check
        /// it for null, but zoom, highlight, timeline and printing members expect it to be set.
        /// </summary>
        public Chart Chart;

        private int itemCount;
        /// <summary>
        /// Captured when the menu opens, from the hit test at that mouse position. The viewer menu
        /// handlers act on it later, when the mouse is over the menu rather than the chart.
        /// </summary>
        protected IProjectDashboardSource contextMenuSource;

        /// <summary>
        /// Height reported to the container. GetPreferredHeight, the height buttons and Restore all
        /// write it, and only the height buttons clamp it to MinimumHeight..MaximumHeight.
        /// </summary>
        protected int PreferredMinimumHeight = 280;
        /// <summary>
        /// -1 means no width has been chosen yet. The first width-button press replaces it with a
        /// value derived from the current width.
        /// </summary>
        protected int PreferredMinimumWidth = -1;

        /// <summary>
        /// When false, mouse moves and mouse leave neither highlight points nor change the cursor.
        /// </summary>
        protected bool HighlightOnMouseOver = true;

        bool support3d = true;

        /// <summary>
        /// When a Darken flag is true, the overlay colour is the series colour scaled to 70% and
        /// the matching ThresholdColor is ignored. The line colours are always used for the 2-pixel
        /// dashed threshold line itself.
        /// </summary>
        protected bool ThresholdDarken = true;
        protected Color ThresholdLineColor = Color.Black;
        protected ThresholdOverlayLocation ThresholdOverlayDirection = ThresholdOverlayLocation.Down;
        protected bool Threshold2Darken = true;
        protected Color Threshold2LineColor = Color.Black;
        protected ThresholdOverlayLocation Threshold2OverlayDirection = ThresholdOverlayLocation.Down;

        /// <summary>
        /// These three flags only decide whether the matching menu items are visible in
        /// ContextMenuOpening; the options themselves still apply.
        /// </summary>
        protected bool SupportLegend = true;
        protected bool SupportAnnotations = true;
        protected bool SupportValues = true;
        /// <summary>
        /// Public so the host can enable them. SupportLimitWidth also shows the two width buttons
        /// through UpdateWidthButtons.
        /// </summary>
        public bool SupportCombineValues;
        public bool SupportLimitWidth;

        /// <summary>
        /// Number of category items shown per view. UpdateZoom zooms the X axis to 0..MaxItems when
        /// more items than that exist.
        /// </summary>
        int maxItems = 3;

        /// <summary>
        /// Created here but configured and inserted only when SupportDrillDown is set. The toolbar
        /// drill-out button shares the menu item's click handler, so overriding
        /// drillOutToolStripMenuItem_Click changes both.
        /// </summary>
        protected System.Windows.Forms.ToolStripMenuItem drillOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        protected System.Windows.Forms.ToolStripButton drillOutToolStripButton = new System.Windows.Forms.ToolStripButton();
        protected ToolStripMenuItem drillDownToolStripMenuItem = new ToolStripMenuItem();
        private ToolStripSeparator separator1 = new System.Windows.Forms.ToolStripSeparator();
        protected ToolStripMenuItem configureTimelineToolStripMenuItem = new ToolStripMenuItem();
        private ToolStripSeparator separator2 = new System.Windows.Forms.ToolStripSeparator();

        /// <summary>
        /// Backing field for EnableZoom; it gates both zoom buttons in UpdateZoomButtons.
        /// </summary>
        bool enableZoom = true;

        /// <summary>
        /// IncreaseWidth caps the preferred width at 4000, and the height buttons keep the
        /// preferred height within 50 to 2000. The lower width limit is MinimumWidth, which follows
        /// the control's width.
        /// </summary>
        protected int MaximumWidth = 4000;
        protected int MinimumHeight = 50;
        protected int MaximumHeight = 2000;

        private int timelineUnitCount = 1;
        /// <summary>
        /// Scratch value that the Interval getter overwrites on every read.
        /// </summary>
        private TimeSpan interval = TimeSpan.Zero;

        /// <summary>
        /// Start and finish begin at opposite extremes, so the first real date compared against
        /// them with min/max replaces each one. Until then finish minus start is negative, and
        /// MaxInterval falls back to one day.
        /// </summary>
        protected DateTime startDate = DateTime.MaxValue;
        protected DateTime finishDate = DateTime.MinValue;

        /// <summary>
        /// Created lazily by Print and then reused. The Print* properties below read it, so
        /// PrintChart, PrintPreview and pd_PrintPage need Print to have run first.
        /// </summary>
        private ChartPrinterSetupDialog printDialog;
        /// <summary>
        /// Non-null from SetupChartForPrinting until PrintingCompleted, and PrintPage uses that to
        /// decide whether setup is still needed. It refers to the same object as Chart, not a copy.
        /// </summary>
        private Chart printerChart;
        /// <summary>
        /// Printer choice carried over from the previous PrintDocument, so a new document keeps the
        /// printer the user picked.
        /// </summary>
        private PrinterSettings printerSettings;
        /// <summary>
        /// Reset to 0 by setup. PrintPage positions the X axis view only on page 0.
        /// </summary>
        private int printingPageIndex;
        protected bool PrintInReverse;
        /// <summary>
        /// Holds the serialized chart, not printer settings. SetupChartForPrinting saves the whole
        /// chart into it, and PrintingCompleted loads it back, closes it and sets it to null.
        /// </summary>
        private MemoryStream printerSettingsMemoryStream = new MemoryStream();
        /// <summary>
        /// Target items per printed page in portrait and in landscape when fit-to-page is off.
        /// PrintItemsPerPage spreads the items evenly around these targets.
        /// </summary>
        protected int PrintPortraitSize = 5;
        protected int PrintLandScapeSize = 10;
        #endregion

        #region Constructors

        /// <summary>
        /// Builds only the designer toolbar and menu; no chart exists until a derived class calls
        /// Initialize.
        /// </summary>
        public BaseChartControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Raised by the Send*Event helpers. The column-flow host listens to re-query
        /// GetPreferredHeight, GetPreferredWidth or GetTitle.
        /// </summary>
        public event EventHandler PreferredHeightChanged;
        public event EventHandler PreferredWidthChanged;
        public event EventHandler TitleChanged;
        #endregion

        #region Virtual Methods/Properties

        #region ZoomIn/Zoomout

        /// <summary>
        /// Floor of the chart width divided by 20, so a 610-pixel chart gives 30. Interval and
        /// MaxInterval divide by it, and they lift a result of 0 (charts under 20 pixels wide) to
        /// 1.
        /// </summary>
        protected virtual double DataPointsPerScreen
        {
            get
            {
                return Math.Floor(Chart.Width / 20d);
            }
        }       
        #endregion
        #region UsedFields
        /// <summary>
        /// Empty shared defaults. A subclass overrides UsedTaskFields and UsedResourceFields to
        /// list the fields it charts, and IsSourceAllowed checks them.
        /// </summary>
        private static string[] usedTaskFields = new string[] { }; 
        protected virtual string[] UsedTaskFields
        {
            get { return usedTaskFields; }
        }
        
        private static string[] usedResourceFields = new string[] { }; 
        protected virtual string[] UsedResourceFields
        {
            get 
            { 
                return usedResourceFields; 
            }
        }
        
        /// <summary>
        /// A null source passes. The field check runs only for a secure file opened by someone who
        /// is not its administrator, and any listed task or resource field that the file hides
        /// makes the source disallowed.
        /// </summary>
        protected bool IsSourceAllowed(IProjectDashboardSource source)
        {
            if (source != null)
            {
                if (source.DMP.IsSecureFile && !source.DMP.IsSecureFileAdministrator)
                {
                    foreach (string f in UsedTaskFields)
                    {
                        if (source.DMP.IsHiddenTaskField(f))
                            return false;
                    }
                    foreach (string f in UsedResourceFields)
                    {
                        if (source.DMP.IsHiddenResourceField(f))
                            return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Null sources and sources without a data manager are never visible. A source that needs
        /// an account also needs a login, a loaded user account cache and a resolvable server
        /// resource.
        /// </summary>
        protected bool IsSourceVisible(IProjectDashboardSource source)
        {
            if (source == null || source.DMP == null)
                return false;

            return ( !(source.DMP.IsAccountNeeded) || 
                     
                     ( AccountLogin.LoggedIn &&
                         UserAccountServer.Cache != null &&
                           source.DMP.GetServerResource() != null
                         )
                   );
        }

        #endregion

        #region Initialize
        /// <summary>
        /// Must be called exactly once, after the derived class has built the chart with its areas,
        /// series and legends. Each step adds event handlers or inserts menu items, so a second
        /// call would duplicate them.
        /// </summary>
        protected void Initialize(Chart Chart)
        {
            this.Chart = Chart;
            this.Chart.MouseClick += new MouseEventHandler(Chart_MouseClick);
            this.Chart.MouseMove += new MouseEventHandler(Chart_MouseMove);
            this.Chart.MouseLeave +=new EventHandler(Chart_MouseLeave);
            this.Chart.PostPaint += new Dundas.Charting.WinControl.PaintEventHandler(Chart_PostPaint);

            // The parameterless Configure calls re-read each menu item's current check state (the
            // designer defaults on first run) and push it onto the existing series and areas.
            // ConfigureAutoSize() also unchecks autosize and raises PreferredHeightChanged.
            ConfigureAutoSize();
            ConfigureMaxWidth();
            Configure3D();
            ConfigureLegend();
            ConfigurePieDrawingStyle();
            ConfigureDrawingStyle();
            ConfigureShowValues();
            ConfigureShowAnnotations();
            ConfigureTruncateLabels();
            ConfigureInterlacedX();
            ConfigureInterlacedY();
            AddToolStripItems();
            AddContextMenuItems();
            // Refreshes the button states for the initial PreferredMinimumHeight and
            // PreferredMinimumWidth. This runs after AddToolStripItems so it sees the final
            // toolbar.
            UpdateHeightButtons();
            UpdateWidthButtons();
            ConfigureCombineValues();
            ConfigureLimitWidth();

            InitializeCompleted = true;

            // A null source keeps any existing sources list, refilters it and clears the single
            // source. Either way the subclass's Reload(bool) runs once setup is complete.
            Reload((IProjectDashboardSource)null);
        }

        #endregion

        #region DrawingProperties
        /// <summary>
        /// Setting false also disables the Enable 3D menu item, but it leaves the areas' current 3D
        /// state alone.
        /// </summary>
        public bool Support3D
        {
            get
            {
                return support3d;
            }
            set
            {
                support3d = value;
                enable3DToolStripMenuItem.Enabled = value;
            }
        }

        /// <summary>
        /// Controls visibility only. The designer hides the Autosize item, so a subclass must set
        /// this for users to reach it.
        /// </summary>
        protected bool SupportAutoSize
        {
            set
            {
                autosizeToolStripMenuItem.Visible = value;
            }
        }

        /// <summary>
        /// Unlike ConfigureAutoSize, setting this only changes the check mark. It raises no event
        /// and refreshes no buttons.
        /// </summary>
        public bool ChartAutoSize
        {
            get
            {
                return autosizeToolStripMenuItem.Checked;
            }
            set
            {
                autosizeToolStripMenuItem.Checked = value;
            }
        }

        /// <summary>
        /// Decided by the first series only. Scorecard, pie, doughnut, area, spline area and line
        /// charts hide the drawing-style combo; false when there is no chart or no series.
        /// </summary>
        public virtual bool SupportDrawingStyles
        {
            get
            {
                if( Chart != null && Chart.Series.Count > 0 )
                {
                    if( Chart.Series[0].ChartType == "Scorecard" ||
                        Chart.Series[0].Type == SeriesChartType.Pie ||
                        Chart.Series[0].Type == SeriesChartType.Doughnut ||
                        Chart.Series[0].Type == SeriesChartType.Area ||
                        Chart.Series[0].Type == SeriesChartType.SplineArea ||
                        Chart.Series[0].Type == SeriesChartType.Line )
                        return false;
                    else
                        return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// True only when the first series is a pie or a doughnut; it controls the visibility of
        /// the pie drawing-style combo.
        /// </summary>
        public virtual bool SupportPieDrawingStyles
        {
            get
            {
                return Chart != null && Chart.Series.Count > 0 && (Chart.Series[0].Type == SeriesChartType.Pie ||
                        Chart.Series[0].Type == SeriesChartType.Doughnut);
            }
        }

        /// <summary>
        /// Truncation is offered for every first-series type except the Scorecard custom type.
        /// </summary>
        public virtual bool SupportTruncate
        {
            get
            {
                return Chart != null && Chart.Series.Count > 0 && Chart.Series[0].ChartType != "Scorecard";
            }
        }

        /// <summary>
        /// Interlacing in either direction is offered only on timeline charts.
        /// </summary>
        public virtual bool SupportInterlacedX
        {
            get
            {
                return IsTimeline;
            }
        }

        public virtual bool SupportInterlacedY
        {
            get
            {
                return IsTimeline;
            }
        }

        /// <summary>
        /// These three default to true. PrintPage consults IsLegendSupported and IsTitleSupported
        /// before printing a legend or title.
        /// </summary>
        public virtual bool IsLegendSupported
        {
            get { return true; }
        }

        public virtual bool IsTitleSupported
        {
            get { return true; }
        }

        public virtual bool IsMultipageSupported
        {
            get { return true; }
        }

        /// <summary>
        /// Sets one currency format on every Y axis label and every series label. It builds the
        /// format from the sources' cost symbols and falls back to "C0" when no source reports any.
        /// </summary>
        protected virtual void UpdateCostLabels()
        {
            if (Chart == null) return;

            string format = "C0";

            string lastSymbol = null;
            if (sources != null)
            {
                foreach (IProjectDashboardSource s in sources)
                {
                    try
                    {
                        // Sources whose data manager is invalid or reports no cost symbols are
                        // skipped. An exception from one source is logged and the loop moves on to
                        // the next.
                        DataManagerProject dmp = s.DMP;
                        string symbol;
                        int decimals;
                        if (dmp.IsValid && dmp.GetCostSymbols(out symbol, out decimals))
                        {
                            if (lastSymbol == null || lastSymbol == symbol)
                            {
                                lastSymbol = symbol;
                            }
                            else
                            {
                                // Two sources with different symbols clear the format to an empty
                                // string and stop the loop, so mixed currencies are shown with no
                                // symbol.
                                format = string.Empty;
                                break;
                            }
                            // The format is rebuilt for each matching source, so the last one's
                            // decimals win. Symbol "$" with 2 decimals gives "$#.##", and with 0
                            // decimals gives "$#".
                            format = symbol + "#";
                            for (int i = 0; i < decimals; i++)
                            {
                                if (i == 0) format += ".";
                                format += "#";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.Log(ex);
                    }
                }
            }

            foreach (ChartArea ca in Chart.ChartAreas)
            {
                ca.AxisY.LabelStyle.Format = format;
            }
            foreach (Series s in Chart.Series)
            {
                s.LabelFormat = format;
            }
        }
        #endregion

        #region ContextMenu
        /// <summary>
        /// MinimumWidth and the decrease-width test depend on Width, so every resize re-evaluates
        /// both button groups.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            UpdateHeightButtons();
            UpdateWidthButtons();
        }

        /// <summary>
        /// Only active when ExplodeOnClick is set. Every point in the hit series has its
        /// CustomAttributes cleared before the clicked point is marked, so at most one point per
        /// series carries the mark.
        /// </summary>
        private void Chart_MouseClick(object sender, MouseEventArgs e)
        {
            if (ExplodeOnClick)
            {
                try
                {
                    HitTestResult result = Chart.HitTest(e.X, e.Y);
                    if (result.PointIndex >= 0 && result.Series != null)
                    {
                        // Read before the clearing loop, because the loop erases the attribute
                        // being tested.
                        bool alreadyExploded = result.Series.Points[result.PointIndex].CustomAttributes == "Exploded=true";
                        foreach (DataPoint p in result.Series.Points)
                        {
                            p.CustomAttributes = "";
                        }

                        if (alreadyExploded) return;

                        // Clicking either the slice or its label marks the same point. Hit-test or
                        // attribute errors are swallowed so a bad click never reaches the UI
                        // thread as an exception.
                        if (result.ChartElementType == ChartElementType.DataPoint)
                        {
                            DataPoint point = result.Series.Points[result.PointIndex];
                            point.CustomAttributes = "Exploded = true";
                        }
                        else if (result.ChartElementType == ChartElementType.DataPointLabel)
                        {
                            DataPoint point = result.Series.Points[result.PointIndex];
                            point.CustomAttributes = "Exploded = true";
                        }
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// True once a hand cursor has been shown; a subclass can test it.
        /// </summary>
        protected bool HighlightActivate
        {
            get { return highlightActive; }
        }

        /// <summary>
        /// Once set, this never goes back to false. After any hand cursor, moving off a point
        /// restores the default cursor.
        /// </summary>
        bool highlightActive = false;
        /// <summary>
        /// Highlights the data point or label under the mouse with a 25% hatch and a 2-pixel
        /// border. The hand cursor appears only where ShowHandCursor agrees, and it is false in
        /// this class.
        /// </summary>
        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            if (HighlightOnMouseOver)
            {
                try
                {
                    HitTestResult result = Chart.HitTest(e.X, e.Y);
                    // All points are reset on every move, before the new hit is styled, so only
                    // one point is ever highlighted.
                    ResetHighlight();
                    if (result.PointIndex >= 0 && result.Series != null &&
                        (result.ChartElementType == ChartElementType.DataPoint || result.ChartElementType == ChartElementType.DataPointLabel))
                    {
                        if (ShowHandCursor(result))
                        {
                            Cursor = Cursors.Hand;
                            highlightActive = true;
                        }
                        else if (highlightActive)
                            Cursor = Cursors.Default;

                        DataPoint thisPoint = result.Series.Points[result.PointIndex];
                        thisPoint.BackGradientEndColor = Color.White;
                        thisPoint.BackHatchStyle = ChartHatchStyle.Percent25;
                        thisPoint.BorderWidth = 2;
                    }
                    else
                    {
                        if (highlightActive) Cursor = Cursors.Default;
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Leaving the chart clears any highlight and restores the default cursor when highlighting
        /// is enabled.
        /// </summary>
        private void Chart_MouseLeave(object sender, EventArgs e)
        {
            if (HighlightOnMouseOver)
            {
                ResetHighlight();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Paints the threshold overlays after the chart has drawn. It does nothing unless at least
        /// one threshold is shown.
        /// </summary>
        private void Chart_PostPaint(object sender, ChartPaintEventArgs e)
        {
            if (ShowThreshold || ShowThreshold2)
            {
                // Paint events for other chart elements are ignored, so the overlays are drawn
                // once per paint, not once per element.
                if (sender is ChartPicture)
                {
                    foreach (Series s in e.Chart.Series)
                    {
                        // Hidden series get no overlay. A failure drawing one series is swallowed
                        // so the remaining series still get theirs.
                        if (s.Enabled)
                        {
                            try
                            {
                                Color c = ThresholdColor;
                                // Darkening scales each RGB channel by 0.7 and truncates, so a
                                // series colour of (200, 100, 50) gives (140, 70, 35).
                                if (ThresholdDarken) c = Color.FromArgb((int)(s.Color.R * 0.7), (int)(s.Color.G * 0.7), (int)(s.Color.B * 0.7));
                                Color c2 = Threshold2Color;
                                if (Threshold2Darken) c2 = Color.FromArgb((int)(s.Color.R * 0.7), (int)(s.Color.G * 0.7), (int)(s.Color.B * 0.7));

                                LineStyle ls1 = new LineStyle(ThresholdLineColor, 2, ChartDashStyle.Dash);
                                LineStyle ls2 = new LineStyle(Threshold2LineColor, 2, ChartDashStyle.Dash);
                                // Line-type series get a 4-pixel dashed band in the overlay colour
                                // plus the 2-pixel dashed threshold line.
                                if (s.Type == SeriesChartType.Line || s.Type == SeriesChartType.FastLine || s.Type == SeriesChartType.Spline)
                                {
                                    int lineThickness = 4;
                                    LineStyle lsArea1 = new LineStyle(c, lineThickness, ChartDashStyle.Dash);
                                    LineStyle lsArea2 = new LineStyle(c2, lineThickness, ChartDashStyle.Dash);

                                    // Threshold 2 is drawn first, so threshold 1 is painted over
                                    // it wherever they overlap.
                                    if (ShowThreshold2 && Threshold2Value > 0)
                                    {
                                        ThresholdLineHelper.DrawSeries(e.Chart, e.ChartGraphics, s, Threshold2Value, Threshold2OverlayDirection, lsArea2, ls2);
                                    }
                                    if (ShowThreshold && ThresholdValue > 0)
                                    {
                                        ThresholdLineHelper.DrawSeries(e.Chart, e.ChartGraphics, s, ThresholdValue, ThresholdOverlayDirection, lsArea1, ls1);
                                    }
                                }
                                else if (s.Type == SeriesChartType.Area || s.Type == SeriesChartType.SplineArea)
                                {
                                    // Area-type series use a flat, ungradiented fill in the
                                    // overlay colour instead of a band. Other series types get no
                                    // overlay at all.
                                    AreaStyle lsArea1 = new AreaStyle(c, Color.Empty, GradientType.None);
                                    AreaStyle lsArea2 = new AreaStyle(c2, Color.Empty, GradientType.None);

                                    if (ShowThreshold2 && Threshold2Value > 0)
                                    {
                                        ThresholdLineHelper.DrawSeries(e.Chart, e.ChartGraphics, s, Threshold2Value, Threshold2OverlayDirection, lsArea2, ls2);
                                    }
                                    if (ShowThreshold && ThresholdValue > 0)
                                    {
                                        ThresholdLineHelper.DrawSeries(e.Chart, e.ChartGraphics, s, ThresholdValue, ThresholdOverlayDirection, lsArea1, ls1);
                                    }
                                }
                            }
                            catch
                            { }
                        }
                    }
                }
            }
        }
        #endregion

        #region Reload
        /// <summary>
        /// Visible sources currently charted; null rather than empty when none are visible.
        /// </summary>
        protected List<IProjectDashboardSource> sources;

        /// <summary>
        /// Convenience overload that keeps the current zoom.
        /// </summary>
        public virtual void Reload(IProjectDashboardSource source)
        {
            Reload(source, false);
        }

        /// <summary>
        /// Records the single source. When no list exists yet, it starts one containing that
        /// source, then routes everything through the list overload.
        /// </summary>
        public virtual void Reload(IProjectDashboardSource source, bool resetZoom)
        {
            this.source = source;

            if( source != null && sources == null )
            {
                sources = new List<IProjectDashboardSource>();
                sources.Add( source );
            }

            // The field is passed as the new list, so the list overload rebuilds it from itself
            // and drops any source that has become invisible.
            Reload(sources, resetZoom);
        }

        public void Reload(List<IProjectDashboardSource> sources)
        {
            Reload(sources, false);
        }

        /// <summary>
        /// Normalizes the source state, then calls the virtual Reload(bool). The list is always
        /// non-empty or null, a single visible source is promoted to `source`, and an invisible
        /// `source` is cleared.
        /// </summary>
        public void Reload(List<IProjectDashboardSource> sources, bool resetZoom)
        {
            // Going from one source to several clears the single source, so hit tests map points
            // to list entries instead of returning the old source.
            if (this.sources != null && this.sources.Count == 1 && sources != null && sources.Count > 1)
            {
                source = null;
            }

            if (sources != null)
            {
                // A new list is built, so the caller's list is never modified. Inside the loop,
                // `source` is the loop variable, which hides the field.
                this.sources = new List<IProjectDashboardSource>();
                foreach (IProjectDashboardSource source in sources)
                {
                    //If the source is visible then add it
                    if (IsSourceVisible(source))
                    {
                        this.sources.Add(source);
                    }
                }
                // An empty result becomes null, which later checks rely on.
                if (this.sources.Count == 0)
                    this.sources = null;
            }
            else
                this.sources = null;

            if (source != null && !IsSourceVisible(source))
            {
                source = null;
            }

            // With exactly one visible source, it becomes the single source even when none was
            // set.
            if (this.sources != null && this.sources.Count == 1)
            {
                source = this.sources[0];
            }

            // A visible single source with no list, for example when a null list was passed, gets
            // a one-element list so subclasses can always iterate `sources`.
            if (source != null)
            {
                if (this.sources == null || this.sources.Count == 0)
                {
                    this.sources = new List<IProjectDashboardSource>();
                    this.sources.Add( source );
                }
            }

            SendTitleChangedEvent();
            //We cannot call the virtual function Reload because in managedproject RowCount is calling internally ReLoad. So calling this 
            //forces us to use RowCount before calling Reload in Monitorcontrol. Hence Sharepoint monitor and other was not getting refreshed
            //because of this.
            Reload(resetZoom);
        }

        /// <summary>
        /// Hook the subclass overrides to rebuild series. resetZoom tells it whether to discard the
        /// current X axis view. The base implementation only announces a possible title change.
        /// </summary>
        protected virtual void Reload(bool resetZoom)
        {
            SendTitleChangedEvent();
        }
        #endregion
        #region GetHeight
        /// <summary>
        /// Empty by default; the title used by listeners and by printing when there is no print
        /// dialog title.
        /// </summary>
        public virtual string GetTitle()
        {
            return string.Empty;
        }        

        /// <summary>
        /// Uses FIXED, so the suggestion is ignored and the stored PreferredMinimumHeight is
        /// returned.
        /// </summary>
        public virtual int GetPreferredHeight(int suggestedHeight)
        {
            return GetPreferredHeight(ChartSizeType.FIXED, suggestedHeight);
        }

        public virtual int GetPreferredWidth(int suggestedWidth)
        {
            return GetPreferredWidth(ChartSizeType.FIXED, suggestedWidth);
        }
        #endregion
        #endregion

        /// <summary>
        /// Every change refreshes the zoom buttons, because their enabled state compares MaxItems
        /// with ItemCount.
        /// </summary>
        protected virtual int MaxItems { get { return maxItems; } set { maxItems = value; UpdateZoomButtons(); } }

        /// <summary>
        /// Uses the number of sources as the item count; subclasses that chart more items per
        /// source call the two-argument form.
        /// </summary>
        protected virtual void UpdateZoom(bool resetZoom)
        {
            int count = 0;
            if (sources != null)
                count = sources.Count;
            UpdateZoom(resetZoom, count);
        }

        /// <summary>
        /// Leaves a user zoom alone unless resetZoom is set. With MaxItems 3 and 10 items the view
        /// becomes 0 to 3; with 3 or fewer items the zoom is reset. ItemCount is stored either way
        /// and refreshes the buttons.
        /// </summary>
        protected virtual void UpdateZoom(bool resetZoom, int itemCount)
        {
            if (resetZoom || !Chart.ChartAreas[0].AxisX.View.IsZoomed)
            {
                if (MaxItems < itemCount)
                    Chart.ChartAreas[0].AxisX.View.Zoom(0, MaxItems);
                else
                    Chart.ChartAreas[0].AxisX.View.ZoomReset(0);
            }
            ItemCount = itemCount;
        }

        /// <summary>
        /// Setting it refreshes the zoom buttons. PrintItemsPerPage and PrintPage use it as the
        /// total item count.
        /// </summary>
        protected virtual int ItemCount
        {
            get { return itemCount; }
            set
            {
                itemCount = value;
                UpdateZoomButtons();
            }
        }

        /// <summary>
        /// Current X axis view width as an integer, or 1 when there is no chart.
        /// </summary>
        protected virtual int ViewSize
        {
            get
            {
                if (Chart != null)
                    return (int)Chart.ChartAreas[0].AxisX.View.Size;
                return 1;
            }
        }

        #region Events

        /// <summary>
        /// These helpers raise their events only when something is subscribed.
        /// </summary>
        protected void SendPreferredHeightChangedEvent()
        {
            if (PreferredHeightChanged != null)
                PreferredHeightChanged(this, EventArgs.Empty);
        }

        protected void SendPreferredWidthChangedEvent()
        {
            if (PreferredWidthChanged != null)
                PreferredWidthChanged(this, EventArgs.Empty);
        }

        protected void SendTitleChangedEvent()
        {
            if (TitleChanged != null)
                TitleChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Menus

        /// <summary>
        /// Inserts items from index 3, right after the designer's Open Viewer, Show in Viewer and
        /// separator. With drill down and timeline both on, it inserts five items and reaches index
        /// 8.
        /// </summary>
        protected virtual int AddContextMenuItems()
        {
            int i = 3;
            if (SupportDrillDown)
            {
                drillDownToolStripMenuItem.Image = DashBoard.Properties.Resources.IndentIcon;
                drillDownToolStripMenuItem.Text = "Drill down";
                drillDownToolStripMenuItem.TextImageRelation = TextImageRelation.ImageAboveText;
                drillDownToolStripMenuItem.Click += new EventHandler(drillDownToolStripMenuItem_Click);
                contextMenuStrip1.Items.Insert(i++, drillDownToolStripMenuItem);

                drillOutToolStripMenuItem.Image = DashBoard.Properties.Resources.OutdentIcon;
                drillOutToolStripMenuItem.Text = "Drill out";
                drillOutToolStripMenuItem.TextImageRelation = TextImageRelation.ImageAboveText;
                drillOutToolStripMenuItem.Click += new EventHandler(drillOutToolStripMenuItem_Click);
                contextMenuStrip1.Items.Insert(i++, drillOutToolStripMenuItem);

                contextMenuStrip1.Items.Insert(i++, separator1);

            }
            if (IsTimeline)
            {
                configureTimelineToolStripMenuItem.Text = "Configure Timeline";
                configureTimelineToolStripMenuItem.Click += new EventHandler(configureTimelineToolStripMenuItem_Click);
                contextMenuStrip1.Items.Insert(i++, configureTimelineToolStripMenuItem);

                contextMenuStrip1.Items.Insert(i++, separator2);
            }
            // The returned value is the next free index plus two.
            i += 2;
            return i;
        }

        /// <summary>
        /// The drill-out button goes first on the toolbar, ahead of Options.
        /// </summary>
        protected virtual void AddToolStripItems()
        {
            if (SupportDrillDown)
            {
                drillOutToolStripButton.Image = DashBoard.Properties.Resources.OutdentIcon;
                drillOutToolStripButton.Text = "Drill out";
                drillOutToolStripButton.TextImageRelation = TextImageRelation.ImageBeforeText;
                drillOutToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                drillOutToolStripButton.Click += new EventHandler(drillOutToolStripMenuItem_Click);
                toolStrip1.Items.Insert(0, drillOutToolStripButton);
            }
        }

        /// <summary>
        /// Runs on every opening of the menu, from either the right-click or the Options button. It
        /// captures the source under the mouse for the viewer items and shows only the options the
        /// current chart type supports.
        /// </summary>
        protected virtual void ContextMenuOpening(object sender, CancelEventArgs e)
        {
            contextMenuSource = GetHitTestSource();
            if (contextMenuSource != null)
            {
                openViewerToolStripMenuItem.Enabled = true;
                // The item text names the source's data manager, so the user sees which project
                // will open.
                openViewerToolStripMenuItem.Text = "View '" + contextMenuSource.DMP.ToString() + "'";
            }
            else
            {
                openViewerToolStripMenuItem.Enabled = false;
            }
            drawingStyleToolStripComboBox.Visible = SupportDrawingStyles;
            pieDrawingStyleToolStripComboBox.Visible = SupportPieDrawingStyles;
            truncateToolStripMenuItem.Visible = SupportTruncate;
            interlacedXToolStripMenuItem.Visible = SupportInterlacedX;
            interlacedYToolStripMenuItem.Visible = SupportInterlacedY;
            combineValuesToolStripMenuItem.Visible = SupportCombineValues;
            combineValuesToolStripSeparator.Visible = SupportCombineValues;
            limitWidthToScreenToolStripMenuItem.Visible = SupportLimitWidth;
            limitWidthToScreenToolStripSeparator.Visible = SupportLimitWidth;

            showLegendToolStripMenuItem.Visible = SupportLegend;

            showAnnotationsToolStripMenuItem.Visible = SupportAnnotations;
           
            showValuesToolStripMenuItem.Visible = SupportValues;
        }

        /// <summary>
        /// Uses the source captured when the menu opened. OpenViewer returns without acting when
        /// that is null.
        /// </summary>
        private void openViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenViewer(contextMenuSource);
        }

        //Show in viewer is no longer supported.
        private void showInViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowInViewer(contextMenuSource);
        }

        /// <summary>
        /// Delegates to the chart library's built-in Save As command. Failures are logged and shown
        /// to the user rather than thrown.
        /// </summary>
        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                Chart.UI.Commands.FindCommand(ChartCommandType.SaveAs).Execute();
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
                MessageBoxes.GenericException(this, "Save operation failed", ex.Message);
            }
        }

        /// <summary>
        /// Same pattern, using the chart library's copy-to-clipboard command.
        /// </summary>
        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                Chart.UI.Commands.FindCommand(ChartCommandType.CopyToClipboard).Execute();
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
                MessageBoxes.GenericException(this, "Copy to clipboard failed", ex.Message);
            }
        }

        /// <summary>
        /// Virtual so subclasses can intercept the click itself, not only DrillDown and DrillOut.
        /// </summary>
        protected virtual void drillDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DrillDown();
        }

        protected virtual void drillOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DrillOut();
        }


        protected virtual void configureTimelineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureTimeline();
        }

        /// <summary>
        /// These items use CheckOnClick, so by the time Click fires the check mark already shows
        /// the new state, and the handler forwards it.
        /// </summary>
        private void autosizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureAutoSize(autosizeToolStripMenuItem.Checked);
        }

        private void showLegendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureLegend(showLegendToolStripMenuItem.Checked);
        }

        private void showValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureShowValues(showValuesToolStripMenuItem.Checked);
        }

        private void showAnnotationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureShowAnnotations(showAnnotationsToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Truncation, like the interlace options below, is only a flag or axis setting until the
        /// subclass rebuilds, so each handler reloads while keeping the zoom.
        /// </summary>
        private void truncateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureTruncateLabels(truncateToolStripMenuItem.Checked);
            Reload(false);
        }

        private void interlacedXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureInterlacedX(interlacedXToolStripMenuItem.Checked);
            Reload(false);
        }

        private void interlacedYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureInterlacedY(interlacedYToolStripMenuItem.Checked);
            Reload(false);
        }

        private void enable3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Configure3D(enable3DToolStripMenuItem.Checked);
        }

        private void pieDrawingStyleToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigurePieDrawingStyle((string)pieDrawingStyleToolStripComboBox.SelectedItem);
        }

        private void drawingStyleToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigureDrawingStyle((string)drawingStyleToolStripComboBox.SelectedItem);
        }

        /// <summary>
        /// Combining values or limiting width changes the number or layout of items, so these
        /// reload with the zoom reset.
        /// </summary>
        private void combineValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureCombineValues(combineValuesToolStripMenuItem.Checked);
            Reload(true);
        }

        private void limitWidthToScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureLimitWidth(limitWidthToScreenToolStripMenuItem.Checked);
            Reload( true );
        }

        /// <summary>
        /// Hides or shows the Open Viewer item together with its separator.
        /// </summary>
        public bool ShowOpenViewerOption
        {
            set
            {
                openViewerToolStripMenuItem.Visible = value;
                openViewerToolStripSeparator.Visible = value;
            }
        }

        /// <summary>
        /// Server-hosted projects open by server resource and local ones by file name; a null
        /// source does nothing.
        /// </summary>
        protected virtual void OpenViewer(IProjectDashboardSource source)
        {
            if (source == null) return;

            if (source.DMP.IsServerResource())
            {
                DashboardOrganiserForm.Instance.OpenProjectFile(source.DMP.GetServerResource());
            }
            else
            {
                List<string> files = new List<string>();
                files.Add(source.DMP.FileName);
                DashboardOrganiserForm.Instance.OpenProjectFiles(files);
            }
        }

        /// <summary>
        /// Opens the project at the task identified by its unique ID.
        /// </summary>
        protected virtual void OpenViewerTask(IProjectDashboardSource source, DMPTask task)
        {
            if (source == null) return;

            if (source.DMP.IsServerResource())
            {
                DashboardOrganiserForm.Instance.OpenProjectFileTask(source.DMP.GetServerResource(), (uint)task.TaskUniqueID);
            }
            else
            {
                List<string> files = new List<string>();
                files.Add(source.DMP.FileName);
                DashboardOrganiserForm.Instance.OpenProjectFileTask(files, (uint)task.TaskUniqueID);
            }
        }

        /// <summary>
        /// Collects one entry per source, a server URL descriptor for server projects and a file
        /// name for local ones, and opens them all at the resource's unique ID. An empty or null
        /// list does nothing.
        /// </summary>
        protected virtual void OpenViewerResource(List<IProjectDashboardSource> sources, DMPResource resource)
        {
            if (sources == null || sources.Count == 0) return;
            
            List<string> files = new List<string>();
            foreach (IProjectDashboardSource source in sources)
            {
                if (source.DMP.IsServerResource())
                {
                    ServerURL su = new ServerURL(source.DMP.GetServerResource());
                    files.Add(su.ServerUrlDescriptor);
                }
                else
                {
                    files.Add(source.DMP.FileName);
                }
            }
            DashboardOrganiserForm.Instance.OpenProjectFileResource(files, (uint)resource.ResourceUniqueID);
        }

        /// <summary>
        /// The owning project monitor shows the filtered task view itself when there is one.
        /// Otherwise the files are opened in the organiser with the filter; the true flag marks the
        /// task variant, and the resource variant below passes false.
        /// </summary>
        protected virtual void OpenViewerTaskFilter(List<IProjectDashboardSource> sources, ProjectFilter filter)
        {
            if (sources == null || sources.Count == 0) return;

            if (OwnerMonitor != null && OwnerMonitor is MonitorControlProjectBase)
            {
                ((MonitorControlProjectBase)OwnerMonitor).ShowFilteredTaskInfo(filter);
            }
            else
            {
                List<string> files = new List<string>();
                foreach (IProjectDashboardSource source in sources)
                {
                    if (source.DMP.IsServerResource())
                    {
                        ServerURL su = new ServerURL(source.DMP.GetServerResource());
                        files.Add(su.ServerUrlDescriptor);
                    }
                    else
                    {
                        files.Add(source.DMP.FileName);
                    }
                }
                DashboardOrganiserForm.Instance.OpenProjectFileFiltered(files, filter, true);
            }
        }

        protected virtual void OpenViewerResourceFilter(List<IProjectDashboardSource> sources, ProjectFilter filter)
        {
            if (sources == null || sources.Count == 0) return;

            if (OwnerMonitor != null && OwnerMonitor is MonitorControlProjectBase)
            {
                ((MonitorControlProjectBase)OwnerMonitor).ShowFilteredResourceInfo(filter);
            }
            else
            {
                List<string> files = new List<string>();
                foreach (IProjectDashboardSource source in sources)
                {
                    if (source.DMP.IsServerResource())
                    {
                        ServerURL su = new ServerURL(source.DMP.GetServerResource());
                        files.Add(su.ServerUrlDescriptor);
                    }
                    else
                    {
                        files.Add(source.DMP.FileName);
                    }
                }
                DashboardOrganiserForm.Instance.OpenProjectFileFiltered(files, filter, false);
            }
        }

        /// <summary>
        /// Same routing as OpenViewer; only the hidden Show in Viewer item calls it.
        /// </summary>
        protected virtual void ShowInViewer(IProjectDashboardSource source)
        {
            if (source == null) return;
        
            if (source.DMP.IsServerResource())
            {
                DashboardOrganiserForm.Instance.OpenProjectFile(source.DMP.GetServerResource());
            }
            else
            {
                List<string> files = new List<string>();
                files.Add(source.DMP.FileName);
                DashboardOrganiserForm.Instance.OpenProjectFiles(files);
            }
        }

        /// <summary>
        /// An empty or null file list does nothing.
        /// </summary>
        protected virtual void ShowInViewer(List<string> files)
        {
            if (files == null || files.Count == 0) return;

            DashboardOrganiserForm.Instance.OpenProjectFiles(files);
        }

        /// <summary>
        /// Empty hooks that subclasses supporting drill down override.
        /// </summary>
        protected virtual void DrillDown() { }
        protected virtual void DrillOut() { }

        /// <summary>
        /// Uses the current Truncate labels option.
        /// </summary>
        protected string GetSourceTitle(IProjectDashboardSource s)
        {
            return GetSourceTitle(s, TruncateLabels);

        }
        /// <summary>
        /// The title is the project file name without its extension; with truncation,
        /// CommonFunctions shortens it to 20 characters.
        /// </summary>
        protected string GetSourceTitle(IProjectDashboardSource s, bool truncate)
        {
            string title = ObraRo.IOServices.GetFileNameWithoutExtension(s.DMP.FileName);
            if (truncate)
                return CommonFunctions.GetTruncatedString(title, 20, true);
            else
                return title;

        }

        /// <summary>
        /// Finds which source the mouse is over. A single source or a one-entry list wins
        /// regardless of position. Otherwise the hit point's index selects a source, which assumes
        /// one data point per source in source order.
        /// </summary>
        protected virtual IProjectDashboardSource GetHitTestSource()
        {
            if (Chart == null) return null;

            // The hit test runs before the early returns, so its cost is paid even when a single
            // source decides the result.
            Point mp = Chart.PointToClient(Control.MousePosition);
            HitTestResult result = Chart.HitTest(mp.X, mp.Y);

            if (source != null)
                return source;

            if (sources != null)
            {
                if (sources.Count == 1)
                {
                    return sources[0];
                }
                else if (result.ChartElementType == ChartElementType.DataPoint || result.ChartElementType == ChartElementType.Annotation)
                {
                    // An index outside the list, or a hit on anything other than a point or an
                    // annotation, gives null.
                    if (result.PointIndex >= 0 && result.PointIndex < sources.Count)
                    {
                        return sources[result.PointIndex];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Default gives no hand cursor; subclasses return true for points that react to a click.
        /// </summary>
        protected virtual bool ShowHandCursor(HitTestResult result)
        {
            return false;
        }

        /// <summary>
        /// Restores every point to no hatch and a 1-pixel border, the normal state the mouse-over
        /// highlight departs from.
        /// </summary>
        protected virtual void ResetHighlight()
        {
            foreach (Series s in Chart.Series)
            {
                foreach (DataPoint p in s.Points)
                {
                    p.BackGradientEndColor = Color.White;
                    p.BackHatchStyle = ChartHatchStyle.None;
                    p.BorderWidth = 1;
                }
            }
        }

        #endregion

        #region Configuration
        /// <summary>
        /// Autosize is off after Initialize, even though the designer checks it.
        /// </summary>
        protected virtual void ConfigureAutoSize()
        {
            ConfigureAutoSize(false);
        }
        /// <summary>
        /// Raises PreferredHeightChanged so the container re-asks GetPreferredHeight with the new
        /// autosize state, then refreshes both button groups.
        /// </summary>
        protected virtual void ConfigureAutoSize(bool autosize)
        {
            autosizeToolStripMenuItem.Checked = autosize;

            SendPreferredHeightChangedEvent();

            UpdateHeightButtons();
            UpdateWidthButtons();
        }

        /// <summary>
        /// Each parameterless Configure overload re-applies the menu item's current state. Each
        /// bool overload sets the check mark first, so the menu and the chart stay in step when
        /// Restore calls it.
        /// </summary>
        protected virtual void ConfigureLegend()
        {
            ConfigureLegend(showLegendToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Enables or disables every legend on the chart.
        /// </summary>
        protected virtual void ConfigureLegend(bool showLegend)
        {
            showLegendToolStripMenuItem.Checked = showLegend;
            if (Chart != null)
            {
                foreach (Legend l in Chart.Legends)
                {
                    l.Enabled = showLegend;
                }
            }
        }

        protected virtual void ConfigureShowValues()
        {
            ConfigureShowValues(showValuesToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Turns value labels on or off for every series.
        /// </summary>
        protected virtual void ConfigureShowValues(bool showValues)
        {
            showValuesToolStripMenuItem.Checked = showValues;
            if (Chart != null)
            {
                foreach (Series s in Chart.Series)
                {
                    s.ShowLabelAsValue = showValues;
                }
            }
        }

        protected virtual void ConfigureShowAnnotations()
        {
            ConfigureShowAnnotations(showAnnotationsToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Shows or hides every annotation on the chart.
        /// </summary>
        protected virtual void ConfigureShowAnnotations(bool showAnnotations)
        {
            showAnnotationsToolStripMenuItem.Checked = showAnnotations;
            if (Chart != null)
            {
                foreach (Annotation anno in Chart.Annotations)
                {
                    anno.Visible = showAnnotations;
                }
            }
        }

        protected virtual void ConfigureTruncateLabels()
        {
            ConfigureTruncateLabels(truncateToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Only records the flag; labels change once the subclass rebuilds through GetSourceTitle.
        /// </summary>
        protected virtual void ConfigureTruncateLabels(bool truncateLabels)
        {
            truncateToolStripMenuItem.Checked = truncateLabels;
            TruncateLabels = truncateLabels;
        }

        protected virtual void ConfigureInterlacedX()
        {
            ConfigureInterlacedX(interlacedXToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Interlaced bands on both axes use the same fixed colour.
        /// </summary>
        protected virtual void ConfigureInterlacedX(bool interlaced)
        {
            interlacedXToolStripMenuItem.Checked = interlaced;

            if (Chart != null)
            {
                foreach (ChartArea ca in Chart.ChartAreas)
                {
                    ca.AxisX.Interlaced = interlaced;
                    ca.AxisX.InterlacedColor = Color.FromArgb(200, 188, 161);
                }
            }
        }

        protected virtual void ConfigureInterlacedY()
        {
            ConfigureInterlacedY(interlacedYToolStripMenuItem.Checked);
        }

        protected virtual void ConfigureInterlacedY(bool interlaced)
        {
            interlacedYToolStripMenuItem.Checked = interlaced;

            if (Chart != null)
            {
                foreach (ChartArea ca in Chart.ChartAreas)
                {
                    ca.AxisY.Interlaced = interlaced;
                    ca.AxisY.InterlacedColor = Color.FromArgb(200, 188, 161);
                }
            }
        }

        protected virtual void ConfigureCombineValues()
        {
            ConfigureCombineValues(combineValuesToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Only records the flag; the subclass reads CombineValues on its next Reload.
        /// </summary>
        protected virtual void ConfigureCombineValues(bool combineValues)
        {
            combineValuesToolStripMenuItem.Checked = combineValues;
            CombineValues = combineValues;
        }

        protected virtual void ConfigureLimitWidth()
        {
            ConfigureLimitWidth(limitWidthToScreenToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Always re-enables autosize, so turning the width limit on or off recomputes the height
        /// through the VERTICAL_MINIMAL rules.
        /// </summary>
        protected virtual void ConfigureLimitWidth(bool limitWidth)
        {
            limitWidthToScreenToolStripMenuItem.Checked = limitWidth;
            LimitWidth = limitWidth;
            ConfigureAutoSize(true);
        }

        protected virtual void Configure3D()
        {
            Configure3D(enable3DToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Applies to every chart area, not just the first.
        /// </summary>
        protected virtual void Configure3D(bool enable3D)
        {
            enable3DToolStripMenuItem.Checked = enable3D;

            if (Chart != null)
            {
                foreach (ChartArea ca in Chart.ChartAreas)
                {
                    ca.Area3DStyle.Enable3D = enable3D;
                }
            }
        }



        protected virtual void ConfigurePieDrawingStyle()
        {
            ConfigurePieDrawingStyle("Concave");
        }

        /// <summary>
        /// A null style, which comes from a combo box with no selection, becomes "Concave". Setting
        /// SelectedItem can raise SelectedIndexChanged, whose handler calls back with the same
        /// string. That nested call finds the item already selected, so the recursion stops there.
        /// </summary>
        protected virtual void ConfigurePieDrawingStyle(string style)
        {
            if (style == null) style = "Concave";

            pieDrawingStyleToolStripComboBox.SelectedItem = style;
            if (Chart != null)
            {
                foreach (Series s in Chart.Series)
                {
                    // Only pie and doughnut series take the pie style; other series are left as
                    // they are.
                    if (s.Type == SeriesChartType.Pie ||
                         s.Type == SeriesChartType.Doughnut)
                        s["PieDrawingStyle"] = style;
                }
            }
        }

        protected virtual void ConfigureDrawingStyle()
        {
            ConfigureDrawingStyle("Cylinder");
        }

        /// <summary>
        /// Same pattern as the pie style, defaulting to "Cylinder" and skipping scorecard, pie and
        /// doughnut series.
        /// </summary>
        protected virtual void ConfigureDrawingStyle(string style)
        {
            if (style == null) style = "Cylinder";

            drawingStyleToolStripComboBox.SelectedItem = style;
            if (Chart != null)
            {
                foreach (Series s in Chart.Series)
                {
                    if (s.ChartType != "Scorecard" && s.Type != SeriesChartType.Pie &&
                         s.Type != SeriesChartType.Doughnut )
                        s["DrawingStyle"] = style;
                }
            }
        }

        /// <summary>
        /// Caps bar and column widths at 60 pixels so a few items do not turn into very wide
        /// blocks.
        /// </summary>
        protected virtual void ConfigureMaxWidth()
        {
            ConfigureMaxWidth(60);
        }

        protected virtual void ConfigureMaxWidth(int maxWidth)
        {
            if (Chart != null)
            {
                foreach (Series s in Chart.Series)
                {
                    switch (s.Type)
                    {
                        case SeriesChartType.Bar:
                        case SeriesChartType.StackedBar:
                        case SeriesChartType.StackedBar100:
                        case SeriesChartType.Column:
                        case SeriesChartType.StackedColumn:
                        case SeriesChartType.StackedColumn100:
                            s["MaxPixelPointWidth"] = maxWidth.ToString();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Setting it forces both zoom buttons to the given state. UpdateZoomButtons later applies
        /// the item-count rules on top of it.
        /// </summary>
        public bool EnableZoom { get { return enableZoom; } set { enableZoom = value; zoomInToolStripButton.Enabled = value; zoomOutToolStripButton.Enabled = value; } }

        private void zoomInToolStripButton_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void zoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        /// <summary>
        /// Zoom in needs more than one item allowed and more than one item present. Zoom out needs
        /// more items than are shown: with MaxItems 3 and ItemCount 10, both buttons are enabled.
        /// </summary>
        protected virtual void UpdateZoomButtons()
        {
            zoomInToolStripButton.Enabled = EnableZoom && maxItems > 1 && ItemCount > 1;
            zoomOutToolStripButton.Enabled = EnableZoom && maxItems < ItemCount;
        }

        /// <summary>
        /// Timeline charts narrow the date view. Category charts show one item fewer per view.
        /// </summary>
        protected virtual void ZoomIn()
        {
            if (IsTimeline)
            {
                if (!Chart.ChartAreas[0].AxisX.View.IsZoomed)
                {
                    // The first zoom shows the first half of the data's date range, so a 30-day
                    // range shows its first 15 days. Each later zoom halves the view size, keeping
                    // its start.
                    double position = startDate.ToOADate();
                    double view = position + (finishDate.ToOADate() - position) * 0.5;
                    Chart.ChartAreas[0].AxisX.View.Zoom(position, view);
                }
                else
                {
                    Chart.ChartAreas[0].AxisX.View.Size *= 0.5;
                }
                Reload(true);
            }
            else
            {
                // MaxItems is first clamped to the item count so one press has a visible effect:
                // with 5 items and MaxItems 8 it becomes 5, then 4. It never goes below 1.
                if (MaxItems > ItemCount)
                {
                    MaxItems = ItemCount;
                }
                if (MaxItems > 1)
                {
                    MaxItems--;
                    Reload(true);
                }
            }
        }

        /// <summary>
        /// A timeline view doubles in size and resets fully once it covers the whole
        /// start-to-finish range. Category charts show one more item, up to the item count. Either
        /// way the chart reloads with the zoom reset.
        /// </summary>
        protected virtual void ZoomOut()
        {
            if (IsTimeline)
            {
                Chart.ChartAreas[0].AxisX.View.Size *= 2;
                if (EndVisibleDate >= finishDate && StartVisibleDate <= startDate)
                {
                    Chart.ChartAreas[0].AxisX.View.ZoomReset(0);
                }

            }
            else
            {
                if (MaxItems < ItemCount)
                {
                    MaxItems++;
                }
            }
            Reload(true);
        }

        /// <summary>
        /// 10% of the chart width, so a 600-pixel chart steps by 60. It is 50 when there is no
        /// chart.
        /// </summary>
        int WidthChangeIncrement
        {
            get
            {
                if (Chart != null)
                    return (int)(Chart.Width * 0.1);
                else
                    return 50;
            }
        }

        /// <summary>
        /// Width minus 20, so the preferred width can never be pushed below what already fits in
        /// the control.
        /// </summary>
        protected int MinimumWidth
        {
            get { return Width - 20; }
        }


        private void increaseWidthToolStripButton_Click(object sender, EventArgs e)
        {
            IncreaseWidth();
        }

        private void decreaseWidthToolStripButton_Click(object sender, EventArgs e)
        {
            DecreaseWidth();
        }

        /// <summary>
        /// Both buttons appear only for charts that support limiting width. Both are disabled while
        /// the width limit is on.
        /// </summary>
        private void UpdateWidthButtons()
        {
            decreaseWidthToolStripButton.Visible = SupportLimitWidth;
            increaseWidthToolStripButton.Visible = SupportLimitWidth;

            decreaseWidthToolStripButton.Enabled = Chart != null && !LimitWidth && PreferredMinimumWidth > Width;
            increaseWidthToolStripButton.Enabled = Chart != null && !LimitWidth && PreferredMinimumWidth < MaximumWidth;
        }

        /// <summary>
        /// An unset width, or one already narrower than the control, is first rebased to the wider
        /// of the control and the chart, minus 20. With a control 800 wide, a chart 780 wide and
        /// -1: rebased to 780, then 780 + 78 = 858, capped at 4000.
        /// </summary>
        protected virtual void IncreaseWidth()
        {
            if (Chart == null) return;

            if (PreferredMinimumWidth == -1 || PreferredMinimumWidth < Width - 20)
                PreferredMinimumWidth = Math.Max(Width, Chart.Width) - 20;

            PreferredMinimumWidth += WidthChangeIncrement;
            if (PreferredMinimumWidth > MaximumWidth)
                PreferredMinimumWidth = MaximumWidth;

            // The container re-lays out before the subclass rebuilds at the new width.
            SendPreferredWidthChangedEvent();

            UpdateWidthButtons();

            Reload(false);
        }

        /// <summary>
        /// An unset width starts from the control width minus 20. With a control 800 wide, a chart
        /// 880 wide and a preferred width of 900, the step is 88, giving 812, which is above the
        /// 780 floor.
        /// </summary>
        protected virtual void DecreaseWidth()
        {
            if (Chart == null) return;

            if (PreferredMinimumWidth == -1)
                PreferredMinimumWidth = Width - 20;

            PreferredMinimumWidth -= WidthChangeIncrement;
            if (PreferredMinimumWidth < MinimumWidth)
                PreferredMinimumWidth = MinimumWidth;

            SendPreferredWidthChangedEvent();
            UpdateWidthButtons();

            Reload(false);
        }

        /// <summary>
        /// Shared pixel step for both height buttons.
        /// </summary>
        static int HeightChangeIncrement = 30;

        private void increaseHeightToolStripButton_Click(object sender, EventArgs e)
        {
            IncreaseHeight();
        }

        private void decreaseHeightToolStripButton_Click(object sender, EventArgs e)
        {
            DecreaseHeight();
        }

        /// <summary>
        /// A button is disabled once its limit is reached.
        /// </summary>
        protected virtual void UpdateHeightButtons()
        {
            decreaseHeightToolStripButton.Enabled = PreferredMinimumHeight > MinimumHeight;
            increaseHeightToolStripButton.Enabled = PreferredMinimumHeight < MaximumHeight;
        }

        /// <summary>
        /// Each press adds 30 pixels: 280 becomes 310, and the result is capped at 2000.
        /// </summary>
        protected virtual void IncreaseHeight()
        {
            PreferredMinimumHeight += HeightChangeIncrement;
            if (PreferredMinimumHeight > MaximumHeight)
                PreferredMinimumHeight = MaximumHeight;


            // A manual height turns autosize off, so the next GetPreferredHeight keeps this value.
            // Autosize also raises the height event, so listeners hear it twice here.
            ConfigureAutoSize(false);
            SendPreferredHeightChangedEvent();

            UpdateHeightButtons();
            Reload(false);
        }

        /// <summary>
        /// Each press removes 30 pixels with a floor of 50, and autosize is turned off the same
        /// way.
        /// </summary>
        protected virtual void DecreaseHeight()
        {
            PreferredMinimumHeight -= HeightChangeIncrement;
            if (PreferredMinimumHeight < MinimumHeight)
                PreferredMinimumHeight = MinimumHeight;

            ConfigureAutoSize(false);
            SendPreferredHeightChangedEvent();
            UpdateHeightButtons();
            Reload(false);
        }

        /// <summary>
        /// The area whose X axis carries dates. A chart that uses a different area name must
        /// override this, or TimelineAxis fails.
        /// </summary>
        protected virtual string TimelineChartAreaName
        {
            get
            {
                return "Default";
            }
        }

        /// <summary>
        /// Looks the area up by name on each access.
        /// </summary>
        protected virtual Axis TimelineAxis
        {
            get
            {
                return Chart.ChartAreas[TimelineChartAreaName].AxisX;
            }
        }


        /// <summary>
        /// Reading and writing pass through to the timeline axis's label format. Off a timeline the
        /// value reads as empty and writes are ignored.
        /// </summary>
        protected virtual string DateFormat
        {
            get
            {
                if (IsTimeline && Chart != null)
                {
                    return TimelineAxis.LabelStyle.Format;
                }
                else
                    return string.Empty;
            }
            set
            {
                if (IsTimeline && Chart != null)
                {
                    TimelineAxis.LabelStyle.Format = value;
                }
            }
        }

        private IntervalUnits timelineUnits;
        /// <summary>
        /// Setting the units or the count immediately reapplies both to the axis, grid and labels.
        /// </summary>
        protected IntervalUnits TimelineUnits
        {
            get
            {
                return timelineUnits;
            }
            set
            {
                timelineUnits = value;
                UpdateTimelineUnitsAndCount();
            }
        }

        protected int TimelineUnitCount
        {
            get { return timelineUnitCount; }
            set
            {
                timelineUnitCount = value;
                UpdateTimelineUnitsAndCount();
            }
        }

        /// <summary>
        /// Auto hands the intervals back to the chart library with a count of 0. Days, Weeks,
        /// Months and Years use TimelineUnitCount of that unit.
        /// </summary>
        protected virtual void UpdateTimelineUnitsAndCount()
        {
            DateTimeIntervalType type = DateTimeIntervalType.Auto;
            int unitCount = 0;

            switch (TimelineUnits)
            {
                case IntervalUnits.Auto:
                    type = DateTimeIntervalType.Auto;
                    unitCount = 0;
                    break;
                case IntervalUnits.Days:
                    type = DateTimeIntervalType.Days;
                    unitCount = TimelineUnitCount;
                    break;
                case IntervalUnits.Weeks:
                    type = DateTimeIntervalType.Weeks;
                    unitCount = TimelineUnitCount;
                    break;
                case IntervalUnits.Months:
                    type = DateTimeIntervalType.Months;
                    unitCount = TimelineUnitCount;
                    break;
                case IntervalUnits.Years:
                    type = DateTimeIntervalType.Years;
                    unitCount = TimelineUnitCount;
                    break;
            }

            // The same type and count are applied as interval and as offset on the axis, its major
            // grid and its labels, keeping ticks, grid lines and labels aligned.
            TimelineAxis.IntervalType = type;
            TimelineAxis.Interval = unitCount;

            TimelineAxis.IntervalOffsetType = type;
            TimelineAxis.IntervalOffset = unitCount;

            TimelineAxis.MajorGrid.IntervalType = type;
            TimelineAxis.MajorGrid.Interval = unitCount;

            TimelineAxis.MajorGrid.IntervalOffsetType = type;
            TimelineAxis.MajorGrid.IntervalOffset = unitCount;

            TimelineAxis.LabelStyle.IntervalType = type;
            TimelineAxis.LabelStyle.Interval = unitCount;

            TimelineAxis.LabelStyle.IntervalOffsetType = type;
            TimelineAxis.LabelStyle.IntervalOffset = unitCount;
        }

        /// <summary>
        /// Approximate time covered by one step. With Auto on a zoomed axis it is the visible span
        /// divided by DataPointsPerScreen: 60 visible days (1440 hours) on a 600-pixel chart gives
        /// 48 hours. Months count as 30 days and years as 365.
        /// </summary>
        protected TimeSpan Interval
        {
            get
            {
                switch (TimelineUnits)
                {
                    case IntervalUnits.Auto:
                        if (TimelineAxis.View.IsZoomed)
                        {
                            interval = EndVisibleDate - StartVisibleDate;
                            interval = TimeSpan.FromHours(interval.TotalHours / Math.Max(1, DataPointsPerScreen));
                        }
                        else
                            interval = MaxInterval;
                        break;
                    case IntervalUnits.Days: interval = TimeSpan.FromDays(TimelineUnitCount); break;
                    case IntervalUnits.Weeks: interval = TimeSpan.FromDays(TimelineUnitCount * 7); break;
                    case IntervalUnits.Months: interval = TimeSpan.FromDays(TimelineUnitCount * 30); break;
                    case IntervalUnits.Years: interval = TimeSpan.FromDays(TimelineUnitCount * 365); break;
                }
                return interval;
            }
        }

        /// <summary>
        /// Spreads the whole data range over one screen of points. A 90-day range on a 600-pixel
        /// chart gives 2160 hours / 30 = 72 hours; an empty or reversed range counts as one day.
        /// </summary>
        protected virtual TimeSpan MaxInterval
        {
            get
            {
                TimeSpan interval = finishDate - startDate;
                if (interval <= TimeSpan.Zero)
                {
                    interval = TimeSpan.FromDays(1);
                }
                return TimeSpan.FromHours(interval.TotalHours / Math.Max(1, DataPointsPerScreen));
            }
        }

        /// <summary>
        /// While zoomed, this reads the view's start position as a date. A conversion failure is
        /// logged and the full-range start is returned instead. The setter changes the full-range
        /// start, not the view.
        /// </summary>
        protected virtual DateTime StartVisibleDate
        {
            get
            {
                try
                {
                    if (TimelineAxis.View.IsZoomed)
                    {
                        return DateTime.FromOADate(TimelineAxis.View.Position);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }

                return startDate;
            }
            set
            {
                startDate = value;
            }
        }

        /// <summary>
        /// The zoomed end is position plus size, converted from an OLE date. Otherwise it is the
        /// full-range finish, and the setter changes that finish.
        /// </summary>
        protected virtual DateTime EndVisibleDate
        {
            get
            {
                try
                {
                    if (TimelineAxis.View.IsZoomed)
                    {
                        return DateTime.FromOADate(TimelineAxis.View.Position + TimelineAxis.View.Size);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }

                return finishDate;
            }
            set 
            {
                finishDate = value;
            }
        }

        /// <summary>
        /// Fills the dialog with the current format, count and units. Only OK applies them,
        /// reloading with the zoom reset; cancelling changes nothing.
        /// </summary>
        protected virtual void ConfigureTimeline()
        {
            using (ConfigureChartTimelineDialog d = new ConfigureChartTimelineDialog())
            {
                d.DateFormat = DateFormat;
                d.IntervalCount = TimelineUnitCount;
                d.IntervalUnits = TimelineUnits;
                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    DateFormat = d.DateFormat;
                    TimelineUnitCount = d.IntervalCount;
                    TimelineUnits = d.IntervalUnits;

                    Reload(true);
                }
            }
        }

        /// <summary>
        /// HORIZONTAL has no case of its own in GetPreferredHeight and is treated like FIXED.
        /// </summary>
        public enum ChartSizeType
        {
            FIXED,
            VERTICAL,
            HORIZONTAL,
            VERTICAL_MINIMAL,
        }

        /// <summary>
        /// Store writes these as integers, so the order of the members must stay fixed for stored
        /// settings to restore correctly.
        /// </summary>
        public enum IntervalUnits
        {
            Auto,
            Days,
            Weeks,
            Months,
            Years,
        }
        #endregion
        #region FlowContainerImage
        public event System.EventHandler MaximizeEvent;
        public event System.EventHandler RestoreEvent;
        public event System.EventHandler CloseEvent;

        /// <summary>
        /// The buttons swap only when a host handles the event, so a chart with no host never shows
        /// a Restore button.
        /// </summary>
        private void maximizeToolStripButton_Click(object sender, EventArgs e)
        {
            if (MaximizeEvent != null)
            {
                maximizeToolStripButton.Visible = false;
                restoreToolStripButton.Visible = true;
                MaximizeEvent(this, e);
            }
        }

        private void restoreToolStripButton_Click(object sender, EventArgs e)
        {
            if (RestoreEvent != null)
            {
                restoreToolStripButton.Visible = false;
                maximizeToolStripButton.Visible = true;
                RestoreEvent(this, e);
            }
        }

        private void closeToolStripButton_Click(object sender, EventArgs e)
        {
            if (CloseEvent != null)
            {
                CloseEvent(this, e);
            }
        }
        #endregion FlowContainerImage
        #region Printing
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Print();
        }

        /// <summary>
        /// Painting is frozen while the setup dialog is open and thawed when it closes. Print jobs
        /// started from the dialog add their own freezes through the print document events.
        /// </summary>
        protected virtual void Print()
        {
            if (printDialog == null)
            {
                printDialog = new ChartPrinterSetupDialog(this);
            }

            FreezePainting = true;
            printDialog.ShowDialog(this);
            FreezePainting = false;
        }

        /// <summary>
        /// Prepares the chart with the dialog's options, then hands it to the chart library's
        /// printing, which drives pd_PrintPage page by page.
        /// </summary>
        public virtual void PrintChart()
        {
            SetupChartForPrinting();
            Chart.Printing.Print(true);
        }

        public virtual void PrintPreview()
        {
            SetupChartForPrinting();
            Chart.Printing.PrintPreview();
        }

        /// <summary>
        /// Page setup only; no chart preparation is needed.
        /// </summary>
        public virtual void PrintPageSetup()
        {
            Chart.Printing.PageSetup();
        }

        protected virtual Chart SetupChartForPrinting()
        {
            return SetupChartForPrinting(PrinterFriendly, PrintBackground, PrintLegend);
        }

        /// <summary>
        /// Prepares the chart for printing. The old document's handlers are detached and its
        /// printer settings kept, a fresh document gets this control's handlers, and the chart is
        /// serialized so PrintingCompleted can undo the changes below.
        /// </summary>
        protected virtual Chart SetupChartForPrinting(bool printerFriendly, bool printBackground, bool printLegend)
        {
            // Set page settings
            if (Chart.Printing.PrintDocument != null)
            {
                // Without this detach, an earlier document would still call the page handlers.
                Chart.Printing.PrintDocument.PrintPage -= new PrintPageEventHandler(pd_PrintPage);
                Chart.Printing.PrintDocument.BeginPrint -= new PrintEventHandler(pd_BeginPrint);
                Chart.Printing.PrintDocument.EndPrint -= new PrintEventHandler(pd_EndPrint);
                printerSettings = Chart.Printing.PrintDocument.PrinterSettings;
            }
            Chart.Printing.PrintDocument = new System.Drawing.Printing.PrintDocument();
            Chart.Printing.PrintDocument.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            Chart.Printing.PrintDocument.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            Chart.Printing.PrintDocument.EndPrint += new PrintEventHandler(pd_EndPrint);

            if (printerSettings != null)
            {
                Chart.Printing.PrintDocument.PrinterSettings = printerSettings;
            }

            // Store the chart so it can be restored after printing
            printerSettingsMemoryStream = new MemoryStream();
            // Everything is saved, appearance included, so restoring also reverses the colour and
            // hatch changes made below.
            Chart.Serializer.Content = SerializationContent.All;
            Chart.Serializer.Save(printerSettingsMemoryStream);

            // Set the chart background colors
            if (printerFriendly || !printBackground)
            {
                // The chart and its first area get plain white backgrounds when printing
                // printer-friendly or without a background.
                this.Chart.BackColor = Color.White;
                this.Chart.BackGradientType = GradientType.None;
                this.Chart.ChartAreas[0].BackColor = Color.White;
                this.Chart.ChartAreas[0].BackGradientType = GradientType.None;
            }

            // pre-process the chart for printer-friendly mode
            if (printerFriendly)
            {
                // Printer-friendly output draws points and series black on white. Each series gets
                // its own hatch, taken in enum order starting at index 1 and wrapping back to 1
                // after the last.
                int index = 1;
                Array enums = System.Enum.GetValues(typeof(ChartHatchStyle));
                foreach (Series series in Chart.Series)
                {
                    foreach (DataPoint dataPoint in series.Points)
                    {
                        dataPoint.BorderColor = Color.Black;
                        dataPoint.Color = Color.White;

                        dataPoint.BackGradientEndColor = Color.Black;
                        dataPoint.BackHatchStyle = (ChartHatchStyle)enums.GetValue(index);
                    }

                    series.BorderColor = Color.Black;
                    series.Color = Color.White;

                    series.BackGradientEndColor = Color.Black;
                    series.BackHatchStyle = (ChartHatchStyle)enums.GetValue(index);

                    index = index + 1;
                    if (index >= enums.Length) index = 1;
                }
            }

            // Assumes the chart has at least one legend.
            Chart.Legends[0].Enabled = printLegend;

            // Restarts paging and marks the chart as set up for PrintPage.
            printingPageIndex = 0;
            printerChart = Chart;
            return printerChart;
        }
        
        /// <summary>
        /// Painting stays frozen for the whole job, so moving the view page by page does not flash
        /// on screen.
        /// </summary>
        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            FreezePainting = true;
        }

        void pd_EndPrint(object sender, PrintEventArgs e)
        {
            FreezePainting = false;
        }

        /// <summary>
        /// Loads the chart state saved in setup, undoing print styling and view changes, and clears
        /// printerChart so the next print sets up again.
        /// </summary>
        protected virtual void PrintingCompleted()
        {
            printerChart = null;
            printerSettingsMemoryStream.Seek(0, SeekOrigin.Begin);
            Chart.Serializer.Load(printerSettingsMemoryStream);
            printerSettingsMemoryStream.Close();
            printerSettingsMemoryStream = null;
        }

        /// <summary>
        /// These read the dialog's current choices and need Print to have created it.
        /// </summary>
        protected bool PrintTitle { get { return printDialog.PrintTitle; } }
        protected bool PrintLegend { get { return printDialog.PrintLegend; } }
        protected bool PrinterFriendly { get { return printDialog.PrinterFriendlySettings; } }
        public bool PrintStretchToFullPage { get { return printDialog.StretchToFullPage; } }
        public bool PrintFitToPage { get { return printDialog.FitToPage; } }
        public bool PrintBackground { get { return printDialog.PrintBackground; } }

        /// <summary>
        /// With fit-to-page on, everything goes on one page. Otherwise the item count is divided
        /// into the fewest pages that respect the target and spread evenly. With 23 items in
        /// portrait (5): 5 pages of 5. In landscape (10): 3 pages of 8.
        /// </summary>
        protected virtual double PrintItemsPerPage(bool landscape, bool printFitToPage)
        {
            double items = ItemCount;

            if (!printFitToPage)
            {
                if (landscape)
                {
                    if (PrintLandScapeSize < items)
                        items = Math.Ceiling(items / Math.Ceiling(items / PrintLandScapeSize));
                }
                else
                {
                    if (PrintPortraitSize < items)
                        items = Math.Ceiling(items / Math.Ceiling(items / PrintPortraitSize));
                }
            }
            return items;
        }

        /// <summary>
        /// Handles one page of the print document. It picks the target rectangle, shrinks it to fit
        /// the margins and lets PrintPage decide whether more pages follow.
        /// </summary>
        protected virtual void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Sets the page unit before any margin arithmetic below.
            PrinterBase.SetPrinterPageUnit(sender, ev);
            Rectangle chartPosition;
            if (PrintStretchToFullPage)
            {
                chartPosition = new Rectangle(ev.MarginBounds.X, ev.MarginBounds.Y,
                                   ev.MarginBounds.Width, ev.MarginBounds.Height);
            }
            else
            {
                chartPosition = new Rectangle(ev.MarginBounds.X, ev.MarginBounds.Y,
                                   printerChart.Size.Width, printerChart.Size.Height);
            }

            // The chart is scaled uniformly by the smaller ratio. Margins of 700 x 1000 and a
            // chart of 800 x 400 give ratios 0.875 and 2.5, so the chart prints at 700 x 350.
            // Stretching to the full page gives ratios of 1.
            float ratioX = (float)(ev.MarginBounds.Width) / (float)chartPosition.Width;
            float ratioY = (float)(ev.MarginBounds.Height) / (float)chartPosition.Height;
            chartPosition.Width = (int)(chartPosition.Width * Math.Min(ratioX, ratioY));
            chartPosition.Height = (int)(chartPosition.Height * Math.Min(ratioX, ratioY));

            ev.HasMorePages = PrintPage(ev.Graphics, chartPosition, ev.PageSettings.Landscape,
                                                              PrintFitToPage,
                                                              PrinterFriendly,
                                                              PrintBackground,
                                                              PrintTitle,
                                                              PrintLegend,
                                                              false);
        }

        /// <summary>
        /// Prints one page and returns true when more pages remain. Multi-page output comes from
        /// moving the X axis view by itemsPerPage each call. printerChart and Chart are the same
        /// object, so view changes through either affect the next page.
        /// </summary>
        public bool PrintPage(Graphics g, Rectangle chartPosition, bool landscape, bool printFitToPage, bool printerFriendly, bool printBackground, bool printTitle, bool printLegend, bool printOnlyCurrentView)
        {
            // Setup the page
            if (printerChart == null)
                SetupChartForPrinting(printerFriendly, printBackground, printLegend && IsLegendSupported);

            double itemsPerPage = PrintItemsPerPage(landscape, printFitToPage);
            double start = 0;

            // Lets a subclass adjust the chart for the target rectangle before any view is set.
            PrinterChartResize(printerChart, chartPosition);

            // Item paging applies only to charts that are neither spline (printerChart) nor line
            // (Chart). The line-type branch further down advances by whole view widths.
            if (printerChart.Series[0].Type != SeriesChartType.Spline && Chart.Series[0].Type != SeriesChartType.Line)
            {
                // Setup the axis if we are printing all the items
                if (printingPageIndex == 0)
                {
                    // On the first page the view is set to one page of items, starting at 0, or at
                    // the last full page when printing in reverse. When printing only the current
                    // view without fitting, the user's zoom is kept.
                    if (!printOnlyCurrentView || printFitToPage)
                    {
                        printerChart.ChartAreas[0].AxisX.View.Size = itemsPerPage;
                        if (PrintInReverse)
                        {
                            printerChart.ChartAreas[0].AxisX.View.Position = ItemCount - printerChart.ChartAreas[0].AxisX.View.Size;
                        }
                        else
                        {
                            printerChart.ChartAreas[0].AxisX.View.Position = 0;
                        }
                    }
                }

                start = printerChart.ChartAreas[0].AxisX.View.Position;
                if (!printOnlyCurrentView)
                {
                    // Setup the axis for the page
                    if (PrintInReverse)
                    {
                        if (start > 0 && start - itemsPerPage < 0)
                        {
                            printerChart.ChartAreas[0].AxisX.View.Size = start;
                        }
                    }
                    else
                    {
                        // A final short page shrinks the view to the remaining items. With 23
                        // items, 8 per page, starting at 16, the size becomes 7.
                        if (start + itemsPerPage > ItemCount)
                        {
                            printerChart.ChartAreas[0].AxisX.View.Size = ItemCount - start;
                        }
                    }
                }
            }

            // Setup the Chart Title and LegendText
            printingPageIndex++;
            // The print dialog's title takes precedence over GetTitle.
            if (printTitle && IsTitleSupported)
            {
                printerChart.Title = (printDialog != null ? printDialog.Title : this.GetTitle());
            }

            // An unzoomed view shows everything, so it prints on one page and finishes.
            if (printerChart.ChartAreas[0].AxisX.View.IsZoomed)
            {
                // Print the chart
                printerChart.Printing.PrintPaint(g, chartPosition);
                if (printOnlyCurrentView)
                {
                    PrintingCompleted();
                    return false;
                }

                // Setup positions for the next page
                if (PrintInReverse)
                {
                    // Reverse paging steps the view back and stops once the page just printed
                    // started within one page of 0.
                    Chart.ChartAreas[0].AxisX.View.Position -= itemsPerPage;
                    if (start - itemsPerPage < 0)
                    {
                        PrintingCompleted();
                        return false;
                    }
                }
                else
                {
                    if (printerChart.Series[0].Type != SeriesChartType.Spline && Chart.Series[0].Type != SeriesChartType.Line)
                    {
                        // Forward paging: with 23 items and 8 per page, the starts are 0, 8 and
                        // 16. After the page starting at 16, 16 + 8 >= 23 ends the job.
                        Chart.ChartAreas[0].AxisX.View.Position += itemsPerPage;
                        if (start + itemsPerPage >= ItemCount)
                        {
                            PrintingCompleted();
                            return false;
                        }
                    }
                    else
                    {
                        // Line and spline charts advance by the current view width and stop once
                        // the view position reaches the axis maximum.
                        Chart.ChartAreas[0].AxisX.View.Position += Chart.ChartAreas[0].AxisX.View.Size;
                        if (Chart.ChartAreas[0].AxisX.View.Position >= Chart.ChartAreas[0].AxisX.Maximum)
                        {
                            PrintingCompleted();
                            return false;
                        }

                        // A final view that would run past the axis maximum is trimmed to end
                        // exactly there.
                        if (Chart.ChartAreas[0].AxisX.View.GetViewMaximum() > Chart.ChartAreas[0].AxisX.Maximum)
                        {
                            Chart.ChartAreas[0].AxisX.View.Size = Chart.ChartAreas[0].AxisX.Maximum - Chart.ChartAreas[0].AxisX.View.Position;
                        }
                    }
                }
            }
            else
            {
                // Print the chart
                printerChart.Printing.PrintPaint(g, chartPosition);
                PrintingCompleted();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empty hook; a subclass overrides it to reshape the chart for the print rectangle.
        /// </summary>
        protected virtual void PrinterChartResize(Chart printerChart, Rectangle chartPosition)
        {
        }

        #region Store & Restore Settings
        private void saveSettingsAsDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StoreSettingsAsDefault();
        }
        /// <summary>
        /// Stores the current settings in an application settings property named after the runtime
        /// class plus "DefaultSettings". Each chart type keeps its own defaults, and a class with
        /// no such property only logs the failure.
        /// </summary>
        protected void StoreSettingsAsDefault()
        {
            try
            {
                ArrayList AL = new ArrayList();
                Store(AL, true);
                System.Reflection.PropertyInfo pi = DashBoard.Properties.Settings.Default.GetType().GetProperty(this.GetType().Name + "DefaultSettings");
                pi.SetValue(DashBoard.Properties.Settings.Default, AL, null);
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        private void resetDefaultSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestoreDefaultSettings();
            Reload(false);
        }
        protected void RestoreDefaultSettings()
        {
            RestoreDefaultSettings(false);
        }
        /// <summary>
        /// Restores from the per-class default settings list if one exists. Otherwise, when asked,
        /// the current settings become the defaults. Errors are logged, not thrown.
        /// </summary>
        protected void RestoreDefaultSettings(bool saveIfDefaultNotFound)
        {
            try
            {
                System.Reflection.PropertyInfo pi = DashBoard.Properties.Settings.Default.GetType().GetProperty(this.GetType().Name + "DefaultSettings");
                ArrayList AL = (ArrayList)pi.GetValue(DashBoard.Properties.Settings.Default, null);
                if (AL != null)
                {
                    // Restore is called with fromDefault true.
                    Restore(AL, 0, true);
                    
                }
                else if (saveIfDefaultNotFound)
                {
                    StoreSettingsAsDefault();
                }
            }
            
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        #region ChartConfigureSave
        /// <summary>
        /// Tags written before each stored value. ENDLIST is set apart at 1000, so new tags can be
        /// added before it without changing the numbers of existing ones.
        /// </summary>
        private enum StoreEnumerations
        {
            SHOWLEGEND,
            ENABLE3D,
            /// <summary>
            /// Store never writes this tag; Restore reads past its value and ignores it.
            /// </summary>
            ENABLESOFTEDGE,
            DRAWINGSTYLE,
            SHOWVALUES,
            MAXITEMS,
            PREFERREDHEIGHT,
            AUTOSIZE,
            PIEDRAWINGSTYLE,
            SHOWANNOTATIONS,
            DATEFORMAT,
            TIMELINEUNITS,
            TIMELINEUNITCOUNT,
            TRUNCATELABELS,
            INTERLACEDX,
            INTERLACEDY,
            COMBINEVALUES,
            LIMITWIDTH,
            PREFERREDWIDTH,
            ENDLIST = 1000
        }

        public virtual void Store(ArrayList AL)
        {
            Store(AL, false);
        }
        /// <summary>
        /// Writes the runtime type name, then tag/value pairs in a fixed order, then ENDLIST.
        /// Several controls can append to one list one after another, since Restore stops at each
        /// ENDLIST.
        /// </summary>
        public virtual void Store(ArrayList AL, bool asDefault)
        {
            AL.Add(GetType().ToString());
            {
                AL.Add(StoreEnumerations.SHOWLEGEND);
                AL.Add(showLegendToolStripMenuItem.Checked);

                AL.Add(StoreEnumerations.SHOWVALUES);
                AL.Add(showValuesToolStripMenuItem.Checked);

                AL.Add(StoreEnumerations.SHOWANNOTATIONS);
                AL.Add(showAnnotationsToolStripMenuItem.Checked);

                AL.Add(StoreEnumerations.TRUNCATELABELS);
                AL.Add(truncateToolStripMenuItem.Checked);

                AL.Add(StoreEnumerations.INTERLACEDX);
                AL.Add(interlacedXToolStripMenuItem.Checked);

                AL.Add(StoreEnumerations.INTERLACEDY);
                AL.Add(interlacedYToolStripMenuItem.Checked);

                AL.Add(StoreEnumerations.COMBINEVALUES);
                AL.Add(combineValuesToolStripMenuItem.Checked);

                AL.Add(StoreEnumerations.LIMITWIDTH);
                AL.Add(limitWidthToScreenToolStripMenuItem.Checked);

                AL.Add(StoreEnumerations.ENABLE3D);
                AL.Add(enable3DToolStripMenuItem.Checked);

                AL.Add(StoreEnumerations.DRAWINGSTYLE);
                // The combo selections are stored as their strings, which may be null when nothing
                // is selected; the Configure methods then fall back to their default style.
                AL.Add(drawingStyleToolStripComboBox.SelectedItem);

                AL.Add(StoreEnumerations.PIEDRAWINGSTYLE);
                AL.Add(pieDrawingStyleToolStripComboBox.SelectedItem);

                AL.Add(StoreEnumerations.MAXITEMS);
                AL.Add(MaxItems);

                AL.Add(StoreEnumerations.PREFERREDHEIGHT);
                AL.Add(PreferredMinimumHeight);

                AL.Add(StoreEnumerations.PREFERREDWIDTH);
                AL.Add(PreferredMinimumWidth);

                AL.Add(StoreEnumerations.AUTOSIZE);
                AL.Add(autosizeToolStripMenuItem.Checked);

                AL.Add(StoreEnumerations.DATEFORMAT);
                AL.Add(DateFormat);
                // Timeline tags are written only for timeline charts.
                if (IsTimeline)
                {
                    AL.Add(StoreEnumerations.TIMELINEUNITCOUNT);
                    AL.Add(TimelineUnitCount);

                    AL.Add(StoreEnumerations.TIMELINEUNITS);
                    AL.Add((int)TimelineUnits);
                }

                AL.Add(StoreEnumerations.ENDLIST);
            }
        }

        public virtual int Restore(ArrayList AL, int index)
        {
            return Restore(AL, index, false);
        }
        /// <summary>
        /// Reads one control's block starting at index and returns the index just past its ENDLIST,
        /// so the caller can read the next control's block from the same list.
        /// </summary>
        public virtual int Restore(ArrayList AL, int index, bool fromDefault)
        {
            int Index = index;
            // A block written by a different chart type is not consumed: the original index is
            // returned and no setting changes.
            if (AL[Index++].ToString() != GetType().ToString())
            {
                return index;
            }

            while (true)
            {
                switch ((StoreEnumerations)AL[Index++])
                {
                    case StoreEnumerations.AUTOSIZE:
                        // Each tag is applied through its Configure method or property, so menu
                        // check marks, chart state and zoom buttons all update as they would from
                        // the UI.
                        ConfigureAutoSize((bool)AL[Index++]);
                        break;
                    case StoreEnumerations.SHOWLEGEND:
                        ConfigureLegend((bool)AL[Index++]);
                        break;
                    case StoreEnumerations.SHOWVALUES:
                        ConfigureShowValues((bool)AL[Index++]);
                        break;
                    case StoreEnumerations.SHOWANNOTATIONS:
                        ConfigureShowAnnotations((bool)AL[Index++]);
                        break;
                    case StoreEnumerations.TRUNCATELABELS:
                        ConfigureTruncateLabels((bool)AL[Index++]);
                        break;
                    case StoreEnumerations.INTERLACEDX:
                        ConfigureInterlacedX((bool)AL[Index++]);
                        break;
                    case StoreEnumerations.INTERLACEDY:
                        ConfigureInterlacedY((bool)AL[Index++]);
                        break;
                    case StoreEnumerations.COMBINEVALUES:
                        ConfigureCombineValues((bool)AL[Index++]);
                        break;
                    case StoreEnumerations.LIMITWIDTH:
                        ConfigureLimitWidth((bool)AL[Index++]);
                        break;
                    case StoreEnumerations.ENABLE3D:
                        Configure3D((bool)AL[Index++]);
                        break;
                    case StoreEnumerations.DRAWINGSTYLE:
                        ConfigureDrawingStyle((string)AL[Index++]);
                        break;
                    case StoreEnumerations.PIEDRAWINGSTYLE:
                        ConfigurePieDrawingStyle((string)AL[Index++]);
                        break;
                    case StoreEnumerations.MAXITEMS:
                        MaxItems = (int)AL[Index++];
                        break;
                    case StoreEnumerations.PREFERREDHEIGHT:
                        PreferredMinimumHeight = (int)AL[Index++];
                        break;
                    case StoreEnumerations.PREFERREDWIDTH:
                        PreferredMinimumWidth = (int)AL[Index++];
                        break;
                    case StoreEnumerations.DATEFORMAT:
                        DateFormat = (string)AL[Index++];
                        break;
                    case StoreEnumerations.TIMELINEUNITCOUNT:
                        if (IsTimeline)
                        {
                            TimelineUnitCount = (int)AL[Index++];
                        }
                        break;
                    case StoreEnumerations.TIMELINEUNITS:
                        if (IsTimeline)
                        {
                            // Units are stored as an int and cast back through Int32 to the enum.
                            TimelineUnits = (IntervalUnits)(Int32)AL[Index++];
                        }
                        break;
                    case StoreEnumerations.ENABLESOFTEDGE:
                        Index++;
                        break;
                    // The only way out of the loop; a block without ENDLIST runs until indexing
                    // fails.
                    case StoreEnumerations.ENDLIST:
                        return Index;
                    default:
                        break;
                }
            }
        }

        #endregion
        #endregion

        #endregion

        #region Disposal
        /// <summary>
        /// When disposing, the chart and the context menu, with its items, are released explicitly
        /// before the designer container. The chart field is nulled, so members that check for a
        /// null chart stop acting on it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (Chart != null)
                {
                    Chart.Dispose();
                    Chart = null;
                }
                if (contextMenuStrip1 != null)
                {
                    CommonFunctions.DisposeToolStrip(contextMenuStrip1);
                    contextMenuStrip1 = null;
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Created in InitializeComponent and handed to the context menu's constructor. Dispose
        /// releases the chart and menus only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripMenuItem showLegendToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enable3DToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox drawingStyleToolStripComboBox;
        protected System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        protected System.Windows.Forms.ToolStripMenuItem showValuesToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem combineValuesToolStripMenuItem;
        protected System.Windows.Forms.ToolStripSeparator combineValuesToolStripSeparator;
        protected System.Windows.Forms.ToolStripMenuItem limitWidthToScreenToolStripMenuItem;
        protected System.Windows.Forms.ToolStripSeparator limitWidthToScreenToolStripSeparator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem autosizeToolStripMenuItem;
        protected System.Windows.Forms.ToolStripSeparator openViewerToolStripSeparator;
        protected System.Windows.Forms.ToolStripMenuItem showInViewerToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem openViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox pieDrawingStyleToolStripComboBox;
        private System.Windows.Forms.ToolStripMenuItem showAnnotationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripDropDownButton optionsToolStripDropDownButton;
        protected System.Windows.Forms.ToolStripButton zoomInToolStripButton;
        protected System.Windows.Forms.ToolStripButton zoomOutToolStripButton;
        protected System.Windows.Forms.ToolStripButton increaseHeightToolStripButton;
        protected System.Windows.Forms.ToolStripButton decreaseHeightToolStripButton;
        private System.Windows.Forms.ToolStripButton closeToolStripButton;
        private System.Windows.Forms.ToolStripButton restoreToolStripButton;
        private System.Windows.Forms.ToolStripButton maximizeToolStripButton;
        protected System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem truncateToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem interlacedXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interlacedYToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsAsDefaultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetDefaultSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripButton increaseWidthToolStripButton;
        private System.Windows.Forms.ToolStripButton decreaseWidthToolStripButton;

        /// <summary>
        /// Builds the toolbar and the Options menu. The menu's item order matters, because
        /// AddContextMenuItems inserts after the first three items. Legend, values and annotations
        /// start checked; Autosize starts checked but hidden. The zoom buttons start disabled and
        /// the width buttons hidden until the Update*Buttons methods run.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseChartControl));
            this.showLegendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enable3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawingStyleToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showInViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openViewerToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.autosizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAnnotationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.truncateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interlacedXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interlacedYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.combineValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.combineValuesToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.limitWidthToScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.limitWidthToScreenToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.pieDrawingStyleToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.saveSettingsAsDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetDefaultSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.increaseHeightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.decreaseHeightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.closeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.restoreToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.maximizeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.increaseWidthToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.decreaseWidthToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // showLegendToolStripMenuItem
            // 
            this.showLegendToolStripMenuItem.Checked = true;
            this.showLegendToolStripMenuItem.CheckOnClick = true;
            this.showLegendToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showLegendToolStripMenuItem.Name = "showLegendToolStripMenuItem";
            this.showLegendToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.showLegendToolStripMenuItem.Text = "Show legend";
            this.showLegendToolStripMenuItem.Click += new System.EventHandler(this.showLegendToolStripMenuItem_Click);
            // 
            // enable3DToolStripMenuItem
            // 
            this.enable3DToolStripMenuItem.CheckOnClick = true;
            this.enable3DToolStripMenuItem.Name = "enable3DToolStripMenuItem";
            this.enable3DToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.enable3DToolStripMenuItem.Text = "Enable 3D";
            this.enable3DToolStripMenuItem.Click += new System.EventHandler(this.enable3DToolStripMenuItem_Click);
            // 
            // drawingStyleToolStripComboBox
            // 
            this.drawingStyleToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drawingStyleToolStripComboBox.Items.AddRange(new object[] {
            "Default",
            "Cylinder",
            "Emboss",
            "LightToDark",
            "Wedge"});
            this.drawingStyleToolStripComboBox.Name = "drawingStyleToolStripComboBox";
            this.drawingStyleToolStripComboBox.Size = new System.Drawing.Size(121, 23);
            this.drawingStyleToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.drawingStyleToolStripComboBox_SelectedIndexChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openViewerToolStripMenuItem,
            this.showInViewerToolStripMenuItem,
            this.openViewerToolStripSeparator,
            this.autosizeToolStripMenuItem,
            this.showLegendToolStripMenuItem,
            this.showValuesToolStripMenuItem,
            this.showAnnotationsToolStripMenuItem,
            this.truncateToolStripMenuItem,
            this.interlacedXToolStripMenuItem,
            this.interlacedYToolStripMenuItem,
            this.toolStripSeparator2,
            this.combineValuesToolStripMenuItem,
            this.combineValuesToolStripSeparator,
            this.limitWidthToScreenToolStripMenuItem,
            this.limitWidthToScreenToolStripSeparator,
            this.enable3DToolStripMenuItem,
            this.pieDrawingStyleToolStripComboBox,
            this.drawingStyleToolStripComboBox,
            this.toolStripSeparator6,
            this.saveSettingsAsDefaultToolStripMenuItem,
            this.resetDefaultSettingsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.OwnerItem = this.optionsToolStripDropDownButton;
            this.contextMenuStrip1.Size = new System.Drawing.Size(201, 396);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuOpening);
            // 
            // openViewerToolStripMenuItem
            // 
            this.openViewerToolStripMenuItem.Name = "openViewerToolStripMenuItem";
            this.openViewerToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.openViewerToolStripMenuItem.Text = "Open Viewer";
            this.openViewerToolStripMenuItem.Click += new System.EventHandler(this.openViewerToolStripMenuItem_Click);
            // 
            // showInViewerToolStripMenuItem
            // 
            this.showInViewerToolStripMenuItem.Name = "showInViewerToolStripMenuItem";
            this.showInViewerToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.showInViewerToolStripMenuItem.Text = "Show in Viewer";
            this.showInViewerToolStripMenuItem.Visible = false;
            this.showInViewerToolStripMenuItem.Click += new System.EventHandler(this.showInViewerToolStripMenuItem_Click);
            // 
            // openViewerToolStripSeparator
            // 
            this.openViewerToolStripSeparator.Name = "openViewerToolStripSeparator";
            this.openViewerToolStripSeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // autosizeToolStripMenuItem
            // 
            this.autosizeToolStripMenuItem.Checked = true;
            this.autosizeToolStripMenuItem.CheckOnClick = true;
            this.autosizeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autosizeToolStripMenuItem.Name = "autosizeToolStripMenuItem";
            this.autosizeToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.autosizeToolStripMenuItem.Text = "Autosize";
            this.autosizeToolStripMenuItem.ToolTipText = "If checked, the chart will auto-size itself. Changing the\r\nchart height manually will clear this setting.";
            this.autosizeToolStripMenuItem.Visible = false;
            this.autosizeToolStripMenuItem.Click += new System.EventHandler(this.autosizeToolStripMenuItem_Click);
            // 
            // showValuesToolStripMenuItem
            // 
            this.showValuesToolStripMenuItem.Checked = true;
            this.showValuesToolStripMenuItem.CheckOnClick = true;
            this.showValuesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showValuesToolStripMenuItem.Name = "showValuesToolStripMenuItem";
            this.showValuesToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.showValuesToolStripMenuItem.Text = "Show values";
            this.showValuesToolStripMenuItem.Click += new System.EventHandler(this.showValuesToolStripMenuItem_Click);
            // 
            // showAnnotationsToolStripMenuItem
            // 
            this.showAnnotationsToolStripMenuItem.Checked = true;
            this.showAnnotationsToolStripMenuItem.CheckOnClick = true;
            this.showAnnotationsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showAnnotationsToolStripMenuItem.Name = "showAnnotationsToolStripMenuItem";
            this.showAnnotationsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.showAnnotationsToolStripMenuItem.Text = "Show annotations";
            this.showAnnotationsToolStripMenuItem.Click += new System.EventHandler(this.showAnnotationsToolStripMenuItem_Click);
            // 
            // truncateToolStripMenuItem
            // 
            this.truncateToolStripMenuItem.CheckOnClick = true;
            this.truncateToolStripMenuItem.Name = "truncateToolStripMenuItem";
            this.truncateToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.truncateToolStripMenuItem.Text = "Truncate labels";
            this.truncateToolStripMenuItem.ToolTipText = "If checked, then long labels on axis will be truncated.";
            this.truncateToolStripMenuItem.Click += new System.EventHandler(this.truncateToolStripMenuItem_Click);
            // 
            // interlacedXToolStripMenuItem
            // 
            this.interlacedXToolStripMenuItem.CheckOnClick = true;
            this.interlacedXToolStripMenuItem.Name = "interlacedXToolStripMenuItem";
            this.interlacedXToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.interlacedXToolStripMenuItem.Text = "Horizontal interlace";
            this.interlacedXToolStripMenuItem.ToolTipText = "If checked, then the chart area is interlaced horizontally (alternating colors).";
            this.interlacedXToolStripMenuItem.Click += new System.EventHandler(this.interlacedXToolStripMenuItem_Click);
            // 
            // interlacedYToolStripMenuItem
            // 
            this.interlacedYToolStripMenuItem.CheckOnClick = true;
            this.interlacedYToolStripMenuItem.Name = "interlacedYToolStripMenuItem";
            this.interlacedYToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.interlacedYToolStripMenuItem.Text = "Vertical interlace";
            this.interlacedYToolStripMenuItem.ToolTipText = "If checked, then the chart area is interlaced vertically (alternating colors).";
            this.interlacedYToolStripMenuItem.Click += new System.EventHandler(this.interlacedYToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(197, 6);
            // 
            // combineValuesToolStripMenuItem
            // 
            this.combineValuesToolStripMenuItem.CheckOnClick = true;
            this.combineValuesToolStripMenuItem.Name = "combineValuesToolStripMenuItem";
            this.combineValuesToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.combineValuesToolStripMenuItem.Text = "Combine values";
            this.combineValuesToolStripMenuItem.ToolTipText = "If checked, then the items will be combined across projects.";
            this.combineValuesToolStripMenuItem.Click += new System.EventHandler(this.combineValuesToolStripMenuItem_Click);
            // 
            // combineValuesToolStripSeparator
            // 
            this.combineValuesToolStripSeparator.Name = "combineValuesToolStripSeparator";
            this.combineValuesToolStripSeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // limitWidthToScreenToolStripMenuItem
            // 
            this.limitWidthToScreenToolStripMenuItem.CheckOnClick = true;
            this.limitWidthToScreenToolStripMenuItem.Name = "limitWidthToScreenToolStripMenuItem";
            this.limitWidthToScreenToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.limitWidthToScreenToolStripMenuItem.Text = "Limit width to screen";
            this.limitWidthToScreenToolStripMenuItem.ToolTipText = "If checked, then the width of the chart will be limited to the width of the screen.";
            this.limitWidthToScreenToolStripMenuItem.Click += new System.EventHandler(this.limitWidthToScreenToolStripMenuItem_Click);
            // 
            // limitWidthToScreenToolStripSeparator
            // 
            this.limitWidthToScreenToolStripSeparator.Name = "limitWidthToScreenToolStripSeparator";
            this.limitWidthToScreenToolStripSeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // pieDrawingStyleToolStripComboBox
            // 
            this.pieDrawingStyleToolStripComboBox.Items.AddRange(new object[] {
            "Default",
            "Concave",
            "Softedge"});
            this.pieDrawingStyleToolStripComboBox.Name = "pieDrawingStyleToolStripComboBox";
            this.pieDrawingStyleToolStripComboBox.Size = new System.Drawing.Size(121, 23);
            this.pieDrawingStyleToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.pieDrawingStyleToolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(197, 6);
            // 
            // saveSettingsAsDefaultToolStripMenuItem
            // 
            this.saveSettingsAsDefaultToolStripMenuItem.Name = "saveSettingsAsDefaultToolStripMenuItem";
            this.saveSettingsAsDefaultToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveSettingsAsDefaultToolStripMenuItem.Text = "Save settings as default ";
            this.saveSettingsAsDefaultToolStripMenuItem.ToolTipText = "Save the current chart settings as the default settings for this chart type.";
            this.saveSettingsAsDefaultToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsAsDefaultToolStripMenuItem_Click);
            // 
            // resetDefaultSettingsToolStripMenuItem
            // 
            this.resetDefaultSettingsToolStripMenuItem.Name = "resetDefaultSettingsToolStripMenuItem";
            this.resetDefaultSettingsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.resetDefaultSettingsToolStripMenuItem.Text = "Reset settings to default";
            this.resetDefaultSettingsToolStripMenuItem.ToolTipText = "Reset the settings to the default settings for this chart.";
            this.resetDefaultSettingsToolStripMenuItem.Click += new System.EventHandler(this.resetDefaultSettingsToolStripMenuItem_Click);
            // 
            // optionsToolStripDropDownButton
            // 
            this.optionsToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.optionsToolStripDropDownButton.DropDown = this.contextMenuStrip1;
            this.optionsToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripDropDownButton.Image")));
            this.optionsToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optionsToolStripDropDownButton.Name = "optionsToolStripDropDownButton";
            this.optionsToolStripDropDownButton.Size = new System.Drawing.Size(62, 22);
            this.optionsToolStripDropDownButton.Text = "Options";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(181, 22);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(181, 22);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripDropDownButton,
            this.toolStripSeparator4,
            this.printToolStripButton,
            this.toolStripSeparator5,
            this.saveToolStripButton,
            this.copyToolStripButton,
            this.toolStripSeparator1,
            this.zoomInToolStripButton,
            this.zoomOutToolStripButton,
            this.toolStripSeparator3,
            this.increaseHeightToolStripButton,
            this.decreaseHeightToolStripButton,
            this.closeToolStripButton,
            this.restoreToolStripButton,
            this.maximizeToolStripButton,
            this.increaseWidthToolStripButton,
            this.decreaseWidthToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(413, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripButton.Image")));
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.printToolStripButton.Text = "&Print";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
            this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.copyToolStripButton.Text = "&Copy";
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // zoomInToolStripButton
            // 
            this.zoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInToolStripButton.Enabled = false;
            this.zoomInToolStripButton.Image = DashBoard.Properties.Resources.ZoomIn;
            this.zoomInToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomInToolStripButton.Name = "zoomInToolStripButton";
            this.zoomInToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.zoomInToolStripButton.Text = "Zoom-in";
            this.zoomInToolStripButton.Click += new System.EventHandler(this.zoomInToolStripButton_Click);
            // 
            // zoomOutToolStripButton
            // 
            this.zoomOutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOutToolStripButton.Enabled = false;
            this.zoomOutToolStripButton.Image = DashBoard.Properties.Resources.ZoomOut;
            this.zoomOutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomOutToolStripButton.Name = "zoomOutToolStripButton";
            this.zoomOutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.zoomOutToolStripButton.Text = "Zoom-out";
            this.zoomOutToolStripButton.Click += new System.EventHandler(this.zoomOutToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // increaseHeightToolStripButton
            // 
            this.increaseHeightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.increaseHeightToolStripButton.Image = DashBoard.Properties.Resources.Enlarge;
            this.increaseHeightToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.increaseHeightToolStripButton.Name = "increaseHeightToolStripButton";
            this.increaseHeightToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.increaseHeightToolStripButton.Text = "Increase height";
            this.increaseHeightToolStripButton.Click += new System.EventHandler(this.increaseHeightToolStripButton_Click);
            // 
            // decreaseHeightToolStripButton
            // 
            this.decreaseHeightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.decreaseHeightToolStripButton.Image = DashBoard.Properties.Resources.Shrink;
            this.decreaseHeightToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.decreaseHeightToolStripButton.Name = "decreaseHeightToolStripButton";
            this.decreaseHeightToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.decreaseHeightToolStripButton.Text = "Decrease height";
            this.decreaseHeightToolStripButton.Click += new System.EventHandler(this.decreaseHeightToolStripButton_Click);
            // 
            // closeToolStripButton
            // 
            this.closeToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.closeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.closeToolStripButton.Image = DashBoard.Properties.Resources.CloseIcon;
            this.closeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.closeToolStripButton.Text = "Close";
            this.closeToolStripButton.Click += new System.EventHandler(this.closeToolStripButton_Click);
            // 
            // restoreToolStripButton
            // 
            this.restoreToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.restoreToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.restoreToolStripButton.Image = DashBoard.Properties.Resources.Restore;
            this.restoreToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.restoreToolStripButton.Name = "restoreToolStripButton";
            this.restoreToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.restoreToolStripButton.Text = "Restore";
            this.restoreToolStripButton.Visible = false;
            this.restoreToolStripButton.Click += new System.EventHandler(this.restoreToolStripButton_Click);
            // 
            // maximizeToolStripButton
            // 
            this.maximizeToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.maximizeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.maximizeToolStripButton.Image = DashBoard.Properties.Resources.Maximize;
            this.maximizeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.maximizeToolStripButton.Name = "maximizeToolStripButton";
            this.maximizeToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.maximizeToolStripButton.Text = "Maximize";
            this.maximizeToolStripButton.Click += new System.EventHandler(this.maximizeToolStripButton_Click);
            // 
            // increaseWidthToolStripButton
            // 
            this.increaseWidthToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.increaseWidthToolStripButton.Image = DashBoard.Properties.Resources.IncreaseWidth;
            this.increaseWidthToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.increaseWidthToolStripButton.Name = "increaseWidthToolStripButton";
            this.increaseWidthToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.increaseWidthToolStripButton.Text = "Increase width";
            this.increaseWidthToolStripButton.Visible = false;
            this.increaseWidthToolStripButton.Click += new System.EventHandler(this.increaseWidthToolStripButton_Click);
            // 
            // decreaseWidthToolStripButton
            // 
            this.decreaseWidthToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.decreaseWidthToolStripButton.Image = DashBoard.Properties.Resources.DecreaseWidth;
            this.decreaseWidthToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.decreaseWidthToolStripButton.Name = "decreaseWidthToolStripButton";
            this.decreaseWidthToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.decreaseWidthToolStripButton.Text = "Decrease width";
            this.decreaseWidthToolStripButton.Visible = false;
            this.decreaseWidthToolStripButton.Click += new System.EventHandler(this.decreaseWidthToolStripButton_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(181, 22);
            // 
            // BaseChartControl
            // 
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.toolStrip1);
            this.Name = "BaseChartControl";
            this.Size = new System.Drawing.Size(413, 180);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
