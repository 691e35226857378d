namespace LiveProjectRemoteClientLibrary
{
	/// <summary>
	/// What another program calls on the running LiveProject. The args travel by value and come
	/// back through ref with Result, Error and the requested data filled in.
	/// </summary>
	public interface ILiveProjectRemoteClient
	{
		void OpenProject(ref RequestArgs args);
		void PrintProject(ref PrintProjectRequestArgs args);
		void GetProject(ref GetProjectRequestArgs args);
		void GetTasks(ref GetTasksRequestArgs args);
		void GetResources(ref GetResourcesRequestArgs args);
	}
}
