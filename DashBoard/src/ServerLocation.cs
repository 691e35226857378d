using System;

namespace DashBoard
{
    /// <summary>
    /// Where a LiveProject server is: its service and registration URLs, and the HTTP user name
    /// and password when the site asks for them.
    /// </summary>
    [Serializable]
    public class ServerLocation
    {
        public string Name = string.Empty;
        public string LiveProjectServerURL = string.Empty;
        public string LiveProjectServiceEntranceURL = string.Empty;
        public bool CredentialsNeeded = false;
        public string Username = string.Empty;
        public string Password = string.Empty;
        public bool isEditable = true;
        public bool AllowDeletion = true;

        public override string ToString()
        {
            return Name;
        }
    }
}
