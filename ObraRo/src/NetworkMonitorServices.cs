/*
 * Polls connectivity every 15 seconds by resolving a public host name, and raises
 * NetworkConnectionMade or NetworkConnectionLost only when the result differs from the last
 * recorded state. Start and Stop share the static timer, so at most one monitor runs per process.
 */
using System.Timers;
using System.Net;
using System.Runtime.CompilerServices;

namespace ObraRo
{
    public class NetworkMonitorServices
    {
        static private double interval = 15000;

        public delegate void NetworkEventDeleg();
        public static event NetworkEventDeleg NetworkConnectionMade;
        public static event NetworkEventDeleg NetworkConnectionLost;

        private static Timer timer = null;
        private static bool networkConnected = false;

        /// <summary>
        /// Blocks for the duration of the DNS lookup; any exception counts as disconnected.
        /// </summary>
        public static bool IsNetworkConnected
        {
            get
            {
                try
                {
                    Dns.GetHostEntry("www.google.com");
                    return true;
                }
                catch { return false; }
            }
        }

        public static void StartNetworkMonitor()
        {
            if (timer == null)
            {
                // Records the starting state so the first tick fires an event only on a real
                // change.
                networkConnected = IsNetworkConnected;
                timer = new Timer(interval);
                timer.AutoReset = true;
                timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                timer.Start();
            }
        }

        public static void StopNetworkMonitor()
        {
            if (timer != null)
            {
                timer.Elapsed -= new ElapsedEventHandler(timer_Elapsed);
                timer.Stop();
                timer.Dispose();
                // Clearing the field lets StartNetworkMonitor create a fresh timer later.
                timer = null;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so subscribers are called off the UI thread.
        /// </summary>
        private static void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool connected = IsNetworkConnected;
            if (connected && !networkConnected)
            {
                networkConnected = true;
                if (NetworkConnectionMade != null)
                    NetworkConnectionMade();
            }
            else if (!connected && networkConnected)
            {
                networkConnected = false;
                if (NetworkConnectionLost != null)
                    NetworkConnectionLost();
            }
        }
    }
}
