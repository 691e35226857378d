using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using MileMex;
using DashBoard.Controls.Charts;

namespace DashBoard.Controls.Dashboards
{
	/// <summary>
	/// The portfolio tab of the main window: the summary charts of every project added to it from
	/// a viewer. The projects and the layout are stored with the settings and opened again at the
	/// next start.
	/// </summary>
	public class ProjectPortfolioDashboard : DashboardBaseControl, IToolStripSharer
	{
		/// <summary>
		/// The portfolio of the main window; viewers add their project to it.
		/// </summary>
		public static ProjectPortfolioDashboard Instance;

		private StatusStripPlusControl statusStrip;
		private ToolStripDropDownButton removeProjectToolStripDropDownButton = new ToolStripDropDownButton();
		private List<ToolStripItem> sharedItems = new List<ToolStripItem>();

		/// <summary>
		/// The charts the portfolio offers, in menu order, with their menu text.
		/// </summary>
		private static readonly object[,] chartTypes = new object[,] {
			{ typeof(ProjectCostChart), "Cost" },
			{ typeof(ProjectCostLoadTimelineChart), "Cost Load Timeline" },
			{ typeof(ProjectDurationChart), "Duration" },
			{ typeof(ProjectMilestoneProgressChart), "Milestone Progress" },
			{ typeof(ProjectOverviewChart), "Project Overview" },
			{ typeof(ProjectProgressChart), "Progress" },
			{ typeof(ProjectResourceStatusChart), "Resource Status" },
			{ typeof(ResourceWorkLoadTimelineChart), "Resource Work Load Timeline" },
			{ typeof(ResourcesChart), "Resources" },
			{ typeof(ProjectTasksOpenClosedChart), "Tasks Open/Closed" },
			{ typeof(ProjectTaskStatusChart), "Task Status" },
			{ typeof(ProjectWorkChart), "Work" },
			{ typeof(ProjectWorkLoadTimelineChart), "Work Load Timeline" },
			{ typeof(ProjectWorkTimelineChart), "Work Timeline" },
		};

		public ProjectPortfolioDashboard()
		{
			Instance = this;

			helpProvider1.SetHelpKeyword(this, "ProjectPortfolio.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

			removeProjectToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			removeProjectToolStripDropDownButton.Name = "removeProjectToolStripDropDownButton";
			removeProjectToolStripDropDownButton.Text = "Remove project";
			removeProjectToolStripDropDownButton.ToolTipText = "Remove a project from the portfolio.";
			removeProjectToolStripDropDownButton.DropDownOpening += new EventHandler(removeProjectToolStripDropDownButton_DropDownOpening);
			removeProjectToolStripDropDownButton.DropDownItemClicked += new ToolStripItemClickedEventHandler(removeProjectToolStripDropDownButton_DropDownItemClicked);
			// An item is needed for the drop-down arrow to open.
			removeProjectToolStripDropDownButton.DropDownItems.Add(string.Empty);
			toolStrip1.Items.Insert(1, removeProjectToolStripDropDownButton);

			Initialize();
		}

		protected override string Title
		{
			get { return "Project Portfolio"; }
		}

		public StatusStripPlusControl StatusStrip
		{
			set
			{
				statusStrip = value;
				UpdateStatus();
			}
		}

		#region Sources
		/// <summary>
		/// Adds a viewer's project. The portfolio keeps its own reference to the project's data,
		/// so it stays when the viewer is closed.
		/// </summary>
		public void AddSource(DataManagerProject dmp)
		{
			if (dmp == null) return;

			List<IProjectDashboardSource> list = sources != null ? new List<IProjectDashboardSource>(sources) : new List<IProjectDashboardSource>();
			if (list.Exists(delegate(IProjectDashboardSource s) { return s.DMP == dmp; }))
				return;

			list.Add(Register(DataManagerProject.Creator(dmp)));
			Reload(list);
		}

		private DataManagerProject Register(DataManagerProject dmp)
		{
			dmp.DMDataModifiedEvent += new DataManagerBase.DMDataModifiedEventHandler(dmp_DMDataModifiedEvent);
			return dmp;
		}

		private void RemoveSource(IProjectDashboardSource s)
		{
			List<IProjectDashboardSource> list = new List<IProjectDashboardSource>(sources);
			list.Remove(s);
			s.DMP.DMDataModifiedEvent -= new DataManagerBase.DMDataModifiedEventHandler(dmp_DMDataModifiedEvent);
			DataManagerProject.Destructor(s.DMP);
			Reload(list.Count > 0 ? list : null);
		}

		/// <summary>
		/// A stored project is opened again; its charts fill in when its data has loaded.
		/// </summary>
		protected override IProjectDashboardSource OpenSource(string name)
		{
			DataManagerProject dmp = DataManagerProject.Creator(name, UserAccountServer.CurrentUser);
			if (dmp == null) return null;

			Register(dmp);
			if (!dmp.IsDataLoaded)
				dmp.InitializeAsync();
			return dmp;
		}

		/// <summary>
		/// Data arrives on a worker thread; the charts are drawn again on the control's thread.
		/// </summary>
		private void dmp_DMDataModifiedEvent(DataEncapsulator source)
		{
			if (IsDisposed) return;
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(delegate { Reload(sources); }));
				return;
			}
			Reload(sources);
		}

		public override void Reload(List<IProjectDashboardSource> sources)
		{
			base.Reload(sources);
			UpdateStatus();
		}

		private void UpdateStatus()
		{
			if (statusStrip == null) return;
			int count = sources != null ? sources.Count : 0;
			statusStrip.SetStatus(count == 1 ? "1 project in the portfolio." : count + " projects in the portfolio.", null, false, false);
		}

		private void removeProjectToolStripDropDownButton_DropDownOpening(object sender, EventArgs e)
		{
			removeProjectToolStripDropDownButton.DropDownItems.Clear();
			if (sources == null) return;
			foreach (IProjectDashboardSource s in sources)
			{
				ToolStripItem item = removeProjectToolStripDropDownButton.DropDownItems.Add(GetSourceTitle(s));
				item.Tag = s;
			}
		}

		private void removeProjectToolStripDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem.Tag is IProjectDashboardSource)
				RemoveSource((IProjectDashboardSource)e.ClickedItem.Tag);
		}
		#endregion

		#region Charts
		/// <summary>
		/// The overview, one bar per project, on top; the summaries of work, cost, duration and
		/// progress below.
		/// </summary>
		protected override void AddDefaultItems()
		{
			List<List<IColumnFlowContainerItem>> top = new List<List<IColumnFlowContainerItem>>();
			top.Add(new List<IColumnFlowContainerItem>(new IColumnFlowContainerItem[] { CreateChart(new ProjectOverviewChart()) }));
			topColumnFlowContrainer.AddItems(top);

			List<List<IColumnFlowContainerItem>> columns = new List<List<IColumnFlowContainerItem>>();

			List<IColumnFlowContainerItem> column = new List<IColumnFlowContainerItem>();
			column.Add(CreateChart(new ProjectProgressChart()));
			column.Add(CreateChart(new ProjectMilestoneProgressChart()));
			columns.Add(column);

			column = new List<IColumnFlowContainerItem>();
			column.Add(CreateChart(new ProjectWorkChart()));
			column.Add(CreateChart(new ProjectWorkTimelineChart()));
			columns.Add(column);

			column = new List<IColumnFlowContainerItem>();
			column.Add(CreateChart(new ProjectCostChart()));
			column.Add(CreateChart(new ProjectDurationChart()));
			columns.Add(column);

			mainColumnFlowContrainer.AddItems(columns);
		}

		protected override void AddChartMenuItems()
		{
			base.AddChartMenuItems();

			for (int i = 0; i < chartTypes.GetLength(0); i++)
			{
				ToolStripMenuItem item = new ToolStripMenuItem((string)chartTypes[i, 1]);
				item.CheckOnClick = true;
				item.Tag = chartTypes[i, 0];
				item.ToolTipText = "Show " + ((string)chartTypes[i, 1]).ToLower() + " chart.";
				item.Click += new EventHandler(chartToolStripMenuItem_Click);
				chartsToolStripDropDownButton.DropDownItems.Add(item);
			}
		}

		/// <summary>
		/// CheckOnClick has toggled the item before Click: checked adds the chart, the overview on
		/// top and the others below, unchecked removes it.
		/// </summary>
		private void chartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			if (item.Checked)
				AddChart((Type)item.Tag, (Type)item.Tag != typeof(ProjectOverviewChart));
			else
				RemoveChart((Type)item.Tag);
		}

		protected override void UpdateChartMenu()
		{
			foreach (ToolStripItem item in chartsToolStripDropDownButton.DropDownItems)
			{
				if (item is ToolStripMenuItem && item.Tag is Type)
				{
					Type type = (Type)item.Tag;
					((ToolStripMenuItem)item).Checked = charts.Exists(delegate(ChartWrapper wrapper) { return wrapper.Chart.GetType() == type; });
				}
			}
		}
		#endregion

		#region Tab page
		/// <summary>
		/// Every item but print moves to the main window's tool strip, which prints the portfolio
		/// with its own print button.
		/// </summary>
		public void AddToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
		{
			sharedItems.Clear();
			foreach (ToolStripItem item in toolStrip1.Items)
				if (item != printToolStripButton) sharedItems.Add(item);
			// Removed before adding: Mono does not take an item out of its old strip by itself.
			foreach (ToolStripItem item in sharedItems)
			{
				toolStrip1.Items.Remove(item);
				toolStrip.Items.Add(item);
			}
		}

		public void RemoveToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip)
		{
			foreach (ToolStripItem item in sharedItems)
			{
				toolStrip.Items.Remove(item);
				toolStrip1.Items.Add(item);
			}
			sharedItems.Clear();
		}

		public void HideToolStrip()
		{
			toolStrip1.Visible = false;
		}

		public void ShowToolStrip()
		{
			toolStrip1.Visible = true;
		}

		public void Activated()
		{
			Reload(sources);
		}

		/// <summary>
		/// Nothing here keeps the tab from being left.
		/// </summary>
		public void DeActivating(CancelEventArgs e)
		{
		}
		#endregion

		#region Store & Restore
		private enum StoreEnumerations
		{
			ENDLIST = 1000
		}

		public override void Store(ArrayList AL)
		{
			AL.Add(GetType().ToString());
			base.Store(AL);
			AL.Add(StoreEnumerations.ENDLIST);
		}

		/// <summary>
		/// A list written by another control returns the index unchanged.
		/// </summary>
		public override int Restore(ArrayList AL, int index)
		{
			int i = index;
			if (AL[i++].ToString() != GetType().ToString())
				return index;

			i = base.Restore(AL, i);

			int value;
			do
			{
				value = (int)AL[i++];
			} while (value != (int)StoreEnumerations.ENDLIST);

			return i;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (Instance == this)
					Instance = null;
				if (sources != null)
				{
					foreach (IProjectDashboardSource s in sources)
					{
						s.DMP.DMDataModifiedEvent -= new DataManagerBase.DMDataModifiedEventHandler(dmp_DMDataModifiedEvent);
						DataManagerProject.Destructor(s.DMP);
					}
					sources = null;
				}
			}
			base.Dispose(disposing);
		}
	}
}
