// Stand-in for the LiveProject collaboration server (the program's server cannot be had): a
// small console program answering the service's SOAP operations on its port, by any host name,
// from its own data.
//   mono LiveProjectServer.exe [--port 8731] [--data <folder>] [--seed <file>]
// The data folder is created from the seed file at the first start and kept up to date.
// The service URL is http://127.0.0.1:<port>/LiveProjectServer/LiveProjectService.asmx, or the
// same with any name of the machine (localhost, or a name a proxy sends on to it).
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace LiveProjectServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8731;
            string data = "LiveProjectServerData";
            string seed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LiveProjectServer.seed.xml");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--seed": seed = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: LiveProjectServer.exe [--port N] [--data folder] [--seed file]");
                        return 2;
                }
            }

            ServerStore store = ServerStore.Open(Path.GetFullPath(data), seed);
            SoapEndpoint endpoint = new SoapEndpoint(new LiveProjectService(store));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            Console.WriteLine("LiveProject server stand-in: http://127.0.0.1:" + port + "/LiveProjectServer/LiveProjectService.asmx");
            Console.WriteLine("data: " + store.Folder);
            Console.Out.Flush();
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { endpoint.Handle(context); });
            }
            return 0;
        }
    }
}
