using System;
using System.Collections.Generic;
using System.Reflection;

namespace DashBoard
{
    /// <summary>
    /// The change history of one task, from the suggestions made on it.
    /// </summary>
    public class TaskChanges
    {
        public DMPTask Task;
        public List<TaskChange> Changes = new List<TaskChange>();

        /// <summary>
        /// Oldest first: by the time the suggestion was sent, then by the time it changed.
        /// </summary>
        public void SortChanges()
        {
            Changes.Sort(delegate(TaskChange a, TaskChange b)
            {
                int order = a.Sent.CompareTo(b.Sent);
                return order != 0 ? order : a.Modified.CompareTo(b.Modified);
            });
        }
    }

    /// <summary>
    /// One suggested change of one task property, with who sent and answered it and the values
    /// before, after and now.
    /// </summary>
    public class TaskChange
    {
        public DMPTask Task;
        public bool NewTask;
        public string Sender;
        public string Approver;
        public bool Accepted;
        public bool Rejected;
        public bool Pending;
        public bool Orphan;
        public bool Error;
        public DateTime Sent;
        public DateTime Approved;
        public DateTime Modified;
        public PropertyInfo Property;
        public object ValueCurrent;
        public object ValueBefore;
        public object ValueAfter;
    }
}
