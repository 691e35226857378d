/*
 * Keeps the program-wide lists of project view settings: filters, alarms, custom color rules, task
 * and resource grouping schemes, and several sets of Gantt bar styles. All of this state is static
 * and shared by every caller. Most properties seed built-in defaults on first read, and each
 * Add...Defaults method leaves a list alone once it holds anything, so defaults only fill empty
 * lists. Store flattens the lists into an ArrayList as a type-name header, a tag before each
 * item's data, and a closing ENDLIST tag. Restore walks that layout back into the same lists and
 * then seeds whatever is still empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
	/// <summary>
	/// Every field here is static, so all instances and all callers share one set of lists. An
	/// instance carries no state of its own and exists only so Store and Restore can be called on
	/// it.
	/// </summary>
	public class ProjectOrganizer
	{
		/// <summary>
		/// Tags that Store writes in front of each stored item and that Restore switches on to
		/// choose which type to rebuild and which list receives it. A tag and the item data after
		/// it must stay paired, because the item's own Restore consumes only its data and returns
		/// the index of the next tag.
		/// </summary>
		private enum StoreEnumerations
		{
			PROJECTFILTER,
			PROJECTALARM,
			PROJECTCUSTOMCOLORRULES,
			PROJECTTASKGROUP,
			PROJECTRESOURCEGROUP,
			PROJECTGANTTBARSTYLES,
			/// <summary>
			/// Marks the end of the stored block. Its value of 1000 keeps it apart from the item
			/// tags, which take the implicit values 0 to 5. Reaching it is the only way Restore's
			/// loop returns once the header has matched.
			/// </summary>
			ENDLIST=1000,
		}
		

		/// <summary>
		/// Reading this runs AddAllDefaults, so the first read seeds filters, alarms, groups and
		/// four Gantt style sets together, not just filters. The live list is returned, not a copy,
		/// so callers that add, remove or edit entries change what GetProjectFilter searches and
		/// what Store writes next.
		/// </summary>
		public static ArrayList Filters{
			get{
				AddAllDefaults();
				return filters;
			}
		}
		/// <summary>
		/// Holds ProjectFilter objects only. GetProjectFilter and Store read it with typed foreach
		/// loops, which cast each entry, so an object of another type here would throw
		/// InvalidCastException there.
		/// </summary>
		private static ArrayList filters = new ArrayList();


		/// <summary>
		/// Same seeding and live-list rules as Filters. GetProjectAlarm and both SetupAlarms
		/// overloads work on this same list, so changes made through any of them are visible to the
		/// others.
		/// </summary>
		public static ArrayList Alarms{
			get{
				AddAllDefaults();
				return alarms;
			}
		}
		/// <summary>
		/// Holds ProjectTaskAlarm objects. The typed foreach loops in GetProjectAlarm and Store
		/// cast each entry as they read it.
		/// </summary>
		private static ArrayList alarms = new ArrayList();

		/// <summary>
		/// Unlike the other list properties, this getter seeds nothing. The two built-in color
		/// rules come only from AddColorRuleDefaults, which in this file only Restore calls, on
		/// reaching ENDLIST. Until then the list can be empty, and Store then writes no color rules
		/// at all.
		/// </summary>
		public static List<CustomColorRule> CustomColorRules{
			get{
				return customColorRules;
			}
		}
		/// <summary>
		/// Filled either by Restore, which appends each stored rule, or by AddColorRuleDefaults
		/// while it is still empty.
		/// </summary>
		private static List<CustomColorRule> customColorRules	 = new List<CustomColorRule>();



		/// <summary>
		/// Seeds only this main style set, not the tracking, detail or leveling sets. It returns
		/// the live list. Of all the Gantt style sets, this is the only one that Store writes and
		/// Restore refills.
		/// </summary>
		public static List<GanttBarStyleItem> GanttBarStyles{
			get{
				AddGanttBarStyleDefaults();
				return ganttBarStyles;
			}
		}
		
		/// <summary>
		/// Restore appends stored styles here, and AddGanttBarStyleDefaults fills it only while it
		/// is empty. After a Restore into an empty list, it therefore holds only the stored styles.
		/// If GanttBarStyles or AddAllDefaults ran first, the stored styles land after the seeded
		/// ones.
		/// </summary>
		private static List<GanttBarStyleItem> ganttBarStyles = new List<GanttBarStyleItem>();

		/// <summary>
		/// Returns a new List on each read. The List&lt;T&gt; copy constructor copies references,
		/// so a caller can add, remove or reorder entries without touching the stored set. Changing
		/// a property of one of the items, however, changes the shared object that later reads also
		/// return.
		/// </summary>
		public static List<GanttBarStyleItem> DefaultGanttBarStyles{
			get{
				AddDefaultGanttBarStyleDefaults();
				return new List<GanttBarStyleItem>(defaultGanttBarStyles);
			}
		}
		/// <summary>
		/// Holds a second, separately built copy of the same fourteen styles that
		/// AddGanttBarStyleDefaults creates, in the same order and with the same arguments. Edits
		/// made to items in the main set therefore do not reach these objects. It is filled only
		/// under ganttBarStyleDefaultsLock.
		/// </summary>
		private static List<GanttBarStyleItem> defaultGanttBarStyles = new List<GanttBarStyleItem>();

		/// <summary>
		/// Uses the same copy-on-read rule as DefaultGanttBarStyles. The underlying set is built
		/// once by AddTrackingGanttBarStyleDefaults, which AddAllDefaults also runs.
		/// </summary>
		public static List<GanttBarStyleItem> TrackingGanttBarStyles{
			get{
				AddTrackingGanttBarStyleDefaults();
				return new List<GanttBarStyleItem>(trackingGanttBarStyles);
			}
		}
		
		private static List<GanttBarStyleItem> trackingGanttBarStyles = new List<GanttBarStyleItem>();
		
		/// <summary>
		/// Returns a copy of the detail set. That set separates critical and non-critical bars with
		/// full frames and adds Slack and Slippage bars.
		/// </summary>
		public static List<GanttBarStyleItem> DetailGanttBarStyles{
			get{
				AddDetailGanttBarStyleDefaults();
				return new List<GanttBarStyleItem>(detailGanttBarStyles);
			}
		}
		
		private static List<GanttBarStyleItem> detailGanttBarStyles = new List<GanttBarStyleItem>();
		
		/// <summary>
		/// Returns a copy of the leveling set. That set adds Preleveled, Delay and Slack bars to
		/// the usual task, milestone and summary styles.
		/// </summary>
		public static List<GanttBarStyleItem> LevelingGanttBarStyles{
			get{
				AddLevelingGanttBarStyleDefaults();
				return new List<GanttBarStyleItem>(levelingGanttBarStyles);
			}
		}
		
		private static List<GanttBarStyleItem> levelingGanttBarStyles = new List<GanttBarStyleItem>();
		

		/// <summary>
		/// Returns the live list of task grouping schemes. When only the built-in entries are
		/// present, index 0 is the read-only No Group scheme, which is also the entry
		/// GetProjectTaskGroup falls back to.
		/// </summary>
		public static ArrayList TaskGroups{
			get{
				AddAllDefaults();
				return taskGroups;
			}
		}
		private static ArrayList taskGroups = new ArrayList();


		/// <summary>
		/// Returns the live list of resource grouping schemes. AddGroupByDefaults can insert a
		/// Resource Name scheme at index 1 into a list that came from Restore, which shifts every
		/// later entry up by one.
		/// </summary>
		public static ArrayList ResourceGroups{
			get{
				AddAllDefaults();
				return resourceGroups;
			}
		}
		private static ArrayList resourceGroups = new ArrayList();
		
		/// <summary>
		/// Builds a new ArrayList on each read, with the task groups first and the resource groups
		/// after them. Adding to it changes neither source list, but the entries are the same
		/// GroupBy objects. With only the built-in groups, there are 9 task schemes and 6 resource
		/// schemes, so the result has 15 entries and the resource No Group sits at index 9.
		/// </summary>
		public static ArrayList AllGroups{
			get{
				AddAllDefaults();
				ArrayList allGroups = new ArrayList(taskGroups);
				allGroups.AddRange(resourceGroups);
				return allGroups;
			}
		}

		/// <summary>
		/// Sets up nothing, because all the state it works with is static and already initialised.
		/// </summary>
		public ProjectOrganizer()
		{
		}

		/// <summary>
		/// Seeds six filters, and only when the list is empty, so a restored or edited list is
		/// never extended. The first filter is built from the ...Factory settings and is locked.
		/// Each later one is copied from it with the ProjectFilter copy constructor and then
		/// overrides just the fields that set it apart. Order matters: GetProjectFilter falls back
		/// to index 0, which is this locked baseline when seeding ran before any Restore.
		/// </summary>
		static public void AddFiltersDefaults()
		{
			if(filters.Count>0)
				return;
			
			// Every other built-in filter starts as a copy of this one. Any field they leave
			// untouched therefore keeps the value read from the factory settings here.
			ProjectFilter defaultProjectFilter;
			defaultProjectFilter = new ProjectFilter();
			defaultProjectFilter.FilterName = "Default (no filtering)";
			defaultProjectFilter.ShowOnlyMilestones = Properties.Settings.Default.ShowOnlyMilestonesFactory;
			defaultProjectFilter.FilterOnResources = Properties.Settings.Default.FilterOnResourcesFactory;
			// The baseline starts with no resources selected.
			defaultProjectFilter.ResourcesFilter.Clear();
			defaultProjectFilter.RegexFilterOnTaskName = Properties.Settings.Default.RegexTaskNameFilterFactory;
			defaultProjectFilter.FilterOnTaskName = Properties.Settings.Default.FilterOnTaskNameFactory;
			defaultProjectFilter.TaskNameFilter = Properties.Settings.Default.TaskNameFilterFactory;
			defaultProjectFilter.CompletedTasks = Properties.Settings.Default.ShowCompletedTasksFactory;
			defaultProjectFilter.LateTasks = Properties.Settings.Default.ShowLateTasksFactory;
			defaultProjectFilter.FutureTasks = Properties.Settings.Default.ShowFutureTasksFactory;
			defaultProjectFilter.InProgressTasks = Properties.Settings.Default.ShowInProgressTasksFactory;
			defaultProjectFilter.SiblingTasks = Properties.Settings.Default.IncludeSiblingTasksFactory;
			defaultProjectFilter.ParentTasks = Properties.Settings.Default.IncludeParentTasksFactory;
			defaultProjectFilter.ChildTasks = Properties.Settings.Default.IncludeChildTasksFactory;
			// The copies below set both flags back explicitly, so none of them relies on how the
			// copy constructor treats these two fields.
			defaultProjectFilter.isEditable = false;
			defaultProjectFilter.isReadOnly = true;
			filters.Add(defaultProjectFilter);
			
			ProjectFilter todoProjectFilter;
			// "To Do" leaves out completed tasks, keeps the project outline and sorts by the
			// TaskStart column.
			todoProjectFilter = new ProjectFilter(defaultProjectFilter);
			todoProjectFilter.CompletedTasks = false;
			
			todoProjectFilter.FilterName = "To Do";
			
			todoProjectFilter.CompletedTasks = false;
			todoProjectFilter.KeepProjectOutline = true;
			
			todoProjectFilter.PrependParentTaskName = false;
			
			// SortColumn is a column name given as a string, so it has to match a column known to
			// the code that sorts filtered tasks.
			todoProjectFilter.SortByColumn = true;
			todoProjectFilter.SortColumn = "TaskStart";
			todoProjectFilter.isEditable = true;
			todoProjectFilter.isReadOnly = false;
			
			filters.Add(todoProjectFilter);
			

			ProjectFilter allProjectFilter;
			// Turns outline keeping off and sorts by TaskName. Every other setting is taken from
			// the baseline.
			allProjectFilter = new ProjectFilter(defaultProjectFilter);
			
			allProjectFilter.FilterName = "Alphabetical flat list";

			allProjectFilter.KeepProjectOutline = false;
			allProjectFilter.SortByColumn = true;
			allProjectFilter.SortColumn = "TaskName";
			allProjectFilter.isEditable = true;
			allProjectFilter.isReadOnly = false;
			
			filters.Add(allProjectFilter);
				

			ProjectFilter milestoneProjectFilter;
			// This copy differs from the baseline only in ShowOnlyMilestones, its name and the
			// editable flags.
			milestoneProjectFilter = new ProjectFilter(defaultProjectFilter);
			
			milestoneProjectFilter.FilterName = "Project Milestones";
			milestoneProjectFilter.ShowOnlyMilestones = true;
			milestoneProjectFilter.isEditable = true;
			milestoneProjectFilter.isReadOnly = false;
			
			filters.Add(milestoneProjectFilter);

			ProjectFilter lateProjectFilter;
			// Of the four status switches, only LateTasks is on. Parent and child inclusion are
			// switched on as well, and the remaining settings come from the baseline.
			lateProjectFilter = new ProjectFilter(defaultProjectFilter);
			
			lateProjectFilter.FilterName = "Late tasks";
			
			lateProjectFilter.CompletedTasks = false;
			lateProjectFilter.LateTasks = true;
			lateProjectFilter.InProgressTasks = false;
			lateProjectFilter.FutureTasks = false;
			lateProjectFilter.ParentTasks = true;
			lateProjectFilter.ChildTasks = true;
			
			lateProjectFilter.isEditable = true;
			lateProjectFilter.isReadOnly = false;
			
			filters.Add(lateProjectFilter);

			ProjectFilter futureProjectFilter;
			// Mirrors the late-task filter, except that FutureTasks is the only status switch left
			// on.
			futureProjectFilter = new ProjectFilter(defaultProjectFilter);
			
			futureProjectFilter.FilterName = "Future tasks";
			
			futureProjectFilter.CompletedTasks = false;
			futureProjectFilter.LateTasks = false;
			futureProjectFilter.InProgressTasks = false;
			futureProjectFilter.FutureTasks = true;
			futureProjectFilter.ParentTasks = true;
			futureProjectFilter.ChildTasks = true;
			
			futureProjectFilter.isEditable = true;
			futureProjectFilter.isReadOnly = false;
			
			filters.Add(futureProjectFilter);
		}
	
		/// <summary>
		/// Seeds three alarms, and only while the list is empty. All three are editable and not
		/// read-only, unlike the baseline filter and the No Group schemes.
		/// </summary>
		static public void AddAlarmsDefaults()
		{
			if(alarms.Count>0)
				return;
			
			// The first alarm has no conditions at all. It applies to any task and any resource
			// and uses the plain highlight alert.
			ProjectTaskAlarm defaultProjectAlarm;
			
			// changes made in project file
			defaultProjectAlarm = new ProjectTaskAlarm();
			defaultProjectAlarm.AlarmName = "Highlight all changes";
			defaultProjectAlarm.Alert = ProjectTaskAlarm.AlertType.HIGHLIGHT;
			defaultProjectAlarm.AnyTask = true;
			defaultProjectAlarm.AnyResource = true;
			
			defaultProjectAlarm.isEditable = true;
			defaultProjectAlarm.isReadOnly = false;
			
			alarms.Add(defaultProjectAlarm);
			
			ProjectTaskAlarm lateProjectAlarm;
			
			// late tasks Alarm
			lateProjectAlarm = new ProjectTaskAlarm();
			// Highlights the whole row in red through a single condition added to AndConditions.
			lateProjectAlarm.AlarmName = "Highlight late tasks";
			lateProjectAlarm.Alert = ProjectTaskAlarm.AlertType.HIGHLIGHT;
			lateProjectAlarm.FullRowHighlight = true;
			lateProjectAlarm.HighlightColor = Color.Red;
			// Compares the TaskStatus field, named by a string, for equality with a DMPTaskStatus
			// object built from the LATE status type, rather than with the bare enum value.
			AlarmCondition theCondition = new AlarmCondition();
			theCondition.Comparison = AlarmCondition.ComparisonType.EQUAL;
			theCondition.Field = "TaskStatus";
			theCondition.Value = new DMPTaskStatus(DMPTaskStatus.STATUSTYPES.LATE);
			lateProjectAlarm.AndConditions.Add(theCondition);
			
			lateProjectAlarm.isEditable = true;
			lateProjectAlarm.isReadOnly = false;
			
			alarms.Add(lateProjectAlarm);
			

			// newtasks Alarm
			ProjectTaskAlarm newProjectAlarm;
			// Turns AnyTask off and NewTask on, so this alarm is driven by the NewTask flag rather
			// than by matching any task. Resources stay unrestricted.
			newProjectAlarm = new ProjectTaskAlarm();
			newProjectAlarm.AlarmName = "New tasks found";
			newProjectAlarm.NewTask = true;
			newProjectAlarm.AnyTask = false;
			newProjectAlarm.AnyResource = true;
			// AlertType values are combined with bitwise OR, so this one alarm carries both the
			// highlight alert and the semipermanent alert.
			newProjectAlarm.Alert = ProjectTaskAlarm.AlertType.HIGHLIGHT | ProjectTaskAlarm.AlertType.OUTLOOK_LIKE_SEMIPERMANENT;
			newProjectAlarm.FullRowHighlight = true;
			newProjectAlarm.HighlightColor = Color.Gold;
			
			newProjectAlarm.isEditable = true;
			newProjectAlarm.isReadOnly = false;
			
			alarms.Add(newProjectAlarm);
		}
		
		/// <summary>
		/// Seeds two color rules, and only while the list is empty. Both are created with
		/// RuleEnabled false, so seeding them changes no colors until a rule is switched on.
		/// </summary>
		static public void AddColorRuleDefaults()
		{
			if(customColorRules.Count>0)
				return;
			
			CustomColorRule defaultCustomColorRule;
			
			// criticalTasks Alarm
			defaultCustomColorRule = new CustomColorRule();
			defaultCustomColorRule.Name = "Critical tasks";
			defaultCustomColorRule.RuleEnabled = false;
			defaultCustomColorRule.Color = Color.DarkSalmon;
			// The condition checks the TaskCritical field for equality with a boxed true, which
			// gives the rule its critical-task match.
			AlarmCondition theCondition;
			theCondition = new AlarmCondition();
			theCondition.Comparison = AlarmCondition.ComparisonType.EQUAL;
			theCondition.Field = "TaskCritical";
			theCondition.Value = true;
			defaultCustomColorRule.AndConditions.Add(theCondition);
			
			customColorRules.Add(defaultCustomColorRule);
			
			// completed milestones Alarm
			CustomColorRule defaultCustomColorRule2;
			defaultCustomColorRule2 = new CustomColorRule();
			defaultCustomColorRule2.Name = "Completed milestone tasks";
			defaultCustomColorRule2.RuleEnabled = false;
			defaultCustomColorRule2.Color = Color.YellowGreen;
			// This rule puts two conditions into AndConditions: one on TaskMilestone and one on
			// TaskComplete, both compared with true.
			AlarmCondition theCondition2;
			theCondition2 = new AlarmCondition();
			theCondition2.Comparison = AlarmCondition.ComparisonType.EQUAL;
			theCondition2.Field = "TaskMilestone";
			theCondition2.Value = true;
			AlarmCondition theCondition3;
			theCondition3 = new AlarmCondition();
			theCondition3.Comparison = AlarmCondition.ComparisonType.EQUAL;
			theCondition3.Field = "TaskComplete";
			theCondition3.Value = true;
			defaultCustomColorRule2.AndConditions.Add(theCondition2);
			defaultCustomColorRule2.AndConditions.Add(theCondition3);
			
			customColorRules.Add(defaultCustomColorRule2);
		}
		
		/// <summary>
		/// Has no single early return. The task half and the resource half each check their own
		/// list, and a final block consults the AddedResourceNameGroup setting. A restored task
		/// list can therefore sit beside seeded resource groups, or the other way round.
		/// </summary>
		static public void AddGroupByDefaults()
		{
			// Each GroupItem is given the type its SortColumn belongs to, DMPTask for the task
			// schemes and DMPResource for the resource schemes, so each column name is read
			// against the right type.
			Type taskType = typeof(DMPTask);
			Type resourceType = typeof(DMPResource);
				
			if(taskGroups.Count==0)
			{
				GroupBy theTaskGroup;
				GroupItem newGroupItem;
				
				// "No Group" has no GroupItems and is locked. As the first entry, it is also what
				// GetProjectTaskGroup returns when no UniqueID matches.
				theTaskGroup = new GroupBy();
				theTaskGroup.Name = "No Group";
				theTaskGroup.GroupByTask = true;
				theTaskGroup.isReadOnly = true;
				theTaskGroup.isEditable = false;
			
				taskGroups.Add(theTaskGroup);
			
				// Groups tasks on TaskPercentComplete through a percent interval.
				theTaskGroup = new GroupBy();
				theTaskGroup.Name = "Complete and Incomplete Tasks";
				theTaskGroup.GroupByTask = true;

				    newGroupItem = new GroupItem(taskType);
				    newGroupItem.SortColumn = "TaskPercentComplete";
				    newGroupItem.Interval = new GroupIntervalPercent();
				    theTaskGroup.Groups.Add(newGroupItem);
			
				taskGroups.Add(theTaskGroup);
			
			
			
				// No Interval is assigned here, so this item keeps whatever interval the GroupItem
				// constructor leaves. Critical and Milestones below are built the same way.
				theTaskGroup = new GroupBy();
				theTaskGroup.Name = "Constraint Type";
				theTaskGroup.GroupByTask = true;
				
				    newGroupItem = new GroupItem(taskType);
				    newGroupItem.SortColumn = "TaskConstraintType";
				    theTaskGroup.Groups.Add(newGroupItem);
				
				taskGroups.Add(theTaskGroup);
			
				theTaskGroup = new GroupBy();
				theTaskGroup.Name = "Critical";
				theTaskGroup.GroupByTask = true;
				
				    newGroupItem = new GroupItem(taskType);
				    newGroupItem.SortColumn = "TaskCritical";
				    theTaskGroup.Groups.Add(newGroupItem);
				
				taskGroups.Add(theTaskGroup);
				
				
				// Groups tasks on TaskDuration through a duration interval.
				theTaskGroup = new GroupBy();
				theTaskGroup.Name = "Duration";
				theTaskGroup.GroupByTask = true;
				
				    newGroupItem = new GroupItem(taskType);
				    newGroupItem.SortColumn = "TaskDuration";
				    newGroupItem.Interval = new GroupIntervalDuration();
				    theTaskGroup.Groups.Add(newGroupItem);
				taskGroups.Add(theTaskGroup);
				
			
				// The only built-in task scheme with two levels. Items are added in order,
				// duration first and priority second, and only the priority level gets a hatched
				// silver brush.
				theTaskGroup = new GroupBy();
				theTaskGroup.Name = "Duration then Priority";
				theTaskGroup.GroupByTask = true;
				
				    newGroupItem = new GroupItem(taskType);
				    newGroupItem.SortColumn = "TaskDuration";
				    newGroupItem.Interval = new GroupIntervalDuration();
				    theTaskGroup.Groups.Add(newGroupItem);
				    
				    newGroupItem = new GroupItem(taskType);
				    newGroupItem.SortColumn = "TaskPriority";
				    // The Interval is replaced by a new GroupIntervalNumber first, so the
				    // SetGroupOn and Interval calls that follow configure that new object and not
				    // whatever GroupItem created.
				    newGroupItem.Interval = new GroupIntervalNumber();
				    	newGroupItem.Interval.SetGroupOn(GroupInterval.GroupOnType.INTERVAL);
						newGroupItem.Interval.Interval = 100; // groups by 100s
				    
					newGroupItem.BrushStyle = new BrushStyleItem(HatchStyle.Percent25, Color.Silver);
				    
				    theTaskGroup.Groups.Add(newGroupItem);
				taskGroups.Add(theTaskGroup);
				
				theTaskGroup = new GroupBy();
				theTaskGroup.Name = "Milestones";
				theTaskGroup.GroupByTask = true;
				
				    newGroupItem = new GroupItem(taskType);
				    newGroupItem.SortColumn = "TaskMilestone";
				    theTaskGroup.Groups.Add(newGroupItem);
				taskGroups.Add(theTaskGroup);
				
			
			    // A single priority level with a number interval but no explicit grouping mode or
			    // step, unlike the second level of Duration then Priority.
			    theTaskGroup = new GroupBy();
				theTaskGroup.Name = "Priority";
				theTaskGroup.GroupByTask = true;
				
				    newGroupItem = new GroupItem(taskType);
				    newGroupItem.SortColumn = "TaskPriority";
				    newGroupItem.Interval = new GroupIntervalNumber();
				    theTaskGroup.Groups.Add(newGroupItem);
			
				taskGroups.Add(theTaskGroup);
				
				
				// Has three levels, added in this order: project name, then outline number, then
				// priority. The outline and priority levels each get their own hatched brush, in
				// silver and yellow.
				theTaskGroup = new GroupBy();
				theTaskGroup.Name = "Priority Keeping Outline Structure";
				theTaskGroup.GroupByTask = true;

					newGroupItem = new GroupItem(taskType);
					newGroupItem.SortColumn = "TaskProjectName";
					newGroupItem.Interval = new GroupIntervalString();
					theTaskGroup.Groups.Add(newGroupItem);

					newGroupItem = new GroupItem(taskType);
					newGroupItem.SortColumn = "TaskOutlineNumber";
				    newGroupItem.BrushStyle = new BrushStyleItem(HatchStyle.Percent25, Color.Silver);
				    theTaskGroup.Groups.Add(newGroupItem);

					newGroupItem = new GroupItem(taskType);
					newGroupItem.SortColumn = "TaskPriority";
				    newGroupItem.Interval = new GroupIntervalNumber();
				    newGroupItem.BrushStyle = new BrushStyleItem(HatchStyle.Percent25, Color.Yellow);
					theTaskGroup.Groups.Add(newGroupItem);

				taskGroups.Add(theTaskGroup);
			}
			
			// Resource schemes are built only when the resource list is empty, regardless of what
			// happened to the task list above.
			if(resourceGroups.Count==0)
			{
				GroupBy theResourceGroup;
				GroupItem newGroupItem;
				
				// The resource "No Group" is locked in the same way as its task counterpart and is
				// the fallback entry for GetProjectResourceGroup.
				theResourceGroup = new GroupBy();
				theResourceGroup.Name = "No Group";
				
				theResourceGroup.GroupByTask = false;
				theResourceGroup.isReadOnly = true;
				theResourceGroup.isEditable = false;
				
				resourceGroups.Add(theResourceGroup);
				
				// The setting is raised before Resource Name is added just below. This keeps the
				// final block of this method from inserting a second Resource Name into a freshly
				// seeded list.
				Properties.Settings.Default.AddedResourceNameGroup = true;
				
				// Groups resources alphabetically by ResourceName with a string interval. This is
				// the same scheme the final block inserts at index 1.
				theResourceGroup = new GroupBy();
				theResourceGroup.Name = "Resource Name";
				theResourceGroup.GroupByTask = false;
				    newGroupItem = new GroupItem(resourceType);
				    newGroupItem.SortColumn = "ResourceName";
				    newGroupItem.Interval = new GroupIntervalString();
				    theResourceGroup.Groups.Add(newGroupItem);

				resourceGroups.Add(theResourceGroup);
				
				// Groups resources on ResourcePercentWorkComplete through a percent interval,
				// matching the task scheme on percent complete.
				theResourceGroup = new GroupBy();
				theResourceGroup.Name = "Complete and Incomplete Resources";
				theResourceGroup.GroupByTask = false;
				    newGroupItem = new GroupItem(resourceType);
				    newGroupItem.SortColumn = "ResourcePercentWorkComplete";
				    newGroupItem.Interval = new GroupIntervalPercent();
				    theResourceGroup.Groups.Add(newGroupItem);

				resourceGroups.Add(theResourceGroup);
				
				theResourceGroup = new GroupBy();
				theResourceGroup.Name = "Resource Group";
				theResourceGroup.GroupByTask = false;
				    newGroupItem = new GroupItem(resourceType);
				    newGroupItem.SortColumn = "ResourceGroup";
				    newGroupItem.Interval = new GroupIntervalString();
				    theResourceGroup.Groups.Add(newGroupItem);

				resourceGroups.Add(theResourceGroup);
				
				// Groups resources on ResourceStandardRate through a number interval. Work vs.
				// Material below leaves ResourceType without an explicit interval.
				theResourceGroup = new GroupBy();
				theResourceGroup.Name = "Standard Rate";
				theResourceGroup.GroupByTask = false;
				    newGroupItem = new GroupItem(resourceType);
				    newGroupItem.SortColumn = "ResourceStandardRate";
				    newGroupItem.Interval = new GroupIntervalNumber();
				    theResourceGroup.Groups.Add(newGroupItem);

				resourceGroups.Add(theResourceGroup);
				
				theResourceGroup = new GroupBy();
				theResourceGroup.Name = "Work vs. Material Resources";
				theResourceGroup.GroupByTask = false;
				    newGroupItem = new GroupItem(resourceType);
				    newGroupItem.SortColumn = "ResourceType";
				    theResourceGroup.Groups.Add(newGroupItem);

				resourceGroups.Add(theResourceGroup);
			}
			
			// Runs only when resource groups were not just seeded here and the setting is still
			// false, for example after a Restore filled the list. Setting the flag first means the
			// insert happens at most once while the setting stays true.
			if(Properties.Settings.Default.AddedResourceNameGroup == false)
			{
			    Properties.Settings.Default.AddedResourceNameGroup = true;

				GroupBy theResourceGroup;
				GroupItem newGroupItem;

				theResourceGroup = new GroupBy();
				theResourceGroup.Name = "Resource Name";
				theResourceGroup.GroupByTask = false;
				    newGroupItem = new GroupItem(resourceType);
				    newGroupItem.SortColumn = "ResourceName";
				    newGroupItem.Interval = new GroupIntervalString();
				    theResourceGroup.Groups.Add(newGroupItem);

				// Insert(1, ...) needs at least one entry. That always holds here: an empty list
				// would have been seeded above, which raises the flag and skips this block.
				// Inserting places the new scheme right after the first entry.
				resourceGroups.Insert(1,theResourceGroup);
			}
		}

		/// <summary>
		/// Builds the main style set of fourteen styles, and only while it is empty. Each style
		/// takes a name, a list of GanttConditions, and then either a middle style alone, a middle
		/// style with two task fields, an end shape plus middle plus two fields, or end, middle and
		/// end shapes. Task fields are looked up by display name through VisibleGanttAttribute, so
		/// these strings must match names that lookup knows for DMPTask.
		/// </summary>
		static public void AddGanttBarStyleDefaults()
		{
			if(ganttBarStyles.Count>0)
				return;

			GanttBarStyleItem currentStyle;
			
			// Wraps a one-element array in a List to build the conditions. The same pattern, with
			// longer arrays, is used for every style below.
			currentStyle = new GanttBarStyleItem("Task", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
												new GanttMiddleStyleItem(new BrushStyleItem(HatchStyle.Percent50, Color.Blue)));
			
						// RightText is set after construction because none of the constructor
						// overloads used here take a text field.
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Resource Assignments");
												
			ganttBarStyles.Add(currentStyle);
			

			// The split style uses a light vertical hatch on the bottom shape. The rolled-up split
			// style later repeats this brush.
			currentStyle = new GanttBarStyleItem("Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue)));
								
			ganttBarStyles.Add(currentStyle);

			
			// Progress passes two fields, Actual Start and Complete Through, after the middle
			// style, and shares the NORMAL condition with Task.
			currentStyle = new GanttBarStyleItem("Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE_FRAMED, new BrushStyleItem(true, false)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
								
			ganttBarStyles.Add(currentStyle);
			
			
			// Uses a diamond end shape with a blank middle, and passes the Start field for both
			// field arguments. Its right-hand text is Start as well.
			currentStyle = new GanttBarStyleItem("Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));
			
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start");
						
			ganttBarStyles.Add(currentStyle);

			
			// Passes the same square-arrow end shape before and after a top-framed middle.
			currentStyle = new GanttBarStyleItem("Summary", new List<GanttBarStyleItem.GanttConditions>(
														new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.SUMMARY}),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN),
														new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false)),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN));
								
			ganttBarStyles.Add(currentStyle);

			
			// Same layout as Summary, but every part is colored gray.
			currentStyle = new GanttBarStyleItem("Project Summary", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.PROJECTSUMMARY}),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN, Color.Gray),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false, Color.Gray)),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN, Color.Gray));
								
			ganttBarStyles.Add(currentStyle);
			
			
			currentStyle = new GanttBarStyleItem("*Group By Summary", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.GROUPBYSUMMARY}),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false)),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN));
								
			ganttBarStyles.Add(currentStyle);
			
			
			// Combines three conditions, NORMAL, ROLLEDUP and NOTSUMMARY, in one list. The
			// rolled-up split adds SPLIT to that same trio.
			currentStyle = new GanttBarStyleItem("*Rolled Up Task", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(Color.Blue));
								
			ganttBarStyles.Add(currentStyle);

			
			currentStyle = new GanttBarStyleItem("*Rolled Up Split", new List<GanttBarStyleItem.GanttConditions>(
													  new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																					   GanttBarStyleItem.GanttConditions.ROLLEDUP,
																					   GanttBarStyleItem.GanttConditions.SPLIT,
																					   GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
													  new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue)));
								
			ganttBarStyles.Add(currentStyle);

			
			currentStyle = new GanttBarStyleItem("*Rolled Up Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.FRAMED),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));
								
			ganttBarStyles.Add(currentStyle);

			
			currentStyle = new GanttBarStyleItem("*Rolled Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE_FRAMED, new BrushStyleItem(true, false)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
								
			ganttBarStyles.Add(currentStyle);

			
			// Pairs EXTERNALTASKS with NOTMILESTONE, so external milestones are left to the
			// External Milestone style below.
			currentStyle = new GanttBarStyleItem("External Tasks", new List<GanttBarStyleItem.GanttConditions>(
													 new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.EXTERNALTASKS,
																					  GanttBarStyleItem.GanttConditions.NOTMILESTONE}),
													 new GanttMiddleStyleItem(Color.Gray));
								
			ganttBarStyles.Add(currentStyle);
			
			

			currentStyle = new GanttBarStyleItem("External Milestone", new List<GanttBarStyleItem.GanttConditions>(
													 new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																					  GanttBarStyleItem.GanttConditions.EXTERNALTASKS}),
													 new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, Color.Gray),
													 new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
													 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"),
													 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));
			
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start");
						
			ganttBarStyles.Add(currentStyle);

			// Added straight to the list without going through currentStyle, since no RightText
			// follows. It marks the Deadline field with a green framed down-arrow.
			ganttBarStyles.Add(new GanttBarStyleItem("Deadline", new List<GanttBarStyleItem.GanttConditions>(
													 new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.DEADLINE}),
													 new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.ARROW_DOWN, GanttEndStyleItem.GanttEndType.FRAMED, Color.Green),
													 new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
													 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Deadline"),
													 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Deadline")));
			
			
		}
		
		/// <summary>
		/// Guards only the check-and-fill in AddDefaultGanttBarStyleDefaults, which is the one
		/// seeding method here that takes a lock.
		/// </summary>
		static object ganttBarStyleDefaultsLock = new object();
		
		/// <summary>
		/// Builds the reference copy of the main style set, with identical names, conditions,
		/// shapes and fields but separate objects. The emptiness check and the whole fill happen
		/// inside the lock, so two concurrent callers cannot both find the list empty and each add
		/// a full set.
		/// </summary>
		static public void AddDefaultGanttBarStyleDefaults()
		{
			lock(ganttBarStyleDefaultsLock)
			{
				// Returning from inside the lock block still releases the lock, because lock
				// expands to a try/finally.
				if(defaultGanttBarStyles.Count>0)
					return;
	
				GanttBarStyleItem currentStyle;
				
				currentStyle = new GanttBarStyleItem("Task", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
													new GanttMiddleStyleItem(new BrushStyleItem(HatchStyle.Percent50, Color.Blue)));
				
							currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Resource Assignments");
													
				defaultGanttBarStyles.Add(currentStyle);
				
	
				currentStyle = new GanttBarStyleItem("Split", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.SPLIT}),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue)));
									
				defaultGanttBarStyles.Add(currentStyle);
	
				
				currentStyle = new GanttBarStyleItem("Progress", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE_FRAMED, new BrushStyleItem(true, false)),
													VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
													VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
									
				defaultGanttBarStyles.Add(currentStyle);
				
				
				currentStyle = new GanttBarStyleItem("Milestone", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE}),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
													VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"),
													VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));
				
							currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start");
							
				defaultGanttBarStyles.Add(currentStyle);
	
				
				currentStyle = new GanttBarStyleItem("Summary", new List<GanttBarStyleItem.GanttConditions>(
															new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.SUMMARY}),
															new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN),
															new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false)),
															new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN));
									
				defaultGanttBarStyles.Add(currentStyle);
	
				
				currentStyle = new GanttBarStyleItem("Project Summary", new List<GanttBarStyleItem.GanttConditions>(
														new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.PROJECTSUMMARY}),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN, Color.Gray),
														new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false, Color.Gray)),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN, Color.Gray));
									
				defaultGanttBarStyles.Add(currentStyle);
				
				
				currentStyle = new GanttBarStyleItem("*Group By Summary", new List<GanttBarStyleItem.GanttConditions>(
														new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.GROUPBYSUMMARY}),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN),
														new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false)),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN));
									
				defaultGanttBarStyles.Add(currentStyle);
				
				
				currentStyle = new GanttBarStyleItem("*Rolled Up Task", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																							GanttBarStyleItem.GanttConditions.ROLLEDUP,
																							GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
													new GanttMiddleStyleItem(Color.Blue));
									
				defaultGanttBarStyles.Add(currentStyle);
	
				
				currentStyle = new GanttBarStyleItem("*Rolled Up Split", new List<GanttBarStyleItem.GanttConditions>(
														  new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																						   GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						   GanttBarStyleItem.GanttConditions.SPLIT,
																						   GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
														  new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue)));
									
				defaultGanttBarStyles.Add(currentStyle);
	
				
				currentStyle = new GanttBarStyleItem("*Rolled Up Milestone", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																							GanttBarStyleItem.GanttConditions.ROLLEDUP,
																							GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.FRAMED),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
													VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"),
													VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));
									
				defaultGanttBarStyles.Add(currentStyle);
	
				
				currentStyle = new GanttBarStyleItem("*Rolled Progress", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																							GanttBarStyleItem.GanttConditions.ROLLEDUP,
																							GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE_FRAMED, new BrushStyleItem(true, false)),
													VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
													VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
									
				defaultGanttBarStyles.Add(currentStyle);
	
				
				currentStyle = new GanttBarStyleItem("External Tasks", new List<GanttBarStyleItem.GanttConditions>(
														 new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.EXTERNALTASKS,
																						  GanttBarStyleItem.GanttConditions.NOTMILESTONE}),
														 new GanttMiddleStyleItem(Color.Gray));
									
				defaultGanttBarStyles.Add(currentStyle);
				
				
	
				currentStyle = new GanttBarStyleItem("External Milestone", new List<GanttBarStyleItem.GanttConditions>(
														 new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																						  GanttBarStyleItem.GanttConditions.EXTERNALTASKS}),
														 new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, Color.Gray),
														 new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
														 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"),
														 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));
				
							currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start");
							
				defaultGanttBarStyles.Add(currentStyle);
	
				defaultGanttBarStyles.Add(new GanttBarStyleItem("Deadline", new List<GanttBarStyleItem.GanttConditions>(
														 new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.DEADLINE}),
														 new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.ARROW_DOWN, GanttEndStyleItem.GanttEndType.FRAMED, Color.Green),
														 new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
														 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Deadline"),
														 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Deadline")));

			}
		}
		
		/// <summary>
		/// Builds the tracking set, and only while it is empty. Most task, split and progress bars
		/// come in a critical red version and a non-critical blue version. Black baseline bars,
		/// drawn between Baseline Start and Baseline Finish, sit below them on a bottom-framed
		/// shape.
		/// </summary>
		static public void AddTrackingGanttBarStyleDefaults()
		{
			if(trackingGanttBarStyles.Count>0)
				return;

			GanttBarStyleItem currentStyle;
			
			// Pairs NORMAL with CRITICAL. The Task style further down pairs NORMAL with
			// NONCRITICAL, so the two styles split ordinary bars by criticality.
			currentStyle = new GanttBarStyleItem("Critical", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.CRITICAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(HatchStyle.Percent50, Color.Red)));
												
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "% Complete");

			trackingGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("Critical Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.CRITICAL,
																						GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE, new BrushStyleItem(HatchStyle.LightVertical, Color.Red)));
								
			trackingGanttBarStyles.Add(currentStyle);

			// Draws progress from Actual Start to Complete Through in red for critical tasks. Task
			// Progress below covers the same span in blue with only NORMAL.
			currentStyle = new GanttBarStyleItem("Critical Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.CRITICAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false, Color.Red)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("Task", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.NONCRITICAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(HatchStyle.Percent50, Color.Blue)));
												
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "% Complete");
						
			trackingGanttBarStyles.Add(currentStyle);

			currentStyle = new GanttBarStyleItem("Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.NONCRITICAL,
																						GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue)));
								
			trackingGanttBarStyles.Add(currentStyle);

			currentStyle = new GanttBarStyleItem("Task Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false, Color.Blue)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			// Uses the bottom-framed shape so that it lies under the top-framed task bars of the
			// same row. Its span runs from Baseline Start to Baseline Finish.
			currentStyle = new GanttBarStyleItem("Baseline", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM_FRAMED, new BrushStyleItem(HatchStyle.Percent50, Color.Black)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Finish"));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("Baseline Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.NONCRITICAL,
																						GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Black)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Finish"));
								
			trackingGanttBarStyles.Add(currentStyle);

			// A solid diamond at Start for the current schedule. Baseline Milestone below draws a
			// framed diamond at Baseline Start instead.
			currentStyle = new GanttBarStyleItem("Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.SOLID),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));
			
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start");
						
			trackingGanttBarStyles.Add(currentStyle);

			
			currentStyle =  new GanttBarStyleItem("Baseline Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.FRAMED),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Start"));
								
			trackingGanttBarStyles.Add(currentStyle);

			
			// Applies to summaries, spanning from Start to the Summary Progress field with a light
			// vertical hatch that has no color argument.
			currentStyle = new GanttBarStyleItem("Summary Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.SUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM_FRAMED, new BrushStyleItem(HatchStyle.LightVertical)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Summary Progress"));
								
			trackingGanttBarStyles.Add(currentStyle);

			// The tracking summary also shows % Complete as its right-hand text, which the main
			// set's summary does not.
			currentStyle = new GanttBarStyleItem("Summary", new List<GanttBarStyleItem.GanttConditions>(
														new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.SUMMARY}),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN),
														new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false)),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN));
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "% Complete");
								
			trackingGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("Project Summary", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.PROJECTSUMMARY}),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN, Color.Gray),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false, Color.Gray)),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN, Color.Gray));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			
			currentStyle = new GanttBarStyleItem("*Group By Summary", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.GROUPBYSUMMARY}),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false)),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			// The rolled-up critical styles repeat the critical task, split and progress shapes
			// with ROLLEDUP added to their conditions.
			currentStyle = new GanttBarStyleItem("*Rolled Up Critical", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.CRITICAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(HatchStyle.Percent50, Color.Red)));
												
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "% Complete");
						
			trackingGanttBarStyles.Add(currentStyle);

			currentStyle = new GanttBarStyleItem("*Rolled Up Critical Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.CRITICAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE, new BrushStyleItem(HatchStyle.LightVertical, Color.Red)));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("*Rolled Up Critical Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.CRITICAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false, Color.Red)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("*Rolled Up Task", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.NONCRITICAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(HatchStyle.Percent50, Color.Blue)));
												
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "% Complete");
						
			trackingGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("*Rolled Up Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.NONCRITICAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue)));
								
			trackingGanttBarStyles.Add(currentStyle);

			
			currentStyle = new GanttBarStyleItem("*Rolled Up Task Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false, Color.Blue)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("*Rolled Up Baseline", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM_FRAMED, new BrushStyleItem(HatchStyle.Percent50, Color.Black)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Finish"));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("*Rolled Up Baseline Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.NONCRITICAL,
																						GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Black)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Finish"));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			currentStyle =  new GanttBarStyleItem("*Rolled Up Baseline Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.FRAMED),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Start"));
								
			trackingGanttBarStyles.Add(currentStyle);

			
			// Uses a dashed diamond at Start, where Milestone uses a solid one and Baseline
			// Milestone a framed one.
			currentStyle = new GanttBarStyleItem("*Rolled Up Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.DASHED),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));
						
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start");
						
			trackingGanttBarStyles.Add(currentStyle);

			
			// In this set, external tasks get a hatched gray top-framed bar instead of the plain
			// gray middle used in the main set.
			currentStyle = new GanttBarStyleItem("External Tasks", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.EXTERNALTASKS,
																						GanttBarStyleItem.GanttConditions.NOTMILESTONE}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(HatchStyle.Percent50, Color.Gray)));
								
			trackingGanttBarStyles.Add(currentStyle);
			
			
			currentStyle = new GanttBarStyleItem("External Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																						GanttBarStyleItem.GanttConditions.EXTERNALTASKS}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, Color.Gray),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));
				
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start");
						
			trackingGanttBarStyles.Add(currentStyle);

			trackingGanttBarStyles.Add(new GanttBarStyleItem("Deadline", new List<GanttBarStyleItem.GanttConditions>(
													 new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.DEADLINE}),
													 new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.ARROW_DOWN, GanttEndStyleItem.GanttEndType.FRAMED, Color.Green),
													 new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
													 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Deadline"),
													 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Deadline")));
							

		}
		
		/// <summary>
		/// Builds the detail set, and only while it is empty. Critical and non-critical tasks use
		/// full-framed red and blue bars, and progress is drawn in black. Milestones sit at Finish
		/// rather than Start. Teal Slack and olive Slippage bars are drawn on the bottom shape.
		/// </summary>
		static public void AddDetailGanttBarStyleDefaults()
		{
			if(detailGanttBarStyles.Count>0)
				return;

			GanttBarStyleItem currentStyle;
			
		


			// Full-framed bar with a red brush for critical normal tasks. Task, further down, is
			// the blue counterpart for non-critical tasks.
			currentStyle = new GanttBarStyleItem("Critical", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.CRITICAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.FULL_FRAMED, new BrushStyleItem(true, false, Color.Red)));
			
			detailGanttBarStyles.Add(currentStyle);
			

			
			currentStyle = new GanttBarStyleItem("Critical Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.CRITICAL,
																						GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Red)));
								
			detailGanttBarStyles.Add(currentStyle);

			
			currentStyle = new GanttBarStyleItem("Task", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.NONCRITICAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.FULL_FRAMED, new BrushStyleItem(true, false, Color.Blue)));
			
			detailGanttBarStyles.Add(currentStyle);

			
			currentStyle = new GanttBarStyleItem("Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.NONCRITICAL,
																						GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue)));
								
			detailGanttBarStyles.Add(currentStyle);

			currentStyle = new GanttBarStyleItem("Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE_FRAMED, new BrushStyleItem(true, false, Color.Black)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
								
			detailGanttBarStyles.Add(currentStyle);
			
			// The detail milestone uses the Finish field for both field arguments, unlike the
			// Start-based milestones of the main and tracking sets.
			currentStyle = new GanttBarStyleItem("Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.SOLID),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"));
			
			detailGanttBarStyles.Add(currentStyle);
			
			// Takes its condition from DEADLINE. The bar spans from Finish to Free Slack, and Free
			// Slack is also shown as its right-hand text.
			currentStyle =  new GanttBarStyleItem("Slack", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.DEADLINE}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(true, false, Color.Teal)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Free Slack"));
			
			currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Free Slack");
			detailGanttBarStyles.Add(currentStyle);
			
			// Spans from Baseline Start to Start and shows Start Variance as its left-hand text.
			// It is the only built-in style here that sets LeftText.
			currentStyle =  new GanttBarStyleItem("Slippage", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.DEADLINE}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(true, false, Color.Olive)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Baseline Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));
			
			currentStyle.LeftText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start Variance");
			detailGanttBarStyles.Add(currentStyle);

			currentStyle = new GanttBarStyleItem("Summary", new List<GanttBarStyleItem.GanttConditions>(
														new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.SUMMARY}),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN),
														new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false)),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN));
								
			detailGanttBarStyles.Add(currentStyle);
			

			currentStyle = new GanttBarStyleItem("Project Summary", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.PROJECTSUMMARY}),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN, Color.Gray),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false, Color.Gray)),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN, Color.Gray));
								
			detailGanttBarStyles.Add(currentStyle);
			
			
			currentStyle = new GanttBarStyleItem("*Group By Summary", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.GROUPBYSUMMARY}),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false)),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN));
								
			detailGanttBarStyles.Add(currentStyle);
			
			
			// The rolled-up styles of this set add NOTSUMMARY to their conditions along with
			// ROLLEDUP.
			currentStyle = new GanttBarStyleItem("*Rolled Up Critical", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.CRITICAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.FULL_FRAMED, new BrushStyleItem(true, false, Color.Red)));
			
			detailGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("*Rolled Up Critical Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.CRITICAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.SPLIT,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Red)));
								
			detailGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("*Rolled Up Task", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.NONCRITICAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.FULL_FRAMED, new BrushStyleItem(true, false, Color.Blue)));
			
			detailGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("*Rolled Up Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.NONCRITICAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.SPLIT,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue)));
								
			detailGanttBarStyles.Add(currentStyle);

			currentStyle = new GanttBarStyleItem("*Rolled Up Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.MIDDLE_FRAMED, new BrushStyleItem(true, false, Color.Black)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
								
			detailGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("*Rolled Up Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.DASHED),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"));
								
			detailGanttBarStyles.Add(currentStyle);

			
			currentStyle = new GanttBarStyleItem("External Tasks", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.EXTERNALTASKS,
																						GanttBarStyleItem.GanttConditions.NOTMILESTONE}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(HatchStyle.Percent50, Color.Gray)));
								
			detailGanttBarStyles.Add(currentStyle);
			
			
			currentStyle = new GanttBarStyleItem("External Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																						GanttBarStyleItem.GanttConditions.EXTERNALTASKS}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, Color.Gray),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"));
				
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish");
						
			detailGanttBarStyles.Add(currentStyle);
			
			detailGanttBarStyles.Add(new GanttBarStyleItem("Deadline", new List<GanttBarStyleItem.GanttConditions>(
													 new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.DEADLINE}),
													 new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.ARROW_DOWN, GanttEndStyleItem.GanttEndType.FRAMED, Color.Green),
													 new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
													 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Deadline"),
													 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Deadline")));			
		}

		
		/// <summary>
		/// Builds the leveling set, and only while it is empty. Green preleveled bars, drawn from
		/// Preleveled Start to Preleveled Finish, sit on the top shape above bottom-framed blue
		/// task bars. Olive Delay and teal Slack bars apply to any non-summary row.
		/// </summary>
		static public void AddLevelingGanttBarStyleDefaults()
		{
			if(levelingGanttBarStyles.Count>0)
				return;

			GanttBarStyleItem currentStyle;
			
						
			// Bottom-framed hatched blue bar for any NORMAL task, with no fields and no text of
			// its own.
			currentStyle = new GanttBarStyleItem("", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM_FRAMED, new BrushStyleItem(HatchStyle.Percent50, Color.Blue)));

			levelingGanttBarStyles.Add(currentStyle);
			

			// Top-framed green bar placed between the Preleveled Start and Preleveled Finish
			// fields.
			currentStyle = new GanttBarStyleItem("Preleveled Task", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(HatchStyle.Percent50, Color.Green)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Preleveled Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Preleveled Finish"));

			levelingGanttBarStyles.Add(currentStyle);
			

			currentStyle = new GanttBarStyleItem("Preleveled Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																						GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP, new BrushStyleItem(HatchStyle.LightVertical, Color.Green)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Preleveled Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Preleveled Finish"));
								
			levelingGanttBarStyles.Add(currentStyle);
			

			// Shows Resource Assignments as its right-hand text, as the main set's Task style
			// does.
			currentStyle = new GanttBarStyleItem("Task", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM_FRAMED, new BrushStyleItem(true, false, Color.Blue)));

						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Resource Assignments");


			levelingGanttBarStyles.Add(currentStyle);
			
			currentStyle = new GanttBarStyleItem("Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL, 
																						GanttBarStyleItem.GanttConditions.SPLIT}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue)));
								
			levelingGanttBarStyles.Add(currentStyle);

			currentStyle = new GanttBarStyleItem("Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM_FRAMED, new BrushStyleItem(true, false, Color.Blue)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
								
			levelingGanttBarStyles.Add(currentStyle);


			currentStyle = new GanttBarStyleItem("", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.SOLID),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"));

			
			levelingGanttBarStyles.Add(currentStyle);


			// A framed diamond at Preleveled Finish sits beside the solid diamond at Finish that
			// the Milestone style draws.
			currentStyle = new GanttBarStyleItem("Preleveled Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.FRAMED),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Preleveled Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Preleveled Finish"));
			
			levelingGanttBarStyles.Add(currentStyle);


			currentStyle = new GanttBarStyleItem("Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, GanttEndStyleItem.GanttEndType.SOLID),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"));
			
							currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish");
							
			levelingGanttBarStyles.Add(currentStyle);
			

			// Matches on NOTSUMMARY alone and spans from Early Start to Start.
			currentStyle = new GanttBarStyleItem("Delay", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(true, false, Color.Olive)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Early Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Start"));

			levelingGanttBarStyles.Add(currentStyle);
			
			
			// Like the detail Slack style it spans Finish to Free Slack, but it matches NOTSUMMARY
			// instead of DEADLINE and sets no text.
			currentStyle = new GanttBarStyleItem("Slack", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(true, false, Color.Teal)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Free Slack"));

			levelingGanttBarStyles.Add(currentStyle);



			currentStyle = new GanttBarStyleItem("Summary", new List<GanttBarStyleItem.GanttConditions>(
														new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.SUMMARY}),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN),
														new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false)),
														new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN));
								
			levelingGanttBarStyles.Add(currentStyle);
		

			currentStyle = new GanttBarStyleItem("Project Summary", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.PROJECTSUMMARY}),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN, Color.Gray),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false, Color.Gray)),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN, Color.Gray));
								
			levelingGanttBarStyles.Add(currentStyle);

			
			currentStyle = new GanttBarStyleItem("*Group By Summary", new List<GanttBarStyleItem.GanttConditions>(
													new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.GROUPBYSUMMARY}),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN),
													new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.TOP_FRAMED, new BrushStyleItem(true, false)),
													new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.SQUARE_ARROW_DOWN));
								
			levelingGanttBarStyles.Add(currentStyle);


			currentStyle = new GanttBarStyleItem("*Rolled Up Task", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM_FRAMED, new BrushStyleItem(true, false, Color.Blue)));
								
			levelingGanttBarStyles.Add(currentStyle);
			

			currentStyle = new GanttBarStyleItem("*Rolled Up Split", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.SPLIT,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM, new BrushStyleItem(HatchStyle.LightVertical, Color.Blue)));
								
			levelingGanttBarStyles.Add(currentStyle);


			// Uses the circle-with-diamond shape, solid green, at Preleveled Finish. The rolled-up
			// milestone after it uses the same shape without a color at Finish.
			currentStyle = new GanttBarStyleItem("*Rolled Up Preleveled Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.CIRCLE_DIAMOND_CENTER, GanttEndStyleItem.GanttEndType.SOLID, Color.Green),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Preleveled Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Preleveled Finish"));
								
			levelingGanttBarStyles.Add(currentStyle);
			

			currentStyle = new GanttBarStyleItem("*Rolled Up Progress", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.NORMAL,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM_FRAMED, new BrushStyleItem(true, false, Color.Blue)),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Actual Start"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Complete Through"));
								
			levelingGanttBarStyles.Add(currentStyle);
			

			currentStyle = new GanttBarStyleItem("*Rolled Up Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																						GanttBarStyleItem.GanttConditions.ROLLEDUP,
																						GanttBarStyleItem.GanttConditions.NOTSUMMARY}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.CIRCLE_DIAMOND_CENTER, GanttEndStyleItem.GanttEndType.SOLID),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"));
								
			levelingGanttBarStyles.Add(currentStyle);


			currentStyle = new GanttBarStyleItem("External Tasks", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.EXTERNALTASKS,
																						GanttBarStyleItem.GanttConditions.NOTMILESTONE}),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BOTTOM_FRAMED, new BrushStyleItem(true, false, Color.Gray)));
								
			levelingGanttBarStyles.Add(currentStyle);

			
			currentStyle = new GanttBarStyleItem("External Milestone", new List<GanttBarStyleItem.GanttConditions>(
												new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.MILESTONE,
																						GanttBarStyleItem.GanttConditions.EXTERNALTASKS}),
												new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.DIAMOND, Color.Gray),
												new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"),
												VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish"));
				
						currentStyle.RightText = VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Finish");
						
			levelingGanttBarStyles.Add(currentStyle);

			levelingGanttBarStyles.Add(new GanttBarStyleItem("Deadline", new List<GanttBarStyleItem.GanttConditions>(
													 new GanttBarStyleItem.GanttConditions[]{GanttBarStyleItem.GanttConditions.DEADLINE}),
													 new GanttEndStyleItem(GanttEndStyleItem.GanttEndShape.ARROW_DOWN, GanttEndStyleItem.GanttEndType.FRAMED, Color.Green),
													 new GanttMiddleStyleItem(GanttMiddleStyleItem.GanttMiddleShape.BLANK),
													 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Deadline"),
													 VisibleGanttAttribute.GetVisibleGanttField(typeof(DMPTask), "Deadline")));

		}

		/// <summary>
		/// Runs the seeding methods in sequence, and each one skips a list that already holds
		/// entries. The color rules and the reference default style set are not part of this call;
		/// they are seeded only by Restore and by the DefaultGanttBarStyles getter.
		/// </summary>
		static public void AddAllDefaults()
		{
			AddFiltersDefaults();
			AddAlarmsDefaults();
			AddGroupByDefaults();
			AddGanttBarStyleDefaults();
			AddDetailGanttBarStyleDefaults();
			AddTrackingGanttBarStyleDefaults();
			AddLevelingGanttBarStyleDefaults();
		}
		
		/// <summary>
		/// Goes through Filters, so every default list is seeded before the filter list is handed
		/// to the dialog together with the resource names. It returns whatever
		/// ShowProjectFilterList returns.
		/// </summary>
		static public ProjectFilter SetupFilters(List<string> resources)
		{
			return ProjectFilter.ShowProjectFilterList(Filters, resources);
		}
		
		/// <summary>
		/// Same as the other overload, without a resource list.
		/// </summary>
		static public ProjectFilter SetupFilters()
		{
			return ProjectFilter.ShowProjectFilterList(Filters);
		}
		
		/// <summary>
		/// Seeds first, then returns the first filter whose UniqueID equals i. If two entries share
		/// an ID, the earlier one wins.
		/// </summary>
		static public ProjectFilter GetProjectFilter(int i)
		{
			AddAllDefaults();
			foreach(ProjectFilter p in filters)
			{
				if(p.UniqueID==i)
					return p;
			}
			// The list cannot be empty here, because AddAllDefaults fills it when empty. An
			// unknown ID therefore returns the first entry, which is the locked baseline whenever
			// seeding happened before anything was restored.
			return (ProjectFilter)filters[0];
		}
		
		/// <summary>
		/// Returns the filter with UniqueID 0, or the first filter if none has that ID.
		/// </summary>
		static public ProjectFilter GetDefaultProjectFilter()
		{
			return GetProjectFilter(0);
		}

		/// <summary>
		/// Hands the seeded live alarm list to the alarm dialog and returns its result.
		/// </summary>
		static public ProjectTaskAlarm SetupAlarms()
		{
			return ProjectTaskAlarm.ShowProjectAlarmList(Alarms);
		}

		/// <summary>
		/// Same as the other overload, but also passes the list of projects to the dialog.
		/// </summary>
		static public ProjectTaskAlarm SetupAlarms(List<DataManagerProject> DMPs) {
			return ProjectTaskAlarm.ShowProjectAlarmList(Alarms, DMPs);
		}

		/// <summary>
		/// Searches the same way as GetProjectFilter. The fallback alarms[0] always exists after
		/// seeding, and is "Highlight all changes" when the defaults came first.
		/// </summary>
		static public ProjectTaskAlarm GetProjectAlarm(int i)
		{
			AddAllDefaults();
			foreach(ProjectTaskAlarm p in alarms)
			{
				if(p.UniqueID==i)
					return p;
			}
			return (ProjectTaskAlarm)alarms[0];
		}
		
		
		
		/// <summary>
		/// Returns the alarm with UniqueID 0, or the first alarm.
		/// </summary>
		static public ProjectTaskAlarm GetDefaultProjectAlarm()
		{
			return GetProjectAlarm(0);
		}
		
		/// <summary>
		/// The bool argument is true here and false in SetupResourceGroups, which matches the
		/// GroupByTask value carried by the seeded task and resource schemes.
		/// </summary>
		static public GroupBy SetupTaskGroups()
		{
			return GroupBy.ShowProjectGroupList(TaskGroups,true);
		}

		/// <summary>
		/// Looks up task groups by UniqueID and falls back to index 0, which is No Group when the
		/// defaults were seeded first.
		/// </summary>
		static public GroupBy GetProjectTaskGroup(int i)
		{
			AddAllDefaults();
			foreach(GroupBy g in taskGroups)
			{
				if(g.UniqueID==i)
					return g;
			}
			return (GroupBy)taskGroups[0];
		}
		
		static public GroupBy GetDefaultProjectTaskGroup()
		{
			return GetProjectTaskGroup(0);
		}
		
		/// <summary>
		/// Hands the seeded resource groups to the same dialog as the task groups, with the bool
		/// argument set to false.
		/// </summary>
		static public GroupBy SetupResourceGroups()
		{
			return GroupBy.ShowProjectGroupList(ResourceGroups,false);
		}

		/// <summary>
		/// Looks up resource groups the same way, with the same fallback to index 0.
		/// </summary>
		static public GroupBy GetProjectResourceGroup(int i)
		{
			AddAllDefaults();
			foreach(GroupBy g in resourceGroups)
			{
				if(g.UniqueID==i)
					return g;
			}
			return (GroupBy)resourceGroups[0];
		}
		
		static public GroupBy GetDefaultProjectResourceGroup()
		{
			return GetProjectResourceGroup(0);
		}
		
		/// <summary>
		/// Appends to AL rather than clearing it. The header only ends up at index 0, where Restore
		/// looks for it, if AL was empty when this ran. Sections are written in a fixed order:
		/// filters, alarms, color rules, task groups, resource groups, then main Gantt styles.
		/// Reading through the properties seeds defaults first. Tracking, detail, leveling and
		/// reference styles are never written.
		/// </summary>
		public void Store(ArrayList AL)
		{
			// The full type name serves as a header, which Restore compares by string before
			// reading anything further.
			AL.Add(GetType().ToString());

			// Each tag goes in right before the item's own Store call, so the item's data follows
			// its tag directly.
			foreach(ProjectFilter f in Filters)
			{
				AL.Add(StoreEnumerations.PROJECTFILTER);
				f.Store(AL);
			}
			
			foreach(ProjectTaskAlarm a in Alarms)
			{
				AL.Add(StoreEnumerations.PROJECTALARM);
				a.Store(AL);
			}
			
			// CustomColorRules does not seed itself, so this loop writes nothing if the list is
			// still empty.
			foreach(CustomColorRule c in CustomColorRules)
			{
				AL.Add(StoreEnumerations.PROJECTCUSTOMCOLORRULES);
				c.Store(AL);
			}
			
			foreach(GroupBy t in TaskGroups)
			{
				AL.Add(StoreEnumerations.PROJECTTASKGROUP);
				t.Store(AL);
			}
			foreach(GroupBy t in ResourceGroups)
			{
				AL.Add(StoreEnumerations.PROJECTRESOURCEGROUP);
				t.Store(AL);
			}

			// Only the main style set is written. The other Gantt sets are rebuilt from code each
			// time they are seeded.
			foreach(GanttBarStyleItem t in GanttBarStyles)
			{
				AL.Add(StoreEnumerations.PROJECTGANTTBARSTYLES);
				t.Store(AL);
			}
			
			// Without this closing tag, Restore would keep reading past the stored items.
			AL.Add(StoreEnumerations.ENDLIST);
		}


		/// <summary>
		/// Reads from index 0 and appends each restored item to the existing static lists without
		/// clearing them. If a property was read before this call, the restored items follow the
		/// seeded defaults. Once ENDLIST is reached, any list that is still empty gets its
		/// defaults. Anything in AL after ENDLIST is ignored.
		/// </summary>
		public void Restore(ArrayList AL)
		{
			int start=0;
			// If the header does not match, the method returns without touching any list, and no
			// defaults are seeded by this call.
			if(AL[start++].ToString() != GetType().ToString())
				return;
			// The loop ends only at ENDLIST. A list that runs out before reaching that tag makes
			// the ArrayList indexer throw ArgumentOutOfRangeException.
			do
			{
				// Unboxes the tag that Store wrote. Any other kind of object at a tag position
				// throws InvalidCastException.
				switch((StoreEnumerations)AL[start++])
				{
					case StoreEnumerations.ENDLIST:
						// Seeding happens only after every stored item is back, so a kind of
						// setting that had stored entries keeps exactly those. Only kinds with
						// nothing stored receive the defaults.
						AddAllDefaults();
						// This is the one place in this file where the color rule defaults are
						// seeded.
						AddColorRuleDefaults();
						return;
					case StoreEnumerations.PROJECTFILTER:
						ProjectFilter f = new ProjectFilter();
						// The item's Restore reads its own data starting at start and returns the
						// index just past it. That index is where the next tag has to be.
						start = f.Restore(AL, start);
						// Restored filters go to the end of the list, so the fallback entry at
						// index 0 is whatever was first in the list before this call, or the first
						// restored filter if the list was empty.
						filters.Add(f);
						break;
					case StoreEnumerations.PROJECTALARM:
						ProjectTaskAlarm a = new ProjectTaskAlarm();
						start = a.Restore(AL, start);
						alarms.Add(a);
						break;
					case StoreEnumerations.PROJECTCUSTOMCOLORRULES:
						CustomColorRule c = new CustomColorRule();
						start = c.Restore(AL, start);
						customColorRules.Add(c);
						break;
					case StoreEnumerations.PROJECTTASKGROUP:
						GroupBy tG = new GroupBy();
						start = tG.Restore(AL, start);
						taskGroups.Add(tG);
						break;
					case StoreEnumerations.PROJECTRESOURCEGROUP:
						GroupBy rG = new GroupBy();
						start = rG.Restore(AL, start);
						resourceGroups.Add(rG);
						break;
					// A GanttBarStyleItem is created with its parameterless constructor and then
					// filled entirely from the stored data, not from any default style.
					case StoreEnumerations.PROJECTGANTTBARSTYLES:
						GanttBarStyleItem ganttBarStyle = new GanttBarStyleItem();
						start = ganttBarStyle.Restore(AL, start);
						ganttBarStyles.Add(ganttBarStyle);
						break;
				}
			}while(true);
		}
	}
}
