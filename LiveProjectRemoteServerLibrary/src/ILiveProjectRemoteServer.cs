/*
 * Declares five events that an implementing server must expose; their delegate types are imported
 * statically from LiveProjectRemoteObj.
 */
using static LiveProjectRemoteServerLibrary.LiveProjectRemoteObj;

namespace LiveProjectRemoteServerLibrary
{
	public interface ILiveProjectRemoteServer
	{
		event OpenProjectEventHandler OpenProjectEvent;
		event PrintProjectEventHandler PrintProjectEvent;
		event GetProjectEventHandler GetProjectEvent;
		event GetTasksEventHandler GetTasksEvent;
		event GetResourcesEventHandler GetResourcesEvent;
	}
}
