using System;
using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// Watches the files on the LiveProject server while a user is logged in: a file changed or
    /// added by someone else is marked as changed (the explorer shows it in bold), and viewers
    /// showing it load the new version.
    /// </summary>
    public class ServerResourceWatcher
    {
        private DataManagerServerData watched;

        public ServerResourceWatcher()
        {
            AccountLogin.LoginEvent += new AccountLogin.LoginDelegate(AccountLogin_LoginEvent);
            AccountLogin.PreLogoutEvent += new AccountLogin.LogoutDelegate(AccountLogin_PreLogoutEvent);
        }

        private void AccountLogin_LoginEvent()
        {
            AccountLogin_PreLogoutEvent();
            watched = UserAccountServer.CurrentDataManager;
            if (watched != null)
                watched.ChangedResourcesReceivedEvent += new DataManagerServerData.ChangedResourcesReceivedEventHandler(ChangedResourcesReceived);
        }

        private void AccountLogin_PreLogoutEvent()
        {
            if (watched != null)
                watched.ChangedResourcesReceivedEvent -= new DataManagerServerData.ChangedResourcesReceivedEventHandler(ChangedResourcesReceived);
            watched = null;
        }

        private void ChangedResourcesReceived(DataEncapsulator source, List<LPSResource> changedResources)
        {
            foreach (LPSResource resource in changedResources)
            {
                resource.IsChanged = true;
                if (resource.resource_data.resource_type != net.liveprojectserver.RESOURCE_TYPES.FILE)
                    continue;
                DataManagerBase dm = DataManagerBase.GetActiveDMByURI(new ServerURL(resource).ServerUrlDescriptor);
                if (dm != null)
                    dm.RefreshAsync(this, true, null);
            }
        }
    }
}
