using System;
using System.Windows.Forms;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// The LiveProject server account session: the logged-in user and the data manager that
    /// holds what the server told them. CurrentAccount is null while nobody is logged in.
    /// </summary>
    public class UserAccountServer
    {
        public static UserAccountServer CurrentAccount;

        public LPSUser user;
        public DataManagerServerData dataManager;

        public static LPSUser CurrentUser
        {
            get { return CurrentAccount == null ? null : CurrentAccount.user; }
        }

        public static DataManagerServerData CurrentDataManager
        {
            get { return CurrentAccount == null ? null : CurrentAccount.dataManager; }
        }

        public static ServerDataCache Cache
        {
            get
            {
                DataManagerServerData dm = CurrentDataManager;
                return dm == null ? null : dm.Cache;
            }
        }

        /// <summary>
        /// Lets the user change their name, e-mail address and password on the server. A pending
        /// (invited) user must choose a password. Returns true when the server took the change.
        /// </summary>
        public bool Edit()
        {
            if (user == null)
                return false;
            using (UserAccountDialog dialog = new UserAccountDialog(user))
            {
                while (dialog.ShowDialog() == DialogResult.OK)
                {
                    LPSUser changed = dialog.GetUser();
                    LPSReturnStatus R = new LiveProjectServer(user).UpdateUser(changed);
                    if (R.Success)
                    {
                        user.CopyUserFrom(changed);
                        if (user.user_data.user_type == USER_TYPES.PENDING && !string.IsNullOrEmpty(dialog.NewPassword))
                            user.user_data.user_type = USER_TYPES.ACTIVE;
                        return true;
                    }
                    R.ShowErrorMessage(false, false);
                }
            }
            return false;
        }
    }
}
