/*
 * Fills a cost bar chart that has four series, Planned, Baseline, Actual and Remaining, from the
 * dashboard's project sources, and keeps its settings in the shared store list. Reload clears
 * every series and then reads four cost figures for each valid, allowed source. It takes them from
 * the task returned by GetTaskByOriginalUniqueID(0), or, when that is null, adds them up over the
 * tasks at outline level 1. With CombineValues off, each source gets its own category of four
 * bars. With it on, all sources are summed into one category. Store and Restore put the base
 * class's data between the type name and an end marker, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Collections;

using MelnoTia.LiveProject.Localization;
using Logging = ObraRo.Logging;

namespace DashBoard.Controls.Charts
{
    public partial class ProjectCostChart : BaseChartControl
    {
        /// <summary>
        /// InitializeComponent must run first, because Initialize hands chart1 to the base class;
        /// default settings are restored only after both steps.
        /// </summary>
        public ProjectCostChart()
        {
            InitializeComponent();
            Initialize();
            RestoreDefaultSettings(true);
        }

        private void Initialize()
        {
            this.SupportCombineValues = true;
            ConfigureCombineValues(false);
            Initialize(chart1);
        }

        protected override void Reload(bool resetZoom)
        {
            try
            {
                // Both early returns leave the points already on the chart as they are, and they
                // also skip the zoom update and the title event.
                if (this.IsDisposed) return;
                if (!this.InitializeCompleted) return;

                // These names must match the series names set in the designer part. Clearing all
                // four keeps them the same length, so a given X index refers to the same source in
                // every series.
                chart1.Series["Planned"].Points.Clear();
                chart1.Series["Baseline"].Points.Clear();
                chart1.Series["Actual"].Points.Clear();
                chart1.Series["Remaining"].Points.Clear();

                UpdateCostLabels();

                int ind;

                // When sources is null, no points are added, but the zoom, recalculation and title
                // event below still run.
                if (sources != null)
                {
                    if (!CombineValues)
                    {
                        foreach (Dashboards.IProjectDashboardSource source in sources)
                        {
                            // A source that throws is logged, and the loop goes on with the next
                            // source, so one bad project does not empty the whole chart.
                            try
                            {
                                DataManagerProject DMP = source.DMP;

                                double cost = 0;
                                double blCost = 0;
                                double actCost = 0;
                                double remCost = 0;
                                string TitleString = GetSourceTitle(source);
                                // The AddXY calls sit outside this check. An invalid or disallowed
                                // source therefore still gets a category under its title, with all
                                // four values at zero.
                                if ((DMP.IsValid) && (IsSourceAllowed(source)))
                                {
                                    // Use overview task if it exists
                                    overviewTask = DMP.GetTaskByOriginalUniqueID(0);
                                    // The task found by GetTaskByOriginalUniqueID(0) supplies the
                                    // totals directly. Otherwise only tasks at outline level 1 are
                                    // summed and deeper tasks are skipped; for example, top tasks
                                    // costing 100 and 250 give a cost of 350. The overviewTask
                                    // field is overwritten for each source, so afterwards it holds
                                    // the last source's task or null.
                                    if (overviewTask != null)
                                    {
                                        cost = this.overviewTask.TaskCost;
                                        blCost = this.overviewTask.TaskBaselineCost;
                                        actCost = this.overviewTask.TaskActualCost;
                                        remCost = this.overviewTask.TaskRemainingCost;
                                    }
                                    else
                                    {
                                        List<DMPTask> DMPFields = DMP.Tasks;
                                        if (DMPFields != null)
                                        {
                                            foreach (DMPTask t in DMPFields)
                                            {
                                                if ((t.TaskOutlineLevel == 1))
                                                {
                                                    cost += t.TaskCost;
                                                    blCost += t.TaskBaselineCost;
                                                    actCost += t.TaskActualCost;
                                                    remCost += t.TaskRemainingCost;
                                                }
                                            }
                                        }
                                    }
                                }

                                // AddXY returns the index of the new point, which is used to
                                // attach its tooltip. The amount is formatted by this source's own
                                // GetCostString.
                                ind = chart1.Series["Planned"].Points.AddXY(TitleString, cost);
                                chart1.Series["Planned"].Points[ind].ToolTip = "Current planned cost of the project is " + DMP.GetCostString(cost) + ".";

                                ind = chart1.Series["Baseline"].Points.AddXY(TitleString, blCost);
                                chart1.Series["Baseline"].Points[ind].ToolTip = "Baseline cost of the project is " + DMP.GetCostString(blCost) + ".";

                                ind = chart1.Series["Actual"].Points.AddXY(TitleString, actCost);
                                chart1.Series["Actual"].Points[ind].ToolTip = "Actual current cost of the project is " + DMP.GetCostString(actCost) + ".";

                                ind = chart1.Series["Remaining"].Points.AddXY(TitleString, remCost);
                                chart1.Series["Remaining"].Points[ind].ToolTip = "Remaining cost for the project is " + DMP.GetCostString(remCost) + ".";
                            }
                            catch (Exception ex)
                            {
                                Logging.Log(ex);
                            }
                        }
                    }
                    else
                    {
                        double cost = 0;
                        double blCost = 0;
                        double actCost = 0;
                        double remCost = 0;
                        // A single source keeps its own title. Any other count, including zero, is
                        // labelled "Multiple projects".
                        string TitleString = sources.Count == 1 ? GetSourceTitle(sources[0]) : "Multiple projects";

                        // Sums are taken across all sources, and an invalid or disallowed source
                        // adds nothing. For example, source A with an overview task costing 1000,
                        // plus source B with no such task and top tasks of 200 and 300, gives a
                        // planned value of 1500.
                        foreach (Dashboards.IProjectDashboardSource source in sources)
                        {
                            try
                            {
                                DataManagerProject DMP = source.DMP;
                                if ((DMP.IsValid) && (IsSourceAllowed(source)))
                                {
                                    // Use overview task if it exists
                                    overviewTask = DMP.GetTaskByOriginalUniqueID(0);
                                    if (overviewTask != null)
                                    {
                                        cost += this.overviewTask.TaskCost;
                                        blCost += this.overviewTask.TaskBaselineCost;
                                        actCost += this.overviewTask.TaskActualCost;
                                        remCost += this.overviewTask.TaskRemainingCost;
                                    }
                                    else
                                    {
                                        List<DMPTask> DMPFields = DMP.Tasks;
                                        if (DMPFields != null)
                                        {
                                            foreach (DMPTask t in DMPFields)
                                            {
                                                if ((t.TaskOutlineLevel == 1))
                                                {
                                                    cost += t.TaskCost;
                                                    blCost += t.TaskBaselineCost;
                                                    actCost += t.TaskActualCost;
                                                    remCost += t.TaskRemainingCost;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logging.Log(ex);
                            }
                        }

                        // Exactly one category is added in combined mode, even when nothing was
                        // summed. All four tooltips format their amounts with the first source's
                        // GetCostString.
                        ind = chart1.Series["Planned"].Points.AddXY(TitleString, cost);
                        chart1.Series["Planned"].Points[ind].ToolTip = "Current planned cost of the project is " + sources[0].DMP.GetCostString(cost) + ".";

                        ind = chart1.Series["Baseline"].Points.AddXY(TitleString, blCost);
                        chart1.Series["Baseline"].Points[ind].ToolTip = "Baseline cost of the project is " + sources[0].DMP.GetCostString(blCost) + ".";

                        ind = chart1.Series["Actual"].Points.AddXY(TitleString, actCost);
                        chart1.Series["Actual"].Points[ind].ToolTip = "Actual current cost of the project is " + sources[0].DMP.GetCostString(actCost) + ".";

                        ind = chart1.Series["Remaining"].Points.AddXY(TitleString, remCost);
                        chart1.Series["Remaining"].Points[ind].ToolTip = "Remaining cost for the project is " + sources[0].DMP.GetCostString(remCost) + ".";
                    }
                }

                // Only combined mode passes the extra argument 1; it is also the only mode that
                // always yields exactly one category.
                if (this.CombineValues)
                {
                    this.UpdateZoom(resetZoom, 1);
                }
                else
                {
                    this.UpdateZoom(resetZoom);
                }
                // The chart area is recalculated before Invalidate so the repaint uses axes that
                // fit the new points. The title event follows because GetTitle depends on the same
                // sources and CombineValues state.
                chart1.ChartAreas[0].ReCalc();
                chart1.Invalidate();

                SendTitleChangedEvent();
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Gives "Cost - " plus the source title when source is set and values are not combined, or
        /// there is no sources list, or there is exactly one source. Otherwise it gives "Cost"; for
        /// example, three combined sources show "Cost".
        /// </summary>
        public override string GetTitle()
        {
            if (source != null)
            {
                if ((!this.CombineValues) || (sources == null) || (sources.Count == 1)) return "Cost - " + GetSourceTitle(source, false);
            }
            return "Cost";
        }

        private void chart1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        #region Storage

        private enum StoreEnumerations : int { ENDLIST = 1000 }

        /// <summary>
        /// The layout written is the type name, then whatever base.Store appends, then ENDLIST.
        /// Restore reads entries in this same order.
        /// </summary>
        public override void Store(ArrayList AL)
        {
            AL.Add(this.GetType().ToString());
            base.Store(AL);
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// If the entry at index is not this type's name, the original index comes back and nothing
        /// counts as read. Otherwise the base data is restored, and every entry up to and including
        /// ENDLIST is skipped. For example, with index 5 and base.Restore returning 9 with ENDLIST
        /// at 9, the result is 10.
        /// </summary>
        public override int Restore(ArrayList AL, int index)
        {
            int ret = index;

            if (AL[ret++].ToString() != this.GetType().ToString()) return index;
            ret = base.Restore(AL, ret);
            int E;
            do { E = (int)AL[ret++]; }
            while (E != (int)StoreEnumerations.ENDLIST);

            return ret;
        }

        #endregion

        protected override int AddContextMenuItems()
        {
            return base.AddContextMenuItems();
        }

        protected override void ContextMenuOpening(object sender, CancelEventArgs e)
        {
            base.ContextMenuOpening(sender, e);
        }

        protected override void ConfigureMaxWidth()
        {
            ConfigureMaxWidth(120);
        }
    }
}
