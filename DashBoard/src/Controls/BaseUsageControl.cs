/*
 * Abstract WinForms control that shows a row grid (QDV) beside a time-phased usage sheet (USDGV)
 * under three stacked calendar header tiers, and keeps the grids, the tiers and two scroll bars in
 * step. A derived class supplies the grids, detail names and texts through the abstract members,
 * calls Initialize to wire their events, then SetIBaseUsageSource; OnDataIsReady does the full
 * load from the source's project dates and calendar. Later zoom, timescale, resize and scroll
 * actions move the shared StartVisibleDate/EndVisibleDate window and reload the sheet. Every
 * window change goes through the bottom tier first, which may adjust the dates, and the middle and
 * top tiers then follow its dates. Store and Restore save and reload the tier settings as
 * tag/value pairs in an ArrayList.
 */
using ObraRo;
namespace DashBoard.Controls
{
	public abstract class BaseUsageControl : System.Windows.Forms.UserControl
	{

    	#region VariableDefinitions
    		
    		/// <summary>
    		/// Top-tier settings. ReloadUsageSheet copies the live header values into these once
    		/// the control is initialised, Restore fills them from a stored list, and OnDataIsReady
    		/// pushes them back onto TopCalendarHeaderControl. The starting values give a one-month
    		/// tier with the long format and the enum's default alignment.
    		/// </summary>
    		private GanttInterfaceHelperClass.Alignments TopHeaderAlignment;
    		private GanttDateTimeFormatter.FormatInfo TopHeaderFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(GanttInterfaceHelperClass.ZOOMUNIT.MONTH, GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT);
    		private bool TopHeaderTickLines = true;
    		private GanttInterfaceHelperClass.ZOOMUNIT TopHeaderZoom = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
    		private int TopHeaderZoomUnits = 1;
    		
    		/// <summary>
    		/// Middle-tier settings, kept the same way as the top tier's; they start as one week
    		/// with the long format.
    		/// </summary>
    		private GanttInterfaceHelperClass.Alignments MiddleHeaderAlignment;
    		private GanttDateTimeFormatter.FormatInfo MiddleHeaderFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(GanttInterfaceHelperClass.ZOOMUNIT.WEEK, GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT);
    		private bool MiddleHeaderTickLines = true;
    		private GanttInterfaceHelperClass.ZOOMUNIT MiddleHeaderZoom = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
    		private int MiddleHeaderZoomUnits = 1;
    		
    		/// <summary>
    		/// Bottom-tier settings, kept the same way; they start as one day per divider, short
    		/// format, centred. The bottom header built from them also sets the period of the usage
    		/// sheet's columns in ReloadUsageSheet.
    		/// </summary>
    		private GanttInterfaceHelperClass.Alignments BottomHeaderAlignment = GanttInterfaceHelperClass.Alignments.Center;
    		private GanttDateTimeFormatter.FormatInfo BottomHeaderFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(GanttInterfaceHelperClass.ZOOMUNIT.DAY, GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT);
    		private bool BottomHeaderTickLines = true;
    		private GanttInterfaceHelperClass.ZOOMUNIT BottomHeaderZoom = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
    		private int BottomHeaderZoomUnits = 1;
    		
    		// these (4) values are the outer limits of our system - day zoom, start and end etc.
    		private System.DateTime StartVisibleDate = default(System.DateTime);
    		private System.DateTime EndVisibleDate = default(System.DateTime);
    		/// <summary>
    		/// StartProjectDate and EndProjectDate come from the source in OnDataIsReady.
    		/// TransposeVisibleDates keeps the visible window inside them, widened by one
    		/// bottom-tier step at each end.
    		/// </summary>
    		private System.DateTime StartProjectDate = default(System.DateTime);
    		private System.DateTime EndProjectDate = default(System.DateTime);
    		/// <summary>
    		/// Pixel width handed to the bottom header in OnDataIsReady. A double-click on any
    		/// tier's column divider replaces it with the widest sheet column width.
    		/// </summary>
    		protected int MinimumRequiredBlockWidth = 60;
    		
    		/// <summary>
    		/// Zoom state shown in and returned by the zoom dialog: the selection mode, the unit
    		/// and the unit count. PerformZoom writes all three. CalculateZoomLevelBasedOnWidth
    		/// resets them to describe whatever the bottom header now shows.
    		/// </summary>
    		private GanttInterfaceHelperClass.ZOOMSELECTION ZoomSelection = GanttInterfaceHelperClass.ZOOMSELECTION.SETBYPARENT;
    		private GanttInterfaceHelperClass.ZOOMUNIT Zoom = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
    		private int ZoomUnits = 1;
    		/// <summary>
    		/// Percentage margin that BufferAroundProject(S, E) adds around a selected task's span.
    		/// It is cast to long before use, so 5.0 gives 5% and any fractional part is dropped.
    		/// </summary>
    		private double BufferAroundProjectHint = 5.0;


    		/// <summary>
    		/// Snapshot of QDV.GetAllVisibleItems taken in CalculateScrollBar. The vertical bar's
    		/// value is an index into this list, so the list and the bar's range are refreshed
    		/// together.
    		/// </summary>
    		private System.Collections.Generic.List<object> VisibleRowItems = new System.Collections.Generic.List<object>();
    		
    		// COMPONENTS
    		protected System.Windows.Forms.SplitContainer splitContainer1;
    		/// <summary>
    		/// The bottom tier drives the visible window and the sheet's column period. The middle
    		/// and top tiers are always built or scrolled to the bottom tier's dates.
    		/// </summary>
    		private CalendarHeaderControl BottomCalendarHeaderControl;
    		private CalendarHeaderControl MiddleCalendarHeaderControl;
    		private CalendarHeaderControl TopCalendarHeaderControl;
    		/// <summary>
    		/// Horizontal bar whose units are bottom-tier dividers counted from the project start,
    		/// not pixels; CalculateScrollBar sets its range and HorizontalScrollbar_USDGV_Scroll
    		/// turns its moves into date scrolls.
    		/// </summary>
    		private System.Windows.Forms.HScrollBar HorizontalScrollbar_USDGV;
    		private System.Windows.Forms.Label label1;
    		/// <summary>
    		/// Vertical bar beside the split container; its value is an index into VisibleRowItems
    		/// and moving it sets QDV's first displayed row.
    		/// </summary>
    		private System.Windows.Forms.VScrollBar VerticalScrollBar;
    		private System.Windows.Forms.Label showSheetLabel;
    		private System.Windows.Forms.Button showSheetButton;
    		private System.Windows.Forms.Button hideSheetButton;
    		private System.Windows.Forms.Label hideSheetLabel;

    	#endregion
    
    
    		
    	#region InitializeComponent
    	
    		/// <summary>
    		/// Required designer variable.
    		/// </summary>
    		private System.ComponentModel.IContainer components;
    
    		/// <summary>
    		/// Clean up any resources being used.
    		/// </summary>
    		protected override void Dispose(bool disposing)
    		{
                this.IBaseUsageSource = null; // Do not dispose this resource. It is not owned by us.
                // Clearing the delegate field drops every ShowAssignmentSheetChanged subscriber,
                // so disposal does not keep them referenced from this control.
                showAssignmentSheetChanged = null;

    			if (disposing)
    			{
    				// The per-child disposal runs only when components is non-null. In either
    				// case, base.Dispose below still disposes whatever remains in the Controls
    				// collection.
    				if (components != null)
    				{
    					if (this.BottomCalendarHeaderControl != null)
    					{
    						this.BottomCalendarHeaderControl.Dispose();
    						this.BottomCalendarHeaderControl = null;
    					}
    					if (this.MiddleCalendarHeaderControl != null)
    					{
    						this.MiddleCalendarHeaderControl.Dispose();
    						this.MiddleCalendarHeaderControl = null;
    					}
    					if (this.TopCalendarHeaderControl != null)
    					{
    						this.TopCalendarHeaderControl.Dispose();
    						this.TopCalendarHeaderControl = null;
    					}
    					
    					if (this.HorizontalScrollbar_USDGV != null)
    					{
    						this.HorizontalScrollbar_USDGV.Dispose();
    						this.HorizontalScrollbar_USDGV = null;
    					}
    					if (this.label1 != null)
    					{
    						this.label1.Dispose();
    						this.label1 = null;
    					}
    					if (this.VerticalScrollBar != null)
    					{
    						this.VerticalScrollBar.Dispose();
    						this.VerticalScrollBar = null;
    					}
    					if (this.showSheetLabel != null)
    					{
    						this.showSheetLabel.Dispose();
    						this.showSheetLabel = null;
    					}
    					if (this.showSheetButton != null)
    					{
    						this.showSheetButton.Dispose();
    						this.showSheetButton = null;
    					}
    					if (this.hideSheetButton != null)
    					{
    						this.hideSheetButton.Dispose();
    						this.hideSheetButton = null;
    					}
    					if (this.hideSheetLabel != null)
    					{
    						this.hideSheetLabel.Dispose();
    						this.hideSheetLabel = null;
    					}
    					this.components.Dispose();
    				}
    			}
    			// Runs last, after the fields above have been cleared, so the base control tears
    			// down its handle and any remaining children.
    			base.Dispose(disposing);
    		}
    		#region Component Designer generated code
    		/// <summary>
    		/// Required method for Designer support - do not modify
    		/// the contents of this method with the code editor.
    		/// </summary>
    		private void InitializeComponent()
    		{
    			GanttDateTimeFormatter.FormatInfo formatInfo1 = new GanttDateTimeFormatter.FormatInfo();
    			GanttDateTimeFormatter.FormatInfo formatInfo2 = new GanttDateTimeFormatter.FormatInfo();
                splitContainer1 = new System.Windows.Forms.SplitContainer();
    			this.hideSheetButton = new System.Windows.Forms.Button();
    			this.hideSheetLabel = new System.Windows.Forms.Label();
    			this.showSheetLabel = new System.Windows.Forms.Label();
    			this.showSheetButton = new System.Windows.Forms.Button();
    			this.label1 = new System.Windows.Forms.Label();
    			this.HorizontalScrollbar_USDGV = new System.Windows.Forms.HScrollBar();
    			this.BottomCalendarHeaderControl = new CalendarHeaderControl();
    			this.MiddleCalendarHeaderControl = new CalendarHeaderControl();
    			this.TopCalendarHeaderControl = new CalendarHeaderControl();
    			this.VerticalScrollBar = new System.Windows.Forms.VScrollBar();
    			this.splitContainer1.Panel1.SuspendLayout();
    			this.splitContainer1.Panel2.SuspendLayout();
    			this.splitContainer1.SuspendLayout();
    			this.SuspendLayout();
    			// 
    			// splitContainer1
    			// 
    			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
    			| System.Windows.Forms.AnchorStyles.Left)
    			| System.Windows.Forms.AnchorStyles.Right;
    			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
    			this.splitContainer1.Name = "splitContainer1";
    			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;           
    			this.splitContainer1.Panel1.Controls.Add(this.hideSheetButton);
    			this.splitContainer1.Panel1.Controls.Add(this.hideSheetLabel);
				this.splitContainer1.Panel1.Controls.Add(this.showSheetLabel);
				this.splitContainer1.Panel1.Controls.Add(this.showSheetButton);
    			this.splitContainer1.Panel2.Controls.Add(this.label1);
    			this.splitContainer1.Panel2.Controls.Add(this.HorizontalScrollbar_USDGV);
    			this.splitContainer1.Panel2.Controls.Add(this.BottomCalendarHeaderControl);
    			this.splitContainer1.Panel2.Controls.Add(this.MiddleCalendarHeaderControl);
    			this.splitContainer1.Panel2.Controls.Add(this.TopCalendarHeaderControl);
    			this.splitContainer1.Size = new System.Drawing.Size(557, 257);
    			this.splitContainer1.SplitterDistance = 450;
    			this.splitContainer1.TabIndex = 0;
    			// 
				// hideSheetButton
				// 
				this.hideSheetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.hideSheetButton.BackgroundImage = global::DashBoard.Properties.Resources.CollapsePanelVerticalRight;
				this.hideSheetButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
				this.hideSheetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.hideSheetButton.ForeColor = System.Drawing.SystemColors.Control;
				this.hideSheetButton.Location = new System.Drawing.Point(435, 0);
				this.hideSheetButton.Name = "hideSheetButton";
				this.hideSheetButton.Size = new System.Drawing.Size(12, 12);
				this.hideSheetButton.TabIndex = 263;
				this.hideSheetButton.UseVisualStyleBackColor = true;
				this.hideSheetButton.Click += new System.EventHandler(this.hideSheetButton_Click);
				// 
				// hideSheetLabel
				// 
				this.hideSheetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.hideSheetLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.hideSheetLabel.Location = new System.Drawing.Point(396, 0);
				this.hideSheetLabel.Margin = new System.Windows.Forms.Padding(0);
				this.hideSheetLabel.Name = "hideSheetLabel";
				this.hideSheetLabel.Size = new System.Drawing.Size(32, 12);
				this.hideSheetLabel.TabIndex = 262;
				this.hideSheetLabel.Text = "Hide";
				this.hideSheetLabel.Click += new System.EventHandler(this.hideSheetButton_Click);
				// 
				// showSheetLabel
				// 
				this.showSheetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.showSheetLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.showSheetLabel.Location = new System.Drawing.Point(388, 0);
				this.showSheetLabel.Margin = new System.Windows.Forms.Padding(0);
				this.showSheetLabel.Name = "showSheetLabel";
				this.showSheetLabel.Size = new System.Drawing.Size(40, 12);
				this.showSheetLabel.TabIndex = 261;
				this.showSheetLabel.Text = "Show";
				this.showSheetLabel.Visible = false;
				this.showSheetLabel.Click += new System.EventHandler(this.showSheetButton_Click);
				// 
				// showSheetButton
				// 
				this.showSheetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.showSheetButton.BackgroundImage = global::DashBoard.Properties.Resources.CollapsePanelVerticalLeft;
				this.showSheetButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
				this.showSheetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.showSheetButton.ForeColor = System.Drawing.SystemColors.Control;
				this.showSheetButton.Location = new System.Drawing.Point(435, 1);
				this.showSheetButton.Name = "showSheetButton";
				this.showSheetButton.Size = new System.Drawing.Size(12, 12);
				this.showSheetButton.TabIndex = 260;
				this.showSheetButton.UseVisualStyleBackColor = true;
				this.showSheetButton.Visible = false;
				this.showSheetButton.Click += new System.EventHandler(this.showSheetButton_Click);
				// 
    			// label1
    			// 
    			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    			this.label1.Location = new System.Drawing.Point(0, 0);
    			this.label1.Name = "label1";
    			this.label1.Size = new System.Drawing.Size(82, 39);
    			this.label1.TabIndex = 16;
    			this.label1.Text = "Details";
    			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    			// 
    			// hScrollBar_USDGV
    			// 
    			this.HorizontalScrollbar_USDGV.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
    			| System.Windows.Forms.AnchorStyles.Right);
    			this.HorizontalScrollbar_USDGV.LargeChange = 100;
    			this.HorizontalScrollbar_USDGV.Location = new System.Drawing.Point(0, 239);
    			this.HorizontalScrollbar_USDGV.Maximum = 1000;
    			this.HorizontalScrollbar_USDGV.Name = "HorizontalScrollbar_USDGV";
    			this.HorizontalScrollbar_USDGV.Size = new System.Drawing.Size(103, 17);
    			this.HorizontalScrollbar_USDGV.TabIndex = 15;
    			this.HorizontalScrollbar_USDGV.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HorizontalScrollbar_USDGV_Scroll);
    			// 
    			// bottomCalendarHeaderControl
    			// 
    			this.BottomCalendarHeaderControl.Alignment = GanttInterfaceHelperClass.Alignments.Left;
    			this.BottomCalendarHeaderControl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
    			| System.Windows.Forms.AnchorStyles.Right);
    			this.BottomCalendarHeaderControl.BackColor = System.Drawing.SystemColors.Control;
    			this.BottomCalendarHeaderControl.CausesValidation = false;
    			this.BottomCalendarHeaderControl.EndVisibleDate = new System.DateTime(0);
    			this.BottomCalendarHeaderControl.FixedStartDate = new System.DateTime(2007, 7, 31, 0, 0, 0, 0);
    			this.BottomCalendarHeaderControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    			formatInfo1.UserString = "Mon Jan 28";
    			this.BottomCalendarHeaderControl.Formatter = formatInfo1;
    			this.BottomCalendarHeaderControl.FormatTier = GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT;
    			this.BottomCalendarHeaderControl.Location = new System.Drawing.Point(81, 26);
    			this.BottomCalendarHeaderControl.Name = "BottomCalendarHeaderControl";
    			this.BottomCalendarHeaderControl.ShowTickLines = true;
    			this.BottomCalendarHeaderControl.Size = new System.Drawing.Size(22, 13);
    			this.BottomCalendarHeaderControl.StartVisibleDate = new System.DateTime(0);
    			this.BottomCalendarHeaderControl.TabIndex = 14;
    			this.BottomCalendarHeaderControl.UnitsPerDivider = 1;
    			this.BottomCalendarHeaderControl.Zoom = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
    			this.BottomCalendarHeaderControl.Resize += new System.EventHandler(this.BottomCalendarHeaderControl_Resize);
    			// 
    			// middleCalendarHeaderControl
    			// 
    			this.MiddleCalendarHeaderControl.Alignment = GanttInterfaceHelperClass.Alignments.Left;
    			this.MiddleCalendarHeaderControl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
    			| System.Windows.Forms.AnchorStyles.Right);
    			this.MiddleCalendarHeaderControl.BackColor = System.Drawing.SystemColors.Control;
    			this.MiddleCalendarHeaderControl.CausesValidation = false;
    			this.MiddleCalendarHeaderControl.EndVisibleDate = new System.DateTime(0);
    			this.MiddleCalendarHeaderControl.FixedStartDate = new System.DateTime(2007, 7, 31, 0, 0, 0, 0);
    			this.MiddleCalendarHeaderControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    			formatInfo2.UserString = "Mon Jan 28";
    			this.MiddleCalendarHeaderControl.Formatter = formatInfo2;
    			this.MiddleCalendarHeaderControl.FormatTier = GanttDateTimeFormatter.FORMAT_TIERS.MIDDLE_FORMAT;
    			this.MiddleCalendarHeaderControl.Location = new System.Drawing.Point(81, 13);
    			this.MiddleCalendarHeaderControl.Name = "MiddleCalendarHeaderControl";
    			this.MiddleCalendarHeaderControl.ShowTickLines = true;
    			this.MiddleCalendarHeaderControl.Size = new System.Drawing.Size(22, 13);
    			this.MiddleCalendarHeaderControl.StartVisibleDate = new System.DateTime(0);
    			this.MiddleCalendarHeaderControl.TabIndex = 13;
    			this.MiddleCalendarHeaderControl.UnitsPerDivider = 1;
    			this.MiddleCalendarHeaderControl.Zoom = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
    			// 
    			// topCalendarHeaderControl
    			// 
    			this.TopCalendarHeaderControl.Alignment = GanttInterfaceHelperClass.Alignments.Left;
    			this.TopCalendarHeaderControl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
    			| System.Windows.Forms.AnchorStyles.Right);
    			this.TopCalendarHeaderControl.BackColor = System.Drawing.SystemColors.Control;
    			this.TopCalendarHeaderControl.CausesValidation = false;
    			this.TopCalendarHeaderControl.EndVisibleDate = new System.DateTime(0);
    			this.TopCalendarHeaderControl.FixedStartDate = new System.DateTime(2007, 7, 31, 0, 0, 0, 0);
    			this.TopCalendarHeaderControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    			this.TopCalendarHeaderControl.FormatTier = GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT;
    			this.TopCalendarHeaderControl.Location = new System.Drawing.Point(81, 0);
    			this.TopCalendarHeaderControl.Name = "TopCalendarHeaderControl";
    			this.TopCalendarHeaderControl.ShowTickLines = true;
    			this.TopCalendarHeaderControl.Size = new System.Drawing.Size(22, 13);
    			this.TopCalendarHeaderControl.StartVisibleDate = new System.DateTime(0);
    			this.TopCalendarHeaderControl.TabIndex = 12;
    			this.TopCalendarHeaderControl.UnitsPerDivider = 1;
    			this.TopCalendarHeaderControl.Zoom = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
    			// 
    			// vScrollBar
    			// 
    			this.VerticalScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
    			| System.Windows.Forms.AnchorStyles.Right);
    			this.VerticalScrollBar.Location = new System.Drawing.Point(557, 0);
    			this.VerticalScrollBar.Name = "VerticalScrollBar";
    			this.VerticalScrollBar.Size = new System.Drawing.Size(17, 240);
    			this.VerticalScrollBar.TabIndex = 1;
    			this.VerticalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VerticalScrollBar_Scroll);
    			// 
    			// BaseUsageControl
    			// 
    			this.Controls.Add(this.VerticalScrollBar);
    			this.Controls.Add(this.splitContainer1);
    			this.Name = "BaseUsageControl";
    			this.Size = new System.Drawing.Size(574, 257);
    			this.splitContainer1.Panel1.ResumeLayout(false);
    			this.splitContainer1.Panel2.ResumeLayout(false);
    			this.splitContainer1.ResumeLayout(false);
    			this.ResumeLayout(false);
    		}
    		#endregion
    		
    	#endregion
    	
    
    

        /// <summary>
        /// Row height reported by the usage sheet. SetDetails and SetIBaseUsageSource copy it onto
        /// QDV so both grids use the same figure.
        /// </summary>
        public int GetRowHeight()
        {
            return USDGV.GetRowHeight();
        }

        /// <summary>
        /// Passes the column names and the moveColumns flag straight to QDV. OnDataIsReady also
        /// calls QDV.SetVisibleColumns with the derived class's own list, so columns set here can
        /// be replaced by the next full load.
        /// </summary>
        public void SetVisibleColumns(System.Collections.Generic.List<string> Columns, bool moveColumns){
            QDV.SetVisibleColumns(Columns, moveColumns);
        }
        /// <summary>
        /// Gets the detail names from the derived class and resolves each one by reflection to a
        /// public property of UsageType. Both lists go to the sheet in the same order.
        /// Type.GetProperty returns null for a name with no matching public property, and that null
        /// keeps its position in the list. QDV's row height is then refreshed from the sheet.
        /// </summary>
        private void SetDetails()
        {
            System.Collections.Generic.List<string> Details = GetDetails();
            System.Collections.Generic.List<System.Reflection.PropertyInfo> DetailPropertyInfos = new System.Collections.Generic.List<System.Reflection.PropertyInfo>();
            foreach (string Detail in Details)
            {
                DetailPropertyInfos.Add(UsageType.GetProperty(Detail));
            }
            USDGV.SetDetails(Details, DetailPropertyInfos);
            QDV.SetRowHeight(GetRowHeight());
        }

        /// <summary>
        /// Builds only the designer layout. Initialize wires the events, and data arrives through
        /// SetIBaseUsageSource and OnDataIsReady.
        /// </summary>
        public BaseUsageControl()
        {
            InitializeComponent();
        }
        
        #region General Methods
        
            /// <summary>
            /// The grid currently in use: the usage sheet while it is shown and has a current cell,
            /// otherwise QDV.
            /// </summary>
            public QuickDataGridViewProjectBaseControl QDVPB
            {
                get
                {
                    if (ShowAssignmentSheet && USDGV.GetCurrentCell() != null)
                        return USDGV;
                    else
                        return QDV;
                }
            }
            /// <summary>
            /// Read-only access to the three tier controls for code outside this class; TopHeader
            /// and MiddleHeader below work the same way.
            /// </summary>
            public CalendarHeaderControl BottomHeader
            {
                get
                {
                    return BottomCalendarHeaderControl;
                }
            }
            public CalendarHeaderControl MiddleHeader
            {
                get
                {
                    return MiddleCalendarHeaderControl;
                }
            }
            public CalendarHeaderControl TopHeader
            {
                get
                {
                    return TopCalendarHeaderControl;
                }
            }
            /// <summary>
            /// Subscribes to the grid and header events this class relies on. QDV and USDGV come
            /// from the abstract properties, so this only works once those return live grids. Each
            /// call adds the handlers again, so calling it twice makes every event fire its handler
            /// twice. The column-header height is set here as a fixed pixel value.
            /// </summary>
            protected virtual void Initialize()
            {
                QDV.MouseWheel += new System.Windows.Forms.MouseEventHandler(QDVU_MouseWheel);
                QDV.EditModeStarted += new System.EventHandler(QDVU_EditModeStarted);
                QDV.EditModeEnded += new System.EventHandler(QDVU_EditModeEnded);
                QDV.TransactionsAddedEvent += new QuickDataGridViewProjectBaseControl.TransactionsAddedEventHandler(OnTransactionsAdded);
                QDV.VisibleRowsChangedEvent += new QuickDataGridViewControl.VisibleRowsChangedEventHandler(OnVisibleTasksChanged);
                QDV.Scroll += new System.Windows.Forms.ScrollEventHandler(QDVU_Scroll);
                QDV.Resize += new System.EventHandler(QDVU_Resize);
                USDGV.EditModeStarted += new System.EventHandler(USDGV_EditModeStarted);
                USDGV.EditModeEnded += new System.EventHandler(USDGV_EditModeEnded);
                USDGV.Scroll += new System.Windows.Forms.ScrollEventHandler(OnUsageSheetScroll);
                USDGV.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(USDGV_CellBeginEdit);
                QDV.SetColumnHeaderHeight(27);

                BottomCalendarHeaderControl.OnColumnDividerDoubleClick += new System.EventHandler(OnColumnDividerDoubleClick);
                MiddleCalendarHeaderControl.OnColumnDividerDoubleClick += new System.EventHandler(OnColumnDividerDoubleClick);
                TopCalendarHeaderControl.OnColumnDividerDoubleClick += new System.EventHandler(OnColumnDividerDoubleClick);
		    }

            /// <summary>
            /// Any tier's divider double-click widens the minimum block to the widest sheet column.
            /// It then does a full reload, and OnDataIsReady passes the new minimum to the bottom
            /// header.
            /// </summary>
            protected void OnColumnDividerDoubleClick(object sender, System.EventArgs e)
            {
                MinimumRequiredBlockWidth = USDGV.GetMaxColumnWidth();
                OnDataIsReady();
            }

			/// <summary>
			/// Clearing initializeCompleted makes the next OnDataIsReady recompute the window from
			/// the project dates. Until then, ReloadUsageSheet stops copying header settings into
			/// the fields and QDVU_Resize does nothing.
			/// </summary>
			public void ClearAllData()
			{
				QDV.ClearData();
				this.initializeCompleted = false;
			}

            /// <summary>
            /// The sheet can only be edited at one day per bottom divider. At any other bottom unit
            /// or count, the user is asked whether to switch. OK rebuilds the bottom tier as DAY/1,
            /// keeps the middle and top tiers, and refreshes zoom fields, bars and sheet before the
            /// edit goes ahead. Cancel cancels the cell edit.
            /// </summary>
            private void USDGV_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
            {
                if ((BottomCalendarHeaderControl.Zoom != GanttInterfaceHelperClass.ZOOMUNIT.DAY) || (BottomCalendarHeaderControl.UnitsPerDivider != 1))
                {
                    string question = "Timescale must be set to 1 day for editing." + System.Environment.NewLine + System.Environment.NewLine + "Click OK to revert timescale to 1 day.";
                    System.Windows.Forms.DialogResult response = MelnoTia.LiveProject.UI.MessageBoxPlus.Show(this, question, 
									"LiveProject", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
					if (response == System.Windows.Forms.DialogResult.OK)
                    {
                        this.SetZoomLevels(GanttInterfaceHelperClass.ZOOMUNIT.DAY, 1, MiddleCalendarHeaderControl.Zoom, MiddleCalendarHeaderControl.UnitsPerDivider, 
                            TopCalendarHeaderControl.Zoom, TopCalendarHeaderControl.UnitsPerDivider, true);
                        ZoomSelection = GanttInterfaceHelperClass.ZOOMSELECTION.REGULARZOOM;
                        this.CalculateZoomLevelBasedOnWidth();
                        this.CalculateScrollBar();
                        this.ReloadUsageSheet();
                    }
                    else
                        e.Cancel = true;
                }
            }

            /// <summary>
            /// An edit started in the sheet opens an inline edit in QDV on the same row item, so
            /// both grids work on one item.
            /// </summary>
            private void USDGV_EditModeStarted(object sender, System.EventArgs e)
            {
                QDV.InlineEditBeginEdit(USDGV.GetRowItem(USDGV.CurrentRow.Index));
            }

            /// <summary>
            /// Ending the sheet's edit cancels QDV's inline edit instead of committing it.
            /// </summary>
            private void USDGV_EditModeEnded(object sender, System.EventArgs e)
            {
                QDV.CancelInlineEdit();
            }

            /// <summary>
            /// The reverse link: an edit begun in QDV puts the sheet into edit mode on the item QDV
            /// is editing, and QDV ending its edit ends the sheet's edit.
            /// </summary>
            private void QDVU_EditModeStarted(object sender, System.EventArgs e)
            {
                USDGV.StartEditing(QDV.GetEditedItem());
            }

            private void QDVU_EditModeEnded(object sender, System.EventArgs e)
            {
                USDGV.EndEditing();
            }


		#region TaskUsageDialogs
            /// <summary>
            /// Chooses the dialog ShowTaskUsageDialog opens. Any other value falls through its
            /// switch and nothing happens.
            /// </summary>
            public enum IBaseUsageDialog
			{
				TIMESCALE,
				ZOOM,
			}

            /// <summary>
            /// Delegate shape used to re-enter ShowTaskUsageDialog on the control's thread.
            /// </summary>
            private delegate void ShowTaskUsageDialogDeleg(IBaseUsageDialog DialogToShow);
            /// <summary>
            /// Called from another thread, the request is queued with BeginInvoke and the call
            /// returns at once, before the dialog appears. On the control's thread it opens the
            /// chosen dialog modally and returns when that dialog closes.
            /// </summary>
            public void ShowTaskUsageDialog(IBaseUsageDialog DialogToShow)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new ShowTaskUsageDialogDeleg(ShowTaskUsageDialog), new object[] { DialogToShow });
                    return;
                }
                switch (DialogToShow)
                {
                    case IBaseUsageDialog.TIMESCALE:
                        this.ShowTimescale();
                        break;
                    case IBaseUsageDialog.ZOOM:
                        this.ShowZoomDialog();
                        break;
                }
            }
            /// <summary>
            /// Seeds the dialog with the current selection mode, unit and count. PerformZoom runs
            /// only on OK; Cancel leaves everything unchanged. The using block disposes the dialog
            /// either way.
            /// </summary>
            private void ShowZoomDialog()
            {
                using (GanttZoomDialog ZoomDialog = new GanttZoomDialog(ZoomSelection, Zoom, ZoomUnits))
                {
                    ZoomDialog.Text = ZoomText;
                    if (ZoomDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        if (ZoomDialog.Zoom == GanttInterfaceHelperClass.ZOOMUNIT.MINUTE && ZoomDialog.ZoomUnits == 1) // This tricks keeps the bottom tier at least one minute off of zero.  Problems occur as minute->second.
                            PerformZoom(ZoomDialog.ZoomSelection, ZoomDialog.Zoom, 2);
                        else
                            PerformZoom(ZoomDialog.ZoomSelection, ZoomDialog.Zoom, ZoomDialog.ZoomUnits);
                    }
                }
            }

            /// <summary>
            /// Stores the requested zoom and works out a new visible window for it. It then pulls
            /// the window inside the buffered project, rebuilds all three tiers on that window, and
            /// refreshes the bars and the sheet.
            /// </summary>
            private void PerformZoom(GanttInterfaceHelperClass.ZOOMSELECTION ZS, GanttInterfaceHelperClass.ZOOMUNIT Z, int ZU)
            {
                Zoom = Z;
                ZoomUnits = ZU;
                ZoomSelection = ZS;
                // ENTIREPROJECT frames the whole project with one bottom step of margin each side.
                // SELECTEDTASK frames the derived class's selected span with a percentage margin,
                // and keeps the old window when that span is not valid. SETBYPARENT leaves the
                // window as it is.
                switch (ZoomSelection)
                {
                    case GanttInterfaceHelperClass.ZOOMSELECTION.ENTIREPROJECT:
                        StartVisibleDate = StartProjectDate.Add(-BufferAroundProject());
                        EndVisibleDate = EndProjectDate.Add(BufferAroundProject());
                        break;
                    case GanttInterfaceHelperClass.ZOOMSELECTION.SELECTEDTASK:
                        {
                            GanttInterfaceHelperClass.StartStopDate TaskTimeSpan = GetSelectedTaskTimeSpan();
                            if (TaskTimeSpan.isValid)
                            {
                                // With the default hint of 5, a task running 20 days gets one day
                                // of margin at each end. A 30-minute task would get 1.5 minutes,
                                // which BufferAroundProject raises to its 2-minute floor.
                                StartVisibleDate = TaskTimeSpan.StartDate.Add(-BufferAroundProject(TaskTimeSpan.StartDate, TaskTimeSpan.StopDate));
                                EndVisibleDate = TaskTimeSpan.StopDate.Add(BufferAroundProject(TaskTimeSpan.StartDate, TaskTimeSpan.StopDate));
                            }
                            break;
                        }
                    case GanttInterfaceHelperClass.ZOOMSELECTION.SETBYPARENT:
                        break;
                }
                // REGULARZOOM keeps the start and puts the end ZoomUnits of Zoom later; for
                // example, DAY and 14 give a two-week window from StartVisibleDate.
                if (ZoomSelection == GanttInterfaceHelperClass.ZOOMSELECTION.REGULARZOOM)
                    EndVisibleDate = GanttInterfaceHelperClass.AddToPeriod(Zoom, StartVisibleDate, ZoomUnits);
                TransposeVisibleDates();
                // The bottom tier is rebuilt on the requested window and its adjusted start and
                // end are read back. The upper tiers, the scroll bar and the sheet must use the
                // header's dates, not the requested ones.
                this.BottomCalendarHeaderControl.Initialize(StartVisibleDate, EndVisibleDate, GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, 1, true, false, true, true, false, true);
                StartVisibleDate = this.BottomCalendarHeaderControl.StartVisibleDate;
                EndVisibleDate = this.BottomCalendarHeaderControl.EndVisibleDate;
                // Each upper tier keeps its unit unless that unit would not sit strictly below the
                // tier beneath it in ZOOMUNIT order. In that case it takes the enum value one
                // lower. When the tier beneath is MINUTE, the upper tier's unit is kept as it is.
                GanttInterfaceHelperClass.ZOOMUNIT z = this.MiddleCalendarHeaderControl.Zoom;
                if ((this.BottomCalendarHeaderControl.Zoom != GanttInterfaceHelperClass.ZOOMUNIT.MINUTE) && (this.BottomCalendarHeaderControl.Zoom <= this.MiddleCalendarHeaderControl.Zoom))
                    z = (GanttInterfaceHelperClass.ZOOMUNIT)(this.BottomCalendarHeaderControl.Zoom - 1);
                this.MiddleCalendarHeaderControl.Initialize(StartVisibleDate, EndVisibleDate, z, 1, false, false, true, true, false, true);
                z = this.TopCalendarHeaderControl.Zoom;
                if ((MiddleCalendarHeaderControl.Zoom != GanttInterfaceHelperClass.ZOOMUNIT.MINUTE) && (this.MiddleCalendarHeaderControl.Zoom <= this.TopCalendarHeaderControl.Zoom))
                    z = (GanttInterfaceHelperClass.ZOOMUNIT)(this.MiddleCalendarHeaderControl.Zoom - 1);
                this.TopCalendarHeaderControl.Initialize(StartVisibleDate, EndVisibleDate, z, 1, false, false, true, true, false, true);
                // Both bars are recalculated against the new window before the sheet is reloaded
                // from it.
                this.CalculateScrollBar();
                this.ReloadUsageSheet();
            }
            
            /// <summary>
            /// Slides the window, without changing its length, so it stays between the project
            /// start and end widened by one bottom step. A window longer than those limits is reset
            /// to exactly the limits. Example with DAY/1 and a project from day 10 to day 20: the
            /// limits are day 9 and day 21. A window of days 15–25 overshoots by 4 and becomes
            /// 11–21. A window of days 0–30 first shifts to −9–21, then starts too early and is
            /// reset to 9–21.
            /// </summary>
            private void TransposeVisibleDates()
            {
                System.TimeSpan HowMuchOutside = new System.TimeSpan(EndVisibleDate.Ticks - EndProjectDate.Add(BufferAroundProject()).Ticks);
                if (EndVisibleDate > EndProjectDate.Add(BufferAroundProject()))
                {
                    StartVisibleDate = StartVisibleDate.Add(-HowMuchOutside);
                    EndVisibleDate = EndVisibleDate.Add(-HowMuchOutside);
                    if (StartVisibleDate < StartProjectDate.Add(-BufferAroundProject()))
                    {
                        StartVisibleDate = StartProjectDate.Add(-BufferAroundProject());
                        EndVisibleDate = EndProjectDate.Add(BufferAroundProject());
                    }
                }

                // Same correction for a window that starts before the lower limit. With the limits
                // above, a window of days 5–10 is 4 days early and becomes 9–14. If the shifted
                // end then passes the upper limit, the window is reset to the full limits.
                if (StartVisibleDate < StartProjectDate.Add(-BufferAroundProject())) // We are scrolled down before the project.
                {
                    HowMuchOutside = new System.TimeSpan(StartProjectDate.Add(-BufferAroundProject()).Ticks - StartVisibleDate.Ticks);
                    StartVisibleDate = StartVisibleDate.Add(HowMuchOutside);
                    EndVisibleDate = EndVisibleDate.Add(HowMuchOutside);
                    if (EndVisibleDate > EndProjectDate.Add(BufferAroundProject()))
                    {
                        StartVisibleDate = StartProjectDate.Add(-BufferAroundProject());
                        EndVisibleDate = EndProjectDate.Add(BufferAroundProject());
                    }
                }
            }

            /// <summary>
            /// Margin of one bottom-tier step at the tier's current unit count, measured forward
            /// from StartVisibleDate; DAY with 2 per divider gives two days. It is recomputed on
            /// each call, so a change to the bottom tier moves the limits TransposeVisibleDates
            /// enforces.
            /// </summary>
            private System.TimeSpan BufferAroundProject()
            {
                return BufferAroundProject(BottomCalendarHeaderControl.Zoom, StartVisibleDate, BottomCalendarHeaderControl.UnitsPerDivider);
            }

            /// <summary>
            /// Length of unitCount periods of zoom starting at date, as
            /// GanttInterfaceHelperClass.AddToPeriod steps them.
            /// </summary>
            private System.TimeSpan BufferAroundProject(GanttInterfaceHelperClass.ZOOMUNIT zoom, System.DateTime date, int unitCount)
            {
                return GanttInterfaceHelperClass.AddToPeriod(zoom, date, unitCount) - date;
            }
            /// <summary>
            /// Percentage margin for the span S to E: span × BufferAroundProjectHint ÷ 100, in
            /// ticks, with a floor of two minutes. With a hint of 5, ten days give half a day, and
            /// a ten-minute span gives 30 seconds, which is raised to 2 minutes. If E precedes S
            /// the product is negative, which is below the floor, so 2 minutes is returned.
            /// </summary>
            private System.TimeSpan BufferAroundProject(System.DateTime S, System.DateTime E)
            {
                System.TimeSpan HowMuch = new System.TimeSpan((E.Ticks - S.Ticks) * (long)BufferAroundProjectHint / 100);
                if (HowMuch.TotalMinutes < 2.0)
                    HowMuch = new System.TimeSpan(0, 2, 0);	// 2 minutes as a minimum.
                return HowMuch;
            }

			#region Timescale delegate
			/// <summary>
			/// Loads the dialog with each tier's unit, count, tick lines, alignment and formatter.
			/// On OK, the look of each tier (alignment, tick lines, formatter) is applied directly.
			/// The units and counts go through SetZoomLevels, which may move the window.
			/// </summary>
			private void ShowTimescale()
			{
				using (GanttTimescaleDialog TimescaleDialog = new GanttTimescaleDialog())
				{
					TimescaleDialog.Text = TimescaleText;
					TimescaleDialog.TopTierUnits = TopCalendarHeaderControl.Zoom;
					TimescaleDialog.TopTierCount = TopCalendarHeaderControl.UnitsPerDivider;
					TimescaleDialog.TopTierTickLines = TopCalendarHeaderControl.ShowTickLines;
					TimescaleDialog.TopTierAlignment = TopCalendarHeaderControl.Alignment;
					TimescaleDialog.TopTierFormatting = TopCalendarHeaderControl.Formatter;

					TimescaleDialog.MiddleTierUnits = MiddleCalendarHeaderControl.Zoom;
					TimescaleDialog.MiddleTierCount = MiddleCalendarHeaderControl.UnitsPerDivider;
					TimescaleDialog.MiddleTierTickLines = MiddleCalendarHeaderControl.ShowTickLines;
					TimescaleDialog.MiddleTierAlignment = MiddleCalendarHeaderControl.Alignment;
					TimescaleDialog.MiddleTierFormatting = MiddleCalendarHeaderControl.Formatter;

					TimescaleDialog.BottomTierUnits = BottomCalendarHeaderControl.Zoom;
					TimescaleDialog.BottomTierCount = BottomCalendarHeaderControl.UnitsPerDivider;
					TimescaleDialog.BottomTierTickLines = BottomCalendarHeaderControl.ShowTickLines;
					TimescaleDialog.BottomTierAlignment = BottomCalendarHeaderControl.Alignment;
					TimescaleDialog.BottomTierFormatting = BottomCalendarHeaderControl.Formatter;

					if (TimescaleDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						TopCalendarHeaderControl.Alignment = TimescaleDialog.TopTierAlignment;
						TopCalendarHeaderControl.ShowTickLines = TimescaleDialog.TopTierTickLines;
						TopCalendarHeaderControl.Formatter = TimescaleDialog.TopTierFormatting;
						MiddleCalendarHeaderControl.Alignment = TimescaleDialog.MiddleTierAlignment;
						MiddleCalendarHeaderControl.ShowTickLines = TimescaleDialog.MiddleTierTickLines;
						MiddleCalendarHeaderControl.Formatter = TimescaleDialog.MiddleTierFormatting;
						BottomCalendarHeaderControl.ShowTickLines = TimescaleDialog.BottomTierTickLines;
						// Compared before the bottom formatter is replaced, so the flag records
						// whether the dialog changed it. Equality here is whatever == means for
						// FormatInfo.
						bool formattingChanged = !(BottomCalendarHeaderControl.Formatter == TimescaleDialog.BottomTierFormatting);
						BottomCalendarHeaderControl.Formatter = TimescaleDialog.BottomTierFormatting;
						BottomCalendarHeaderControl.Alignment = TimescaleDialog.BottomTierAlignment;
						// The window is saved so that a move made by SetZoomLevels can be detected
						// just below.
						System.DateTime start = this.StartVisibleDate;
						System.DateTime end = this.EndVisibleDate;
						SetZoomLevels(TimescaleDialog.BottomTierUnits, TimescaleDialog.BottomTierCount, TimescaleDialog.MiddleTierUnits, TimescaleDialog.MiddleTierCount,
							TimescaleDialog.TopTierUnits, TimescaleDialog.TopTierCount, formattingChanged);
						if (!(start.Equals(BottomCalendarHeaderControl.StartVisibleDate) && end.Equals(BottomCalendarHeaderControl.EndVisibleDate)))
							this.ZoomSelection = GanttInterfaceHelperClass.ZOOMSELECTION.REGULARZOOM;
						// The zoom fields are then made to describe the new header span, and the
						// bars and sheet are rebuilt on it.
						this.CalculateZoomLevelBasedOnWidth();
						this.CalculateScrollBar();
						this.ReloadUsageSheet();
					}
				}
			}
			#endregion

			/// <summary>
			/// Sets the zoom fields to what the bottom header now shows: its unit, and the number
			/// of units across all of its dividers. For example, 20 dividers of 2 days give DAY and
			/// 40. Marking REGULARZOOM means a later PerformZoom with these values rebuilds the
			/// same span from the current start.
			/// </summary>
			private void CalculateZoomLevelBasedOnWidth()
			{
				this.Zoom = BottomCalendarHeaderControl.Zoom;
				this.ZoomUnits = BottomCalendarHeaderControl.GetTotalDividers() * BottomCalendarHeaderControl.UnitsPerDivider;
				this.ZoomSelection = GanttInterfaceHelperClass.ZOOMSELECTION.REGULARZOOM;
			}

			/// <summary>
			/// Rebuilds the three tiers for new units and counts. The bottom tier is built on the
			/// current window so it can adjust the dates. After that, TransposeVisibleDates runs,
			/// and its margin now uses the new bottom unit. The bottom tier is then built a second
			/// time on the moved window with one flag cleared, and its dates are read back again.
			/// The middle and top tiers are built last on those final dates so all three line up.
			/// </summary>
			private void SetZoomLevels(GanttInterfaceHelperClass.ZOOMUNIT ZoomBottom, int UnitsBottom, GanttInterfaceHelperClass.ZOOMUNIT ZoomMiddle, int UnitsMiddle,
				GanttInterfaceHelperClass.ZOOMUNIT ZoomTop, int UnitsTop, bool bottomFormatChanged)
			{
				BottomCalendarHeaderControl.Initialize(StartVisibleDate, EndVisibleDate, ZoomBottom, UnitsBottom, true, true, false, false, false, false);
				StartVisibleDate = BottomCalendarHeaderControl.StartVisibleDate;
				EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
				TransposeVisibleDates();
				BottomCalendarHeaderControl.Initialize(StartVisibleDate, EndVisibleDate, ZoomBottom, UnitsBottom, true, false, false, false, false, false);
				StartVisibleDate = BottomCalendarHeaderControl.StartVisibleDate;
				EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
				MiddleCalendarHeaderControl.Initialize(StartVisibleDate, EndVisibleDate, ZoomMiddle, UnitsMiddle, false, false, false, false, false, false);
				TopCalendarHeaderControl.Initialize(StartVisibleDate, EndVisibleDate, ZoomTop, UnitsTop, false, false, false, false, false, false);
			}

		#endregion

            /// <summary>
            /// Data source set by SetIBaseUsageSource. This control does not own it, so Dispose
            /// only drops the reference. While it is null, OnDataIsReady does nothing.
            /// </summary>
            private IBaseUsageSource IBaseUsageSource;
            /// <summary>
            /// Stores the source, resolves the detail properties, and sets up QDV's columns and row
            /// height. The data itself is loaded by the next OnDataIsReady.
            /// </summary>
            public void SetIBaseUsageSource(IBaseUsageSource source)
            {
                this.IBaseUsageSource = source;
                SetDetails();
                QDV.Initialize(GetDefaultColumnSet(), GetVisibleColumns());
                QDV.SetRowHeight(GetRowHeight());
            }

        #endregion
        #region QDVU Events

            /// <summary>
            /// Only vertical scrolling of QDV matters here. It re-syncs the vertical bar and lines
            /// up the sheet's first row; horizontal scrolls of QDV are ignored.
            /// </summary>
            private void QDVU_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
            {
                if (this.Disposing || this.IsDisposed)
                    return;
                if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.VerticalScroll)
                {
                    CalculateScrollBar();
                    VisibleRowsChanged();
                }
            }
            /// <summary>
            /// Before the first full load finishes, resizes are ignored. After it, the bar ranges
            /// change with QDV's displayed row count, so they are recalculated and the sheet rows
            /// re-aligned.
            /// </summary>
            private void QDVU_Resize(object sender, System.EventArgs e)
            {
                if (this.Disposing || this.IsDisposed)
                    return;
                if (this.initializeCompleted == true)
                {
                    CalculateScrollBar();
                    VisibleRowsChanged();
                }
            }

            /// <summary>
            /// Nesting depth of FreezePainting. Only the outermost freeze and the matching last
            /// release call SetRedraw.
            /// </summary>
            int paintFrozen = 0;
            /// <summary>
            /// Counted freeze. Setting true increments the count, and calls SetRedraw(false) on the
            /// first step, but only while the handle exists and the control is visible. Otherwise
            /// the request is not counted at all. Setting false decrements the count and, on
            /// reaching zero, calls SetRedraw(true) and invalidates the control and its children. A
            /// release with nothing frozen is ignored. Example: true, true, false, false gives
            /// counts 1, 2, 1, 0, and the redraw happens only at the final 0.
            /// </summary>
            protected bool FreezePainting
            {
                get
                {
                    return paintFrozen > 0;
                }
                set
                {
                    if (value && this.IsHandleCreated && this.Visible)
                    {
                        if (paintFrozen++ == 0)
                            MelnoTia.Windows.PInvokes.Win32.SetRedraw(this.Handle, false);
                    }

                    if (value == false)
                    {
                        if (paintFrozen == 0)
                            return;
                        if (--paintFrozen == 0)
                        {
                            MelnoTia.Windows.PInvokes.Win32.SetRedraw(this.Handle, true);
                            Invalidate(true);
                        }
                    }
                }
            }

            
            /// <summary>
            /// Scrolls the sheet so its first row is the item QDV shows first. Nothing is done
            /// while QDV reports no displayed row (index −1). Any exception is logged, and painting
            /// is released either way.
            /// </summary>
            protected void VisibleRowsChanged()
            {
                FreezePainting = true;
                try
                {
                    if (QDV.FirstDisplayedScrollingRowIndex != -1)
                    {
                        USDGV.FirstDisplayedRowItem = QDV.GetRowItem(QDV.FirstDisplayedScrollingRowIndex);                        
                    }
                }
                catch (System.Exception ex) { Logging.Log(ex); } // Horrible kludge! Sometimes, we need to wait until the handle has been created before this works.
                FreezePainting = false;
            }
            /// <summary>
            /// Raised by QDV when its visible rows change. The order matters: CalculateScrollBar
            /// refreshes VisibleRowItems, the sheet is reloaded from QDV's visible items, and then
            /// its first row is aligned with QDV's.
            /// </summary>
            public void OnVisibleTasksChanged()
            {
                if (this.Disposing || this.IsDisposed)
                    return;
                CalculateScrollBar();
                ReloadUsageSheet();
                VisibleRowsChanged();
            }
            /// <summary>
            /// Same refresh sequence as OnVisibleTasksChanged, run when QDV reports added
            /// transactions.
            /// </summary>
            public void OnTransactionsAdded()
            {
                if (this.Disposing || this.IsDisposed)
                    return;
                CalculateScrollBar();
                ReloadUsageSheet();
                VisibleRowsChanged();
            }

        #endregion

        #region USDGVU Events

            /// <summary>
            /// Rebuilds the sheet for the current window inside a paint freeze. Once initialised,
            /// it first copies every tier's live settings into the header fields, so the next
            /// OnDataIsReady reapplies what the user last saw rather than the defaults or restored
            /// values.
            /// </summary>
            protected void ReloadUsageSheet()
            {
                FreezePainting = true;
                if (this.initializeCompleted)
                {
                    this.TopHeaderAlignment = TopCalendarHeaderControl.Alignment;
                    this.TopHeaderTickLines = TopCalendarHeaderControl.ShowTickLines;
                    this.TopHeaderFormat = TopCalendarHeaderControl.Formatter;
                    this.TopHeaderZoom = TopCalendarHeaderControl.Zoom;
                    this.TopHeaderZoomUnits = TopCalendarHeaderControl.UnitsPerDivider;
                    
                    this.MiddleHeaderAlignment = MiddleCalendarHeaderControl.Alignment;
                    this.MiddleHeaderTickLines = MiddleCalendarHeaderControl.ShowTickLines;
                    this.MiddleHeaderFormat = MiddleCalendarHeaderControl.Formatter;
                    this.MiddleHeaderZoom = MiddleCalendarHeaderControl.Zoom;
                    this.MiddleHeaderZoomUnits = MiddleCalendarHeaderControl.UnitsPerDivider;
                    
                    this.BottomHeaderAlignment = BottomCalendarHeaderControl.Alignment;
                    this.BottomHeaderTickLines = BottomCalendarHeaderControl.ShowTickLines;
                    this.BottomHeaderFormat = BottomCalendarHeaderControl.Formatter;
                    this.BottomHeaderZoom = BottomCalendarHeaderControl.Zoom;
                    this.BottomHeaderZoomUnits = BottomCalendarHeaderControl.UnitsPerDivider;
                }
                // The sheet gets QDV's DMPs and visible items, starting at StartVisibleDate and
                // using the bottom tier's unit, count per divider and block width.
                USDGV.Reload(QDV.DMPs, QDV.GetAllVisibleItems(), StartVisibleDate, BottomCalendarHeaderControl.Zoom, BottomCalendarHeaderControl.UnitsPerDivider, BottomCalendarHeaderControl.BlockWidth);
                FreezePainting = false;
            }
            // Perform a full reload of the grid
            public void OnDataIsReady()
            {
                // Returns without doing anything when disposing or when no source is set. Called
                // from another thread, it re-queues itself with BeginInvoke and returns at once.
                if (this.Disposing || this.IsDisposed)
                    return;
                if (this.IBaseUsageSource == null)
                {
                    return;
                }
                if (this.InvokeRequired)
                {
                    BeginInvoke(new System.Windows.Forms.MethodInvoker(OnDataIsReady));
                    return;
                }
                // Full load under one paint freeze: columns, details and the derived grid first,
                // then project dates, calendar and header settings. The tiers are built next, and
                // the sheet, row alignment and bars come last.
                FreezePainting = true;
                try
                {
                    QDV.SetVisibleColumns(GetVisibleColumns(), true);
                    SetDetails();
                    ReloadGrid();

                    StartProjectDate = IBaseUsageSource.GetProjectStartDate();
                    EndProjectDate = IBaseUsageSource.GetProjectEndDate();
                    // An empty or reversed project range is replaced by a one-day range that
                    // starts 12 hours before the reported start. For example, a project starting
                    // and ending at noon becomes midnight to the next midnight. The try guards
                    // AddHours going below DateTime.MinValue.
                    if (EndProjectDate <= StartProjectDate)
                    {
                        try
                        {
                            StartProjectDate = StartProjectDate.AddHours(-12);
                        }
                        catch
                        {
                            StartVisibleDate = System.DateTime.Today;
                        }
                        EndProjectDate = StartProjectDate.AddDays(1);
                    }
                    // Weekly non-work days and dated exceptions go to the sheet. The exceptions
                    // are sorted by StartDate when the list has more than two entries.
                    System.Collections.Generic.List<System.DayOfWeek> NonWorkDays = IBaseUsageSource.GetNonWorkDays();
					System.Collections.Generic.List<GanttInterfaceHelperClass.StartStopDate> exceptions= IBaseUsageSource.GetNonWorkDayExceptions();
					if (exceptions != null && exceptions.Count > 2)
						exceptions.Sort(delegate(GanttInterfaceHelperClass.StartStopDate t, GanttInterfaceHelperClass.StartStopDate t2) { return t.StartDate.CompareTo(t2.StartDate); });
					USDGV.SetNonWorkingDays(NonWorkDays, exceptions);

                    // Divider width floor for the bottom tier. A divider double-click may have
                    // raised it.
                    BottomCalendarHeaderControl.MinimumRequiredBlockWidth = MinimumRequiredBlockWidth;

                    // Tier looks come from the fields. These hold the starting values, the
                    // settings ReloadUsageSheet saved, or the values Restore read.
                    BottomCalendarHeaderControl.Formatter = BottomHeaderFormat;
                    BottomCalendarHeaderControl.ShowTickLines = BottomHeaderTickLines;
                    BottomCalendarHeaderControl.Alignment = BottomHeaderAlignment;
                    MiddleCalendarHeaderControl.Formatter = MiddleHeaderFormat;
                    MiddleCalendarHeaderControl.ShowTickLines = MiddleHeaderTickLines;
                    MiddleCalendarHeaderControl.Alignment = MiddleHeaderAlignment;
                    TopCalendarHeaderControl.Formatter = TopHeaderFormat;
                    TopCalendarHeaderControl.ShowTickLines = TopHeaderTickLines;
                    TopCalendarHeaderControl.Alignment = TopHeaderAlignment;

					// All three tiers receive the same project start and end before being built.
					BottomCalendarHeaderControl.SetBaseParameters(this.StartProjectDate, this.StartProjectDate, this.EndProjectDate);
					MiddleCalendarHeaderControl.SetBaseParameters(this.StartProjectDate, this.StartProjectDate, this.EndProjectDate);
					TopCalendarHeaderControl.SetBaseParameters(this.StartProjectDate, this.StartProjectDate, this.EndProjectDate);

                    // Only on the first load after construction or ClearAllData, the window is set
                    // to the whole project plus one step each side. It uses the bottom tier's unit
                    // as it stands before the Initialize below. Later loads keep the existing
                    // window.
                    if (!this.initializeCompleted)
                    {
                        StartVisibleDate = StartProjectDate.Add(-BufferAroundProject());
                        EndVisibleDate = EndProjectDate.Add(BufferAroundProject());
                    }
                    // The bottom tier is built from the stored unit and count and may adjust the
                    // window, which is read back before the middle and top tiers are built on it.
                    BottomCalendarHeaderControl.Initialize(StartVisibleDate, EndVisibleDate, BottomHeaderZoom, BottomHeaderZoomUnits, true, true, false, false, false, false);
                    StartVisibleDate = BottomCalendarHeaderControl.StartVisibleDate;
                    EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
                    MiddleCalendarHeaderControl.Initialize(StartVisibleDate, EndVisibleDate, MiddleHeaderZoom, MiddleHeaderZoomUnits, false, false, false, false, false, false);
                    TopCalendarHeaderControl.Initialize(StartVisibleDate, EndVisibleDate, TopHeaderZoom, TopHeaderZoomUnits, false, false, false, false, false, false);
                    // The sheet is reloaded before the rows are aligned and the bars set, because
                    // both of those read what the reload produced.
                    ReloadUsageSheet();
                    VisibleRowsChanged();
                    CalculateScrollBar();
                }
                catch (System.Exception ex)  { Logging.Log(ex); }
                // Painting is released and the control marked initialised even when a step above
                // threw, so later resizes and reloads still run.
                FreezePainting = false;
				this.initializeCompleted = true;
            }

            /// <summary>
            /// Hook for derived classes; the base version does nothing and returns false.
            /// </summary>
            public virtual bool GotoTask()
            {
                return false;
            }
            /// <summary>
            /// Snaps the window start to the sheet column that holds date, then runs a full reload
            /// from there.
            /// </summary>
            protected void ScrollToDate(System.DateTime date)
            {
                StartVisibleDate = USDGV.GetColumnStartDate(date);
                OnDataIsReady();
            }
            /// <summary>
            /// DateTime.MinValue means no date and is ignored. The target keeps its day but takes
            /// the sheet's current start time of day, so it falls on a column boundary; with the
            /// sheet starting at 08:00, any requested day becomes that day at 08:00. After
            /// scrolling, the cell for that date in the current row is selected when there is a
            /// current cell.
            /// </summary>
            public virtual void GotoDate(System.DateTime date)
            {
                if (date != System.DateTime.MinValue)
                {
                    System.DateTime TimeOfDay = USDGV.GetStartDate();
                    date = new System.DateTime(date.Year, date.Month, date.Day, TimeOfDay.Hour, TimeOfDay.Minute, TimeOfDay.Second, TimeOfDay.Millisecond);
                    ScrollToDate(date);
                    if (USDGV.GetCurrentCell() != null)
                        USDGV.SelectCell(USDGV.GetCurrentCell().RowIndex, date);
                }
            }
            /// <summary>
            /// Sets both bars from the current state. The horizontal bar runs from 1 to the number
            /// of bottom dividers in the project, and its value is the divider where the window
            /// starts (at least 1, at most the maximum). The vertical bar runs over
            /// VisibleRowItems, with QDV's first displayed item as its value, or 0 when that item
            /// is not in the list.
            /// </summary>
            private void CalculateScrollBar()
            {
                VisibleRowItems = QDV.GetAllVisibleItems();
                int NumberOfDividersInProject = BottomCalendarHeaderControl.GetNumberOfDividers(StartProjectDate, EndProjectDate);
                int NumberOfDividersInView = BottomCalendarHeaderControl.GetNumberOfDividers(StartVisibleDate, EndVisibleDate);
                int StartVisibleFromProject = System.Math.Max(1, BottomCalendarHeaderControl.GetNumberOfDividers(StartProjectDate, StartVisibleDate));


                HorizontalScrollbar_USDGV.SmallChange = 1;
                HorizontalScrollbar_USDGV.Minimum = 1;
                HorizontalScrollbar_USDGV.Maximum = NumberOfDividersInProject;
                // One page is 80% of the dividers in view, at least 1. With 100 dividers in the
                // project, 20 in view and the window starting at divider 30, the bar gets Maximum
                // 100, LargeChange 16 and Value 30.
                HorizontalScrollbar_USDGV.LargeChange = System.Math.Max(1, (int)(NumberOfDividersInView * 0.8));
                HorizontalScrollbar_USDGV.Value = System.Math.Min(StartVisibleFromProject, NumberOfDividersInProject);
                HorizontalScrollbarValue = HorizontalScrollbar_USDGV.Value;

                VerticalScrollBar.SmallChange = 1;
                VerticalScrollBar.Minimum = 0;
                VerticalScrollBar.Maximum = System.Math.Max(0, VisibleRowItems.Count - 1);
                // A page is QDV's fully displayed row count, at least 1.
                VerticalScrollBar.LargeChange = System.Math.Max(1, QDV.DisplayedRowCount(false));
                VerticalScrollBar.Value = System.Math.Max(0, VisibleRowItems.IndexOf(QDV.FirstDisplayedRowItem));
            }
		    /// <summary>
		    /// Over the control itself, each wheel notch moves four rows, clamped to the bar's
		    /// range. The bar's scroll handler is then called directly so QDV follows.
		    /// </summary>
		    protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		    {
                if (e.Delta > 0)
			        VerticalScrollBar.Value = System.Math.Max(0, VerticalScrollBar.Value - 4);
                else
			        VerticalScrollBar.Value = System.Math.Min(VerticalScrollBar.Maximum, VerticalScrollBar.Value + 4);
                this.VerticalScrollBar_Scroll(this, new System.Windows.Forms.ScrollEventArgs(System.Windows.Forms.ScrollEventType.ThumbPosition, VerticalScrollBar.Value));
            }
            /// <summary>
            /// Wheel turns inside QDV move one row per notch, going through the same path as the
            /// outer wheel.
            /// </summary>
            private void QDVU_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                if (e.Delta > 0)
                    VerticalScrollBar.Value = System.Math.Max(0, VerticalScrollBar.Value - 1);
                else
                    VerticalScrollBar.Value = System.Math.Min(VerticalScrollBar.Maximum, VerticalScrollBar.Value + 1);
                this.VerticalScrollBar_Scroll(sender, new System.Windows.Forms.ScrollEventArgs(System.Windows.Forms.ScrollEventType.ThumbPosition, VerticalScrollBar.Value));
            }

            /// <summary>
            /// Keeps QDV and the bars in step with scrolling inside the sheet, and swallows any
            /// exception.
            /// </summary>
            private void OnUsageSheetScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
            {
                try
                {
                    if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.VerticalScroll)
                    {   // Look for the visible row that best fits the grid data.
                        if (USDGV.FirstDisplayedScrollingRowIndex != -1)
                        {
                            // The sheet shows Details.Count rows per item, so its first row index
                            // is turned back into an item index. Scrolling up rounds down and
                            // scrolling down rounds up. With 3 details and sheet row 7 first, up
                            // gives item 2 and down gives item 3.
                            int RowIndex = QDV.FirstDisplayedScrollingRowIndex;
                            if (e.NewValue < e.OldValue)
                                RowIndex = (int)System.Math.Floor((double)(USDGV.FirstDisplayedScrollingRowIndex / System.Math.Max(1, USDGV.Details.Count)));
                            else
                                RowIndex = (int)System.Math.Ceiling((double)((double)USDGV.FirstDisplayedScrollingRowIndex / System.Math.Max(1, USDGV.Details.Count)));

                            // A computed index past the end of GetRowItems throws, and the outer
                            // catch swallows it, so QDV stays where it was.
                            QDV.FirstDisplayedRowItem = USDGV.GetRowItems()[RowIndex];
                        }
                    }
                    if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.HorizontalScroll)
                    {
                        // USDGV is kept at its first column, so an event at offset 0 moved
                        // nothing: Mono raises one at each resize, as when the viewer's tab is
                        // hidden or shown.
                        if (sender != HorizontalScrollbar_USDGV && e.NewValue != 0)
                        {
                        	// Only SmallIncrement counts as a step forward; every other type of
                        	// sheet scroll is treated as one step back.
                        	int diff = (e.Type == System.Windows.Forms.ScrollEventType.SmallIncrement) ? 1: -1;
                            // Forwards the sheet's step to the bar handler as a one-divider move
                            // from the bar's current value, so the tiers and sheet dates move by
                            // one divider.
                            HorizontalScrollbar_USDGV_Scroll(sender, new System.Windows.Forms.ScrollEventArgs(e.Type, HorizontalScrollbar_USDGV.Value,
                                HorizontalScrollbar_USDGV.Value + ((e.Type == System.Windows.Forms.ScrollEventType.SmallIncrement) ? 1 : -1), System.Windows.Forms.ScrollOrientation.HorizontalScroll));
							// ScrollBar.Value throws outside Minimum..Maximum. That exception is
							// ignored, so a step past either end leaves the bar where it is.
							try {
                            	HorizontalScrollbar_USDGV.Value += diff;
                            } catch {
                            }
                            HorizontalScrollbarValue = HorizontalScrollbar_USDGV.Value;
							// The sheet is put back on its first column, because its dates are
							// moved by SetStartDate rather than by its own horizontal scrolling.
							USDGV.FirstDisplayedScrollingColumnIndex = 0;
                        }
                    }
                }
                catch {}
            }

        #endregion
        #region ScrollBar Events

            /// <summary>
            /// Moves QDV so that the item at the bar's new value is first. Any exception is
            /// swallowed, for example an index past the end of a stale VisibleRowItems.
            /// </summary>
            private void VerticalScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
            {
            	try
            	{
			        if (e.OldValue != e.NewValue)
			            QDV.FirstDisplayedRowItem = VisibleRowItems[e.NewValue];
            	} 
            	catch {}
            }

            /// <summary>
            /// Number of single steps the view has been scrolled past an end of the horizontal bar.
            /// It is positive past the maximum and negative before the minimum. Those steps moved
            /// the dates while the bar could not move. The next paging or thumb move subtracts this
            /// count so the view lines up with the bar again.
            /// </summary>
            private int CurrentlyScrolledOutOfBounds = 0;
            /// <summary>
            /// The bar's position as last set by code or left by a Scroll. Mono raises Scroll
            /// with OldValue -1, and for a thumb drag has already moved Value, so the handler
            /// takes the old position from here.
            /// </summary>
            private int HorizontalScrollbarValue = 0;
            /// <summary>
            /// Turns a move of the horizontal bar into a date scroll of all three tiers, counted in
            /// bottom dividers. It then gives the sheet the new start date.
            /// </summary>
            private void HorizontalScrollbar_USDGV_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
            {
                int OldValue = (e.OldValue == -1) ? HorizontalScrollbarValue : e.OldValue;
                int Change = e.NewValue - OldValue;
                // A ScrollBar's highest reachable value is Maximum − LargeChange + 1, so this
                // tests for the last page. With Maximum 100 and LargeChange 16, the bar is at its
                // maximum when OldValue is 85.
                bool IsAtMaximum = (OldValue + HorizontalScrollbar_USDGV.LargeChange == HorizontalScrollbar_USDGV.Maximum + 1);
                bool IsAtMinimum = (OldValue == 1);
                switch (e.Type)
                {
                    case System.Windows.Forms.ScrollEventType.SmallDecrement:
                        // At the minimum, or while the view is past the maximum, a small step back
                        // still scrolls one divider. When it is undoing an earlier overshoot, the
                        // bar is held where it was (NewValue set back to OldValue). Otherwise the
                        // step moves the view by the bar's own change and clears the count.
                        if (IsAtMinimum || CurrentlyScrolledOutOfBounds > 0)
                        {
                            StartVisibleDate = BottomCalendarHeaderControl.DoScroll(-1);
                            EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
                            MiddleCalendarHeaderControl.DoScroll(StartVisibleDate);
                            TopCalendarHeaderControl.DoScroll(StartVisibleDate);
                            if (CurrentlyScrolledOutOfBounds > 0)
                                e.NewValue = OldValue;
                            // Below the minimum this goes negative. For example, two extra clicks
                            // back at position 1 leave the count at −2, with the view two dividers
                            // before the bar's position.
                            CurrentlyScrolledOutOfBounds--;
                        }
                        else
                        {
                            StartVisibleDate = BottomCalendarHeaderControl.DoScroll(Change);
                            EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
                            MiddleCalendarHeaderControl.DoScroll(StartVisibleDate);
                            TopCalendarHeaderControl.DoScroll(StartVisibleDate);
                            CurrentlyScrolledOutOfBounds = 0;
                        }
                        USDGV.SetStartDate(StartVisibleDate);
                        break;
                    case System.Windows.Forms.ScrollEventType.SmallIncrement:
                        // Mirror of the small step back: past the maximum each click scrolls one
                        // divider and raises the count. While the view is before the minimum, a
                        // forward click undoes one step with the bar held still.
                        if (IsAtMaximum || CurrentlyScrolledOutOfBounds < 0)
                        {
                            StartVisibleDate = BottomCalendarHeaderControl.DoScroll(1);
                            EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
                            MiddleCalendarHeaderControl.DoScroll(StartVisibleDate);
                            TopCalendarHeaderControl.DoScroll(StartVisibleDate);
                            if (CurrentlyScrolledOutOfBounds < 0)
                                e.NewValue = OldValue;
                            CurrentlyScrolledOutOfBounds++;
                        }
                        else
                        {
                            StartVisibleDate = BottomCalendarHeaderControl.DoScroll(Change);
                            EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
                            MiddleCalendarHeaderControl.DoScroll(StartVisibleDate);
                            TopCalendarHeaderControl.DoScroll(StartVisibleDate);
                            CurrentlyScrolledOutOfBounds = 0;
                        }
                        USDGV.SetStartDate(StartVisibleDate);
                        break;
                    // Page moves scroll by the bar's change minus the overshoot. With the count at
                    // −2 and a move from 1 to 17, the view scrolls 18 dividers and ends up matched
                    // to the bar again.
                    case System.Windows.Forms.ScrollEventType.LargeDecrement:
                    case System.Windows.Forms.ScrollEventType.LargeIncrement:
                        if (Change != 0 || CurrentlyScrolledOutOfBounds != 0)
                        {
                            StartVisibleDate = BottomCalendarHeaderControl.DoScroll(Change - CurrentlyScrolledOutOfBounds);
                            EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
                            MiddleCalendarHeaderControl.DoScroll(StartVisibleDate);
                            TopCalendarHeaderControl.DoScroll(StartVisibleDate);
                            CurrentlyScrolledOutOfBounds = 0;
                            USDGV.SetStartDate(StartVisibleDate);
                        }
                        break;
                    // Thumb drags use the same catch-up rule as page moves; the existing note on
                    // HorizontalScrollbarValue covers where OldValue comes from.
                    case System.Windows.Forms.ScrollEventType.ThumbPosition:
                    case System.Windows.Forms.ScrollEventType.ThumbTrack:
                        if (Change != 0 || CurrentlyScrolledOutOfBounds != 0)
                        {
                            StartVisibleDate = BottomCalendarHeaderControl.DoScroll(Change - CurrentlyScrolledOutOfBounds);
                            EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
                            MiddleCalendarHeaderControl.DoScroll(StartVisibleDate);
                            TopCalendarHeaderControl.DoScroll(StartVisibleDate);
                            CurrentlyScrolledOutOfBounds = 0;
                            USDGV.SetStartDate(StartVisibleDate);
                        }
                        break;
                    // Jumps to either end also use the same catch-up rule; with no change and no
                    // overshoot nothing moves.
                    case System.Windows.Forms.ScrollEventType.Last:
                        if (Change != 0 || CurrentlyScrolledOutOfBounds != 0)
                        {
                            StartVisibleDate = BottomCalendarHeaderControl.DoScroll(Change - CurrentlyScrolledOutOfBounds);
                            EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
                            MiddleCalendarHeaderControl.DoScroll(StartVisibleDate);
                            TopCalendarHeaderControl.DoScroll(StartVisibleDate);
                            CurrentlyScrolledOutOfBounds = 0;
                            USDGV.SetStartDate(StartVisibleDate);
                        }
                        break;
                    case System.Windows.Forms.ScrollEventType.First:
                        if (Change != 0 || CurrentlyScrolledOutOfBounds != 0)
                        {
                            StartVisibleDate = BottomCalendarHeaderControl.DoScroll(Change - CurrentlyScrolledOutOfBounds);
                            EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
                            MiddleCalendarHeaderControl.DoScroll(StartVisibleDate);
                            TopCalendarHeaderControl.DoScroll(StartVisibleDate);
                            CurrentlyScrolledOutOfBounds = 0;
                            USDGV.SetStartDate(StartVisibleDate);
                        }
                        break;

                }
                // Recorded so a later event that reports OldValue −1 can use this position
                // instead.
                HorizontalScrollbarValue = e.NewValue;
            }


        #endregion


            #region header zoom and timescale setting

                /// <summary>
                /// Apply a zoom level provided by an external system (The menus)
                /// </summary>
                /// <param name="bottomUnits"></param>
                public void SetTimescale(GanttInterfaceHelperClass.ZOOMUNIT bottomUnits)
                {
                    // peg the middle and top.
                    GanttInterfaceHelperClass.ZOOMUNIT middleUnits = MiddleCalendarHeaderControl.Zoom;
                    // Sets a three-tier timescale from a bottom unit picked in a menu. The middle
                    // tier is first kept below the bottom tier in ZOOMUNIT order and the top tier
                    // below the middle, as in PerformZoom. For the units listed in the switch,
                    // those choices are then replaced by a fixed pairing.
                    if ((bottomUnits != GanttInterfaceHelperClass.ZOOMUNIT.MINUTE) && (bottomUnits <= middleUnits))
                        middleUnits = (GanttInterfaceHelperClass.ZOOMUNIT)(bottomUnits - 1);
                    GanttInterfaceHelperClass.ZOOMUNIT topUnits = TopCalendarHeaderControl.Zoom;
                    if ((middleUnits != GanttInterfaceHelperClass.ZOOMUNIT.MINUTE) && (middleUnits <= topUnits))
                        topUnits = (GanttInterfaceHelperClass.ZOOMUNIT)(middleUnits - 1);
                    // replicate as close to the right answer in terms of format and dividers.
                    int bottomUnitsPer = 1;
                    // Every tier ends up with one unit per divider, whatever it had before.
                    int middleUnitsPer = 1;
                    int topUnitsPer = 1;
                    // Default formats for each tier's unit, short for the bottom tier, middle for
                    // the middle tier and long for the top. They are taken before the switch, so
                    // for units listed in the switch they match the pegged units, not the fixed
                    // pairing.
                    GanttDateTimeFormatter.FormatInfo bottomFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(bottomUnits, GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT);
                    GanttDateTimeFormatter.FormatInfo middleFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(middleUnits, GanttDateTimeFormatter.FORMAT_TIERS.MIDDLE_FORMAT);
                    GanttDateTimeFormatter.FormatInfo topFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(topUnits, GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT);
                    // Fixed pairings: MINUTE gives HOUR over DAY, HOUR gives DAY over WEEK, DAY
                    // gives WEEK over MONTH, and WEEK and TRIMONTH both give MONTH over QUARTER.
                    // MONTH gives QUARTER over YEAR, and QUARTER gives HALFYEAR over YEAR. Units
                    // not listed keep the pegged middle and top tiers.
                    switch (bottomUnits)
                        {
                            case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:
                                middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.HOUR;
                                topUnits = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
                                break;
                            case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:
                                middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.DAY;
                                topUnits = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
                                break;
                            case GanttInterfaceHelperClass.ZOOMUNIT.DAY:
                                middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
                                topUnits = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
                                break;
                            case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:
                                middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
                                topUnits = GanttInterfaceHelperClass.ZOOMUNIT.QUARTER;
                                break;
                            case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:
                                middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
                                topUnits = GanttInterfaceHelperClass.ZOOMUNIT.QUARTER;
                                break;
                            case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:
                                middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.QUARTER;
                                topUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                                break;
                            case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:
                                middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR;
                                topUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                                break;
                            // At HALFYEAR, the bottom and middle tiers are both half-years under a
                            // YEAR top tier. The formats are looked up by their display names
                            // instead of the defaults.
                            case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:
                                bottomUnits = GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR;
                                middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR;
                                topUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;

						        bottomFormat = GanttDateTimeFormatter.GetFormatInfo("H1 '02, H2 '02, ...", bottomUnits);
						        middleFormat = GanttDateTimeFormatter.GetFormatInfo("H1, H2, H3, ... (From Start)", middleUnits);
						        topFormat = GanttDateTimeFormatter.GetFormatInfo("2002, 2003, ...", topUnits);
                                break;
                            // At YEAR, all three tiers show years and differ only in the formats
                            // looked up by name.
                            case GanttInterfaceHelperClass.ZOOMUNIT.YEAR:
                                bottomUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                                middleUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
                                topUnits = GanttInterfaceHelperClass.ZOOMUNIT.YEAR;

						        bottomFormat = GanttDateTimeFormatter.GetFormatInfo("2002, 2003, ...", bottomUnits);
						        middleFormat = GanttDateTimeFormatter.GetFormatInfo("Y1, Y2, Y3, ... (From Start)", middleUnits);
						        topFormat = GanttDateTimeFormatter.GetFormatInfo("'02, '03, ...", topUnits);
                                break;
                        }
                        // set up the zoom.
                        ZoomChanged(bottomUnits, bottomUnitsPer, bottomFormat, middleUnits, middleUnitsPer, middleFormat, topUnits, topUnitsPer, topFormat);
                    }

                    /// <summary>
                    /// Copies each tier's unit and count and lets GanttInterfaceHelperClass.ZoomIn
                    /// change them by reference. Only when it returns true are the new values
                    /// applied with default formats; a false return leaves the view unchanged.
                    /// </summary>
                    public void ZoomIn()
                    {
                        GanttInterfaceHelperClass.ZOOMUNIT bottomUnits = BottomCalendarHeaderControl.Zoom;
                        int bottomDividers = BottomCalendarHeaderControl.UnitsPerDivider;
                        GanttInterfaceHelperClass.ZOOMUNIT middleUnits = MiddleCalendarHeaderControl.Zoom;
                        int middleDividers = MiddleCalendarHeaderControl.UnitsPerDivider;
                        GanttInterfaceHelperClass.ZOOMUNIT topUnits = TopCalendarHeaderControl.Zoom;
                        int topDividers = TopCalendarHeaderControl.UnitsPerDivider;

                        if (GanttInterfaceHelperClass.ZoomIn(ref bottomUnits, ref bottomDividers, ref middleUnits, ref middleDividers, ref topUnits, ref topDividers))
                            ZoomChanged(bottomUnits, bottomDividers, middleUnits, middleDividers, topUnits, topDividers);
                    }

                    /// <summary>
                    /// Same as ZoomIn but steps the other way through
                    /// GanttInterfaceHelperClass.ZoomOut.
                    /// </summary>
                    public void ZoomOut()
                    {
                        GanttInterfaceHelperClass.ZOOMUNIT bottomUnits = BottomCalendarHeaderControl.Zoom;
                        int bottomDividers = BottomCalendarHeaderControl.UnitsPerDivider;
                        GanttInterfaceHelperClass.ZOOMUNIT middleUnits = MiddleCalendarHeaderControl.Zoom;
                        int middleDividers = MiddleCalendarHeaderControl.UnitsPerDivider;
                        GanttInterfaceHelperClass.ZOOMUNIT topUnits = TopCalendarHeaderControl.Zoom;
                        int topDividers = TopCalendarHeaderControl.UnitsPerDivider;


                        if (GanttInterfaceHelperClass.ZoomOut(ref bottomUnits, ref bottomDividers, ref middleUnits, ref middleDividers, ref topUnits, ref topDividers))
                            ZoomChanged(bottomUnits, bottomDividers, middleUnits, middleDividers, topUnits, topDividers);
                    }
                    /// <summary>
                    /// Picks the default format for each tier's unit (short, middle and long tier
                    /// formats) and hands off to the full ZoomChanged.
                    /// </summary>
                    private void ZoomChanged(GanttInterfaceHelperClass.ZOOMUNIT bottomUnits, int countBottom, GanttInterfaceHelperClass.ZOOMUNIT middleUnits, int countMiddle, GanttInterfaceHelperClass.ZOOMUNIT topUnits, int countTop)
                    {
                        GanttDateTimeFormatter.FormatInfo bottomFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(bottomUnits, GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT);
                        GanttDateTimeFormatter.FormatInfo middleFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(middleUnits, GanttDateTimeFormatter.FORMAT_TIERS.MIDDLE_FORMAT);
                        GanttDateTimeFormatter.FormatInfo topFormat = GanttDateTimeFormatter.GetDefaultZoomFormat(topUnits, GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT);
                        ZoomChanged(bottomUnits, countBottom, bottomFormat, middleUnits, countMiddle, middleFormat, topUnits, countTop, topFormat);
                    }
                    /// <summary>
                    /// Perform the actual zoom.  Called by SetTimescale and Zoom In / Out Methods.
                    /// </summary>
                    private void ZoomChanged(GanttInterfaceHelperClass.ZOOMUNIT bottomUnits, int countBottom, GanttDateTimeFormatter.FormatInfo bottomFormat,
                        GanttInterfaceHelperClass.ZOOMUNIT middleUnits, int countMiddle, GanttDateTimeFormatter.FormatInfo middleFormat,
                        GanttInterfaceHelperClass.ZOOMUNIT topUnits, int countTop, GanttDateTimeFormatter.FormatInfo topFormat)
                    {
                        // Formatters are set before SetZoomLevels so the tiers are built with
                        // them. The zoom fields are then reset to the new span, and the bars and
                        // sheet are rebuilt.
                        TopCalendarHeaderControl.Formatter = topFormat;
                        MiddleCalendarHeaderControl.Formatter = middleFormat;
                        BottomCalendarHeaderControl.Formatter = bottomFormat;
                        SetZoomLevels(bottomUnits, countBottom, middleUnits, countMiddle, topUnits, countTop, true);
                        this.ZoomSelection = GanttInterfaceHelperClass.ZOOMSELECTION.REGULARZOOM;
                        this.CalculateZoomLevelBasedOnWidth();
                        this.CalculateScrollBar();
                        this.ReloadUsageSheet();
                    }
                #endregion		
                #region StoreRestore
                    /// <summary>
                    /// Tags written before each value in Store and matched in Restore. The numbers
                    /// are the serialised form, so changing an existing one breaks lists that were
                    /// already saved. ENDLIST closes this control's section.
                    /// </summary>
                    private enum StoreEnumerations
                    {
                        TOPCALENDARHEADERALIGNMENT = 0,
                        TOPCALENDARHEADERTICKLINES = 1,
                        TOPCALENDARHEADERUNITCOUNT = 2, 
                        TOPCALENDARHEADERUNITS = 3,
                        TOPCALENDARHEADERFORMATTING = 4,
                        MIDDLECALENDARHEADERALIGNMENT = 5,
                        MIDDLECALENDARHEADERTICKLINES = 6,
                        MIDDLECALENDARHEADERUNITCOUNT = 7, 
                        MIDDLECALENDARHEADERUNITS = 8,
                        MIDDLECALENDARHEADERFORMATTING = 9,
                        BOTTOMCALENDARHEADERALIGNMENT = 10,
                        BOTTOMCALENDARHEADERTICKLINES = 11,
                        BOTTOMCALENDARHEADERUNITCOUNT = 12, 
                        BOTTOMCALENDARHEADERUNITS = 13,
                        BOTTOMCALENDARHEADERFORMATTING = 14,
                        SHOWSHEET = 15,
                        ENDLIST = 1000
                    }
                    /// <summary>
                    /// Members a derived class must supply. UsageType is the type whose public
                    /// properties SetDetails looks up by name. QDV and USDGV are the two grids this
                    /// class wires together. GetDetails and GetVisibleColumns feed SetDetails and
                    /// OnDataIsReady. ReloadGrid runs during OnDataIsReady, and the two texts title
                    /// the timescale and zoom dialogs.
                    /// </summary>
                    protected abstract System.Type UsageType { get; }
                    public abstract QuickDataGridViewProjectBaseControl QDV {get;}
                    protected abstract DGVColumnsHelper.DefaultColumnSets GetDefaultColumnSet();
                    public abstract UsageSheetDataGridViewControl USDGV { get; }
                    
                    protected abstract System.Collections.Generic.List<string> GetDetails();
                    protected abstract System.Collections.Generic.List<string> GetVisibleColumns();
                    public abstract GanttInterfaceHelperClass.StartStopDate GetSelectedTaskTimeSpan();
                    protected abstract void ReloadGrid();
                    
                    protected abstract string TimescaleText { get; }
                    protected abstract string ZoomText { get; }
                    
                    /// <summary>
                    /// Appends this control's section to AL: its type name, QDV's and USDGV's table
                    /// settings, then a tag/value pair per tier setting, the sheet's visibility,
                    /// and ENDLIST. Each tier's unit is written before its format, which Restore
                    /// relies on. Formats are saved as their UserString only.
                    /// </summary>
                    public virtual void Store(System.Collections.ArrayList AL)
                    {
                        AL.Add(GetType().ToString());
                        QDV.StoreTableConfiguration(AL);
                        USDGV.StoreTableConfiguration(AL);
                        AL.Add(StoreEnumerations.TOPCALENDARHEADERALIGNMENT); AL.Add(TopCalendarHeaderControl.Alignment);
                        AL.Add(StoreEnumerations.TOPCALENDARHEADERTICKLINES); AL.Add(TopCalendarHeaderControl.ShowTickLines);
                        AL.Add(StoreEnumerations.TOPCALENDARHEADERUNITCOUNT); AL.Add(TopCalendarHeaderControl.UnitsPerDivider);
                        AL.Add(StoreEnumerations.TOPCALENDARHEADERUNITS); AL.Add(TopCalendarHeaderControl.Zoom);
                        AL.Add(StoreEnumerations.TOPCALENDARHEADERFORMATTING); AL.Add(TopCalendarHeaderControl.Formatter.UserString);
                        AL.Add(StoreEnumerations.MIDDLECALENDARHEADERALIGNMENT); AL.Add(MiddleCalendarHeaderControl.Alignment);
                        AL.Add(StoreEnumerations.MIDDLECALENDARHEADERTICKLINES); AL.Add(MiddleCalendarHeaderControl.ShowTickLines);
                        AL.Add(StoreEnumerations.MIDDLECALENDARHEADERUNITCOUNT); AL.Add(MiddleCalendarHeaderControl.UnitsPerDivider);
                        AL.Add(StoreEnumerations.MIDDLECALENDARHEADERUNITS); AL.Add(MiddleCalendarHeaderControl.Zoom);
                        AL.Add(StoreEnumerations.MIDDLECALENDARHEADERFORMATTING); AL.Add(MiddleCalendarHeaderControl.Formatter.UserString);
                        AL.Add(StoreEnumerations.BOTTOMCALENDARHEADERALIGNMENT); AL.Add(BottomCalendarHeaderControl.Alignment);
                        AL.Add(StoreEnumerations.BOTTOMCALENDARHEADERTICKLINES); AL.Add(BottomCalendarHeaderControl.ShowTickLines);
                        AL.Add(StoreEnumerations.BOTTOMCALENDARHEADERUNITCOUNT); AL.Add(BottomCalendarHeaderControl.UnitsPerDivider);
                        AL.Add(StoreEnumerations.BOTTOMCALENDARHEADERUNITS); AL.Add(BottomCalendarHeaderControl.Zoom);
                        AL.Add(StoreEnumerations.BOTTOMCALENDARHEADERFORMATTING); AL.Add(BottomCalendarHeaderControl.Formatter.UserString);
                        // Saved as "sheet shown", the inverse of Panel2Collapsed.
                        AL.Add(StoreEnumerations.SHOWSHEET); AL.Add(!this.splitContainer1.Panel2Collapsed);
                        AL.Add(StoreEnumerations.ENDLIST);
                    }

                    /// <summary>
                    /// Reads a section written by Store starting at index, and returns the index
                    /// just past its ENDLIST so a caller can read what follows. Tier settings go
                    /// into the header fields, and the next OnDataIsReady applies them. A list
                    /// without ENDLIST runs past the end, and ArrayList throws.
                    /// </summary>
                    public virtual int Restore(System.Collections.ArrayList AL, int index)
                    {
                        int start = index;
                        // The type name is skipped only when it matches this control's. Otherwise
                        // reading starts with the grids' settings at index.
                        if (AL[start].ToString() == GetType().ToString()) start++;
                        start = QDV.RestoreTableConfiguration(AL, start);
                        start = USDGV.RestoreTableConfiguration(AL, start);

                        while (true)
                        {
                            switch (((StoreEnumerations)AL[start++]))
                            {
                                case StoreEnumerations.TOPCALENDARHEADERALIGNMENT: TopHeaderAlignment = ((GanttInterfaceHelperClass.Alignments)AL[start++]); break;
                                case StoreEnumerations.TOPCALENDARHEADERTICKLINES: TopHeaderTickLines = ((bool)AL[start++]); break;
                                case StoreEnumerations.TOPCALENDARHEADERUNITCOUNT: TopHeaderZoomUnits = ((int)AL[start++]); break;
                                case StoreEnumerations.TOPCALENDARHEADERUNITS: TopHeaderZoom = ((GanttInterfaceHelperClass.ZOOMUNIT)AL[start++]); break;
                                // The format is rebuilt from its string for the tier's unit. This
                                // works because Store writes the unit before the format, so
                                // TopHeaderZoom already holds the restored value; the middle and
                                // bottom tiers work the same way.
                                case StoreEnumerations.TOPCALENDARHEADERFORMATTING: TopHeaderFormat = GanttDateTimeFormatter.GetFormatInfo((string)AL[start++], TopHeaderZoom); break;
                                case StoreEnumerations.MIDDLECALENDARHEADERALIGNMENT: MiddleHeaderAlignment = ((GanttInterfaceHelperClass.Alignments)AL[start++]); break;
                                case StoreEnumerations.MIDDLECALENDARHEADERTICKLINES: MiddleHeaderTickLines = ((bool)AL[start++]); break;
                                case StoreEnumerations.MIDDLECALENDARHEADERUNITCOUNT: MiddleHeaderZoomUnits = ((int)AL[start++]); break;
                                case StoreEnumerations.MIDDLECALENDARHEADERUNITS: MiddleHeaderZoom = ((GanttInterfaceHelperClass.ZOOMUNIT)AL[start++]); break;
                                case StoreEnumerations.MIDDLECALENDARHEADERFORMATTING: MiddleHeaderFormat = GanttDateTimeFormatter.GetFormatInfo((string)AL[start++], MiddleHeaderZoom); break;
                                case StoreEnumerations.BOTTOMCALENDARHEADERALIGNMENT: BottomHeaderAlignment = ((GanttInterfaceHelperClass.Alignments)AL[start++]); break;
                                case StoreEnumerations.BOTTOMCALENDARHEADERTICKLINES: BottomHeaderTickLines = ((bool)AL[start++]); break;
                                case StoreEnumerations.BOTTOMCALENDARHEADERUNITCOUNT: BottomHeaderZoomUnits = ((int)AL[start++]); break;
                                case StoreEnumerations.BOTTOMCALENDARHEADERUNITS: BottomHeaderZoom = ((GanttInterfaceHelperClass.ZOOMUNIT)AL[start++]); break;
                                case StoreEnumerations.BOTTOMCALENDARHEADERFORMATTING: BottomHeaderFormat = GanttDateTimeFormatter.GetFormatInfo((string)AL[start++], BottomHeaderZoom); break;
                                // Unlike the tier settings, sheet visibility takes effect at once
                                // and raises ShowAssignmentSheetChanged.
                                case StoreEnumerations.SHOWSHEET: this.ShowAssignmentSheet = ((bool)AL[start++]); break;
                                case StoreEnumerations.ENDLIST:
                                    return start;
                                // An unrecognised tag consumes only its own slot; reading
                                // continues with the next element as a tag.
                                default:
                                    break;
                            }
                        }
                    }
                #endregion
                /// <summary>
                /// Set at the end of each OnDataIsReady and cleared by ClearAllData.
                /// ReloadUsageSheet, QDVU_Resize and the bottom-header resize handler all check it.
                /// </summary>
                private bool initializeCompleted = false;

                /// <summary>
                /// After the first load, a resize makes every tier add or remove dividers rather
                /// than rescale them. The bottom tier is resized first and its new end date becomes
                /// the window end. The other tiers follow, and the sheet is reloaded to match.
                /// Before the first load, the rescale behaviour is left as it was.
                /// </summary>
                private void BottomCalendarHeaderControl_Resize(object sender, System.EventArgs e)
                {
                    if (initializeCompleted)
                    {
                        BottomCalendarHeaderControl.RescaleBehavior = CalendarHeaderControl.RESCALE_BEHAVIOR.ADD_DELETE_DIVIDERS;
                        MiddleCalendarHeaderControl.RescaleBehavior = CalendarHeaderControl.RESCALE_BEHAVIOR.ADD_DELETE_DIVIDERS;
                        TopCalendarHeaderControl.RescaleBehavior = CalendarHeaderControl.RESCALE_BEHAVIOR.ADD_DELETE_DIVIDERS;
                    }
                    this.BottomCalendarHeaderControl.ResizeHeader();
                    this.EndVisibleDate = BottomCalendarHeaderControl.EndVisibleDate;
                    this.MiddleCalendarHeaderControl.ResizeHeader();
                    this.TopCalendarHeaderControl.ResizeHeader();
                    this.ReloadUsageSheet();
                }


        #region Event for the show assignment sheet.

            public delegate void DrawLocationEventHandler(int VerticalPosition);
            /// <summary>
            /// Explicit accessors over the private delegate field; Dispose clears that field.
            /// </summary>
            public event System.EventHandler ShowAssignmentSheetChanged
            {
                add
                {
                    showAssignmentSheetChanged += value;
                }
                remove
                {
                    showAssignmentSheetChanged -= value;
                }
            }
            private System.EventHandler showAssignmentSheetChanged;

            /// <summary>
            /// Reading it reports whether Panel2 is expanded. Setting it collapses or expands
            /// Panel2 and shows whichever button and label pair undoes the change. It raises
            /// ShowAssignmentSheetChanged on every set, even when the value does not change.
            /// </summary>
            public bool ShowAssignmentSheet
            {
                get
                {
                    return !splitContainer1.Panel2Collapsed;
                }
                set
                {
                    splitContainer1.Panel2Collapsed = !value;
                    hideSheetButton.Visible = value;
                    showSheetButton.Visible = !value;
                    hideSheetLabel.Visible = value;
                    showSheetLabel.Visible = !value;
                    if (showAssignmentSheetChanged != null)
                        showAssignmentSheetChanged(this, System.EventArgs.Empty);
                }
            }
            /// <summary>
            /// Wired to both the hide button and its label, as the show handler below is to its
            /// button and label.
            /// </summary>
            private void hideSheetButton_Click(object sender, System.EventArgs e)
            {
                ShowAssignmentSheet=false;
                splitContainer1.Select(); // set tab order to reflect what we have now.
            }

            private void showSheetButton_Click(object sender, System.EventArgs e)
            {
                ShowAssignmentSheet=true;
                splitContainer1.Select(); // set tab order to reflect what we have now.
            }
		#endregion

	}

}
