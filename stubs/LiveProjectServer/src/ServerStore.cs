// Stand-in for the LiveProject collaboration server's database: one account with its users,
// administrators (roots), shared files and folders (resources), participants, change suggestions
// (transactions) with their notes, and the file contents with every published revision. It lives
// in a data folder: store.xml plus files/<resource id>.<revision>, and an outbox/ folder that
// receives the mails the server would send (invitations, new passwords).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DashBoard.net.liveprojectserver;

namespace LiveProjectServerStandIn
{
    [XmlType(Namespace = SoapEndpoint.ServiceNamespace)]
    public class StoredUser
    {
        public ServerUser User;
        public bool Root;
    }

    [XmlType(Namespace = SoapEndpoint.ServiceNamespace)]
    public class StoredFile
    {
        [XmlAttribute] public uint resource_id;
        [XmlAttribute] public long revision;
        /// <summary>Only in a seed file: the content of the revision as text.</summary>
        public string Text;
    }

    [XmlRoot("ServerStore", Namespace = SoapEndpoint.ServiceNamespace)]
    public class ServerStore
    {
        public ServerAccount Account = new ServerAccount();
        public ACCOUNT_TYPES AccountType;
        public List<StoredUser> Users = new List<StoredUser>();
        public List<ServerResource> Resources = new List<ServerResource>();
        public List<ServerParticipant> Participants = new List<ServerParticipant>();
        public List<ServerTransaction> Transactions = new List<ServerTransaction>();
        public List<LogEntry> Log = new List<LogEntry>();
        /// <summary>Resource id of each log entry, index for index.</summary>
        public List<uint> LogResources = new List<uint>();
        public List<StoredFile> Files = new List<StoredFile>();
        public uint NextId = 1;

        [XmlIgnore] public string Folder;

        public uint NewId()
        {
            return NextId++;
        }

        public static ServerStore Open(string folder, string seedFile)
        {
            Directory.CreateDirectory(Path.Combine(folder, "files"));
            Directory.CreateDirectory(Path.Combine(folder, "outbox"));
            string storeFile = Path.Combine(folder, "store.xml");
            ServerStore store;
            XmlSerializer serializer = new XmlSerializer(typeof(ServerStore));
            bool seeded = !File.Exists(storeFile);
            using (Stream s = File.OpenRead(seeded ? seedFile : storeFile))
                store = (ServerStore)serializer.Deserialize(s);
            store.Folder = folder;
            if (seeded)
            {
                foreach (StoredFile f in store.Files)
                {
                    if (f.Text == null) continue;
                    File.WriteAllText(store.FilePath(f.resource_id, f.revision), f.Text);
                    f.Text = null;
                    ServerResource r = store.FindResource(f.resource_id);
                    if (r != null && r.revision == f.revision)
                        r.file_size = new FileInfo(store.FilePath(f.resource_id, f.revision)).Length;
                }
                store.Save();
            }
            return store;
        }

        public void Save()
        {
            string storeFile = Path.Combine(Folder, "store.xml");
            using (Stream s = File.Create(storeFile + ".new"))
                new XmlSerializer(typeof(ServerStore)).Serialize(s, this);
            if (File.Exists(storeFile)) File.Delete(storeFile);
            File.Move(storeFile + ".new", storeFile);
        }

        public string FilePath(uint resourceId, long revision)
        {
            return Path.Combine(Folder, "files", resourceId + "." + revision);
        }

        /// <summary>Writes a mail the server would send into the outbox folder.</summary>
        public void Mail(string to, string subject, string body)
        {
            string name = DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + to + ".txt";
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            File.WriteAllText(Path.Combine(Folder, "outbox", name), "To: " + to + "\nSubject: " + subject + "\n\n" + body + "\n");
            Console.WriteLine("mail to " + to + ": " + subject);
        }

        public StoredUser FindUser(string email)
        {
            return Users.Find(u => string.Equals(u.User.email, email, StringComparison.OrdinalIgnoreCase));
        }

        public StoredUser FindUser(uint id)
        {
            return Users.Find(u => u.User.user_id == id);
        }

        public ServerResource FindResource(uint id)
        {
            return Resources.Find(r => r.resource_id == id);
        }

        public ServerParticipant FindParticipant(uint resourceId, uint userId)
        {
            return Participants.Find(p => p.resource_id == resourceId && p.user_id == userId);
        }

        public ServerTransaction FindTransaction(uint id)
        {
            return Transactions.Find(t => t.transaction_id == id);
        }

        /// <summary>A folder's path followed by the name: "Projects/Plan.xml".</summary>
        public string PathOf(ServerResource resource)
        {
            ServerResource parent = resource.parent_resource == 0 ? null : FindResource(resource.parent_resource);
            if (parent == null || parent == resource)
                return resource.resource_name;
            return PathOf(parent) + "/" + resource.resource_name;
        }

        public List<ServerResource> Descendants(ServerResource resource)
        {
            List<ServerResource> all = new List<ServerResource>();
            foreach (ServerResource child in Resources.FindAll(r => r.parent_resource == resource.resource_id && r != resource))
            {
                all.Add(child);
                all.AddRange(Descendants(child));
            }
            return all;
        }
    }
}
