using System;

using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// A user of a LiveProject server account. Two LPSUser objects are the same user when their
    /// user_id is, so copies can be found in and removed from the cached lists.
    /// </summary>
    [Serializable]
    public class LPSUser
    {
        public ServerUser user_data = new ServerUser();

        public LPSUser()
        {
            user_data.email = string.Empty;
            user_data.password = string.Empty;
        }

        public LPSUser(ServerUser data)
        {
            user_data = data;
        }

        public LPSUser(LPSUser other)
        {
            CopyUserFrom(other);
        }

        public void CopyUserFrom(LPSUser other)
        {
            user_data = other.user_data.Clone();
        }

        /// <summary>
        /// "First M. Last", or the e-mail address when the user has no name.
        /// </summary>
        public string FullName
        {
            get
            {
                string name = string.Join(" ", new string[] { user_data.first_name, string.IsNullOrEmpty(user_data.middle_initial) ? null : user_data.middle_initial + ".", user_data.last_name }).Trim();
                while (name.Contains("  ")) name = name.Replace("  ", " ");
                return name.Length > 0 ? name : user_data.email;
            }
        }

        public override bool Equals(object obj)
        {
            LPSUser other = obj as LPSUser;
            if (other == null) return false;
            if (user_data.user_id == 0 && other.user_data.user_id == 0)
                return string.Equals(user_data.email, other.user_data.email, StringComparison.OrdinalIgnoreCase);
            return user_data.user_id == other.user_data.user_id;
        }

        public override int GetHashCode()
        {
            return user_data.user_id.GetHashCode();
        }

        public override string ToString()
        {
            return FullName;
        }
    }
}
