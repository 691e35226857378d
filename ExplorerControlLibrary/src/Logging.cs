/*
 * Appends entries to a plain text log, each holding the running assembly's version, the local
 * time, the object's ToString text and a blank separator line.
 */
using System;
using System.IO;
using System.Reflection;

namespace ExplorerControlLibrary
{
    public class Logging
    {
        /// <summary>
        /// A relative path, so it resolves against the current working directory at each call.
        /// </summary>
        public static string LogFileName = ".\\Explorer.log";

        //  Appends a message onto the log
        public static void Log(Object obj)
        {
            if (obj == null)
                return;

            // Every failure is caught and dropped, so logging never throws into the caller.
            try
            {
                using (StreamWriter sw = new StreamWriter(LogFileName, true))
                {
                    sw.WriteLine(Assembly.GetExecutingAssembly().GetName().Version.ToString());
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(obj);
                    sw.WriteLine();
                }
            }
            catch (Exception) { }

            return;
        }
    }
}
