// Stand-in for a Bugzilla web server (the real one cannot be had here): a small console program on
// 127.0.0.1 answering what the program asks of Bugzilla, from the bugs of a data file:
//   query.cgi?Bugzilla_login=..&Bugzilla_password=..   logs in: sets the Bugzilla_login and
//                                                      Bugzilla_logincookie cookies
//   buglist.cgi?<search>&ctype=rdf                     the bugs found, as RDF, with the columns
//                                                      the COLUMNLIST cookie names
//   show_bug.cgi?ctype=xml&id=N                        one bug with comments and attachments
//   mono BugzillaServer.exe [--port 8751] [--data <file>]
// The Bugzilla address of an account is http://127.0.0.1:<port>/ .
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace BugzillaServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8751;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BugzillaServer.bugs.xml");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: BugzillaServer.exe [--port N] [--data file]");
                        return 2;
                }
            }
            string urlBase = "http://127.0.0.1:" + port + "/";
            BugzillaSite site = new BugzillaSite(BugStore.Load(data), urlBase);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(urlBase);
            listener.Start();
            Console.WriteLine("Bugzilla stand-in: " + urlBase + " (" + site.Store.Bugs.Count + " bugs from " + data + ")");
            Console.Out.Flush();
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { site.Handle(context); });
            }
            return 0;
        }
    }
}
