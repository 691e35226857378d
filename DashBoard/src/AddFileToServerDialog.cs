/*
 * Uploads one local file into a chosen folder on the server. The caller sets LocalFile and shows
 * the dialog. Add resolves the target through Folder, builds a resource for the file, starts
 * CreateResources on the facade, then waits with the Add button off. The facade's completion event
 * is subscribed in the constructor and released in Dispose. It refreshes the cached server data,
 * records ServerUrl and hands the result back to the UI thread, where success closes the dialog
 * with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ExplorerControlLibrary;
using MelnoTia.LiveProject.UI;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Adds a local file to the LiveProject server: the user picks the server folder, the file is
    /// created there and published (the file transfer window shows it). OK means the file is on
    /// the server; ServerUrl is its address.
    /// </summary>
    public class AddFileToServerDialog : Form
    {
        private LPSExplorerControl explorer = new LPSExplorerControl();
        private Label fileLabel = new Label();
        private Button addButton = new Button();
        /// <summary>
        /// Its completion event is the only way the dialog learns the outcome of an add.
        /// </summary>
        private DataManagerServerDataFacade serverDataFacade = new DataManagerServerDataFacade();
        /// <summary>
        /// Path of the file to add; it must be set through LocalFile before Add is clicked, as
        /// addButton_Click passes it to CreateResourceFromFile.
        /// </summary>
        private string localFile;
        /// <summary>
        /// Stays null until an add succeeds; it is written on the completion thread before
        /// DialogResult becomes OK.
        /// </summary>
        private ServerURL serverUrl;

        public AddFileToServerDialog()
        {
            this.Icon = ApplicationIcons.favicon;
            this.Text = "Add File to " + strings.ApplicationName + " Server";
            this.ClientSize = new Size(640, 440);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            fileLabel.SetBounds(12, 9, 616, 30);
            fileLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            explorer.ExplorerMode = ExplorerControl.EXPLORER_MODE.SELECT_FOLDER;
            explorer.SetBounds(0, 42, 640, 358);
            explorer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            addButton.Text = "Add";
            addButton.SetBounds(472, 408, 75, 23);
            addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            addButton.Click += new EventHandler(addButton_Click);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(553, 408, 75, 23);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Controls.AddRange(new Control[] { fileLabel, explorer, addButton, cancelButton });
            this.CancelButton = cancelButton;
            serverDataFacade.CreateResourcesCompletedEvent += new DataManagerServerDataFacade.CreateResourcesCompletedDeleg(CreateResourcesCompleted);
        }

        public string LocalFile
        {
            get { return localFile; }
            set
            {
                localFile = value;
                fileLabel.Text = "Choose the server folder to add " + value + " to.";
            }
        }

        public ServerURL ServerUrl
        {
            get { return serverUrl; }
        }

        /// <summary>
        /// The folder chosen in the explorer, or the top folder.
        /// </summary>
        public LPSResource Folder
        {
            get
            {
                LPSResource folder = explorer.SelectedResource as LPSResource;
                // A selected file stands for its parent folder, so picking a file adds the new one
                // beside it.
                if (folder != null && folder.resource_data.resource_type == net.liveprojectserver.RESOURCE_TYPES.FILE)
                    folder = UserAccountServer.Cache.GetResource(folder.resource_data.parent_resource);
                // With nothing selected, the top folder of the cache is used; with no cache the
                // result is null.
                return folder ?? (UserAccountServer.Cache == null ? null : UserAccountServer.Cache.GetRootResource());
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            LPSResource folder = Folder;
            if (folder == null)
            {
                // The dialog stays open so another folder can be chosen.
                MessageBoxes.InformationNoParentFolderSelected();
                return;
            }
            LPSResource resource = serverDataFacade.CreateResourceFromFile(localFile, folder);
            // Only one resource is sent, so its result is createdResults[0] in the completion
            // handler. Once the request starts, Add stays disabled until that handler runs.
            if (serverDataFacade.CreateResources(new List<LPSResource>(new LPSResource[] { resource })))
            {
                addButton.Enabled = false;
                this.UseWaitCursor = true;
            }
        }

        /// <summary>
        /// Arrives on a worker thread once the file is created and published. The server data is
        /// brought up to date before the dialog closes, so callers find the new resource.
        /// </summary>
        private void CreateResourcesCompleted(LPSReturnStatus result, List<LPSReturnStatus> createdResults, List<LPSResource> createdResources)
        {
            // Success needs both the overall status and the file's own status; any failure leaves
            // serverUrl as it was and the dialog open for another try.
            bool added = result.Success && createdResults.Count > 0 && createdResults[0].Success;
            if (added)
            {
                if (UserAccountServer.CurrentDataManager != null)
                    UserAccountServer.CurrentDataManager.Refresh(ServerDataCache.ServerDataType.RESOURCE | ServerDataCache.ServerDataType.PARTICIPANT, false);
                // The cached copy found after the refresh is preferred; the object returned by the
                // create is used when the cache lacks it.
                LPSResource onServer = UserAccountServer.Cache == null ? null : UserAccountServer.Cache.GetExistingResource(createdResources[0]);
                serverUrl = new ServerURL(onServer ?? createdResources[0]);
            }
            // The form's controls may only be touched on the UI thread, so the rest is posted
            // there with BeginInvoke; setting DialogResult then closes the modal dialog.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                this.UseWaitCursor = false;
                addButton.Enabled = true;
                if (added)
                    this.DialogResult = DialogResult.OK;
            }));
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a new delegate for the same method and target detaches the handler, so the
            // facade no longer calls into a disposed form.
            serverDataFacade.CreateResourcesCompletedEvent -= new DataManagerServerDataFacade.CreateResourcesCompletedDeleg(CreateResourcesCompleted);
            base.Dispose(disposing);
        }
    }
}
