using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using LiveProjectRemoteClientLibrary;
using LiveProjectRemoteServerLibrary;
using Logging = ObraRo.Logging;

namespace DashBoard
{
    /// <summary>
    /// Lets other programs on this machine open, print and read plans in the running program.
    /// The channel comes from the remoting configuration beside the program
    /// (ApplicationPaths.RemotingConfigurationFile); the shared LiveProjectRemoteObj is published
    /// on it as "LiveProjectRemoteObj" and its requests are answered on the UI thread.
    /// </summary>
    public class LiveProjectRemoteServer : IDisposable
    {
        private const string ChannelName = "LiveProjectRemoteServer";
        private const string ObjectUri = "LiveProjectRemoteObj";

        private LiveProjectRemoteObj remoteObj;

        public LiveProjectRemoteServer()
        {
            try
            {
                RemotingConfiguration.Configure(ApplicationPaths.RemotingConfigurationFile, false);
                remoteObj = LiveProjectRemoteObj.Instance;
                remoteObj.OpenProjectEvent += remoteObj_OpenProjectEvent;
                remoteObj.PrintProjectEvent += remoteObj_PrintProjectEvent;
                remoteObj.GetProjectEvent += remoteObj_GetProjectEvent;
                remoteObj.GetTasksEvent += remoteObj_GetTasksEvent;
                remoteObj.GetResourcesEvent += remoteObj_GetResourcesEvent;
                RemotingServices.Marshal(remoteObj, ObjectUri);
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        public void Dispose()
        {
            if (remoteObj == null)
                return;
            remoteObj.OpenProjectEvent -= remoteObj_OpenProjectEvent;
            remoteObj.PrintProjectEvent -= remoteObj_PrintProjectEvent;
            remoteObj.GetProjectEvent -= remoteObj_GetProjectEvent;
            remoteObj.GetTasksEvent -= remoteObj_GetTasksEvent;
            remoteObj.GetResourcesEvent -= remoteObj_GetResourcesEvent;
            try
            {
                RemotingServices.Disconnect(remoteObj);
                IChannel channel = ChannelServices.GetChannel(ChannelName);
                if (channel != null)
                    ChannelServices.UnregisterChannel(channel);
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
            remoteObj = null;
        }

        #region Requests

        // Requests arrive on remoting threads. Each is answered synchronously on the UI thread,
        // so the args carry the answer back to the caller; an exception there reaches
        // LiveProjectRemoteObj, which reports it in the args.

        private void remoteObj_OpenProjectEvent(object sender, RequestArgs args)
        {
            OnUIThread(delegate { OpenMonitor(args.FileName, true); });
            SetResult(args, WaitForLoadedDMP(args.FileName) != null, "could not be opened");
        }

        private void remoteObj_PrintProjectEvent(object sender, PrintProjectRequestArgs args)
        {
            DataManagerProject DMP = WaitForLoadedDMP(args.FileName);
            OnUIThread(delegate
            {
                if (DMP != null)
                    OpenMonitor(args.FileName, false).Monitor.Print(args);
                SetResult(args, DMP != null, "could not be opened");
            });
        }

        private void remoteObj_GetProjectEvent(object sender, GetProjectRequestArgs args)
        {
            DataManagerProject DMP = WaitForLoadedDMP(args.FileName);
            OnUIThread(delegate
            {
                if (DMP != null)
                    args.Project = (Project)TypeDescriptor.GetConverter(typeof(DMPProject)).ConvertTo(DMP.GetProject(), typeof(Project));
                SetResult(args, DMP != null, "is not loaded");
            });
        }

        private void remoteObj_GetTasksEvent(object sender, GetTasksRequestArgs args)
        {
            DataManagerProject DMP = WaitForLoadedDMP(args.FileName);
            OnUIThread(delegate
            {
                if (DMP != null)
                    args.Tasks = ConvertAll<DMPTask, Task>(DMP.GetTasks(false));
                SetResult(args, DMP != null, "is not loaded");
            });
        }

        private void remoteObj_GetResourcesEvent(object sender, GetResourcesRequestArgs args)
        {
            DataManagerProject DMP = WaitForLoadedDMP(args.FileName);
            OnUIThread(delegate
            {
                if (DMP != null)
                    args.Resources = ConvertAll<DMPResource, Resource>(DMP.GetResources(true));
                SetResult(args, DMP != null, "is not loaded");
            });
        }

        #endregion

        #region Helpers

        private static void OnUIThread(MethodInvoker call)
        {
            // A request that arrives while the program starts waits until the startup is complete,
            // as files handed to the program meanwhile do: a viewer opened before then was not
            // found again, and each later look opened another.
            while (!DashboardController.Instance.StartupCompleted)
                System.Threading.Thread.Sleep(100);
            DashboardOrganiserForm form = DashboardOrganiserForm.Instance;
            if (form != null && form.InvokeRequired)
                form.Invoke(call);
            else
                call();
        }

        private static void SetResult(RequestArgs args, bool result, string failure)
        {
            args.Result = result;
            if (!result)
                args.Error = "Project '" + args.FileName + "' " + failure + ".";
        }

        /// <summary>
        /// The viewer showing the file, opened the way the main window opens files when none
        /// shows it yet.
        /// </summary>
        private static MonitorContainer OpenMonitor(string file, bool reactivateUI)
        {
            DashboardOrganiserForm form = DashboardOrganiserForm.Instance;
            form.OpenProjectFile(new List<string>() { file }, reactivateUI);
            return form.FindMonitorContainer(file);
        }

        /// <summary>
        /// Opens the file where no viewer shows it, and waits on the caller's thread (for at most a
        /// minute) until its data is read and its viewer shows it, since viewers load in the background.
        /// </summary>
        private static DataManagerProject WaitForLoadedDMP(string file)
        {
            DataManagerProject DMP = null;
            DateTime end = DateTime.Now.AddMinutes(1);
            bool ready = false;
            while (true)
            {
                OnUIThread(delegate
                {
                    MonitorContainer mc = OpenMonitor(file, false);
                    DMP = mc == null ? null : ((MonitorControlProjectBase)mc.Monitor).GetDMP(file);
                    ready = mc != null && mc.IsMonitorReady;
                });
                // The viewer is ready once its refresh has shown the loaded data.
                if (DMP == null || ready || DateTime.Now > end)
                    break;
                System.Threading.Thread.Sleep(100);
            }
            return DMP != null && DMP.IsValid && DMP.IsDataLoaded ? DMP : null;
        }

        /// <summary>
        /// Converts each item with the TypeConverter its type names (DMPTaskTypeConverter,
        /// DMPResourceTypeConverter).
        /// </summary>
        private static List<T> ConvertAll<S, T>(List<S> items)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(S));
            List<T> list = new List<T>(items.Count);
            foreach (S item in items)
                list.Add((T)converter.ConvertTo(item, typeof(T)));
            return list;
        }

        #endregion
    }

    /// <summary>
    /// Turns a DMPProject into the Project handed to other programs.
    /// </summary>
    public class DMPProjectTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(Project) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(Project))
            {
                DMPProject project = (DMPProject)value;
                Project result = new Project();
                result.Title = project.ProjectTitle;
                result.FilePath = project.ProjectFilePath;
                result.Manager = project.ProjectManager;
                result.Company = project.ProjectCompany;
                result.Author = project.ProjectAuthor;
                result.Subject = project.ProjectSubject;
                result.CurrencySymbol = project.ProjectCurrencySymbol;
                result.StartDate = project.ProjectStartDate;
                result.FinishDate = project.ProjectFinishDate;
                result.ActualStartDate = project.ProjectActualStartDate;
                result.ActualFinishDate = project.ProjectActualFinishDate;
                result.BaselineStartDate = project.ProjectBaselineStartDate;
                result.BaselineFinishDate = project.ProjectBaselineFinishDate;
                result.CurrentDate = project.ProjectCurrentDate;
                result.Duration = project.ProjectDuration.Duration;
                result.Work = project.ProjectWork.Duration;
                result.ActualWork = project.ProjectActualWork.Duration;
                result.RemainingWork = project.ProjectRemainingWork.Duration;
                result.Cost = project.ProjectCost;
                result.ActualCost = project.ProjectActualCost;
                result.BaselineCost = project.ProjectBaselineCost;
                result.RemainingCost = project.ProjectRemainingCost;
                result.PercentComplete = project.ProjectPercentComplete;
                return result;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Reads a rate from its text ("$50/day", as DMBase.SetProperty passes it) and turns a rate
    /// into the Rate handed to other programs.
    /// </summary>
    public class DMPResourceRateTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                DMPResourceRate rate = DMPResourceRate.FromStringNullOnInvalid((string)value, null);
                if (rate == null)
                    throw new FormatException("'" + value + "' is not a rate.");
                return rate;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(Rate) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(Rate))
            {
                DMPResourceRate rate = (DMPResourceRate)value;
                if (rate == null)
                    return null;
                Rate result = new Rate();
                result.Amount = rate.Amount;
                result.Unit = rate.RateUnit;
                result.Elapsed = rate.Elapsed;
                return result;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
