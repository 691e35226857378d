/*
 * Builds a fixed set of task and resource table layouts and serves lookups over it. Each layout is
 * a named, numbered DMPTable whose columns pair an MPXJ TaskField or ResourceField with a string
 * name. The static column arrays are created once for the type. Each instance's field initializers
 * wrap every array in a fresh List for its own DMPTable, and the constructor copies those tables
 * into the public TaskTables and ResourceTables lists. Lookups by name, by ID or through the
 * default-table names scan those lists and return null when nothing matches, and RemoveTable drops
 * a table from the list its type selects.
 */
using System;
using System.Collections.Generic;
using net.sf.mpxj;

namespace DashBoard
{
    public class DMPTableData
    {
        /// <summary>
        /// Public and writable, so a caller may replace it or set it to null; the name and ID
        /// lookups check for null before scanning. After construction it holds the task layouts in
        /// declaration order: Cost, Entry, Hyperlink, Schedule, Summary, Tracking, Usage, Variance,
        /// Work, Delay.
        /// </summary>
        public List<DMPTable> TaskTables;
        /// <summary>
        /// The resource layouts use IDs 255 to 260, which overlap the task IDs. An ID therefore
        /// identifies a table only together with the list it came from.
        /// </summary>
        public List<DMPTable> ResourceTables;

        /// <summary>
        /// Get the table with the matching task table name.
        /// </summary>
        public DMPTable GetTaskTable(string name)
        {
            // A null list gives the same null result as a name that matches nothing, rather than
            // an exception.
            if (TaskTables == null)
                return null;
            foreach (DMPTable table in TaskTables)
            {
                // The match ignores case under the current culture, and the first match in list
                // order wins, so "entry" finds the Entry table. A null name matches nothing, so
                // the method returns null.
                if (table.Name.Equals(name,StringComparison.CurrentCultureIgnoreCase))
                    return table;
            }
            return null;
        }

        /// <summary>
        /// Get the table with the matching task table id.
        /// </summary>
        public DMPTable GetTaskTable(int id)
        {
            if (TaskTables == null)
                return null;
            foreach (DMPTable table in TaskTables)
            {
                // IDs are compared exactly. GetTaskTable(1) returns Entry and GetTaskTable(255)
                // returns Cost, while an ID that no table carries, such as 0, returns null.
                if (table.ID == id)
                    return table;
            }
            return null;
        }

        public DMPTable GetDefaultTaskTable()
        {
            if (DefaultTaskTable == null)
                return null;
            // This uses ==, which is ordinal and case-sensitive, unlike GetTaskTable(string): a
            // default of "entry" would not find the "Entry" table. List.Find returns the first
            // match or null, so the result is also null once the Entry table has been taken out
            // through RemoveTable.
            return TaskTables.Find(delegate(DMPTable table) { return table.Name == DefaultTaskTable; });
        }

        /// <summary>
        /// Get the table with the matching resource table name.
        /// </summary>
        public DMPTable GetResourceTable(string name)
        {
            if (ResourceTables == null)
                return null;
            foreach (DMPTable table in ResourceTables)
            {
                // The match is case-insensitive and the first match wins, the same as the task
                // lookup by name.
                if (table.Name.Equals(name,StringComparison.CurrentCultureIgnoreCase))
                    return table;
            }
            return null;
        }

        /// <summary>
        /// Get the table with the matching resource table id.
        /// </summary>
        public DMPTable GetResourceTable(int id)
        {
            if (ResourceTables == null)
                return null;
            foreach (DMPTable table in ResourceTables)
            {
                // GetResourceTable(256) returns the resource Entry table, whereas
                // GetTaskTable(256) returns the task Hyperlink table.
                if (table.ID == id)
                    return table;
            }
            return null;
        }
        public DMPTable GetDefaultResourceTable()
        {
            if (DefaultResourceTable == null)
                return null;
            // The same ordinal, case-sensitive match as GetDefaultTaskTable, applied to the
            // resource list.
            return ResourceTables.Find(delegate(DMPTable table) { return table.Name == DefaultResourceTable; });
        }

        /// <summary>
        /// An instance field initializer may refer only to static members, which is why every
        /// column array below is static. The static arrays are created when the type is first used,
        /// before any instance initializer runs, so their later position in the file does not
        /// matter. Each table receives its own List built from its array, so adding or removing
        /// columns in a table's list leaves the static array unchanged.
        /// </summary>
        DMPTable[] taskTables = new DMPTable[]
        {
            new DMPTable(DMPTable.TableType.TASKTABLE, "Cost", 255, new List<DMPColumn>(taskCostColumns)),
            new DMPTable(DMPTable.TableType.TASKTABLE, "Entry", 1, new List<DMPColumn>(taskEntryColumns)),
            new DMPTable(DMPTable.TableType.TASKTABLE, "Hyperlink", 256, new List<DMPColumn>(taskHyperlinkColumns)),
            new DMPTable(DMPTable.TableType.TASKTABLE, "Schedule", 257, new List<DMPColumn>(taskScheduleColumns)),
            new DMPTable(DMPTable.TableType.TASKTABLE, "Summary", 258, new List<DMPColumn>(taskSummaryColumns)),
            new DMPTable(DMPTable.TableType.TASKTABLE, "Tracking", 259, new List<DMPColumn>(taskTrackingColumns)),
            new DMPTable(DMPTable.TableType.TASKTABLE, "Usage", 260, new List<DMPColumn>(taskUsageColumns)),
            new DMPTable(DMPTable.TableType.TASKTABLE, "Variance", 261, new List<DMPColumn>(taskVarianceColumns)),
            new DMPTable(DMPTable.TableType.TASKTABLE, "Work", 262, new List<DMPColumn>(taskWorkColumns)),
            new DMPTable(DMPTable.TableType.TASKTABLE, "Delay", 263, new List<DMPColumn>(taskDelayColumns)),

        };

        /// <summary>
        /// There is no Schedule, Tracking, Variance or Delay layout for resources, and Entry here
        /// is 256 rather than 1.
        /// </summary>
        DMPTable[] resourceTables = new DMPTable[]
        {
            new DMPTable(DMPTable.TableType.RESOURCETABLE, "Cost", 255, new List<DMPColumn>(resourceCostColumns)),
            new DMPTable(DMPTable.TableType.RESOURCETABLE, "Entry", 256, new List<DMPColumn>(resourceEntryColumns)),
            new DMPTable(DMPTable.TableType.RESOURCETABLE, "Hyperlink", 257, new List<DMPColumn>(resourceHyperlinkColumns)),
            new DMPTable(DMPTable.TableType.RESOURCETABLE, "Summary", 258, new List<DMPColumn>(resourceSummaryColumns)),
            new DMPTable(DMPTable.TableType.RESOURCETABLE, "Usage", 259, new List<DMPColumn>(resourceUsageColumns)),
            new DMPTable(DMPTable.TableType.RESOURCETABLE, "Work", 260, new List<DMPColumn>(resourceWorkColumns)),
        };

        // for now default to the entry table.
        public string DefaultTaskTable = "Entry";
        /// <summary>
        /// Setting this to null, or to a name that no resource table carries with exactly the same
        /// case, makes GetDefaultResourceTable return null.
        /// </summary>
        public string DefaultResourceTable = "Entry";

        /// <summary>
        /// The field initializers have already filled taskTables and resourceTables by this point.
        /// Lists are used rather than the arrays because RemoveTable has to shrink them.
        /// </summary>
        public DMPTableData()
        {
            TaskTables = new List<DMPTable>(taskTables);
            ResourceTables = new List<DMPTable>(resourceTables);
        }

        /// <summary>
        /// The table's TypeOfTable picks the list, not the list the table was taken from.
        /// List.Remove drops only the first equal element and does nothing when none is found or
        /// when the type is neither task nor resource. A null argument throws when TypeOfTable is
        /// read.
        /// </summary>
        public void RemoveTable(DMPTable dmpTable)
        {
            if (dmpTable.TypeOfTable == DMPTable.TableType.TASKTABLE)
                TaskTables.Remove(dmpTable);
            else if (dmpTable.TypeOfTable == DMPTable.TableType.RESOURCETABLE)
                ResourceTables.Remove(dmpTable);
        }

        /// <summary>
        /// Each mapping pairs an MPXJ field with a string name, and the columns keep this array
        /// order when copied into a table's list. Every layout below starts with the ID field and
        /// includes NAME within its first three columns. This one has 8 columns.
        /// </summary>
        static DMPColumn[] taskEntryColumns = new DMPColumn[]
        {
				new DMPColumn(null, new DMPColumnMapping(TaskField.ID, "TaskID")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.INDICATORS, "TaskIndicators")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.NAME, "TaskName")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.DURATION, "TaskDuration")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.START, "TaskStart")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.FINISH, "TaskFinish")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.PREDECESSORS, "TaskPredecessorList")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.RESOURCE_NAMES, "TaskResourceAssignments"))
        };

        /// <summary>
        /// Starts from FIXED_COST and FIXED_COST_ACCRUAL rather than a total cost; that total
        /// appears only in the Summary layout as COST.
        /// </summary>
        static DMPColumn[] taskCostColumns = new DMPColumn[]
        {
				new DMPColumn(null, new DMPColumnMapping(TaskField.ID, "TaskID")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.NAME, "TaskName")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.FIXED_COST, "TaskFixedCost")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.FIXED_COST_ACCRUAL, "TaskFixedCostAccrual")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.BASELINE_COST, "TaskBaselineCost")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.COST_VARIANCE, "TaskCostVariance")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.ACTUAL_COST, "TaskActualCost")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.REMAINING_COST, "TaskRemainingCost"))
        };

        static DMPColumn[] taskHyperlinkColumns = new DMPColumn[]
        {
				new DMPColumn(null, new DMPColumnMapping(TaskField.ID, "TaskID")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.INDICATORS, "TaskIndicators")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.NAME, "TaskName")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.HYPERLINK, "TaskHyperlink")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.HYPERLINK_ADDRESS, "TaskHyperlinkAddress")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.HYPERLINK_SUBADDRESS, "TaskHyperlinkSubAddress"))
        };

        static DMPColumn[] taskScheduleColumns = new DMPColumn[]
        {
				new DMPColumn(null, new DMPColumnMapping(TaskField.ID, "TaskID")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.NAME, "TaskName")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.START, "TaskStart")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.FINISH, "TaskFinish")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.LATE_START, "TaskLateStart")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.LATE_FINISH, "TaskLateFinish")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.FREE_SLACK, "TaskFreeSlack")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.TOTAL_SLACK, "TaskTotalSlack"))
        };

        /// <summary>
        /// Summary has 9 columns: Entry's duration, dates and predecessors plus PERCENT_COMPLETE,
        /// COST and WORK, without indicators or resource names.
        /// </summary>
        static DMPColumn[] taskSummaryColumns = new DMPColumn[]
        {
				new DMPColumn(null, new DMPColumnMapping(TaskField.ID, "TaskID")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.NAME, "TaskName")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.DURATION, "TaskDuration")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.START, "TaskStart")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.FINISH, "TaskFinish")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.PERCENT_COMPLETE, "TaskPercentComplete")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.PREDECESSORS, "TaskPredecessorList")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.COST, "TaskCost")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.WORK, "TaskWork"))
        };

        static DMPColumn[] taskTrackingColumns = new DMPColumn[]
        {
				new DMPColumn(null, new DMPColumnMapping(TaskField.ID, "TaskID")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.NAME, "TaskName")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.ACTUAL_START, "TaskActualStart")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.ACTUAL_FINISH, "TaskActualFinish")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.PERCENT_COMPLETE, "TaskPercentComplete")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.ACTUAL_DURATION, "TaskActualDuration")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.REMAINING_DURATION, "TaskRemainingDuration")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.ACTUAL_COST, "TaskActualCost")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.ACTUAL_WORK, "TaskActualWork"))
        };

        /// <summary>
        /// The 7 columns here are ID, INDICATORS, NAME, then WORK ahead of DURATION, START and
        /// FINISH.
        /// </summary>
        static DMPColumn[] taskUsageColumns = new DMPColumn[]
        {
				new DMPColumn(null, new DMPColumnMapping(TaskField.ID, "TaskID")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.INDICATORS, "TaskIndicators")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.NAME, "TaskName")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.WORK, "TaskWork")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.DURATION, "TaskDuration")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.START, "TaskStart")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.FINISH, "TaskFinish"))
        };

        static DMPColumn[] taskVarianceColumns = new DMPColumn[]
        {
				new DMPColumn(null, new DMPColumnMapping(TaskField.ID, "TaskID")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.NAME, "TaskName")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.START, "TaskStart")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.FINISH, "TaskFinish")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.BASELINE_START, "TaskBaselineStart")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.BASELINE_FINISH, "TaskBaselineFinish")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.START_VARIANCE, "TaskStartVariance")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.FINISH_VARIANCE, "TaskFinishVariance"))
        };

        static DMPColumn[] taskWorkColumns = new DMPColumn[]
        {
				new DMPColumn(null, new DMPColumnMapping(TaskField.ID, "TaskID")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.NAME, "TaskName")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.WORK, "TaskWork")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.BASELINE_WORK, "TaskBaselineWork")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.WORK_VARIANCE, "TaskWorkVariance")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.ACTUAL_WORK, "TaskActualWork")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.REMAINING_WORK, "TaskRemainingWork")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.PERCENT_WORK_COMPLETE, "TaskPercentWorkComplete"))
        };

        /// <summary>
        /// Delay is the Entry layout with LEVELING_DELAY inserted after NAME, giving 9 columns in
        /// place of 8.
        /// </summary>
        static DMPColumn[] taskDelayColumns = new DMPColumn[]
        {
				new DMPColumn(null, new DMPColumnMapping(TaskField.ID, "TaskID")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.INDICATORS, "TaskIndicators")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.NAME, "TaskName")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.LEVELING_DELAY, "TaskLevelingDelay")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.DURATION, "TaskDuration")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.START, "TaskStart")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.FINISH, "TaskFinish")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.PREDECESSORS, "TaskPredecessorList")),
				new DMPColumn(null, new DMPColumnMapping(TaskField.RESOURCE_NAMES, "TaskResourceAssignments"))
        };


        /// <summary>
        /// At 14 columns this is the widest layout. Some string names do not simply repeat the
        /// field name, for example BASE_CALENDAR paired with "ResourceCalendar", so the string
        /// cannot be rebuilt from the field.
        /// </summary>
        static DMPColumn[] resourceEntryColumns = new DMPColumn[]
		{
				new DMPColumn(null, new DMPColumnMapping(ResourceField.ID, "ResourceID")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.INDICATORS, "ResourceIndicators")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.NAME, "ResourceName")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.TYPE, "ResourceType")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.MATERIAL_LABEL, "ResourceMaterialLabel")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.INITIALS, "ResourceInitials")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.GROUP, "ResourceGroup")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.MAX_UNITS, "ResourceMaxUnits")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.STANDARD_RATE, "ResourceStandardRate")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.OVERTIME_RATE, "ResourceOvertimeRate")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.COST_PER_USE, "ResourceCostPerUse")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.ACCRUE_AT, "ResourceAccrueAt")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.BASE_CALENDAR, "ResourceCalendar")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.CODE, "ResourceCode"))
        };

        /// <summary>
        /// Unlike the task Cost layout, this one starts from the total COST and has no fixed-cost
        /// columns, for 7 columns in all.
        /// </summary>
        static DMPColumn[] resourceCostColumns = new DMPColumn[]
		{
				new DMPColumn(null, new DMPColumnMapping(ResourceField.ID, "ResourceID")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.NAME, "ResourceName")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.COST, "ResourceCost")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.BASELINE_COST, "ResourceBaselineCost")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.COST_VARIANCE, "ResourceCostVariance")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.ACTUAL_COST, "ResourceActualCost")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.REMAINING_COST, "ResourceRemainingCost"))
        };

        static DMPColumn[] resourceHyperlinkColumns = new DMPColumn[]
		{
				new DMPColumn(null, new DMPColumnMapping(ResourceField.ID, "ResourceID")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.INDICATORS, "ResourceIndicators")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.NAME, "ResourceName")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.HYPERLINK, "ResourceHyperlink")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.HYPERLINK_ADDRESS, "ResourceHyperlinkAddress")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.HYPERLINK_SUBADDRESS, "ResourceHyperlinkSubAddress"))
        };

        /// <summary>
        /// PEAK is paired with "ResourcePeakUnits", so here too the name is not built from the
        /// field.
        /// </summary>
        static DMPColumn[] resourceSummaryColumns = new DMPColumn[]
		{
				new DMPColumn(null, new DMPColumnMapping(ResourceField.ID, "ResourceID")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.NAME, "ResourceName")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.GROUP, "ResourceGroup")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.MAX_UNITS, "ResourceMaxUnits")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.PEAK, "ResourcePeakUnits")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.STANDARD_RATE, "ResourceStandardRate")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.OVERTIME_RATE, "ResourceOvertimeRate")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.COST, "ResourceCost")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.WORK, "ResourceWork"))
        };

        /// <summary>
        /// The smallest layout, at 5 columns, and the only one in which OVERTIME_WORK comes before
        /// WORK.
        /// </summary>
        static DMPColumn[] resourceUsageColumns = new DMPColumn[]
		{
				new DMPColumn(null, new DMPColumnMapping(ResourceField.ID, "ResourceID")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.INDICATORS, "ResourceIndicators")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.NAME, "ResourceName")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.OVERTIME_WORK, "ResourceOvertimeWork")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.WORK, "ResourceWork"))
        };

        /// <summary>
        /// This layout has 9 columns, running from PERCENT_WORK_COMPLETE and WORK through baseline,
        /// variance, actual and remaining work.
        /// </summary>
        static DMPColumn[] resourceWorkColumns = new DMPColumn[]
		{
				new DMPColumn(null, new DMPColumnMapping(ResourceField.ID, "ResourceID")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.NAME, "ResourceName")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.PERCENT_WORK_COMPLETE, "ResourcePercentWorkComplete")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.WORK, "ResourceWork")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.OVERTIME_WORK, "ResourceOvertimeWork")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.BASELINE_WORK, "ResourceBaselineWork")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.WORK_VARIANCE, "ResourceWorkVariance")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.ACTUAL_WORK, "ResourceActualWork")),
				new DMPColumn(null, new DMPColumnMapping(ResourceField.REMAINING_WORK, "ResourceRemainingWork"))
        };
    }
}
