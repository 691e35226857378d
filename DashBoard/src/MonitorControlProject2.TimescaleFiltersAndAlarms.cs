using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using BasicListManagementLibrary;
using ExceptionHandler;
using ExplorerControlLibrary;
using MelnoTia.LiveProject.Localization;
using MelnoTia.LiveProject.UI;
using MelnoTia.Windows.PInvokes;
using ObraRo;
using LiveProjectClassLibrary;
using LiveProjectRemoteClientLibrary;
using SharePointLibrary;
using StickyWindows;
using DashBoard.CustomGantt;
using DashBoard.Properties;

namespace DashBoard
{
    /// <summary>
    /// The MonitorControl for the <a class="el" href="classDashBoard_1_1MonitorControlProject.html">MonitorControlProject</a> class
    /// </summary>
    public partial class MonitorControlProject2 : MonitorControlProjectBase, IGantt, ICalendarSource, ITaskUsageSource,
                                            IResourceUsageSource, IBaseUsageSource
    {
        /// <summary>
        /// The number of units in the Top Gantt calendar bar.
        /// </summary>
        public int GetTopCalendarHeaderUnitCount()
        {
            // Every header getter follows the same precedence: a value set by the user wins, then
            // the current Gantt view's value, then the stored field as a fallback when there is no
            // view.
            if(UserTopCalendarHeaderUnitCountSet)
            {
                return UserTopCalendarHeaderUnitCount;
            }

            if(GanttView != null)
                return GanttView.TopUnitCount;

            return UserTopCalendarHeaderUnitCount;
        }
        public void SetTopCalendarHeaderUnitCount(int Count)
        {
            // A setter pins a value only when it differs from the effective value. Setting the
            // value the view already supplies leaves the Set flag false, so later changes in the
            // view still show through.
            if(GetTopCalendarHeaderUnitCount() != Count)
            {
                UserTopCalendarHeaderUnitCountSet = true;
                UserTopCalendarHeaderUnitCount = Count;
            }
        }

        /// <summary>
        /// Are TickLines drawn in the Top Gantt calendar bar?
        /// </summary>
        public bool GetTopCalendarHeaderTickLines()
        {
            if(UserTopCalendarHeaderTickLinesSet)
            {
                return UserTopCalendarHeaderTickLines;
            }

            if(GanttView != null)
                return GanttView.TopTickLines;

            return UserTopCalendarHeaderTickLines;
        }
        public void SetTopCalendarHeaderTickLines(bool TickLines)
        {
            if(GetTopCalendarHeaderTickLines() != TickLines)
            {
                UserTopCalendarHeaderTickLinesSet = true;
                UserTopCalendarHeaderTickLines = TickLines;
            }
        }

        /// <summary>
        /// The alignment of the headings in top Gantt calendar bar.
        /// </summary>
        public GanttInterfaceHelperClass.Alignments GetTopCalendarHeaderAlignment()
        {
            if(UserTopCalendarHeaderAlignmentSet)
            {
                return UserTopCalendarHeaderAlignment;
            }

            if(GanttView != null)
                return GanttView.TopAlignment;

            return UserTopCalendarHeaderAlignment;
        }
        public void SetTopCalendarHeaderAlignment(GanttInterfaceHelperClass.Alignments Alignment)
        {
            if(GetTopCalendarHeaderAlignment() != Alignment)
            {
                UserTopCalendarHeaderAlignmentSet = true;
                UserTopCalendarHeaderAlignment = Alignment;
            }
        }

        /// <summary>
        /// Gets the formatting used in Top Gantt calendar bar.
        /// </summary>
        public GanttDateTimeFormatter.FormatInfo GetTopCalendarHeaderFormatting()
        {
            if(UserTopCalendarHeaderFormattingSet)
            {
                return UserTopCalendarHeaderFormatting;
            }

            if((GanttView != null) && (GanttView.TopFormat != null))
                return GanttView.TopFormat;

            // Without a user or view format, the default is derived from the tier's units. Top
            // uses the long form, middle the middle form and bottom the short form.
            return GanttDateTimeFormatter.GetDefaultZoomFormat(GetTopCalendarHeaderUnits(),
                                                               GanttDateTimeFormatter.FORMAT_TIERS.LONG_FORMAT);
        }
        public void SetTopCalendarHeaderFormatting(GanttDateTimeFormatter.FormatInfo Formatting)
        {
            if(GetTopCalendarHeaderFormatting() != Formatting)
            {
                UserTopCalendarHeaderFormattingSet = true;
                UserTopCalendarHeaderFormatting = Formatting;
            }
        }

        /// <summary>
        /// The Middle Gantt calendar units. Used internally to calculate format strings when one is not explicitly set.
        /// </summary>
        public GanttInterfaceHelperClass.ZOOMUNIT GetMiddleCalendarHeaderUnits()
        {
            if(UserMiddleCalendarHeaderUnitsSet)
            {
                return UserMiddleCalendarHeaderUnits;
            }

            if(GanttView != null)
                return GanttView.MiddleTimescaleUnits;

            return UserMiddleCalendarHeaderUnits;
        }
        public void SetMiddleCalendarHeaderUnits(GanttInterfaceHelperClass.ZOOMUNIT Units)
        {
            if(GetMiddleCalendarHeaderUnits() != Units)
            {
                UserMiddleCalendarHeaderUnitsSet = true;
                UserMiddleCalendarHeaderUnits = Units;
            }
        }

        /// <summary>
        /// The number of units in the middle Gantt calendar bar.
        /// </summary>
        public int GetMiddleCalendarHeaderUnitCount()
        {
            if(UserMiddleCalendarHeaderUnitCountSet)
            {
                return UserMiddleCalendarHeaderUnitCount;
            }

            if(GanttView != null)
                return GanttView.MiddleUnitCount;

            return UserMiddleCalendarHeaderUnitCount;
        }
        public void SetMiddleCalendarHeaderUnitCount(int Count)
        {
            if(GetMiddleCalendarHeaderUnitCount() != Count)
            {
                UserMiddleCalendarHeaderUnitCountSet = true;
                UserMiddleCalendarHeaderUnitCount = Count;
            }
        }

        /// <summary>
        /// Are TickLines drawn in the middle Gantt calendar bar?
        /// </summary>
        public bool GetMiddleCalendarHeaderTickLines()
        {
            if(UserMiddleCalendarHeaderTickLinesSet)
            {
                return UserMiddleCalendarHeaderTickLines;
            }

            if(GanttView != null)
                return GanttView.MiddleTickLines;

            return UserMiddleCalendarHeaderTickLines;
        }
        public void SetMiddleCalendarHeaderTickLines(bool TickLines)
        {
            if(GetMiddleCalendarHeaderTickLines() != TickLines)
            {
                UserMiddleCalendarHeaderTickLinesSet = true;
                UserMiddleCalendarHeaderTickLines = TickLines;
            }
        }

        /// <summary>
        /// The alignment of the headings in middle Gantt calendar bar.
        /// </summary>
        public GanttInterfaceHelperClass.Alignments GetMiddleCalendarHeaderAlignment()
        {
            if(UserMiddleCalendarHeaderAlignmentSet)
            {
                return UserMiddleCalendarHeaderAlignment;
            }

            if(GanttView != null)
                return GanttView.MiddleAlignment;

            return UserMiddleCalendarHeaderAlignment;
        }
        public void SetMiddleCalendarHeaderAlignment(GanttInterfaceHelperClass.Alignments Alignment)
        {
            if(GetMiddleCalendarHeaderAlignment() != Alignment)
            {
                UserMiddleCalendarHeaderAlignmentSet = true;
                UserMiddleCalendarHeaderAlignment = Alignment;
            }
        }

        /// <summary>
        /// Gets the formatting used in middle Gantt calendar bar.
        /// </summary>
        public GanttDateTimeFormatter.FormatInfo GetMiddleCalendarHeaderFormatting()
        {
            if(UserMiddleCalendarHeaderFormattingSet)
            {
                return UserMiddleCalendarHeaderFormatting;
            }

            if((GanttView != null) && (GanttView.MiddleFormat != null))
                return GanttView.MiddleFormat;

            return GanttDateTimeFormatter.GetDefaultZoomFormat(GetMiddleCalendarHeaderUnits(),
                                                               GanttDateTimeFormatter.FORMAT_TIERS.MIDDLE_FORMAT);
        }
        public void SetMiddleCalendarHeaderFormatting(GanttDateTimeFormatter.FormatInfo Formatting)
        {
            if(GetMiddleCalendarHeaderFormatting() != Formatting)
            {
                UserMiddleCalendarHeaderFormattingSet = true;
                UserMiddleCalendarHeaderFormatting = Formatting;
            }
        }

        /// <summary>
        /// The bottom Gantt calendar units. Used internally to calculate format strings when one is not explicitly set.
        /// </summary>
        public GanttInterfaceHelperClass.ZOOMUNIT GetBottomCalendarHeaderUnits()
        {
            if(UserBottomCalendarHeaderUnitsSet)
            {
                return UserBottomCalendarHeaderUnits;
            }

            if(GanttView != null)
                return GanttView.BottomTimescaleUnits;

            return UserBottomCalendarHeaderUnits;
        }
        public void SetBottomCalendarHeaderUnits(GanttInterfaceHelperClass.ZOOMUNIT Units)
        {
            if(GetBottomCalendarHeaderUnits() != Units)
            {
                UserBottomCalendarHeaderUnitsSet = true;
                UserBottomCalendarHeaderUnits = Units;
            }
        }

        /// <summary>
        /// The number of units in the Bottom Gantt calendar bar.
        /// </summary>
        public int GetBottomCalendarHeaderUnitCount()
        {
            if(UserBottomCalendarHeaderUnitCountSet)
            {
                return UserBottomCalendarHeaderUnitCount;
            }

            if(GanttView != null)
                return GanttView.BottomUnitCount;

            return UserBottomCalendarHeaderUnitCount;
        }
        public void SetBottomCalendarHeaderUnitCount(int Count)
        {
            if(GetBottomCalendarHeaderUnitCount() != Count)
            {
                UserBottomCalendarHeaderUnitCountSet = true;
                UserBottomCalendarHeaderUnitCount = Count;
            }
        }

        /// <summary>
        /// Are TickLines drawn in the Bottom Gantt calendar bar?
        /// </summary>
        public bool GetBottomCalendarHeaderTickLines()
        {
            if(UserBottomCalendarHeaderTickLinesSet)
            {
                return UserBottomCalendarHeaderTickLines;
            }

            if(GanttView != null)
                return GanttView.BottomTickLines;

            return UserBottomCalendarHeaderTickLines;
        }
        public void SetBottomCalendarHeaderTickLines(bool TickLines)
        {
            if(GetBottomCalendarHeaderTickLines() != TickLines)
            {
                UserBottomCalendarHeaderTickLinesSet = true;
                UserBottomCalendarHeaderTickLines = TickLines;
            }
        }

        /// <summary>
        /// The alignment of the headings in Bottom Gantt calendar bar.
        /// </summary>
        public GanttInterfaceHelperClass.Alignments GetBottomCalendarHeaderAlignment()
        {
            if(UserBottomCalendarHeaderAlignmentSet)
            {
                return UserBottomCalendarHeaderAlignment;
            }

            if(GanttView != null)
                return GanttView.BottomAlignment;

            return UserBottomCalendarHeaderAlignment;
        }
        public void SetBottomCalendarHeaderAlignment(GanttInterfaceHelperClass.Alignments Alignment)
        {
            if(GetBottomCalendarHeaderAlignment() != Alignment)
            {
                UserBottomCalendarHeaderAlignmentSet = true;
                UserBottomCalendarHeaderAlignment = Alignment;
            }
        }

        /// <summary>
        /// Gets the formatting used in Bottom Gantt calendar bar.
        /// </summary>
        public GanttDateTimeFormatter.FormatInfo GetBottomCalendarHeaderFormatting()
        {
            if(UserBottomCalendarHeaderFormattingSet)
            {
                return UserBottomCalendarHeaderFormatting;
            }

            if((GanttView != null) && (GanttView.BottomFormat != null))
                return GanttView.BottomFormat;

            return GanttDateTimeFormatter.GetDefaultZoomFormat(GetBottomCalendarHeaderUnits(),
                                                               GanttDateTimeFormatter.FORMAT_TIERS.SHORT_FORMAT);
        }
        public void SetBottomCalendarHeaderFormatting(GanttDateTimeFormatter.FormatInfo Formatting)
        {
            if(GetBottomCalendarHeaderFormatting() != Formatting)
            {
                UserBottomCalendarHeaderFormattingSet = true;
                UserBottomCalendarHeaderFormatting = Formatting;
            }
        }

        /// <summary>
        /// The hint is 15 for every zoom unit, because the argument is ignored.
        /// </summary>
        public double GetBufferTimeSpanHint(GanttInterfaceHelperClass.ZOOMUNIT Zoom)
        {
            return 15;
        }

        /// <summary>
        /// Gets the time span for all selected tasks. View both actual and calculated measurements.
        /// </summary>
        public GanttInterfaceHelperClass.StartStopDate GetSelectedTaskTimeSpan()
        {
            DateTime AbsStart = DateTime.MaxValue;
            DateTime AbsEnd = DateTime.MinValue;

            List<DataGridViewRow> TaskRows = QDV.GetSelectedRows();

            for(int i = 0; i < TaskRows.Count; i++)
            {
                DMPTask Task = QDV.GetTask(TaskRows[i].Index);
                // Only the date part is compared, so times of day are ignored at both ends.
                if(Task.TaskStart.Date < AbsStart)
                    AbsStart = Task.TaskStart.Date;

                if(Task.TaskFinish.Date > AbsEnd)
                    AbsEnd = Task.TaskFinish.Date;
            }

            // An empty selection leaves the sentinels in place. A span whose start is not before
            // its end, for example when every selected task starts and finishes on the same day,
            // also yields an empty StartStopDate. Example: tasks spanning day 3–5 and day 4–10
            // give day 3–10.
            if((AbsStart >= AbsEnd) || AbsStart.Equals(DateTime.MaxValue) || AbsEnd.Equals(DateTime.MinValue))
                return new GanttInterfaceHelperClass.StartStopDate();

            return new GanttInterfaceHelperClass.StartStopDate(AbsStart, AbsEnd);
        }

        public int GetTaskHeight()
        {
            // These early returns give a single default height without rebuilding the row arrays,
            // so the row accessors keep whatever the previous successful call left.
            if(DMPs == null)
                return 22;

            List<GanttBarStyleItem> styles = GanttView != null ? GanttView.BarStyles : null;
            if(styles == null)
                return 22;

            int totalHeight = 0;

            //set up initial values
            rowHeights = new int[4];
            topTextUsed = new bool[4];
            bottomTextUsed = new bool[4];

            //get the styles from the current view and the values for TopTextUsed etc
            int row;
            foreach(GanttBarStyleItem item in styles)
            {
                // Style rows are 1-based and must be 1 to 4, since they index the four-element
                // arrays directly.
                row = item.Row - 1;
                rowHeights[row] = 22;
                if(item.BottomText != null)
                    bottomTextUsed[row] = true;
                if(item.TopText != null)
                    topTextUsed[row] = true;
            }

            //get the styles from each separate project's exceptions and get the values for TopTextUsed etc
            DMPGanttView dmpGanttOptions;
            foreach(DataManagerProject dmp in DMPs)
            {
                dmpGanttOptions = GetGanttView(dmp);
                if(dmpGanttOptions != null && dmpGanttOptions.BarStyleExceptions != null)
                {
                    foreach(GanttBarStyleExceptionItem exception in dmpGanttOptions.BarStyleExceptions)
                    {
                        DMPTask Task = dmp.GetTask(exception.TaskUniqueID);
                        if(Task == null)
                            continue;

                        // An exception counts only when its task exists in that project and the
                        // style applies to it. It can enable a row that no view style uses.
                        if(exception.StyleApplies(Task))
                        {
                            row = exception.Row - 1;
                            // The base height of 22 is set only if no style has set it yet; the
                            // extra space for text is added once, in the offset loop.
                            if(rowHeights[row] == 0)
                                rowHeights[row] = 22;
                            if(exception.BottomText != null)
                                bottomTextUsed[row] = true;
                            if(exception.TopText != null)
                                topTextUsed[row] = true;
                        }
                    }
                }
            }

            //set the offsets for all the bars
            rowOffsets = new int[4];
            // Each offset is the sum of the heights of the rows above it, and unused rows keep
            // height 0. Example: row 1 has top text (22+15=37), row 3 has both texts
            // (22+15+15=52), and rows 2 and 4 are unused. Heights are 37,0,52,0, offsets are
            // 0,37,37,89, and the total is 89.
            for(int i = 0; i < 4; i++)
            {
                rowOffsets[i] = totalHeight;
                if(rowHeights[i] != 0)
                {
                    if(bottomTextUsed[i])
                        rowHeights[i] += 15;
                    if(topTextUsed[i])
                        rowHeights[i] += 15;

                    totalHeight += rowHeights[i];
                }
            }

            //return the calculated value
            return totalHeight;
        }
        /// <summary>
        /// Rows are 1-based; out-of-range rows report false or 0 instead of throwing.
        /// </summary>
        public bool GetGanttTopTextUsed(int row)
        {
            if(row < 1 || row > topTextUsed.Length)
                return false;
            return topTextUsed[row - 1];
        }
        public bool GetGanttBottomTextUsed(int row)
        {
            if(row < 1 || row > bottomTextUsed.Length)
                return false;
            return bottomTextUsed[row - 1];
        }
        public int GetGanttRowHeight(int row)
        {
            if(row < 1 || row > rowHeights.Length)
                return 0;
            return rowHeights[row - 1];
        }
        public int GetGanttRowOffset(int row)
        {
            if(row < 1 || row > rowOffsets.Length)
                return 0;
            return rowOffsets[row - 1];
        }

        /// <summary>
        /// Gets the days of the week that are never worked.
        /// </summary>
        /// <returns>List of days of week that are never worked</returns>
        public List<DayOfWeek> GetNonWorkDays()
        {
            DataManagerProject DMP = DefaultDMP;
            // Null is returned when there is no default project, no project, or no project
            // calendar, and callers must allow for it. Only the default project's calendar is
            // used.
            if(DMP != null && DMP.GetProject() != null && DMP.GetProject().ProjectCalendar != null)
                return DMP.GetProject().ProjectCalendar.GetNonWorkDays();
            return null;
        }

        /// <summary>
        /// Gets a list of StartStopDates that represent work days that are an exception to the GetNonWorkDays() Days of the week
        /// </summary>
        public List<GanttInterfaceHelperClass.StartStopDate> GetNonWorkDayExceptions()
        {
            DataManagerProject DMP = DefaultDMP;
            if(DMP != null && DMP.GetProject() != null && DMP.GetProject().ProjectCalendar != null)
                return DMP.GetProject().ProjectCalendar.GetNonWorkDaysExceptions();
            return null;
        }

        /// <summary>
        /// Gets the calendar of the default project.
        /// </summary>
        public DMPCalendar GetCalendar()
        {
            DataManagerProject DMP = DefaultDMP;
            if(DMP != null && DMP.GetProject() != null && DMP.GetProject().ProjectCalendar != null)
                return DMP.GetProject().ProjectCalendar;
            return null;
        }

        private void timeScaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            aom.Invoke(1);
        }

        private void zoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            aom.Invoke(2);
        }

        private void layoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            aom.Invoke(3);
        }

        private void barStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without the premium feature, the click does nothing.
            if(FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
            {
                aom.Invoke(4);
            }
        }

        /// <summary>
        /// Handles the scroll wheel being moved while the mouse is over this control.
        /// </summary>
        public void MouseWheelEvent(MouseEventArgs e)
        {
            //focus to the QDV to activate all bing events
            QDV.Focus();
        }

        private void QDV_VisibleRowsChangedEvent_1()
        {
            VisibleRowsChanged();
        }

        #region Filters

        #region Accessors
        /// <summary>
        /// These accessors read ProjFilter without a null check, so they require a current filter.
        /// </summary>
        private bool ShowOnlyMilestones{get{
           return ProjFilter.ShowOnlyMilestones;
        }}
        protected bool ShowOverallocatedResources{get{
           return ProjFilter.OverallocatedResources;
        }}
        protected bool ShowNotOverallocatedResources{get{
           return ProjFilter.NotOverallocatedResources;
        }}
        protected bool ShowCompletedTasks{get{
           return ProjFilter.CompletedTasks;
        }}
        protected bool ShowLateTasks{get{
           return ProjFilter.LateTasks;
        }}
        protected bool ShowInProgressTasks{get{
           return ProjFilter.InProgressTasks;
        }}
        protected bool ShowFutureTasks{get{
           return ProjFilter.FutureTasks;
        }}
        protected bool IncludeSiblingTasks{get{
           return ProjFilter.SiblingTasks;
        }}
        protected bool IncludeParentTasks{get{
           return ProjFilter.ParentTasks;
        }}
        protected bool IncludeChildTasks{get{
           return ProjFilter.ChildTasks;
        }}

        protected bool FilterOnResources
        {
            get
            {
                return ProjFilter.FilterOnResources;
            }
        }
        protected List<string> ResourcesFilter
        {
            get
            {
                return ProjFilter.ResourcesFilter;
            }
        }
        protected bool RegexTaskNameFilter
        {
            get
            {
                return ProjFilter.RegexFilterOnTaskName;
            }
        }
        protected bool FilterOnTaskName
        {
            get
            {
                return ProjFilter.FilterOnTaskName;
            }
        }
        protected string TaskNameFilter
        {
            get
            {
                return ProjFilter.TaskNameFilter;
            }
        }

        protected bool KeepProjectOutline
        {
            get
            {
                return ProjFilter.KeepProjectOutline;
            }
        }
        protected bool PrependParentTaskName
        {
            get
            {
                return ProjFilter.PrependParentTaskName;
            }
        }
        protected bool SortByColumn
        {
            get
            {
                return ProjFilter.SortByColumn;
            }
        }
        protected string SortColumn
        {
            get
            {
                return ProjFilter.SortColumn;
            }
        }
        protected ListSortDirection SortDirection
        {
            get
            {
                return ProjFilter.SortDirection;
            }
        }
        #endregion

        private void filterToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first change after the list is rebuilt only reselects the current filter and
            // sizes the drop-down, then returns. This keeps the programmatic selection from being
            // taken as a new choice.
            if(!filterInitialized && ProjFilter != null)
            {
                filterToolStripComboBox.SelectedItem = ProjFilter;
                CommonFunctions.SetComboBoxDropDownSize(this, filterToolStripComboBox.ComboBox);
                filterInitialized = true;
                return;
            }
            // A real choice is only stored in newFilter and the menu is closed; ProjFilter itself
            // is not changed here.
            if(filterToolStripComboBox.SelectedItem != null && filterToolStripComboBox.SelectedItem != ProjFilter)
            {
                newFilter = (ProjectFilter)filterToolStripComboBox.SelectedItem;
                CloseContextMenu();
            }
        }

        /// <summary>
        /// Reset the filter to the default no filtering
        /// </summary>
        private void ResetFilter()
        {
            // oldFilter is kept so ProjectFilterChanged can move the change subscription from it
            // to the default filter.
            oldFilter = ProjFilter;
            ProjFilter = ProjectOrganizer.GetDefaultProjectFilter();
            ProjectFilterChanged();
        }

        /// <summary>
        /// Handler for clicking the edit fitlers menu item.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs</param>
        private void editFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditFilters();
        }

        /// <summary>
        /// Brings up the edit filters window to the user.
        /// Allows the user to define new filters and edit existing ones.
        /// </summary>
        private void EditFilters()
        {
            // get the list of resources used for the filter
            List<string> resourceNames = new List<string>();
            // Resource names are sorted ascending and de-duplicated by name, since several
            // resources can share a name.
            List<DMPResource> aSortedList = DataManagerProject.GetSortedResources(resources, "ResourceName",
                                                                                  ListSortDirection.Ascending);
            foreach(DMPResource r in aSortedList)
            {
                if(!resourceNames.Contains(r.ResourceName))
                    resourceNames.Add(r.ResourceName);
            }

            ProjectOrganizer.SetupFilters(resourceNames);
        }

        /// <summary>
        /// Lets the user edit the current filter.
        /// </summary>
        private void EditFilter()
        {
            if(ProjFilter != null)
            {
                // get the list of resources used for the filter
                List<string> resourceNames = new List<string>();
                List<DMPResource> aSortedList = DataManagerProject.GetSortedResources(resources, "ResourceName",
                                                                                      ListSortDirection.Ascending);
                foreach(DMPResource r in aSortedList)
                {
                    if(!resourceNames.Contains(r.ResourceName))
                        resourceNames.Add(r.ResourceName);
                }

                // The filter is swapped only when Edit returns a different, non-null object.
                ProjectFilter result = ProjFilter.Edit(resourceNames, false);               

                if(result != null && result != ProjFilter)
                {
                    oldFilter = ProjFilter;
                    ProjFilter = result;
                    ProjectFilterChanged();
                }

                // The filter menus are always rebuilt afterwards, whether or not the current
                // filter changed.
                ProjectFiltersChanged();
            }
        }

        /// <summary>
        /// Sets the image of the autofilter button to the correct value pased on the current value of
        /// AutoFilterEnable.
        /// </summary>
        private void UpdateAutoFiltersButton()
        {
            autoFilterButton.Checked = AutoFilterEnable;
        }

        /// <summary>
        /// Sets the text of the filter button to the correct 
        /// </summary>
        private void UpdateFilterButton()
        {
            // In the basic viewer the button is hidden and the tooltip is never registered.
            if(Settings.Default.BasicViewer)
            {
                filtersButton.Visible = false;
                return;
            }
            if(ProjFilter != null)
            {
                // Filter names longer than 25 characters are truncated on the button.
                filtersButton.Text = "Filter [" + CommonFunctions.GetTruncatedString(ProjFilter.FilterName, 25) + "]";
            }
            else
            {
                filtersButton.Text = filterNotActiveStr;
            }

            // filterDescription is filled by this call and becomes the last part of the tooltip.
            IsFilterActive(ref filterDescription);

            string tooltip = "Click here to configure the filters for this viewer or choose a " + Environment.NewLine +
                             "filter to apply from the dropdown." + Environment.NewLine + Environment.NewLine +
                             filterDescription;
            toolTipPlus1.Register(filtersButton, tooltip);
        }
        #region Filter events
        //event handlers to capture change of the filter in the Organizer
        /// <summary>
        /// Handler for the organizer when a new project filter is selected
        /// </summary>
        private void ProjectFilterChanged()
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.PROJ_FILTER_CHANGED);

            // The subscription moves from the old filter to the new one only when oldFilter was
            // set by the caller. Clearing oldFilter afterwards stops a second call from attaching
            // the handler to ProjFilter a second time.
            if(oldFilter != null)
            {
                oldFilter.ProjectFilterChangedEvent -= ProjectFilterChanged;
                oldFilter = null;
                ProjFilter.ProjectFilterChangedEvent += ProjectFilterChanged;
            }
            if(filterToolStripComboBox.ComboBox != null)
            {
                // filterInitialized is cleared before the items are rebuilt so the
                // SelectedIndexChanged raised by clearing and reselecting runs the initialization
                // branch of the combo handler instead of being read as a user choice.
                filterInitialized = false;
                filterToolStripComboBox.Items.Clear();
                filterToolStripComboBox.Items.AddRange(ProjectOrganizer.Filters.ToArray());
                filterToolStripComboBox.SelectedItem = ProjFilter;
            }
            refresh();
        }
        /// <summary>
        /// Handler for the organizer when a new collection of project filter is available
        /// </summary>
        private void ProjectFiltersChanged()
        {
            CommonFunctions.ClearToolStripItemCollection(filtersButton.DropDownItems); // remove clutter
            foreach(object t in ProjectOrganizer.Filters)
            {
                ToolStripMenuItem f = new ToolStripMenuItem(((ProjectFilter)t).FilterName);
                // The Tag holds the filter object itself, not its name.
                f.Tag = t;
                filtersButton.DropDownItems.Add(f);
            }

            if(filterToolStripComboBox.ComboBox != null)
            {
                filterInitialized = false;
                CommonFunctions.ClearToolStrip(filterToolStripComboBox); // remove clutter
                filterToolStripComboBox.Items.AddRange(ProjectOrganizer.Filters.ToArray());
                // If the current filter is gone from the organizer list, for example because it
                // was deleted, the view falls back to the default filter. ProjectFilterChanged
                // then rebuilds the combo items a second time.
                if(filterToolStripComboBox.Items.Contains(ProjFilter))
                {
                    filterToolStripComboBox.SelectedItem = ProjFilter;
                }
                else
                {
                    oldFilter = ProjFilter;
                    ProjFilter = ProjectOrganizer.GetDefaultProjectFilter();
                    filterToolStripComboBox.SelectedItem = ProjFilter;
                    ProjectFilterChanged();
                }
            }
        }
        #endregion
        #endregion

        #region Alarms
        /// <summary>
        /// Brings up the edit alarms window to the user.
        /// Allows the user to define new alarms and edit existing ones.
        /// </summary>
        private void EditAlarms()
        {
            // tell the organizer to setup the alarms. It will let us know if there are changes
            if(DMPs != null && DMPs.Count > 0)
                ProjectOrganizer.SetupAlarms(DMPs);
            else
                ProjectOrganizer.SetupAlarms();
        }

        /// <summary>
        /// Adds and starts the specified alarm. This would be an alarm available from the Organizer (ProjectTaskAlarm)
        /// </summary>
        /// <param name="alarm">The alarm to add (found as a ProjectTaskAlarm in the ProjectOrganizer</param>
        private void AddAlarm(ProjectTaskAlarm alarm)
        {
            if(alarm != null)
            {
                // Each call wraps the alarm in a new instance, and duplicates are not checked
                // here. RemoveAlarm uses Find, so each call removes only the first matching
                // instance.
                ProjectTaskAlarmInstance alarmInstance = new ProjectTaskAlarmInstance();
                alarmInstance.Alarm = alarm;
                alarmInstance.Monitor = this;
                alarmInstance.Alarm.ProjectAlarmChangedEvent += ProjectAlarmChanged;
                alarmInstance.AlarmTriggered += alarm_AlarmTriggered;

                Alarms.Add(alarmInstance);
                if(DMPs != null)
                {
                    foreach(DataManagerProject dmp in DMPs)
                    {
                        // The same instance is registered with every loaded project.
                        dmp.AddAlarm(alarmInstance);
                    }
                }
            }
            // The button text is refreshed even when the alarm is null.
            UpdateAlarmsButton();
        }

        /// <summary>
        /// Removes and stops the specified alarm. This would be an alarm available from the Organizer (ProjectTaskAlarm)
        /// </summary>
        /// <param name="alarm">The alarm to remove (found as a ProjectTaskAlarm in the ProjectOrganizer</param>
        private void RemoveAlarm(ProjectTaskAlarm alarm)
        {
            if(alarm != null)
            {
                ProjectTaskAlarmInstance existing = Alarms.Find(_pAlarmInstance => _pAlarmInstance.Alarm == alarm);
                if(existing != null)
                {
                    existing.Alarm.ProjectAlarmChangedEvent -= ProjectAlarmChanged;
                    existing.AlarmTriggered -= alarm_AlarmTriggered;
                    Alarms.Remove(existing);

                    if(DMPs != null)
                    {
                        foreach(DataManagerProject dmp in DMPs)
                        {
                            dmp.RemoveAlarm(existing);
                        }
                    }
                }
            }
            UpdateAlarmsButton();
        }

        /// <summary>
        /// Sets the text of the Alarm button to the correct string based on wether alarms are enabled and which are.
        /// </summary>
        private void UpdateAlarmsButton()
        {
            if(Settings.Default.BasicViewer)
            {
                alarmsButton.Visible = false;
                return;
            }
            alarmsButton.Visible = true;
            // The button counts only instances held by this control, not the alarms defined in the
            // organizer.
            if(Alarms.Count > 0)
                alarmsButton.Text = "Alarms [Active]";
            else
                alarmsButton.Text = "Alarms [Inactive]";
        }
        #region Select Alarm Drop Down menu (in Alarm button)

        /// <summary>
        /// Handler for the select alarms button. Populates the drop down menu of the select alarms button
        /// with the available alarms from the organizer each time it is opened.
        /// </summary>
        /// <param name="sender">the select alarms button</param>
        /// <param name="e">EventArgs</param>
        private void selectAlarmsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            CommonFunctions.ClearToolStripItemCollection(selectAlarmsToolStripMenuItem.DropDownItems);
            foreach(object t in ProjectOrganizer.Alarms)
            {
                ProjectTaskAlarm alarm = (ProjectTaskAlarm)t;
                ToolStripMenuItem f = new ToolStripMenuItem(alarm.AlarmName);
                f.CheckOnClick = true;
                // The check mark is set only when an instance here refers to this exact alarm
                // object.
                if(Alarms.Exists(_pAlarmInstance => _pAlarmInstance.Alarm == alarm))
                    f.Checked = true;
                f.Tag = alarm;
                selectAlarmsToolStripMenuItem.DropDownItems.Add(f);
            }
        }

        /// <summary>
        /// Handler for the drop down menu of the select alarm menu item
        /// </summary>
        /// <param name="sender">the drop down menu object</param>
        /// <param name="e">the clicked item arguments</param>
        private void selectAlarmsToolStripMenuItem_DropDownItemClicked(object sender,
                                                                       ToolStripItemClickedEventArgs e)
        {
            ProjectTaskAlarm alarm = (ProjectTaskAlarm)e.ClickedItem.Tag;
            // Only items tagged with an alarm are handled; other items leave the menu open.
            if(alarm != null)
            {
                CloseContextMenu();
                AlarmDropDownItemClicked(((ToolStripMenuItem)e.ClickedItem).Checked, alarm);
            }
        }

        /// <summary>
        /// Used to handle (de)selecting an alarm in the GUI selection menu.
        /// </summary>
        /// <param name="itemChecked">Is the menu item being selected or de-selected (checked or un-checked)</param>
        /// <param name="alarm">The alarm to (add or remove, depending on value of itemChecked)</param>
        private void AlarmDropDownItemClicked(bool itemChecked, ProjectTaskAlarm alarm)
        {
            // Items are checked exactly when an instance for the alarm exists, so a click on a
            // checked item removes the alarm and a click on an unchecked one adds it.
            if(itemChecked) // Unchecking == removing alarm
            {
                RemoveAlarm(alarm);
            }
            else
            {
                //compare the alarm to be added with the project name
                if(alarm.TaskUniqueIDs != null && alarm.TaskUniqueIDs.Count > 0 && DMPs != null)
                {
                    //...for each project
                    foreach(DataManagerProject dmp in DMPs)
                    {
                        // Tasks are selected by unique ID within one project, so the question is
                        // asked only for loaded projects other than the one the alarm was defined
                        // for.
                        if(alarm.ProjectIdentifier == dmp.FileName)
                            continue;

                        string tmp = "This alarm has been specified to only apply to a few select tasks." +
                                     Environment.NewLine + "These tasks may not exist nor match the tasks in this Project." +
                                     Environment.NewLine + Environment.NewLine + "Do you wish to clear the selected tasks?";
                        // The default button is Cancel, so pressing Enter does not add the alarm.
                        DialogResult dr = MessageBoxPlus.Show(this, tmp, "LiveProject", MessageBoxButtons.YesNoCancel,
                                                              MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                        // Yes clears the task restriction and the project link, then stops asking.
                        // No moves on to the next mismatching project and keeps the restriction.
                        // Cancel leaves without adding the alarm.
                        if(dr == DialogResult.Yes)
                        {
                            alarm.TaskUniqueIDs.Clear();
                            alarm.ProjectIdentifier = null;
                            break;
                        }
                        if(dr == DialogResult.Cancel)
                        {
                            return; // exit and don't process further
                        }
                    }
                }

                AddAlarm(alarm);
            }
        }
        #endregion
        #region Alarm Button

        /// <summary>
        /// Handler for the Alarm button. Populates the drop down menu of the Alarm menu item
        /// with the available alarms from the organizer each time it is opened. Acts the same
        /// way as the select Alarm button.
        /// </summary>
        private void alarmsButton_DropDownOpening(object sender, EventArgs e)
        {
            CommonFunctions.ClearToolStripItemCollection(alarmsButton.DropDownItems);
            foreach(object t in ProjectOrganizer.Alarms)
            {
                ProjectTaskAlarm alarm = (ProjectTaskAlarm)t;
                ToolStripMenuItem f = new ToolStripMenuItem(alarm.AlarmName);
                f.CheckOnClick = true;
                if(Alarms.Exists(_pAlarmInstance => _pAlarmInstance.Alarm == alarm))
                    f.Checked = true;
                f.Tag = alarm;
                alarmsButton.DropDownItems.Add(f);
            }
        }
        #endregion

        #region Alarm event handlers

        /// <summary>
        /// Handles alarm change events from Organizer.
        /// </summary>
        private void ProjectAlarmChanged()
        {
        }

        /// <summary>
        /// Handler for the organizer when the alarms are changed
        /// </summary>
        private void ProjectAlarmsChanged()
        {
            //put all changed alarms in a to remove collection
            List<ProjectTaskAlarm> AlarmsToKeep = new List<ProjectTaskAlarm>();
            foreach(ProjectTaskAlarmInstance TaskAlarmInstance in Alarms)
            {
                bool IsInOranizerAlarms = false;
                foreach(ProjectTaskAlarm ProjectTaskAlarm in ProjectOrganizer.Alarms)
                {
                    //First test if the task alarm is the same (SAME instance)
                    if(ProjectTaskAlarm == TaskAlarmInstance.Alarm)
                    { //Yeah!
                        IsInOranizerAlarms = true;
                        break;  //step out of the for each loop.
                    }
                }
                // Membership is tested by reference, so an instance is dropped when its alarm
                // object is no longer in the organizer list, even if an alarm with the same name
                // is still there. Despite its name, AlarmsToKeep collects the alarms that are
                // removed.
                if(!IsInOranizerAlarms)
                    AlarmsToKeep.Add(TaskAlarmInstance.Alarm);
            }
            //.. and remove the ones that are no longer here ;-)
            AlarmsToKeep.ForEach(alarm => RemoveAlarm(alarm));

            CommonFunctions.ClearToolStripItemCollection(alarmsButton.DropDownItems); // remove old alarms
            CommonFunctions.ClearToolStripItemCollection(selectAlarmsToolStripMenuItem.DropDownItems);
            // remove all alarms
            foreach(object t in ProjectOrganizer.Alarms)
            {
                ProjectTaskAlarm alarm = (ProjectTaskAlarm)t;
                ToolStripMenuItem f = new ToolStripMenuItem(alarm.AlarmName);
                // Two separate items are built per alarm because a ToolStripItem can belong to
                // only one item collection; adding the same item to the second menu would take it
                // out of the first.
                ToolStripMenuItem g = new ToolStripMenuItem(alarm.AlarmName);
                f.CheckOnClick = true;
                g.CheckOnClick = true;

                if(Alarms.Exists(_pAlarmInstance => _pAlarmInstance.Alarm == alarm))
                {
                    f.Checked = true;
                    g.Checked = true;
                }
                f.Tag = alarm;
                g.Tag = alarm;
                alarmsButton.DropDownItems.Add(f);
                selectAlarmsToolStripMenuItem.DropDownItems.Add(g);
            }
            UpdateAlarmsButton();
        }

        /// <summary>
        /// Handler for the edit Alarms button.
        /// </summary>
        /// <param name="sender">The edit Alarms button.</param>
        /// <param name="e">Some event parameters</param>
        private void editAlarmsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditAlarms();
        }

        /// <summary>
        /// Triggers the alarm action for this Alarm. This can triggered for one of more tasks simultaniously
        /// </summary>
        /// <param name="sender">the alarm instance that is triggered</param>
        /// <param name="alarmData">List of triggered alarms to follow through</param>
        private void alarm_AlarmTriggered(object sender, List<AlarmInstance<DMPTask>.Data> alarmData)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.ALARMS_TRIGGERED);
            // The sender must be a ProjectTaskAlarmInstance, because this handler is attached in
            // AddAlarm.
            ProjectTaskAlarm alarm = ((ProjectTaskAlarmInstance)sender).Alarm;

            // if the HIGHLIGHT alert is set, highlight the tasks in calendar and QDV
            if((alarm.Alert & AlarmBase<DMPTask>.AlertType.HIGHLIGHT) == AlarmBase<DMPTask>.AlertType.HIGHLIGHT)
            {
                TaskHighlightSection section = new TaskHighlightSection();
                section.HighlightColor = alarm.HighlightColor;
                section.DescriptiveText = alarm.AlarmName;

                foreach(AlarmInstance<DMPTask>.Data pair in alarmData)
                {
                    TaskHighlight TaskHighlight = new TaskHighlight();
                    TaskHighlight.FullRowHighlight = alarm.FullRowHighlight;
                    // Each highlight is keyed by the task's unique ID, taken from the new value of
                    // the changed task.
                    TaskHighlight.TaskUniqueID = pair.newValue.TaskUniqueID;
                    TaskHighlight.Properties = pair.changedProperties;

                    section.TaskHighlights.Add(pair.newValue.TaskUniqueID, TaskHighlight);
                }

                // The same section object is given to both the grid and the calendar, so both show
                // the same highlights.
                QDV.AddTaskHighlightSection(section);
                calendarControl1.AddTaskHighlightSection(section);
            }

            // if the OUTLOOK-LIKE alert is set, show the AlarmMonitorForm (outlook-like version) to alert the user
            if((alarm.Alert & AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE) == AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE ||
               (alarm.Alert & AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE_SEMIPERMANENT) ==
               AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE_SEMIPERMANENT)
            {
                AlarmMonitorForm.Instance.ProjectAlarmTriggered(sender, alarmData);
            }
        }
        #endregion
        #endregion
    }
}
