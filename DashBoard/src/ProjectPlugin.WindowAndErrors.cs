/*
 * Drives a running Microsoft Project instance over COM for the dashboard plugin: saving the active
 * file, restoring or minimizing its window, and tearing down the COM connection in Dispose. The
 * shared projectApp and project fields are the state every method works on, and each public method
 * does nothing useful and returns false once projectApp is null. Save, restore and minimize retry
 * up to five times, pausing RetryDelay, but only while the call fails with RPC_E_CALL_REJECTED.
 * Any other COM error ends the attempt at once and is logged with GetLongLogInfo context.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

using BasicListManagementLibrary;
using FileTransferLibrary;
using ObraRo;
using Logging = ObraRo.Logging;
using LiveProjectClassLibrary;
using Microsoft.Office.Interop.MSProject;
using Project = Microsoft.Office.Interop.MSProject.Project;


namespace DashBoard
{
    public partial class ProjectPlugin : IProjectUpdateWriter, IMessageFilter
    {
        public bool SaveFile()
        {
            if (projectApp == null)
            {
                errorMessage = "Problem occurred saving project file.";
                Logging.Log("SaveFile: " + GetLongLogInfo() + ": " + errorMessage);
                return false;
            }

            // Only a rejected call is retried; a false result from FileSave is final. If all five
            // attempts are rejected, the loop ends and the generic message below is reported.
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    if (!projectApp.FileSave())
                    {
                        errorMessage = "Failed to save Project file.";
                        return false;
                    }
                    return true;
                }
                catch (COMException ex)
                {
                    Logging.Log(GetLongLogInfo());
                    Logging.Log(ex);

                    if (ex.ErrorCode != RPC_E_CALL_REJECTED)
                    {
                        // Other COM errors stop at once, and GetComSpecificErrorMessage turns
                        // known codes into a readable reason for errorMessage.
                        errorMessage = "Failed to save Project file." + Environment.NewLine + Environment.NewLine + "Error: " + GetComSpecificErrorMessage(ex);
                        return false;
                    }
                    Thread.Sleep(RetryDelay);
                }                             
            }
            errorMessage = "Failed to save Project file.";
            return false;
        }
        public bool RestoreProjectWindow()
        {
            return RestoreProjectWindow(false);
        }

        /// <summary>
        /// With forceRestore the window is first minimized, so the restore branch always runs and
        /// brings the window to the front. The state is read before that forced minimize.
        /// </summary>
        public bool RestoreProjectWindow(bool forceRestore)
        {
            if (projectApp != null)
            {
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        projectApp.Visible = true;
                        PjWindowState currentWindowState = projectApp.WindowState;
                        if (forceRestore)
                        {
                            projectApp.WindowState = PjWindowState.pjMinimized;
                        }
                        if (projectApp.WindowState == PjWindowState.pjMinimized)
                        {
                            // Example: a window in pjNormal that is force-minimized comes back as
                            // pjNormal. A window that was maximized, or already minimized, comes
                            // back maximized.
                            projectApp.WindowState = (currentWindowState == PjWindowState.pjNormal) ? PjWindowState.pjNormal : PjWindowState.pjMaximized;
                        }

                        if (project != null)
                        {
                            project.Activate();
                        }

                        return true;
                    }
                    catch (COMException ex)
                    {
                        Logging.Log(GetLongLogInfo());
                        Logging.Log(ex);

                        if (ex.ErrorCode != RPC_E_CALL_REJECTED)
                        {
                            // Non-rejection errors leave the loop and end in the false result
                            // below, without retrying.
                            break;
                        }
                        Thread.Sleep(RetryDelay);                        
                    }                    
                }                
            }
            return false;
        }

        public bool MinimizeProject()
        {
            if (projectApp != null)
            {
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        projectApp.AppMinimize();
                        return true;
                    }
                    catch (COMException ex)
                    {
                        Logging.Log(GetLongLogInfo());
                        Logging.Log(ex);

                        if (ex.ErrorCode != RPC_E_CALL_REJECTED)
                        {
                            break;
                        }
                        Thread.Sleep(RetryDelay);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing once projectApp is null, so calling it twice is harmless.
        /// </summary>
        public void Dispose()
        {
            if (projectApp != null)
            {
                IMessageFilter oldFilter;

                try
                {
                    // Passing null unregisters this object as the COM message filter and restores
                    // default handling; a failure is only logged so teardown continues.
                    CoRegisterMessageFilter(null, out oldFilter);
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                }

                projectAlreadyActive = false;
                SomeProjectAlreadyOpen = false;

                // Only a COM wrapper holds references to release; a stand-in application object
                // is not one.
                if (Marshal.IsComObject(projectApp))
                {
                    Marshal.ReleaseComObject(projectApp);

                    // FinalReleaseComObject drops the wrapper's reference count to zero, so the
                    // wrapper cannot be used after this point and both fields are cleared below.
                    Marshal.FinalReleaseComObject(projectApp);
                }

                projectApp = null;
                project = null;
                MemoryManagementServices.GarbageCollect();
            }
        }
        #region Private Methods

        private string GetComSpecificErrorMessage(COMException ex)
        {
            string ret = ex.Message;
            try
            {
                // This is a separate if rather than part of the chain below, so RETRYLATER keeps
                // its busy message because neither later branch matches that code.
                if (ex.ErrorCode == RPC_E_SERVERCALL_RETRYLATER)
                {
                    ret = "MS Project is busy. Ensure Project is idle before trying again.";
                }
                if (ex.ErrorCode == RPC_E_CALL_REJECTED)
                {
                    ret = "MS Project is busy. Ensure Project is idle before trying again.";
                }
                else if (ex.ErrorCode == 1004)
                {
                    ret = "MS Project cannot access the file.";
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            return ret;
        }

        /// <summary>
        /// Any failure while building the text, such as project being null after Dispose, returns a
        /// fixed line instead. This lets the text be logged from inside catch blocks without
        /// throwing again.
        /// </summary>
        private string GetLongLogInfo()
        {
            try
            {
                string logInfo = Environment.NewLine + "Filename: {0}"
                    + Environment.NewLine + "Project Name: {1}"
                    + Environment.NewLine + "Application version: {2}"
                    + Environment.NewLine + "Operating System: {3}" + Environment.NewLine;

                return String.Format(logInfo,
                    project.FullName,
                    project.Name,
                    projectApp.Version,
                    projectApp.OperatingSystem);
            }
            catch
            {
                // dont want exception when preparing information for an error message
                return Environment.NewLine + "Project Exception getting LongLogInfo!" + Environment.NewLine;
            }
        }

        /// <summary>
        /// Checks only whether a process named WINPROJ exists, not whether it can be reached over
        /// COM. A failed process query counts as not running.
        /// </summary>
        private static bool IsProjectRunning()
        {
            try
            {
                Process[] p = Process.GetProcessesByName("WINPROJ");
                return p.Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Because cancel is passed by ref, a handler can set it to ask that closing be stopped,
        /// and userClosed tells it whether the user started the close.
        /// </summary>
        public delegate void ProjectClosingEventHandler(ProjectPlugin sender, bool userClosed, ref bool cancel);

        /// <summary>
        /// Static predicates over a change descriptor, in the shape that list-filtering calls
        /// accept as a delegate.
        /// </summary>
        private static bool IsDeleteTaskChange(ChangeListDescriptor change)
        {
            return change.IsDeleteTask;
        }

        private static bool IsDeleteResourceChange(ChangeListDescriptor change)
        {
            return change.IsDeleteResource;
        }
    }
}
