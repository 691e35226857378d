/*
 * Wraps MPXJ's Java-side file tools for project files, alongside the state a loader keeps: the
 * parsed project, its task, resource and subproject lists, alias maps, a load timer and user-abort
 * flags. The two static helpers don't touch that state. Each calls an MPXJ tool, then logs and
 * swallows any Java or .NET exception. On failure it returns false; otherwise it returns whether
 * the output file now exists.
 */
using Logging = ObraRo.Logging;
using System;
using System.Collections.Generic;
using System.IO;

using System.Timers;
using System.Windows.Forms;

using MelnoTia.LiveProject.UI;

using LiveProjectClassLibrary;

using java.util;
using net.sf.mpxj;

namespace DashBoard
{
	partial class DataManagerMPXJ : DataManagerProject
	{
		#region DEFS
		private const string abortLoadingQueryTitle = "LiveProject - Abort?";

		private Map taskAliasMap;
        private Map resourceAliasMap;

		private ProjectFile mpx;

		private List<Task> tasks;
		private List<Task> resourcePoolTasks;
		private List<Resource> resources;
		private List<SubProject> subProjects;

		private DataEncapsulatorFile encapsulator;

		private System.Timers.Timer loadTimer;

		private bool userCancelledLoading;
		private bool showingAbortLoadingQuery;
		private bool showingSubprojectsNotFoundNote = false;

		private static Predicate<DMPAssignment> aql;
		#endregion DEFS



		#region HIDDEN METHODS
        public static bool CleanupProjectFile(string inputFilename, string outputFilename)
        {
            // Runs MPXJ's MppClean tool, passing the input and output paths as its command-line
            // arguments.
            try { global::net.sf.mpxj.utility.MppClean.main(new string[2] { inputFilename, outputFilename }); }
            catch (java.lang.Exception e) { Logging.Log(e); return false; }
            catch (Exception e) { Logging.Log(e); return false; }

            // Reached only when no exception was thrown; success still depends on the output file
            // being on disk.
            return File.Exists(outputFilename);
        }

        public static bool SaveAs(string inputFilename, string outputFilename)
        {
            bool success = true;
            string reason = string.Empty;

            try
            {
                global::net.sf.mpxj.sample.MpxjConvert converter = new global::net.sf.mpxj.sample.MpxjConvert();

                // When this setting is on, the configured placeholder name is passed so tasks with
                // empty names get one in the output.
                if (Properties.Settings.Default.XmlFillInEmptyTaskName)
                {
                    converter.process(inputFilename, outputFilename, Properties.Settings.Default.XmlEmptyTaskName, false);
                }
                else
                {
                    converter.process(inputFilename, outputFilename);
                }
            }
            catch (java.lang.Exception e) { Logging.Log(e); reason = e.getMessage(); success = false; }
            catch (Exception e) { Logging.Log(e); reason = e.Message; success = false; }

            if (!success)
            {
                // The reason shown is the exception message from whichever catch block ran.
                MessageBoxPlus.Show("Failed to save '" + inputFilename + "' as " + Environment.NewLine + "'" + outputFilename + "'" + Environment.NewLine + Environment.NewLine + "Error: " + reason, "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }


            return File.Exists(outputFilename);
        }
		#endregion HIDDEN METHODS
	}
}
