/*
 * Holds one named set of viewer filter and sort settings. It edits them through a scratch copy, so
 * a cancelled dialog leaves the filter unchanged. It also writes and reads the settings as tag and
 * value pairs in a flat ArrayList. The copy constructor and CopyFrom carry every setting between
 * instances, and Edit relies on them to pull accepted values back into the same object. Store and
 * Restore must stay in step: each setting written under a StoreEnumerations tag needs a matching
 * case when read, and the base record sits between its own tag and ENDLIST.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using BasicListManagementLibrary;

namespace DashBoard
{
	/// <summary>
	/// A named set of viewer filter settings: which task states, tasks, resources and names show,
	/// and how the list is sorted. Viewers read the settings and apply them (MonitorControlProject2
	/// ShowTask/ShowResource). Kept in ProjectOrganizer's filter list and stored with it as a flat
	/// tagged ArrayList.
	/// </summary>
	public class ProjectFilter : BasicListManagementObject
	{
		/// <summary>
		/// Neither handler takes arguments, so listeners learn only that something changed and must
		/// read the filter or the list again themselves.
		/// </summary>
		public delegate void ProjectFilterChangedEventHandler();
		/// <summary>
		/// The list event is static, so every subscriber hears it no matter which filter list was
		/// managed.
		/// </summary>
		public delegate void ProjectFiltersChangedEventHandler();

		/// <summary>
		/// Raised after this filter was edited.
		/// </summary>
		public event ProjectFilterChangedEventHandler ProjectFilterChangedEvent;
		/// <summary>
		/// Raised after the filter list was managed.
		/// </summary>
		public static event ProjectFiltersChangedEventHandler ProjectFiltersChangedEvent;

		/// <summary>
		/// Owned by this filter. CopyFrom puts a new list here instead of refilling this one, so a
		/// list obtained earlier from ResourcesFilter stops following the filter after an accepted
		/// edit.
		/// </summary>
		private List<string> resourcesFilter = new List<string>();

		/// <summary>
		/// Category and DisplayName set how a property grid groups and labels each setting. They
		/// play no part in Store or Restore.
		/// </summary>
		[Category("Filter"), DisplayName("Name")]
		public string FilterName { get; set; }
		[Category("Tasks"), DisplayName("Completed tasks")]
		public bool CompletedTasks { get; set; }
		[Category("Tasks"), DisplayName("Late tasks")]
		public bool LateTasks { get; set; }
		[Category("Tasks"), DisplayName("Future tasks")]
		public bool FutureTasks { get; set; }
		[Category("Tasks"), DisplayName("Tasks in progress")]
		public bool InProgressTasks { get; set; }
		[Category("Tasks"), DisplayName("Include sibling tasks")]
		public bool SiblingTasks { get; set; }
		[Category("Tasks"), DisplayName("Include parent tasks")]
		public bool ParentTasks { get; set; }
		[Category("Tasks"), DisplayName("Include child tasks")]
		public bool ChildTasks { get; set; }
		[Category("Tasks"), DisplayName("Only milestones")]
		public bool ShowOnlyMilestones { get; set; }
		[Category("Task name"), DisplayName("Filter on task name")]
		public bool FilterOnTaskName { get; set; }
		[Category("Task name"), DisplayName("Task name filter")]
		public string TaskNameFilter { get; set; }
		[Category("Task name"), DisplayName("Task name filter is a regular expression")]
		public bool RegexFilterOnTaskName { get; set; }
		[Category("Resources"), DisplayName("Filter on resources")]
		public bool FilterOnResources { get; set; }
		[Category("Resources"), DisplayName("Overallocated resources")]
		public bool OverallocatedResources { get; set; }
		[Category("Resources"), DisplayName("Resources not overallocated")]
		public bool NotOverallocatedResources { get; set; }
		[Category("Layout"), DisplayName("Keep project outline")]
		public bool KeepProjectOutline { get; set; }
		[Category("Layout"), DisplayName("Prepend parent task name")]
		public bool PrependParentTaskName { get; set; }
		[Category("Layout"), DisplayName("Sort by column")]
		public bool SortByColumn { get; set; }
		[Category("Layout"), DisplayName("Sort column")]
		public string SortColumn { get; set; }
		[Category("Layout"), DisplayName("Sort direction")]
		public ListSortDirection SortDirection { get; set; }

		/// <summary>
		/// Browsable(false) keeps the raw list out of the property grid, which edits it through
		/// ResourcesFilterText instead.
		/// </summary>
		[Browsable(false)]
		public List<string> ResourcesFilter
		{
			// The getter hands out the live list, so a caller that adds to it changes this filter
			// directly.
			get { return resourcesFilter; }
		}

		/// <summary>
		/// The resource names of ResourcesFilter, comma separated, as the editor shows them.
		/// </summary>
		[Category("Resources"), DisplayName("Resources"), Description("Names of the resources to show, separated by commas.")]
		public string ResourcesFilterText
		{
			// An empty list joins to an empty string. The list Ann, Bob gives "Ann,Bob" with no
			// spaces.
			get { return string.Join(",", resourcesFilter.ToArray()); }
			set
			{
				// The old names are dropped first, so setting null or an empty string leaves the
				// list empty.
				resourcesFilter.Clear();
				if (value == null) return;
				foreach (string resource in value.Split(','))
				{
					// Each piece is trimmed and blank pieces are skipped, so " Ann, ,Bob " yields
					// Ann and Bob. A comma always splits, so one name cannot contain a comma.
					if (resource.Trim().Length > 0)
						resourcesFilter.Add(resource.Trim());
				}
			}
		}

		/// <summary>
		/// The defaults show everything: all four task states, parents and children, and both
		/// resource load states, with the outline kept and an ascending sort. Sibling tasks,
		/// milestone-only, name and resource filtering, parent-name prefixing and column sorting
		/// start off.
		/// </summary>
		public ProjectFilter()
		{
			// The three strings start empty rather than null, so ToString returns text for a new
			// filter and Store writes strings.
			FilterName = string.Empty;
			TaskNameFilter = string.Empty;
			SortColumn = string.Empty;
			CompletedTasks = LateTasks = FutureTasks = InProgressTasks = true;
			ParentTasks = ChildTasks = true;
			OverallocatedResources = NotOverallocatedResources = true;
			KeepProjectOutline = true;
			SortDirection = ListSortDirection.Ascending;
		}

		/// <summary>
		/// None of the parameterless defaults apply here, because every setting comes from copy
		/// through CopyFrom.
		/// </summary>
		public ProjectFilter(ProjectFilter copy)
		{
			CopyFrom(copy);
		}

		/// <summary>
		/// Assigns every setting declared in this class. A new property has to be added here, in
		/// Store and in Restore, or it will be lost on copy or on reload.
		/// </summary>
		private void CopyFrom(ProjectFilter copy)
		{
			FilterName = copy.FilterName;
			CompletedTasks = copy.CompletedTasks;
			LateTasks = copy.LateTasks;
			FutureTasks = copy.FutureTasks;
			InProgressTasks = copy.InProgressTasks;
			SiblingTasks = copy.SiblingTasks;
			ParentTasks = copy.ParentTasks;
			ChildTasks = copy.ChildTasks;
			ShowOnlyMilestones = copy.ShowOnlyMilestones;
			FilterOnTaskName = copy.FilterOnTaskName;
			TaskNameFilter = copy.TaskNameFilter;
			RegexFilterOnTaskName = copy.RegexFilterOnTaskName;
			FilterOnResources = copy.FilterOnResources;
			// The names are copied into a new list, so the two filters never share one list
			// object.
			resourcesFilter = new List<string>(copy.resourcesFilter);
			OverallocatedResources = copy.OverallocatedResources;
			NotOverallocatedResources = copy.NotOverallocatedResources;
			KeepProjectOutline = copy.KeepProjectOutline;
			PrependParentTaskName = copy.PrependParentTaskName;
			SortByColumn = copy.SortByColumn;
			SortColumn = copy.SortColumn;
			SortDirection = copy.SortDirection;
		}

		public override string ToString()
		{
			// The filter shows by its name wherever it is turned into text, so a new filter shows
			// as an empty string.
			return FilterName;
		}

		public override BasicListManagementObject Copy()
		{
			// Returns an independent filter with its own resource list, made by the copy
			// constructor.
			return new ProjectFilter(this);
		}

		/// <summary>
		/// Shows the filter in the editor, with the plan's resource names offered. On OK the
		/// filter takes the edited values, its listeners are told and it is returned; on cancel
		/// null.
		/// </summary>
		public ProjectFilter Edit(List<string> resources, bool newFilter)
		{
			// The dialog works on this copy, so a cancel discards every change and this filter
			// stays as it was.
			ProjectFilter edited = new ProjectFilter(this);
			string title = newFilter ? "New filter" : "Edit filter";
			// The resource names only extend the title. For an existing filter, Ann and Bob give
			// "Edit filter (resources: Ann,Bob)". Null or an empty list leaves the plain title.
			if (resources != null && resources.Count > 0)
				title += " (resources: " + string.Join(",", resources.ToArray()) + ")";
			if (!ObjectEditDialog.Edit(edited, title))
				return null;
			// The accepted values are copied back into this same object instead of returning the
			// copy, so references to it held elsewhere see the new settings.
			CopyFrom(edited);
			// The instance event fires only on OK and after the copy-back, so listeners read the
			// new values.
			if (ProjectFilterChangedEvent != null)
				ProjectFilterChangedEvent();
			return this;
		}

		public override bool Edit()
		{
			// Edits an existing filter without resource names and reports only whether OK was
			// pressed.
			return Edit(null, false) != null;
		}

		public static ProjectFilter ShowProjectFilterList(ArrayList AL)
		{
			return ShowProjectFilterList(AL, null);
		}

		/// <summary>
		/// Lets the user manage the filter list and returns the filter left highlighted.
		/// </summary>
		public static ProjectFilter ShowProjectFilterList(ArrayList AL, List<string> resources)
		{
			// The dialog is built over AL itself, and the using block disposes it only after the
			// highlighted item has been read.
			using (ProjectFilterManagementDialog dlg = new ProjectFilterManagementDialog(AL))
			{
				if (resources != null)
					dlg.Resources = resources;
				dlg.ShowDialog();
				// The static event fires after the dialog closes, whatever way it was closed,
				// since the dialog result is never checked.
				if (ProjectFiltersChangedEvent != null)
					ProjectFiltersChangedEvent();
				// The highlighted item is cast to ProjectFilter. If GetHighlighted gives null, the
				// cast passes null through to the caller.
				return (ProjectFilter)dlg.GetHighlighted();
			}
		}

		/// <summary>
		/// These tags come before each stored value. Restore maps a tag back to a setting by its
		/// value, so renumbering a member would send stored tags to the wrong setting. The field
		/// tags count up from zero and ENDLIST stands apart at 1000.
		/// </summary>
		private enum StoreEnumerations
		{
			BASICLISTMANAGEMENTOBJECT, FILTERNAME, COMPLETEDTASKS, LATETASKS, FUTURETASKS, INPROGRESSTASKS,
			SIBLINGTASKS, PARENTTASKS, CHILDTASKS, SHOWONLYMILESTONES, FILTERONTASKNAME, TASKNAMEFILTER,
			REGEXFILTERONTASKNAME, FILTERONRESOURCES, RESOURCESFILTER, OVERALLOCATEDRESOURCES,
			NOTOVERALLOCATEDRESOURCES, KEEPPROJECTOUTLINE, PREPENDPARENTTASKNAME, SORTBYCOLUMN, SORTCOLUMN,
			SORTDIRECTION, ENDLIST = 1000
		}

		public override void Store(ArrayList AL)
		{
			// The record starts with the full type name, which Restore compares before it reads
			// any tag.
			AL.Add(GetType().ToString());
			AL.Add(StoreEnumerations.FILTERNAME); AL.Add(FilterName);
			AL.Add(StoreEnumerations.COMPLETEDTASKS); AL.Add(CompletedTasks);
			AL.Add(StoreEnumerations.LATETASKS); AL.Add(LateTasks);
			AL.Add(StoreEnumerations.FUTURETASKS); AL.Add(FutureTasks);
			AL.Add(StoreEnumerations.INPROGRESSTASKS); AL.Add(InProgressTasks);
			AL.Add(StoreEnumerations.SIBLINGTASKS); AL.Add(SiblingTasks);
			AL.Add(StoreEnumerations.PARENTTASKS); AL.Add(ParentTasks);
			AL.Add(StoreEnumerations.CHILDTASKS); AL.Add(ChildTasks);
			AL.Add(StoreEnumerations.SHOWONLYMILESTONES); AL.Add(ShowOnlyMilestones);
			AL.Add(StoreEnumerations.FILTERONTASKNAME); AL.Add(FilterOnTaskName);
			AL.Add(StoreEnumerations.TASKNAMEFILTER); AL.Add(TaskNameFilter);
			AL.Add(StoreEnumerations.REGEXFILTERONTASKNAME); AL.Add(RegexFilterOnTaskName);
			AL.Add(StoreEnumerations.FILTERONRESOURCES); AL.Add(FilterOnResources);
			// Resources are stored as the joined text. Restore sends that text through the same
			// setter, so the names come back trimmed and without blanks.
			AL.Add(StoreEnumerations.RESOURCESFILTER); AL.Add(ResourcesFilterText);
			AL.Add(StoreEnumerations.OVERALLOCATEDRESOURCES); AL.Add(OverallocatedResources);
			AL.Add(StoreEnumerations.NOTOVERALLOCATEDRESOURCES); AL.Add(NotOverallocatedResources);
			AL.Add(StoreEnumerations.KEEPPROJECTOUTLINE); AL.Add(KeepProjectOutline);
			AL.Add(StoreEnumerations.PREPENDPARENTTASKNAME); AL.Add(PrependParentTaskName);
			AL.Add(StoreEnumerations.SORTBYCOLUMN); AL.Add(SortByColumn);
			AL.Add(StoreEnumerations.SORTCOLUMN); AL.Add(SortColumn);
			AL.Add(StoreEnumerations.SORTDIRECTION); AL.Add(SortDirection);
			// The base class writes its own data after this tag, and ENDLIST then closes the
			// record. Restore relies on this nesting to hand the base class its part.
			AL.Add(StoreEnumerations.BASICLISTMANAGEMENTOBJECT);
			base.Store(AL);
			AL.Add(StoreEnumerations.ENDLIST);
		}

		/// <summary>
		/// Returns the index just past the stored filter, or index when the record is not a
		/// filter.
		/// </summary>
		public override int Restore(ArrayList AL, int index)
		{
			int i = index;
			// If the first entry is not this type's name, the starting index comes back unchanged,
			// which tells the caller that nothing was read.
			if (AL[i++].ToString() != GetType().ToString())
				return index;
			while (true)
			{
				// Each pass reads a tag, then its value. Tag order does not matter, and a tag
				// missing from the record leaves that property as it already was on this instance.
				switch ((StoreEnumerations)AL[i++])
				{
					case StoreEnumerations.FILTERNAME: FilterName = (string)AL[i++]; break;
					case StoreEnumerations.COMPLETEDTASKS: CompletedTasks = (bool)AL[i++]; break;
					case StoreEnumerations.LATETASKS: LateTasks = (bool)AL[i++]; break;
					case StoreEnumerations.FUTURETASKS: FutureTasks = (bool)AL[i++]; break;
					case StoreEnumerations.INPROGRESSTASKS: InProgressTasks = (bool)AL[i++]; break;
					case StoreEnumerations.SIBLINGTASKS: SiblingTasks = (bool)AL[i++]; break;
					case StoreEnumerations.PARENTTASKS: ParentTasks = (bool)AL[i++]; break;
					case StoreEnumerations.CHILDTASKS: ChildTasks = (bool)AL[i++]; break;
					case StoreEnumerations.SHOWONLYMILESTONES: ShowOnlyMilestones = (bool)AL[i++]; break;
					case StoreEnumerations.FILTERONTASKNAME: FilterOnTaskName = (bool)AL[i++]; break;
					case StoreEnumerations.TASKNAMEFILTER: TaskNameFilter = (string)AL[i++]; break;
					case StoreEnumerations.REGEXFILTERONTASKNAME: RegexFilterOnTaskName = (bool)AL[i++]; break;
					case StoreEnumerations.FILTERONRESOURCES: FilterOnResources = (bool)AL[i++]; break;
					case StoreEnumerations.RESOURCESFILTER: ResourcesFilterText = (string)AL[i++]; break;
					case StoreEnumerations.OVERALLOCATEDRESOURCES: OverallocatedResources = (bool)AL[i++]; break;
					case StoreEnumerations.NOTOVERALLOCATEDRESOURCES: NotOverallocatedResources = (bool)AL[i++]; break;
					case StoreEnumerations.KEEPPROJECTOUTLINE: KeepProjectOutline = (bool)AL[i++]; break;
					case StoreEnumerations.PREPENDPARENTTASKNAME: PrependParentTaskName = (bool)AL[i++]; break;
					case StoreEnumerations.SORTBYCOLUMN: SortByColumn = (bool)AL[i++]; break;
					case StoreEnumerations.SORTCOLUMN: SortColumn = (string)AL[i++]; break;
					case StoreEnumerations.SORTDIRECTION: SortDirection = (ListSortDirection)AL[i++]; break;
					// The base Restore starts just past the tag and returns the index past its own
					// data, where this loop carries on.
					case StoreEnumerations.BASICLISTMANAGEMENTOBJECT: i = base.Restore(AL, i); break;
					// Returns the index just after ENDLIST, where the next record in AL begins.
					case StoreEnumerations.ENDLIST: return i;
				}
			}
		}
	}
}
