/*
 * Builds a project dashboard control on top of DashboardBaseControl. It lays out a fixed set of
 * project charts, keeps a Charts drop-down whose check marks mirror which charts are present, and
 * saves and reloads its state through an ArrayList. AddDefaultItems creates every chart through
 * the overridden CreateChart, which adjusts chart options, and then calls UpdateChartMenu to sync
 * the check marks. Ticking or unticking a menu item calls AddChart or RemoveChart with the
 * matching chart type. Store and Restore wrap the base class's saved data with this type's name in
 * front and an end marker after it, so the two must agree on that layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DashBoard.Controls.Charts;

namespace DashBoard.Controls.Dashboards
{
	/// <summary>
	/// The menu item fields below are created by field initializers, which in C# run before any
	/// constructor body, including the base constructor's, so they are never null when an override
	/// such as UpdateChartMenu or AddChartMenuItems runs.
	/// </summary>
	public class ProjectDashboard : DashboardBaseControl
	{
		/// <summary>
		/// Heading shown for the dashboard; with a source set it becomes "Project Dashboard - "
		/// followed by whatever GetSourceTitle returns for it, and with no source it is the bare
		/// heading.
		/// </summary>
		protected override string Title
		{
			get
			{
				if (source != null)
					return "Project Dashboard - " + GetSourceTitle(source);
				else
					return "Project Dashboard";
			}
		}
		private IContainer components = null;

		/// <summary>
		/// Order matters here: designer setup first so the controls exist, then help wiring, then
		/// StoreSources, and only then Initialize, which relies on the toolbar controls being in
		/// place.
		/// </summary>
		public ProjectDashboard()
		{
			InitializeComponent();

			// Pressing F1 on this control opens the help page named by this keyword.
			helpProvider1.SetHelpKeyword(this, "ProjectDashboard.htm");
			// Topic makes the help viewer open the keyword as a page rather than as an index or
			// search entry.
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

			// Set before Initialize runs, so that call and anything after it see false.
			StoreSources = false;

			Initialize();
		}

        /// <summary>
        /// The base setup runs first so that hiding the print button comes last and is not undone
        /// by it; this dashboard offers no print button.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.printToolStripButton.Visible = false;
        }

        /// <summary>
        /// Builds the starting layout of fourteen charts: the top container gets one group holding
        /// only the overview chart, and the main container gets three groups of five, four and four
        /// charts. Each chart passes through the overridden CreateChart, so milestone and viewer
        /// options are set before the containers receive them.
        /// </summary>
        protected override void AddDefaultItems()
        {
			// Each inner list is one group handed to AddItems, so adding more charts to an
			// existing inner list puts them in the same group rather than a new one.
			List<List<IColumnFlowContainerItem>> firstRow = new List<List<IColumnFlowContainerItem>>();

			List<IColumnFlowContainerItem> dashboardItems = new List<IColumnFlowContainerItem>();

			dashboardItems.Add(CreateChart(new ProjectOverviewChart()));

			firstRow.Add(dashboardItems);

			this.topColumnFlowContrainer.AddItems(firstRow);

            // The same rowItems variable is reassigned for each group; reassigning, not clearing,
            // keeps each group already added to secondRow intact.
            List<List<IColumnFlowContainerItem>> secondRow = new List<List<IColumnFlowContainerItem>>();

            List<IColumnFlowContainerItem> rowItems = new List<IColumnFlowContainerItem>();

			rowItems.Add(CreateChart(new ProjectWorkTimelineChart()));
			rowItems.Add(CreateChart(new ResourceWorkLoadTimelineChart()));
			rowItems.Add(CreateChart(new ProjectWorkChart()));
			rowItems.Add(CreateChart(new ProjectDurationChart()));
			rowItems.Add(CreateChart(new ProjectCostChart()));

			secondRow.Add(rowItems);

            rowItems = new List<IColumnFlowContainerItem>();

			rowItems.Add(CreateChart(new ProjectMilestoneProgressChart()));
			rowItems.Add(CreateChart(new ProjectWorkLoadTimelineChart()));
			rowItems.Add(CreateChart(new ProjectCostLoadTimelineChart()));
			rowItems.Add(CreateChart(new ProjectProgressChart()));

			secondRow.Add(rowItems);
            
            rowItems = new List<IColumnFlowContainerItem>();

			rowItems.Add(CreateChart(new ProjectTasksOpenClosedChart()));
			rowItems.Add(CreateChart(new ProjectTaskStatusChart()));
			rowItems.Add(CreateChart(new ProjectResourceStatusChart()));
			rowItems.Add(CreateChart(new ResourcesChart()));

			secondRow.Add(rowItems);

			// Runs after all fourteen CreateChart calls, so the check marks are synced from the
			// charts list as it stands once every default chart has been created.
			UpdateChartMenu();

			this.mainColumnFlowContrainer.AddItems(secondRow);
        }

		/// <summary>
		/// Each menu field below pairs with one chart type; its Click handler adds or removes that
		/// type, and UpdateChartMenu sets its check mark from the charts present.
		/// </summary>
		ToolStripMenuItem costLoadTimelineChartToolStripMenuItem = new ToolStripMenuItem();
		/// <summary>
		/// CheckOnClick is set for these items, and a ToolStripMenuItem flips Checked before
		/// raising Click, so Checked already holds the new state: true means the user just ticked
		/// it and the chart is added.
		/// </summary>
		void costLoadTimelineChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (costLoadTimelineChartToolStripMenuItem.Checked == true)
				AddChart(typeof(ProjectCostLoadTimelineChart));
			else
				RemoveChart(typeof(ProjectCostLoadTimelineChart));
		}

		ToolStripMenuItem costTimelineChartToolStripMenuItem = new ToolStripMenuItem();
		ToolStripMenuItem costChartToolStripMenuItem = new ToolStripMenuItem();
		/// <summary>
		/// Same pattern as the other handlers: the freshly toggled Checked value picks between
		/// AddChart and RemoveChart for ProjectCostChart.
		/// </summary>
		void costChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
            if (costChartToolStripMenuItem.Checked == true)
                AddChart(typeof(ProjectCostChart));
            else
                RemoveChart(typeof(ProjectCostChart));
		}

		ToolStripMenuItem durationChartToolStripMenuItem = new ToolStripMenuItem();
		void durationChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (durationChartToolStripMenuItem.Checked == true)
				AddChart(typeof(ProjectDurationChart));
			else
				RemoveChart(typeof(ProjectDurationChart));
		}

		ToolStripMenuItem workLoadTimelineChartToolStripMenuItem = new ToolStripMenuItem();
		ToolStripMenuItem workTimelineChartToolStripMenuItem = new ToolStripMenuItem();
		ToolStripMenuItem resourceWorkLoadTimelineChartToolStripMenuItem = new ToolStripMenuItem();
		/// <summary>
		/// A checked item adds a ResourceWorkLoadTimelineChart; an unchecked one removes it by
		/// type.
		/// </summary>
		void resourceWorkLoadTimelineChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (resourceWorkLoadTimelineChartToolStripMenuItem.Checked == true)
				AddChart(typeof(ResourceWorkLoadTimelineChart));
			else
				RemoveChart(typeof(ResourceWorkLoadTimelineChart));
		}

		/// <summary>
		/// Drives ProjectWorkTimelineChart; kept apart from the work load handler below, which
		/// drives ProjectWorkLoadTimelineChart.
		/// </summary>
		void workTimelineChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (workTimelineChartToolStripMenuItem.Checked == true)
				AddChart(typeof(ProjectWorkTimelineChart));
			else
				RemoveChart(typeof(ProjectWorkTimelineChart));
		}

		void workLoadTimelineChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (workLoadTimelineChartToolStripMenuItem.Checked == true)
				AddChart(typeof(ProjectWorkLoadTimelineChart));
			else
				RemoveChart(typeof(ProjectWorkLoadTimelineChart));
		}

		ToolStripMenuItem workChartToolStripMenuItem = new ToolStripMenuItem();
		void workChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (workChartToolStripMenuItem.Checked == true)
				AddChart(typeof(ProjectWorkChart));
			else
				RemoveChart(typeof(ProjectWorkChart));
		}

		ToolStripMenuItem taskStatusChartToolStripMenuItem = new ToolStripMenuItem();
		/// <summary>
		/// A checked item adds a ProjectTaskStatusChart; an unchecked one removes it by type.
		/// </summary>
		void taskStatusChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (taskStatusChartToolStripMenuItem.Checked == true)
				AddChart(typeof(ProjectTaskStatusChart));
			else
				RemoveChart(typeof(ProjectTaskStatusChart));
		}

		ToolStripMenuItem taskOpenClosedChartToolStripMenuItem = new ToolStripMenuItem();
		void taskOpenClosedChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (taskOpenClosedChartToolStripMenuItem.Checked == true)
				AddChart(typeof(ProjectTasksOpenClosedChart));
			else
				RemoveChart(typeof(ProjectTasksOpenClosedChart));
		}

		ToolStripMenuItem resourceStatusChartToolStripMenuItem = new ToolStripMenuItem();
		void resourceStatusChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (resourceStatusChartToolStripMenuItem.Checked == true)
				AddChart(typeof(ProjectResourceStatusChart));
			else
				RemoveChart(typeof(ProjectResourceStatusChart));
		}

		ToolStripMenuItem progressChartToolStripMenuItem = new ToolStripMenuItem();
		void progressChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
            if (progressChartToolStripMenuItem.Checked == true)
                AddChart(typeof(ProjectProgressChart));
            else
                RemoveChart(typeof(ProjectProgressChart));
		}

		ToolStripMenuItem milestoneProgressChartToolStripMenuItem = new ToolStripMenuItem();
		void milestoneProgressChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
            if (milestoneProgressChartToolStripMenuItem.Checked == true)
                AddChart(typeof(ProjectMilestoneProgressChart));
            else
                RemoveChart(typeof(ProjectMilestoneProgressChart));
		}

		ToolStripMenuItem resourceChartToolStripMenuItem = new ToolStripMenuItem();
		/// <summary>
		/// Drives ResourcesChart, not ProjectResourceStatusChart, which has its own item and
		/// handler above.
		/// </summary>
		void resourceChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (resourceChartToolStripMenuItem.Checked == true)
				AddChart(typeof (ResourcesChart));
			else
				RemoveChart(typeof(ResourcesChart));
		}

		ToolStripMenuItem projectOverviewChartToolStripMenuItem = new ToolStripMenuItem();
		/// <summary>
		/// The only handler that passes a second argument, false, to AddChart; removal uses the
		/// same one-argument call as every other handler.
		/// </summary>
		void projectOverviewChartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (projectOverviewChartToolStripMenuItem.Checked == true)
				AddChart(typeof(ProjectOverviewChart), false);
          	else
				RemoveChart(typeof(ProjectOverviewChart));
		}

		/// <summary>
		/// Wraps each new chart: the base builds the container item, then this override sets
		/// project-specific options before the item is returned to the caller.
		/// </summary>
		protected override IColumnFlowContainerItem CreateChart(BaseChartControl chart)
		{
			// The local variable carries the interface's own name; it holds the item the base
			// produced and is returned unchanged.
			IColumnFlowContainerItem IColumnFlowContainerItem = base.CreateChart(chart);

            // Only overview charts get milestones turned on; other chart types are left as the
            // base created them.
            if (chart is ProjectOverviewChart)
                (chart as ProjectOverviewChart).ShowMilestones = true;

			// Walks every wrapper in charts, not just the new one, so each call turns the viewer
			// option off again for all charts present at that moment.
			charts.ForEach(delegate(ChartWrapper wrapper) { wrapper.Chart.ShowOpenViewerOption = false; });

			return IColumnFlowContainerItem;
		}

		/// <summary>
		/// Rebuilds every check mark from scratch: all fourteen items are cleared, then each chart
		/// in charts re-checks its own item. A chart type with no instance stays unchecked, and two
		/// instances of one type simply check the same item twice.
		/// </summary>
		protected override void UpdateChartMenu()
		{
			// reset all menu items
			durationChartToolStripMenuItem.Checked = false;
			resourceWorkLoadTimelineChartToolStripMenuItem.Checked = false;
			workChartToolStripMenuItem.Checked = false;
			workLoadTimelineChartToolStripMenuItem.Checked = false;
			workTimelineChartToolStripMenuItem.Checked = false;
			costChartToolStripMenuItem.Checked = false;
			costLoadTimelineChartToolStripMenuItem.Checked = false;
			taskStatusChartToolStripMenuItem.Checked = false;
			resourceStatusChartToolStripMenuItem.Checked = false;
			resourceChartToolStripMenuItem.Checked = false;
			progressChartToolStripMenuItem.Checked = false;
			milestoneProgressChartToolStripMenuItem.Checked = false;
			taskOpenClosedChartToolStripMenuItem.Checked = false;
			projectOverviewChartToolStripMenuItem.Checked = false;

			// Each wrapper checks at most one item: the first matching test in this else-if chain
			// wins, so if one of these chart classes derived from another, the earlier test would
			// claim it.
			foreach (ChartWrapper wrapper in charts)
			{
				if (wrapper.Chart is ProjectDurationChart)
				{
					durationChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ResourceWorkLoadTimelineChart)
				{
					resourceWorkLoadTimelineChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectWorkLoadTimelineChart)
				{
					workLoadTimelineChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectWorkTimelineChart)
				{
					workTimelineChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectWorkChart)
				{
					workChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectCostLoadTimelineChart)
				{
					costLoadTimelineChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectCostChart)
				{
					costChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectTaskStatusChart)
				{
					taskStatusChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectResourceStatusChart)
				{
					resourceStatusChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ResourcesChart)
				{
					resourceChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectProgressChart)
				{
					progressChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectMilestoneProgressChart)
				{
					milestoneProgressChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectTasksOpenClosedChart)
				{
					taskOpenClosedChartToolStripMenuItem.Checked = true;
				}
				else if (wrapper.Chart is ProjectOverviewChart)
				{
					projectOverviewChartToolStripMenuItem.Checked = true;
				}
			}
		}

		/// <summary>
		/// Calls the base first so its menu entries come before these; the fourteen items are then
		/// appended in the order written, which matches the alphabetical order of their Text. Every
		/// item gets CheckOnClick, which the Click handlers rely on to read the new state.
		/// </summary>
		protected override void AddChartMenuItems()
		{
			base.AddChartMenuItems();

			// costChartToolStripMenuItem
			this.costChartToolStripMenuItem.CheckOnClick = true;
			this.costChartToolStripMenuItem.Name = "costChartToolStripMenuItem";
			this.costChartToolStripMenuItem.Text = "Cost";
			this.costChartToolStripMenuItem.ToolTipText = "Show cost chart.";
			this.costChartToolStripMenuItem.Click += new System.EventHandler(this.costChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.costChartToolStripMenuItem);

			// costLoadTimelineChartToolStripMenuItem
			this.costLoadTimelineChartToolStripMenuItem.CheckOnClick = true;
			this.costLoadTimelineChartToolStripMenuItem.Name = "costLoadTimelineChartToolStripMenuItem";
			this.costLoadTimelineChartToolStripMenuItem.Text = "Cost Load Timeline";
			this.costLoadTimelineChartToolStripMenuItem.ToolTipText = "Show cost load over time chart.";
			this.costLoadTimelineChartToolStripMenuItem.Click += new System.EventHandler(this.costLoadTimelineChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.costLoadTimelineChartToolStripMenuItem);

			// durationChartToolStripMenuItem
			this.durationChartToolStripMenuItem.CheckOnClick = true;
			this.durationChartToolStripMenuItem.Name = "durationChartToolStripMenuItem";
			this.durationChartToolStripMenuItem.Text = "Duration";
			this.durationChartToolStripMenuItem.ToolTipText = "Show duration chart.";
			this.durationChartToolStripMenuItem.Click += new System.EventHandler(this.durationChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.durationChartToolStripMenuItem);

			// milestoneProgressChartToolStripMenuItem
			this.milestoneProgressChartToolStripMenuItem.CheckOnClick = true;
			this.milestoneProgressChartToolStripMenuItem.Name = "milestoneProgressChartToolStripMenuItem";
			this.milestoneProgressChartToolStripMenuItem.Text = "Milestone Progress";
			this.milestoneProgressChartToolStripMenuItem.ToolTipText = "Show milestone progress chart.";
			this.milestoneProgressChartToolStripMenuItem.Click += new System.EventHandler(this.milestoneProgressChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.milestoneProgressChartToolStripMenuItem);
            
            // projectOverviewToolStripMenuItem
            this.projectOverviewChartToolStripMenuItem.CheckOnClick = true;
            // The Name string here drops the word Chart and differs from the field name, so any
            // lookup by name must use this exact string.
            this.projectOverviewChartToolStripMenuItem.Name = "projectOverviewToolStripMenuItem";
            this.projectOverviewChartToolStripMenuItem.Text = "Project Overview";
            this.projectOverviewChartToolStripMenuItem.ToolTipText = "Show project overview chart.";
            this.projectOverviewChartToolStripMenuItem.Click += new System.EventHandler(this.projectOverviewChartToolStripMenuItem_Click);
            this.chartsToolStripDropDownButton.DropDown.Items.Add(this.projectOverviewChartToolStripMenuItem);
            
			// progressChartToolStripMenuItem
			this.progressChartToolStripMenuItem.CheckOnClick = true;
			this.progressChartToolStripMenuItem.Name = "progressChartToolStripMenuItem";
			this.progressChartToolStripMenuItem.Text = "Progress";
			this.progressChartToolStripMenuItem.ToolTipText = "Show progress chart.";
			this.progressChartToolStripMenuItem.Click += new System.EventHandler(this.progressChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.progressChartToolStripMenuItem);
            
            // resourceStatusChartToolStripMenuItem
            this.resourceStatusChartToolStripMenuItem.CheckOnClick = true;
            this.resourceStatusChartToolStripMenuItem.Name = "resourceStatusChartToolStripMenuItem";
            this.resourceStatusChartToolStripMenuItem.Text = "Resource Status";
            this.resourceStatusChartToolStripMenuItem.ToolTipText = "Show resource status chart.";
            this.resourceStatusChartToolStripMenuItem.Click += new System.EventHandler(this.resourceStatusChartToolStripMenuItem_Click);
            this.chartsToolStripDropDownButton.DropDown.Items.Add(this.resourceStatusChartToolStripMenuItem);
            
			// resourceWorkLoadTimelineChartToolStripMenuItem
			this.resourceWorkLoadTimelineChartToolStripMenuItem.CheckOnClick = true;
			this.resourceWorkLoadTimelineChartToolStripMenuItem.Name = "resourceWorkLoadTimelineChartToolStripMenuItem";
			this.resourceWorkLoadTimelineChartToolStripMenuItem.Text = "Resource Work Load Timeline";
			this.resourceWorkLoadTimelineChartToolStripMenuItem.ToolTipText = "Show resource work load over time chart.";
			this.resourceWorkLoadTimelineChartToolStripMenuItem.Click += new System.EventHandler(this.resourceWorkLoadTimelineChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.resourceWorkLoadTimelineChartToolStripMenuItem);
            
            
			// resourceChartToolStripMenuItem
			this.resourceChartToolStripMenuItem.CheckOnClick = true;
			this.resourceChartToolStripMenuItem.Name = "resourceChartToolStripMenuItem";
			this.resourceChartToolStripMenuItem.Text = "Resources";
			this.resourceChartToolStripMenuItem.ToolTipText = "Show resource chart.";
			this.resourceChartToolStripMenuItem.Click += new System.EventHandler(this.resourceChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.resourceChartToolStripMenuItem);
            
			// taskOpenClosedChartToolStripMenuItem
            this.taskOpenClosedChartToolStripMenuItem.CheckOnClick = true;
            this.taskOpenClosedChartToolStripMenuItem.Name = "taskOpenClosedChartToolStripMenuItem";
            this.taskOpenClosedChartToolStripMenuItem.Text = "Tasks Open/Closed";
            this.taskOpenClosedChartToolStripMenuItem.ToolTipText = "Show task open/closed timeline chart.";
            this.taskOpenClosedChartToolStripMenuItem.Click += new System.EventHandler(this.taskOpenClosedChartToolStripMenuItem_Click);
            this.chartsToolStripDropDownButton.DropDown.Items.Add(this.taskOpenClosedChartToolStripMenuItem);
            
			// taskStatusChartToolStripMenuItem
			this.taskStatusChartToolStripMenuItem.CheckOnClick = true;
			this.taskStatusChartToolStripMenuItem.Name = "taskStatusChartToolStripMenuItem";
			this.taskStatusChartToolStripMenuItem.Text = "Task Status";
			this.taskStatusChartToolStripMenuItem.ToolTipText = "Show task status chart.";
			this.taskStatusChartToolStripMenuItem.Click += new System.EventHandler(this.taskStatusChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.taskStatusChartToolStripMenuItem);

			// workChartToolStripMenuItem
			this.workChartToolStripMenuItem.CheckOnClick = true;
			this.workChartToolStripMenuItem.Name = "workChartToolStripMenuItem";
			this.workChartToolStripMenuItem.Text = "Work";
			this.workChartToolStripMenuItem.ToolTipText = "Show work chart.";
			this.workChartToolStripMenuItem.Click += new System.EventHandler(this.workChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.workChartToolStripMenuItem);

			// workLoadTimelineChartToolStripMenuItem
			this.workLoadTimelineChartToolStripMenuItem.CheckOnClick = true;
			this.workLoadTimelineChartToolStripMenuItem.Name = "workLoadTimelineChartToolStripMenuItem";
			this.workLoadTimelineChartToolStripMenuItem.Text = "Work Load Timeline";
			this.workLoadTimelineChartToolStripMenuItem.ToolTipText = "Show work load over time chart.";
			this.workLoadTimelineChartToolStripMenuItem.Click += new System.EventHandler(this.workLoadTimelineChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.workLoadTimelineChartToolStripMenuItem);

			// workTimelineChartToolStripMenuItem
			this.workTimelineChartToolStripMenuItem.CheckOnClick = true;
			this.workTimelineChartToolStripMenuItem.Name = "workTimelineChartToolStripMenuItem";
			this.workTimelineChartToolStripMenuItem.Text = "Work Timeline";
			this.workTimelineChartToolStripMenuItem.ToolTipText = "Show work over time chart.";
			this.workTimelineChartToolStripMenuItem.Click += new System.EventHandler(this.workTimelineChartToolStripMenuItem_Click);
			this.chartsToolStripDropDownButton.DropDown.Items.Add(this.workTimelineChartToolStripMenuItem);

		}

		/// <summary>
		/// Values written into the stored ArrayList; ENDLIST marks where this dashboard's own data
		/// ends.
		/// </summary>
		enum StoreEnumerations
		{
			/// <summary>
			/// Restore compares against this number after casting to int, so changing it breaks
			/// reading data stored with the old value.
			/// </summary>
			ENDLIST = 1000
		}

		/// <summary>
		/// Appends three parts in order: the full type name as a string, whatever the base writes,
		/// then the ENDLIST marker. Restore expects exactly this layout starting at its index.
		/// </summary>
		public override void Store(ArrayList AL)
		{
			AL.Add(GetType().ToString());

			base.Store(AL);

			AL.Add(StoreEnumerations.ENDLIST);
		}

		/// <summary>
		/// Reads what Store wrote, starting at index, and returns the index just past this
		/// dashboard's data so the caller can continue reading. For example, with the type name at
		/// 0, base data at 1 to 4 and the marker at 5, a call with index 0 returns 6.
		/// </summary>
		public override int Restore(ArrayList AL, int index)
		{
			int iIndex = index;

			// When the entry at index is not this type's name the method returns index unchanged,
			// so nothing is consumed and the caller can offer the same position to something else.
			if (AL[iIndex++].ToString() != GetType().ToString())
				return index;

			iIndex = base.Restore(AL, iIndex);

			int nValue;

			// Skips entries until the marker; each entry must unbox to int (the boxed enum does),
			// and a list with no marker runs past its end and throws.
			do
			{
				nValue = (int)AL[iIndex++];
			} while (nValue != (int)StoreEnumerations.ENDLIST);

			// Restored charts get the same viewer-option setting that CreateChart applies, so it
			// is off whether a chart came from the defaults or from stored data.
			charts.ForEach(delegate(ChartWrapper wrapper) { wrapper.Chart.ShowOpenViewerOption = false; });

			// Points past the marker, so the marker is consumed along with everything before it.
			return iIndex;
		}

		/// <summary>
		/// Disposes components only when called from Dispose with disposing true and the container
		/// has been set; the base always runs after it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.SuspendLayout();
			// 
			// ProjectDashboard
			// 
			this.Name = "ProjectDashboard";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
