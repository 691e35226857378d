/*
 * Wraps one project schedule, whether local, web or server-hosted, in a data manager that hands
 * out its tasks, resources, calendars and project fields. Most members first check for disposal
 * and missing data and then return an empty or default value instead of failing. The static
 * Creator and Destructor keep one reference-counted instance per file URI in the base-class
 * registry. Subprojects are held as child managers that are refreshed, released and searched
 * recursively. User edits become server transactions: CanSendThisTransaction checks login and
 * server placement, SendTransaction builds the transaction and its details, and
 * AddTransactionsCompleted stamps the new ID and raises TransactionsSentEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using MSP = net.sf.mpxj;

using DashBoard.net.liveprojectserver;

using DashBoard;

using ObraRo;
using Logging = ObraRo.Logging;
using MileMex;
using MessageBoxPlus = MileMex.MessageBoxPlus;
using MelnoTia.LiveProject.Localization;

using MelnoTia.Windows.PInvokes;
using MelnoTia.LiveProject.UI;

using FileTransferLibrary;

namespace DashBoard
{
    /// <summary>
    /// Subclasses implement the four abstract loaders. The public accessors here only read the
    /// protected data fields. Each accessor returns a new empty list, null, false or a default
    /// whenever the manager is disposed or its field is still null, so callers never need to
    /// null-check the containers themselves.
    /// </summary>
    public abstract class DataManagerProject : DataManagerBase, Controls.Dashboards.IProjectDashboardSource
    {
        /// <summary>
        /// The task overloads of SendTransaction accept only the first three values and the
        /// resource overload only the last three. Any other value makes SendTransaction return
        /// false after the checks have already run.
        /// </summary>
        public enum TASKCHANGETYPE { CHANGE_TO_TASK, NEW_TASK, DELETE_TASK, CHANGE_TO_RESOURCE, NEW_RESOURCE, DELETE_RESOURCE};
        public enum PasswordType { PROJECT_PASSWORD, SECUREFILE_PASSWORD };

        /// <summary>
        /// The sender can differ from the object raising the event, because the two-argument
        /// RequestPassword lets a subproject request be reported under another manager.
        /// </summary>
        public delegate void PasswordNeededDeleg(DataManagerProject sender, PasswordType passwordType);
        public delegate void TransactionsSentEventHandler(DataManagerProject sender, LPSReturnStatus R);

        /// <summary>
        /// Holds the facade created by the most recent SendTransaction, so that
        /// AddTransactionsCompleted can detach its handler from that same facade.
        /// </summary>
        DataManagerServerDataFacade createTransactionsFacade;

        public System.Exception exception;

        /// <summary>
        /// Holds the URI given to the constructor. While no source is attached, FileName,
        /// IsAccountNeeded and GetServerResource fall back to it, and CreateEncapsulator uses it to
        /// decide between a server, local or web source.
        /// </summary>
        protected String originalURI = string.Empty;

        protected bool passwordProtected = false;

        public bool IsPasswordProtected { get { return passwordProtected; } }

        protected DMPGanttData ganttData;
        protected DMPTaskData taskData;
        protected DMPResourceData resourceData;
        protected DMPCalendarData calendarData;
        protected DMPProjectData projectData;
        protected DMPSubProjectData subProjectData;
        protected DMPTableData tableData;

        protected abstract DMPProjectData GetProjectData();
        protected abstract DMPTaskData GetTaskData();
        protected abstract DMPCalendarData GetBaseCalendarData();
        protected abstract DMPResourceData GetResourceData();

        public override bool ShareDM { get { return true; } }

        public override string MonitorName 
        { 
            get 
            {
                return IOServices.GetFileName(FileName);
            } 
        }

        /// <summary>
        /// Child managers for embedded subprojects. Cleanup decrements each one's reference count
        /// and then sets this list to null, so code that runs after Cleanup must not rely on it.
        /// </summary>
        protected List<DataManagerProject> subProjectDMPs = new List<DataManagerProject>();
        public List<DataManagerProject> SubProjectDMPs { get { return subProjectDMPs; } }
        /// <summary>
        /// Set back to true by SubprojectNotFound each time a new missing name is recorded.
        /// </summary>
        protected bool showSubprojectsNotFoundNote = true;
        /// <summary>
        /// Each missing subproject name appears here at most once, because SubprojectNotFound
        /// checks Contains before adding.
        /// </summary>
        protected List<string> subprojectsNotFound = new List<string>();

        /// <summary>
        /// Links a subproject manager to the manager that embeds it. IsParentProject walks these
        /// links upward.
        /// </summary>
        public DataManagerProject ParentProject = null;
        public bool IsResourcePool = false;
        public bool ProjectContainsResourcePool = false;
        public bool ProjectResourcePoolLoaded = false;

        /// <summary>
        /// Follows ParentProject links upward and returns true if subDMP is the direct parent or
        /// any ancestor. It returns false once a manager with no parent is reached.
        /// </summary>
        protected bool IsParentProject(DataManagerProject subDMP) 
        {
            if (ParentProject == null) return false;
            if (ParentProject == subDMP) return true;
            return ParentProject.IsParentProject(subDMP);
        }

        /// <summary>
        /// Searches SubProjectDMPs depth-first, returning true if DMP is a direct child or appears
        /// anywhere below one.
        /// </summary>
        protected bool IsChildProject(DataManagerProject DMP)
        {
            foreach (DataManagerProject child in SubProjectDMPs)
            {
                if (child == DMP) return true;
                if (child.IsChildProject(DMP)) return true;
            }
            return false;
        }

        LPSUser user;
        public LPSUser User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// Only stores the URI. The data source is built later by CreateEncapsulator, so the
        /// file-based members use the fallback paths until then.
        /// </summary>
        protected DataManagerProject(String uri)
        {
            originalURI = uri;
        }

        /// <summary>
        /// Settings are reloaded only after the source has finished initializing. At that point
        /// IsServerResource and FileName reflect the loaded source, and those values choose which
        /// key the settings are stored under.
        /// </summary>
        protected override void encapsulator_InitializeCompleted(DataEncapsulator source)
        {
            base.encapsulator_InitializeCompleted(source);
            LoadProjectSettings();
        }

        ProjectSettings projectSettings = null;
        /// <summary>
        /// Loads the settings lazily on first access, keyed by server resource ID for server files
        /// and by FileName otherwise. LoadProjectSettings replaces the cached instance
        /// unconditionally.
        /// </summary>
        public ProjectSettings ProjectSettings
        {
            get
            {
                if (projectSettings == null)
                {
                    if (IsServerResource())
                    {
                        projectSettings = ProjectSettingsProvider.Instance.LoadSettings((uint)GetServerResourceID());
                    }
                    else
                    {
                        projectSettings = ProjectSettingsProvider.Instance.GetProjectSettings(FileName);
                    }
                }
                return projectSettings;
            }
        }

        /// <summary>
        /// Forces a reload using the same key choice as the ProjectSettings getter and overwrites
        /// the cached instance.
        /// </summary>
        public ProjectSettings LoadProjectSettings()
        {
            if (IsServerResource())
            {
                projectSettings = ProjectSettingsProvider.Instance.LoadSettings((uint)GetServerResourceID());
            }
            else
            {
                projectSettings = ProjectSettingsProvider.Instance.GetProjectSettings(FileName);
            }
            return projectSettings;
        }

        /// <summary>
        /// Saves through the provider under the same key that loading used, so a server file and a
        /// local file keep separate settings.
        /// </summary>
        public void SaveProjectSettings()
        {
            if (IsServerResource())
            {
                ProjectSettingsProvider.Instance.SaveSettings((uint)GetServerResourceID());
            }
            else
            {
                ProjectSettingsProvider.Instance.SaveSettings(FileName);
            }
        }

        bool allowUserScheduledDurations = false;
        public bool AllowUserScheduledDurations
        {
            get { return allowUserScheduledDurations; }
            set { allowUserScheduledDurations = value; }
        }

        /// <summary>
        /// Before a source exists, or after disposal, the answer comes from originalURI alone.
        /// Afterwards an account is needed only when Source's exact type is
        /// DataEncapsulatorServerFile; subclasses of that type do not match GetType().Equals.
        /// </summary>
        public override bool IsAccountNeeded
        {
            get
            {
                if (Disposed || (Sources != null && Sources.Count == 0))
                {
                    if (ServerURL.IsServerResource(originalURI)) return true;

                    return false;
                }
                if(Source != null && Source.GetType().Equals(typeof(DataEncapsulatorServerFile)))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// With no source, a server URI is turned into its readable descriptor and any other URI is
        /// returned unchanged. With a source, the name comes from the first source, which is cast
        /// to DataEncapsulatorFile.
        /// </summary>
        public String FileName
        {
            get
            {
                if (Disposed || (Sources != null && Sources.Count == 0))
                {
                    if (ServerURL.IsServerResource(originalURI))
                    {
                        ServerURL temp = new ServerURL(originalURI);
                        return temp.ServerUrlDescriptor;
                    }

                    return originalURI;
                }
                return ((DataEncapsulatorFile)Sources[0]).GetURIName();
            }
        }

        /// <summary>
        /// Gives the file name held by the first source (GetFileName), as opposed to the URI name
        /// that FileName returns. It returns null while no source is attached.
        /// </summary>
        public String CachedFilename
        {
            get
            {
                if (Disposed || (Sources != null && Sources.Count == 0))
                {
                    return null;
                }
                return ((DataEncapsulatorFile)Sources[0]).GetFileName();
            }
        }

        /// <summary>
        /// Builds a new list from the task orphans followed by the resource orphans. Either part is
        /// skipped when its data is unavailable, so the result can be empty but never null.
        /// </summary>
        public List<LPSTransaction> OrphanTransactions
        {
            get
            {
                List<LPSTransaction> lpsTs = new List<LPSTransaction>();
                if (!Disposed && taskData != null)
                {
                    lpsTs.AddRange(taskData.OrphanTransactions.ToArray());
                }

                if (!Disposed && resourceData != null)
                {
                    lpsTs.AddRange(resourceData.OrphanTransactions.ToArray());
                }
                return lpsTs;
            }
        }

        public bool LimitTasks()
        {
            if (Disposed || taskData == null) return false;

            return taskData.LimitTasks();
        }

        public List<DMPTask> Tasks
        {
            get
            {
                if (Disposed || taskData == null) return new List<DMPTask>();

                return taskData.Tasks;
            }
        }

        /// <summary>
        /// Returns 0 when no task data is loaded, which callers receive as "no offset".
        /// </summary>
        public int GetUniqueIDOffset(uint resourceID)
        {
            if (Disposed || taskData == null) return 0;

            return taskData.GetUniqueIDOffset(resourceID);
        }

        public List<DMPTask> GetTasks(bool includeProjectOverviewTask)
        {
            if (Disposed || taskData == null) return new List<DMPTask>();

            return taskData.GetTasks(includeProjectOverviewTask);
        }

        public DMPTask GetTask(int taskUniqueID)
        {
            if (Disposed || taskData == null) return null;

            return taskData.GetTask(taskUniqueID);
        }

        public List<DMPTask> GetResourcePoolTasks()
        {
            if (Disposed || taskData == null) return new List<DMPTask>();

            return taskData.GetResourcePoolTasks();
        }

        public DMPTask GetResourcePoolTask(int taskUniqueID, string projectFile)
        {
            if (Disposed || taskData == null) return null;

            return taskData.GetResourcePoolTask(taskUniqueID, projectFile);
        }

        public DMPTask GetResourcePoolTask(int taskID, string taskName, string projectFile)
        {
            if (Disposed || taskData == null) return null;

            return taskData.GetResourcePoolTask(taskID, taskName, projectFile);
        }

        /// <summary>
        /// Unique ID 0 is the project's main task; CalculateProjectBasics reads it as such. This
        /// overload refuses ID 0 unless allowProjectOverviewTask is true, and RelocateTask relies
        /// on that to ignore a parent, predecessor or successor of 0.
        /// </summary>
        public DMPTask GetTask(int taskUniqueID, bool allowProjectOverviewTask)
        {
            if (Disposed || taskData == null || (!allowProjectOverviewTask && taskUniqueID == 0)) return null;

            return taskData.GetTask(taskUniqueID);
        }

        public DMPTask GetTaskByID(int taskID)
        {
            if (Disposed || taskData == null) return null;

            return taskData.GetTaskByID(taskID);
        }

        public DMPTask GetTaskByOriginalUniqueID(int taskID)
        {
            if (Disposed || taskData == null) return null;

            return taskData.GetTaskByOriginalUniqueID(taskID);
        }

        public DMPTask GetTaskByOriginalUniqueID(string projectFile, int taskID)
        {
            if (Disposed || taskData == null) return null;

            return taskData.GetTaskByOriginalUniqueID(projectFile, taskID);
        }

        public DMPTask GetTaskByOriginalUniqueIDAndProject(string projectFile, int taskID)
        {
            if (Disposed || taskData == null) return null;

            return taskData.GetTaskByOriginalUniqueIDAndProject(projectFile, taskID);
        }

        public DMPTask GetTaskByIDAndProject(string projectFile, int taskID)
        {
            if (Disposed || taskData == null) return null;

            return taskData.GetTaskByIDAndProject(projectFile, taskID);
        }

        public List<DMPTaskUI> GetGroupedTasks(List<DMPTask> tasks, GroupBy group)
        {
            if (Disposed || taskData == null) return new List<DMPTaskUI>();

            return taskData.GetGroupedTasks(this, tasks, group);
        }

        public List<TaskUsageRowItem> GetGroupedAssignments(List<DMPAssignment> assignments, GroupBy group)
        {
            if (Disposed || taskData == null) return new List<TaskUsageRowItem>();

            return taskData.GetGroupedTaskAssignments(this, assignments, group);
        }

        public List<DMPTask> GetSortedTasks(string propertyName, ListSortDirection sortDirection, bool maintainOutline)
        {
            if (Disposed || taskData == null) return new List<DMPTask>();

            return taskData.GetSortedTasks(propertyName, sortDirection, maintainOutline);
        }

        /// <summary>
        /// Static overload that sorts a caller-supplied list without needing a loaded manager, by
        /// delegating to DMPTaskData.
        /// </summary>
        public static List<DMPTask> GetSortedTasks(List<DMPTask> tasks, string propertyName, ListSortDirection sortDirection, bool maintainOutline)
        {
            return DMPTaskData.GetSortedTasks(tasks, propertyName, sortDirection, maintainOutline);
        }

        public List<DMPTask> GetTasksByResourceUniqueID(int uniqueID)
        {
            if (Disposed || taskData == null) return new List<DMPTask>();

            return taskData.GetTasksByResourceUniqueID(uniqueID);
        }

        public List<DMPTask> GetPredecessors(DMPTask task)
        {
            if (Disposed || taskData == null) return new List<DMPTask>();

            return taskData.GetPredecessors(task);
        }

        public List<DMPTask> GetSuccessors(DMPTask task)
        {
            if (Disposed || taskData == null) return new List<DMPTask>();

            return taskData.GetSuccessors(task);
        }

        public List<DMPTask> GetMilestoneTasks()
        {
            if (Disposed || taskData == null) return new List<DMPTask>();

            return taskData.GetMilestoneTasks();
        }

        /// <summary>
        /// Reorders the caller's list in place, oldest GetModifiedTime first, before handing it to
        /// the task data. The caller sees the sorted order afterwards. A null list returns an empty
        /// result.
        /// </summary>
        public List<DMPTask> ProcessTransactions(List<LPSTransaction> Transactions, ProjectTransactionHelper transactionSettings)
        {
            if (Disposed || taskData == null || Transactions == null) return new List<DMPTask>();

            Transactions.Sort(delegate(LPSTransaction T1, LPSTransaction T2) { return T1.GetModifiedTime().CompareTo(T2.GetModifiedTime()); });
            return taskData.ProcessTransactions(this, Transactions, transactionSettings);
        }

        /// <summary>
        /// Uses the same in-place oldest-first sort as ProcessTransactions, then applies the
        /// transactions to one task only. It does nothing if any argument or the task data is
        /// missing.
        /// </summary>
        public void ProcessTransactionsForTask(DMPTask task, List<LPSTransaction> Transactions, ProjectTransactionHelper transactionSettings)
        {
            if (Disposed || taskData == null || Transactions == null || task == null) return;

            Transactions.Sort(delegate(LPSTransaction T1, LPSTransaction T2) { return T1.GetModifiedTime().CompareTo(T2.GetModifiedTime()); });
            taskData.ProcessTransactionsForTask(this, task, Transactions, transactionSettings);
        }

        /// <summary>
        /// Resource counterpart of ProcessTransactions, sorting the same way before delegating to
        /// the resource data.
        /// </summary>
        public List<DMPResource> ProcessResourceTransactions(List<LPSTransaction> Transactions, ProjectTransactionHelper transactionSettings)
        {
            if (Disposed || resourceData == null || Transactions == null) return new List<DMPResource>();

            Transactions.Sort(delegate(LPSTransaction T1, LPSTransaction T2) { return T1.GetModifiedTime().CompareTo(T2.GetModifiedTime()); });
            return resourceData.ProcessTransactions(this, Transactions, transactionSettings);
        }

        /// <summary>
        /// Clears the orphan lists of task data and resource data independently, skipping whichever
        /// is not loaded.
        /// </summary>
        public void CleanupOrphanList()
        {
            if (!Disposed && taskData != null)
            {
                taskData.CleanupOrphanList();
            }

            if (!Disposed && resourceData != null)
            {
                resourceData.CleanupOrphanList();
            }
        }

        public void ResetTransactions()
        {
            if (!Disposed && taskData != null)
            {
                taskData.ResetTransactions();
            }

            if (!Disposed && resourceData != null)
            {
                resourceData.ResetTransactions();
            }
        }

        public List<DMPResource> Resources
        {
            get
            {
                if (Disposed || resourceData == null) return new List<DMPResource>();

                return resourceData.Resources;
            }
        }

        public List<DMPResource> GetResources(bool includeUnassigned)
        {
            if (Disposed || resourceData == null) return new List<DMPResource>();

            return resourceData.GetResources(this, includeUnassigned);
        }

        public List<ResourceUsageRowItem> GetGroupedResourceAssignments(List<DMPAssignment> assignments, GroupBy group)
        {
            if (Disposed || resourceData == null) return new List<ResourceUsageRowItem>();

            return resourceData.GetGroupedResourceAssignments(this, assignments, group);
        }

        public List<DMPResourceUI> GetGroupedResources(List<DMPResource> resources, GroupBy group)
        {
            if (Disposed || resourceData == null) return new List<DMPResourceUI>();

            return resourceData.GetGroupedResources(this, resources, group);
        }

        public List<DMPResource> GetSortedResources(string propertyName, ListSortDirection sortDirection)
        {
            if (Disposed || resourceData == null) return new List<DMPResource>();

            return resourceData.GetSortedResources(propertyName, sortDirection);
        }

        /// <summary>
        /// Static overload for sorting an arbitrary resource list, usable without a loaded manager.
        /// </summary>
        public static List<DMPResource> GetSortedResources(List<DMPResource> resources, string propertyName, ListSortDirection sortDirection)
        {
            return DMPResourceData.GetSortedResources(resources, propertyName, sortDirection);
        }

        public void AddResource(DMPResource resource)
        {
            if (Disposed || resourceData == null) return;

            resourceData.AddResource(resource);
        }

        public DMPResource GetResource(int resourceUniqueID)
        {
            if (Disposed || resourceData == null) return null;

            return resourceData.GetResource(resourceUniqueID);
        }

        public DMPResource GetResourceByName(string resourceName)
        {
            if (Disposed || resourceData == null) return null;

            return resourceData.GetResourceByName(resourceName);
        }

        /// <summary>
        /// Only disposal yields a fresh empty object. Otherwise the field is returned as it stands.
        /// </summary>
        public DMPGanttData GanttData
        {
            get
            {
                if (Disposed) return new DMPGanttData();

                return ganttData;
            }
        }

        public void AddCalendar(DMPCalendar NewCalendar)
        {
            if (Disposed || calendarData == null) return;

            calendarData.AddCalendar(NewCalendar);
        }

        public List<DMPCalendar> ProjectCalendars
        {
            get
            {
                if (Disposed || calendarData == null) return new List<DMPCalendar>();

                return calendarData.ProjectCalendars;
            }
        }

        /// <summary>
        /// Collects this project's calendars and then recurses into each subproject that is not
        /// marked as a resource pool. Any exception is swallowed and whatever was collected up to
        /// that point is returned.
        /// </summary>
        public List<DMPCalendar> GetAllProjectCalendars()
        {
            if (Disposed || calendarData == null) return new List<DMPCalendar>();

            List<DMPCalendar> calendars = new List<DMPCalendar>();

            try
            {
                calendars.AddRange(ProjectCalendars.ToArray());

                foreach (DataManagerProject subDMP in SubProjectDMPs)
                {
                    if (!IsSubProjectResourcePool(subDMP))
                    {
                        calendars.AddRange(subDMP.GetAllProjectCalendars().ToArray());
                    }
                }
            }
            catch { }
            return calendars;
        }

        /// <summary>
        /// Looks up the subproject entry by file name only, passing null for the full path. A
        /// subproject manager with no project returns false.
        /// </summary>
        private bool IsSubProjectResourcePool(DataManagerProject subDMP)
        {
            if (subDMP.GetProject() == null) return false;

            DMPSubProject subProject = GetSubproject(null, Path.GetFileName(subDMP.GetProject().ProjectFilePath));
            if (subProject != null && subProject.SubProjectResourcePool) return true;

            return false;
        }

        public bool CalendarExists(int p)
        {
            if (Disposed || calendarData == null) return false;

            return calendarData.CalendarExists(p);
        }

        public DMPCalendar GetCalendar(int UniqueID)
        {
            if (Disposed || calendarData == null) return null;

            return calendarData.GetCalendar(UniqueID);
        }

        public DMPCalendar GetCalendar(string name)
        {
            if (Disposed || calendarData == null) return null;

            return calendarData.GetCalendar(name);
        }

        /// <summary>
        /// Reads calendar unique ID 1. If it is missing the default is 8 hours; GetDefaultEndOfDay
        /// falls back to 17 hours the same way.
        /// </summary>
        public TimeSpan GetDefaultStartOfDay()
        {
            DMPCalendar calendar = GetCalendar(1);
            if (calendar != null)
            {
                return calendar.GetStartOfDay();
            }
            return TimeSpan.FromHours(8);
        }
        public TimeSpan GetDefaultEndOfDay()
        {
            DMPCalendar calendar = GetCalendar(1);
            if (calendar != null)
            {
                return calendar.GetEndOfDay();
            }
            return TimeSpan.FromHours(17);
        }

        public List<DMPProject> Projects
        {
            get
            {
                if (Disposed || projectData == null) return new List<DMPProject>();

                return projectData.Projects;
            }
        }

        public void AddProject(DMPProject project)
        {
            if (Disposed || projectData == null) return;

            projectData.AddProject(project);
        }

        public DMPProject GetProject()
        {
            if (Disposed || projectData == null) return new DMPProject();

            return projectData.GetProject();
        }

        /// <summary>
        /// Falls back to today when no project is available, so callers always get a usable date.
        /// </summary>
        public DateTime GetProjectStartDate()
        {
            DateTime result = DateTime.Today;

            if (Disposed || projectData == null) return result;

            DMPProject project = projectData.GetProject();
            if (project != null)
            {
                result = project.ProjectStartDate;
            }
            return result;
        }

        /// <summary>
        /// DateTime.MinValue means no actual start. It is returned when the project is missing or
        /// its actual start is not later than MinValue.
        /// </summary>
        public DateTime GetProjectActualStartDate()
        {
            DateTime result = DateTime.MinValue;

            if (Disposed || projectData == null) return result;

            DMPProject project = projectData.GetProject();
            if (project != null)
            {
                if (project.ProjectActualStartDate > DateTime.MinValue)
                {
                    result = project.ProjectActualStartDate;
                }
            }
            return result;
        }

        /// <summary>
        /// Starts from GetProjectStartDate and replaces it only when a baseline start later than
        /// MinValue is set. A project without a baseline therefore reports its scheduled start.
        /// </summary>
        public DateTime GetProjectBaselineStartDate()
        {
            DateTime result = GetProjectStartDate();

            if (Disposed || projectData == null) return result;

            DMPProject project = projectData.GetProject();
            if (project != null)
            {
                if (project.ProjectBaselineStartDate > DateTime.MinValue)
                {
                    result = project.ProjectBaselineStartDate;
                }
            }
            return result;
        }

        public DateTime GetProjectEndDate()
        {
            DateTime result = DateTime.Today;

            if (Disposed || projectData == null) return result;

            DMPProject project = projectData.GetProject();
            if (project != null)
            {
                result = project.ProjectFinishDate;
            }
            return result;
        }

        /// <summary>
        /// Defaults to the scheduled end and switches to the baseline finish only when that lies
        /// strictly between MinValue and MaxValue. When disposed or without project data it returns
        /// MinValue, not the computed fallback.
        /// </summary>
        public DateTime GetProjectBaselineEndDate()
        {
            DateTime result = GetProjectEndDate();

            if (Disposed || projectData == null) return DateTime.MinValue;

            DMPProject project = projectData.GetProject();
            if (project != null)
            {
                if (project.ProjectBaselineFinishDate > DateTime.MinValue && project.ProjectBaselineFinishDate < DateTime.MaxValue)
                {
                    result = project.ProjectBaselineFinishDate;
                }
            }
            return result;
        }

        /// <summary>
        /// MinValue means no actual finish. The MinValue and MaxValue bounds are both excluded, so
        /// either one stored in the project also yields MinValue.
        /// </summary>
        public DateTime GetProjectActualEndDate()
        {
            DateTime result = DateTime.MinValue;

            if (Disposed || projectData == null) return result;

            DMPProject project = projectData.GetProject();
            if (project != null)
            {
                if (project.ProjectActualFinishDate > DateTime.MinValue && project.ProjectActualFinishDate < DateTime.MaxValue)
                {
                    result = project.ProjectActualFinishDate;
                }
            }
            return result;
        }

        public string GetProjectFileName()
        {
            return Path.GetFileName(FileName);
        }

        public DMPSubProject GetSubproject(string fullPath, string filename)
        {
            if (Disposed || subProjectData == null) return null;

            return subProjectData.GetSubProject(fullPath, filename);
        }

        /// <summary>
        /// 480 minutes per day is used only when GetProject returns null. This method and the two
        /// after it otherwise return the project's own values unchanged.
        /// </summary>
        public int GetMinutesPerDay()
        {
            DMPProject project = GetProject();
            if (project == null) return 480;

            return project.ProjectMinsPerDay;
        }

        public int GetMinutesPerWeek()
        {
            DMPProject project = GetProject();
            if (project == null) return 2400;

            return project.ProjectMinsPerWeek;
        }

        public int GetDaysPerMonth()
        {
            DMPProject project = GetProject();
            if (project == null) return 20;

            return project.ProjectDaysPerMonth;
        }

        /// <summary>
        /// When the project has a currency symbol, ProjectCurrencyFormat is applied with the symbol
        /// as {0} and the number as {1}. The number is rendered with "F" plus
        /// ProjectCurrencyDigits. For example, format "{0}{1}", symbol "$", 2 digits and cost 12.5
        /// give "$12.50". Otherwise the culture's symbol is prefixed to "F" formatting, which uses
        /// the culture's default decimal count.
        /// </summary>
        public string GetCostString(double cost)
        {
            string currency = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
            string format = "F";

            DMPProject project = GetProject();
            if (project != null && !String.IsNullOrEmpty(project.ProjectCurrencySymbol))
            {
                return String.Format(project.ProjectCurrencyFormat, project.ProjectCurrencySymbol, cost.ToString(String.Format("F{0}", project.ProjectCurrencyDigits)));
            }

            return currency + cost.ToString(format);
        }

        /// <summary>
        /// The out values start as the culture's symbol and 2 digits and are overwritten by the
        /// project's settings. The return value tells whether the project supplied them.
        /// </summary>
        public bool GetCostSymbols(out string currencySymbol, out int currencyDigits)
        {
            currencySymbol = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
            currencyDigits = 2;

            DMPProject project = GetProject();
            if (project != null && !String.IsNullOrEmpty(project.ProjectCurrencySymbol))
            {
                currencySymbol = project.ProjectCurrencySymbol;
                currencyDigits = project.ProjectCurrencyDigits;
                return true;
            }

            return false;
        }

        public DMPTableData TableData
        {
            get
            {
                if (Disposed) return new DMPTableData();

                return tableData;
            }
        }

        /// <summary>
        /// RequestPassword raises this only when there are subscribers; with none, the request is
        /// silently dropped.
        /// </summary>
        public event PasswordNeededDeleg PasswordNeededEvent;

        protected void RequestPassword(PasswordType passwordType)
        {
            RequestPassword(this, passwordType);
        }

        protected void RequestPassword(DataManagerProject sender, PasswordType passwordType)
        {
            if (PasswordNeededEvent != null) PasswordNeededEvent(sender, passwordType);
        }

        protected string projectPassword;

        public string ProjectPassword
        {
            get { return projectPassword; }
            set { projectPassword = value; }
        }

        /// <summary>
        /// Remembered answers from the "subproject found" dialog during server subproject lookup.
        /// yesToAllExact covers path matches, yesToAllName covers name matches, and noToAll records
        /// a "no" given with the to-all box checked.
        /// </summary>
        protected bool yesToAllExact = false;
        protected bool yesToAllName = false;
        protected bool noToAll = false;

        public SecureProjectFile SecureProject;
        public bool IsSecureFile = false;
        protected bool isSecureFileAdministrator = false;
        protected string secureFilePassword;

        /// <summary>
        /// Column names a non-administrator may see in a secure file, checked by IsHiddenField.
        /// </summary>
        protected List<string> visibleTaskColumns = new List<string>();
        protected List<string> visibleResourceColumns = new List<string>();
        /// <summary>
        /// Cache for GetCustomTaskField, keyed by the DMPTask property name.
        /// </summary>
        protected Dictionary<string, CustomField> customTaskFields = new Dictionary<string, CustomField>();

        public bool IsSecureFileAdministrator
        {
            get
            {
                return isSecureFileAdministrator;
            }
            set
            {
                isSecureFileAdministrator = value;
            }
        }

        public string SecureFilePassword
        {
            get
            {
                return secureFilePassword;
            }
            set
            {
                secureFilePassword = value;
            }
        }

        public List<string> VisibleTaskColumns
        {
            get
            {
                return visibleTaskColumns;
            }
        }

        public List<string> VisibleResourceColumns
        {
            get
            {
                return visibleResourceColumns;
            }
        }

        /// <summary>
        /// Fields are never hidden for ordinary files or for secure-file administrators, and TaskID
        /// always stays visible. All other properties go through IsHiddenField against the visible
        /// task columns.
        /// </summary>
        public bool IsHiddenTaskField(string property)
        {
            if (!IsSecureFile || isSecureFileAdministrator) return false;
            if (property == "TaskID")
            {
                return false;
            }

            return IsHiddenField(property, visibleTaskColumns);
        }

        /// <summary>
        /// Same rules as IsHiddenTaskField, with ResourceID always visible and the visible resource
        /// columns as the list.
        /// </summary>
        public bool IsHiddenResourceField(string property)
        {
            if (!IsSecureFile || isSecureFileAdministrator) return false;
            if (property == "ResourceID")
            {
                return false;
            }

            return IsHiddenField(property, visibleResourceColumns);
        }

        /// <summary>
        /// Display variants of a field follow the visibility of their base column. At most one of
        /// the suffixes Branch, Text, ListString or Descriptor is stripped. Then, if the field is
        /// still not visible and the name ends in String, those six characters are stripped from
        /// the original name. For example, TaskStartText checks TaskStart. TaskNameListString
        /// checks TaskName first and, failing that, TaskNameList.
        /// </summary>
        private bool IsHiddenField(string property, List<string> visibleFields)
        {
            String propertyName = property;
            bool isVisible = visibleFields.Contains(property);
            if (isVisible)
            {
                return false;
            }

            if (propertyName.EndsWith("Branch"))
            {
                property = propertyName.Substring(0, propertyName.Length - 6);
                isVisible = visibleFields.Contains(property);
            }
            else if (propertyName.EndsWith("Text"))
            {
                property = propertyName.Substring(0, propertyName.Length - 4);
                isVisible = visibleFields.Contains(property);
            }
            else if (propertyName.EndsWith("ListString"))
            {
                property = propertyName.Substring(0, propertyName.Length - 10);
                isVisible = visibleFields.Contains(property);
            }
            else if (propertyName.EndsWith("Descriptor"))
            {
                property = propertyName.Substring(0, propertyName.Length - 10);
                isVisible = visibleFields.Contains(property);
            }
            if (!isVisible && propertyName.EndsWith("String"))
            {
                property = propertyName.Substring(0, propertyName.Length - 6);
                isVisible = visibleFields.Contains(property);
            }

            return !isVisible;
        }

        #region Refresh
        /// <summary>
        /// Refreshes every subproject synchronously before this project, and the result reflects
        /// only this project's own refresh.
        /// </summary>
        public override bool Refresh(bool silentMode)
        {
            if (Disposed) return false;

            foreach (DataManagerProject subDMP in SubProjectDMPs)
            {
                subDMP.Refresh(silentMode);
            }

            return base.Refresh(silentMode);
        }

        /// <summary>
        /// Behaves like Refresh(silentMode). In addition, after a successful refresh with
        /// forceReload set, it reruns CheckValidData on the first source so the data is validated
        /// again.
        /// </summary>
        public bool Refresh(bool silentMode, bool forceReload)
        {
            if (Disposed) return false;

            foreach (DataManagerProject subDMP in SubProjectDMPs)
            {
                subDMP.Refresh(silentMode);
            }

            bool result = base.Refresh(silentMode);

            if (result)
            {
                if (forceReload)
                {
                    if (Sources != null && Sources.Count > 0)
                    {
                        CheckValidData(Sources[0]);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Subprojects are refreshed without a callback. Any that is an ancestor of this manager,
        /// or that has this manager among its descendants, is skipped to keep refreshes from
        /// cycling through nested projects. Only this project's own refresh reports to the caller's
        /// callback.
        /// </summary>
        public override void RefreshAsync(object sender, bool silentMode, RefreshCompletedEventHandler callback)
        {
            if (Disposed) return;

            foreach (DataManagerProject subDMP in SubProjectDMPs)
            {
                if (IsParentProject(subDMP)) continue;
                if (subDMP.IsChildProject(this)) continue;
                subDMP.RefreshAsync(sender, silentMode, null);
            }

            base.RefreshAsync(sender, silentMode, callback);
        }
        #endregion

        #region Server Resources
        /// <summary>
        /// Finds the server copy of a subproject referenced by mainResource, searching the cached
        /// resource list. It needs a logged-in user and data manager and returns null otherwise.
        /// When mustBeOwner is set, only resources the user manages qualify.
        /// </summary>
        public LPSResource GetServerSubproject(LPSResource mainResource, string subprojectPath, string subprojectName, bool mustBeOwner)
        {
            if (Disposed) return null;

            LPSResource result = null;
            if (mainResource == null) return result;

            if (UserAccountServer.CurrentDataManager == null || 
                UserAccountServer.CurrentUser == null) return result;

            ServerDataCache cache = UserAccountServer.Cache;

            // Candidates that live in the same server folder as the main project are preferred, so
            // that folder's children are fetched once up front.
            LPSResource parentResource = cache.GetResource(mainResource.resource_data.parent_resource);
            List<LPSResource> resourcesInFolder = cache.GetChildResources(parentResource);

            List<LPSResource> exactSubprojectFound = new List<LPSResource>();
            List<LPSResource> exactSubprojectFoundInFolder = new List<LPSResource>();
            List<LPSResource> subprojectFound = new List<LPSResource>();

            if (cache.Resources != null)
            {
                foreach (LPSResource resource in cache.Resources)
                {
                    // Folders are skipped. Each remaining resource is compared by its original
                    // file location and by its file name as returned by SecureFile.GetFilename.
                    if (resource.resource_data.resource_type != RESOURCE_TYPES.FOLDER)
                    {
                        string foundResourceName = SecureFile.GetFilename(resource.resource_data.resource_name);
                        // A resource in the same folder with the same original path is taken at
                        // once and ends the scan without prompting. The owner check here uses
                        // UserAccountServer.CurrentUser.
                        if (resource.resource_data.original_file_location == subprojectPath && resourcesInFolder.Contains(resource))
                        {
                            if (!mustBeOwner || cache.IsResourceManager(UserAccountServer.CurrentUser, resource))
                            {
                                result = resource;
                                break;
                            }
                        }

                        // The continue statements place each resource in at most one list, checked
                        // in priority order: path match, name match in the folder, then name match
                        // anywhere. The owner checks from here on use this manager's User.
                        if (resource.resource_data.original_file_location == subprojectPath)
                        {
                            if (!mustBeOwner || cache.IsResourceManager(user, resource))
                            {
                                exactSubprojectFound.Add(resource);
                                continue;
                            }
                        }

                        if (foundResourceName == subprojectName && resourcesInFolder.Contains(resource))
                        {
                            if (!mustBeOwner || cache.IsResourceManager(user, resource))
                            {
                                exactSubprojectFoundInFolder.Add(resource);
                                continue;
                            }
                        }

                        if (foundResourceName == subprojectName)
                        {
                            if (!mustBeOwner || cache.IsResourceManager(user, resource))
                            {
                                subprojectFound.Add(resource);
                            }
                        }
                    }
                }

                // The first non-empty list wins. A single candidate goes through the found dialog,
                // with the yes-to-all flag for that kind of match. Several candidates open the
                // warning form so the user can pick one.
                if (result == null)
                {
                    if (exactSubprojectFound.Count == 1)
                    {
                        result = ShowSubprojectFound(exactSubprojectFound[0], subprojectName, ref yesToAllExact, ref noToAll);
                    }
                    else if (exactSubprojectFound.Count > 1)
                    {
                        result = ShowSubprojectWarning(exactSubprojectFound, subprojectName);
                    }
                    else if (exactSubprojectFoundInFolder.Count == 1)
                    {
                        result = ShowSubprojectFound(exactSubprojectFoundInFolder[0], subprojectName, ref yesToAllName, ref noToAll);
                    }
                    else if (exactSubprojectFoundInFolder.Count > 1)
                    {
                        result = ShowSubprojectWarning(exactSubprojectFoundInFolder, subprojectName);
                    }
                    else if (subprojectFound.Count == 1)
                    {
                        result = ShowSubprojectFound(subprojectFound[0], subprojectName, ref yesToAllName, ref noToAll);
                    }
                    else if (subprojectFound.Count > 1)
                    {
                        result = ShowSubprojectWarning(subprojectFound, subprojectName);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Skips the dialog and accepts the resource when yes-to-all is already set or the found
        /// note is turned off in settings. Answering Yes can set yesToAll for later calls; any
        /// other answer can set noToAll and returns null.
        /// </summary>
        protected LPSResource ShowSubprojectFound(LPSResource resource, string subprojectName, ref bool yesToAll, ref bool noToAll)
        {
            if (yesToAll || !DashBoard.Properties.Settings.Default.ShowEmbeddedProjectFoundNote) return resource;

            using (ServerSubprojectFoundForm foundForm = new ServerSubprojectFoundForm())
            {
                foundForm.SubprojectName = subprojectName;
                foundForm.TopMost = true;
                if (foundForm.ShowDialog() == DialogResult.Yes)
                {
                    yesToAll = foundForm.ToAll;
                }
                else
                {
                    noToAll = foundForm.ToAll;
                    return null;
                }
            }
            return resource;
        }

        /// <summary>
        /// With the warning turned off, the first candidate is returned without asking. Otherwise
        /// the form's selection is returned, and that may be whatever the form reports if the user
        /// made no choice.
        /// </summary>
        protected LPSResource ShowSubprojectWarning(List<LPSResource> subprojects, string subprojectName)
        {
            if (!DashBoard.Properties.Settings.Default.ShowEmbeddedProjectsWarning) return subprojects[0];

            using (ServerSubprojectWarningForm warningForm = new ServerSubprojectWarningForm(subprojects))
            {
                warningForm.SubprojectName = subprojectName;
                warningForm.TopMost = true;
                warningForm.ShowDialog();
                return warningForm.GetSelectedSubproject();
            }
        }

        /// <summary>
        /// Records each missing subproject name once and re-enables the note whenever a new name is
        /// recorded.
        /// </summary>
        protected void SubprojectNotFound(string subprojectName)
        {
            if (subprojectsNotFound != null && !subprojectsNotFound.Contains(subprojectName))
            {
                showSubprojectsNotFoundNote = true;
                subprojectsNotFound.Add(subprojectName);
            }
        }

        /// <summary>
        /// Searches only the direct subprojects, not nested ones, comparing each one's server
        /// resource ID.
        /// </summary>
        public DataManagerProject GetSubproject(uint resourceID)
        {
            foreach (DataManagerProject subProject in SubProjectDMPs)
            {
                LPSResource resource = subProject.GetServerResource();
                if (resource != null && resource.resource_data.resource_id == resourceID)
                {
                    return subProject;
                }
            }
            return null;
        }

        LPSResource representativeServerResource;
        /// <summary>
        /// Changing the value clears InitializeDone, so the base initialization runs again for the
        /// new resource. Assigning the same object leaves the state alone.
        /// </summary>
        public LPSResource RepresentativeServerResource
        {
            get { return representativeServerResource; }
            set
            {
                if (representativeServerResource != value)
                {
                    representativeServerResource = value;
                    InitializeDone = false;
                }
            }
        }

        /// <summary>
        /// Before a source is attached the resource is looked up in the cache from originalURI.
        /// Once a server file source exists and a current data manager is present, the cache lookup
        /// by the file's ResourceID replaces the representative resource. Otherwise the
        /// representative resource is returned.
        /// </summary>
        public LPSResource GetServerResource()
        {
            if (Disposed || (Sources != null && Sources.Count == 0))
            {
                if (ServerURL.IsServerResource(originalURI) && UserAccountServer.Cache != null)
                {
                    return UserAccountServer.Cache.GetResource(new ServerURL(originalURI).ResourceID);
                }
                return null;
            }

            LPSResource serverResource = RepresentativeServerResource;
            if (Sources != null && Sources.Count > 0 && Sources[0].GetType() == typeof(DataEncapsulatorServerFile))
            {
                DataEncapsulatorServerFile serverFile = (DataEncapsulatorServerFile)Sources[0];

                if (UserAccountServer.CurrentDataManager == null)
                {
                    return serverResource;
                }
                serverResource = UserAccountServer.Cache.GetResource(serverFile.ResourceID);
            }
            return serverResource;
        }

        /// <summary>
        /// Before a source is attached, the check relies on FileName, which at that point is
        /// derived from originalURI.
        /// </summary>
        public bool IsServerResource()
        {
            if (Disposed) return false;
            if (Source == null) return ServerURL.IsServerResource(FileName);
            if (Source != null && Source.GetType() == typeof(DataEncapsulatorServerFile))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when no server resource is found. The settings methods cast this to uint, so a
        /// non-server project is keyed by ID 0 only if IsServerResource says true.
        /// </summary>
        public int GetServerResourceID()
        {
            LPSResource serverResource = GetServerResource();
            if (serverResource != null)
            {
                return (int)serverResource.resource_data.resource_id;
            }
            return 0;
        }

        public LPSResource GetServerResource(uint resourceID)
        {
            if (Disposed) return null;

            if (UserAccountServer.Cache == null) return null;

            return UserAccountServer.Cache.GetResource(resourceID);
        }

        public bool ContainsResource(uint resourceID)
        {
            return ContainsResource(GetServerResource(), resourceID);
        }
        /// <summary>
        /// Returns true when resourceID is the given resource itself. Otherwise it recurses into
        /// subprojects, but only those whose subproject entry is marked as included as a task.
        /// </summary>
        public bool ContainsResource(LPSResource serverResource, uint resourceID)
        {
            if (serverResource == null) return false;

            if (resourceID == serverResource.resource_data.resource_id)
            {
                return true;
            }

            foreach (DataManagerProject subProject in SubProjectDMPs)
            {
                DMPProject project = subProject.GetProject();
                if (project != null)
                {
                    DMPSubProject dmpsubProject = GetSubproject(project.ProjectFilePath, Path.GetFileName(project.ProjectFilePath));
                    if (dmpsubProject != null && dmpsubProject.SubProjectIncludedAsTask)
                    {
                        if (subProject.ContainsResource(resourceID)) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only server-file projects can have a manager. The cache decides whether User manages the
        /// file's resource; local files always return false.
        /// </summary>
        public bool IsManager()
        {
            if (Disposed) return false;

            if (Sources != null && Sources.Count > 0 && Sources[0].GetType() == typeof(DataEncapsulatorServerFile))
            {
                DataEncapsulatorServerFile serverFile = (DataEncapsulatorServerFile)Sources[0];
                if (UserAccountServer.Cache == null) return false;
                ServerDataCache cache = UserAccountServer.Cache;
                LPSResource serverResource = cache.GetResource(serverFile.ResourceID);
                return cache.IsResourceManager(User, serverResource);
            }
            return false;
        }

        #endregion

        #region Project
        /// <summary>
        /// Chooses which file to open. Managers get a path from the server resource. Other users
        /// must first save server or web copies through a Save As dialog, with an option to save
        /// the subprojects too. Local files open in place. Saving cancelled or failed stops the
        /// launch.
        /// </summary>
        public virtual void LaunchProject()
        {
            if (Disposed) return;

            DataEncapsulator source = Source;
            if (source == null) return;

            string filename = string.Empty;
            LPSResource resource = GetServerResource();
            // IsManager returning true implies a server file source, and so a resource from
            // GetServerResource. A null file name from the resource aborts the launch.
            if (IsManager())
            {
                bool isSecureFile;
                bool readOnly;
                filename = resource.GetFileName(true, true, true, out isSecureFile, out readOnly);
                if (filename == null) return;
            }
            else
            {
                if (source is DataEncapsulatorServerFile || source is DataEncapsulatorWebFile)
                {
                    DataEncapsulatorFile file = (DataEncapsulatorFile)source;
                    filename = file.GetFileName();
                    if (!SaveFile(ref filename, file)) return;

                    // Subprojects are saved one by one with their own dialogs. A cancelled or
                    // failed subproject save does not stop the main launch.
                    if (subProjectDMPs != null && subProjectDMPs.Count > 0)
                    {
                        string msg = "This project contains subprojects." 
                                       + Environment.NewLine + "Do you wish to download them as well?";

                        DialogResult dialogResult = MessageBoxPlus.Show(msg, "Download subprojects?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.Yes)
                        {
                            foreach (DataManagerBase dmb in subProjectDMPs)
                            {
                                string subprojectFilename = string.Empty;
                                DataEncapsulatorFile subprojectFile = (DataEncapsulatorFile)((DataManagerProject)dmb).Source;
                                if (subprojectFile != null)
                                {
                                    subprojectFilename = subprojectFile.GetFileName();
                                }

                                SaveFile(ref subprojectFilename, subprojectFile);
                            }
                        }
                    }
                }
                else if (source is DataEncapsulatorFile)
                {
                    DataEncapsulatorFile file = (DataEncapsulatorFile)source;
                    filename = file.GetFileName();
                }
            }

            // With the desktop scheduling application installed, the file is opened through its
            // plugin on a thread-pool thread. Otherwise the file is handed to the shell to open
            // with its default program.
            if (CommonFunctions.IsMSProjectInstalled())
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.SERVER_RESOURCES_OPENED_IN_PROJECT);
                LaunchProjectInSeperateThread(filename);
            }
            else
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.SERVER_RESOURCES_OPENED_IN_PROJECT);
                ProcessServices.LaunchFile(filename);
            }
        }

        /// <summary>
        /// Queues LaunchProjectWorker on the thread pool so the caller returns immediately. The
        /// outcome is visible only through logging and message boxes.
        /// </summary>
        public void LaunchProjectInSeperateThread(string filename)
        {
            System.Threading.WaitCallback callBack = new System.Threading.WaitCallback(LaunchProjectWorker);
            System.Threading.ThreadPool.QueueUserWorkItem(callBack, filename);
        }

        private void LaunchProjectWorker(object param)
        {
            LaunchInProject((string)param);
        }

        /// <summary>
        /// Opens the file through ProjectPlugin. For a secure file it first asks for admin
        /// credentials and writes the file data out under the plain name from
        /// SecureFile.GetFilename, which is the name then opened. A refused password, a write
        /// failure or any exception returns false, and exceptions are logged.
        /// </summary>
        public static bool LaunchInProject(string filename)
        {
            try
            {
                if (SecureFile.IsSecureFile(filename))
                {
                    SecureProjectFile secureFile = (SecureProjectFile)SecureFile.GetSecureFile(filename);
                    if (secureFile != null)
                    {
                        string password = string.Empty;
                        if (!SecureFileCredentialsOrganizer.Instance.GetAdminCredentials(filename, true, ref password)) return false;
                        if (!secureFile.WriteFileData(password, SecureFile.GetFilename(filename)))
                        {
                            MessageBoxPlus.Show("Failed to save secure file." + Environment.NewLine + Environment.NewLine +
                                "Error: " + SecureFile.ErrorMessage, "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }

                ProjectPlugin projectPlugin = new ProjectPlugin();
                projectPlugin.RestoreProjectWindow(true);
                
                projectPlugin.OpenProjectFile(SecureFile.GetFilename(filename));

                return true;
            }
            catch (Exception e)
            {
                Logging.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Only server and web files get a dialog. Anything else returns true with filename
        /// unchanged. On OK the file is copied to the chosen path, overwriting any existing file,
        /// and filename is updated to that path. Cancel or a copy error returns false.
        /// </summary>
        private bool SaveFile(ref string filename, DataEncapsulatorFile encapsulator)
        {
            using (SaveFileDialog saveAsDialog = new SaveFileDialog())
            {
                bool useNameFilter = false;

                if (encapsulator is DataEncapsulatorServerFile)
                {
                    LPSResource resource = GetServerResource(((DataEncapsulatorServerFile)encapsulator).ResourceID);
                    if (resource != null)
                    {
                        saveAsDialog.FileName = resource.resource_data.resource_name;
                    }
                    useNameFilter = true;
                }
                else if (encapsulator is DataEncapsulatorWebFile)
                {
                    // The suggested name is the last URI segment; for a web address ending in
                    // /plans/site.mpp that is "site.mpp".
                    Uri webUri = new Uri(((DataEncapsulatorWebFile)encapsulator).GetURIName());
                    int segmentCount = webUri.Segments.GetLength(0);
                    saveAsDialog.FileName = webUri.Segments[segmentCount-1];
                    useNameFilter = true;
                }

                if (useNameFilter)
                {
                    saveAsDialog.Filter = "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|*.mpp;*.mpt;*.mpx;*.xml;*.mpp.lpsec;*.mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;|All files|*.*";
                    saveAsDialog.DefaultExt = "mpp";

                    if (saveAsDialog.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }

                    try
                    {
                        File.Copy(filename, saveAsDialog.FileName, true);
                        filename = saveAsDialog.FileName;
                    }
                    catch (Exception ex)
                    {
                        MessageBoxPlus.Show(ex.Message, "Failed");
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Marks the data valid before the base check runs, so the base implementation starts from
        /// a valid state and can lower it.
        /// </summary>
        protected override void CheckValidData(DataEncapsulator source)
        {
            if (Disposed) return;

            CurrentValidity = true;
            base.CheckValidData(source);
        }

        /// <summary>
        /// Reuses an existing manager and bumps its reference count. Each call must be matched by a
        /// Destructor or DecrementReference.
        /// </summary>
        public static DataManagerProject Creator(DataManagerProject existingDMB)
        {
            existingDMB.IncrementReference();
            return existingDMB;
        }

        /// <summary>
        /// Returns the first registered project manager whose source URI equals newFilename and
        /// that allows sharing, after adding a reference to it. The registry is copied under the
        /// lock and scanned outside it. A null or empty name returns null.
        /// </summary>
        public static DataManagerProject Creator(string newFilename, LPSUser user)
        {
            if (newFilename == null || newFilename == string.Empty) return null;

            if (DataManagers != null)
            {
                List<DataManagerBase> dmList;
                lock (DataManagersLock)
                {
                    dmList = new List<DataManagerBase>(DataManagers);
                }

                foreach (DataManagerBase dm in dmList)
                {
                    if (dm.GetType().IsSubclassOf(typeof(DataManagerProject)) || dm.GetType() == typeof(DataManagerProject))
                    {
                        DataEncapsulator source = dm.Source;
                        if (source != null && newFilename == ((DataEncapsulatorFile)source).GetURIName() && dm.ShareDM)
                        {
                            dm.IncrementReference();
                            return (DataManagerProject)dm;
                        }
                    }
                }
            }

            // New managers are created only through the MPXJ-backed subclass and added to the
            // registry. With that setting off, this throws ApplicationException.
            if (Properties.Settings.Default.UseMPXJapi)
            {
                DataManagerMPXJ newDMP = new DataManagerMPXJ(newFilename);
                newDMP.User = user;
                AddDataManager(newDMP);

                return newDMP;
            }
            else
            {
                throw (new ApplicationException("Only MPXJ API is supported!"));
            }
        }

        /// <summary>
        /// Drops one reference from the registered instance that is the same object as pdm and
        /// shareable. An unregistered manager is left untouched.
        /// </summary>
        public static void Destructor(DataManagerProject pdm)
        {
            if (pdm == null) return;

            if (DataManagers != null)
            {
                List<DataManagerBase> dmList;
                lock (DataManagersLock)
                {
                    dmList = new List<DataManagerBase>(DataManagers);
                }

                foreach (DataManagerBase dm in dmList)
                {
                    if (dm.GetType().IsSubclassOf(typeof(DataManagerProject)) || dm.GetType() == typeof(DataManagerProject))
                    {
                        if (pdm == (DataManagerProject)dm && dm.ShareDM)
                        {
                            dm.DecrementReference();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The URI decides the source type in this order: server file, then local file for anything
        /// that is not a web address, then web file.
        /// </summary>
        protected override DataEncapsulator CreateEncapsulator()
        {
            if (Disposed) return null;

            DataEncapsulatorFile newEncapsulator = null;

            if (DataEncapsulator.IsServerFile(originalURI))
            {
                newEncapsulator = DataEncapsulatorServerFile.Creator(originalURI);
            }
            else if (!DataEncapsulator.IsWebFile(originalURI))
            {
                newEncapsulator = DataEncapsulatorFile.Creator(originalURI);
            }
            else
            {
                newEncapsulator = DataEncapsulatorWebFile.Creator(originalURI);
            }

            return newEncapsulator;
        }

        public event TransactionsSentEventHandler TransactionsSentEvent;

        /// <summary>
        /// The whole scan runs under the registry lock. The list contains the URI name of every
        /// project manager that currently has a source.
        /// </summary>
        public static List<string> GetActiveProjectNames()
        {
            List<string> projFileNames = new List<string>();

            lock (DataManagersLock)
            {
                if (DataManagers != null)
                {
                    foreach (DataManagerBase dm in DataManagers)
                    {
                        DataEncapsulator source = dm.Source;
                        if (source != null)
                        {
                            if (dm.GetType().IsSubclassOf(typeof(DataManagerProject)) || dm.GetType() == typeof(DataManagerProject))
                            {
                                projFileNames.Add(((DataEncapsulatorFile)source).GetURIName());
                            }
                        }
                    }
                }

                return projFileNames;
            }
        }

        /// <summary>
        /// Runs under the registry lock and returns the first project manager whose source URI
        /// equals URI exactly, or null.
        /// </summary>
        public static DataManagerProject GetActiveDMPByURI(string URI)
        {
            lock (DataManagersLock)
            {
                if (DataManagers != null)
                {
                    foreach (DataManagerBase dm in DataManagers)
                    {
                        if (dm is DataManagerProject)
                        {
                            DataEncapsulatorFile encapsulator = (DataEncapsulatorFile)dm.Source;
                            if (encapsulator != null && encapsulator.GetURIName() == URI)
                            {
                                return (DataManagerProject)dm;
                            }
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Decides whether an edit may be sent, and may show login, upgrade or upload dialogs along
        /// the way. Deletions pass with no property changes; any other edit needs changes or a
        /// note.
        /// </summary>
        public bool CanSendThisTransaction(Control owner, DMBase task, string Note4Manager, TASKCHANGETYPE TaskType)
        {
            if (Disposed) return false;

            if (Sources == null || Sources.Count == 0) return false;

            List<DMBase.PropertyChangeDescriptor> changeDescriptiors = task.GetPropertyChangeDescriptors(true, true, true);

            switch (TaskType)
            {
                case TASKCHANGETYPE.DELETE_TASK:
                case TASKCHANGETYPE.DELETE_RESOURCE:
                    {
                        break;
                    }
                default:
                    {
                        if (changeDescriptiors.Count == 0 && Note4Manager == String.Empty) return false;
                        break;
                    }
            }

            String filename = ((DataEncapsulatorFile)Source).GetURIName();

            // A user who is not logged in can choose trial signup, which always returns false, or
            // Retry to log in. Only a successful login continues. Logged-in users must also have
            // the collaboration feature.
            if (!AccountLogin.LoggedIn)
            {
                using (LoginOrCreateAccountDialog loginDialog = new LoginOrCreateAccountDialog())
                {
                    loginDialog.Message = ConfigurationFile.Instance.SignupForTrialDMP;
                    loginDialog.LimitedTimeOffer = ConfigurationFile.Instance.CreateAccountWizardLimitedTimeOffer;
                    DialogResult result = loginDialog.ShowDialog(owner);
                    if (result == DialogResult.OK)
                    {
                        Statistics.Increment(Statistics.STATISTICS_FIELDS.IS_NOT_LOGGED_IN_TRANSACTION);
                        DashboardOrganiserForm.Instance.SignupForTrial(filename);
                        return false;
                    }
                    else if (result == DialogResult.Retry)
                    {
                        AccountLogin.Parent = DashboardOrganiserForm.Instance;
                        if (!AccountLogin.Login(false))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else if (!FeatureController.IsAllowed(FeatureController.FeatureType.COLLABORATION_FEATURE, true))
            {
                return false;
            }

            LPSResource serverResource = task.ServerResource;

            // A local file with no server resource is never sent directly. The user may switch to
            // an existing server copy or upload this file. If either yields a resource, that
            // server project is opened, yet false is still returned so the edit must be made again
            // there.
            if (Sources[0].GetType() != typeof(DataEncapsulatorServerFile) && serverResource == null)
            {
                ServerDataCache cache = UserAccountServer.Cache;
                if (cache == null) return false;

                if (cache.GetExistingResourceByLocalPath(filename) != null)
                {
                    if (MessageBoxes.QuestionSwitchToFileOnTheServer(owner, cache.GetExistingResourceByLocalPath(filename).resource_data.file_location) == DialogResult.Yes)
                    {
                        Statistics.Increment(Statistics.STATISTICS_FIELDS.SWITCH_TO_SERVER_COLLABORATION_TRANSACTION);
                        serverResource = cache.GetExistingResourceByLocalPath(filename);
                    }
                }
                else if (MessageBoxes.QuestionAddFileToTheServer(owner) == DialogResult.Yes)
                {
                    using (AddFileToServerDialog addToServerDialog = new AddFileToServerDialog())
                    {
                        addToServerDialog.LocalFile = filename;

                        DialogResult addResult = DialogResult.None;
                        if (owner == null)
                        {
                            addResult = addToServerDialog.ShowDialog();
                        }
                        else
                        {
                            addResult = addToServerDialog.ShowDialog(owner);
                        }
                        if (addResult == DialogResult.OK)
                        {
                            Statistics.Increment(Statistics.STATISTICS_FIELDS.UPLOAD_TO_SERVER_COLLABORATION_TRANSACTION);
                            serverResource = cache.GetResource(addToServerDialog.ServerUrl.ResourceID);
                        }
                    }
                }

                if (serverResource != null)
                {
                    DashboardOrganiserForm.Instance.OpenProjectFile(serverResource);
                }

                return false;
            }
            else if (DashBoard.Properties.Settings.Default.CacheOfflineTransactions == false  &&
                     LiveProjectServer.CheckConnection(true).data.status != STATUS_TYPES.SUCCESS)
            {
                // When offline caching is disabled, a failed server connection check blocks the
                // send. With caching enabled the send proceeds and AddTransactions receives the
                // offline flag.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Convenience overload that discards the error message and failed field from rule
        /// validation.
        /// </summary>
        public bool SendTransaction(Control owner, DMPTask task, string Note4Manager, TASKCHANGETYPE TaskType, bool evaluateRules, bool addValidateChanges)
        {
            String errorMessage = null;
            CustomField failedField = null;
            return SendTransaction(owner, task, Note4Manager, TaskType, evaluateRules, addValidateChanges, ref errorMessage, ref failedField);
        }

        public bool SendTransaction(Control owner, DMPTask task, string Note4Manager, TASKCHANGETYPE TaskType, bool evaluateRules, bool addValidateChanges, ref string errorMessage, ref CustomField failedField)
        {
            // Sends online and without a status provider.
            return SendTransaction(owner, task, Note4Manager, TaskType, null, evaluateRules, addValidateChanges, false, ref errorMessage, ref failedField);
        }

        /// <summary>
        /// Returns true once the transaction is handed to the facade. That is not server
        /// confirmation, which arrives later through AddTransactionsCompleted and
        /// TransactionsSentEvent.
        /// </summary>
        public bool SendTransaction(Control owner, DMPTask task, string Note4Manager, TASKCHANGETYPE TaskType, IStatusProvider statusProvider, bool evaluateRules, bool addValidateChanges, bool offline, ref string errorMessage, ref CustomField failedField)
        {
            if (Disposed) return false;

            if (Sources == null || Sources.Count == 0) return false;

            if (!CanSendThisTransaction(owner, task, Note4Manager, TaskType)) return false;

            ProjectSettings projectSettings = ProjectSettings;
            // Edit rules are checked only when evaluateRules is set. A failing rule returns false
            // and fills errorMessage and failedField.
            if (evaluateRules && 
                !projectSettings.ValidateEditRules(owner, task, Note4Manager, TaskType, ref errorMessage, ref failedField)) return false;

            List<DMBase.PropertyChangeDescriptor> changeDescriptors = task.GetPropertyChangeDescriptors(true, true, true);

            LPSResource serverResource = task.ServerResource;

            #region create transaction
            LPSTransaction transaction = new LPSTransaction();
            transaction.transaction_data.complete = false;

            // The task's own server resource takes priority and the project's resource is the
            // fallback. If neither exists, resource_id and the ID reuse below are left unset.
            if (serverResource == null)
            {
                serverResource = GetServerResource();
            }

            if (serverResource != null)
            {
                // A new task that already has pending changes reuses the transaction ID of its
                // first recorded transaction, so later edits attach to the same server
                // transaction.
                if (task.isNew && task.changes.Count > 0)
                {
                    ChangeListDescriptor changelist = task.changes[0];
                    LPSTransaction originalTransaction = changelist.Transactions[0];
                    transaction.transaction_data.transaction_id = originalTransaction.transaction_data.transaction_id;
                }

                // New tasks are relocated with setIDsToOriginal, which rewrites their parent,
                // predecessor and successor links to original unique IDs within the owning file
                // before the details are built.
                if (task.isNew || TaskType == TASKCHANGETYPE.NEW_TASK)
                {
                    RelocateTask(task, true);
                }

                // A nonzero TaskResourceID, for example one inherited by RelocateTask from a
                // subproject, directs the transaction at that subproject's resource instead of the
                // main one.
                if (task.TaskResourceID != 0)
                {
                    transaction.transaction_data.resource_id = (uint)task.TaskResourceID;
                }
                else
                {
                    transaction.transaction_data.resource_id = (uint)serverResource.resource_data.resource_id;
                }
            }

            switch (TaskType)
            {
                case TASKCHANGETYPE.CHANGE_TO_TASK:
                    {
                        transaction.transaction_data.transaction_type = TRANSACTION_TYPES.PROJECT_CHANGE;
                        break;
                    }
                case TASKCHANGETYPE.NEW_TASK:
                    {
                        transaction.transaction_data.transaction_type = TRANSACTION_TYPES.PROJECT_NEW_TASK;
                        // Remembered so that AddTransactionsCompleted can give the new task the
                        // server transaction ID.
                        pendingTask = task;
                        break;
                    }
                case TASKCHANGETYPE.DELETE_TASK:
                    {
                        transaction.transaction_data.transaction_type = TRANSACTION_TYPES.PROJECT_DELETE_TASK;
                        break;
                    }
                default:
                    return false;
            }

            // The change list is read again after RelocateTask may have rewritten the task's link
            // and outline fields.
            changeDescriptors = task.GetPropertyChangeDescriptors(true, true, true);

            // Add changes made by rules to the list of change descriptions
            if (addValidateChanges)
            {
                // Changes that edit rules would make are added only for properties that appear
                // neither in the current change list nor in the task's recorded change history, so
                // no property is sent twice.
                foreach (ProjectEditRule rule in projectSettings.EditRules)
                {
                    List<DMBase.PropertyChangeDescriptor> validationChanges = rule.GetValidationChanges(TaskType, task);
                    foreach (DMBase.PropertyChangeDescriptor validationChange in validationChanges)
                    {
                        if (!changeDescriptors.Exists(delegate(DMBase.PropertyChangeDescriptor change)
                                                     {
                                                         return validationChange.Property == change.Property;
                                                     }))
                        {
                            if (!task.changes.Exists(delegate(ChangeListDescriptor change)
                                                {
                                                    return validationChange.Property == change.PropertyName;
                                                }))
                            {
                                changeDescriptors.Add(validationChange);
                            }
                        }
                    }
                }
            }

            List<LPSTransactionDetails> details = new List<LPSTransactionDetails>();
            // Each property change becomes one detail carrying its before and after values and its
            // unique task ID.
            if (transaction.transaction_data.transaction_type != TRANSACTION_TYPES.PROJECT_DELETE_TASK)
            {
                foreach (DMBase.PropertyChangeDescriptor changedescriptor in changeDescriptors)
                {
                    LPSTransactionDetails detail = new LPSTransactionDetails();
                    detail.transaction_data.property = changedescriptor.Property;
                    detail.transaction_data.value_after = changedescriptor.After;
                    detail.transaction_data.value_before = changedescriptor.Before;
                    detail.transaction_data.unique_task_id = (uint)changedescriptor.UniqueTaskID;
                    detail.transaction_data.sender_ack = false;
                    details.Add(detail);
                }
            }
            else
            {
                // A deletion sends a single empty detail that names the task only by its original
                // unique ID.
                LPSTransactionDetails detail = new LPSTransactionDetails();
                detail.transaction_data.property = string.Empty;
                detail.transaction_data.value_after = string.Empty;
                detail.transaction_data.value_before = string.Empty;
                detail.transaction_data.unique_task_id = (uint)task.TaskOriginalUniqueID;
                detail.transaction_data.sender_ack = false;
                details.Add(detail);
            }

            transaction.transaction_data.comment = Note4Manager;

            // A new facade is created for every send, and this field keeps the latest one so its
            // handler can be detached on completion.
            createTransactionsFacade = new DataManagerServerDataFacade();
            createTransactionsFacade.StatusProvider = statusProvider;
            createTransactionsFacade.RefreshAfterAction = false;
            createTransactionsFacade.AddTransactionsCompletedEvent += new DataManagerServerDataFacade.AddTransactionsCompletedDeleg(AddTransactionsCompleted);

            LPSTransactionNote note = null;
            // A note is attached only when Note4Manager is non-empty. It carries the same
            // transaction, resource and original task IDs as the transaction.
            if (Note4Manager != null && Note4Manager != String.Empty)
            {
                note = new LPSTransactionNote();
                note.transaction_note_data.transaction_id = transaction.transaction_data.transaction_id;
                note.transaction_note_data.resource_id = (uint)transaction.transaction_data.resource_id;
                note.transaction_note_data.unique_task_id = (uint)task.TaskOriginalUniqueID;
                note.transaction_note_data.comment = Note4Manager;
            }

            createTransactionsFacade.AddTransactions(transaction, details, note, offline);

            return true;
            #endregion

        }
        /// <summary>
        /// Resource counterpart of the task SendTransaction. It skips edit rules and relocation,
        /// always uses the server resource's ID and always sends online.
        /// </summary>
        public bool SendTransaction(Control owner, DMPResource resource, string Note4Manager, TASKCHANGETYPE TaskType, IStatusProvider statusProvider, ref string errorMessage)
        {
            if (Disposed) return false;

            if (Sources == null || Sources.Count == 0) return false;

            if (!CanSendThisTransaction(owner, resource, Note4Manager, TaskType)) return false;

            List<DMBase.PropertyChangeDescriptor> changeDescriptors = resource.GetPropertyChangeDescriptors(true, true, true);

            LPSResource serverResource = resource.ServerResource;

            #region create transaction
            LPSTransaction transaction = new LPSTransaction();
            transaction.transaction_data.complete = false;

            if (serverResource == null)
            {
                serverResource = GetServerResource();
            }

            if (serverResource != null)
            {
                // A new resource with pending changes reuses its first transaction's ID, the same
                // way new tasks do.
                if (resource.isNew && resource.changes.Count > 0)
                {
                    ChangeListDescriptor changelist = resource.changes[0];
                    LPSTransaction originalTransaction = changelist.Transactions[0];
                    transaction.transaction_data.transaction_id = originalTransaction.transaction_data.transaction_id;
                }

                transaction.transaction_data.resource_id = (uint)serverResource.resource_data.resource_id;
            }

            switch (TaskType)
            {
                case TASKCHANGETYPE.CHANGE_TO_RESOURCE:
                    {
                        transaction.transaction_data.transaction_type = TRANSACTION_TYPES.PROJECT_CHANGE_RESOURCE;
                        break;
                    }
                case TASKCHANGETYPE.NEW_RESOURCE:
                    {
                        transaction.transaction_data.transaction_type = TRANSACTION_TYPES.PROJECT_NEW_RESOURCE;
                        pendingTask = resource;
                        break;
                    }
                case TASKCHANGETYPE.DELETE_RESOURCE:
                    {
                        transaction.transaction_data.transaction_type = TRANSACTION_TYPES.PROJECT_DELETE_RESOURCE;
                        break;
                    }
                default:
                    return false;
            }
            List<LPSTransactionDetails> details = new List<LPSTransactionDetails>();
            if (transaction.transaction_data.transaction_type != TRANSACTION_TYPES.PROJECT_DELETE_RESOURCE)
            {
                foreach (DMBase.PropertyChangeDescriptor changedescriptor in changeDescriptors)
                {
                    LPSTransactionDetails detail = new LPSTransactionDetails();
                    detail.transaction_data.property = changedescriptor.Property;
                    detail.transaction_data.value_after = changedescriptor.After;
                    detail.transaction_data.value_before = changedescriptor.Before;
                    detail.transaction_data.unique_task_id = (uint)changedescriptor.UniqueTaskID;
                    detail.transaction_data.sender_ack = false;
                    details.Add(detail);
                }
            }
            else
            {
                LPSTransactionDetails detail = new LPSTransactionDetails();
                detail.transaction_data.property = string.Empty;
                detail.transaction_data.value_after = string.Empty;
                detail.transaction_data.value_before = string.Empty;
                detail.transaction_data.unique_task_id = (uint)resource.GetOriginalUniqueID();
                detail.transaction_data.sender_ack = false;
                details.Add(detail);
            }

            transaction.transaction_data.comment = Note4Manager;

            createTransactionsFacade = new DataManagerServerDataFacade();
            createTransactionsFacade.StatusProvider = statusProvider;
            createTransactionsFacade.RefreshAfterAction = false;
            createTransactionsFacade.AddTransactionsCompletedEvent += new DataManagerServerDataFacade.AddTransactionsCompletedDeleg(AddTransactionsCompleted);

            LPSTransactionNote note = null;
            if (Note4Manager != null && Note4Manager != String.Empty)
            {
                note = new LPSTransactionNote();
                note.transaction_note_data.transaction_id = transaction.transaction_data.transaction_id;
                note.transaction_note_data.resource_id = (uint)transaction.transaction_data.resource_id;
                note.transaction_note_data.unique_task_id = (uint)resource.GetOriginalUniqueID();
                note.transaction_note_data.comment = Note4Manager;
            }

            createTransactionsFacade.AddTransactions(transaction, details, note, false);
            #endregion
            return true;

        }

        /// <summary>
        /// The task or resource whose creation is in flight. It is set by the NEW_TASK and
        /// NEW_RESOURCE cases and cleared on completion.
        /// </summary>
        DMBase pendingTask = null;

        /// <summary>
        /// Completion callback from the facade. It detaches itself, gives any pending new item the
        /// server transaction ID, clears it, and passes the status to TransactionsSentEvent
        /// subscribers.
        /// </summary>
        void AddTransactionsCompleted(LPSReturnStatus createdResults, LPSTransaction transaction, LPSTransactionNote note)
        {
            if (Disposed) return;

            // A freshly built delegate removes the earlier subscription because delegates with the
            // same target and method compare equal.
            createTransactionsFacade.AddTransactionsCompletedEvent -= new DataManagerServerDataFacade.AddTransactionsCompletedDeleg(AddTransactionsCompleted);

            if (pendingTask != null)
            {
                pendingTask.TransactionID = transaction.transaction_data.transaction_id;
            }

            pendingTask = null;
            if (TransactionsSentEvent != null) TransactionsSentEvent(this, createdResults);
        }

        /// <summary>
        /// Shown only for successful results flagged for the user and while the note setting is on.
        /// The text depends on whether this user manages the project. Checking "don't show again"
        /// turns the setting off.
        /// </summary>
        public void ShowSuggestionSentMessage(Control owner, LPSReturnStatus createdResults)
        {
            if (createdResults.data.InformUser && createdResults.data.status == STATUS_TYPES.SUCCESS && DashBoard.Properties.Settings.Default.ShowTransactionSentNote)
            {
                String message = this.IsManager() ? strings.messageSuggestionsSentAndPendingYourApproval : strings.messageSuggestionsSentAndPendingManagerApproval;
                using (MessageCheckBox suggestionSent = MessageCheckBox.CreateOKAndDontShowAgainCheckBox(ApplicationIcons.favicon))
                {
                    suggestionSent.Message = message;
                    suggestionSent.TopLevel = true;
                    // A disposed owner is avoided. If showing with an owner throws, the error is
                    // logged and the dialog is shown without an owner.
                    try
                    {
                        if (owner != null && !owner.IsDisposed)
                        {
                            suggestionSent.ShowDialog(owner);
                        }
                        else
                        {
                            suggestionSent.ShowDialog();
                        }
                    }
                    catch (Exception e)
                    {
                        Logging.Log(e);
                        suggestionSent.ShowDialog();
                    }
                    DashBoard.Properties.Settings.Default.ShowTransactionSentNote = (suggestionSent.IsChecked == false);
                }
            }
        }

        public void RelocateTask(DMPTask task)
        {
            this.RelocateTask(task, false);
        }
        /// <summary>
        /// Makes a new task belong to the same project file as its neighbours. It copies resource
        /// ID, file, unique-ID offset, subproject flag and outline offset from the parent, then the
        /// predecessor, then the successor. Links that cross into another file are cleared, and
        /// optionally the rest are rewritten to original unique IDs.
        /// </summary>
        private void RelocateTask(DMPTask task, bool setIDsToOriginal)
        {
            DMPTask parentTask = GetTask(task.TaskParentUniqueID, false);
            DMPTask preTask = GetTask(task.TaskPreTaskUniqueID, false);
            DMPTask postTask = GetTask(task.TaskPostTaskUniqueID, false);

            #region init parent, pre, postTask
            if (parentTask != null)
            {
                // Under an external-project summary the task adopts that subproject's identity
                // from its first child and becomes top-level there. Neighbours from other files
                // are dropped, and if none remain the first child becomes the successor.
                if (parentTask.TaskExternalProjectSummaryTask && parentTask.TaskChildTasks.Count > 0)
                {
                    DMPTask subprojectTask = GetTask((int)parentTask.TaskChildTasks[0]);
                    if (subprojectTask != null)
                    {
                        task.TaskResourceID = subprojectTask.TaskResourceID;
                        task.TaskProjectFile = subprojectTask.TaskProjectFile;
                        task.SubprojectUniqueIDOffset = subprojectTask.SubprojectUniqueIDOffset;
                        task.TaskSubProjectTask = subprojectTask.TaskSubProjectTask;
                        task.TaskOutlineLevelOffset = subprojectTask.TaskOutlineLevelOffset;
                        task.TaskParentUniqueID = 0;
                        parentTask = null;

                        if (preTask != null && preTask.TaskResourceID != task.TaskResourceID)
                        {
                            task.TaskPreTaskUniqueID = 0;
                            preTask = null;
                        }

                        if (postTask != null && postTask.TaskResourceID != task.TaskResourceID)
                        {
                            task.TaskPostTaskUniqueID = 0;
                            postTask = null;
                        }

                        if (preTask == null && postTask == null)
                        {
                            task.TaskPostTaskUniqueID = subprojectTask.TaskUniqueID;
                            postTask = subprojectTask;
                        }
                    }
                }
                else
                {
                    // For an ordinary parent the task inherits the parent's file identity.
                    task.TaskResourceID = parentTask.TaskResourceID;
                    task.TaskProjectFile = parentTask.TaskProjectFile;
                    task.SubprojectUniqueIDOffset = parentTask.SubprojectUniqueIDOffset;
                    task.TaskSubProjectTask = parentTask.TaskSubProjectTask;
                    task.TaskOutlineLevelOffset = parentTask.TaskOutlineLevelOffset;
                }
            }

            // A predecessor from another file overrides what was inherited from the parent.
            if (preTask != null && preTask.TaskResourceID != task.TaskResourceID)
            {
                task.TaskResourceID = preTask.TaskResourceID;
                task.TaskProjectFile = preTask.TaskProjectFile;
                task.SubprojectUniqueIDOffset = preTask.SubprojectUniqueIDOffset;
                task.TaskSubProjectTask = preTask.TaskSubProjectTask;
                task.TaskOutlineLevelOffset = preTask.TaskOutlineLevelOffset;
            }

            // When the predecessor is the parent itself, the task is the parent's first child. A
            // successor, if present, then decides the file.
            if (parentTask != null && preTask != null)
            {
                if (preTask.TaskUniqueID == parentTask.TaskUniqueID && postTask != null)
                {
                    task.TaskResourceID = postTask.TaskResourceID;
                    task.TaskProjectFile = postTask.TaskProjectFile;
                    task.SubprojectUniqueIDOffset = postTask.SubprojectUniqueIDOffset;
                    task.TaskSubProjectTask = postTask.TaskSubProjectTask;
                    task.TaskOutlineLevelOffset = postTask.TaskOutlineLevelOffset;
                }
            }

            // Parent, predecessor and successor links now pointing into a different file are set
            // to 0. Links in the same file are converted to original unique IDs only when
            // setIDsToOriginal is true.
            if (parentTask != null)
            {
                if (parentTask.TaskResourceID != task.TaskResourceID)
                {
                    task.TaskParentUniqueID = 0;
                }
                else if (setIDsToOriginal)
                {
                    task.TaskParentUniqueID = parentTask.TaskOriginalUniqueID;
                }
            }

            if (preTask != null)
            {
                if (preTask.TaskResourceID != task.TaskResourceID)
                {
                    task.TaskPreTaskUniqueID = 0;
                }
                else if (setIDsToOriginal)
                {
                    task.TaskPreTaskUniqueID = preTask.TaskOriginalUniqueID;
                }
            }

            if (postTask != null)
            {
                if (postTask.TaskResourceID != task.TaskResourceID)
                {
                    task.TaskPostTaskUniqueID = 0;
                }
                else if (setIDsToOriginal)
                {
                    task.TaskPostTaskUniqueID = postTask.TaskOriginalUniqueID;
                }
            }

            // Relations still owned by another file are re-owned by the task's file. A relation
            // that pointed into this file becomes local, with an empty path, and a local one now
            // records the old owner as its external path.
            foreach (DMPRelation relation in task.TaskPredecessorList)
            {
                if (relation.OwnerPath != task.TaskProjectFile)
                {
                    if (relation.SubprojectPath == task.TaskProjectFile)
                    {
                        relation.SubprojectPath = string.Empty;
                    }
                    else if (relation.SubprojectPath == string.Empty)
                    {
                        relation.SubprojectPath = relation.OwnerPath;
                    }

                    relation.OwnerPath = task.TaskProjectFile;
                }
            }

            foreach (DMPRelation relation in task.TaskSuccessorList)
            {
                if (relation.OwnerPath != task.TaskProjectFile)
                {
                    if (relation.SubprojectPath == task.TaskProjectFile)
                    {
                        relation.SubprojectPath = string.Empty;
                    }
                    else if (relation.SubprojectPath == string.Empty)
                    {
                        relation.SubprojectPath = relation.OwnerPath;
                    }

                    relation.OwnerPath = task.TaskProjectFile;
                }
            }
            #endregion

            // Converts the displayed outline level into the level inside the owning file; level 3
            // with an offset of 1 becomes 2.
            task.TaskOutlineLevel -= task.TaskOutlineLevelOffset;
        }

        /// <summary>
        /// Builds a Project element with title, file name and a fixed ProjectID of "1". The element
        /// is owned by a throwaway XmlDocument, so callers must import it before appending it to
        /// another document.
        /// </summary>
        public XmlElement EncodeXML()
        {
            XmlDocument dummy = new XmlDocument();
            XmlElement node = dummy.CreateElement("Project");

            XmlAttribute attribute = dummy.CreateAttribute("ProjectName");
            attribute.Value = projectData.GetProject().ProjectTitle;
            node.Attributes.Append(attribute);

            attribute = dummy.CreateAttribute("ProjectFilename");
            attribute.Value = FileName;
            node.Attributes.Append(attribute);

            attribute = dummy.CreateAttribute("ProjectID");
            attribute.Value = "1";
            node.Attributes.Append(attribute);

            return node;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases this manager's reference on each subproject and drops the task, resource and
        /// project data. After this the accessors return their empty defaults.
        /// </summary>
        protected override void Cleanup()
        {
            if (subProjectDMPs != null)
            {
                foreach (DataManagerProject dataManager in subProjectDMPs)
                {
                    dataManager.DecrementReference();
                }
                subProjectDMPs.Clear();
                subProjectDMPs = null;
            }
            taskData = null;
            resourceData = null;
            projectData = null;

            base.Cleanup();
        }

        #endregion

        #region Project Basics

        /// <summary>
        /// Value type, so CalculateTaskBasics(bool, ProjectBasics) works on a copy and the caller's
        /// struct is untouched. Percent fields run on a 0–100 scale.
        /// </summary>
        public struct ProjectBasics
        {
            public bool Valid;
            public string ProjectManager;
            public string ProjectSubject;
            public string ProjectAuthor;
            public string ProjectCompany;
            public string ProjectCategory;
            public string ProjectKeywords;
            public string ProjectComments;
            public string ProjectTitle;
            public TimeSpan TotalDuration;
            public TimeSpan TotalActualDuration;
            public DateTime CurrentDate;
            public DateTime StartDate;
            public DateTime FinishDate;
            public TimeSpan TimePassed;
            public TimeSpan ProjectLength;
            public float ProjectCompletedPercent;
            public float TimePassedPercent;
            public float TimeBehindPercent;
            public float TimeAheadPercent;
            public TimeSpan TimeRemaining;
            public float TimeRemainingPercent;
            public float TimePastFinishdatePercent;
            public int ProjectMinutesPerDay;
        }

        /// <summary>
        /// Durations and completion come from the main task (unique ID 0) when present, otherwise
        /// from the project record. The remaining figures are then filled by CalculateTaskBasics.
        /// </summary>
        public virtual ProjectBasics CalculateProjectBasics(bool UseCurrentDateAsFinishDate)
        {
            ProjectBasics PB = new ProjectBasics();
            if (Disposed) return PB;
            PB.Valid = true;

            DMPProject project = projectData.GetProject();
            PB.StartDate = project.ProjectStartDate;
            PB.FinishDate = project.ProjectFinishDate;
            PB.ProjectMinutesPerDay = project.ProjectMinsPerDay;

            // Uses the single-argument GetTask, which does not exclude ID 0.
            DMPTask mainTask = GetTask(0);
            if (mainTask != null)
            {
                PB.TotalDuration = mainTask.TaskDuration.Duration;
                PB.TotalActualDuration = mainTask.TaskActualDuration.Duration;
                PB.ProjectCompletedPercent = (float)mainTask.TaskPercentComplete;
            }
            else
            {
                PB.TotalDuration = project.ProjectDuration.Duration;
                PB.TotalActualDuration = project.ProjectActualDuration.Duration;
                PB.ProjectCompletedPercent = (float)project.ProjectPercentComplete;
            }

            return CalculateTaskBasics(UseCurrentDateAsFinishDate, PB);
        }

        /// <summary>
        /// Dates are cut to midnight with .Date. An unknown task returns Valid false and leaves the
        /// other fields at their defaults.
        /// </summary>
        public virtual ProjectBasics CalculateTaskBasics(bool UseCurrentDateAsFinishDate, int taskUniqueID)
        {
            ProjectBasics TPB = new ProjectBasics();
            if (Disposed) return TPB;

            TPB.Valid = true;

            DMPTask task = null;
            if (taskData != null) task = taskData.GetTask(taskUniqueID);

            if (task == null)
            {
                TPB.Valid = false;
                return TPB;
            }

            TPB.StartDate = task.TaskStart.Date;
            TPB.FinishDate = task.TaskFinish.Date;
            TimeSpan TaskRemainingDuration = task.TaskRemainingDuration.Duration;
            TPB.TotalActualDuration = task.TaskActualDuration.Duration;
            TPB.TotalDuration = task.TaskDuration.Duration;
            TPB.ProjectCompletedPercent = (float)task.TaskPercentComplete;

            return CalculateTaskBasics(UseCurrentDateAsFinishDate, TPB);
        }

        /// <summary>
        /// Copies the entry struct, adds the project's descriptive fields and current date, then
        /// derives the time figures.
        /// </summary>
        public virtual ProjectBasics CalculateTaskBasics(bool UseCurrentDateAsFinishDate, ProjectBasics EntryPB)
        {
            ProjectBasics PB = EntryPB;
            if (Disposed) return PB;
            PB.Valid = true;

            DMPProject project = projectData.GetProject();
            PB.ProjectTitle = project.ProjectTitle;
            PB.ProjectManager = project.ProjectManager;
            PB.ProjectSubject = project.ProjectSubject;
            PB.ProjectAuthor = project.ProjectAuthor;
            PB.ProjectCompany = project.ProjectCompany;
            PB.ProjectCategory = project.ProjectCategory;
            PB.ProjectKeywords = project.ProjectKeywords;
            PB.ProjectComments = project.ProjectComments;
            PB.CurrentDate = project.ProjectCurrentDate;

            FillProjectBasics(UseCurrentDateAsFinishDate, ref PB);

            return PB;
        }

        /// <summary>
        /// Aggregates only leaf tasks, those without child tasks, so summary rows are not counted
        /// twice. Start is the earliest leaf start and finish the latest leaf finish. Completion is
        /// weighted by duration: 600 minutes at 50% plus 400 at 100% gives 700 of 1000, or 70%.
        /// </summary>
        public virtual ProjectBasics CalculateTaskBasics(bool UseCurrentDateAsFinishDate, List<DMPTask> tasks)
        {
            ProjectBasics TPB = new ProjectBasics();
            if (Disposed) return TPB;

            if (tasks == null) return TPB;
            
            TPB.Valid = true;

            DMPProject project = projectData.GetProject();
            TPB.ProjectTitle = project.ProjectTitle;
            TPB.ProjectSubject = project.ProjectSubject;
            TPB.ProjectManager = project.ProjectManager;
            TPB.CurrentDate = project.ProjectCurrentDate;

            long totalCompletedDurationInMinutes = 0;
            long totalDurationInMinutes = 0;

            DateTime tempDate = new DateTime();
            foreach (DMPTask task in tasks)
            {
                if (task.TaskChildTasks == null || task.TaskChildTasks.Count <= 0)
                {
                    // The default DateTime in tempDate marks a date not yet set, so the first leaf
                    // task initializes both bounds.
                    if (TPB.StartDate == tempDate || TPB.StartDate > task.TaskStart.Date) TPB.StartDate = task.TaskStart.Date;
                    if (TPB.FinishDate == tempDate || TPB.FinishDate < task.TaskFinish.Date) TPB.FinishDate = task.TaskFinish.Date;

                    totalCompletedDurationInMinutes += (long)(task.TaskDuration.TotalMinutes * (task.TaskPercentComplete / 100.0));
                    totalDurationInMinutes += (long)(task.TaskDuration.TotalMinutes);
                }
            }

            if (totalDurationInMinutes > 0)
            {
                TPB.ProjectCompletedPercent = (((float)totalCompletedDurationInMinutes / (float)totalDurationInMinutes) * 100.0f);
            }

            FillProjectBasics(UseCurrentDateAsFinishDate, ref TPB);

            return TPB;
        }

        /// <summary>
        /// Derives elapsed time and percentages from StartDate, FinishDate, CurrentDate and
        /// ProjectCompletedPercent. For example, a 10-day plan checked 5 days in with 30% complete
        /// gives TimePassedPercent 50, TimeBehindPercent 20, TimeAheadPercent 0 and
        /// TimeRemainingPercent 70.
        /// </summary>
        private void FillProjectBasics(bool UseCurrentDateAsFinishDate, ref ProjectBasics PB)
        {
            // In this mode elapsed time runs to the current date even past the finish; otherwise
            // it is capped at the finish date.
            if (UseCurrentDateAsFinishDate)
            {
                PB.TimePassed = PB.CurrentDate - PB.StartDate;
                PB.ProjectLength = PB.FinishDate - PB.StartDate;
            }
            else
            {
                if (PB.FinishDate < PB.CurrentDate)
                {
                    PB.TimePassed = PB.FinishDate - PB.StartDate;
                }
                else
                {
                    PB.TimePassed = PB.CurrentDate - PB.StartDate;
                }
                PB.ProjectLength = PB.FinishDate - PB.StartDate;
            }

            // A current date before the start would give negative elapsed time, so it is clamped
            // to zero.
            if (PB.TimePassed.Ticks < 0)
            {
                PB.TimePassed = new TimeSpan(0);
            }

            // A zero-length or inverted span yields 0% rather than dividing by zero.
            if (PB.ProjectLength.TotalMinutes > 0)
            {
                PB.TimePassedPercent = (float)((PB.TimePassed.TotalMinutes / PB.ProjectLength.TotalMinutes) * 100.0f);
            }
            else
            {
                PB.TimePassedPercent = 0.0f;
            }

            // At most one of behind and ahead is nonzero, since each is the positive part of the
            // same difference.
            PB.TimeBehindPercent = Math.Max(PB.TimePassedPercent - PB.ProjectCompletedPercent, 0.0f);
            PB.TimeAheadPercent = Math.Max(PB.ProjectCompletedPercent - PB.TimePassedPercent, 0.0f);

            // Set only when the current date is past the finish in current-date mode. Otherwise it
            // keeps whatever the incoming struct held, which is 0 for a new struct.
            if (UseCurrentDateAsFinishDate && PB.CurrentDate > PB.FinishDate)
            {
                PB.TimePastFinishdatePercent = PB.TimePassedPercent - (PB.ProjectCompletedPercent + PB.TimeAheadPercent + PB.TimeBehindPercent);
            }

            PB.TimeRemainingPercent = 100.0f - PB.ProjectCompletedPercent;

            // Can be negative in current-date mode: a 10-day plan at 15 days elapsed gives minus 5
            // days.
            PB.TimeRemaining = PB.ProjectLength - PB.TimePassed;
        }

        #endregion

        #region CustomFields
        /// <summary>
        /// Default hooks return null; subclasses override them to supply custom headers, value
        /// lists and indicators.
        /// </summary>
        public virtual string GetCustomTaskColumnHeader(string property, DMPTable table)
        {
            return null;
        }

        public virtual string GetCustomResourceColumnHeader(string property, DMPTable table)
        {
            return null;
        }

        public virtual List<object> GetCustomTaskFieldValueList(string property)
        {
            return null;
        }

        public virtual CustomFieldGraphicIndicators GetCustomTaskFieldGraphicalIndicators(string property)
        {
            return null;
        }

        /// <summary>
        /// Builds the CustomField once per property name and caches it. Reflection's GetProperty
        /// gives null for a name that is not a DMPTask property, and that null is passed on as is.
        /// </summary>
        public CustomField GetCustomTaskField(string taskField)
        {
            if (customTaskFields.ContainsKey(taskField))
            {
                return customTaskFields[taskField];
            }
            else
            {
                CustomField customTaskField = new CustomField(typeof(DMPTask), typeof(DMPTask).GetProperty(taskField), GetCustomTaskColumnHeader, GetCustomTaskFieldValueList(taskField), GetCustomTaskFieldGraphicalIndicators(taskField));
                customTaskFields.Add(taskField, customTaskField);
                return customTaskField;
            }
        }
        #endregion

        #region Alarms

        /// <summary>
        /// Groups all instances that share one alarm definition.
        /// </summary>
        protected class ProjectTaskAlarmContainer
        {
            public ProjectTaskAlarm Alarm;
            public List<ProjectTaskAlarmInstance> Instances = new List<ProjectTaskAlarmInstance>();
        }

        protected List<ProjectTaskAlarmContainer> Alarms = new List<ProjectTaskAlarmContainer>();

        /// <summary>
        /// Groups instances by reference equality on the alarm, creating a container on the first
        /// instance of a new alarm.
        /// </summary>
        public void AddAlarm(ProjectTaskAlarmInstance alarmInstance)
        {
            if (Alarms == null) return;

            ProjectTaskAlarmContainer existingProjectAlarmContainer = Alarms.Find(delegate(ProjectTaskAlarmContainer PTAC)
                                                                                  {
                                                                                      return (PTAC.Alarm == alarmInstance.Alarm);
                                                                                  });
            if (existingProjectAlarmContainer == null)
            {
                existingProjectAlarmContainer = new ProjectTaskAlarmContainer();
                existingProjectAlarmContainer.Alarm = alarmInstance.Alarm;
                Alarms.Add(existingProjectAlarmContainer);
            }

            existingProjectAlarmContainer.Instances.Add(alarmInstance);
        }

        /// <summary>
        /// Removes the instance and drops the container once it holds no instances, so the list
        /// holds only alarms with live instances.
        /// </summary>
        public void RemoveAlarm(ProjectTaskAlarmInstance alarmInstance)
        {
            if (Alarms == null) return;

            ProjectTaskAlarmContainer existingProjectAlarmContainer = Alarms.Find(delegate(ProjectTaskAlarmContainer PTAC)
                                                                      {
                                                                          return (PTAC.Alarm == alarmInstance.Alarm);
                                                                      });
            if (existingProjectAlarmContainer != null)
            {
                existingProjectAlarmContainer.Instances.Remove(alarmInstance);
                if (existingProjectAlarmContainer.Instances.Count == 0)
                {
                    Alarms.Remove(existingProjectAlarmContainer);
                }
            }
        }

        #endregion

        #region IProjectDashboardSource Members

        /// <summary>
        /// Explicit interface members: the manager is its own dashboard source and reports no
        /// selected task or resource.
        /// </summary>
        DataManagerProject Controls.Dashboards.IProjectDashboardSource.DMP
        {
            get { return this; }
        }

        DMPTask Controls.Dashboards.IProjectDashboardSource.SelectedTask
        {
            get { return null; }
        }

        DMPResource Controls.Dashboards.IProjectDashboardSource.SelectedResource
        {
            get { return null; }
        }

        #endregion
    }
}
