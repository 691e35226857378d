/*
 * Wraps an LPSExplorerControl in select mode and turns the chosen server resources into ServerURL
 * entries. Both the explorer's ResourceSelectedEvent and the Open button pass resources to Choose,
 * which keeps only files and closes with OK when at least one was found. The Local File button
 * hands over to FeatureController and closes with Ignore when that reports success. Callers can
 * set SupportedExtensions and MultiSelect and read ServerUrls after OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ExplorerControlLibrary;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Chooses project files on the LiveProject server to open. OK gives them in ServerUrls;
    /// Ignore means the user opened local files instead.
    /// </summary>
    public class ServerBrowseDialog : Form
    {
        private LPSExplorerControl explorer = new LPSExplorerControl();
        /// <summary>
        /// Filled by Choose and returned as is by ServerUrls, so the caller gets this same list.
        /// </summary>
        private List<ServerURL> serverUrls = new List<ServerURL>();

        public ServerBrowseDialog()
        {
            this.Icon = ApplicationIcons.favicon;
            this.Text = "Open from " + strings.ApplicationName + " Server";
            this.ClientSize = new Size(640, 420);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            explorer.ExplorerMode = ExplorerControl.EXPLORER_MODE.SELECT;
            explorer.SetBounds(0, 0, 640, 380);
            explorer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            explorer.ResourceSelectedEvent += new ExplorerControl.ResourceSelectedDeleg(explorer_ResourceSelectedEvent);

            Button localButton = new Button();
            localButton.Text = "Local File...";
            localButton.SetBounds(12, 388, 100, 23);
            localButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            localButton.Click += new EventHandler(localButton_Click);
            Button okButton = new Button();
            okButton.Text = "Open";
            okButton.SetBounds(472, 388, 75, 23);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Open has no DialogResult; the dialog closes only if Choose finds a file.
            okButton.Click += new EventHandler(okButton_Click);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(553, 388, 75, 23);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Controls.AddRange(new Control[] { explorer, localButton, okButton, cancelButton });
            this.CancelButton = cancelButton;
        }

        public List<string> SupportedExtensions
        {
            set { explorer.SupportedExtensions = value; }
        }

        public bool MultiSelect
        {
            get { return explorer.MultiSelect; }
            set { explorer.MultiSelect = value; }
        }

        public List<ServerURL> ServerUrls
        {
            get { return serverUrls; }
        }

        private void Choose(List<IExplorerResource> resources)
        {
            // Cleared on every call, so an attempt that finds no files leaves the list empty.
            serverUrls.Clear();
            foreach (IExplorerResource resource in resources)
            {
                LPSResource lpsResource = resource as LPSResource;
                // Only LPSResource items of type FILE count; folders and other resource kinds are
                // skipped. Selecting one folder and two files, for example, gives two entries and
                // OK.
                if (lpsResource != null && lpsResource.resource_data.resource_type == net.liveprojectserver.RESOURCE_TYPES.FILE)
                    serverUrls.Add(new ServerURL(lpsResource));
            }
            // With no file among the resources, the dialog stays open for another choice.
            if (serverUrls.Count > 0)
                this.DialogResult = DialogResult.OK;
        }

        private void explorer_ResourceSelectedEvent(IExplorerResource resource)
        {
            Choose(new List<IExplorerResource>(new IExplorerResource[] { resource }));
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Choose(explorer.SelectedResources);
        }

        private void localButton_Click(object sender, EventArgs e)
        {
            // Ignore tells the caller to expect no ServerUrls; when the call returns false, the
            // dialog stays open.
            if (FeatureController.AddProjectMonitorFromLocalFile())
                this.DialogResult = DialogResult.Ignore;
        }
    }
}
