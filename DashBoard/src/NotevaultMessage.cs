using System;
using System.Xml.Serialization;

namespace DashBoard
{
    /// <summary>
    /// A note someone sent with a suggestion on a server project the user manages, as the
    /// NoteVault tab lists it. DMP is the project's viewer data while the project is open.
    /// </summary>
    public class NotevaultMessage
    {
        public uint NoteId;
        public uint UserId;
        public uint ResourceId;
        public string ResourceName = string.Empty;
        public string ProjectName = string.Empty;
        public DateTime Sent;
        public string Message = string.Empty;
        public bool Archived;

        [XmlIgnore]
        public DataManagerProject DMP
        {
            get
            {
                ServerDataCache cache = UserAccountServer.Cache;
                LPSResource resource = cache == null ? null : cache.GetResource(ResourceId);
                if (resource == null)
                    return null;
                return DataManagerBase.GetActiveDMByURI(new ServerURL(resource).ServerUrlDescriptor) as DataManagerProject;
            }
        }
    }
}
