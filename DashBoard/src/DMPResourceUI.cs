using System;

namespace DashBoard
{
    /// <summary>
    /// A row of a resource grid: the resource (DMPR) with where it sits in a grouped list, and
    /// the tree branch its name cell draws. Toggling a group header's branch is announced to the
    /// grids through the static TreeExpansionToggleEvent.
    /// </summary>
    public class DMPResourceUI : IDisposable
    {
        public delegate void ToggleExpandEventHandler(DMPResourceUI resource, bool Expanded);
        public static event ToggleExpandEventHandler TreeExpansionToggleEvent;

        private DMPResource resource;
        private TreeBranch resourceNameBranch;
        private int groupOutlineLevel = 0;
        public bool IsGrouped = false;
        public bool ShowGraphicsOnAssignments = false;

        public DMPResourceUI(DMPResource resource)
        {
            this.resource = resource;
            resourceNameBranch = new TreeBranch(0, resource == null ? string.Empty : resource.ResourceName, true, IsGroupHeader);
            resourceNameBranch.TreeExpansionToggleEvent += resourceNameBranch_TreeExpansionToggleEvent;
        }

        private void resourceNameBranch_TreeExpansionToggleEvent(bool Expanded)
        {
            if (TreeExpansionToggleEvent != null)
                TreeExpansionToggleEvent(this, Expanded);
        }

        public DMPResource DMPR
        {
            get { return resource; }
        }

        public bool IsGroupHeader
        {
            get { return resource != null && resource.IsGroupHeader; }
        }

        public GroupItem GroupItem
        {
            get { return resource == null ? null : resource.GroupItem; }
        }

        /// <summary>
        /// The branch indents one step per level below the first.
        /// </summary>
        public int GroupOutlineLevel
        {
            get { return groupOutlineLevel; }
            set
            {
                groupOutlineLevel = value;
                resourceNameBranch.Indentations = Math.Max(0, value - 1);
            }
        }

        public TreeBranch ResourceNameBranch
        {
            get { return resourceNameBranch; }
        }

        public override string ToString()
        {
            return resource == null ? string.Empty : resource.ResourceName;
        }

        public void Dispose()
        {
            resourceNameBranch.TreeExpansionToggleEvent -= resourceNameBranch_TreeExpansionToggleEvent;
        }
    }

    /// <summary>
    /// A row of the resource usage sheet: a resource, or one of its assignments under it.
    /// </summary>
    public class ResourceUsageRowItem
    {
        public DMPResourceUI Resource;
        public DMPAssignment Assignment;

        public DMPResource DMPR
        {
            get { return Resource == null ? null : Resource.DMPR; }
        }
    }
}
