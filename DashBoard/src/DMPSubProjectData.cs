using System;
using System.Collections.Generic;

namespace DashBoard
{
	/// <summary>
	/// A representation of the subprojects and their properties
	/// </summary>
	public class DMPSubProjectData
	{
		
		List<DMPSubProject> subProjects = new List<DMPSubProject>();

		public List<DMPSubProject> SubProjects
		{
			get { return subProjects; }
		}

		/// <summary>
		/// Starts empty; entries come only through AddSubProject.
		/// </summary>
		public DMPSubProjectData()
		{

		}

		public void AddSubProject(DMPSubProject subProject)
		{
			subProjects.Add(subProject);
		}

		/// <summary>
		/// Find a subproject in the list based on the full path, falling back to the file name.
		/// </summary>
		public DMPSubProject GetSubProject(string fullPath, string fileName)
		{
			// Returns null when both arguments are null or nothing matches; the first match in
			// list order wins.
			DMPSubProject subProject = null;

			if (fullPath != null)
			{
				subProject = subProjects.Find(delegate(DMPSubProject sp)
				{
					return sp.SubProjectFullPath.Equals(fullPath, StringComparison.CurrentCultureIgnoreCase);
				});
			}

			if (subProject == null)
			{
				if (fileName != null)
				{
					string thisFile = ObraRo.IOServices.GetFileNameWithoutExtension(fileName);
					// Both names go through the same helper, so they compare like for like,
					// ignoring case.
					subProject = subProjects.Find(delegate(DMPSubProject sp)
					{
						string subProjectFile = ObraRo.IOServices.GetFileNameWithoutExtension(sp.SubProjectFileName);
						return thisFile.Equals(subProjectFile, StringComparison.CurrentCultureIgnoreCase);
					});
				}

			}
			return subProject;
		}
	}
}
