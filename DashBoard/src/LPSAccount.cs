using System;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// The LiveProject server account the user belongs to: its licence counts and defaults.
    /// </summary>
    [Serializable]
    public class LPSAccount
    {
        public ServerAccount account_data = new ServerAccount();

        public LPSAccount()
        {
        }

        public LPSAccount(ServerAccount data)
        {
            account_data = data;
        }
    }
}
