// Stand-in for a SharePoint site (none can be had here): a small console program serving a folder
// on 127.0.0.1 through the WebDAV requests the program's SharePointLibrary sends - PROPFIND (depth
// 0 or 1) lists, GET downloads (a folder answers a plain HTML listing for the web browser tab),
// PUT uploads, MKCOL creates a folder, DELETE removes.
//   mono SharePointServer.exe [--port 8741] [--root <folder>] [--user <name> --password <password>]
// The site's address is http://127.0.0.1:<port>/ ; with --user every request needs that account
// (HTTP Basic), otherwise the site is open.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace SharePointServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8741;
            string root = "SharePointSite";
            string user = null;
            string password = string.Empty;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--root": root = args[i + 1]; break;
                    case "--user": user = args[i + 1]; break;
                    case "--password": password = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: SharePointServer.exe [--port N] [--root folder] [--user name --password password]");
                        return 2;
                }
            }

            DavFolder site = new DavFolder(Path.GetFullPath(root), user, password);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("SharePoint stand-in serving " + site.Root + " on http://127.0.0.1:" + port + "/");
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { site.Handle(context); });
            }
            return 0;
        }
    }
}
