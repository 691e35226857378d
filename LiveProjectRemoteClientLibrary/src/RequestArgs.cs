using System;

namespace LiveProjectRemoteClientLibrary
{
	/// <summary>
	/// A request for one project file. FileName names the plan as the program opens it (a local
	/// path or a server descriptor).
	/// </summary>
	[Serializable]
	public class RequestArgs
	{
		public string FileName;

		public bool Result;
		public string Error;
		public Exception Exception;
	}

	[Serializable]
	public class GetProjectRequestArgs : RequestArgs
	{
		public Project Project;
	}

	[Serializable]
	public class GetTasksRequestArgs : RequestArgs
	{
		public System.Collections.Generic.List<Task> Tasks;
	}

	[Serializable]
	public class GetResourcesRequestArgs : RequestArgs
	{
		public System.Collections.Generic.List<Resource> Resources;
	}
}
