using System;

namespace DashBoard
{
    /// <summary>
    /// The address of a file on the LiveProject server as the viewers and data managers know it:
    /// server://&lt;resource id&gt;/&lt;path on the server&gt;, e.g. server://11/Projects/Plan.xml. The
    /// path keeps the file's extension, which tells the readers its format.
    /// </summary>
    public class ServerURL
    {
        private const string Prefix = "server://";

        private uint resourceID;
        private string serverUrlDescriptor;

        public ServerURL(string uri)
        {
            serverUrlDescriptor = uri;
            if (!IsServerResource(uri))
                throw new ArgumentException("Not a server file: " + uri);
            string rest = uri.Substring(Prefix.Length);
            int slash = rest.IndexOf('/');
            resourceID = uint.Parse(slash < 0 ? rest : rest.Substring(0, slash));
        }

        public ServerURL(LPSResource resource)
        {
            resourceID = resource.resource_data.resource_id;
            string path = resource.resource_data.file_location;
            if (string.IsNullOrEmpty(path))
                path = resource.resource_data.resource_name;
            serverUrlDescriptor = Prefix + resourceID + "/" + (path ?? string.Empty).Replace('\\', '/').TrimStart('/');
        }

        public uint ResourceID
        {
            get { return resourceID; }
        }

        public string ServerUrlDescriptor
        {
            get { return serverUrlDescriptor; }
        }

        /// <summary>
        /// uri is a server file's address: server:// followed by a resource id.
        /// </summary>
        public static bool IsServerResource(string uri)
        {
            if (uri == null || !uri.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase))
                return false;
            string rest = uri.Substring(Prefix.Length);
            int slash = rest.IndexOf('/');
            uint id;
            return uint.TryParse(slash < 0 ? rest : rest.Substring(0, slash), out id);
        }

        public override string ToString()
        {
            return serverUrlDescriptor;
        }
    }
}
