/*
 * A single remote object lets clients ask a host to open, print or read projects, tasks and
 * resources, and hands each request to whatever handler the host has subscribed to the matching
 * event. The handler is expected to write its outcome into the request args. A handler exception
 * or a missing subscriber is logged and recorded in args as Result false with an Error message.
 * Callers reach the one shared object through Instance, and its remoting lease never expires.
 */
namespace LiveProjectRemoteServerLibrary
{
    using System;
    using System.Runtime.CompilerServices;
    using LiveProjectRemoteClientLibrary;

    public class LiveProjectRemoteObj : MarshalByRefObject, ILiveProjectRemoteClient, ILiveProjectRemoteServer
    {
        public event GetProjectEventHandler GetProjectEvent;

        public event GetResourcesEventHandler GetResourcesEvent;

        public event GetTasksEventHandler GetTasksEvent;

        public event OpenProjectEventHandler OpenProjectEvent;

        public event PrintProjectEventHandler PrintProjectEvent;

        /// <summary>
        /// The shared object that Instance creates on first use and then returns on every later
        /// call.
        /// </summary>
        private static LiveProjectRemoteObj instance;

        /// <summary>
        /// Private so that code outside the class can only get the object through Instance.
        /// </summary>
        private LiveProjectRemoteObj()
        {
        }

        /// <summary>
        /// Returning null gives the object an infinite remoting lease, so clients stay connected
        /// however long the object sits idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public static LiveProjectRemoteObj Instance
        {
            get
            {
                // The object is created only on the first access, and later accesses return that
                // same object.
                if (instance == null)
                    instance = new LiveProjectRemoteObj();
                return instance;
            }
        }

        /// <summary>
        /// Args is passed by ref so that whatever the handler or the error path writes into it
        /// travels back to the remote caller.
        /// </summary>
        public void OpenProject(ref RequestArgs args)
        {
            // With no subscriber, the request fails in the else branch below instead of raising a
            // NullReferenceException.
            if (OpenProjectEvent != null)
            {
                try
                {
                    OpenProjectEvent(this, args);
                }
                catch (Exception ex)
                {
                    // The exception is caught, so the caller learns of the failure from Result,
                    // Error and Exception in args rather than by a throw.
                    ServerLogging.Log(ex);
                    args.Result = false;
                    args.Error = ex.Message;
                    args.Exception = ex;
                }
            }
            else
            {
                // Result false with a fixed message tells the caller that the host never
                // subscribed to this event.
                args.Result = false;
                args.Error = "LiveProject server not registered to handle OpenProject event.";
                ServerLogging.Log(args.Error);
            }
        }

        /// <summary>
        /// Uses the same dispatch and error pattern as OpenProject, raising PrintProjectEvent with
        /// the printing-specific args.
        /// </summary>
        public void PrintProject(ref PrintProjectRequestArgs args)
        {
            if (PrintProjectEvent != null)
            {
                try
                {
                    PrintProjectEvent(this, args);
                }
                catch (Exception ex)
                {
                    ServerLogging.Log(ex);
                    args.Result = false;
                    args.Error = ex.Message;
                    args.Exception = ex;
                }
            }
            else
            {
                args.Result = false;
                args.Error = "LiveProject server not registered to handle PrintProject event.";
                ServerLogging.Log(args.Error);
            }
        }

        /// <summary>
        /// Uses the same pattern as OpenProject, raising GetProjectEvent, whose handler is expected
        /// to place the project data into args.
        /// </summary>
        public void GetProject(ref GetProjectRequestArgs args)
        {
            if (GetProjectEvent != null)
            {
                try
                {
                    GetProjectEvent(this, args);
                }
                catch (Exception ex)
                {
                    ServerLogging.Log(ex);
                    args.Result = false;
                    args.Error = ex.Message;
                    args.Exception = ex;
                }
            }
            else
            {
                args.Result = false;
                args.Error = "LiveProject server not registered to handle GetProject event.";
                ServerLogging.Log(args.Error);
            }
        }

        /// <summary>
        /// Uses the same pattern as OpenProject, raising GetTasksEvent and recording any failure in
        /// args.
        /// </summary>
        public void GetTasks(ref GetTasksRequestArgs args)
        {
            if (GetTasksEvent != null)
            {
                try
                {
                    GetTasksEvent(this, args);
                }
                catch (Exception ex)
                {
                    ServerLogging.Log(ex);
                    args.Result = false;
                    args.Error = ex.Message;
                    args.Exception = ex;
                }
            }
            else
            {
                args.Result = false;
                args.Error = "LiveProject server not registered to handle GetTasks event.";
                ServerLogging.Log(args.Error);
            }
        }

        /// <summary>
        /// Uses the same pattern as OpenProject, raising GetResourcesEvent and recording any
        /// failure in args.
        /// </summary>
        public void GetResources(ref GetResourcesRequestArgs args)
        {
            if (GetResourcesEvent != null)
            {
                try
                {
                    GetResourcesEvent(this, args);
                }
                catch (Exception ex)
                {
                    ServerLogging.Log(ex);
                    args.Result = false;
                    args.Error = ex.Message;
                    args.Exception = ex;
                }
            }
            else
            {
                args.Result = false;
                args.Error = "LiveProject server not registered to handle GetResources event.";
                ServerLogging.Log(args.Error);
            }
        }

        /// <summary>
        /// The handler delegates take args without ref, so each handler writes its results into the
        /// args object it receives.
        /// </summary>
        public delegate void GetProjectEventHandler(object sender, GetProjectRequestArgs args);

        public delegate void GetResourcesEventHandler(object sender, GetResourcesRequestArgs args);

        public delegate void GetTasksEventHandler(object sender, GetTasksRequestArgs args);

        public delegate void OpenProjectEventHandler(object sender, RequestArgs args);

        public delegate void PrintProjectEventHandler(object sender, PrintProjectRequestArgs args);
    }
}
