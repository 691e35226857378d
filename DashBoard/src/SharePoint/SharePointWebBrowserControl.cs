/*
 * Keeps one browser tab per site listed by the shared DataManagerSharePointData organizer. It
 * holds the sites, their browsers and the tab pages in three parallel lists that stay aligned by
 * index. The constructor subscribes to the data manager's modified and refresh events and builds
 * the first tabs. Each handler moves itself onto the UI thread and calls refresh, which drops tabs
 * whose site has gone and adds tabs for new sites. Disposal unsubscribes from the singleton.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SharePointLibrary;

using MileMex.WebBrowser;
using MelnoTia.Windows.PInvokes;

namespace DashBoard.SharePoint
{
    /// <summary>
    /// This control shows each known SharePoint site in its own web browser tab.
    /// </summary>
    public partial class SharePointWebBrowserControl : UserControl
    {
        /// <summary>
        /// sites[i], browsers[i] and tabControl1.TabPages[i] always describe the same site, because
        /// refresh removes and appends at matching positions in all three.
        /// </summary>
        private List<SharePointSite> sites = new List<SharePointSite>();
        private List<WebBrowserPlus> browsers = new List<WebBrowserPlus>();

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="SharePointWebBrowserControl"/> class.
		/// </summary>
        public SharePointWebBrowserControl()
        {
            InitializeComponent();

            // These events come from a shared singleton and may arrive off the UI thread, which is
            // why each handler checks InvokeRequired. Under Mono InvokeRequired stays true once the
            // window is gone (a closed main window), so the handle is checked too.
            DataManagerSharePointData.Instance.DMDataModifiedEvent += new DataManagerBase.DMDataModifiedEventHandler(OnSharePointDataModifiedEvent);
            DataManagerSharePointData.Instance.SharePointDataRefreshStartedEvent += new DataManagerSharePointData.SharePointDataRefreshStartedEventHandler(OnSharePointRefreshStartedEvent);
            DataManagerSharePointData.Instance.SharePointDataRefreshCompletedEvent += new DataManagerSharePointData.SharePointDataRefreshCompletedEventHandler(OnSharePointRefreshCompletedEvent);
            this.Disposed += new EventHandler(OnControlDisposed);

            // Reading this.Handle inside refresh creates the window handle if it does not exist
            // yet, so the first build also gives the cross-thread checks a handle.
            refresh();
        }
        #endregion

        #region Private Methods
        private void refresh()
        {
            // Paired with the SetRedraw(true) call at the end of the method; both must stay so any
            // new early return has to restore it.
            Win32.SetRedraw(this.Handle, false);

            // remove all tabs that are no longer valid
            int i = 0;
            // i only moves forward when a site is kept. With sites A, B, C and B gone, B is
            // removed at 1, and C shifts to 1 and is checked next.
            while(i < sites.Count)
            {
                // Contains relies on SharePointSite equality to decide whether a shown site still
                // exists.
                if(DataManagerSharePointData.Instance.Organizer.Sites.Contains(sites[i]) == false)
                {
                    sites.RemoveAt(i);
                    browsers.RemoveAt(i);
                    tabControl1.TabPages.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            // add new tabs
            foreach(SharePointSite site in DataManagerSharePointData.Instance.Organizer.Sites)
            {
                // Sites already shown are left alone, so their browser keeps its current page.
                if(sites.Contains(site) == false)
                {
                    WebBrowserPlus browser = new WebBrowserPlus();
                    browser.Navigate(site.Root.Url, true);
                    browser.Credentials = site.Credentials;

                    sites.Add(site);
                    browsers.Add(browser);

                    TabPage tabPage = new TabPage(site.Root.Name);
                    tabPage.Controls.Add(browser);
                    browser.Dock = DockStyle.Fill;

                    // Appended last, like the site and browser, so its index matches theirs.
                    tabControl1.TabPages.Add(tabPage);
                }
            }

            Win32.SetRedraw(this.Handle, true);
        }

        /// <summary>
        /// Off the UI thread with a handle, the same call is re-posted through BeginInvoke and this
        /// call returns. With no handle yet, it falls through and runs on the calling thread. On
        /// the UI thread a disposed control is skipped.
        /// </summary>
        private void OnSharePointDataModifiedEvent(DataEncapsulator source)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                this.BeginInvoke(new DataManagerBase.DMDataModifiedEventHandler(OnSharePointDataModifiedEvent), new object[] { source });
                return;
            }
            if (this.IsDisposed)
            {
                return;
            }
            refresh();
        }

        private void OnSharePointRefreshStartedEvent(DataManagerSharePointData sender, SharePointOrganizer.SharePointDataType types)
        {
            // Continues only when types contains the SharePointAsset or the SharePointAssetField
            // flag; a refresh of any other data types is ignored.
            if ((types & SharePointOrganizer.SharePointDataType.SharePointAsset) != SharePointOrganizer.SharePointDataType.SharePointAsset && (types & SharePointOrganizer.SharePointDataType.SharePointAssetField) != SharePointOrganizer.SharePointDataType.SharePointAssetField)
                return;
            if (InvokeRequired && IsHandleCreated)
            {
                this.BeginInvoke(new DataManagerSharePointData.SharePointDataRefreshStartedEventHandler(OnSharePointRefreshStartedEvent), new object[] { sender, types });
                return;
            }
            if (this.IsDisposed)
            {
            }
        }

        /// <summary>
        /// Each removal builds a new delegate, which still matches the one added because delegates
        /// compare equal on method and target. This stops the singleton from keeping and calling
        /// this control after disposal.
        /// </summary>
        private void OnControlDisposed(object sender, EventArgs e)
        {
            DataManagerSharePointData.Instance.DMDataModifiedEvent -= new DataManagerBase.DMDataModifiedEventHandler(OnSharePointDataModifiedEvent);
            DataManagerSharePointData.Instance.SharePointDataRefreshStartedEvent -= new DataManagerSharePointData.SharePointDataRefreshStartedEventHandler(OnSharePointRefreshStartedEvent);
            DataManagerSharePointData.Instance.SharePointDataRefreshCompletedEvent -= new DataManagerSharePointData.SharePointDataRefreshCompletedEventHandler(OnSharePointRefreshCompletedEvent);
        }

        private void RefreshSharePoint_CancelClicked(object sender, EventArgs e)
        {
            DataManagerSharePointData.Instance.CancelRefresh();
        }

        private void OnSharePointRefreshCompletedEvent(DataManagerSharePointData sender, SharePointReturnStatus result, SharePointOrganizer.SharePointDataType types)
        {
            // The same filter as the started handler. When one of the two flags is set, the tabs
            // are rebuilt once the refresh finishes.
            if ((types & SharePointOrganizer.SharePointDataType.SharePointAsset) != SharePointOrganizer.SharePointDataType.SharePointAsset && (types & SharePointOrganizer.SharePointDataType.SharePointAssetField) != SharePointOrganizer.SharePointDataType.SharePointAssetField)
                return;
            if (InvokeRequired && IsHandleCreated)
            {
                this.BeginInvoke(new DataManagerSharePointData.SharePointDataRefreshCompletedEventHandler(OnSharePointRefreshCompletedEvent), new object[] { sender, result, types });
                return;
            }
            if (this.IsDisposed)
            {
                return;
            }
            refresh();            
        }
        #endregion
    }
}
