/*
 * Connects over an IPC client channel to the remote object at Url and sends it, for the one plan
 * file given, the requests open, project, tasks, resources and print, in that order. Each request
 * is an args object passed by ref, so the Result and Error filled in by the other process come
 * back in it, and Report prints them. A failed open ends the run at once. The later requests each
 * run even if an earlier one failed.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using LiveProjectRemoteClientLibrary;

namespace LiveProjectRemoteClientExample
{
    /// <summary>
    /// Example of another program on this machine using the running LiveProject (started with the
    /// registry's RemoteServer value set): it opens a plan, reads its project, tasks (with their
    /// links) and resources and prints its task view, writing the printed text beside the plan.
    /// Usage: LiveProjectRemoteClientExample plan.xml
    /// </summary>
    public static class Program
    {
        public const string Url = "ipc://LiveProjectRemoteServer/LiveProjectRemoteObj";

        /// <summary>
        /// Exit codes: 2 for wrong usage, 1 if any request failed, 0 only if all succeeded.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: LiveProjectRemoteClientExample plan.xml");
                return 2;
            }
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);
            // The proxy only contacts the other process on the first call, so a missing server
            // shows up at OpenProject.
            ILiveProjectRemoteClient live = (ILiveProjectRemoteClient)Activator.GetObject(typeof(ILiveProjectRemoteClient), Url);
            // A full path is sent because the other process, not this one, resolves the name. The
            // same string keys every later request.
            string file = System.IO.Path.GetFullPath(args[0]);

            RequestArgs open = new RequestArgs { FileName = file };
            live.OpenProject(ref open);
            if (!Report("OpenProject", open))
                return 1;

            GetProjectRequestArgs project = new GetProjectRequestArgs { FileName = file };
            live.GetProject(ref project);
            if (Report("GetProject", project))
                Console.WriteLine("Project: {0}, {1:d} - {2:d}, work {3}", project.Project.Title, project.Project.StartDate, project.Project.FinishDate, project.Project.Work);

            GetTasksRequestArgs tasks = new GetTasksRequestArgs { FileName = file };
            live.GetTasks(ref tasks);
            if (Report("GetTasks", tasks))
                foreach (Task task in tasks.Tasks)
                    Console.WriteLine("Task {0}: {1}, {2:d} - {3:d}, {4}%, after [{5}], before [{6}]", task.Id, task.Name, task.Start, task.Finish, task.PercentComplete,
                        string.Join(",", task.PredecessorList.ConvertAll(r => r.TaskID)), string.Join(",", task.SuccessorList.ConvertAll(r => r.TaskID)));

            GetResourcesRequestArgs resources = new GetResourcesRequestArgs { FileName = file };
            live.GetResources(ref resources);
            if (Report("GetResources", resources))
                foreach (Resource resource in resources.Resources)
                    Console.WriteLine("Resource {0}: {1}, work {2}", resource.ID, resource.Name, resource.Work);

            PrintProjectRequestArgs print = new PrintProjectRequestArgs { FileName = file, PrintView = PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW };
            print.SaveTextOutputEnabled = true;
            // For example C:\plans\a.xml gives C:\plans\a.xml.print.xml.
            print.SaveTextOutputFilename = file + ".print.xml";
            live.PrintProject(ref print);
            if (Report("PrintProject", print))
                Console.WriteLine("Printed text: {0}", print.SaveTextOutputFilename);
            // A failure in any step gives 1, even if the later steps succeeded.
            return open.Result && project.Result && tasks.Result && resources.Result && print.Result ? 0 : 1;
        }

        private static bool Report(string request, RequestArgs args)
        {
            Console.WriteLine("{0}: {1}", request, args.Result ? "ok" : "failed: " + args.Error);
            return args.Result;
        }
    }
}
