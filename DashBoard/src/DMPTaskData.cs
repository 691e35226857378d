/*
 * Keeps a project's tasks and resource-pool tasks in two lists, each behind its own lock, and
 * answers lookups by unique ID, ID, original unique ID and project file. Unique-ID lookups go
 * through a cached Hashtable that is built on first use and dropped when LimitTasks trims the
 * list. Tasks can be rebuilt into an outline tree from their outline numbers, sorted flat or
 * within each parent, and grouped into header rows that roll up cost, work, duration and dates.
 * ProcessTransactions applies server project transactions onto existing tasks or onto new DMPTask
 * objects, records the transactions whose task cannot be found as orphans, and clears all earlier
 * transaction state before it starts.
 */
namespace DashBoard
{
    using DashBoard.net.liveprojectserver;
    using ObraRo;
    using NGenerics.DataStructures;
    using NGenerics.Sorting;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;

    public class DMPTaskData
    {
        /// <summary>
        /// Cache from TaskUniqueID to DMPTask, guarded by taskMapUniqueIDLock. It is built by
        /// GetUniqueIDTaskMap and set back to null by LimitTasks; while it is null, GetTask falls
        /// back to a linear search of tasks.
        /// </summary>
        private System.Collections.Hashtable taskMapUniqueID;
        /// <summary>
        /// Guards every read and write of tasks; the public getters copy the list under it so
        /// callers can iterate without holding the lock.
        /// </summary>
        private object tasksLock = new object();
        /// <summary>
        /// Main task list in the order it was added; the constructor replaces this initial list
        /// with one of the requested capacity.
        /// </summary>
        private List<DMPTask> tasks = new List<DMPTask>();
        /// <summary>
        /// Guards resourcePoolTasks, separately from tasksLock, so pool lookups do not wait on the
        /// main list.
        /// </summary>
        private object resourcePoolTasksLock = new object();
        /// <summary>
        /// Tasks from the resource pool, kept apart from the project's own tasks and matched by ID,
        /// original unique ID and project file name.
        /// </summary>
        private List<DMPTask> resourcePoolTasks = new List<DMPTask>();
        /// <summary>
        /// Transactions whose details point at a task that could not be found. ProcessTransactions
        /// fills it, CleanupOrphanList prunes it and ResetTransactions empties it; no lock guards
        /// it.
        /// </summary>
        private List<LPSTransaction> orphanTransactions = new List<LPSTransaction>();
        /// <summary>
        /// Splits outline numbers such as "1.2.3" into their numeric segments inside isAncestor.
        /// </summary>
        private static char[] outlineNumberSeperator = new char[] { '.' };
        private object taskMapUniqueIDLock = new object();

        /// <summary>
        /// Returns the live list rather than a copy, so any change a caller makes to it changes
        /// this object's orphan set.
        /// </summary>
        public List<LPSTransaction> OrphanTransactions
        {
            get
            {
                return this.orphanTransactions;
            }
        }

        /// <summary>
        /// Keeps only the first FreeProjectViewerTaskLimit tasks. For example, with a limit of 50
        /// and 70 tasks, RemoveRange(50, 20) drops the last 20 and the method returns true. When
        /// the list already fits, nothing changes and it returns false.
        /// </summary>
        public bool LimitTasks()
        {
            bool flag = false;
            lock (this.tasksLock)
            {
                if (this.tasks.Count > Properties.Settings.Default.FreeProjectViewerTaskLimit)
                {
                    this.tasks.RemoveRange(Properties.Settings.Default.FreeProjectViewerTaskLimit, this.tasks.Count - Properties.Settings.Default.FreeProjectViewerTaskLimit);
                    flag = true;
                }
            }
            // The cached map still refers to the removed tasks, so it is dropped and
            // GetUniqueIDTaskMap or GetTask will see only the remaining ones. The two locks are
            // taken one after the other and never nested here.
            if (flag)
            {
                lock (this.taskMapUniqueIDLock)
                {
                    this.taskMapUniqueID = null;
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns a snapshot copy made under the lock. Adding to or removing from the returned
        /// list leaves the store unchanged, but the DMPTask objects themselves are shared.
        /// </summary>
        public List<DMPTask> Tasks
        {
            get
            {
                List<DMPTask> list;
                lock (this.tasksLock)
                {
                    list = new List<DMPTask>(this.tasks);
                }
                return list;
            }
        }

        /// <summary>
        /// Builds the unique-ID map once and then returns that same cached Hashtable on every later
        /// call until LimitTasks clears it. If building throws, the exception is logged and
        /// whatever was filled in so far is returned.
        /// </summary>
        public Hashtable GetUniqueIDTaskMap()
        {
            Hashtable taskMapUniqueID;
            lock (this.taskMapUniqueIDLock)
            {
                if (this.taskMapUniqueID != null)
                {
                    return this.taskMapUniqueID;
                }
                try
                {
                    // Tasks takes tasksLock while taskMapUniqueIDLock is already held. This is the
                    // same nesting order GetTask uses, so the two methods take the locks in one
                    // consistent order.
                    List<DMPTask> list = this.Tasks;
                    this.taskMapUniqueID = new Hashtable(list.Count);
                    foreach (DMPTask task in list)
                    {
                        // When two tasks share a unique ID, the first one in list order stays in
                        // the map; Hashtable.Add would throw on the duplicate key.
                        if (!this.taskMapUniqueID.ContainsKey(task.TaskUniqueID))
                        {
                            this.taskMapUniqueID.Add(task.TaskUniqueID, task);
                        }
                    }
                    taskMapUniqueID = this.taskMapUniqueID;
                }
                catch (Exception exception)
                {
                    Logging.Log(exception);
                    taskMapUniqueID = this.taskMapUniqueID;
                }
            }
            return taskMapUniqueID;
        }

        /// <summary>
        /// The capacity only pre-sizes the list. The task list starts empty and is filled through
        /// AddTask.
        /// </summary>
        public DMPTaskData(int taskCapacity)
        {
            this.tasks = new List<DMPTask>(taskCapacity);
        }

        /// <summary>
        /// Appends to the end, so list order is insertion order, which GetTaskTree relies on to be
        /// outline order.
        /// </summary>
        public void AddTask(DMPTask task)
        {
            lock (this.tasksLock)
            {
                this.tasks.Add(task);
            }
        }

        public void AddResourcePoolTask(DMPTask task)
        {
            lock (this.resourcePoolTasksLock)
            {
                this.resourcePoolTasks.Add(task);
            }
        }

        /// <summary>
        /// Removes the first occurrence of the task under the lock and does nothing if the task is
        /// not in the list.
        /// </summary>
        public void RemoveTask(DMPTask task)
        {
            lock (this.tasksLock)
            {
                this.tasks.Remove(task);
            }
        }

        /// <summary>
        /// Empties every task's successor relation list in place; the tasks themselves stay in the
        /// list.
        /// </summary>
        public void ClearSuccessors()
        {
            lock (this.tasksLock)
            {
                this.tasks.ForEach(t => t.TaskSuccessorList.Clear());
            }
        }

        /// <summary>
        /// Returns a copy. When includeProjectOverviewTask is false, every task with TaskUniqueID 0
        /// is removed from the copy only.
        /// </summary>
        public List<DMPTask> GetTasks(bool includeProjectOverviewTask)
        {
            List<DMPTask> list;
            lock (this.tasksLock)
            {
                list = new List<DMPTask>(this.tasks);
            }
            if (!includeProjectOverviewTask)
            {
                list.RemoveAll(t => t.TaskUniqueID == 0);
            }
            return list;
        }

        /// <summary>
        /// Uses the cached map when it exists and a linear Find under tasksLock when it does not;
        /// in both cases a missing ID gives null. The Hashtable indexer returns null for an absent
        /// key, and the catch also turns a failed cast or lookup into null.
        /// </summary>
        public DMPTask GetTask(int taskUniqueID)
        {
            DMPTask task;
            lock (this.taskMapUniqueIDLock)
            {
                if (this.taskMapUniqueID == null)
                {
                    lock (this.tasksLock)
                    {
                        return this.tasks.Find(t => t.TaskUniqueID == taskUniqueID);
                    }
                }
                try
                {
                    return (DMPTask)this.taskMapUniqueID[taskUniqueID];
                }
                catch
                {
                    task = null;
                }
            }
            return task;
        }

        /// <summary>
        /// Matches on original unique ID plus the IOServices.GetFileName form of both project
        /// paths, compared case-insensitively with the current culture. Returns the first match or
        /// null.
        /// </summary>
        public DMPTask GetResourcePoolTask(int taskUniqueID, string projectFile)
        {
            string filename = IOServices.GetFileName(projectFile);
            lock (this.resourcePoolTasksLock)
            {
                return this.resourcePoolTasks.Find(t => (t.TaskOriginalUniqueID == taskUniqueID) && IOServices.GetFileName(t.TaskProjectFile).Equals(filename, StringComparison.CurrentCultureIgnoreCase));
            }
        }

        /// <summary>
        /// Matches on task ID, project file name and task name. Two names count as equal when both
        /// are null or empty, so a null name matches an empty one.
        /// </summary>
        public DMPTask GetResourcePoolTask(int taskID, string taskName, string projectFile)
        {
            string filename = IOServices.GetFileName(projectFile);
            lock (this.resourcePoolTasksLock)
            {
                return this.resourcePoolTasks.Find(t => ((t.TaskID == taskID) && IOServices.GetFileName(t.TaskProjectFile).Equals(filename, StringComparison.CurrentCultureIgnoreCase)) && ((t.TaskName == taskName) || (string.IsNullOrEmpty(t.TaskName) && string.IsNullOrEmpty(taskName))));
            }
        }

        /// <summary>
        /// Copy of the resource-pool list made under its lock.
        /// </summary>
        public List<DMPTask> GetResourcePoolTasks()
        {
            List<DMPTask> list;
            lock (this.resourcePoolTasksLock)
            {
                list = new List<DMPTask>(this.resourcePoolTasks);
            }
            return list;
        }

        /// <summary>
        /// First task with the given TaskID, or null; this ignores which project file the task came
        /// from.
        /// </summary>
        public DMPTask GetTaskByID(int taskID)
        {
            lock (this.tasksLock)
            {
                return this.tasks.Find(t => t.TaskID == taskID);
            }
        }

        /// <summary>
        /// First task in list order with the given original unique ID, from any project file.
        /// </summary>
        public DMPTask GetTaskByOriginalUniqueID(int taskOriginalUniqueID)
        {
            lock (this.tasksLock)
            {
                return this.tasks.Find(t => t.TaskOriginalUniqueID == taskOriginalUniqueID);
            }
        }

        /// <summary>
        /// Same search limited to tasks whose TaskProjectFile has the same file name as
        /// projectFile, compared case-insensitively.
        /// </summary>
        public DMPTask GetTaskByOriginalUniqueID(string projectFile, int taskOriginalUniqueID)
        {
            string filename = IOServices.GetFileName(projectFile);
            lock (this.tasksLock)
            {
                return this.tasks.Find(t => (t.TaskOriginalUniqueID == taskOriginalUniqueID) && IOServices.GetFileName(t.TaskProjectFile).Equals(filename, StringComparison.CurrentCultureIgnoreCase));
            }
        }

        /// <summary>
        /// For external tasks the file name is taken from TaskProjectName instead of
        /// TaskProjectFile, so an external task matches the project it points to rather than the
        /// file it sits in.
        /// </summary>
        public DMPTask GetTaskByOriginalUniqueIDAndProject(string projectFile, int taskOriginalUniqueID)
        {
            string filename = IOServices.GetFileName(projectFile);
            lock (this.tasksLock)
            {
                return this.tasks.Find(t => ((t.TaskOriginalUniqueID == taskOriginalUniqueID) && ((t.TaskExternalTask ? IOServices.GetFileName(t.TaskProjectName) : IOServices.GetFileName(t.TaskProjectFile))).Equals(filename, StringComparison.CurrentCultureIgnoreCase)));
            }
        }

        /// <summary>
        /// Same project rule as GetTaskByOriginalUniqueIDAndProject, but keyed on TaskID.
        /// </summary>
        public DMPTask GetTaskByIDAndProject(string projectFile, int taskID)
        {
            string filename = IOServices.GetFileName(projectFile);
            lock (this.tasksLock)
            {
                return this.tasks.Find(t => ((t.TaskID == taskID) && ((t.TaskExternalTask ? IOServices.GetFileName(t.TaskProjectName) : IOServices.GetFileName(t.TaskProjectFile))).Equals(filename, StringComparison.CurrentCultureIgnoreCase)));
            }
        }

        /// <summary>
        /// Builds the tree from a snapshot. The tasks must already be in outline order, because the
        /// tree is built in a single forward scan.
        /// </summary>
        public GeneralTree<DMPTask> GetTaskTree()
        {
            return GetTaskTree(this.Tasks);
        }

        /// <summary>
        /// The root node holds null data and its children are the top-level tasks;
        /// GetTaskListFromTree skips that null root when flattening.
        /// </summary>
        public static GeneralTree<DMPTask> GetTaskTree(List<DMPTask> tasks)
        {
            GeneralTree<DMPTask> tree = new GeneralTree<DMPTask>(null);
            GetTaskTree(tasks, tree, null, 0);
            return tree;
        }

        /// <summary>
        /// New tasks have no stored outline number yet, so one is estimated from their suggested
        /// position among the owning project's tasks, excluding unique ID 0.
        /// </summary>
        private static string GetTaskOutlineNumber(DMPTask task)
        {
            if (task.isNew)
            {
                return CalculateNewTaskOutlineNumber(task.DMP.GetTasks(false), task);
            }
            return task.TaskOutlineNumber;
        }

        /// <summary>
        /// Returns true when task sits under ancestor. A direct parent link by unique ID is
        /// accepted first, except when the ancestor's unique ID is 0. Otherwise both tasks must
        /// share a project name and the ancestor's outline number must be a segment-wise prefix.
        /// Example: "1.2.3" under "1.2" gives true, and "1.20" under "1.2" passes StartsWith but
        /// fails on 20 versus 2. Equal outline numbers also give true.
        /// </summary>
        public static bool isAncestor(DMPTask task, DMPTask ancestor)
        {
            DMPTask task2 = task;
            DMPTask task3 = ancestor;
            if ((task3.TaskUniqueID != 0) && (task2.TaskParentUniqueID == task3.TaskUniqueID))
            {
                return true;
            }
            if (task2.TaskProjectName != task3.TaskProjectName)
            {
                return false;
            }
            string str = GetTaskOutlineNumber(task2);
            string str2 = GetTaskOutlineNumber(task3);
            if (!str.StartsWith(str2))
            {
                return false;
            }
            // StartsWith alone would accept "1.20" for "1.2", so the numbers are split and each
            // segment of the ancestor is compared as an integer.
            char[] separator = outlineNumberSeperator;
            string[] strArray = str.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            char[] chArray2 = outlineNumberSeperator;
            string[] strArray2 = str2.Split(chArray2, StringSplitOptions.RemoveEmptyEntries);
            // A segment that is not an integer makes int.Parse throw; that case is logged and
            // treated as not an ancestor.
            try
            {
                for (int i = 0; i < strArray2.Length; i++)
                {
                    if (int.Parse(strArray[i]) != int.Parse(strArray2[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Logging.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Scans tasks from index, adding each one under parent, or under root when parent is null,
        /// and returns the index of the last task it consumed. A task below the previous sibling
        /// starts a recursive call with that sibling as parent. A task outside parent returns num -
        /// 1, so the caller's loop increment visits it again. Example: 1, 1.1, 1.2, 2 gives root
        /// children 1 and 2, with 1.1 and 1.2 under 1.
        /// </summary>
        private static int GetTaskTree(List<DMPTask> tasks, GeneralTree<DMPTask> root, GeneralTree<DMPTask> parent, int index)
        {
            GeneralTree<DMPTask> node2;
            GeneralTree<DMPTask> node = null;
            int num = index;
            for (; num < tasks.Count; num++)
            {
                node2 = new GeneralTree<DMPTask>(tasks[num]);
                if ((node != null) && isAncestor(node2.Data, node.Data))
                {
                    // The recursion resumes at the current index, adds this task and its siblings
                    // under the previous node, and hands back where it stopped so this loop
                    // continues after them.
                    num = GetTaskTree(tasks, root, node, num);
                }
                else if ((parent != null) && isAncestor(node2.Data, parent.Data))
                {
                    parent.ChildNodes.Add(node2);
                }
                else if (parent == null)
                {
                    root.ChildNodes.Add(node2);
                }
                else
                {
                    // This task belongs to a higher level. Stepping back one index lets the
                    // caller's num++ land on this same task.
                    return (num - 1);
                }
                node = node2;
            }
            return num;
        }

        /// <summary>
        /// Pre-order depth-first walk: each node's task is added before its children, which
        /// reproduces outline order after sibling sorting.
        /// </summary>
        private static void GetTaskListFromTree(GeneralTree<DMPTask> tree, List<DMPTask> tasks)
        {
            foreach (GeneralTree<DMPTask> tree2 in tree.ChildNodes)
            {
                if (tree2.Data != null)
                {
                    tasks.Add(tree2.Data);
                }
                GetTaskListFromTree(tree2, tasks);
            }
        }

        /// <summary>
        /// Sorts the children with TaskComparer through the NGenerics quick sorter, calling
        /// SortAllDescendants on this node and again on every child. Each task therefore stays
        /// under its parent, and only sibling order changes.
        /// </summary>
        private static void SortTaskTree(GeneralTree<DMPTask> tree, string propertyName, ListSortDirection sortDirection)
        {
            tree.SortAllDescendants(new QuickSorter<GeneralTree<DMPTask>>(), new TaskComparer(propertyName, sortDirection));
            foreach (GeneralTree<DMPTask> tree2 in tree.ChildNodes)
            {
                SortTaskTree(tree2, propertyName, sortDirection);
            }
        }

        /// <summary>
        /// With no group items, every task becomes a grouped row at level 1 and no headers are
        /// made. Otherwise grouping starts at group item 0. Header unique IDs start at -1 and are
        /// passed by ref through every level, so each header gets the next lower value: -1, -2, and
        /// so on.
        /// </summary>
        public List<DMPTaskUI> GetGroupedTasks(DataManagerProject DMP, List<DMPTask> tasks, GroupBy group)
        {
            if (group.Groups.Count > 0)
            {
                int headerUniqueID = -1;
                return this.GetGroupedTasks(DMP, tasks, group, group.Groups[0], 1, ref headerUniqueID);
            }
            List<DMPTaskUI> result = new List<DMPTaskUI>(tasks.Count);
            this.AddGrouping(result, tasks, 1);
            return result;
        }

        /// <summary>
        /// Sorts tasks by this group item's SortColumn and then cuts the sorted list into
        /// consecutive runs whose Field value falls in the same interval as the run's first task.
        /// Each run is grouped further by the next group item, or becomes leaf rows, and is then
        /// topped with a header. Because runs are consecutive, one interval forms one group only
        /// when SortColumn orders the tasks by that field.
        /// </summary>
        private List<DMPTaskUI> GetGroupedTasks(DataManagerProject DMP, List<DMPTask> tasks, GroupBy group, GroupItem groupItem, int nextGroupIndex, ref int headerUniqueID)
        {
            List<DMPTaskUI> ungroupedUI;
            List<DMPTask> grouping;
            IComparable valueFirst;
            IComparable value;
            List<DMPTaskUI> list3;
            List<DMPTaskUI> result = new List<DMPTaskUI>();
            // Leaf rows are indented below every header level. For example, two group items with
            // summary tasks shown give 2 + 1 + 1 = 4.
            int groupOutlineLevel = group.Groups.Count + 1;
            if (group.ShowSummaryTasks)
            {
                groupOutlineLevel++;
            }
            GroupItem nextGroupItem = null;
            if (nextGroupIndex < group.Groups.Count)
            {
                nextGroupItem = group.Groups[nextGroupIndex];
            }
            // The static GetSortedTasks sorts the passed list in place with List.Sort, so the
            // caller's tasks list is reordered as well.
            List<DMPTask> list2 = GetSortedTasks(tasks, groupItem.SortColumn, ListSortDirection.Ascending, false);
            if (groupItem.Field != null)
            {
                PropertyInfo property = groupItem.Field.Property;
                if (property != null)
                {
                    grouping = new List<DMPTask>();
                    ungroupedUI = new List<DMPTaskUI>();
                    valueFirst = null;
                    value = null;
                    for (int j = 0; j < list2.Count; j++)
                    {
                        DMPTask task = list2[j];
                        // Summary tasks are skipped unless the grouping asks to show them.
                        if (group.ShowSummaryTasks || !task.TaskSummary)
                        {
                            value = (IComparable)property.GetValue(task, null);
                            // A null valueFirst means no group is open yet, so the first task
                            // opens one at the start of its value's interval.
                            if (valueFirst == null)
                            {
                                grouping = new List<DMPTask>();
                                ungroupedUI = new List<DMPTaskUI>();
                                grouping.Add(task);
                                valueFirst = groupItem.Interval.GetIntervalStart(value);
                            }
                            else if (groupItem.Interval.InInterval(valueFirst, value))
                            {
                                grouping.Add(task);
                            }
                            else
                            {
                                // The value left the current interval. The finished run is
                                // expanded, its header is inserted at the front, the rows are
                                // appended to result, and this task opens the next run.
                                if (nextGroupItem != null)
                                {
                                    ungroupedUI = this.GetGroupedTasks(DMP, grouping, group, nextGroupItem, nextGroupIndex + 1, ref headerUniqueID);
                                }
                                else
                                {
                                    this.AddGrouping(ungroupedUI, grouping, groupOutlineLevel);
                                }
                                // nextGroupIndex is also this level's 1-based depth, so the
                                // header's outline level is 1 for the first group item, 2 for the
                                // second, and so on. headerUniqueID-- gives this header the
                                // current value and lowers it for the next one.
                                this.AddGroupHeader(DMP, groupItem, ungroupedUI, valueFirst, nextGroupIndex, headerUniqueID--);
                                result.AddRange(ungroupedUI);
                                grouping = new List<DMPTask>();
                                ungroupedUI = new List<DMPTaskUI>();
                                grouping.Add(task);
                                valueFirst = groupItem.Interval.GetIntervalStart(value);
                            }
                        }
                    }
                    // The loop only closes a run when a later value breaks it, so the final run is
                    // closed here.
                    if (grouping.Count > 0)
                    {
                        if (nextGroupItem != null)
                        {
                            ungroupedUI = this.GetGroupedTasks(DMP, grouping, group, nextGroupItem, nextGroupIndex + 1, ref headerUniqueID);
                        }
                        else
                        {
                            this.AddGrouping(ungroupedUI, grouping, groupOutlineLevel);
                        }
                        this.AddGroupHeader(DMP, groupItem, ungroupedUI, valueFirst, nextGroupIndex, headerUniqueID--);
                        result.AddRange(ungroupedUI);
                    }
                }
                else
                {
                    // A field without a resolvable property cannot be grouped, so the sorted tasks
                    // become plain leaf rows with no header.
                    this.AddGrouping(result, list2, groupOutlineLevel);
                }
            }
            else
            {
                this.AddGrouping(result, list2, groupOutlineLevel);
            }
            // Descending order is made by reversing the blocks of this level's headers. Inner rows
            // keep their order, except at the innermost level, where leaf rows are reversed as
            // well. Example: [H1, a, b, H2, c] becomes [H2, c, H1, b, a].
            if (groupItem.SortDirection == ListSortDirection.Descending)
            {
                list3 = new List<DMPTaskUI>(result.Count);
                List<DMPTaskUI> list4 = new List<DMPTaskUI>();
                for (int k = result.Count - 1; k >= 0; k--)
                {
                    DMPTaskUI item = result[k];
                    // Only headers belonging to this group item close a block. Headers of nested
                    // levels are moved along with their rows.
                    if ((item.IsGroupHeader && (item.GroupItem == groupItem)))
                    {
                        list4.Insert(0, item);
                        list3.AddRange(list4);
                        list4.Clear();
                    }
                    else if (nextGroupItem == null)
                    {
                        // Innermost level: Add while walking backwards reverses the leaf rows
                        // inside their group.
                        list4.Add(item);
                    }
                    else
                    {
                        // Outer level: inserting at the front keeps the nested headers and rows in
                        // their existing order.
                        list4.Insert(0, item);
                    }
                }
                list3.AddRange(list4);
                return list3;
            }
            return result;
        }

        /// <summary>
        /// Wraps each task in a DMPTaskUI marked as grouped, indented at the given level, and
        /// appends it in list order.
        /// </summary>
        private void AddGrouping(List<DMPTaskUI> result, List<DMPTask> grouping, int groupOutlineLevel)
        {
            foreach (DMPTask task in grouping)
            {
                DMPTaskUI item = new DMPTaskUI(task, false, true, false);
                item.IsGrouped = true;
                item.GroupOutlineLevel = groupOutlineLevel;
                result.Add(item);
            }
        }

        /// <summary>
        /// Builds a synthetic summary task for one group and inserts it at the front of groupingUI.
        /// It is named "&lt;group item&gt; : &lt;interval descriptor&gt;" and rolls up every
        /// non-header row below it. Rows of nested groups are counted once, because their headers
        /// are skipped.
        /// </summary>
        private void AddGroupHeader(DataManagerProject DMP, GroupItem groupItem, List<DMPTaskUI> groupingUI, IComparable value, int groupIndex, int headerUniqueID)
        {
            DMPTask header = new DMPTask();
            header.IsGroupHeader = true;
            header.GroupItem = groupItem;
            header.GroupValue = value;
            header.TaskName = groupItem.ToString() + " : " + groupItem.Interval.GetIntervalDescriptor(value);
            header.TaskOutlineLevel = groupIndex;
            header.TaskUniqueID = headerUniqueID;
            header.DMP = DMP;
            double taskActualCost = 0.0;
            double taskActualOvertimeCost = 0.0;
            double taskRemainingCost = 0.0;
            double taskCost = 0.0;
            double taskActualWork = 0.0;
            double taskWork = 0.0;
            double totalMinutes = 0.0;
            double totalTime = 0.0;
            // Sentinels for the earliest valid start and the latest valid finish; they stay at
            // MaxValue and MinValue when no row has a valid date.
            DateTime date = DateTime.MaxValue;
            DateTime time = DateTime.MinValue;
            foreach (DMPTaskUI groupedUI in groupingUI)
            {
                if (!groupedUI.IsGroupHeader)
                {
                    DMPTask item = groupedUI.DMPT;
                    header.GroupedItems.Add(item);
                    if ((item.TaskStart.isValid && (item.TaskStart.Date < date)))
                    {
                        date = item.TaskStart.Date;
                    }
                    if (item.TaskFinish.isValid && (item.TaskFinish.Date > time))
                    {
                        time = item.TaskFinish.Date;
                    }
                    taskActualCost += item.TaskActualCost;
                    taskRemainingCost += item.TaskRemainingCost;
                    taskCost += item.TaskCost;
                    taskActualOvertimeCost += item.TaskActualOvertimeCost;
                    // Durations and work are summed in minutes. Actual and total duration are kept
                    // separately so the percent complete can be derived below.
                    totalTime += groupedUI.TaskActualDuration.TotalMinutes;
                    totalMinutes += groupedUI.TaskDuration.TotalMinutes;
                    taskActualWork += groupedUI.TaskActualWork.TotalMinutes;
                    taskWork += groupedUI.TaskWork.TotalMinutes;
                }
            }
            // Start and finish are only set when at least one row had a valid date; otherwise the
            // header keeps DMPTask's own defaults.
            if (date != DateTime.MaxValue)
            {
                header.TaskStart = new DMPDateTime(date, DMP);
            }
            if (time != DateTime.MinValue)
            {
                header.TaskFinish = new DMPDateTime(time, DMP);
            }
            header.TaskActualCost = taskActualCost;
            header.TaskActualOvertimeCost = taskActualOvertimeCost;
            header.TaskRemainingCost = taskRemainingCost;
            header.TaskCost = taskCost;
            header.TaskActualWork = DMPDuration.FromTotalMinutes(DMP, taskActualWork);
            header.TaskRemainingWork = DMPDuration.FromTotalMinutes(DMP, taskWork - taskActualWork);
            header.TaskWork = DMPDuration.FromTotalMinutes(DMP, taskWork);
            // The header's duration is the working time between its start and finish on calendar
            // 1, not the sum of the row durations. When that calendar is missing, the duration is
            // left as it is.
            DMPCalendar calendar = DMP.GetCalendar(1);
            if (calendar != null)
            {
                header.TaskDuration = calendar.GetWork(header.TaskStart, header.TaskFinish);
            }
            // Percent complete is actual duration over duration. Example: rows of 480 and 960
            // minutes with 480 and 480 minutes done give 960 / 1440 = 66.67, shown as 67.
            double num8 = 0.0;
            if (totalMinutes > 0.0)
            {
                num8 = (totalTime / totalMinutes) * 100.0;
            }
            header.TaskPercentComplete = Math.Round(num8);
            // Actual and remaining duration split the calendar duration by the unrounded
            // percentage, so together they add up to the header duration.
            header.TaskActualDuration = DMPDuration.FromTotalMinutes(DMP, header.TaskDuration.TotalMinutes * (num8 / 100.0));
            header.TaskRemainingDuration = DMPDuration.FromTotalMinutes(DMP, header.TaskDuration.TotalMinutes - (header.TaskDuration.TotalMinutes * (num8 / 100.0)));
            double num9 = 0.0;
            // Work percent is actual work over work. When there is no work at all, it is 100 only
            // if the duration is fully complete, and 0 otherwise.
            if (taskWork > 0.0)
            {
                num9 = (taskActualWork / taskWork) * 100.0;
            }
            else if (num8 == 100.0)
            {
                num9 = 100.0;
            }
            header.TaskPercentWorkComplete = Math.Round(num9);
            // Any progress sets the actual start to the group start, and exactly 100 percent sets
            // the actual finish to the group finish.
            if (num8 > 0.0)
            {
                header.TaskActualStart = header.TaskStart;
            }
            if (num8 == 100.0)
            {
                header.TaskActualFinish = header.TaskFinish;
            }
            header.TaskSummary = true;
            header.IsGroupHeader = true;
            header.GroupItem = groupItem;
            header.GroupValue = value;
            DMPTaskUI taskUI = new DMPTaskUI(header, false, true, false);
            taskUI.GroupOutlineLevel = groupIndex;
            // Inserting at index 0 places the header directly above the rows it summarizes.
            groupingUI.Insert(0, taskUI);
        }

        /// <summary>
        /// Assignment version of GetGroupedTasks. With no group items, each assignment becomes a
        /// row and no headers are made.
        /// </summary>
        public List<TaskUsageRowItem> GetGroupedTaskAssignments(DataManagerProject DMP, List<DMPAssignment> assignments, GroupBy group)
        {
            if (group.Groups.Count > 0)
            {
                int headerUniqueID = -1;
                return this.GetGroupedTaskAssignments(DMP, assignments, group, group.Groups[0], 1, ref headerUniqueID);
            }
            List<TaskUsageRowItem> result = new List<TaskUsageRowItem>();
            this.AddGrouping(result, assignments, 1);
            return result;
        }

        /// <summary>
        /// Same run-based grouping and descending reversal as the task version. Here the grouped
        /// value is read from the assignment through GetPropertyValue(SortColumn), so the sort
        /// order and the grouped value come from the same column. Assignments with no task are
        /// always included, and summary tasks' assignments are included only when summary tasks are
        /// shown.
        /// </summary>
        private List<TaskUsageRowItem> GetGroupedTaskAssignments(DataManagerProject DMP, List<DMPAssignment> assignments, GroupBy group, GroupItem groupItem, int nextGroupIndex, ref int headerUniqueID)
        {
            List<TaskUsageRowItem> ungroupedUI;
            List<DMPAssignment> grouping;
            IComparable valueFirst;
            IComparable value;
            List<TaskUsageRowItem> list3;
            List<TaskUsageRowItem> result = new List<TaskUsageRowItem>();
            int groupOutlineLevel = group.Groups.Count + 1;
            if (group.ShowSummaryTasks)
            {
                groupOutlineLevel++;
            }
            GroupItem nextGroupItem = null;
            if (nextGroupIndex < group.Groups.Count)
            {
                nextGroupItem = group.Groups[nextGroupIndex];
            }
            // GetSortedAssignments also sorts the passed list in place.
            List<DMPAssignment> list2 = this.GetSortedAssignments(assignments, groupItem.SortColumn, ListSortDirection.Ascending);
            if (groupItem.Field != null)
            {
                grouping = new List<DMPAssignment>();
                ungroupedUI = new List<TaskUsageRowItem>();
                valueFirst = null;
                value = null;
                for (int j = 0; j < list2.Count; j++)
                {
                    DMPAssignment assignment = list2[j];
                    if (group.ShowSummaryTasks || ((assignment.Task == null) || !assignment.Task.TaskSummary))
                    {
                        value = (IComparable)assignment.GetPropertyValue(groupItem.SortColumn);
                        // A null valueFirst means no group is open yet, so this assignment opens
                        // one at the start of its value's interval.
                        if (valueFirst == null)
                        {
                            grouping = new List<DMPAssignment>();
                            grouping.Add(assignment);
                            valueFirst = groupItem.Interval.GetIntervalStart(value);
                        }
                        else if (groupItem.Interval.InInterval(valueFirst, value))
                        {
                            grouping.Add(assignment);
                        }
                        else
                        {
                            // The value left the current interval. The finished run is grouped
                            // further or turned into rows, then topped with a header and appended
                            // to result.
                            if (nextGroupItem != null)
                            {
                                ungroupedUI = this.GetGroupedTaskAssignments(DMP, grouping, group, nextGroupItem, nextGroupIndex + 1, ref headerUniqueID);
                            }
                            else
                            {
                                this.AddGrouping(ungroupedUI, grouping, groupOutlineLevel);
                            }
                            this.AddGroupHeader(DMP, groupItem, ungroupedUI, valueFirst, nextGroupIndex, headerUniqueID--);
                            result.AddRange(ungroupedUI);
                            grouping = new List<DMPAssignment>();
                            ungroupedUI = new List<TaskUsageRowItem>();
                            grouping.Add(assignment);
                            valueFirst = groupItem.Interval.GetIntervalStart(value);
                        }
                    }
                }
                // Closes the final run, which no later value broke.
                if (grouping.Count > 0)
                {
                    if (nextGroupItem != null)
                    {
                        ungroupedUI = this.GetGroupedTaskAssignments(DMP, grouping, group, nextGroupItem, nextGroupIndex + 1, ref headerUniqueID);
                    }
                    else
                    {
                        this.AddGrouping(ungroupedUI, grouping, groupOutlineLevel);
                    }
                    this.AddGroupHeader(DMP, groupItem, ungroupedUI, valueFirst, nextGroupIndex, headerUniqueID--);
                    result.AddRange(ungroupedUI);
                }
            }
            else
            {
                this.AddGrouping(result, list2, groupOutlineLevel);
            }
            // Reverses the blocks of this level's headers as in the task version. Header rows are
            // recognized through their Task, because they carry no Assignment.
            if (groupItem.SortDirection == ListSortDirection.Descending)
            {
                list3 = new List<TaskUsageRowItem>(result.Count);
                List<TaskUsageRowItem> list4 = new List<TaskUsageRowItem>();
                for (int k = result.Count - 1; k >= 0; k--)
                {
                    TaskUsageRowItem item = result[k];
                    if ((item.Task.IsGroupHeader && (item.Task.GroupItem == groupItem)))
                    {
                        list4.Insert(0, item);
                        list3.AddRange(list4);
                        list4.Clear();
                    }
                    else if (nextGroupItem == null)
                    {
                        list4.Add(item);
                    }
                    else
                    {
                        list4.Insert(0, item);
                    }
                }
                list3.AddRange(list4);
                return list3;
            }
            return result;
        }

        /// <summary>
        /// Each row pairs the assignment with a DMPTaskUI for its task; the outline level argument
        /// is not applied to these rows.
        /// </summary>
        private void AddGrouping(List<TaskUsageRowItem> result, List<DMPAssignment> grouping, int groupOutlineLevel)
        {
            foreach (DMPAssignment assignment in grouping)
            {
                TaskUsageRowItem item = new TaskUsageRowItem();
                item.Assignment = assignment;
                item.Task = new DMPTaskUI(assignment.Task);
                result.Add(item);
            }
        }

        /// <summary>
        /// Summary row for a group of assignments. Its start and finish are the earliest start and
        /// latest finish of the assignments, with no validity check. Its cost is the summed cost
        /// and actual cost, and its remaining cost is their difference. The resulting row carries
        /// only a Task and no Assignment.
        /// </summary>
        private void AddGroupHeader(DataManagerProject DMP, GroupItem groupItem, List<TaskUsageRowItem> groupingUI, IComparable value, int groupIndex, int headerUniqueID)
        {
            DMPTask header = new DMPTask();
            header.IsGroupHeader = true;
            header.GroupItem = groupItem;
            header.GroupValue = value;
            header.TaskName = groupItem.ToString() + " : " + groupItem.Interval.GetIntervalDescriptor(value);
            header.TaskOutlineLevel = groupIndex;
            header.TaskUniqueID = headerUniqueID;
            double taskActualCost = 0.0;
            double taskRemainingCost = 0.0;
            double taskCost = 0.0;
            DateTime date = DateTime.MaxValue;
            DateTime time = DateTime.MinValue;
            foreach (TaskUsageRowItem rowItem in groupingUI)
            {
                if (!rowItem.Task.IsGroupHeader)
                {
                    DMPAssignment assignment = rowItem.Assignment;
                    if (assignment.AssignmentStart.Date < date)
                    {
                        date = assignment.AssignmentStart.Date;
                    }
                    if (assignment.AssignmentFinish.Date > time)
                    {
                        time = assignment.AssignmentFinish.Date;
                    }
                    taskActualCost += assignment.AssignmentActualCost;
                    taskCost += assignment.AssignmentCost;
                    // Remaining cost is derived per assignment as cost minus actual cost, rather
                    // than read from a field.
                    taskRemainingCost += assignment.AssignmentCost - assignment.AssignmentActualCost;
                }
            }
            header.TaskStart = new DMPDateTime(date, DMP);
            header.TaskFinish = new DMPDateTime(time, DMP);
            header.TaskActualCost = taskActualCost;
            header.TaskRemainingCost = taskRemainingCost;
            header.TaskCost = taskCost;
            header.TaskSummary = true;
            header.IsGroupHeader = true;
            header.GroupItem = groupItem;
            header.GroupValue = value;
            DMPTaskUI taskUI = new DMPTaskUI(header, false, true, false);
            taskUI.GroupOutlineLevel = groupIndex;
            TaskUsageRowItem item = new TaskUsageRowItem();
            item.Task = taskUI;
            // Inserting at index 0 places the header directly above the rows it summarizes.
            groupingUI.Insert(0, item);
        }

        /// <summary>
        /// Sorts a copy of the tasks that excludes unique ID 0, so the stored list order is
        /// untouched.
        /// </summary>
        public List<DMPTask> GetSortedTasks(string propertyName, ListSortDirection sortDirection, bool maintainOutline)
        {
            List<DMPTask> tasks = this.GetTasks(false);
            return GetSortedTasks(tasks, propertyName, sortDirection, maintainOutline);
        }

        /// <summary>
        /// Returns null for a null list. With maintainOutline, it builds a tree, sorts siblings and
        /// returns a new flattened list. Otherwise it sorts the given list in place by the named
        /// DMPTask property; an unknown name leaves the list as it is. Ties, and sorts by TaskID or
        /// TaskOutlineNumber, fall back to ID order.
        /// </summary>
        public static List<DMPTask> GetSortedTasks(List<DMPTask> tasks, string propertyName, ListSortDirection sortDirection, bool maintainOutline)
        {
            if (tasks == null)
            {
                return null;
            }
            bool sortByID = propertyName.Equals("TaskID") || propertyName.Equals("TaskOutlineNumber");
            if (maintainOutline)
            {
                GeneralTree<DMPTask> tree = GetTaskTree(tasks);
                SortTaskTree(tree, propertyName, sortDirection);
                List<DMPTask> list2 = new List<DMPTask>(tasks.Count);
                GetTaskListFromTree(tree, list2);
                return list2;
            }
            PropertyInfo property = typeof(DMPTask).GetProperty(propertyName);
            if (property != null)
            {
                tasks.Sort(delegate (DMPTask T1, DMPTask T2)
                {
                    int num = 0;
                    if (!sortByID)
                    {
                        IComparable value1 = (IComparable)property.GetValue(T1, null);
                        IComparable value2 = (IComparable)property.GetValue(T2, null);
                        // Null values sort before non-null ones in ascending order, and two nulls
                        // count as equal.
                        if ((value1 != null) && (value2 != null))
                        {
                            num = value1.CompareTo(value2);
                        }
                        else if ((value1 == null) && (value2 == null))
                        {
                            num = 0;
                        }
                        else if (value1 == null)
                        {
                            num = -1;
                        }
                        else
                        {
                            num = 1;
                        }
                    }
                    // The tie-break uses NewSuggestedID for new tasks, which have no real ID yet.
                    // When IDs are still equal, the new task sorts before the existing one in
                    // ascending order.
                    if (num == 0)
                    {
                        int taskID = T1.TaskID;
                        if (T1.isNew)
                        {
                            taskID = T1.NewSuggestedID;
                        }
                        int num3 = T2.TaskID;
                        if (T2.isNew)
                        {
                            num3 = T2.NewSuggestedID;
                        }
                        num = taskID.CompareTo(num3);
                        if ((num == 0) && (T1.isNew || T2.isNew))
                        {
                            num = -T1.isNew.CompareTo(T2.isNew);
                        }
                    }
                    // Descending negates the whole result, including the tie-break, so descending
                    // order is exactly ascending order reversed.
                    if (sortDirection == ListSortDirection.Ascending)
                    {
                        return num;
                    }
                    return -num;
                });
            }
            return tasks;
        }

        /// <summary>
        /// Borrows the outline number of the task at the new task's suggested index, clamped to the
        /// last task. The number is reused when the levels match, and ".1" is appended otherwise.
        /// Example: suggested index 10 among 4 tasks picks index 3; if that task is "4" at a
        /// different level, the result is "4.1". An empty list gives "1".
        /// </summary>
        private static string CalculateNewTaskOutlineNumber(List<DMPTask> tasks, DMPTask task)
        {
            if (tasks.Count == 0)
            {
                return "1";
            }
            DMPTask task2 = tasks[Math.Min(task.NewSuggestedID, tasks.Count - 1)];
            if (task2.TaskOutlineLevel == task.TaskOutlineLevel)
            {
                return task2.TaskOutlineNumber;
            }
            return (task2.TaskOutlineNumber + ".1");
        }

        /// <summary>
        /// Sorts assignments in place. The task property name is first mapped to an assignment
        /// property; if the assignment has no such property, the mapped name is read from each
        /// assignment's Task instead. Returns null for a null list.
        /// </summary>
        public List<DMPAssignment> GetSortedAssignments(List<DMPAssignment> assignments, string propertyName, ListSortDirection sortDirection)
        {
            if (assignments == null)
            {
                return null;
            }
            // TaskID and TaskOutlineNumber skip the value comparison and use task ID order
            // directly.
            bool sortByID = propertyName.Equals("TaskID") || propertyName.Equals("TaskOutlineNumber");
            bool sortByTask = false;
            propertyName = DMPAssignment.MapFromTaskProperty(propertyName);
            PropertyInfo property = typeof(DMPAssignment).GetProperty(propertyName);
            if (property == null)
            {
                sortByTask = true;
                property = typeof(DMPTask).GetProperty(propertyName);
            }
            if (property != null)
            {
                assignments.Sort(delegate(DMPAssignment A1, DMPAssignment A2)
                {
                    int num = 0;
                    if (!sortByID)
                    {
                        IComparable value1;
                        IComparable value2;
                        // An assignment with no Task gives a null value, which sorts first in
                        // ascending order.
                        if (sortByTask)
                        {
                            if (A1.Task != null)
                            {
                                value1 = (IComparable)property.GetValue(A1.Task, null);
                            }
                            else
                            {
                                value1 = null;
                            }
                            if (A2.Task != null)
                            {
                                value2 = (IComparable)property.GetValue(A2.Task, null);
                            }
                            else
                            {
                                value2 = null;
                            }
                        }
                        else
                        {
                            value1 = (IComparable)property.GetValue(A1, null);
                            value2 = (IComparable)property.GetValue(A2, null);
                        }
                        if ((value1 != null) && (value2 != null))
                        {
                            num = value1.CompareTo(value2);
                        }
                        else if ((value1 == null) && (value2 == null))
                        {
                            num = 0;
                        }
                        else if (value1 == null)
                        {
                            num = -1;
                        }
                        else
                        {
                            num = 1;
                        }
                    }
                    // The ID tie-break only applies when both assignments have a task; otherwise
                    // equal values stay tied.
                    if (((num == 0) && (A1.Task != null)) && (A2.Task != null))
                    {
                        int uniqueID = A1.Task.TaskID;
                        if (A1.Task.isNew)
                        {
                            uniqueID = A1.Task.NewSuggestedID;
                        }
                        int num3 = A2.Task.TaskID;
                        if (A2.Task.isNew)
                        {
                            num3 = A2.Task.NewSuggestedID;
                        }
                        num = uniqueID.CompareTo(num3);
                        if ((num == 0) && (A1.Task.isNew || A2.Task.isNew))
                        {
                            num = -A1.Task.isNew.CompareTo(A2.Task.isNew);
                        }
                    }
                    if (sortDirection == ListSortDirection.Ascending)
                    {
                        return num;
                    }
                    return -num;
                });
            }
            return assignments;
        }

        /// <summary>
        /// Tasks with at least one assignment to the given resource unique ID, in list order.
        /// </summary>
        public List<DMPTask> GetTasksByResourceUniqueID(int uniqueID)
        {
            lock (this.tasksLock)
            {
                return this.tasks.FindAll(t => { foreach (DMPAssignment assignment in t.TaskResourceAssignments) if (assignment.ResourceUniqueID == uniqueID) return true; return false; });
            }
        }

        /// <summary>
        /// One entry per predecessor relation, resolved by TaskID through GetTaskByID. A relation
        /// whose ID matches no task adds null, and a null task gives an empty list.
        /// </summary>
        public List<DMPTask> GetPredecessors(DMPTask task)
        {
            List<DMPTask> list = new List<DMPTask>();
            if (task != null)
            {
                foreach (DMPRelation relation in task.TaskPredecessorList)
                {
                    list.Add(this.GetTaskByID(relation.TaskID));
                }
            }
            return list;
        }

        /// <summary>
        /// Mirrors GetPredecessors using the successor relations.
        /// </summary>
        public List<DMPTask> GetSuccessors(DMPTask task)
        {
            List<DMPTask> list = new List<DMPTask>();
            if (task != null)
            {
                foreach (DMPRelation relation in task.TaskSuccessorList)
                {
                    list.Add(this.GetTaskByID(relation.TaskID));
                }
            }
            return list;
        }

        public List<DMPTask> GetMilestoneTasks()
        {
            lock (this.tasksLock)
            {
                return this.tasks.FindAll(t => t.TaskMilestone);
            }
        }

        /// <summary>
        /// Offset added to a transaction's task unique ID to find the matching task in this list.
        /// It is taken from the first non-external task of the given resource. Example: offset 1000
        /// turns transaction task 5 into unique ID 1005. Resource 0, or no such task, gives 0.
        /// </summary>
        public int GetUniqueIDOffset(uint resourceID)
        {
            if (resourceID == 0)
            {
                return 0;
            }
            lock (this.tasksLock)
            {
                DMPTask task = this.tasks.Find(T => !T.TaskExternalTask && (T.TaskResourceID == (int)resourceID));
                if (task == null)
                {
                    return 0;
                }
                return task.SubprojectUniqueIDOffset;
            }
        }

        /// <summary>
        /// Project file for tasks of a resource. Resource 0 and the project's own server resource
        /// use the first task's file, an unknown resource also falls back to the first task's file,
        /// and an empty list gives an empty string.
        /// </summary>
        private string GetProjectFile(DataManagerProject DMP, uint resourceID)
        {
            if ((tasks == null) || (tasks.Count == 0))
            {
                return string.Empty;
            }
            if ((resourceID == 0) || (DMP.GetServerResourceID() == resourceID))
            {
                return tasks[0].TaskProjectFile;
            }

            lock (tasksLock)
            {
                DMPTask task = tasks.Find(T => T.TaskResourceID == (int)resourceID);
                if (task == null) return tasks[0].TaskProjectFile;
                return task.TaskProjectFile;
            }

        }

        /// <summary>
        /// Rebuilds transaction state from scratch: clears every task's transactions and the
        /// orphans, keeps only project task transactions for resources this project contains, and
        /// applies each one. Updates, and details carrying a task unique ID, go to the existing
        /// task at unique ID plus offset. New-task transactions become new DMPTask objects. Returns
        /// only the new tasks that received at least one shown detail.
        /// </summary>
        public List<DMPTask> ProcessTransactions(DataManagerProject DMP, List<LPSTransaction> Transactions, ProjectTransactionHelper transactionSettings)
        {
            this.ResetTransactions();
            DMPTask newTask = new DMPTask();
            List<DMPTask> list = new List<DMPTask>();
            List<LPSTransaction> list2 = null;
            DMPTask task2 = null;
            if ((Transactions != null) && (Transactions.Count != 0))
            {
                list2 = this.FilterProjectTransactions(DMP, Transactions);
            }
            if ((list2 != null) && (list2.Count != 0))
            {
                foreach (LPSTransaction transaction in list2)
                {
                    uint taskUniqueId = transaction.TaskUniqueId;
                    bool flag = false;
                    // Each transaction's resource can belong to a different subproject, so the
                    // offset is looked up per transaction.
                    int uniqueIDOffset = this.GetUniqueIDOffset(transaction.transaction_data.resource_id);
                    // A fresh task is created for every new-task transaction; its project file
                    // comes from the transaction's resource.
                    if (transaction.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_NEW_TASK)
                    {
                        newTask = new DMPTask();
                        newTask.DMP = DMP;

                        newTask.TaskProjectFile = GetProjectFile(DMP, transaction.transaction_data.resource_id);
                        newTask.isNew = true;
                    }
                    else
                    {
                        newTask = null;
                    }
                    // task2 is kept across transactions and only looked up again when the offset
                    // unique ID changes, so consecutive transactions on one task reuse the
                    // previous lookup.
                    if ((transaction.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_UPDATE_TASK) || (taskUniqueId != 0))
                    {
                        if (taskUniqueId == 0)
                        {
                            task2 = null;
                        }
                        else if ((task2 == null) || (task2.TaskUniqueID != (taskUniqueId + uniqueIDOffset)))
                        {
                            task2 = this.GetTask((int)(taskUniqueId + uniqueIDOffset));
                        }
                    }
                    else
                    {
                        task2 = null;
                    }
                    foreach (ServerTransactionDetail detail in transaction.transaction_data.details)
                    {
                        // Details are stamped with the transaction's raw unique ID without the
                        // offset, and that raw ID is what the orphan message below reports.
                        detail.unique_task_id = taskUniqueId;
                        if (task2 != null)
                        {
                            // Finding the task undoes any earlier orphan marking of this
                            // transaction and returns its orphan details to pending.
                            if (this.OrphanTransactions.Contains(transaction))
                            {
                                this.OrphanTransactions.Remove(transaction);
                            }
                            if (detail.status == TD_STATUS.ORPHAN)
                            {
                                detail.status = TD_STATUS.PENDING;
                                detail.error_text = string.Empty;
                            }
                        }
                        // flag records that at least one detail is shown; only then is a new task
                        // returned.
                        if (transactionSettings.ShowDetail(detail))
                        {
                            flag = true;
                            // Updates, and details with a task unique ID on transactions that are
                            // not new-task ones or whose task exists, are routed to the existing
                            // task. A new-task transaction that names an existing task therefore
                            // drops its new task and updates the existing one instead.
                            if ((transaction.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_UPDATE_TASK) || (((task2 != null) || (newTask == null)) && (detail.unique_task_id != 0)))
                            {
                                newTask = null;
                                if (task2 != null)
                                {
                                    task2.SetTransactionDetail(DMP, transaction, detail, transactionSettings.ShowSuggestedValue);
                                    // Applied to the existing task; the orphan handling below is
                                    // skipped for this detail.
                                    continue;
                                }
                                // The task is missing. Error, pending and orphan details make the
                                // transaction an orphan, while details in any other status are
                                // left as they are.
                                if ((task2 == null) && ((detail.status == TD_STATUS.ERROR) || (detail.status == TD_STATUS.PENDING) || (detail.status == TD_STATUS.ORPHAN)))
                                {
                                    // Error details keep their own status and text; only pending
                                    // and orphan details are rewritten with the orphan message.
                                    if (detail.status != TD_STATUS.ERROR)
                                    {
                                        detail.status = TD_STATUS.ORPHAN;
                                        detail.error_text = string.Format("This change is registered on a task that no longer exists in the project file:" + Environment.NewLine + "Original task Unique ID: {0}" + Environment.NewLine + "Recommend to reject this change.", detail.unique_task_id);
                                        Logging.Log("Orphan " + detail.error_text);
                                    }
                                    if (!this.OrphanTransactions.Contains(transaction))
                                    {
                                        this.OrphanTransactions.Add(transaction);
                                    }
                                }
                            }
                            else if ((newTask != null) && (transaction.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_NEW_TASK))
                            {
                                newTask.SetTransactionDetail(DMP, transaction, detail, transactionSettings.ShowSuggestedValue);
                            }
                        }
                    }
                    // Notes follow their own unique ID, which can differ from the transaction's. A
                    // note re-resolves task2, and the new value carries over to later
                    // transactions. A note whose task is not found is dropped and does not mark
                    // the transaction an orphan.
                    if (transaction.transaction_data.notes != null)
                    {
                        foreach (ServerTransactionNote note in transaction.transaction_data.notes)
                        {
                            if ((transaction.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_UPDATE_TASK) || (note.unique_task_id != 0))
                            {
                                if ((task2 == null) || (task2.TaskUniqueID != (note.unique_task_id + uniqueIDOffset)))
                                {
                                    task2 = this.GetTask((int)(note.unique_task_id + uniqueIDOffset));
                                }
                                if (task2 != null)
                                {
                                    task2.SetTransactionNote(note);
                                    continue;
                                }
                            }
                            else if ((newTask != null) && (transaction.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_NEW_TASK))
                            {
                                newTask.SetTransactionNote(note);
                            }
                        }
                    }
                    // Finishes a new task. The parent, predecessor and successor IDs taken from
                    // its changes are shifted by the subproject offset and written back, so later
                    // lookups use IDs from this list.
                    if ((newTask != null) && (transaction.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_NEW_TASK))
                    {
                        newTask.SubprojectUniqueIDOffset = uniqueIDOffset;
                        newTask.TaskResourceID = (int)transaction.transaction_data.resource_id;
                        newTask.SelectChanges(newTask.IsRejected);
                        // The selected value is used when it is an int, and the suggested value
                        // otherwise. Example: parent 12 with offset 1000 becomes 1012.
                        ChangeListDescriptor parent = newTask.changes.Find(CD => CD.PropertyName.Equals("TaskParentUniqueID"));
                        if ((parent != null))
                        {
                            object parentID = null;
                            if (parent.SelectedValue is int)
                            {
                                parentID = parent.SelectedValue;
                            }
                            else
                            {
                                parentID = parent.GetSuggestedValue(true, true);
                            }
                            if ((parentID != null) && (parentID is int) && ((int)parentID != 0))
                            {
                                int parentUniqueID = (int)parentID + uniqueIDOffset;

                                parent.SelectedValue = parentUniqueID;
                                DMPTask parentTask = this.GetTask(parentUniqueID);
                                // Only a parent from the same resource passes on its outline level
                                // offset and records this new task's transaction ID as a child,
                                // without duplicates.
                                if ((parentTask != null) && (parentTask.TaskResourceID == newTask.TaskResourceID))
                                {
                                    newTask.TaskOutlineLevelOffset = parentTask.TaskOutlineLevelOffset;
                                    if (!parentTask.TaskNewChildTasks.Contains((int)newTask.TransactionID))
                                        parentTask.TaskNewChildTasks.Add((int)newTask.TransactionID);
                                }
                            }
                        }
                        // The same shift and offset copy are applied to the predecessor ID; a
                        // matching predecessor overrides the offset taken from the parent.
                        ChangeListDescriptor predecessorID = newTask.changes.Find(CD => CD.PropertyName.Equals("TaskPreTaskUniqueID"));
                        if ((predecessorID != null))
                        {
                            object predID = null;
                            if (predecessorID.SelectedValue is int)
                            {
                                predID = predecessorID.SelectedValue;
                            }
                            else
                            {
                                predID = predecessorID.GetSuggestedValue(true, true);
                            }
                            if ((predID != null) && (predID is int) && ((int)predID != 0))
                            {
                                int predUniqueID = (int)predID + uniqueIDOffset;
                                predecessorID.SelectedValue = predUniqueID;
                                DMPTask predTask = this.GetTask(predUniqueID);
                                if ((predTask != null) && (predTask.TaskResourceID == newTask.TaskResourceID))
                                {
                                    newTask.TaskOutlineLevelOffset = predTask.TaskOutlineLevelOffset;
                                }
                            }
                        }

                        // Applied last, so a matching successor's outline level offset wins over
                        // both the parent's and the predecessor's.
                        ChangeListDescriptor successorID = newTask.changes.Find(CD => CD.PropertyName.Equals("TaskPostTaskUniqueID"));
                        if ((successorID != null))
                        {
                            object succID = null;
                            if (successorID.SelectedValue is int)
                            {
                                succID = successorID.SelectedValue;
                            }
                            else
                            {
                                succID = successorID.GetSuggestedValue(true, true);
                            }
                            if ((succID != null) && (succID is int) && ((int)succID != 0))
                            {
                                int succUniqueID = (int)succID + uniqueIDOffset;
                                successorID.SelectedValue = succUniqueID;
                                DMPTask succTask = this.GetTask(succUniqueID);
                                if ((succTask != null) && (succTask.TaskResourceID == newTask.TaskResourceID))
                                {
                                    newTask.TaskOutlineLevelOffset = succTask.TaskOutlineLevelOffset;
                                }
                            }
                        }

                        if (flag)
                        {
                            list.Add(newTask);
                        }
                    }
                }
            }
            // Second pass for new tasks whose parent is another new task from this batch. Each is
            // attached to that new parent, its outline level is set to the parent's level plus
            // one, and it is removed from the child list of the existing parent it was first
            // attached to.
            foreach (DMPTask task3 in list)
            {
                ChangeListDescriptor descriptor4 = task3.changes.Find(CD => CD.PropertyName.Equals("TaskParentTransactionUniqueID"));
                // Only a nonzero int selection counts; the lookup then matches on the task's
                // TaskParentTransactionUniqueID property against each new task's TransactionID.
                if (descriptor4 != null && descriptor4.SelectedValue is int && ((int)descriptor4.SelectedValue) != 0)
                {
                    DMPTask task5 = list.Find(T => T.TransactionID == task3.TaskParentTransactionUniqueID);
                    if (task5 != null && task5.TaskResourceID == task3.TaskResourceID)
                    {
                        task3.TaskOutlineLevelOffset = task5.TaskOutlineLevelOffset;
                        if (!task5.TaskNewChildTasks.Contains((int)task3.TransactionID))
                        {
                            task5.TaskNewChildTasks.Add((int)task3.TransactionID);
                        }
                        // Recalculate the OutlineLevel based on the offset
                        ChangeListDescriptor outlineLevel = ChangeListDescriptor.GetChange(task3.changes, "TaskOutlineLevel");
                        if (outlineLevel != null)
                        {
                            outlineLevel.SelectedValue = task5.TaskOutlineLevel + 1;
                        }
                        // Remove it from the list of child tasks for the original parent
                        task5 = this.GetTask(task3.TaskParentUniqueID);
                        if (task5 != null)
                        {
                            task5.TaskNewChildTasks.Remove((int)task3.TransactionID);
                        }
                    }
                }

            }
            // list2 is the new list built by FindAll, so clearing it leaves the caller's
            // Transactions intact.
            if (list2 != null)
            {
                list2.Clear();
            }
            return list;
        }

        /// <summary>
        /// Rebuilds transaction state for one task only. Its transactions are cleared, and then
        /// every update transaction whose unique ID plus offset equals the task's unique ID is
        /// applied: each shown detail and all of its notes. New-task and delete transactions and
        /// the orphan list are not touched.
        /// </summary>
        public void ProcessTransactionsForTask(DataManagerProject DMP, DMPTask task, List<LPSTransaction> Transactions, ProjectTransactionHelper transactionSettings)
        {
            if (task == null)
            {
                return;
            }
            task.ClearTransactions();
            List<LPSTransaction> list = null;
            if ((Transactions != null) && (Transactions.Count != 0))
            {
                list = this.FilterProjectTransactions(DMP, Transactions);
            }
            if ((list != null) && (list.Count != 0))
            {
                foreach (LPSTransaction transaction in list)
                {
                    uint taskUniqueId = transaction.TaskUniqueId;
                    int uniqueIDOffset = this.GetUniqueIDOffset(transaction.transaction_data.resource_id);
                    if ((transaction.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_UPDATE_TASK) && (task.TaskUniqueID == (taskUniqueId + uniqueIDOffset)))
                    {
                        foreach (ServerTransactionDetail detail in transaction.transaction_data.details)
                        {
                            detail.unique_task_id = taskUniqueId;
                            if (transactionSettings.ShowDetail(detail))
                            {
                                task.SetTransactionDetail(DMP, transaction, detail, transactionSettings.ShowSuggestedValue);
                            }
                        }
                        if (transaction.transaction_data.notes != null)
                        {
                            foreach (ServerTransactionNote note in transaction.transaction_data.notes)
                            {
                                task.SetTransactionNote(note);
                            }
                        }
                        continue;
                    }
                }
            }
            if (list != null)
            {
                list.Clear();
            }
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift entries that have not been visited yet. A
        /// transaction stays only while at least one of its details is still an orphan or an error.
        /// </summary>
        public void CleanupOrphanList()
        {
            for (int i = this.OrphanTransactions.Count - 1; i >= 0; i--)
            {
                bool flag = true;
                foreach (ServerTransactionDetail detail in this.OrphanTransactions[i].transaction_data.details)
                {
                    if ((detail.status == TD_STATUS.ORPHAN) || (detail.status == TD_STATUS.ERROR))
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    this.OrphanTransactions.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Keeps update, new and delete task transactions whose resource the project contains,
        /// returned as a new list.
        /// </summary>
        private List<LPSTransaction> FilterProjectTransactions(DataManagerProject DMP, List<LPSTransaction> Transactions)
        {
            return Transactions.FindAll(t => (t.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_UPDATE_TASK || t.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_NEW_TASK || t.transaction_data.transaction_type == TRANSACTION_TYPES.PROJECT_DELETE_TASK) && DMP.ContainsResource(t.transaction_data.resource_id));
        }

        /// <summary>
        /// Clears each task's transaction state under the lock, then empties the orphan list.
        /// </summary>
        public void ResetTransactions()
        {
            if (this.tasks == null)
            {
                return;
            }
            lock (this.tasksLock)
            {
                foreach (DMPTask task in this.tasks)
                {
                    task.ClearTransactions();
                }
            }
            this.OrphanTransactions.Clear();
        }

        /// <summary>
        /// Orders tree nodes by a named task property for SortTaskTree, with the same null
        /// ordering, ID tie-break and direction handling as GetSortedTasks.
        /// </summary>
        private class TaskComparer : IComparer<GeneralTree<DMPTask>>
        {
            private string propertyName;
            private ListSortDirection sortDirection;
            private bool sortByID;

            public TaskComparer(string propertyName, ListSortDirection sortDirection)
            {
                this.propertyName = string.Empty;
                this.propertyName = propertyName;
                this.sortDirection = sortDirection;
                // Only TaskID skips the property comparison here; TaskOutlineNumber is compared as
                // an ordinary property value.
                this.sortByID = propertyName.Equals("TaskID");
            }

            public int Compare(GeneralTree<DMPTask> x, GeneralTree<DMPTask> y)
            {
                DMPTask data = x.Data;
                DMPTask task2 = y.Data;
                int num = 0;
                if (!this.sortByID)
                {
                    // The property is looked up on the first task's runtime type on every
                    // comparison. An unknown name leaves num at 0, so the order falls through to
                    // the ID tie-break.
                    PropertyInfo property = data.GetType().GetProperty(this.propertyName);
                    if (property != null)
                    {
                        object obj2 = property.GetValue(data, null);
                        object obj3 = property.GetValue(task2, null);
                        if ((obj2 != null) && (obj3 != null))
                        {
                            // Values that do not implement IComparable count as equal and are
                            // ordered by ID.
                            if (obj2 is IComparable)
                            {
                                num = ((IComparable)obj2).CompareTo(obj3);
                            }
                            else
                            {
                                num = 0;
                            }
                        }
                        else if ((obj2 == null) && (obj3 == null))
                        {
                            num = 0;
                        }
                        else if (obj2 == null)
                        {
                            num = -1;
                        }
                        else
                        {
                            num = 1;
                        }
                    }
                }
                // New tasks compare by NewSuggestedID, and on a tie the new task comes before the
                // existing one in ascending order.
                if (num == 0)
                {
                    int taskID = data.TaskID;
                    if (data.isNew)
                    {
                        taskID = data.NewSuggestedID;
                    }
                    int num3 = task2.TaskID;
                    if (task2.isNew)
                    {
                        num3 = task2.NewSuggestedID;
                    }
                    num = taskID.CompareTo(num3);
                    if ((num == 0) && (data.isNew || task2.isNew))
                    {
                        num = -data.isNew.CompareTo(task2.isNew);
                    }
                }
                if (this.sortDirection == ListSortDirection.Ascending)
                {
                    return num;
                }
                return -num;
            }
        }
    }
}
