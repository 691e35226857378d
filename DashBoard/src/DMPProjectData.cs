using System;
using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// The project header data of a loaded plan. A plan gives one project; GetProject returns the
    /// first one, or an empty project before any is added.
    /// </summary>
    public class DMPProjectData
    {
        /// <summary>
        /// Guards every read and write of projects.
        /// </summary>
        private object projectsLock = new object();
        private List<DMPProject> projects = new List<DMPProject>();

        public DMPProjectData() { }

        public void AddProject(DMPProject project)
        {
            lock (projectsLock)
            {
                projects.Add(project);
            }
        }

        /// <summary>
        /// A copy of the list; the projects themselves are shared.
        /// </summary>
        public List<DMPProject> Projects
        {
            get
            {
                lock (projectsLock)
                {
                    return new List<DMPProject>(projects);
                }
            }
        }

        public DMPProject GetProject()
        {
            lock (projectsLock)
            {
                if (projects.Count > 0)
                    return projects[0];
            }
            return new DMPProject();
        }
    }
}
