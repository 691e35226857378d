using System;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// A user's part in a server resource: manager or not, reading or writing.
    /// </summary>
    [Serializable]
    public class LPSParticipant
    {
        public ServerParticipant participant_data = new ServerParticipant();

        public LPSParticipant()
        {
        }

        public LPSParticipant(ServerParticipant data)
        {
            participant_data = data;
        }
    }
}
