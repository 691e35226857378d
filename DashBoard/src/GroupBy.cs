using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using BasicListManagementLibrary;

namespace DashBoard
{
	/// <summary>
	/// A named grouping of tasks (GroupByTask) or resources: one GroupItem per level, each with
	/// its field, sort direction and interval. Kept in ProjectOrganizer's group lists and stored
	/// with them as a flat tagged ArrayList.
	/// </summary>
	public class GroupBy : BasicListManagementObject
	{
		public delegate void ProjectGroupChangedEventHandler();
		public delegate void ProjectGroupsChangedEventHandler();

		/// <summary>
		/// Raised after this group was edited.
		/// </summary>
		public event ProjectGroupChangedEventHandler ProjectGroupChangedEvent;
		/// <summary>
		/// Raised after a group list was managed.
		/// </summary>
		public static event ProjectGroupsChangedEventHandler ProjectGroupsChangedEvent;

		private string name = string.Empty;
		private bool groupByTask = true;
		private bool showSummaryTasks = false;
		private bool groupAssignments = false;
		private List<GroupItem> groups = new List<GroupItem>();

		public GroupBy()
		{
		}

		/// <summary>
		/// The levels are copied, so editing the copy leaves this group as it is.
		/// </summary>
		public GroupBy(GroupBy copy)
		{
			name = copy.name;
			groupByTask = copy.groupByTask;
			showSummaryTasks = copy.showSummaryTasks;
			groupAssignments = copy.groupAssignments;
			foreach (GroupItem item in copy.groups)
				groups.Add(new GroupItem(item));
		}

		[DisplayName("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[Browsable(false)]
		public bool GroupByTask
		{
			get { return groupByTask; }
			set { groupByTask = value; }
		}

		[DisplayName("Show summary tasks"), Description("Summary tasks are grouped with the other tasks.")]
		public bool ShowSummaryTasks
		{
			get { return showSummaryTasks; }
			set { showSummaryTasks = value; }
		}

		[DisplayName("Group assignments"), Description("Usage sheets group the assignments, not the resources.")]
		public bool GroupAssignments
		{
			get { return groupAssignments; }
			set { groupAssignments = value; }
		}

		[Browsable(false)]
		public List<GroupItem> Groups
		{
			get { return groups; }
		}

		public bool IsEmpty()
		{
			return groups.Count == 0;
		}

		public override string ToString()
		{
			return name;
		}

		public override BasicListManagementObject Copy()
		{
			return new GroupBy(this);
		}

		/// <summary>
		/// Shows the group in the editor. On OK the edited values are taken over and the group's
		/// listeners are told.
		/// </summary>
		public GroupBy Edit(bool newGroup)
		{
			GroupBy edited = new GroupBy(this);
			if (!ObjectEditDialog.Edit(edited, newGroup ? "New group" : "Edit group"))
				return null;
			name = edited.name;
			showSummaryTasks = edited.showSummaryTasks;
			groupAssignments = edited.groupAssignments;
			if (ProjectGroupChangedEvent != null)
				ProjectGroupChangedEvent();
			return this;
		}

		public override bool Edit()
		{
			return Edit(false) != null;
		}

		/// <summary>
		/// Lets the user manage a group list and returns the group left highlighted.
		/// </summary>
		public static GroupBy ShowProjectGroupList(ArrayList AL, bool groupByTask)
		{
			using (BasicListManagementDialog dlg = new BasicListManagementDialog(AL, typeof(GroupBy), groupByTask ? "Task groups" : "Resource groups", "group"))
			{
				dlg.ShowDialog();
				foreach (GroupBy group in AL)
				{
					// New groups group the kind of list they were made in.
					if (group.IsEmpty()) group.GroupByTask = groupByTask;
				}
				if (ProjectGroupsChangedEvent != null)
					ProjectGroupsChangedEvent();
				return (GroupBy)dlg.GetHighlighted();
			}
		}

		private enum StoreEnumerations { BASICLISTMANAGEMENTOBJECT, NAME, GROUPBYTASK, SHOWSUMMARYTASKS, GROUPASSIGNMENTS, GROUPS, ENDLIST = 1000 }

		public override void Store(ArrayList AL)
		{
			AL.Add(GetType().ToString());
			AL.Add(StoreEnumerations.NAME);
			AL.Add(name);
			AL.Add(StoreEnumerations.GROUPBYTASK);
			AL.Add(groupByTask);
			AL.Add(StoreEnumerations.SHOWSUMMARYTASKS);
			AL.Add(showSummaryTasks);
			AL.Add(StoreEnumerations.GROUPASSIGNMENTS);
			AL.Add(groupAssignments);
			AL.Add(StoreEnumerations.GROUPS);
			AL.Add(groups.Count);
			foreach (GroupItem item in groups)
				item.Store(AL);
			AL.Add(StoreEnumerations.BASICLISTMANAGEMENTOBJECT);
			base.Store(AL);
			AL.Add(StoreEnumerations.ENDLIST);
		}

		/// <summary>
		/// Returns the index just past the stored group, or index when the record is not a group.
		/// </summary>
		public override int Restore(ArrayList AL, int index)
		{
			int i = index;
			if (AL[i++].ToString() != GetType().ToString())
				return index;
			while (true)
			{
				switch ((StoreEnumerations)AL[i++])
				{
					case StoreEnumerations.NAME:
						name = (string)AL[i++];
						break;
					case StoreEnumerations.GROUPBYTASK:
						groupByTask = (bool)AL[i++];
						break;
					case StoreEnumerations.SHOWSUMMARYTASKS:
						showSummaryTasks = (bool)AL[i++];
						break;
					case StoreEnumerations.GROUPASSIGNMENTS:
						groupAssignments = (bool)AL[i++];
						break;
					case StoreEnumerations.GROUPS:
						int count = (int)AL[i++];
						groups.Clear();
						for (int n = 0; n < count; n++)
						{
							// The field type must be set before the item reads its column.
							GroupItem item = new GroupItem(groupByTask ? typeof(DMPTask) : typeof(DMPResource));
							i = item.Restore(AL, i);
							groups.Add(item);
						}
						break;
					case StoreEnumerations.BASICLISTMANAGEMENTOBJECT:
						i = base.Restore(AL, i);
						break;
					case StoreEnumerations.ENDLIST:
						return i;
				}
			}
		}
	}
}
