using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

using ObraRo;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// The users who have logged in to the LiveProject server on this computer, so they can log
    /// in offline when the server cannot be reached. Passwords are kept only as salted hashes; an
    /// offline login is allowed for OfflineDays after the last one on the server.
    /// </summary>
    public class UserLoginCache
    {
        private const string FileName = "UserLoginCache.xml";
        public const int OfflineDays = 30;

        public class CachedUser
        {
            public ServerUser User;
            public string Salt;
            public string PasswordHash;
            public DateTime LastServerLogin;
        }

        private static UserLoginCache instance;
        public List<CachedUser> Users = new List<CachedUser>();

        public static UserLoginCache Instance
        {
            get
            {
                if (instance == null)
                    instance = new UserLoginCache();
                return instance;
            }
            set { instance = value; }
        }

        [XmlIgnore]
        public int UserCount
        {
            get { return Users.Count; }
        }

        /// <summary>
        /// Reads the cache of this computer's user into cache (a new one when there is none).
        /// </summary>
        public static void Deserialize(ref UserLoginCache cache)
        {
            cache = null;
            try
            {
                using (FileStream file = IOServices.GetIsolatedStorageFile(FileName))
                {
                    if (file.Length > 0)
                        cache = (UserLoginCache)new XmlSerializer(typeof(UserLoginCache)).Deserialize(file);
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            if (cache == null)
                cache = new UserLoginCache();
        }

        private void Serialize()
        {
            try
            {
                using (FileStream file = IOServices.GetIsolatedStorageFile(FileName))
                {
                    file.SetLength(0);
                    new XmlSerializer(typeof(UserLoginCache)).Serialize(file, this);
                }
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
        }

        private static string Hash(string salt, string password)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + password)));
        }

        private CachedUser Find(string email)
        {
            return Users.Find(delegate(CachedUser c) { return string.Equals(c.User.email, email, StringComparison.OrdinalIgnoreCase); });
        }

        /// <summary>
        /// Remembers a user who has just logged in on the server.
        /// </summary>
        public void AddUser(LPSUser user)
        {
            if (user == null || string.IsNullOrEmpty(user.user_data.email))
                return;
            CachedUser cached = Find(user.user_data.email);
            if (cached == null)
            {
                cached = new CachedUser();
                Users.Add(cached);
            }
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            cached.Salt = Convert.ToBase64String(salt);
            cached.PasswordHash = Hash(cached.Salt, user.user_data.password);
            cached.User = user.user_data.Clone();
            cached.User.password = null;
            cached.LastServerLogin = DateTime.UtcNow;
            Serialize();
        }

        /// <summary>
        /// Forgets a user whose e-mail and password the server refused.
        /// </summary>
        public void RemoveUser(string email, string password)
        {
            CachedUser cached = Find(email);
            if (cached != null && cached.PasswordHash == Hash(cached.Salt, password))
            {
                Users.Remove(cached);
                Serialize();
            }
        }

        /// <summary>
        /// The cached user for an offline login, or null. offlineLoginWarning tells that an offline
        /// login can be offered (users are cached); exists that the e-mail and password are known
        /// but the last login on the server is too long ago.
        /// </summary>
        public LPSUser GetUser(string email, string password, ref bool offlineLoginWarning, ref bool exists)
        {
            offlineLoginWarning = Users.Count > 0;
            CachedUser cached = Find(email);
            if (cached == null || cached.PasswordHash != Hash(cached.Salt, password ?? string.Empty))
            {
                exists = false;
                return null;
            }
            exists = true;
            if (cached.LastServerLogin.AddDays(OfflineDays) < DateTime.UtcNow)
                return null;
            LPSUser user = new LPSUser(cached.User.Clone());
            user.user_data.password = password;
            return user;
        }
    }
}
