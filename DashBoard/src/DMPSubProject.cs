/*
 * Holds settings for one subproject: a task unique ID, a unique ID offset, DOS-style and regular
 * path and file names, a list of external task unique IDs, and two flags for resource pool and
 * inclusion as a task. Each value sits in a private field behind a public property with no extra
 * logic, except that the string and list setters reject null.
 */
using System.Collections.Generic;

namespace DashBoard
{
    public class DMPSubProject : DMBase
    {
        private int TaskUniqueID;
        public int SubProjectTaskUniqueID
        {
            get { return TaskUniqueID; }
            set { TaskUniqueID = value; }
        }
        private int UniqueIDOffset;
        public int SubProjectUniqueIDOffset
        {
            get { return UniqueIDOffset; }
            set { UniqueIDOffset = value; }
        }
        private string DOSFullPath = string.Empty;
        public string SubProjectDOSFullPath
        {
            get { return DOSFullPath; }
            // A null assignment is ignored, so all four path and name strings start empty and
            // never become null.
            set { if (value != null)  DOSFullPath = value; }
        }
        private string DOSFileName = string.Empty;
        public string SubProjectDOSFileName
        {
            get { return DOSFileName; }
            set { if (value != null)  DOSFileName = value; }
        }
        private string FullPath = string.Empty;
        public string SubProjectFullPath
        {
            get { return FullPath; }
            set { if (value != null)  FullPath = value; }
        }

        private string FileName = string.Empty;
        public string SubProjectFileName
        {
            get { return FileName; }
            set { if (value != null)  FileName = value; }
        }

        private List<int> ExternalTaskUniqueIDs = new List<int>();
        public List<int> SubProjectExternalTaskUniqueIDs
        {
            // Returns the stored list itself, so callers who add to it change this object's list.
            get { return ExternalTaskUniqueIDs; }
            // Assigning null keeps the current list.
            set { if (value != null)  ExternalTaskUniqueIDs = value; }
        }

        private bool ResourcePool;
        public bool SubProjectResourcePool
        {
            get { return ResourcePool; }
            set { ResourcePool = value; }
        }

        private bool IncludedAsTask;
        public bool SubProjectIncludedAsTask
        {
            get { return IncludedAsTask; }
            set { IncludedAsTask = value; }
        }


        public DMPSubProject()
        {
        }

        /// <summary>
        /// Shows the subproject by its file name, which is empty if it was never set.
        /// </summary>
        public override string ToString()
        {
            return FileName;
        }
    }
}
