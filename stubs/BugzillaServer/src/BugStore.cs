// Stand-in for a Bugzilla installation's data (the real web application cannot be had here): the
// users and bugs of the data file, and the matching of a buglist.cgi search against them.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

namespace BugzillaServerStandIn
{
    public class Bug
    {
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
        public List<XmlElement> Comments = new List<XmlElement>();
        public List<XmlElement> Attachments = new List<XmlElement>();

        public string this[string field]
        {
            get
            {
                string value;
                return Fields.TryGetValue(field, out value) ? value : string.Empty;
            }
        }
    }

    public class User
    {
        public string Login, Password, RealName;
        public int ID;
    }

    public class BugStore
    {
        public bool RequireLogin;
        public List<User> Users = new List<User>();
        public List<Bug> Bugs = new List<Bug>();

        public static BugStore Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            BugStore store = new BugStore();
            store.RequireLogin = doc.DocumentElement.GetAttribute("requirelogin") == "true";
            foreach (XmlElement u in doc.DocumentElement.SelectNodes("user"))
            {
                User user = new User();
                user.Login = u.GetAttribute("login");
                user.Password = u.GetAttribute("password");
                user.RealName = u.GetAttribute("realname");
                user.ID = store.Users.Count + 1;
                store.Users.Add(user);
            }
            foreach (XmlElement b in doc.DocumentElement.SelectNodes("bug"))
            {
                Bug bug = new Bug();
                foreach (XmlAttribute a in b.Attributes)
                    bug.Fields[a.Name] = a.Value;
                foreach (XmlElement c in b.SelectNodes("comment"))
                    bug.Comments.Add(c);
                foreach (XmlElement a in b.SelectNodes("attachment"))
                    bug.Attachments.Add(a);
                store.Bugs.Add(bug);
            }
            return store;
        }

        public User FindUser(string login)
        {
            return Users.Find(delegate(User u) { return string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase); });
        }

        public string RealName(string login)
        {
            User user = FindUser(login);
            return user != null ? user.RealName : string.Empty;
        }

        public Bug FindBug(string id)
        {
            return Bugs.Find(delegate(Bug b) { return b["id"] == id; });
        }

        /// <summary>
        /// The bugs matching every criterion of the search, in bug number order.
        /// </summary>
        public List<Bug> Search(NameValueCollection query)
        {
            List<Bug> found = Bugs.FindAll(delegate(Bug bug) { return Matches(bug, query); });
            found.Sort(delegate(Bug a, Bug b) { return int.Parse(a["id"]).CompareTo(int.Parse(b["id"])); });
            return found;
        }

        private static readonly string[] ListFields = { "product", "component", "version", "target_milestone", "bug_status",
            "resolution", "bug_severity", "priority", "rep_platform", "op_sys" };

        private bool Matches(Bug bug, NameValueCollection query)
        {
            foreach (string field in ListFields)
            {
                string[] values = query.GetValues(field);
                if (values == null)
                    continue;
                string value = bug[field];
                if (field == "resolution" && value.Length == 0)
                    value = "---";
                if (Array.IndexOf(values, value) < 0)
                    return false;
            }
            if (!MatchText(bug["short_desc"], query, "short_desc")) return false;
            if (!MatchText(bug["bug_file_loc"], query, "bug_file_loc")) return false;
            if (!MatchText(bug["status_whiteboard"], query, "status_whiteboard")) return false;
            List<string> comments = bug.Comments.ConvertAll<string>(delegate(XmlElement c) { return c.InnerText; });
            if (!MatchText(string.Join("\n", comments.ToArray()), query, "long_desc")) return false;
            if (!MatchKeywords(bug["keywords"], query["keywords"], query["keywords_type"])) return false;
            if (!MatchEmail(bug, query, "1") || !MatchEmail(bug, query, "2")) return false;
            if (!string.IsNullOrEmpty(query["bug_id"]))
            {
                bool listed = Array.IndexOf(Words(query["bug_id"]), bug["id"]) >= 0;
                if (listed == (query["bug_id_type"] == "nowords"))
                    return false;
            }
            int votes;
            if (int.TryParse(query["votes"], out votes) && Number(bug["votes"]) < votes)
                return false;
            return MatchChange(bug, query);
        }

        private static bool MatchText(string text, NameValueCollection query, string field)
        {
            string pattern = query[field];
            if (string.IsNullOrEmpty(pattern))
                return true;
            return MatchText(text, pattern, query[field + "_type"] ?? "allwordssubstr");
        }

        public static bool MatchText(string text, string pattern, string type)
        {
            string lower = text.ToLowerInvariant();
            string[] words = Words(pattern.ToLowerInvariant());
            switch (type)
            {
                case "substring": return lower.Contains(pattern.ToLowerInvariant());
                case "casesubstring": return text.Contains(pattern);
                case "anywordssubstr": return Array.Exists(words, delegate(string w) { return lower.Contains(w); });
                case "allwords": return Array.TrueForAll(words, delegate(string w) { return Regex.IsMatch(lower, @"\b" + Regex.Escape(w) + @"\b"); });
                case "anywords": return Array.Exists(words, delegate(string w) { return Regex.IsMatch(lower, @"\b" + Regex.Escape(w) + @"\b"); });
                case "regexp": return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase);
                case "notregexp": return !Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase);
                default: return Array.TrueForAll(words, delegate(string w) { return lower.Contains(w); });
            }
        }

        private static bool MatchKeywords(string keywords, string wanted, string type)
        {
            if (string.IsNullOrEmpty(wanted))
                return true;
            string[] have = Words(keywords.ToLowerInvariant());
            string[] want = Words(wanted.ToLowerInvariant());
            Predicate<string> has = delegate(string w) { return Array.IndexOf(have, w) >= 0; };
            switch (type)
            {
                case "anywords": return Array.Exists(want, has);
                case "nowords": return !Array.Exists(want, has);
                default: return Array.TrueForAll(want, has);
            }
        }

        /// <summary>
        /// The address must match in one of the chosen roles (any role when none is chosen).
        /// </summary>
        private static bool MatchEmail(Bug bug, NameValueCollection query, string n)
        {
            string email = query["email" + n];
            if (string.IsNullOrEmpty(email))
                return true;
            string type = query["emailtype" + n] ?? "substring";
            List<string> addresses = new List<string>();
            bool anyRole = true;
            foreach (string role in new string[] { "assigned_to", "reporter", "qa_contact", "cc", "longdesc" })
            {
                if (query["email" + role + n] != "1")
                    continue;
                anyRole = false;
                addresses.AddRange(RoleAddresses(bug, role));
            }
            if (anyRole)
            {
                foreach (string role in new string[] { "assigned_to", "reporter", "qa_contact", "cc", "longdesc" })
                    addresses.AddRange(RoleAddresses(bug, role));
            }
            return addresses.Exists(delegate(string a)
            {
                switch (type)
                {
                    case "exact": return string.Equals(a, email, StringComparison.OrdinalIgnoreCase);
                    case "regexp": return Regex.IsMatch(a, email, RegexOptions.IgnoreCase);
                    case "notregexp": return !Regex.IsMatch(a, email, RegexOptions.IgnoreCase);
                    default: return a.ToLowerInvariant().Contains(email.ToLowerInvariant());
                }
            });
        }

        private static IEnumerable<string> RoleAddresses(Bug bug, string role)
        {
            if (role == "longdesc")
                return bug.Comments.ConvertAll<string>(delegate(XmlElement c) { return c.GetAttribute("who"); });
            return Words(bug[role]);
        }

        /// <summary>
        /// Bugs changed (or, for "[Bug creation]", created) between chfieldfrom and chfieldto;
        /// with chfieldvalue, one of the chosen fields must now hold that value.
        /// </summary>
        private static bool MatchChange(Bug bug, NameValueCollection query)
        {
            string from = query["chfieldfrom"], to = query["chfieldto"];
            string[] fields = query.GetValues("chfield") ?? new string[0];
            if (string.IsNullOrEmpty(from) && (string.IsNullOrEmpty(to) || to == "Now") && fields.Length == 0)
                return true;
            DateTime date;
            string stamp = Array.IndexOf(fields, "[Bug creation]") >= 0 ? bug["opendate"] : bug["changeddate"];
            if (!DateTime.TryParse(stamp, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return false;
            if (!string.IsNullOrEmpty(from) && date < ParseDate(from, DateTime.MinValue))
                return false;
            if (!string.IsNullOrEmpty(to) && date > ParseDate(to, DateTime.MaxValue))
                return false;
            string value = query["chfieldvalue"];
            if (!string.IsNullOrEmpty(value))
                return Array.Exists(fields, delegate(string f) { return bug[f] == value; });
            return true;
        }

        /// <summary>
        /// "2024-01-31", "Now", or relative to today like "-2w" (h, d, w, m, y).
        /// </summary>
        public static DateTime ParseDate(string text, DateTime fallback)
        {
            if (text == "Now")
                return DateTime.Now;
            Match relative = Regex.Match(text, @"^-?(\d+)([hdwmy])$");
            if (relative.Success)
            {
                int n = int.Parse(relative.Groups[1].Value);
                switch (relative.Groups[2].Value)
                {
                    case "h": return DateTime.Now.AddHours(-n);
                    case "d": return DateTime.Today.AddDays(-n);
                    case "w": return DateTime.Today.AddDays(-7 * n);
                    case "m": return DateTime.Today.AddMonths(-n);
                    default: return DateTime.Today.AddYears(-n);
                }
            }
            DateTime date;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date.TimeOfDay == TimeSpan.Zero && fallback == DateTime.MaxValue ? date.AddDays(1).AddTicks(-1) : date;
            return fallback;
        }

        private static string[] Words(string text)
        {
            return (text ?? string.Empty).Split(new char[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static double Number(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// A column of the bug list as Bugzilla names it.
        /// </summary>
        public string Column(Bug bug, string column)
        {
            switch (column)
            {
                case "short_short_desc":
                    string summary = bug["short_desc"];
                    return summary.Length > 60 ? summary.Substring(0, 57) + "..." : summary;
                case "assigned_to_realname": return RealName(bug["assigned_to"]);
                case "reporter_realname": return RealName(bug["reporter"]);
                case "qa_contact_realname": return RealName(bug["qa_contact"]);
                case "percentage_complete":
                    double actual = Number(bug["actual_time"]), remaining = Number(bug["remaining_time"]);
                    return actual + remaining > 0 ? ((int)(100 * actual / (actual + remaining))).ToString() : "0";
                default: return bug[column];
            }
        }
    }
}
