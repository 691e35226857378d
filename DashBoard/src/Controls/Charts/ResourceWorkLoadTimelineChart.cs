/*
 * Draws a timeline of planned, actual and remaining work, in hours, for one resource picked from a
 * toolbar combo box; with combined values, that can be every resource sharing one name. Reload
 * gathers the date range and resources from all valid sources, rebuilds the combo while keeping
 * the current choice, and sums each selected resource's work per Interval into the three series.
 * The reloadResourcesInProgress flag, set while Reload refills the combo, keeps the combo's
 * SelectedIndexChanged handler from starting a nested Reload. Store and Restore write and read the
 * control's settings in the same order, closed by an end marker.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using MelnoTia.Windows.PInvokes;

using MelnoTia;
using DashBoard.Controls.Dashboards;
using System.ComponentModel;
using Dundas.Charting.WinControl;
using Logging = ObraRo.Logging;

#endregion

namespace DashBoard.Controls.Charts
{
    /// <summary>
    /// Resource Work Load Timeline Chart
    /// </summary>
    public partial class ResourceWorkLoadTimelineChart : BaseChartControl
    {
        #region Private Properties

        #region Storage

        private enum StoreEnumerations
        {
            /// <summary>
            /// End marker that Store writes after the base settings and Restore reads up to.
            /// </summary>
            ENDLIST = 1000,
        };
        #endregion

        /// <summary>
        /// Reset for every resource in every interval inside Reload, so it only holds the last task
        /// looked up.
        /// </summary>
        private DMPTask overviewTask = null;
        /// <summary>
        /// Resources whose work is summed into the series. It holds several entries only when
        /// CombineValues joins resources of the same name.
        /// </summary>
        private List<DMPResource> selectedResources = new List<DMPResource>();
        /// <summary>
        /// Resources from every valid, allowed source, sorted by name. With CombineValues off, it
        /// is the combo's data source.
        /// </summary>
        private List<DMPResource> resources = new List<DMPResource>();
        /// <summary>
        /// Names from resources with case-insensitive duplicates dropped. With CombineValues on, it
        /// is the combo's data source.
        /// </summary>
        private List<string> resourceNames = new List<string>();
        /// <summary>
        /// True while Reload resets the combo's data source and selection, so the handler at 616
        /// ignores the index changes this causes.
        /// </summary>
        private bool reloadResourcesInProgress = false;

        // Needed fields - basic chart
        private static string[] usedTaskFields =
                new string[] 
                {   
                    "TaskActualWork",
                    "TaskBaselineWork",
                    "TaskRemainingWork",
                    "TaskWork"
                };
        /// <summary>
        /// Resource fields returned through UsedResourceFields, next to usedTaskFields for tasks.
        /// </summary>
        private static string[] usedResourceFields =
                new string[] 
                {   
                    "ResourceName",
                    "ResourceWork",
                    "ResourceBaselineWork",
                    "ResourceActualWork",
                    "ResourceRemainingWork"
                };

        private ToolStripComboBox resourcesToolStripComboBox = new ToolStripComboBox();
        #endregion

        #region Protected Properties

        protected override string[] UsedTaskFields
        {
            get { return usedTaskFields ; }
        }

        protected override string[] UsedResourceFields
        {
            get { return usedResourceFields; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent has to run first, because Initialize hands the chart1 it creates to
        /// the base class.
        /// </summary>
        public ResourceWorkLoadTimelineChart()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            Initialize();
            RestoreDefaultSettings(true);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the base class options: zoom on, a threshold line drawn in dark gray, combined
        /// values on, shown values off, timeline mode on. Then it registers chart1 with the base
        /// class.
        /// </summary>
        private void Initialize()
        {
            EnableZoom = true;
            HighlightOnMouseOver = false;
            Support3D = false;
            SupportCombineValues = true;
            ConfigureCombineValues(true);
            ShowThreshold = true;
            ThresholdOverlayDirection = Dundas.Extensions.ThresholdOverlayLocation.None;
            ThresholdDarken = true;
            ThresholdColor = Color.DarkGray;
            IsTimeline = true;
            ConfigureShowValues(false);
            Initialize(chart1);
         }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Clears and refills all three series from the current sources and the combo selection,
        /// then updates zoom, title and layout. Any exception is logged, not thrown, so the chart
        /// can be left partly filled.
        /// </summary>
        protected override void Reload(bool resetZoom)
        {
            try
            {
                // Reloads that come before initialization is complete, or after disposal, do
                // nothing.
                if (IsDisposed || (!this.InitializeCompleted))
                {
                    return;
                }

                DateTime startTime = DateTime.Now;

                chart1.Series["Work"].Points.Clear();
                chart1.Series["Actual Work"].Points.Clear();
                chart1.Series["Remaining Work"].Points.Clear();

                // These limits start reversed, so the first valid source sets both. If no source
                // is valid, startDate stays MaxValue and the plotting block at 457 is skipped.
                startDate = DateTime.MaxValue;
                finishDate = DateTime.MinValue;
                if (sources != null)
                {
                    DataManagerProject DMP;
                    DateTime DMPStart;
                    DateTime DMPFinish;

                    foreach (IProjectDashboardSource source in sources)
                    {
                        DMP = source.DMP;
                        if (!DMP.IsValid)
                            continue;

                        DMPStart = DMP.GetProjectStartDate();
                        if (startDate > DMPStart)
                            startDate = DMPStart;

                        DMPFinish = DMP.GetProjectEndDate();
                        if (finishDate < DMPFinish)
                            finishDate = DMPFinish;
                    }

                    reloadResourcesInProgress = true;
                    // Make list of resources
                    resources.Clear();
                    foreach (IProjectDashboardSource source in sources)
                    {
                        if (source.DMP.IsValid)
                        {
                            if (source.DMP.Resources == null)
                                continue;
                            
                            // Sources the base class does not allow add no resources to the combo
                            // or the chart.
                            if (!IsSourceAllowed(source))
                                continue;

                            resources.AddRange(source.DMP.Resources);
                        }
                    }

                    // Sorting by name is what lets the loop below drop duplicates by comparing
                    // each name only with the one before it.
                    resources = DMPResourceData.GetSortedResources(resources, "ResourceName", ListSortDirection.Ascending);

                    // If sources have changed (due certain combine things), set the combo items
                    string lastResourceName = null;

                    resourceNames.Clear();
                    foreach (DMPResource resource in resources)
                    {
                        // With CombineValues on, a name equal to the last kept name (ignoring
                        // case) is skipped. The sorted names "Ann", "ann", "Bob" give the combo
                        // "Ann" and "Bob".
                        if (CombineValues && lastResourceName != null && string.Compare(resource.ResourceName, lastResourceName, true) == 0)
                            continue;

                        resourceNames.Add(resource.ResourceName);
                        lastResourceName = resource.ResourceName;
                    }


                    // The previous combo selection is read here, before the data source is set to
                    // null, because resetting the data source clears the selection.
                    selectedResources.Clear();

                    if (resourcesToolStripComboBox.SelectedItem != null)
                    {
                        // With combined values, every resource whose name matches the chosen text
                        // joins the selection, across all sources.
                        if (CombineValues)
                        {
                            string resourceName = resourcesToolStripComboBox.SelectedItem.ToString();
                            selectedResources.AddRange(resources.FindAll(delegate(DMPResource r)
                            {
                                return (string.Compare(r.ResourceName, resourceName, true) == 0);
                            }));
                        }
                        else if (resourcesToolStripComboBox.SelectedItem is DMPResource)
                        {
                            // This item comes from the earlier list, so it can be a resource
                            // object that is no longer in the new resources list.
                            selectedResources.Add((DMPResource)resourcesToolStripComboBox.SelectedItem);
                        }
                        else
                        {
                            // Here CombineValues is off and the item is a string, as happens when
                            // the combo was filled with names. The first resource with that name,
                            // ignoring case, is used.
                            string resourceName = (string)resourcesToolStripComboBox.SelectedItem;
                            DMPResource resource = resources.Find(delegate(DMPResource r)
                            {
                                return (string.Compare(r.ResourceName, resourceName, true) == 0);
                            });

                            if (resource != null)
                                selectedResources.Add(resource);
                        }
                    }

                    resourcesToolStripComboBox.ComboBox.DataSource = null;
                    if (CombineValues)
                    {
                        resourcesToolStripComboBox.ComboBox.DataSource = resourceNames;
                    }
                    else
                    {
                        resourcesToolStripComboBox.ComboBox.DataSource = resources;
                    }

                    // With nothing matched, the first resource in sorted order becomes the
                    // default.
                    if (selectedResources.Count == 0 && resources.Count > 0)
                        selectedResources.Add(resources[0]);

                    if (selectedResources.Count > 0)
                    {
                        if (CombineValues)
                        {
                            // The selected item is set to the same kind of item as the new data
                            // source: a name in combined mode, the resource object otherwise.
                            resourcesToolStripComboBox.SelectedItem = selectedResources[0].ResourceName;
                        }
                        else
                        {
                            resourcesToolStripComboBox.SelectedItem = selectedResources[0];
                        }
                    }
                    reloadResourcesInProgress = false;

                    chart1.ChartAreas[0].AxisX.Minimum = startDate.ToOADate();
                    chart1.ChartAreas[0].AxisX.Maximum = finishDate.ToOADate();

                    double actualWork;
                    double plannedWork;

                    double totalWork = 0;
                    double totalMinutes = 0;

                    double totalMinutesComplete = 0;

                    double totalMinutesRemaining = 0;

                    // A zero point is added at startDate for each series. Then every step of
                    // Interval adds one point at the step's end date, holding only the work that
                    // falls inside that step.
                    if (selectedResources.Count > 0 && startDate != DateTime.MaxValue)
                    {
                        DateTime previousDate = startDate;
                        DateTime date2 = DateTime.Now;

                        chart1.Series["Work"].Points.AddXY(startDate, totalMinutes);
                        chart1.Series["Actual Work"].Points.AddXY(startDate, totalMinutesComplete);
                        chart1.Series["Remaining Work"].Points.AddXY(startDate, totalMinutesComplete);
                            
                        for (DateTime date = startDate; date < finishDate;  date = date2)
                        {
                            date2 = date + Interval;
                            foreach (DMPResource resource in selectedResources)
                            {
                                try
                                {
                                    DMP = resource.DMP;
                                    if (!DMP.IsValid)
                                        continue;

                                    // A task with original unique ID 0 stands for the whole
                                    // project. Without one, the work is summed over all top-level
                                    // tasks (outline level 1).
                                    overviewTask = DMP.GetTaskByOriginalUniqueID(0);
                                    if (overviewTask == null)
                                    {
                                        // Get combined outline level 1 tasks
                                        if (DMP.Tasks == null)
                                            continue;

                                        foreach (DMPTask task in DMP.Tasks)
                                        {
                                            if (task.TaskOutlineLevel != 1)
                                                continue;

                                            plannedWork = task.GetPlannedWork(resource, date, date2);
                                            totalMinutes += plannedWork;
                                            totalWork += plannedWork;

                                            actualWork = task.GetCompletedWork(resource, date, date2);
                                            totalMinutesComplete += actualWork;
                                            // After each task, the interval's running planned
                                            // total minus its completed total is added to the
                                            // remaining work.
                                            totalMinutesRemaining += totalMinutes - totalMinutesComplete;
                                        }
                                    }
                                    else
                                    {
                                        plannedWork = overviewTask.GetPlannedWork(resource, date, date2);
                                        totalMinutes += plannedWork;
                                        totalWork += plannedWork;

                                        actualWork = overviewTask.GetCompletedWork(resource, date, date2);
                                        totalMinutesComplete += actualWork;
                                        totalMinutesRemaining += totalMinutes - totalMinutesComplete;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }

                            // The running totals are in minutes and are shown in hours: 480
                            // planned minutes make a point of 8. The totals then start again from
                            // zero, so each point covers one interval only.
                            if ((date2 - previousDate) >= Interval)
                            {
                                chart1.Series["Work"].Points.AddXY(date2, TimeSpan.FromMinutes(totalMinutes).TotalHours);
                                chart1.Series["Actual Work"].Points.AddXY(date2, TimeSpan.FromMinutes(totalMinutesComplete).TotalHours);
                                chart1.Series["Remaining Work"].Points.AddXY(date2, TimeSpan.FromMinutes(totalMinutesRemaining).TotalHours);

                                previousDate = date2;
                                totalMinutes = 0;
                                totalMinutesComplete = 0;
                                totalMinutesRemaining = 0;
                            }
                        }
                        // The last step can end past finishDate, so the axis is widened to the
                        // last point's date.
                        chart1.ChartAreas[0].AxisX.Maximum = date2.ToOADate();

                        // The average per point counts the zero start point too. For example, 4800
                        // minutes over eight intervals is 80 hours across 9 points, so the
                        // threshold is about 8.89. The count is at least 1 because the start point
                        // is always added.
                        ThresholdValue = (TimeSpan.FromMinutes(totalWork).TotalHours) / (chart1.Series["Work"].Points.Count);

                        // The "Average" callout sits at the left edge of the axis, at the height
                        // of the threshold line.
                        chart1.Annotations["Average"].AnchorX = startDate.ToOADate();
                        chart1.Annotations["Average"].AnchorY = ThresholdValue;

                    }
                }
                UpdateZoom(resetZoom);
                SendTitleChangedEvent();

                chart1.ChartAreas[0].ReCalc();
                chart1.Invalidate();

                TimeSpan elapsedTime = DateTime.Now - startTime;
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// The title names the first selected resource. With none selected, it names the current
        /// source if there is one, or gives the plain chart name.
        /// </summary>
        public override string GetTitle()
        {
            if (selectedResources.Count == 0)
            {
                if (source != null)
                {
                    return "Resource Work Load Timeline - " + GetSourceTitle(source, false);
                }
                else
                {
                    return "Resource Work Load Timeline";
                }
            }
            else
            {
                return "Resource Work Load Timeline - " + selectedResources[0].ResourceName;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Only the zoom state changes the result: zoomed sets ItemCount to 3, otherwise it is 2.
        /// MaxItems is 2 either way.
        /// </summary>
        protected override void UpdateZoom(bool resetZoom)
        {
            if (this.chart1.ChartAreas[0].AxisX.View.IsZoomed)
            {
                ItemCount = 3;
                MaxItems = 2;
            }
            else
            {
                ItemCount = 2;
                MaxItems = 2;
            }
        }

        private void chart1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MouseButtons mouseButton = e.Button;
        }

        /// <summary>
        /// Only data points of the Work and Actual Work series get a tooltip. It shows the point's
        /// first Y value with a fixed suffix.
        /// </summary>
        private void chart1_GetToolTipText(object sender, Dundas.Charting.WinControl.ToolTipEventArgs e)
        {
            if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint)
            {
                switch (e.HitTestResult.Series.Name)
                {
                    case "Work" :
                        e.Text = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex].GetValueY(0).ToString() + " days of planned work.";
                        break;
                    case "Actual Work":
                        e.Text = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex].GetValueY(0).ToString() + " days of actual completed work.";
                        break;
                }

            }
        }

        /// <summary>
        /// Puts the resource combo first on the toolbar, ahead of the base class items, and hooks
        /// up its selection handler.
        /// </summary>
        protected override void AddToolStripItems()
        {
            base.AddToolStripItems();
            resourcesToolStripComboBox.Text = string.Empty;
            resourcesToolStripComboBox.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resourcesToolStripComboBox.SelectedIndexChanged += new EventHandler(resourcesToolStripComboBox_SelectedIndexChanged);
            resourcesToolStripComboBox.DropDownWidth = 220;
            toolStrip1.Items.Insert(0, resourcesToolStripComboBox);
        }

        /// <summary>
        /// A change the user makes in the combo reloads the chart but keeps the zoom. Changes made
        /// by Reload itself are ignored.
        /// </summary>
        private void resourcesToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (reloadResourcesInProgress)
                return;

            Reload(false);
        }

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
 
        #endregion

        #region Storage

        /// <summary>
        /// Writes the type name, then the base settings, then the end marker. Restore reads them
        /// back in this order.
        /// </summary>
        public override void Store(ArrayList AL)
        {
            AL.Add(this.GetType().ToString());
            base.Store(AL);
            AL.Add((int)StoreEnumerations.ENDLIST);

        }

        /// <summary>
        /// When the entry at index is not this type's name, index is returned as it was and nothing
        /// is read. Otherwise the base settings are read, then entries are skipped until the end
        /// marker, and the position after the marker is returned. An entry that is not a boxed int
        /// makes the cast throw.
        /// </summary>
        public override int Restore(ArrayList AL, int index)
        {
            int localIndex = index;
            if (AL[localIndex++].ToString() != this.GetType().ToString())
                return index;

            localIndex = base.Restore(AL, localIndex);

            int data;

            do
            {
                data = (int)AL[localIndex++];
            } while (data != (int)StoreEnumerations.ENDLIST); // END

            return localIndex;
        }
        #endregion
    }
}
