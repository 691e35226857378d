/*
 * Hosts one or more project data managers inside a single dashboard monitor and supplies the
 * project-specific parts of its life cycle. The static Setup builds the managers from file names
 * and wraps them all in one monitor, and the DMPs property projects the base class's DMBs list
 * onto that project type. Initialize writes the generic invalid-data message, then password
 * requests raised by a manager are shown as a dialog on the UI thread, with at most one prompt per
 * project at a time, and each accepted password starts a refresh. ProjectMonitorInvalid and the
 * label's link handler share one order of causes: unavailable, secure without premium, password
 * protected, otherwise unreadable. StoreMonitor and RestoreMonitor write and read the same tagged
 * sequence, so both must change together.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using ObraRo;

using MelnoTia.Windows.PInvokes;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    public class MonitorControlProjectBase : MonitorControlBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

        /// <summary>
        /// Tags for the saved monitor sequence. FILENAME through SECUREFILE_PASSWORD take the
        /// implicit values 0 to 3, and ENDLIST is set to 1000 so it cannot clash with them.
        /// USERNAME is never written by StoreMonitor.
        /// </summary>
        private enum StoreEnumerations { FILENAME, USERNAME, PASSWORD , SECUREFILE_PASSWORD , ENDLIST = 1000 }; 

        protected DataManagerProject.ProjectBasics ProjectBasics;
        protected ProjectStatusForm PSF;
        /// <summary>
        /// Password kind last seen for a protected project. The link handler passes it back into
        /// the password prompt so the dialog asks for the same kind of password again.
        /// </summary>
        protected DataManagerProject.PasswordType passwordType;

        public MonitorControlProjectBase()
        {
            InitializeComponent();
        }
        public MonitorControlProjectBase(DataManagerProject newDMP)
            : base(newDMP)
        {
            InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Clears the menu before the owned controls are disposed. monitorNotValidLabel and
                // errorPanel are not declared in this class, so they come from the base class.
                // They are disposed here and set to null, so a later base Dispose finds nothing
                // left to dispose.
                ContextMenu = null;

                if (monitorNotValidLabel != null)
                {
                    monitorNotValidLabel.Dispose();
                    monitorNotValidLabel = null;
                }
                if (errorPanel != null)
                {
                    errorPanel.Dispose();
                    errorPanel = null;
                }
                if (contextMenuStrip1 != null )
                {
                    CommonFunctions.DisposeToolStrip(contextMenuStrip1);
                    contextMenuStrip1 = null;
                }

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for this class. It resizes the inherited label and error panel and wires
        /// the label's link click to monitorNotValidLabel_LinkClicked. SetChildIndex moves
        /// errorPanel and then progressOverlayControl to the front, which leaves the overlay above
        /// the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.errorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // monitorNotValidLabel
            // 
            this.monitorNotValidLabel.Size = new System.Drawing.Size(430, 74);
            this.monitorNotValidLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.monitorNotValidLabel_LinkClicked);
            // 
            // errorPanel
            // 
            this.errorPanel.Size = new System.Drawing.Size(432, 76);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 26);
            // 
            // MonitorControlProjectBase
            // 
            this.Name = "MonitorControlProjectBase";
            this.Controls.SetChildIndex(this.errorPanel, 0);
            this.Controls.SetChildIndex(this.progressOverlayControl, 0);
            this.errorPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Static Method



        /// <summary>
        /// Returns a list that always holds exactly one monitor, however many files are given. It
        /// contains every project that could be created. For example, three files where one creator
        /// call returns null give one MonitorControlProject2 holding two projects. An empty input
        /// still gives one monitor, with an empty project list.
        /// </summary>
        public static List<MonitorControlBase> Setup(List<string> fileNames)
        {
            List<DataManagerProject> DMPs = new List<DataManagerProject>(); ;
            DataManagerProject DMP;

            foreach (string fileName in fileNames)
            {
                // A null result means the file could not be opened for the current user. That file
                // is skipped quietly and no monitor is built for it.
                DMP = DataManagerProject.Creator(fileName, UserAccountServer.CurrentUser);
                if (DMP != null)
                {
                    DMPs.Add((DataManagerProject)DMP);
                }
            }
            List<MonitorControlBase> MCPs = new List<MonitorControlBase>();
            MonitorControlProject2 MCP;
            MCP = new MonitorControlProject2(DMPs);
            MCPs.Add(MCP);

            return MCPs;
        }
        #endregion



        #region Public Properties

        public override string MonitorType
        {
            get { return "Project"; }
        }
        public override bool IsSupported
        {
            get
            {
                // The checks run in a fixed order. Without the project feature the monitor is
                // never supported. With the premium feature it always is. Otherwise a single
                // secure file among the projects is enough to make the whole monitor unsupported.
                if (!FeatureController.IsAllowed(FeatureController.FeatureType.PROJECT_FEATURE, false)) return false;
                if (FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE, false)) return true;
                foreach (DataManagerProject DMP in DMPs)
                {
                    if (DMP.IsSecureFile) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The getter builds a new list on every access by casting each base DMBs entry. Adding to
        /// or removing from the returned list therefore does not change the monitor. An entry that
        /// is not a DataManagerProject makes the cast throw. The setter copies the given list into
        /// DMBs, and null clears it.
        /// </summary>
        protected List<DataManagerProject> DMPs
        {
            get
            {
                if (DMBs == null) return null;
                List<DataManagerProject> DMPs = new List<DataManagerProject>();
                foreach (DataManagerBase DMB in DMBs)
                {
                    DMPs.Add((DataManagerProject)DMB);
                }
                return DMPs;
            }
            set
            {
                if (value != null)
                    DMBs = new List<DataManagerBase>(value.ToArray());
                else
                    DMBs = null;
            }
        }
        /// <summary>
        /// Gets the DataManagerProject instance this monitor holds whose FileName propery matches the provided parameter.
        /// </summary>
        /// <param name="filename">The filename of the DataManagerProject to get the DataManagerProject instance for.</param>
        /// <returns>A DataManagerProject instance whose FileName propery matches the provided parameter OR null if none found.</returns>
        public DataManagerProject GetDMP(string filename)
        {
            if (DMPs != null)
            {
                foreach (DataManagerProject DMP in DMPs)
                {
                    if (DMP.FileName == filename) return DMP;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the DataManagerProject instance this monitor holds whose LPSResource propery matches the provided parameter.
        /// </summary>
        /// <param name="resource">The resource of the DataManagerProject to get the DataManagerProject instance for.</param>
        /// <returns>A DataManagerProject instance whose LPSResource propery matches the provided parameter OR null if none found.</returns>
        public DataManagerProject GetDMP(LPSResource resource)
        {
            // The resource is turned into its ServerURL descriptor and matched against FileName. A
            // server project is found only when its FileName holds that descriptor string.
            ServerURL url = new ServerURL(resource);
            return GetDMP(url.ServerUrlDescriptor);
        }
        public DataManagerProject SelectProject(string prompt)
        {
            // Returns null when there are no projects or the user cancels the dialog. A single
            // project is returned without showing any dialog.
            if (DMPs != null && DMPs.Count > 0)
            {
                if (DMPs.Count == 1) return DMPs[0];
                using (SelectProjectDialog SPD = new SelectProjectDialog())
                {
                    SPD.Description = prompt;
                    SPD.Initialize(DMPs);
                    DialogResult DR = SPD.ShowDialog();
                    if (DR == DialogResult.OK)
                        return SPD.SelectedProject;
                }
            }
            return null;
        }

        protected override ContextMenuStrip MyMenus { get { return contextMenuStrip1; } }
    
        /// <summary>
        /// Builds the menu caption. One valid project shows its file name. An invalid one shows the
        /// file name followed by a reason, where a password takes priority over the secure-file
        /// reason. More than one project shows a fixed label.
        /// </summary>
        public override string MonitorMenuName
        {
            get
            {
                if (DMPs != null && DMPs.Count > 0)
                {
                    if (DMPs.Count == 1)
                    {
                        DataManagerProject DMP = DMPs[0];
                        if (DMP.IsValid)
                        {
                            return IOServices.GetFileName(DMP.FileName);
                        }
                        else
                        {
                            string status = ": Data Invalid or Unavailable.";

                            if (DMP.IsPasswordProtected)
                                status = ": Password protected";
                            else if (DMP.IsSecureFile && !LicenseController.IsPremium())
                                status = ": Secure project";

                                if (DMP.IsServerResource())
                                return "server://" + IOServices.GetFileName(DMP.FileName) + status;
                            else
                                return IOServices.GetFileName(DMP.FileName) + status;
                        }
                    }
                    else
                        return "Multi-project view";
                }
                else
                    return "Data Invalid or Unavailable.";
            }
        }

        /// <summary>
        /// Never returns null. With no projects the list is simply empty. Otherwise it holds one
        /// FileName per project, in project order.
        /// </summary>
        public List<string> FileNames
        {
            get
            {
                List<string> files = new List<string>();
                if (DMPs != null)
                {
                    foreach (DataManagerProject DMP in DMPs)
                    {
                        files.Add(DMP.FileName);
                    }
                    return files;
                }
                else
                {
                    return files;
                }
            }
        }
        /// <summary>
        /// Only projects whose Source is a DataEncapsulatorFile add a name, so server or other
        /// sources are left out. The returned list can therefore be shorter than FileNames.
        /// </summary>
        public List<string> GetLocalFileNames()
        {
            List<string> files = new List<string>();
            if (DMPs != null)
            {
                foreach (DataManagerProject DMP in DMPs)
                {
                    DataEncapsulatorFile EncapsulatorFile = DMP.Source as DataEncapsulatorFile;
                    if (EncapsulatorFile != null)
                    {
                        files.Add(EncapsulatorFile.GetFileName());
                    }
                }
            }
            return files;
        }
        /// <summary>
        /// Produces a bracketed, comma-separated list, such as [a.mpp, b.mpp]. When the setting is
        /// on, each name gets its title as well, as in [a.mpp [Alpha]]. The result is cut to 200
        /// characters, and any exception while building it gives an empty string.
        /// </summary>
        protected virtual string GetProjectTitle(bool fullDetail)
        {
            if (DMPs == null) return string.Empty;
            StringBuilder title;
            string desc;
            try
            {
                title = new StringBuilder("[");
                foreach (DataManagerProject DMP in DMPs)
                {
                    // A length above 1 means at least one name follows the opening bracket. This
                    // keeps a comma from being written before the first entry.
                    if (title.Length > 1) title.Append(", ");
                    title.Append(IOServices.GetFileName(DMP.FileName));
                    if (DashBoard.Properties.Settings.Default.ShowProjectTitleInAdditionToFilename)
                    {
                        title.Append(" [" + GetDMPTitle(DMP) + "]");
                    }
                }
                title.Append("]");
                desc = CommonFunctions.GetTruncatedString(title.ToString(), 200);
            }
            catch
            {
                desc = string.Empty;
            }
            return desc;
        }

        /// <summary>
        /// Title fallback order. Before data loads it uses MonitorName. After loading it tries the
        /// project's own title, then the server resource name (requested at 20 characters), then
        /// the file name, then placeholder text. Secure files always get a suffix added.
        /// </summary>
        protected string GetDMPTitle(DataManagerProject DMP)
        {
            StringBuilder sb = new StringBuilder();
            if (!DMP.IsDataLoaded)
            {
                sb.Append(DMP.MonitorName);
            }
            else
            {
                DMPProject dmpProject = DMP.GetProject();
                if(dmpProject != null && !string.IsNullOrEmpty(dmpProject.ProjectTitle))
                {
                    sb.Append(dmpProject.ProjectTitle);
                }
                else if (!string.IsNullOrEmpty(DMP.FileName))
                {
                    LPSResource res = DMP.GetServerResource();
                    if (res != null && !string.IsNullOrEmpty(res.GetName(20)))
                        sb.Append(res.GetName(20));
                    else
                        sb.Append(IOServices.GetFileName(DMP.FileName));
                }
                else
                {
                    sb.Append("<Project has no title>");
                }
            }
            if (DMP.IsSecureFile)
            {
                sb.Append(" (Secure) ");
            }
            return sb.ToString();
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Sets a generic invalid-data message and adds each project's location: the server file
        /// location when it is not blank, otherwise the FileName. The message is built before
        /// base.Initialize runs, so it is already in place during base initialization. When several
        /// projects are password protected, passwordType keeps the kind of the last one.
        /// </summary>
        public override void Initialize(MonitorContainer owner)
        {
            MonitorNotValid = "This viewer is no longer valid." + Environment.NewLine +
                Environment.NewLine +
                "LiveProject is unable to open this project file. If this file is a valid MS Project file" + Environment.NewLine +
                "then please contact LiveProject at support@vendor.example to report this problem.";
            if (DMPs != null)
            {
                foreach (DataManagerProject DMP in DMPs)
                {
                    LPSResource resource = DMP.GetServerResource();
                    if (resource != null && !resource.resource_data.file_location.Trim().Equals(string.Empty))
                    {
                        MonitorNotValid += Environment.NewLine +
                            Environment.NewLine + resource.resource_data.file_location;
                    }
                    else
                    {
                        MonitorNotValid += Environment.NewLine +
                            Environment.NewLine + DMP.FileName;
                    }
                    if (DMP.IsPasswordProtected)
                    {
                        passwordType = DMP.IsSecureFile ? DataManagerProject.PasswordType.SECUREFILE_PASSWORD : DataManagerProject.PasswordType.PROJECT_PASSWORD;
                    }
                }
            }
            base.Initialize(owner);
        }

        /// <summary>
        /// Projects whose password dialog is currently open. It prevents a second prompt for the
        /// same project while one is still showing. The lock object guards it because the event may
        /// arrive on a worker thread.
        /// </summary>
        List<DataManagerProject> passwordPromptActive = new List<DataManagerProject>();
        object passwordPromptActiveLock = new object();

        /// <summary>
        /// Subscribes to password requests before base initialization. This ensures a request
        /// raised while the first load is running still reaches the handler.
        /// </summary>
        protected override void RegisterToDMBEventsPreInitialization(DataManagerBase DMB)
        {
            if (DMB != null)
            {
                DataManagerProject DMP = (DataManagerProject)DMB;
                DMP.PasswordNeededEvent += new DataManagerProject.PasswordNeededDeleg(DMP_PasswordNeededEvent);
            }
            base.RegisterToDMBEventsPreInitialization(DMB);
        }

        protected override void UnRegisterFromDMBEvents(DataManagerBase DMB)
        {
            if (DMB != null && DMB is DataManagerProject)
            {
                DataManagerProject DMP = (DataManagerProject)DMB;
                DMP.PasswordNeededEvent -= new DataManagerProject.PasswordNeededDeleg(DMP_PasswordNeededEvent);
            }
            base.UnRegisterFromDMBEvents(DMB);
        }

        /// <summary>
        /// Raised by a project manager when it needs a password. A call from another thread is
        /// re-posted with BeginInvoke and handled again on the UI thread. A project that already
        /// has a prompt open is ignored.
        /// </summary>
        protected virtual void DMP_PasswordNeededEvent(DataManagerProject sender, DataManagerProject.PasswordType passwordType)
        {
            lock (passwordPromptActiveLock)
            {
                if (passwordPromptActive.Contains(sender)) return;
            }

            if (InvokeRequired)
            {
                this.BeginInvoke(new DataManagerProject.PasswordNeededDeleg(DMP_PasswordNeededEvent), sender, passwordType);
                return;
            }

            // The project is marked active only on the UI thread, just before the dialog opens. It
            // is removed once the dialog closes, whatever the user chose.
            lock (passwordPromptActiveLock)
            {
                passwordPromptActive.Add(sender);
            }
            using (ProjectPasswordDialog PPD = new ProjectPasswordDialog())
            {
                this.passwordType = passwordType;

                PPD.ProjectName = sender.MonitorName;
                switch (passwordType)
                {
                    case DataManagerProject.PasswordType.PROJECT_PASSWORD:
                        PPD.Text = "MS Project Password";
                        break;
                    case DataManagerProject.PasswordType.SECUREFILE_PASSWORD:
                        PPD.Text = "Secure Project Password";
                        break;
                }
                DialogResult DR;
                // Showing the dialog with this control as owner works only after the handle
                // exists. Before that, it is shown with no owner.
                if (IsHandleCreated)
                {
                    DR = PPD.ShowDialog(this);
                }
                else
                {
                    DR = PPD.ShowDialog();
                }

                if (DR == DialogResult.OK)
                {
                    switch (passwordType)
                    {
                        case DataManagerProject.PasswordType.PROJECT_PASSWORD:
                            // The password is only stored on the project here. The RefreshAsync
                            // call below makes the project load again using it.
                            sender.ProjectPassword = PPD.Password;
                            break;
                        case DataManagerProject.PasswordType.SECUREFILE_PASSWORD:
                            sender.SecureFilePassword = PPD.Password;
                            string credentials = PPD.Password;
                            // When admin credentials for the cached file are found, the user is
                            // offered administrator mode. refreshOnSuccess is false because the
                            // RefreshAsync call that follows already reloads the project.
                            if (SecureFileCredentialsOrganizer.Instance.GetAdminCredentials(sender.CachedFilename, false, ref credentials))
                            {
                                string msgInfo = "Would you like view this project in Administrator mode?"+Environment.NewLine+Environment.NewLine+"*Security is disabled while in Administrator mode.";
                                if (MessageBoxPlus.Show(this, msgInfo, "LiveProject", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    EnterAdministratorMode(sender, false);
                                }
                            }
                            break;
                    }
                    sender.RefreshAsync(this, false, DMB_RefreshCompletedEvent);
                }
            }
            lock (passwordPromptActiveLock)
            {
                passwordPromptActive.Remove(sender);
            }
        }

        /// <summary>
        /// Does nothing for a null project, a project with no SecureProject, or when the premium
        /// feature is not allowed. The administrator flag is set only when the credential lookup
        /// succeeds. A thrown exception is logged and leaves the mode unchanged.
        /// </summary>
        protected void EnterAdministratorMode(DataManagerProject DMP, bool refreshOnSuccess)
        {
            if (DMP == null || DMP.SecureProject == null) return;
            if (!FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE)) return;

            try
            {
                string credentials = string.Empty;
                if (!SecureFileCredentialsOrganizer.Instance.GetAdminCredentials(DMP.CachedFilename, true, ref credentials))
                    return;
            }
            catch(Exception ex)
            {
                Logging.Log(ex);
                return;
            }
            DMP.IsSecureFileAdministrator = true;
            if (refreshOnSuccess) this.refresh();
        }
        /// <summary>
        /// Clears the administrator flag and refreshes unconditionally, so the view shows the
        /// project again with security applied.
        /// </summary>
        protected void ExitAdministratorMode(DataManagerProject DMP)
        {
            if (DMP == null) return;
            DMP.IsSecureFileAdministrator = false;
            this.refresh();
        }

        /// <summary>
        /// Callback for the refresh started after a password is entered. If the refresh reports
        /// unchanged data, ForceReloadData still forces the project to reload. The refresh button's
        /// state and completion handling are then updated the same way as for a normal refresh.
        /// </summary>
        private void DMB_RefreshCompletedEvent(DataManagerBase sender, bool result, bool dataChanged)
        {
            if (!dataChanged)
                ((DataManagerProject)sender).ForceReloadData();

            refreshButton.OnDataAvailabilityStatusEvent(sender.Source);
            refreshButton_RefreshCompleted(this, EventArgs.Empty);
        }

        #endregion

        #region Project Validity
        
        /// <summary>
        /// Hook with no default work; subclasses override it for the valid state.
        /// </summary>
        protected virtual void ProjectMonitorValid()
        {
        }
        /// <summary>
        /// Rewrites the error label for a single-project monitor only; with several projects the
        /// existing message stays. The link area is first set to zero length, so only the causes
        /// that assign a new area have a clickable part.
        /// </summary>
        protected virtual void ProjectMonitorInvalid()
        {
            if (DMPs != null && DMPs.Count == 1)
            {
                DataManagerProject DMP = DMPs[0];

                
                monitorNotValidLabel.LinkArea = new LinkArea(0, 0);
                // The causes are checked in order: unavailable data, secure file without premium,
                // password, and finally any other invalid state. This is the same order the link
                // handler uses.
                if (DMP != null && DMP.GetDataAvailability() == DataEncapsulator.DataAvailabilityStates.UNAVAILABLE)
                {
                    if (DMP.IsServerResource())
                    {
                        MonitorNotValid = Environment.NewLine + "File you are viewing no longer exists on the LiveProject server or you no longer have access to it.";
                    }
                    else
                    {
                        MonitorNotValid = Environment.NewLine + "The file you are viewing no longer exists or is not available.";
                    }
                }

                else if (DMP != null && DMP.IsSecureFile && !LicenseController.IsPremium())
                {
                    MonitorNotValid = Environment.NewLine + "Secure project file." + Environment.NewLine +
                        Environment.NewLine +

                        "This file is a secure project file and can only be viewed using LiveProject Premium Viewer," + Environment.NewLine +
                        "LiveProject Team Viewer or LiveProject Project Collaboration." + Environment.NewLine +
                        Environment.NewLine +

                        "Please contact the manager of this file to obtain a non-protected file or upgrade your LiveProject." + Environment.NewLine +
                        Environment.NewLine +

                        "Visit vendor.example to upgrade to LiveProject Premium viewer.";
                    // The link area is found with IndexOf on the same text that was just appended.
                    // If that sentence is edited in one place but not the other, IndexOf returns
                    // -1 and the link area breaks.
                    monitorNotValidLabel.LinkArea = new LinkArea(MonitorNotValid.IndexOf("Visit vendor.example to upgrade to LiveProject Premium viewer."), "Visit vendor.example to upgrade to LiveProject Premium viewer.".Length);
                }
                else if (DMP != null && DMP.IsPasswordProtected)
                {
                    MonitorNotValid = Environment.NewLine + "Password protected." + Environment.NewLine +
                        Environment.NewLine +

                        "This file has been password protected." + Environment.NewLine +
                        "Please contact the manager of this file to obtain a non-password protected file" + Environment.NewLine + "or click here to re-enter password.";

                    monitorNotValidLabel.LinkArea = new LinkArea(MonitorNotValid.IndexOf("click here to re-enter password"), "click here to re-enter password".Length);
                }
                else if (DMP == null || !DMP.IsValid)
                {
                    MonitorNotValid = Environment.NewLine + "LiveProject is unable to open this file. If this file is a valid MS Project file" + Environment.NewLine +
                        "then please contact LiveProject at support@vendor.example to report this problem.";
                    monitorNotValidLabel.LinkArea = new LinkArea(MonitorNotValid.IndexOf("support@vendor.example"), "support@vendor.example".Length);
                }


                // Appends the project's location after the reason. The return keeps a server
                // location from being followed by the FileName as well.
                if (DMP != null)
                {
                    LPSResource resourceFile = DMP.GetServerResource();
                    if (resourceFile != null && !resourceFile.resource_data.file_location.Trim().Equals(string.Empty))
                    {
                        MonitorNotValid += Environment.NewLine +
                            Environment.NewLine + resourceFile.resource_data.file_location;
                        return;
                    }
                    MonitorNotValid += Environment.NewLine +
                        Environment.NewLine + DMP.FileName;
                }
            }
        }

        /// <summary>
        /// Handles a click on the link with the same order of causes as ProjectMonitorInvalid. A
        /// secure file without premium starts a purchase. A password-protected file reopens the
        /// password prompt with the stored passwordType. Anything else offers to send the project
        /// for analysis, or opens a feedback dialog if the user declines.
        /// </summary>
        private void monitorNotValidLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (DMPs != null && DMPs.Count == 1)
            {
                DataManagerProject DMP = DMPs[0];
                if (DMP != null && DMP.IsSecureFile && !LicenseController.IsPremium())
                {
                    LicenseController.Purchase("securefile");
                    return;                    
                }
                if (DMP != null && DMP.IsPasswordProtected)
                {
                    DMP_PasswordNeededEvent(DMP, passwordType);
                    return;
                }
                string title = "Send Project for analysis?";
                string description =
                    "Do you wish to attach this Project file to help MelnoTia analyze the problem?" + Environment.NewLine +
                    Environment.NewLine +
                    "Note: You will be given the option to send a 'cleaned' version" + Environment.NewLine +
                    "of your project with task and resource names, resource initials" + Environment.NewLine +
                    "and project summary data made anonymous.";
                if (MessageBoxPlus.Show(description, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DashboardOrganiserForm.Instance.SendProjectForAnalysis();
                }
                else
                {
                    using (FeedbackDialog FD = new FeedbackDialog())
                    {
                        FD.ShowDialog();
                    }
                }
            }
        }
        #endregion

        #region Context menu
        /// <summary>
        /// Only forwards to the base; it adds no project-specific menu items.
        /// </summary>
        public override void ContextMenuOpening(bool context)
        {
 	         base.ContextMenuOpening(context);
        }
        #endregion

        #region file manipulation
        /// <summary>
        /// A null project is ignored.
        /// </summary>
        protected virtual void LaunchProject(DataManagerProject DMP)
        {
            if (DMP != null)
            {
                DMP.LaunchProject();
            }
        }
        #endregion

        #region Maintain monitor
        /// <summary>
        /// Saved layout: the type name, then the base data, then for each project an optional
        /// PASSWORD pair, an optional SECUREFILE_PASSWORD pair, and a FILENAME pair, then ENDLIST.
        /// Each project's passwords come before its FILENAME, so RestoreMonitor can attach them to
        /// the project that the FILENAME creates.
        /// </summary>
        public override void StoreMonitor(System.Collections.ArrayList AL)
        {
            // The type name is written first because RestoreMonitor compares it before reading
            // anything else.
            AL.Add(this.GetType().ToString());
            base.StoreMonitor(AL);
            foreach (DataManagerProject DMP in DMPs)
            {
                if (DMP != null && DMP.ProjectPassword != null)
                {
                    AL.Add(StoreEnumerations.PASSWORD);
                    AL.Add(DMP.ProjectPassword);
                }
                if (DMP != null && DMP.SecureFilePassword != null)
                {
                    AL.Add(StoreEnumerations.SECUREFILE_PASSWORD);
                    AL.Add(DMP.SecureFilePassword);
                }
                AL.Add(StoreEnumerations.FILENAME);
                if (DMP != null)
                {
                    AL.Add(DMP.FileName);
                }
                else
                {
                    AL.Add(string.Empty);
                }
            }
            AL.Add(StoreEnumerations.ENDLIST);
        }
        /// <summary>
        /// Returns the index just past ENDLIST. If the first entry does not match this type's name,
        /// it returns the original index unchanged, which tells the caller nothing was consumed.
        /// </summary>
        public override int RestoreMonitor(System.Collections.ArrayList AL, int index)
        {
            int ali = index;
            if (AL[ali++].ToString() != this.GetType().ToString())
            {
                return index;
            }
            ali = base.RestoreMonitor(AL, ali);
            string password = null;
            string secureFilePassword = null;
            DataManagerProject DMP = null;
            List<DataManagerProject> DMPs = new List<DataManagerProject>();
            // Each tag is read by unboxing the stored enum value. AL[ali - 1] reads the same tag
            // again for the switch, because ali has already moved past it.
            while ((StoreEnumerations)AL[ali++] != StoreEnumerations.ENDLIST)
            {
                switch ((StoreEnumerations)AL[ali - 1])
                {
                    case StoreEnumerations.FILENAME:
                        string file = (string)AL[ali++];
                        if (file == null || file == string.Empty) //backup, but shouldn't happen in this version
                        {
                            ali++;
                            IsMonitorValid = false;
                            MonitorNotValid = "This viewer is no longer valid. The user account that\n" +
                                "was used to setup this viewer no longer exists. Please close this\n" +
                                "viewer and open a new one.";
                            DMP = null;
                        }
                        else
                        {
                            DMP = DataManagerProject.Creator(file, UserAccountServer.CurrentUser);
                            DMP.ProjectPassword = password;
                            DMP.SecureFilePassword = secureFilePassword;
                            MonitorControlBase.SendRestoringMonitorEvent(this, DMP.MonitorName, false);
                            DMPs.Add(DMP);
                        }
                        // The buffered passwords are cleared after every FILENAME. This ensures a
                        // password never carries over to the next project in the list.
                        password = null;
                        secureFilePassword = null;
                        break;
                    case StoreEnumerations.PASSWORD:
                        password = (string)AL[ali++];
                        break;
                    case StoreEnumerations.SECUREFILE_PASSWORD:
                        secureFilePassword = (string)AL[ali++];
                        break;
                }
            }
            // The restored projects replace the monitor's whole list at once, through the DMPs
            // setter.
            this.DMPs = DMPs;
            return ali;
        }
        #endregion

        #region Option tab
        /// <summary>
        /// Shows the owner container's option tab pages inside a setup dialog. On OK the container
        /// applies the options and the monitor refreshes. If the container has no option tab, the
        /// dialog opens with no pages added.
        /// </summary>
        protected virtual void configureToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            using (SetupMonitorDialog popup = new SetupMonitorDialog ())
            {
                MonitorFormSetupControl usc = OwnerMonitorContainer.GetOptionTab();
                if (usc != null)
                {
                    foreach (TabPage page in usc.tabControl1.TabPages)
                    {
                        popup.AddTabPage(page, null);
                    }
                }
                DialogResult DR = popup.ShowDialog();
                if (DR == DialogResult.OK)
                {
                    OwnerMonitorContainer.HandleOptionOK(usc);
                    this.refresh();
                }
            }
        }

        #endregion


        #region Show Task Info
        /// <summary>
        /// This will show the Task Info Box (TIB) if possible and associate it with the provided DataManagerProject.
        /// </summary>
        /// <param name="DMP">The DataManagerProject to associated the TIB with.</param>
        /// <param name="taskUniqueID">The unique ID of the task to display the TIB with.</param>
        public virtual void ShowTaskInfo(DataManagerProject DMP, uint taskUniqueID)
        {
            //no code here because no TIB support is available
        }
        #endregion
        /// <summary>
        /// Virtual hook with no default behaviour. Subclasses that support filtered task views
        /// override it.
        /// </summary>
        public virtual void ShowFilteredTaskInfo(ProjectFilter filter)
        {

        }
        /// <summary>
        /// Virtual hook for filtered resource views; it does nothing unless a subclass overrides
        /// it.
        /// </summary>
        public virtual void ShowFilteredResourceInfo(ProjectFilter filter)
        {

        }

        /// <summary>
        /// Virtual hook for showing one resource by unique ID; the base does nothing.
        /// </summary>
        public virtual void ShowResourceInfo(DataManagerProject DMP, uint resourceUniqueID)
        {
        }
    }
}
