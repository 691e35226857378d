using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using DashBoard.Controls.Charts;
using Logging = ObraRo.Logging;

namespace DashBoard.Controls.Dashboards
{
	/// <summary>
	/// A page of charts computed from a list of project sources. The top container holds a single
	/// column (the overview), the main container holds the other charts in columns. Charts are
	/// added and removed from the charts drop-down; subclasses name the charts and the default
	/// layout.
	/// </summary>
	public class DashboardBaseControl : UserControl
	{
		protected ColumnFlowContrainer topColumnFlowContrainer;
		protected ColumnFlowContrainer mainColumnFlowContrainer;
		protected ToolStrip toolStrip1;
		protected ToolStripDropDownButton chartsToolStripDropDownButton;
		protected ToolStripButton printToolStripButton;
		protected HelpProvider helpProvider1;
		private ToolStripButton oneColumnToolStripButton;
		private ToolStripButton twoColumnsToolStripButton;
		private ToolStripButton threeColumnsToolStripButton;
		private Panel maximizedPanel;

		/// <summary>
		/// Every chart shown, in the order it was created.
		/// </summary>
		protected List<ChartWrapper> charts = new List<ChartWrapper>();

		/// <summary>
		/// The single source shown, or null when there are none or several.
		/// </summary>
		protected IProjectDashboardSource source;
		protected List<IProjectDashboardSource> sources;

		/// <summary>
		/// When set, Store writes the sources' file names and Restore opens them again.
		/// </summary>
		protected bool StoreSources = true;

		private MonitorControlBase ownerMonitor;

		private PrintDocument printDoc;
		private DashboardPrinterSetupDialog printDialog;
		private int printChartIndex;

		public DashboardBaseControl()
		{
			InitializeBaseComponent();
		}

		#region Properties
		protected virtual string Title
		{
			get { return "Dashboard"; }
		}

		/// <summary>
		/// The monitor the dashboard sits in; the charts open filters and tasks there.
		/// </summary>
		public MonitorControlBase OwnerMonitor
		{
			get { return ownerMonitor; }
			set
			{
				ownerMonitor = value;
				foreach (ChartWrapper wrapper in charts)
					wrapper.Chart.OwnerMonitor = value;
			}
		}

		public DashboardPrinterSetupDialog PrintDialog
		{
			get
			{
				CreatePrintDialog();
				return printDialog;
			}
		}
		#endregion

		#region Initialize
		/// <summary>
		/// Subclasses call this from their constructor, after their own fields are set.
		/// </summary>
		protected virtual void Initialize()
		{
			AddChartMenuItems();
			AddDefaultItems();
			UpdateChartMenu();
			UpdateColumnButtons();
		}

		protected virtual void AddDefaultItems()
		{
		}

		protected virtual void AddChartMenuItems()
		{
		}

		/// <summary>
		/// Sets the check marks of the charts drop-down from the charts shown.
		/// </summary>
		protected virtual void UpdateChartMenu()
		{
		}
		#endregion

		#region Charts
		/// <summary>
		/// Makes a chart part of the dashboard: it gets the owner monitor and the sources, and its
		/// close, maximize and restore buttons act on the dashboard. The caller places the returned
		/// item in a container.
		/// </summary>
		protected virtual IColumnFlowContainerItem CreateChart(BaseChartControl chart)
		{
			chart.OwnerMonitor = ownerMonitor;
			charts.Add(new ChartWrapper(chart));

			chart.CloseEvent += new EventHandler(chart_CloseEvent);
			chart.MaximizeEvent += new EventHandler(chart_MaximizeEvent);
			chart.RestoreEvent += new EventHandler(chart_RestoreEvent);
			chart.PreferredHeightChanged += new EventHandler(topColumnFlowContrainer_ItemsChanged);

			if (sources != null)
				chart.Reload(sources);

			return chart;
		}

		protected void AddChart(Type chartType)
		{
			AddChart(chartType, true);
		}

		/// <summary>
		/// Adds a chart of the given type to the main container, or to the top container when
		/// mainContainer is false. A chart of that type already shown is not added twice.
		/// </summary>
		protected void AddChart(Type chartType, bool mainContainer)
		{
			if (FindChart(chartType) != null)
				return;

			BaseChartControl chart = BaseChartControl.Creator(chartType.FullName);
			if (chart == null)
				return;

			IColumnFlowContainerItem item = CreateChart(chart);
			if (mainContainer)
				mainColumnFlowContrainer.AddItem(item);
			else
				topColumnFlowContrainer.AddItem(item);

			UpdateChartMenu();
		}

		protected void RemoveChart(Type chartType)
		{
			ChartWrapper wrapper = FindChart(chartType);
			if (wrapper != null)
				RemoveChart(wrapper);

			UpdateChartMenu();
		}

		private void RemoveChart(ChartWrapper wrapper)
		{
			if (wrapper.IsMaximized)
				RestoreChart(wrapper);

			topColumnFlowContrainer.RemoveItem(wrapper.Chart);
			mainColumnFlowContrainer.RemoveItem(wrapper.Chart);
			charts.Remove(wrapper);
			wrapper.Chart.Dispose();
		}

		private ChartWrapper FindChart(Type chartType)
		{
			return charts.Find(delegate(ChartWrapper wrapper) { return wrapper.Chart.GetType() == chartType; });
		}

		private ChartWrapper FindChart(object chart)
		{
			return charts.Find(delegate(ChartWrapper wrapper) { return wrapper.Chart == chart; });
		}

		/// <summary>
		/// Removes every chart, for example before a stored layout is restored.
		/// </summary>
		protected void ClearCharts()
		{
			foreach (ChartWrapper wrapper in charts.ToArray())
				RemoveChart(wrapper);
		}

		private void chart_CloseEvent(object sender, EventArgs e)
		{
			ChartWrapper wrapper = FindChart(sender);
			if (wrapper != null)
			{
				RemoveChart(wrapper);
				UpdateChartMenu();
			}
		}

		private void chart_MaximizeEvent(object sender, EventArgs e)
		{
			ChartWrapper wrapper = FindChart(sender);
			if (wrapper == null) return;

			// Only one chart fills the page at a time.
			foreach (ChartWrapper w in charts)
				if (w.IsMaximized) RestoreChart(w);

			wrapper.Maximize(maximizedPanel, topColumnFlowContrainer, mainColumnFlowContrainer);
			if (!wrapper.IsMaximized) return;
			topColumnFlowContrainer.Visible = false;
			mainColumnFlowContrainer.Visible = false;
			maximizedPanel.Visible = true;
		}

		private void chart_RestoreEvent(object sender, EventArgs e)
		{
			ChartWrapper wrapper = FindChart(sender);
			if (wrapper != null && wrapper.IsMaximized)
				RestoreChart(wrapper);
		}

		private void RestoreChart(ChartWrapper wrapper)
		{
			wrapper.Restore(maximizedPanel);
			maximizedPanel.Visible = false;
			mainColumnFlowContrainer.Visible = true;
			AdjustTopHeight();
		}
		#endregion

		#region Reload
		/// <summary>
		/// Shows the given sources in every chart.
		/// </summary>
		public virtual void Reload(List<IProjectDashboardSource> sources)
		{
			this.sources = sources;
			source = (sources != null && sources.Count == 1) ? sources[0] : null;

			foreach (ChartWrapper wrapper in charts)
			{
				try
				{
					wrapper.Chart.Reload(sources);
				}
				catch (Exception ex)
				{
					Logging.Log(ex);
				}
			}
		}

		protected string GetSourceTitle(IProjectDashboardSource s)
		{
			return ObraRo.IOServices.GetFileNameWithoutExtension(s.DMP.FileName);
		}

		/// <summary>
		/// A server file is named by its server URL, a local one by its path.
		/// </summary>
		protected static string GetSourceName(IProjectDashboardSource s)
		{
			if (s.DMP.IsServerResource())
				return new ServerURL(s.DMP.GetServerResource()).ServerUrlDescriptor;
			return s.DMP.FileName;
		}
		#endregion

		#region Layout
		private void topColumnFlowContrainer_ItemsChanged(object sender, EventArgs e)
		{
			AdjustTopHeight();
		}

		/// <summary>
		/// The top container is as tall as the charts in it, and hidden when it holds none.
		/// </summary>
		private void AdjustTopHeight()
		{
			List<List<IColumnFlowContainerItem>> items = topColumnFlowContrainer.GetColumnItems();
			int height = 0;
			if (items != null)
			{
				foreach (IColumnFlowContainerItem item in items[0])
					height += item.GetPreferredHeight(0) + 6;
			}
			topColumnFlowContrainer.Visible = height > 0;
			// Room for the container's own margins and the column's top margin.
			if (height > 0)
				topColumnFlowContrainer.Height = height + 40;
		}

		private void SetColumnCount(int columns)
		{
			mainColumnFlowContrainer.ColumnCount = columns;
			UpdateColumnButtons();
		}

		private void UpdateColumnButtons()
		{
			oneColumnToolStripButton.Checked = mainColumnFlowContrainer.ColumnCount == 1;
			twoColumnsToolStripButton.Checked = mainColumnFlowContrainer.ColumnCount == 2;
			threeColumnsToolStripButton.Checked = mainColumnFlowContrainer.ColumnCount == 3;
		}

		private void oneColumnToolStripButton_Click(object sender, EventArgs e)
		{
			SetColumnCount(1);
		}

		private void twoColumnsToolStripButton_Click(object sender, EventArgs e)
		{
			SetColumnCount(2);
		}

		private void threeColumnsToolStripButton_Click(object sender, EventArgs e)
		{
			SetColumnCount(3);
		}
		#endregion

		#region Printing
		public void CreatePrintDialog()
		{
			if (printDialog != null) return;

			printDoc = new PrintDocument();
			printDoc.BeginPrint += new PrintEventHandler(printDoc_BeginPrint);
			printDoc.EndPrint += (sender, e) => PrinterBase.TurnLandscapePaperForPrinter(printDoc, false);
			printDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
			printDialog = new DashboardPrinterSetupDialog(printDoc);
			printDialog.Title = Title;
		}

		/// <summary>
		/// With showDialog the print options are shown first, and printing starts from there.
		/// </summary>
		public void Print(bool showDialog)
		{
			CreatePrintDialog();
			if (showDialog)
				printDialog.ShowDialog(this);
			else
				printDoc.Print();
		}

		public void PrintPreview()
		{
			CreatePrintDialog();
			printDialog.ShowPrintPreviewDialog();
		}

		public void PrintPageSetup()
		{
			CreatePrintDialog();
			printDialog.ShowPageSetupDialog();
		}

		private void printToolStripButton_Click(object sender, EventArgs e)
		{
			Print(true);
		}

		private void printDoc_BeginPrint(object sender, PrintEventArgs e)
		{
			printChartIndex = 0;
			PrinterBase.TurnLandscapePaperForPrinter(printDoc, true);
		}

		/// <summary>
		/// The charts in the order they are shown: the top container first, then the main
		/// container column by column.
		/// </summary>
		private List<BaseChartControl> GetShownCharts()
		{
			List<BaseChartControl> shown = new List<BaseChartControl>();
			foreach (ColumnFlowContrainer container in new ColumnFlowContrainer[] { topColumnFlowContrainer, mainColumnFlowContrainer })
			{
				List<List<IColumnFlowContainerItem>> columns = container.GetColumnItems();
				if (columns == null) continue;
				foreach (List<IColumnFlowContainerItem> column in columns)
					foreach (IColumnFlowContainerItem item in column)
						if (item is BaseChartControl) shown.Add((BaseChartControl)item);
			}
			return shown;
		}

		/// <summary>
		/// The dashboard layout prints every chart on one page where it stands on screen; the
		/// other layout prints each chart on pages of its own.
		/// </summary>
		private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
		{
			PrinterBase.SetPrinterPageUnit(sender, e);
			List<BaseChartControl> shown = GetShownCharts();
			Rectangle area = e.MarginBounds;
			bool landscape = e.PageBounds.Width > e.PageBounds.Height;

			if (printDialog.PrintTitle && printDialog.Title.Length > 0)
			{
				using (Font font = new Font(Font.FontFamily, 14f, FontStyle.Bold))
				{
					SizeF size = e.Graphics.MeasureString(printDialog.Title, font, area.Width);
					e.Graphics.DrawString(printDialog.Title, font, Brushes.Black, new RectangleF(area.X, area.Y, area.Width, size.Height));
					area.Y += (int)size.Height + 10;
					area.Height -= (int)size.Height + 10;
				}
			}

			if (printDialog.PrintOneChartPerPage)
			{
				if (printChartIndex < shown.Count)
				{
					BaseChartControl chart = shown[printChartIndex];
					Rectangle position = area;
					if (!printDialog.StretchChartToFullPage)
					{
						float scale = Math.Min((float)area.Width / Math.Max(1, chart.Width), (float)area.Height / Math.Max(1, chart.Height));
						position = new Rectangle(area.X, area.Y, (int)(chart.Width * scale), (int)(chart.Height * scale));
					}
					if (!chart.PrintPage(e.Graphics, position, landscape, printDialog.FitToPage, printDialog.PrinterFriendlySettings,
						printDialog.PrintBackground, printDialog.PrintChartTitle, printDialog.PrintLegend, false))
					{
						printChartIndex++;
					}
				}
				e.HasMorePages = printChartIndex < shown.Count;
				return;
			}

			// Each chart's place relative to the dashboard; the whole layout is scaled into the
			// page, keeping its proportions unless it is stretched.
			Dictionary<BaseChartControl, Rectangle> places = new Dictionary<BaseChartControl, Rectangle>();
			Rectangle all = Rectangle.Empty;
			foreach (BaseChartControl chart in shown)
			{
				Point location = Point.Empty;
				for (Control c = chart; c != null && c != this; c = c.Parent)
					location.Offset(c.Location);
				Rectangle place = new Rectangle(location, chart.Size);
				places[chart] = place;
				all = all.IsEmpty ? place : Rectangle.Union(all, place);
			}

			float scaleX = (float)area.Width / Math.Max(1, all.Width);
			float scaleY = (float)area.Height / Math.Max(1, all.Height);
			if (!printDialog.StretchToFullPage)
				scaleX = scaleY = Math.Min(scaleX, scaleY);

			foreach (BaseChartControl chart in shown)
			{
				Rectangle place = places[chart];
				Rectangle position = new Rectangle(
					area.X + (int)((place.X - all.X) * scaleX), area.Y + (int)((place.Y - all.Y) * scaleY),
					(int)(place.Width * scaleX), (int)(place.Height * scaleY));
				chart.PrintPage(e.Graphics, position, landscape, printDialog.ShowEntireChart, printDialog.PrinterFriendlySettings,
					printDialog.PrintBackground, printDialog.PrintChartTitle, printDialog.PrintLegend, true);
			}
			e.HasMorePages = false;
		}
		#endregion

		#region Store & Restore
		private enum StoreEnumerations
		{
			SOURCES,
			COLUMNCOUNT,
			TOPCHARTS,
			MAINCHARTS,
			ENDLIST = 1000
		}

		/// <summary>
		/// Writes the sources (when StoreSources is set), the column count and each container's
		/// charts column by column, each chart storing its own settings, then ENDLIST.
		/// </summary>
		public virtual void Store(ArrayList AL)
		{
			// A maximized chart is put back first, so it is stored where it stands.
			foreach (ChartWrapper wrapper in charts)
				if (wrapper.IsMaximized) RestoreChart(wrapper);

			if (StoreSources && sources != null)
			{
				AL.Add(StoreEnumerations.SOURCES);
				AL.Add(sources.Count);
				foreach (IProjectDashboardSource s in sources)
					AL.Add(GetSourceName(s));
			}

			AL.Add(StoreEnumerations.COLUMNCOUNT);
			AL.Add(mainColumnFlowContrainer.ColumnCount);

			AL.Add(StoreEnumerations.TOPCHARTS);
			StoreCharts(AL, topColumnFlowContrainer);

			AL.Add(StoreEnumerations.MAINCHARTS);
			StoreCharts(AL, mainColumnFlowContrainer);

			AL.Add(StoreEnumerations.ENDLIST);
		}

		private void StoreCharts(ArrayList AL, ColumnFlowContrainer container)
		{
			List<List<IColumnFlowContainerItem>> columns = container.GetColumnItems();
			if (columns == null)
			{
				AL.Add(0);
				return;
			}
			AL.Add(columns.Count);
			foreach (List<IColumnFlowContainerItem> column in columns)
			{
				List<BaseChartControl> columnCharts = column.ConvertAll<BaseChartControl>(delegate(IColumnFlowContainerItem item) { return item as BaseChartControl; });
				columnCharts.RemoveAll(delegate(BaseChartControl c) { return c == null; });
				AL.Add(columnCharts.Count);
				foreach (BaseChartControl chart in columnCharts)
					chart.Store(AL);
			}
		}

		/// <summary>
		/// Reads what Store wrote, replacing the charts shown, and returns the index after
		/// ENDLIST. Stored sources are opened and shown as their data arrives.
		/// </summary>
		public virtual int Restore(ArrayList AL, int index)
		{
			int i = index;
			List<IProjectDashboardSource> restoredSources = null;

			while (true)
			{
				switch ((StoreEnumerations)AL[i++])
				{
					case StoreEnumerations.SOURCES:
						{
							int count = (int)AL[i++];
							restoredSources = new List<IProjectDashboardSource>();
							for (int n = 0; n < count; n++)
							{
								string name = (string)AL[i++];
								try
								{
									IProjectDashboardSource s = OpenSource(name);
									if (s != null) restoredSources.Add(s);
								}
								catch (Exception ex)
								{
									Logging.Log(ex);
								}
							}
							break;
						}
					case StoreEnumerations.COLUMNCOUNT:
						SetColumnCount((int)AL[i++]);
						break;
					case StoreEnumerations.TOPCHARTS:
						ClearCharts();
						i = RestoreCharts(AL, i, topColumnFlowContrainer);
						break;
					case StoreEnumerations.MAINCHARTS:
						i = RestoreCharts(AL, i, mainColumnFlowContrainer);
						break;
					case StoreEnumerations.ENDLIST:
						UpdateChartMenu();
						if (restoredSources != null)
							Reload(restoredSources);
						return i;
				}
			}
		}

		private int RestoreCharts(ArrayList AL, int index, ColumnFlowContrainer container)
		{
			int i = index;
			int columnCount = (int)AL[i++];
			List<List<IColumnFlowContainerItem>> columns = new List<List<IColumnFlowContainerItem>>();
			for (int c = 0; c < columnCount; c++)
			{
				List<IColumnFlowContainerItem> column = new List<IColumnFlowContainerItem>();
				int chartCount = (int)AL[i++];
				for (int n = 0; n < chartCount; n++)
				{
					BaseChartControl chart = BaseChartControl.Creator((string)AL[i]);
					if (chart == null)
						throw new InvalidOperationException("Unknown chart " + AL[i] + ".");
					// Made part of the dashboard first, so the stored settings have the last word.
					column.Add(CreateChart(chart));
					i = chart.Restore(AL, i);
				}
				columns.Add(column);
			}
			if (columnCount > 0)
				container.AddItems(columns);
			return i;
		}

		/// <summary>
		/// Subclasses that store sources open them again here.
		/// </summary>
		protected virtual IProjectDashboardSource OpenSource(string name)
		{
			return null;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (printDialog != null)
				{
					printDialog.Dispose();
					printDialog = null;
				}
				if (printDoc != null)
				{
					printDoc.Dispose();
					printDoc = null;
				}
				if (toolStrip1 != null)
				{
					CommonFunctions.DisposeToolStrip(toolStrip1);
					toolStrip1 = null;
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeBaseComponent()
		{
			this.toolStrip1 = new ToolStrip();
			this.chartsToolStripDropDownButton = new ToolStripDropDownButton();
			this.printToolStripButton = new ToolStripButton();
			this.oneColumnToolStripButton = new ToolStripButton();
			this.twoColumnsToolStripButton = new ToolStripButton();
			this.threeColumnsToolStripButton = new ToolStripButton();
			this.topColumnFlowContrainer = new ColumnFlowContrainer();
			this.mainColumnFlowContrainer = new ColumnFlowContrainer();
			this.maximizedPanel = new Panel();
			this.helpProvider1 = new HelpProvider();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// chartsToolStripDropDownButton
			// 
			this.chartsToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.chartsToolStripDropDownButton.Name = "chartsToolStripDropDownButton";
			this.chartsToolStripDropDownButton.Text = "Charts";
			this.chartsToolStripDropDownButton.ToolTipText = "Choose the charts to show.";
			// 
			// printToolStripButton
			// 
			this.printToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.printToolStripButton.Name = "printToolStripButton";
			this.printToolStripButton.Text = "&Print";
			this.printToolStripButton.Click += new EventHandler(this.printToolStripButton_Click);
			// 
			// column buttons
			// 
			this.oneColumnToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.oneColumnToolStripButton.Image = DashBoard.Properties.Resources.OneColumn;
			this.oneColumnToolStripButton.Name = "oneColumnToolStripButton";
			this.oneColumnToolStripButton.Text = "One column";
			this.oneColumnToolStripButton.Click += new EventHandler(this.oneColumnToolStripButton_Click);
			this.twoColumnsToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.twoColumnsToolStripButton.Image = DashBoard.Properties.Resources.TwoColumns;
			this.twoColumnsToolStripButton.Name = "twoColumnsToolStripButton";
			this.twoColumnsToolStripButton.Text = "Two columns";
			this.twoColumnsToolStripButton.Click += new EventHandler(this.twoColumnsToolStripButton_Click);
			this.threeColumnsToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.threeColumnsToolStripButton.Image = DashBoard.Properties.Resources.ThreeColumns;
			this.threeColumnsToolStripButton.Name = "threeColumnsToolStripButton";
			this.threeColumnsToolStripButton.Text = "Three columns";
			this.threeColumnsToolStripButton.Click += new EventHandler(this.threeColumnsToolStripButton_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.chartsToolStripDropDownButton,
			this.printToolStripButton,
			this.oneColumnToolStripButton,
			this.twoColumnsToolStripButton,
			this.threeColumnsToolStripButton});
			this.toolStrip1.Name = "toolStrip1";
			// 
			// topColumnFlowContrainer
			// 
			this.topColumnFlowContrainer.ColumnCount = 1;
			this.topColumnFlowContrainer.Dock = DockStyle.Top;
			this.topColumnFlowContrainer.Name = "topColumnFlowContrainer";
			this.topColumnFlowContrainer.Visible = false;
			this.topColumnFlowContrainer.ItemAdded += new EventHandler(this.topColumnFlowContrainer_ItemsChanged);
			this.topColumnFlowContrainer.ItemRemoved += new EventHandler(this.topColumnFlowContrainer_ItemsChanged);
			// 
			// mainColumnFlowContrainer
			// 
			this.mainColumnFlowContrainer.ColumnCount = 3;
			this.mainColumnFlowContrainer.Dock = DockStyle.Fill;
			this.mainColumnFlowContrainer.Name = "mainColumnFlowContrainer";
			// 
			// maximizedPanel
			// 
			this.maximizedPanel.Dock = DockStyle.Fill;
			this.maximizedPanel.Name = "maximizedPanel";
			this.maximizedPanel.Visible = false;
			// 
			// DashboardBaseControl
			// 
			this.Controls.Add(this.maximizedPanel);
			this.Controls.Add(this.mainColumnFlowContrainer);
			this.Controls.Add(this.topColumnFlowContrainer);
			this.Controls.Add(this.toolStrip1);
			this.Name = "DashboardBaseControl";
			this.Size = new Size(800, 600);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
