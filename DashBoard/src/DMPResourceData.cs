/*
 * Keeps a project's resource list behind a lock, builds grouped display rows from resources or
 * assignments, and applies server change transactions to those resources. The grouping methods
 * sort their input, split it into runs whose values share an interval of the current GroupItem,
 * recurse for the next grouping level, and put a synthetic header row with totals in front of each
 * run. All header IDs in one grouping come from a single counter passed by reference, starting at
 * -1 and counting down. ProcessTransactions first clears earlier transaction state, then routes
 * each detail and note to an existing resource, a new resource, or the orphan list. A unique-ID
 * lookup map is built from a snapshot on the first GetUniqueIDResourceMap call; until then
 * GetResource searches the list, and the add and remove methods here leave the map unchanged.
 */
using Logging = ObraRo.Logging;
namespace DashBoard {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Threading;

    public class DMPResourceData {
        /// <summary>
        /// Transactions with at least one detail whose resource could not be found.
        /// ProcessTransactions fills it, ResetTransactions empties it and CleanupOrphanList prunes
        /// it; no lock is taken around it.
        /// </summary>
        private List<LPSTransaction> orphanTransactions = new List<LPSTransaction>();
        /// <summary>
        /// Stored resources; the public accessors and mutators below touch it only while holding
        /// resourcesLock.
        /// </summary>
        private List<DMPResource> resources = new List<DMPResource>();
        private object resourcesLock = new object();
        /// <summary>
        /// Null until GetUniqueIDResourceMap fills it; once set, GetResource reads it instead of
        /// scanning the list. If two resources share a unique ID, the first one added to the map is
        /// kept.
        /// </summary>
        private Hashtable resourceMapUniqueID;
        /// <summary>
        /// Guards the map. GetResource takes this lock while already holding resourcesLock.
        /// </summary>
        private object resourceMapUniqueIDLock = new object();

        /// <summary>
        /// Returns the live list rather than a copy, so callers that add or remove items change
        /// this object's orphan list directly.
        /// </summary>
        public List<LPSTransaction> OrphanTransactions {
            get {
                return this.orphanTransactions;
            }
        }

        /// <summary>
        /// Returns a new list copied under the lock, so callers can enumerate or reorder it while
        /// other threads change the store. The elements are the same DMPResource objects, so edits
        /// to a resource are shared.
        /// </summary>
        public List<DMPResource> Resources {
            get {
                List<DMPResource> resources;
                object obj1;
                // Enter/Exit inside try/finally matches a lock statement; the lock is released
                // even if copying throws.
                Monitor.Enter(obj1 = this.resourcesLock);

                try {
                    resources = new List<DMPResource>(this.resources);
                } finally {
                    Monitor.Exit(obj1);
                }
                return resources;
            }
        }

        public DMPResourceData() {
        }

        /// <summary>
        /// No duplicate check is made here; ContainsResource uses the original-ID and project-file
        /// key if a caller needs one. The unique-ID map is not updated.
        /// </summary>
        public void AddResource(DMPResource resource) {
            object obj1;
            Monitor.Enter(obj1 = this.resourcesLock);

            try {
                this.resources.Add(resource);
            } finally {
                Monitor.Exit(obj1);
            }
        }

        /// <summary>
        /// Builds the header row for one run of assignment rows and inserts it at index 0 of
        /// groupingUI. The header's costs are sums over the run's non-header rows. For example,
        /// assignments with cost 100/actual 40 and cost 50/actual 50 give actual 90, total 150 and
        /// remaining 60.
        /// </summary>
        private void AddGroupHeader(DataManagerProject DMP, GroupItem groupItem, List<ResourceUsageRowItem> groupingUI, IComparable value, int groupIndex, int headerUniqueID) {
            DMPResource resource = new DMPResource();
            resource.IsGroupHeader = true;
            resource.GroupItem = groupItem;
            resource.GroupValue = value;
            // The display name is the group item's text, then " : ", then the descriptor of the
            // interval that holds value.
            resource.ResourceName = groupItem.ToString() + " : " + groupItem.Interval.GetIntervalDescriptor(value);
            resource.ResourceUniqueID = headerUniqueID;
            resource.DMP = DMP;
            double unitactualcost = 0.0;
            double unitremainingcost = 0.0;
            double unittotalcost = 0.0;
            using (List<ResourceUsageRowItem>.Enumerator iter_event2 = groupingUI.GetEnumerator()) {
                DMPAssignment assignment;
                while (iter_event2.MoveNext()) {
                    ResourceUsageRowItem row = iter_event2.Current;
                    // Nested runs already contain their own header rows. Skipping them stops a
                    // sub-header's totals from being added again on top of its child rows.
                    if (!row.Resource.IsGroupHeader) {
                        assignment = row.Assignment;
                        resource.GroupedItems.Add(assignment);
                        unitactualcost += assignment.AssignmentActualCost;
                        unittotalcost += assignment.AssignmentCost;
                        unitremainingcost += assignment.AssignmentCost - assignment.AssignmentActualCost;
                        // The run's assignments are also exposed as the header's task assignments,
                        // so views that read TaskResourceAssignments see the whole group.
                        resource.TaskResourceAssignments.Add(assignment);
                    }
                }
            }
            resource.ResourceActualCost = unitactualcost;
            resource.ResourceRemainingCost = unitremainingcost;
            resource.ResourceCost = unittotalcost;
            resource.IsGroupHeader = true;
            resource.GroupItem = groupItem;
            resource.GroupValue = value;
            DMPResourceUI item1 = new DMPResourceUI(resource);
            // groupIndex comes from the caller's nextGroupIndex, which is 1 for the first
            // GroupItem. That makes top-level headers outline level 1 and each nested level one
            // deeper.
            item1.GroupOutlineLevel = groupIndex;
            ResourceUsageRowItem item2 = new ResourceUsageRowItem();
            item2.Resource = item1;
            // Inserting at the front puts the header directly above the rows it summarizes once
            // the caller appends the run to its result.
            groupingUI.Insert(0, item2);
        }

        /// <summary>
        /// Wraps each assignment in a row paired with a UI wrapper of the assignment's own
        /// resource. Rows are appended in list order.
        /// </summary>
        private void AddGrouping(List<ResourceUsageRowItem> result, List<DMPAssignment> grouping, int groupOutlineLevel) {
            ResourceUsageRowItem item;
            using (List<DMPAssignment>.Enumerator iter = grouping.GetEnumerator()) {
                while (iter.MoveNext()) {
                    DMPAssignment assignment = iter.Current;
                    item = new ResourceUsageRowItem();
                    item.Assignment = assignment;
                    item.Resource = new DMPResourceUI(assignment.Resource);
                    result.Add(item);
                }
            }
        }

        /// <summary>
        /// Wraps each resource for display, flags it as grouped and sets the given outline level.
        /// The order of the input list is kept.
        /// </summary>
        private void AddGrouping(List<DMPResourceUI> result, List<DMPResource> grouping, int groupOutlineLevel) {
            DMPResourceUI item;
            using (List<DMPResource>.Enumerator iter = grouping.GetEnumerator()) {
                while (iter.MoveNext()) {
                    DMPResource DMPR = iter.Current;
                    item = new DMPResourceUI(DMPR);
                    item.IsGrouped = true;
                    item.GroupOutlineLevel = groupOutlineLevel;
                    result.Add(item);
                }
            }
        }

        /// <summary>
        /// Builds the header for one run of resource rows and inserts it at index 0. Costs,
        /// overtime and work are summed over non-header rows, and MaxUnits and PeakUnits take the
        /// largest value. The start is the earliest valid start and the finish is the latest valid
        /// finish. Cost per use is taken from the last child row.
        /// </summary>
        private void AddGroupHeader(DataManagerProject DMP, GroupItem groupItem, List<DMPResourceUI> groupingUI, IComparable value, int groupIndex, int headerUniqueID) {
            DMPResource resource = new DMPResource();
            resource.IsGroupHeader = true;
            resource.GroupItem = groupItem;
            resource.GroupValue = value;
            resource.ResourceName = groupItem.ToString() + " : " + groupItem.Interval.GetIntervalDescriptor(value);
            resource.ResourceUniqueID = headerUniqueID;
            resource.DMP = DMP;
            double unitactualcost = 0.0;
            double unitactualovertimecost = 0.0;
            double unitremainingcost = 0.0;
            double unittotalcost = 0.0;
            double putpperuse = 0.0;
            double unitactualwork = 0.0;
            double unitremainingwork = 0.0;
            double unitmaxunits = 0.0;
            double unitpeakunits = 0.0;
            // These extremes act as "nothing seen yet" markers. If no child has a valid date, the
            // header's start or finish is left unset.
            DateTime min = DateTime.MaxValue;
            DateTime max = DateTime.MinValue;
            using (List<DMPResourceUI>.Enumerator iter_event2 = groupingUI.GetEnumerator()) {
                DMPResource dmpr;
                while (iter_event2.MoveNext()) {
                    DMPResourceUI DMPR = iter_event2.Current;
                    if (!DMPR.IsGroupHeader) {
                        dmpr = DMPR.DMPR;
                        resource.GroupedItems.Add(dmpr);
                        if (dmpr.ResourceStart.isValid && (dmpr.ResourceStart.Date < min)) {
                            min = dmpr.ResourceStart.Date;
                        }
                        if (dmpr.ResourceFinish.isValid && (dmpr.ResourceFinish.Date > max)) {
                            max = dmpr.ResourceFinish.Date;
                        }
                        unitactualcost += dmpr.ResourceActualCost;
                        unitremainingcost += dmpr.ResourceRemainingCost;
                        unittotalcost += dmpr.ResourceCost;
                        unitactualovertimecost += dmpr.ResourceActualOvertimeCost;
                        // Assigned on every row rather than summed, so the header shows the last
                        // non-header row's cost per use.
                        putpperuse = dmpr.ResourceCostPerUse;
                        unitactualwork += dmpr.ResourceActualWork.TotalMinutes;
                        // Work is summed in minutes. Despite its name, this variable adds up each
                        // child's total ResourceWork.
                        unitremainingwork += dmpr.ResourceWork.TotalMinutes;
                        if (dmpr.ResourceMaxUnits > unitmaxunits) {
                            unitmaxunits = dmpr.ResourceMaxUnits;
                        }
                        if (dmpr.ResourcePeakUnits > unitpeakunits) {
                            unitpeakunits = dmpr.ResourcePeakUnits;
                        }
                    }
                }
            }
            resource.ResourceActualCost = unitactualcost;
            resource.ResourceActualOvertimeCost = unitactualovertimecost;
            resource.ResourceRemainingCost = unitremainingcost;
            resource.ResourceCost = unittotalcost;
            resource.ResourceCostPerUse = putpperuse;
            resource.ResourceActualWork = DMPDuration.WorkFromTotalMinutes(DMP, unitactualwork);
            // Remaining work is total work minus actual work. For example, a total of 600 minutes
            // with 240 actual gives 360 minutes remaining.
            resource.ResourceRemainingWork = DMPDuration.WorkFromTotalMinutes(DMP, unitremainingwork - unitactualwork);
            resource.ResourceWork = DMPDuration.WorkFromTotalMinutes(DMP, unitremainingwork);
            resource.ResourcePeakUnits = unitpeakunits;
            resource.ResourceMaxUnits = unitmaxunits;
            // Only replaces the header's start when at least one child had a valid start.
            if (min != DateTime.MaxValue) {
                resource.ResourceStart = new DMPDateTime(min, DMP);
            }
            if (max != DateTime.MinValue) {
                resource.ResourceFinish = new DMPDateTime(max, DMP);
            }
            resource.IsGroupHeader = true;
            resource.GroupItem = groupItem;
            resource.GroupValue = value;
            DMPResourceUI item1 = new DMPResourceUI(resource);
            item1.GroupOutlineLevel = groupIndex;
            // The header is placed ahead of any sub-headers and rows the recursive call produced
            // for this run.
            groupingUI.Insert(0, item1);
        }

        /// <summary>
        /// Drops orphan transactions that no longer carry any ORPHAN or ERROR detail. The walk goes
        /// from the last index down, so RemoveAt only shifts entries that have already been
        /// checked. A transaction with no details is removed.
        /// </summary>
        public void CleanupOrphanList() {
            int iter = this.OrphanTransactions.Count - 1;
            while (iter >= 0) {
                bool remove = true;
                using (IEnumerator<DashBoard.net.liveprojectserver.ServerTransactionDetail> iter_event0 = ((IEnumerable<DashBoard.net.liveprojectserver.ServerTransactionDetail>)this.OrphanTransactions[iter].transaction_data.details).GetEnumerator()) {
                    while (iter_event0.MoveNext()) {
                        DashBoard.net.liveprojectserver.ServerTransactionDetail detail = iter_event0.Current;
                        if ((detail.status == DashBoard.net.liveprojectserver.TD_STATUS.ORPHAN) || (detail.status == DashBoard.net.liveprojectserver.TD_STATUS.ERROR)) {
                            remove = false;
                            break;
                        }
                    }
                }
                if (remove) {
                    this.OrphanTransactions.RemoveAt(iter);
                }
                iter -= 1;
            }
        }

        /// <summary>
        /// Matches on original unique ID plus project file rather than on object identity, so a
        /// separately loaded copy of the same resource counts as present.
        /// </summary>
        public bool ContainsResource(DMPResource resource) {
            bool resources;
            object obj1;
            Monitor.Enter(obj1 = this.resourcesLock);

            try {
                resources = this.resources.Exists(other => (other.ResourceOriginalUniqueID == resource.ResourceOriginalUniqueID) && (other.ResourceProjectFile == resource.ResourceProjectFile));
            } finally {
                Monitor.Exit(obj1);
            }

            return resources;
        }

        /// <summary>
        /// Keeps only resource change, new and delete transactions whose resource_id the project
        /// reports containing. The result is a new list, and the caller's list is left as it is.
        /// </summary>
        private List<LPSTransaction> FilterProjectTransactions(DataManagerProject DMP, List<LPSTransaction> Transactions) {
            return Transactions.FindAll(t => ((t.transaction_data.transaction_type == DashBoard.net.liveprojectserver.TRANSACTION_TYPES.PROJECT_CHANGE_RESOURCE || t.transaction_data.transaction_type == DashBoard.net.liveprojectserver.TRANSACTION_TYPES.PROJECT_NEW_RESOURCE || t.transaction_data.transaction_type == DashBoard.net.liveprojectserver.TRANSACTION_TYPES.PROJECT_DELETE_RESOURCE) && DMP.ContainsResource(t.transaction_data.resource_id)));
        }

        /// <summary>
        /// Entry point for resource grouping. With at least one GroupItem, recursion starts at the
        /// first item with next index 1 and header IDs from -1 downward. Without groups, every
        /// resource becomes a flat row at outline level 1.
        /// </summary>
        public List<DMPResourceUI> GetGroupedResources(DataManagerProject DMP, List<DMPResource> resources, GroupBy group) {
            int headeruniqueid;
            List<DMPResourceUI> tasksUI;
            if (group.Groups.Count > 0) {
                headeruniqueid = -1;
                // headeruniqueid is passed by reference so that every header at every depth draws
                // the next lower ID from the same counter.
                tasksUI = this.GetGroupedResources(DMP, resources, group, group.Groups[0], 1, ref headeruniqueid);
            } else {
                tasksUI = new List<DMPResourceUI>(resources.Count);
                this.AddGrouping(tasksUI, resources, 1);
            }
            return tasksUI;
        }

        /// <summary>
        /// Handles one grouping level. For example, three resources whose values sort as 1, 1 and 5
        /// with an interval of size one form the runs {1,1} and {5}. Each run is either grouped
        /// again by the next GroupItem or turned into leaf rows, then gets its own header. The runs
        /// are appended to the result in sorted order.
        /// </summary>
        private List<DMPResourceUI> GetGroupedResources(DataManagerProject DMP, List<DMPResource> resources, GroupBy group, GroupItem groupItem, int nextGroupIndex, ref int headerUniqueID) {
            GroupItem item = null;
            IComparable lastvalue = null;
            IComparable value = null;
            List<DMPResourceUI> result = new List<DMPResourceUI>();
            // Leaf rows sit one level below the deepest header. With two GroupItems, headers are
            // at levels 1 and 2 and leaves at level 3.
            int groupOutlineLevel = group.Groups.Count + 1;
            // Sorting reorders the caller's list in place and returns it. The sort places values
            // from the same interval next to each other, which the run detection below relies on.
            List<DMPResource> grouping = GetSortedResources(resources, groupItem.SortColumn, groupItem.SortDirection);
            if (groupItem.Field != null) {
                PropertyInfo prop = groupItem.Field.Property;
                if (prop != null) {
                    // item is the next GroupItem down. When it is null this is the last level, and
                    // runs become leaf rows.
                    if (nextGroupIndex < group.Groups.Count) {
                        item = group.Groups[nextGroupIndex];
                    } else {
                        item = null;
                    }
                    List<DMPResource> continuinggrouping = new List<DMPResource>();
                    List<DMPResourceUI> lastUIGrouping = new List<DMPResourceUI>();
                    int index = 0;
                    while (index < grouping.Count) {
                        DMPResource DMPR = grouping[index];
                        // The property value must implement IComparable for this cast to succeed.
                        value = (IComparable) prop.GetValue(DMPR, null);
                        // A null lastvalue marks the first element, which opens the first run at
                        // the start of its interval.
                        if (lastvalue == null) {
                            continuinggrouping = new List<DMPResource>();
                            lastUIGrouping = new List<DMPResourceUI>();
                            continuinggrouping.Add(DMPR);
                            lastvalue = groupItem.Interval.GetIntervalStart(value);
                        } else if (groupItem.Interval.InInterval(lastvalue, value)) {
                            continuinggrouping.Add(DMPR);
                        } else {
                            if (item != null) {
                                lastUIGrouping = this.GetGroupedResources(DMP, continuinggrouping, group, item, nextGroupIndex + 1, ref headerUniqueID);
                            } else {
                                this.AddGrouping(lastUIGrouping, continuinggrouping, groupOutlineLevel);
                            }
                            // The header takes the current counter value and the counter moves one
                            // lower. With two runs, the first header gets -1 and the second -2,
                            // unless deeper levels have used IDs in between.
                            int num2 = headerUniqueID;
                            headerUniqueID = num2 - 1;
                            // lastvalue, the interval start, is what the header's name describes.
                            this.AddGroupHeader(DMP, groupItem, lastUIGrouping, lastvalue, nextGroupIndex, num2);
                            result.AddRange(lastUIGrouping);
                            continuinggrouping = new List<DMPResource>();
                            lastUIGrouping = new List<DMPResourceUI>();
                            continuinggrouping.Add(DMPR);
                            lastvalue = groupItem.Interval.GetIntervalStart(value);
                        }
                        index++;
                    }
                    // Emits the run still open when the loop ends. An empty input never opens a
                    // run, so it returns an empty list with no header.
                    if (continuinggrouping.Count > 0) {
                        if (item != null) {
                            lastUIGrouping = this.GetGroupedResources(DMP, continuinggrouping, group, item, nextGroupIndex + 1, ref headerUniqueID);
                        } else {
                            this.AddGrouping(lastUIGrouping, continuinggrouping, groupOutlineLevel);
                        }
                        int num3 = headerUniqueID;
                        headerUniqueID = num3 - 1;
                        this.AddGroupHeader(DMP, groupItem, lastUIGrouping, lastvalue, nextGroupIndex, num3);
                        result.AddRange(lastUIGrouping);
                    }
                } else {
                    // When the group field has no backing property, the rows are returned sorted
                    // but without headers.
                    this.AddGrouping(result, grouping, groupOutlineLevel);
                }
            } else {
                this.AddGrouping(result, grouping, groupOutlineLevel);
            }
            return result;
        }

        /// <summary>
        /// Works on the snapshot from Resources, so putting the Unassigned pseudo-resource at index
        /// 0 never changes the stored list.
        /// </summary>
        public List<DMPResource> GetResources(DataManagerProject DMP, bool includeUnassigned) {
            List<DMPResource> resources = this.Resources;
            if (includeUnassigned) {
                DMPResource unassigned = this.GetUnassignedResource(DMP);
                resources.Insert(0, unassigned);
            }
            return resources;
        }

        /// <summary>
        /// Uses the unique-ID map once it has been built and a linear Find otherwise. Either path
        /// returns null when the ID is absent: Find yields null, a Hashtable indexer returns null
        /// for a missing key, and any exception from the lookup is also turned into null.
        /// </summary>
        public DMPResource GetResource(int resourceUniqueID) {
            DMPResource resource;
            object obj1;
            Monitor.Enter(obj1 = this.resourcesLock);

            try {
                if (this.resourceMapUniqueID == null) {
                    resource = this.resources.Find(r => r.ResourceUniqueID == resourceUniqueID);
                } else {
                    object obj2;
                    Monitor.Enter(obj2 = this.resourceMapUniqueIDLock);
                    try {
                        resource = (DMPResource) this.resourceMapUniqueID[resourceUniqueID];
                    } catch {
                        resource = null;
                    } finally {
                        Monitor.Exit(obj2);
                    }
                }
            } finally {
                Monitor.Exit(obj1);
            }

            return resource;
        }

        /// <summary>
        /// Builds the unique-ID map on the first call and returns the same Hashtable on later
        /// calls. Resources added or removed afterwards are not reflected in it.
        /// </summary>
        public Hashtable GetUniqueIDResourceMap() {
            Hashtable hashtable2;
            object obj1;
            Monitor.Enter(obj1 = this.resourceMapUniqueIDLock);

            try {
                if (this.resourceMapUniqueID == null) {
                    try {
                        // Copies the list through the Resources property, which takes
                        // resourcesLock while this method already holds the map lock.
                        List<DMPResource> resources = this.Resources;
                        this.resourceMapUniqueID = new Hashtable(resources.Count);
                        using (List<DMPResource>.Enumerator iter = resources.GetEnumerator()) {
                            while (iter.MoveNext()) {
                                DMPResource resource = iter.Current;
                                // Skips later resources with an ID already present, so the first
                                // one in list order keeps the key.
                                if (!this.resourceMapUniqueID.ContainsKey(resource.ResourceUniqueID)) {
                                    this.resourceMapUniqueID.Add(resource.ResourceUniqueID, resource);
                                }
                            }
                        }
                    } catch (Exception exception) {
                        // An exception is logged, not rethrown, and whatever entries were added
                        // before it stay in the returned map.
                        Logging.Log(exception);
                    }
                }
                hashtable2 = this.resourceMapUniqueID;
            } finally {
                Monitor.Exit(obj1);
            }
            return hashtable2;
        }

        /// <summary>
        /// Sorts the given list in place and returns it. A null list returns null, and propertyName
        /// must not be null. A name that does not match a DMPResource property leaves the order
        /// unchanged. Ties fall back to ResourceID, and the descending direction negates the whole
        /// comparison.
        /// </summary>
        public static List<DMPResource> GetSortedResources(List<DMPResource> resources, string propertyName, ListSortDirection sortDirection) {
            Comparison<DMPResource> comparison = null;
            if (resources == null) {
                return null;
            }
            // When sorting by ResourceID, the reflected comparison is skipped and only the
            // ResourceID tiebreak below decides the order.
            bool sortByID = propertyName.Equals("ResourceID");
            PropertyInfo prop = typeof(DMPResource).GetProperty(propertyName);
            if (prop != null) {
                if (comparison == null) {
                    comparison = (R1, R2) => {
                            int num = 0;
                            // Resources with a negative unique ID, such as the Unassigned
                            // pseudo-resource (-1), are compared by unique ID. Against a resource
                            // with ID 5, -1 sorts first when ascending and last when descending.
                            if ((R1.ResourceUniqueID < 0) || (R2.ResourceUniqueID < 0)) {
                                num = R1.ResourceUniqueID.CompareTo(R2.ResourceUniqueID);
                            } else if (!sortByID) {
                                object v1 = prop.GetValue(R1, null);
                                object v2 = prop.GetValue(R2, null);
                                if ((v1 != null) && (v2 != null)) {
                                    if (v1 is IComparable) {
                                        num = ((IComparable)v1).CompareTo(v2);
                                    } else {
                                        num = 0;
                                    }
                                } else if ((v1 == null) && (v2 == null)) {
                                    num = 0;
                                } else if (v1 == null) {
                                    // A null value sorts before any non-null value when ascending.
                                    num = -1;
                                } else {
                                    num = 1;
                                }
                            }
                            if (num == 0) {
                                num = R1.ResourceID.CompareTo(R2.ResourceID);
                            }
                            if (sortDirection == ListSortDirection.Ascending) {
                                return num;
                            }
                            return -num;
                        };
                }
                resources.Sort(comparison);
            }
            return resources;
        }

        /// <summary>
        /// Builds the Unassigned pseudo-resource with unique ID -1. Every non-summary task with no
        /// resource assignments gets one synthetic assignment that copies the task's dates, costs
        /// and work. Each assignment has one completed segment and one planned segment. The
        /// resource's totals are the sums of those tasks.
        /// </summary>
        private DMPResource GetUnassignedResource(DataManagerProject DMP) {
            DMPAssignment assignment;
            DMPResource resource = new DMPResource();
            resource.DMP = DMP;
            resource.ResourceName = "Unassigned";
            resource.ResourceUniqueID = -1;
            double unitactualcost = 0.0;
            double unitactualovertimecost = 0.0;
            double unitremainingcost = 0.0;
            double unittotalcost = 0.0;
            double unitactualwork = 0.0;
            double unittotalwork = 0.0;
            List<DMPTask> tasks = DMP.GetTasks(false);
            // When this setting is on, tasks from the resource pool are also considered.
            if (DashBoard.Properties.Settings.Default.ShowResourcePoolOnlyAssignments) {
                tasks.AddRange(DMP.GetResourcePoolTasks());
            }
            DMPAssignmentSeparatorList unitassignmentlist = new DMPAssignmentSeparatorList();
            using (List<DMPTask>.Enumerator iter = tasks.GetEnumerator()) {
                while (iter.MoveNext()) {
                    DMPTask task = iter.Current;
                    if (!task.TaskSummary && (task.TaskResourceAssignments.Count == 0)) {
                        assignment = new DMPAssignment();
                        assignment.DMP = DMP;
                        assignment.Task = task;
                        assignment.AssignmentStart = new DMPDateTime(task.TaskStart.Date, DMP);
                        assignment.AssignmentFinish = new DMPDateTime(task.TaskFinish.Date, DMP);
                        unitactualcost += task.TaskActualCost;
                        unitremainingcost += task.TaskRemainingCost;
                        unittotalcost += task.TaskCost;
                        unitactualovertimecost += task.TaskActualOvertimeCost;
                        unitactualwork += task.TaskActualWork.TotalMinutes;
                        unittotalwork += task.TaskWork.TotalMinutes;
                        assignment.AssignmentActualCost = task.TaskActualCost;
                        assignment.AssignmentCost = task.TaskCost;
                        assignment.AssignmentActualWork = DMPDuration.WorkFromTotalMinutes(DMP, task.TaskActualWork.TotalMinutes);
                        assignment.AssignmentWork = DMPDuration.WorkFromTotalMinutes(DMP, task.TaskWork.TotalMinutes);
                        // Completed and remaining work in minutes. A task with 480 minutes of work
                        // and 120 actual gives completed 120 and remaining 360.
                        double completed = task.TaskActualWork.TotalMinutes;
                        double remaining = task.TaskWork.TotalMinutes - completed;
                        DMPTimephasedAssignment item = new DMPTimephasedAssignment(DMP);
                        item.Start = assignment.AssignmentStart;
                        item.Finish = assignment.AssignmentFinish;
                        if (assignment.Calendar != null) {
                            // With a calendar, the completed segment ends where the calendar
                            // places the finish after the completed minutes of work, counted from
                            // the assignment start.
                            item.Finish = new DMPDateTime(assignment.Calendar.GetFinishDate(assignment.AssignmentStart.Date, completed), DMP);
                        } else {
                            // Without a calendar, elapsed time is used. A start at 08:00 with 120
                            // completed minutes ends at 10:00.
                            item.Finish = new DMPDateTime((assignment.AssignmentStart.Date + TimeSpan.FromMinutes(completed)), DMP);
                        }
                        item.TotalWork = DMPDuration.WorkFromTotalMinutes(DMP, completed);
                        item.WorkPerDay = DMPDuration.WorkFromTotalMinutes(DMP, (double)DMP.GetMinutesPerDay());
                        // The completed segment is recorded at 100 units.
                        item.Units = 100.0;
                        assignment.AddTimePhasedCompleted(item);
                        DMPTimephasedAssignment planned = new DMPTimephasedAssignment(DMP);
                        planned.Start = assignment.AssignmentStart;
                        planned.Finish = assignment.AssignmentFinish;
                        double totalmins = 0.0;
                        if (assignment.Calendar != null) {
                            totalmins = assignment.Calendar.GetWork(planned.Start, planned.Finish).TotalMinutes;
                        } else {
                            // Without a calendar, the planned span is calendar days times the
                            // project's minutes per day. For example, 2 days at 480 minutes a day
                            // gives 960.
                            totalmins = (planned.Finish.Date - planned.Start.Date).TotalDays * DMP.GetMinutesPerDay();
                        }
                        planned.TotalWork = DMPDuration.WorkFromTotalMinutes(DMP, remaining);
                        planned.WorkPerDay = DMPDuration.WorkFromTotalMinutes(DMP, (double)DMP.GetMinutesPerDay());
                        if (totalmins > 0.0) {
                            // Units are remaining work as a percentage of the span. Remaining 360
                            // over a span of 960 gives 37.5. A zero or negative span leaves Units
                            // at its default, which also avoids dividing by zero.
                            planned.Units = (remaining / totalmins) * 100.0;
                        }
                        assignment.AddTimePhasedPlanned(planned);
                        // Points the synthetic assignment at the pseudo-resource so rows built
                        // from it show Unassigned.
                        assignment.ResourceUniqueID = resource.ResourceUniqueID;
                        assignment.Resource = resource;
                        unitassignmentlist.Add(assignment);
                    }
                }
            }
            resource.TaskResourceAssignments = unitassignmentlist;
            resource.ResourceActualCost = unitactualcost;
            resource.ResourceActualOvertimeCost = unitactualovertimecost;
            resource.ResourceRemainingCost = unitremainingcost;
            resource.ResourceActualWork = DMPDuration.WorkFromTotalMinutes(DMP, unitactualwork);
            // Remaining work is total task work minus actual task work.
            resource.ResourceRemainingWork = DMPDuration.WorkFromTotalMinutes(DMP, unittotalwork - unitactualwork);
            resource.ResourceWork = DMPDuration.WorkFromTotalMinutes(DMP, unittotalwork);
            return resource;
        }

        /// <summary>
        /// Returns the first resource whose name equals resourceName exactly, using an ordinal,
        /// case-sensitive comparison, or null when there is none.
        /// </summary>
        public DMPResource GetResourceByName(string resourceName) {
            DMPResource resource;
            object obj1;
            Monitor.Enter(obj1 = this.resourcesLock);

            try {
                resource = this.resources.Find(r => r.ResourceName.Equals(resourceName));
            } finally {
                Monitor.Exit(obj1);
            }

            return resource;
        }

        /// <summary>
        /// Finds the project file for a server resource ID. It returns an empty string when there
        /// are no resources. When the ID is 0, equals the project's server resource ID, or matches
        /// no resource, it falls back to the first resource's file.
        /// </summary>
        private string GetProjectFile(DataManagerProject DMP, uint resourceID) {
            if ((this.resources == null) || (this.resources.Count == 0)) {
                return string.Empty;
            }
            if ((resourceID == 0) || (DMP.GetServerResourceID() == resourceID)) {
                return this.resources[0].ResourceProjectFile;
            }
            string resourcefile;
            object obj1;
            Monitor.Enter(obj1 = this.resourcesLock);

            try {
                DMPResource resource = this.resources.Find(R => R.ResourceResourceID == (int) resourceID);
                if (resource == null) {
                    resourcefile = this.resources[0].ResourceProjectFile;
                } else {
                    resourcefile = resource.ResourceProjectFile;
                }
            } finally {
                Monitor.Exit(obj1);
            }

            return resourcefile;
        }

        /// <summary>
        /// Applies one batch of server transactions and returns the new resources that have at
        /// least one shown detail. Details on existing resources are attached to those resources,
        /// and details whose resource is gone are marked ORPHAN. Transactions holding such details
        /// are collected in OrphanTransactions.
        /// </summary>
        public List<DMPResource> ProcessTransactions(DataManagerProject DMP, List<LPSTransaction> Transactions, ProjectTransactionHelper transactionSettings) {
            // Clears every resource's transaction state and the orphan list first, so the result
            // reflects only this batch.
            this.ResetTransactions();
            DMPResource newResource = new DMPResource();
            List<DMPResource> updatedResources = new List<DMPResource>();
            List<LPSTransaction> projectTransactions = null;
            DMPResource lastResource = null;
            if ((Transactions != null) && (Transactions.Count != 0)) {
                projectTransactions = this.FilterProjectTransactions(DMP, Transactions);
            }
            if ((projectTransactions != null) && (projectTransactions.Count != 0)) {
                using (List<LPSTransaction>.Enumerator iter = projectTransactions.GetEnumerator()) {
                    while (iter.MoveNext()) {
                        DMPResource r;
                        LPSTransaction transaction = iter.Current;
                        // The transaction's TaskUniqueId is used as the resource unique ID, and 0
                        // means the change has no existing resource.
                        uint resourceUniqueID = transaction.TaskUniqueId;
                        bool hasChange = false;
                        // A new resource is only created for a new-resource transaction without a
                        // unique ID. It takes the project file of the resource the transaction
                        // names.
                        if ((transaction.transaction_data.transaction_type == DashBoard.net.liveprojectserver.TRANSACTION_TYPES.PROJECT_NEW_RESOURCE) && (resourceUniqueID == 0)) {
                            newResource = new DMPResource();
                            newResource.DMP = DMP;
                            newResource.ResourceProjectFile = this.GetProjectFile(DMP, transaction.transaction_data.resource_id);
                            newResource.isNew = true;
                        } else {
                            newResource = null;
                        }
                        // lastResource is kept between transactions, and the lookup only runs
                        // again when the unique ID changes. Consecutive transactions on the same
                        // resource reuse one lookup.
                        if ((transaction.transaction_data.transaction_type == DashBoard.net.liveprojectserver.TRANSACTION_TYPES.PROJECT_CHANGE_RESOURCE) || (resourceUniqueID != 0)) {
                            if (resourceUniqueID == 0) {
                                lastResource = null;
                            } else if ((lastResource == null) || (lastResource.ResourceUniqueID != resourceUniqueID)) {
                                r = this.GetResource((int) resourceUniqueID);
                                lastResource = r;
                            }
                        } else {
                            lastResource = null;
                        }
                        using (IEnumerator<DashBoard.net.liveprojectserver.ServerTransactionDetail> iter2 = ((IEnumerable<DashBoard.net.liveprojectserver.ServerTransactionDetail>)transaction.transaction_data.details).GetEnumerator()) {
                            while (iter2.MoveNext()) {
                                DashBoard.net.liveprojectserver.ServerTransactionDetail detail = iter2.Current;
                                // Each detail is stamped with the resource's unique ID, and the
                                // orphan check below relies on that value.
                                detail.unique_task_id = resourceUniqueID;
                                // Once the resource is found again, the transaction stops being an
                                // orphan, and ORPHAN details go back to PENDING with their error
                                // text cleared.
                                if (lastResource != null) {
                                    if (this.OrphanTransactions.Contains(transaction)) {
                                        this.OrphanTransactions.Remove(transaction);
                                    }
                                    if (detail.status == DashBoard.net.liveprojectserver.TD_STATUS.ORPHAN) {
                                        detail.status = DashBoard.net.liveprojectserver.TD_STATUS.PENDING;
                                        detail.error_text = string.Empty;
                                    }
                                }
                                // Only details that the settings choose to show are applied, and
                                // only they make hasChange true.
                                if (transactionSettings.ShowDetail(detail)) {
                                    hasChange = true;
                                    if ((transaction.transaction_data.transaction_type == DashBoard.net.liveprojectserver.TRANSACTION_TYPES.PROJECT_CHANGE_RESOURCE) || (detail.unique_task_id != 0)) {
                                        if (lastResource != null) {
                                            lastResource.SetTransactionDetail(DMP, transaction, detail, transactionSettings.ShowSuggestedValue);
                                        } else if ((lastResource == null) && ((detail.status == DashBoard.net.liveprojectserver.TD_STATUS.ERROR) || (detail.status == DashBoard.net.liveprojectserver.TD_STATUS.PENDING) || (detail.status == DashBoard.net.liveprojectserver.TD_STATUS.ORPHAN))) {
                                            if (detail.status != DashBoard.net.liveprojectserver.TD_STATUS.ERROR) {
                                                detail.status = DashBoard.net.liveprojectserver.TD_STATUS.ORPHAN;
                                                detail.error_text = string.Format("This change is registered on a resource that no longer exists in the project file:\r\nOriginal resource Unique ID: {0}\r\nRecommend to reject this change.", detail.unique_task_id);
                                                Logging.Log("Orphan " + detail.error_text);
                                            }
                                            if (!this.OrphanTransactions.Contains(transaction)) {
                                                this.OrphanTransactions.Add(transaction);
                                            }
                                        }
                                    } else if ((newResource != null) && (transaction.transaction_data.transaction_type == DashBoard.net.liveprojectserver.TRANSACTION_TYPES.PROJECT_NEW_RESOURCE)) {
                                        newResource.SetTransactionDetail(DMP, transaction, detail, transactionSettings.ShowSuggestedValue);
                                    }
                                }
                            }
                        }
                        // Notes may be null. Each note is routed by its own unique_task_id, so it
                        // can move lastResource to a different resource for later transactions.
                        if (transaction.transaction_data.notes != null) {
                            using (IEnumerator<DashBoard.net.liveprojectserver.ServerTransactionNote> iter3 = ((IEnumerable<DashBoard.net.liveprojectserver.ServerTransactionNote>)transaction.transaction_data.notes).GetEnumerator()) {
                                while (iter3.MoveNext()) {
                                    DashBoard.net.liveprojectserver.ServerTransactionNote note = iter3.Current;
                                    if ((transaction.transaction_data.transaction_type == DashBoard.net.liveprojectserver.TRANSACTION_TYPES.PROJECT_CHANGE_RESOURCE) || (note.unique_task_id != 0)) {
                                        if ((lastResource == null) || (lastResource.ResourceUniqueID != note.unique_task_id)) {
                                            r = this.GetResource((int) note.unique_task_id);
                                            lastResource = r;
                                        }
                                        if (lastResource != null) {
                                            lastResource.SetTransactionNote(note);
                                        }
                                    } else if ((newResource != null) && (transaction.transaction_data.transaction_type == DashBoard.net.liveprojectserver.TRANSACTION_TYPES.PROJECT_NEW_RESOURCE)) {
                                        newResource.SetTransactionNote(note);
                                    }
                                }
                            }
                        }
                        // Finalizes the new resource: it receives the server resource ID and its
                        // changes are selected based on its rejected flag.
                        if ((newResource != null) && (transaction.transaction_data.transaction_type == DashBoard.net.liveprojectserver.TRANSACTION_TYPES.PROJECT_NEW_RESOURCE)) {
                            newResource.ResourceResourceID = (int) transaction.transaction_data.resource_id;
                            newResource.SelectChanges(newResource.IsRejected);
                            ChangeListDescriptor CLD = newResource.changes.Find(CD => CD.PropertyName.Equals("TaskPreTaskUniqueID"));
                            if (((CLD != null) && (CLD.SelectedValue is int)) && (((int)CLD.SelectedValue) != 0)) {
                                int unique_task_id = (int)CLD.SelectedValue;
                                CLD.SelectedValue = unique_task_id;
                            }
                            // A new resource with no shown detail is dropped, even though it was
                            // created and filled.
                            if (hasChange) {
                                updatedResources.Add(newResource);
                            }
                        }
                    }
                }
            }
            // The filtered list is a copy made by FilterProjectTransactions, so clearing it leaves
            // the caller's list untouched.
            if (projectTransactions != null) {
                projectTransactions.Clear();
            }
            return updatedResources;
        }

        /// <summary>
        /// Keeps only resources whose subproject unique ID is nonzero.
        /// </summary>
        public void RemoveAllNonSubprojectResources() {
            object obj1;
            Monitor.Enter(obj1 = this.resourcesLock);

            try {
                this.resources.RemoveAll(resource => resource.ResourceSubprojectUniqueID == 0);
            } finally {
                Monitor.Exit(obj1);
            }
        }

        public void RemoveAllResources() {
            object obj1;
            Monitor.Enter(obj1 = this.resourcesLock);

            try {
                this.resources.Clear();
            } finally {
                Monitor.Exit(obj1);
            }
        }

        /// <summary>
        /// Removes every stored resource that matches any entry in list by original unique ID and
        /// project file, which is the same key ContainsResource uses.
        /// </summary>
        public void RemoveDuplicateResources(List<DMPResource> list) {
            object obj1;
            Monitor.Enter(obj1 = this.resourcesLock);

            try {
                this.resources.RemoveAll(resource => list.Exists(other => ((other.ResourceOriginalUniqueID == resource.ResourceOriginalUniqueID) && (other.ResourceProjectFile == resource.ResourceProjectFile))));
            } finally {
                Monitor.Exit(obj1);
            }
        }

        /// <summary>
        /// Removes the first stored entry equal to resource; nothing happens if it is not present.
        /// </summary>
        public void RemoveResource(DMPResource resource) {
            object obj1;
            Monitor.Enter(obj1 = this.resourcesLock);

            try {
                this.resources.Remove(resource);
            } finally {
                Monitor.Exit(obj1);
            }
        }

        /// <summary>
        /// Clears the transaction state of every stored resource while holding the lock, then
        /// empties the orphan list after the lock is released.
        /// </summary>
        public void ResetTransactions() {
            if (this.resources == null) {
                return;
            }
            object obj1;
            Monitor.Enter(obj1 = this.resourcesLock);

            try {
                using (List<DMPResource>.Enumerator iter = this.resources.GetEnumerator()) {
                    while (iter.MoveNext()) {
                        DMPResource resource = iter.Current;
                        resource.ClearTransactions();
                    }
                }
            } finally {
                Monitor.Exit(obj1);
            }
            this.OrphanTransactions.Clear();
        }

        /// <summary>
        /// Entry point for assignment grouping, mirroring GetGroupedResources. Without groups, each
        /// assignment becomes a flat row.
        /// </summary>
        public List<ResourceUsageRowItem> GetGroupedResourceAssignments(DataManagerProject DMP, List<DMPAssignment> assignments, GroupBy group) {
            int headeruniqueid;
            List<ResourceUsageRowItem> result;
            if (group.Groups.Count > 0) {
                headeruniqueid = -1;
                result = this.GetGroupedResourceAssignments(DMP, assignments, group, group.Groups[0], 1, ref headeruniqueid);
            } else {
                result = new List<ResourceUsageRowItem>();
                this.AddGrouping(result, assignments, 1);
            }
            return result;
        }

        /// <summary>
        /// Handles one grouping level for assignments. Unlike the resource version, it always sorts
        /// ascending and applies a descending direction afterwards by rearranging whole groups. It
        /// reads values through the GroupItem's SortColumn, and adds an outline level when summary
        /// tasks are shown.
        /// </summary>
        private List<ResourceUsageRowItem> GetGroupedResourceAssignments(DataManagerProject DMP, List<DMPAssignment> assignments, GroupBy group, GroupItem groupItem, int nextGroupIndex, ref int headerUniqueID) {
            GroupItem item = null;
            IComparable lastvalue = null;
            IComparable value = null;
            List<ResourceUsageRowItem> result = new List<ResourceUsageRowItem>();
            int groupOutlineLevel = group.Groups.Count + 1;
            if (group.ShowSummaryTasks) {
                groupOutlineLevel++;
            }
            if (nextGroupIndex < group.Groups.Count) {
                item = group.Groups[nextGroupIndex];
            } else {
                item = null;
            }
            List<ResourceUsageRowItem> uigrouping = new List<ResourceUsageRowItem>();
            List<DMPAssignment> grouping = this.GetSortedAssignments(assignments, groupItem.SortColumn, ListSortDirection.Ascending);
            // When the sort column is not an assignment property, all assignments go under one
            // header with a null value.
            if (DMPAssignment.GetPropertyInfo(groupItem.SortColumn) == null) {
                this.AddGrouping(uigrouping, grouping, groupOutlineLevel);
                int num = headerUniqueID;
                headerUniqueID = num - 1;
                this.AddGroupHeader(DMP, groupItem, uigrouping, null, nextGroupIndex, num);
                result.AddRange(uigrouping);
            } else if (groupItem.Field != null) {
                List<DMPAssignment> continuinggrouping = new List<DMPAssignment>();
                List<ResourceUsageRowItem> lastUIGrouping = new List<ResourceUsageRowItem>();
                int index = 0;
                while (index < grouping.Count) {
                    DMPAssignment DMPA = grouping[index];
                    // Values are read by SortColumn name, so they must implement IComparable.
                    value = (IComparable) DMPA.GetPropertyValue(groupItem.SortColumn);
                    if (lastvalue == null) {
                        continuinggrouping = new List<DMPAssignment>();
                        continuinggrouping.Add(DMPA);
                        lastvalue = groupItem.Interval.GetIntervalStart(value);
                    } else if (groupItem.Interval.InInterval(lastvalue, value)) {
                        continuinggrouping.Add(DMPA);
                    } else {
                        if (item != null) {
                            lastUIGrouping = this.GetGroupedResourceAssignments(DMP, continuinggrouping, group, item, nextGroupIndex + 1, ref headerUniqueID);
                        } else {
                            this.AddGrouping(lastUIGrouping, continuinggrouping, groupOutlineLevel);
                        }
                        int num2 = headerUniqueID;
                        headerUniqueID = num2 - 1;
                        this.AddGroupHeader(DMP, groupItem, lastUIGrouping, lastvalue, nextGroupIndex, num2);
                        result.AddRange(lastUIGrouping);
                        continuinggrouping = new List<DMPAssignment>();
                        lastUIGrouping = new List<ResourceUsageRowItem>();
                        continuinggrouping.Add(DMPA);
                        lastvalue = groupItem.Interval.GetIntervalStart(value);
                    }
                    index++;
                }
                // Emits the run still open after the loop. An empty input produces no header.
                if (continuinggrouping.Count > 0) {
                    if (item != null) {
                        lastUIGrouping = this.GetGroupedResourceAssignments(DMP, continuinggrouping, group, item, nextGroupIndex + 1, ref headerUniqueID);
                    } else {
                        this.AddGrouping(lastUIGrouping, continuinggrouping, groupOutlineLevel);
                    }
                    int num3 = headerUniqueID;
                    headerUniqueID = num3 - 1;
                    this.AddGroupHeader(DMP, groupItem, lastUIGrouping, lastvalue, nextGroupIndex, num3);
                    result.AddRange(lastUIGrouping);
                }
            } else {
                this.AddGrouping(result, grouping, groupOutlineLevel);
            }
            // Reverses group order for a descending sort. The walk goes backward and gathers rows
            // until it meets a header of this level, then emits that header with its rows. For
            // example, [H1,a,b,H2,c] at the last level becomes [H2,c,H1,b,a]: leaf rows are
            // reversed as well, while nested blocks keep their inner order.
            if (groupItem.SortDirection == ListSortDirection.Descending) {
                List<ResourceUsageRowItem> resultDescending = new List<ResourceUsageRowItem>(result.Count);
                List<ResourceUsageRowItem> subGroup = new List<ResourceUsageRowItem>();
                int index = result.Count - 1;
                while (index >= 0) {
                    ResourceUsageRowItem row = result[index];
                    // Only headers of this GroupItem end a block; headers from deeper levels are
                    // treated as ordinary rows.
                    if (row.Resource.IsGroupHeader && (row.Resource.GroupItem == groupItem)) {
                        subGroup.Insert(0, row);
                        resultDescending.AddRange(subGroup);
                        subGroup.Clear();
                    } else if (item == null) {
                        subGroup.Add(row);
                    } else {
                        subGroup.Insert(0, row);
                    }
                    index--;
                }
                // Rows found before any header of this level, such as the flat no-field case, are
                // appended last.
                resultDescending.AddRange(subGroup);
                result = resultDescending;
            }
            return result;
        }

        /// <summary>
        /// Sorts assignments in place and returns the same list. A null list returns null, and a
        /// null or unknown property name leaves the order unchanged. "ResourceID" sorts by task ID,
        /// with rows that have no task first. Other properties compare reflected values, with null
        /// values first and ties resolved by task ID.
        /// </summary>
        public List<DMPAssignment> GetSortedAssignments(List<DMPAssignment> assignments, string propertyName, ListSortDirection sortDirection) {
            if (assignments == null) {
                return null;
            }
            if (propertyName == null) {
                return assignments;
            }
            if (propertyName.Equals("ResourceID")) {
                assignments.Sort((A1, A2) => {
                        int num = 0;
                        if (A1.Task == null) {
                            num = (A2.Task == null) ? 0 : -1;
                        } else if (A2.Task == null) {
                            num = 1;
                        } else {
                            num = A1.Task.TaskID.CompareTo(A2.Task.TaskID);
                        }
                        if (sortDirection == ListSortDirection.Ascending) {
                            return num;
                        }
                        return -num;
                    });
                return assignments;
            }
            PropertyInfo prop = DMPAssignment.GetPropertyInfo(propertyName);
            if (prop != null) {
                assignments.Sort((A1, A2) => {
                        int num;
                        object v1 = prop.GetValue(A1, null);
                        object v2 = prop.GetValue(A2, null);
                        if ((v1 != null) && (v2 != null)) {
                            if (v1 is IComparable) {
                                num = ((IComparable)v1).CompareTo(v2);
                            } else {
                                num = 0;
                            }
                        } else if ((v1 == null) && (v2 == null)) {
                            num = 0;
                        } else if (v1 == null) {
                            num = -1;
                        } else {
                            num = 1;
                        }
                        // When both assignments have tasks, a tie ends up being decided by the
                        // plain TaskID compared on the last line of this block.
                        if (num == 0 && A1.Task != null && A2.Task != null) {
                            int taskID1 = A1.Task.TaskID;
                            if (A1.Task.isNew)
                                taskID1 = A1.Task.NewSuggestedID;
                            int taskID2 = A2.Task.TaskID;
                            if (A2.Task.isNew)
                                taskID2 = A2.Task.NewSuggestedID;


                            num = taskID1.CompareTo(taskID2);
                            if (num == 0) {
                                if(A1.Task.isNew || A2.Task.isNew) {
                                    num = -A2.Task.isNew.CompareTo(A2.Task.isNew);

                                }

                            }
                            num = A1.Task.TaskID.CompareTo(A2.Task.TaskID);
                        }

                        // A descending direction negates the whole result, including the tiebreak.
                        if (sortDirection == ListSortDirection.Ascending) {
                            return num;
                        }
                        return -num;

                    });
            }
            return assignments;
        }

        /// <summary>
        /// Sorts a snapshot taken through Resources, so the stored order never changes.
        /// </summary>
        public List<DMPResource> GetSortedResources(string propertyName, ListSortDirection sortDirection) {
            List<DMPResource> resourceList = this.Resources;
            return GetSortedResources(resourceList, propertyName, sortDirection);
        }
    }
}
