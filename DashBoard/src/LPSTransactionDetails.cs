using System;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// One property change of a suggestion.
    /// </summary>
    [Serializable]
    public class LPSTransactionDetails
    {
        public ServerTransactionDetail transaction_data = new ServerTransactionDetail();

        public LPSTransactionDetails()
        {
        }

        public LPSTransactionDetails(ServerTransactionDetail detail)
        {
            transaction_data = detail;
        }

        /// <summary>
        /// A copy that the server will take as a new detail.
        /// </summary>
        public static ServerTransactionDetail CloneDetail(ServerTransactionDetail detail)
        {
            ServerTransactionDetail copy = detail.Clone();
            copy.transaction_project_detail_id = 0;
            copy.tag = null;
            return copy;
        }
    }
}
