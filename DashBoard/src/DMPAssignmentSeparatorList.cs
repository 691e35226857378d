using System;
using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// A task's or a resource's assignments, shown and packed as "Name[units],Name2".
    /// </summary>
    [Serializable]
    public class DMPAssignmentSeparatorList : SeparatorList<DMPAssignment>, ICloneable
    {
        public DMPAssignmentSeparatorList()
            : base()
        { }

        public DMPAssignmentSeparatorList(IEnumerable<DMPAssignment> orig)
            : base(orig)
        { }

        [NonSerialized]
        private DMPTask task;

        /// <summary>
        /// The task whose assignments these are; setting it points each assignment at the task.
        /// </summary>
        public DMPTask Task
        {
            get { return task; }
            set
            {
                task = value;
                if (value == null) return;
                foreach (DMPAssignment assignment in this)
                {
                    if (assignment != null)
                        assignment.Task = value;
                }
            }
        }

        /// <summary>
        /// True when this very assignment object is held, unlike Contains, which matches by
        /// resource name.
        /// </summary>
        public bool ContainsAssignment(DMPAssignment assignment)
        {
            return Exists(delegate(DMPAssignment a) { return ReferenceEquals(a, assignment); });
        }

        /// <summary>
        /// Drops the assignments to resource-pool tasks that stand for the given task: same
        /// original unique ID in a project file of the same name.
        /// </summary>
        public void RemoveResourcePoolAssignmentByTask(DMPTask task)
        {
            if (task == null) return;
            string filename = ObraRo.IOServices.GetFileName(task.TaskProjectFile);
            RemoveAll(delegate(DMPAssignment a)
            {
                DMPTask poolTask = a.Task;
                return poolTask != null && poolTask.IsResourcePoolTask &&
                    poolTask.TaskOriginalUniqueID == task.TaskOriginalUniqueID &&
                    string.Equals(ObraRo.IOServices.GetFileName(poolTask.TaskProjectFile), filename, StringComparison.CurrentCultureIgnoreCase);
            });
        }

        public override string PackString()
        {
            return ToString();
        }

        /// <summary>
        /// Reads entries in the form DMPAssignment.ToString writes ("Crane[50%]").
        /// </summary>
        public override void UnpackString(string source, object OptionalSource)
        {
            Clear();
            if (string.IsNullOrEmpty(source)) return;
            DataManagerProject DMP = OptionalSource as DataManagerProject;
            foreach (string entry in source.Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (entry.Trim().Length > 0)
                    Add(DMPAssignment.ParseFromString(entry, DMP));
            }
        }

        /// <summary>
        /// Each assignment is cloned.
        /// </summary>
        public object Clone()
        {
            DMPAssignmentSeparatorList result = new DMPAssignmentSeparatorList();
            foreach (DMPAssignment assignment in this)
            {
                result.Add(assignment == null ? null : (DMPAssignment)assignment.Clone());
            }
            return result;
        }
    }
}
