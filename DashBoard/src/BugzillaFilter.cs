/*
 * Models a saved Bugzilla advanced search and turns it into a buglist.cgi query string. The static
 * arrays list the choices each form field offers, as SearchType pairs of shown text and sent
 * value, and the filter's fields hold the chosen ones. GetURL walks the fields in a fixed order
 * and adds one escaped name=value pair for each criterion that is set, unless a pasted
 * AdvancedSearchURL takes over. Edit works on a copy through BugzillaFilterSetupDialog, copies the
 * result back, then raises BugzillaFilterChangedEvent. Store and Restore write choices by their
 * sent value and look them up again in the same arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using BasicListManagementLibrary;

namespace DashBoard
{
    /// <summary>
    /// A named Bugzilla search: the criteria of Bugzilla's advanced search form, turned into a
    /// buglist.cgi query by GetURL. A search URL pasted from the browser (AdvancedSearchURL)
    /// replaces the criteria. Kept in BugzillaOrganizer's filter list and stored with it as a flat
    /// tagged ArrayList.
    /// </summary>
    public class BugzillaFilter : BasicListManagementObject
    {
        /// <summary>
        /// One choice of a search form list: the text shown and the value sent to Bugzilla. Two
        /// choices with the same value are equal, so a restored choice finds its list entry.
        /// </summary>
        public class SearchType
        {
            /// <summary>
            /// The text shown for the choice; ToString returns it, so a list control displays this.
            /// </summary>
            public readonly string Name;
            /// <summary>
            /// The string put into the query and into stored filters; equality and hash code depend
            /// only on it.
            /// </summary>
            public readonly string Value;

            public SearchType(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public override string ToString()
            {
                return Name;
            }

            public override bool Equals(object obj)
            {
                SearchType other = obj as SearchType;
                // As a result, entries of Email1Types and Email2Types never equal each other,
                // because their values differ by the 1 or 2 suffix.
                return other != null && other.Value == Value;
            }

            public override int GetHashCode()
            {
                return Value.GetHashCode();
            }
        }

        #region Search form choices
        /// <summary>
        /// One array serves the summary, comments, URL and whiteboard fields; the four public
        /// fields below all refer to this same array instance.
        /// </summary>
        private static readonly SearchType[] TextSearchTypes = new SearchType[] {
            new SearchType("contains all of the words/strings", "allwordssubstr"),
            new SearchType("contains any of the words/strings", "anywordssubstr"),
            new SearchType("contains the string", "substring"),
            new SearchType("contains the string (exact case)", "casesubstring"),
            new SearchType("contains all of the words", "allwords"),
            new SearchType("contains any of the words", "anywords"),
            new SearchType("matches the regular expression", "regexp"),
            new SearchType("does not match the regular expression", "notregexp") };

        public static readonly SearchType[] SummarySearchTypes = TextSearchTypes;
        public static readonly SearchType[] CommentsSearchTypes = TextSearchTypes;
        public static readonly SearchType[] URLSearchTypes = TextSearchTypes;
        public static readonly SearchType[] WhiteboardSearchTypes = TextSearchTypes;

        public static readonly SearchType[] KeywordsSearchTypes = new SearchType[] {
            new SearchType("contains all of the keywords", "allwords"),
            new SearchType("contains any of the keywords", "anywords"),
            new SearchType("contains none of the keywords", "nowords") };

        /// <summary>
        /// The value is sent as bug_id_type: anyexact keeps only the listed bug numbers, nowords
        /// excludes them.
        /// </summary>
        public static readonly SearchType[] NumbersSearchTypes = new SearchType[] {
            new SearchType("Only include", "anyexact"),
            new SearchType("Exclude", "nowords") };

        public static readonly SearchType[] EmailSearchTypes = new SearchType[] {
            new SearchType("contains", "substring"),
            new SearchType("is", "exact"),
            new SearchType("matches the regular expression", "regexp"),
            new SearchType("does not match the regular expression", "notregexp") };

        /// <summary>
        /// The values carry the block number, as in emailreporter1 and emailreporter2, so each
        /// email block sends its own role parameters and must be restored from its own array.
        /// </summary>
        public static readonly SearchType[] Email1Types = EmailRoles("1");
        public static readonly SearchType[] Email2Types = EmailRoles("2");

        private static SearchType[] EmailRoles(string n)
        {
            // AddEmail sends each chosen role as this parameter set to 1.
            return new SearchType[] {
                new SearchType("the bug assignee", "emailassigned_to" + n),
                new SearchType("the reporter", "emailreporter" + n),
                new SearchType("the QA contact", "emailqa_contact" + n),
                new SearchType("a CC list member", "emailcc" + n),
                new SearchType("a commenter", "emaillongdesc" + n) };
        }

        /// <summary>
        /// Plain strings are sent to Bugzilla exactly as listed here.
        /// </summary>
        public static readonly string[] StatusTypes = new string[] { "UNCONFIRMED", "NEW", "ASSIGNED", "REOPENED", "RESOLVED", "VERIFIED", "CLOSED" };
        public static readonly string[] ResolutionTypes = new string[] { "FIXED", "INVALID", "WONTFIX", "LATER", "REMIND", "DUPLICATE", "WORKSFORME", "MOVED", "---" };
        public static readonly string[] SeverityTypes = new string[] { "blocker", "critical", "major", "normal", "minor", "trivial", "enhancement" };
        public static readonly string[] PriorityTypes = new string[] { "P1", "P2", "P3", "P4", "P5" };

        /// <summary>
        /// Hardware and OS choices have the same text and value.
        /// </summary>
        public static readonly SearchType[] HardwareTypes = new SearchType[] {
            new SearchType("All", "All"), new SearchType("PC", "PC"), new SearchType("Macintosh", "Macintosh"), new SearchType("Other", "Other") };

        public static readonly SearchType[] OSTypes = new SearchType[] {
            new SearchType("All", "All"), new SearchType("Windows", "Windows"), new SearchType("Mac OS", "Mac OS"),
            new SearchType("Linux", "Linux"), new SearchType("Other", "Other") };

        /// <summary>
        /// The values are the field names sent as chfield; [Bug creation] is sent with its
        /// brackets.
        /// </summary>
        public static readonly SearchType[] ChangeTypes = new SearchType[] {
            new SearchType("[Bug creation]", "[Bug creation]"), new SearchType("Status", "bug_status"),
            new SearchType("Resolution", "resolution"), new SearchType("Assignee", "assigned_to"),
            new SearchType("Priority", "priority"), new SearchType("Severity", "bug_severity"),
            new SearchType("Product", "product"), new SearchType("Component", "component"),
            new SearchType("Version", "version"), new SearchType("Target milestone", "target_milestone"),
            new SearchType("Summary", "short_desc"), new SearchType("Whiteboard", "status_whiteboard"),
            new SearchType("Keywords", "keywords") };
        #endregion

        public delegate void BugzillaFilterChangedEventHandler();

        /// <summary>
        /// Raised after the filter was edited, so the viewers using it load their bugs again.
        /// </summary>
        public event BugzillaFilterChangedEventHandler BugzillaFilterChangedEvent;

        /// <summary>
        /// Shown as the filter's text in lists, since ToString returns it.
        /// </summary>
        public string FilterName = "New filter";
        public string Summary = string.Empty;
        /// <summary>
        /// Each single choice starts at the first entry of its array.
        /// </summary>
        public SearchType SummarySearchType = SummarySearchTypes[0];
        public string Comments = string.Empty;
        public SearchType CommentsSearchType = CommentsSearchTypes[0];
        public string URL = string.Empty;
        public SearchType URLSearchType = URLSearchTypes[0];
        public string Whiteboard = string.Empty;
        public SearchType WhiteboardSearchType = WhiteboardSearchTypes[0];
        public string Keywords = string.Empty;
        public SearchType KeywordsSearchType = KeywordsSearchTypes[0];
        /// <summary>
        /// Multi-choice lists: each entry becomes one repeated parameter, and an empty list sends
        /// none.
        /// </summary>
        public List<string> Product = new List<string>();
        public List<string> Component = new List<string>();
        public List<string> Version = new List<string>();
        public List<string> Target = new List<string>();
        public List<string> Status = new List<string>();
        public List<string> Resolution = new List<string>();
        public List<string> Severity = new List<string>();
        public List<string> Priority = new List<string>();
        public List<SearchType> Hardware = new List<SearchType>();
        public List<SearchType> OS = new List<SearchType>();
        public string Email1 = string.Empty;
        public List<SearchType> Email1Type = new List<SearchType>();
        public SearchType Email1SearchType = EmailSearchTypes[0];
        public string Email2 = string.Empty;
        public List<SearchType> Email2Type = new List<SearchType>();
        public SearchType Email2SearchType = EmailSearchTypes[0];
        /// <summary>
        /// Bug numbers as typed, sent as bug_id.
        /// </summary>
        public string Numbers = string.Empty;
        public SearchType NumbersSearchType = NumbersSearchTypes[0];
        /// <summary>
        /// Zero or less leaves the votes parameter out.
        /// </summary>
        public int Votes;
        /// <summary>
        /// Sent as given; an empty DateTo becomes Now in the query.
        /// </summary>
        public string DateFrom = string.Empty;
        public string DateTo = string.Empty;
        public List<SearchType> ChangeType = new List<SearchType>();
        public string ChangeValue = string.Empty;
        /// <summary>
        /// When not empty, GetURL returns it unchanged and ignores every other criterion.
        /// </summary>
        public string AdvancedSearchURL = string.Empty;

        /// <summary>
        /// A new filter has no criteria set, so GetURL returns only
        /// buglist.cgi?query_format=advanced.
        /// </summary>
        public BugzillaFilter()
        {
        }

        public BugzillaFilter(BugzillaFilter copy)
        {
            CopyFrom(copy);
        }

        private void CopyFrom(BugzillaFilter copy)
        {
            // Copies only the search fields; the subscribers of BugzillaFilterChangedEvent stay
            // with each object.
            FilterName = copy.FilterName;
            Summary = copy.Summary;
            SummarySearchType = copy.SummarySearchType;
            Comments = copy.Comments;
            CommentsSearchType = copy.CommentsSearchType;
            URL = copy.URL;
            URLSearchType = copy.URLSearchType;
            Whiteboard = copy.Whiteboard;
            WhiteboardSearchType = copy.WhiteboardSearchType;
            Keywords = copy.Keywords;
            KeywordsSearchType = copy.KeywordsSearchType;
            // Lists get new List copies, so changes to one filter's lists don't show in the other.
            // Strings and SearchType objects are shared, as their fields can't be changed.
            Product = new List<string>(copy.Product);
            Component = new List<string>(copy.Component);
            Version = new List<string>(copy.Version);
            Target = new List<string>(copy.Target);
            Status = new List<string>(copy.Status);
            Resolution = new List<string>(copy.Resolution);
            Severity = new List<string>(copy.Severity);
            Priority = new List<string>(copy.Priority);
            Hardware = new List<SearchType>(copy.Hardware);
            OS = new List<SearchType>(copy.OS);
            Email1 = copy.Email1;
            Email1Type = new List<SearchType>(copy.Email1Type);
            Email1SearchType = copy.Email1SearchType;
            Email2 = copy.Email2;
            Email2Type = new List<SearchType>(copy.Email2Type);
            Email2SearchType = copy.Email2SearchType;
            Numbers = copy.Numbers;
            NumbersSearchType = copy.NumbersSearchType;
            Votes = copy.Votes;
            DateFrom = copy.DateFrom;
            DateTo = copy.DateTo;
            ChangeType = new List<SearchType>(copy.ChangeType);
            ChangeValue = copy.ChangeValue;
            AdvancedSearchURL = copy.AdvancedSearchURL;
        }

        public override string ToString()
        {
            return FilterName;
        }

        public override BasicListManagementObject Copy()
        {
            // The copy has no listeners, so editing it does not reload viewers of the original.
            return new BugzillaFilter(this);
        }

        /// <summary>
        /// Shows the filter in its setup dialog; on OK it takes the edited criteria and its
        /// listeners are told.
        /// </summary>
        public override bool Edit()
        {
            // The dialog works on a throwaway copy, so a cancelled edit leaves this filter as it
            // was.
            BugzillaFilter edited = BugzillaFilterSetupDialog.Edit(new BugzillaFilter(this));
            if (edited == null)
                return false;
            // Copying back keeps this same object, so the list holding it and the event's
            // subscribers still refer to the edited filter.
            CopyFrom(edited);
            // Raised only after the new criteria are in place, so listeners read the updated
            // query.
            if (BugzillaFilterChangedEvent != null)
                BugzillaFilterChangedEvent();
            return true;
        }

        #region Query
        /// <summary>
        /// The query part of the address of the bug list, relative to the Bugzilla address, e.g.
        /// "buglist.cgi?query_format=advanced&amp;bug_status=NEW&amp;priority=P1".
        /// </summary>
        public string GetURL()
        {
            if (!string.IsNullOrEmpty(AdvancedSearchURL))
                return AdvancedSearchURL;
            StringBuilder url = new StringBuilder("buglist.cgi?query_format=advanced");
            // Each text field adds a _type and value pair when it has text. For example, Summary
            // "crash" with the default type adds &short_desc_type=allwordssubstr&short_desc=crash.
            AddText(url, "short_desc", Summary, SummarySearchType);
            AddText(url, "long_desc", Comments, CommentsSearchType);
            AddText(url, "bug_file_loc", URL, URLSearchType);
            AddText(url, "status_whiteboard", Whiteboard, WhiteboardSearchType);
            AddText(url, "keywords", Keywords, KeywordsSearchType);
            // Each selected entry repeats the parameter: Status NEW and ASSIGNED add
            // &bug_status=NEW&bug_status=ASSIGNED.
            AddValues(url, "product", Product);
            AddValues(url, "component", Component);
            AddValues(url, "version", Version);
            AddValues(url, "target_milestone", Target);
            AddValues(url, "bug_status", Status);
            AddValues(url, "resolution", Resolution);
            AddValues(url, "bug_severity", Severity);
            AddValues(url, "priority", Priority);
            // Hardware and OS choices send their values.
            AddValues(url, "rep_platform", Values(Hardware));
            AddValues(url, "op_sys", Values(OS));
            AddEmail(url, "1", Email1, Email1Type, Email1SearchType);
            AddEmail(url, "2", Email2, Email2Type, Email2SearchType);
            if (!string.IsNullOrEmpty(Numbers))
            {
                Add(url, "bug_id", Numbers);
                // A null choice, as Restore gives for a value not in the array, falls back to the
                // first, Only include.
                Add(url, "bug_id_type", NumbersSearchType != null ? NumbersSearchType.Value : NumbersSearchTypes[0].Value);
            }
            if (Votes > 0)
                Add(url, "votes", Votes.ToString());
            // The change block is sent when either date or any change field is set, and
            // chfieldfrom is sent even when empty. With only the Status change type chosen, this
            // adds &chfieldfrom=&chfieldto=Now&chfield=bug_status.
            if (!string.IsNullOrEmpty(DateFrom) || !string.IsNullOrEmpty(DateTo) || ChangeType.Count > 0)
            {
                Add(url, "chfieldfrom", DateFrom);
                Add(url, "chfieldto", string.IsNullOrEmpty(DateTo) ? "Now" : DateTo);
                AddValues(url, "chfield", Values(ChangeType));
                if (!string.IsNullOrEmpty(ChangeValue))
                    Add(url, "chfieldvalue", ChangeValue);
            }
            return url.ToString();
        }

        private static void Add(StringBuilder url, string name, string value)
        {
            // Only the value is escaped, with Uri.EscapeDataString, so "a b" becomes a%20b; names
            // are fixed identifiers from this class and go in as they are. A null value is sent as
            // empty.
            url.Append('&').Append(name).Append('=').Append(Uri.EscapeDataString(value ?? string.Empty));
        }

        private static void AddText(StringBuilder url, string name, string text, SearchType type)
        {
            // Empty text sends neither the value nor its type.
            if (string.IsNullOrEmpty(text))
                return;
            // A null type falls back to the first text choice, allwordssubstr.
            Add(url, name + "_type", type != null ? type.Value : TextSearchTypes[0].Value);
            Add(url, name, text);
        }

        private static void AddValues(StringBuilder url, string name, List<string> values)
        {
            foreach (string value in values)
                Add(url, name, value);
        }

        private static void AddEmail(StringBuilder url, string n, string email, List<SearchType> roles, SearchType type)
        {
            if (string.IsNullOrEmpty(email))
                return;
            // Every chosen role is sent as its parameter set to 1. For example, roles assignee and
            // reporter in block 1 with text dev give
            // &emailassigned_to1=1&emailreporter1=1&emailtype1=substring&email1=dev. With no
            // roles, only emailtype and email are sent.
            foreach (SearchType role in roles)
                Add(url, role.Value, "1");
            Add(url, "emailtype" + n, type != null ? type.Value : EmailSearchTypes[0].Value);
            Add(url, "email" + n, email);
        }

        private static List<string> Values(List<SearchType> types)
        {
            // Maps choices to their sent values in the same order; used for both queries and
            // Store.
            return types.ConvertAll<string>(delegate(SearchType t) { return t.Value; });
        }
        #endregion

        #region Store and restore
        /// <summary>
        /// Tags are written into the list as these enum values and Restore casts them back, so
        /// members keep their positions and ENDLIST stays at 1000. BASICLISTMANAGEMENTOBJECT marks
        /// where the base class's own stored data begins.
        /// </summary>
        private enum StoreEnumerations
        {
            BASICLISTMANAGEMENTOBJECT, FILTERNAME, SUMMARY, SUMMARYSEARCHTYPE, COMMENTS, COMMENTSSEARCHTYPE, URL, URLSEARCHTYPE,
            WHITEBOARD, WHITEBOARDSEARCHTYPE, KEYWORDS, KEYWORDSSEARCHTYPE, PRODUCT, COMPONENT, VERSION, TARGET, STATUS,
            RESOLUTION, SEVERITY, PRIORITY, HARDWARE, OS, EMAIL1, EMAIL1TYPE, EMAIL1SEARCHTYPE, EMAIL2, EMAIL2TYPE,
            EMAIL2SEARCHTYPE, NUMBERS, NUMBERSSEARCHTYPE, VOTES, DATEFROM, DATETO, CHANGETYPE, CHANGEVALUE,
            ADVANCEDSEARCHURL, ENDLIST = 1000
        }

        /// <summary>
        /// Choices are stored by value and lists as string arrays.
        /// </summary>
        public override void Store(ArrayList AL)
        {
            // The full type name opens the record; Restore checks it before reading anything else.
            AL.Add(GetType().ToString());
            AL.Add(StoreEnumerations.FILTERNAME); AL.Add(FilterName);
            AL.Add(StoreEnumerations.SUMMARY); AL.Add(Summary);
            // Choices are stored as their sent value, or null when no choice is set.
            AL.Add(StoreEnumerations.SUMMARYSEARCHTYPE); AL.Add(Value(SummarySearchType));
            AL.Add(StoreEnumerations.COMMENTS); AL.Add(Comments);
            AL.Add(StoreEnumerations.COMMENTSSEARCHTYPE); AL.Add(Value(CommentsSearchType));
            AL.Add(StoreEnumerations.URL); AL.Add(URL);
            AL.Add(StoreEnumerations.URLSEARCHTYPE); AL.Add(Value(URLSearchType));
            AL.Add(StoreEnumerations.WHITEBOARD); AL.Add(Whiteboard);
            AL.Add(StoreEnumerations.WHITEBOARDSEARCHTYPE); AL.Add(Value(WhiteboardSearchType));
            AL.Add(StoreEnumerations.KEYWORDS); AL.Add(Keywords);
            AL.Add(StoreEnumerations.KEYWORDSSEARCHTYPE); AL.Add(Value(KeywordsSearchType));
            // Lists are stored as arrays copied out with ToArray, so later changes to the filter
            // don't alter stored data.
            AL.Add(StoreEnumerations.PRODUCT); AL.Add(Product.ToArray());
            AL.Add(StoreEnumerations.COMPONENT); AL.Add(Component.ToArray());
            AL.Add(StoreEnumerations.VERSION); AL.Add(Version.ToArray());
            AL.Add(StoreEnumerations.TARGET); AL.Add(Target.ToArray());
            AL.Add(StoreEnumerations.STATUS); AL.Add(Status.ToArray());
            AL.Add(StoreEnumerations.RESOLUTION); AL.Add(Resolution.ToArray());
            AL.Add(StoreEnumerations.SEVERITY); AL.Add(Severity.ToArray());
            AL.Add(StoreEnumerations.PRIORITY); AL.Add(Priority.ToArray());
            // Choice lists are stored as arrays of their values.
            AL.Add(StoreEnumerations.HARDWARE); AL.Add(Values(Hardware).ToArray());
            AL.Add(StoreEnumerations.OS); AL.Add(Values(OS).ToArray());
            AL.Add(StoreEnumerations.EMAIL1); AL.Add(Email1);
            AL.Add(StoreEnumerations.EMAIL1TYPE); AL.Add(Values(Email1Type).ToArray());
            AL.Add(StoreEnumerations.EMAIL1SEARCHTYPE); AL.Add(Value(Email1SearchType));
            AL.Add(StoreEnumerations.EMAIL2); AL.Add(Email2);
            AL.Add(StoreEnumerations.EMAIL2TYPE); AL.Add(Values(Email2Type).ToArray());
            AL.Add(StoreEnumerations.EMAIL2SEARCHTYPE); AL.Add(Value(Email2SearchType));
            AL.Add(StoreEnumerations.NUMBERS); AL.Add(Numbers);
            AL.Add(StoreEnumerations.NUMBERSSEARCHTYPE); AL.Add(Value(NumbersSearchType));
            AL.Add(StoreEnumerations.VOTES); AL.Add(Votes);
            AL.Add(StoreEnumerations.DATEFROM); AL.Add(DateFrom);
            AL.Add(StoreEnumerations.DATETO); AL.Add(DateTo);
            AL.Add(StoreEnumerations.CHANGETYPE); AL.Add(Values(ChangeType).ToArray());
            AL.Add(StoreEnumerations.CHANGEVALUE); AL.Add(ChangeValue);
            AL.Add(StoreEnumerations.ADVANCEDSEARCHURL); AL.Add(AdvancedSearchURL);
            // The base class writes its own data after this tag, and ENDLIST closes the whole
            // record after that.
            AL.Add(StoreEnumerations.BASICLISTMANAGEMENTOBJECT);
            base.Store(AL);
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Returns the index just past the stored filter, or index when the record is not a
        /// filter. A stored choice no longer offered reads back as null (or is left out of its
        /// list).
        /// </summary>
        public override int Restore(ArrayList AL, int index)
        {
            int i = index;
            // Type names must match exactly, so a record stored by a subclass or any other type is
            // not read here.
            if (AL[i++].ToString() != GetType().ToString())
                return index;
            while (true)
            {
                // Each tag is followed by its value; a tag absent from the record leaves that
                // field at its current value.
                switch ((StoreEnumerations)AL[i++])
                {
                    case StoreEnumerations.FILTERNAME: FilterName = (string)AL[i++]; break;
                    case StoreEnumerations.SUMMARY: Summary = (string)AL[i++]; break;
                    // For a null choice, GetURL and AddText later fall back to the first entry of
                    // the array.
                    case StoreEnumerations.SUMMARYSEARCHTYPE: SummarySearchType = Find(SummarySearchTypes, (string)AL[i++]); break;
                    case StoreEnumerations.COMMENTS: Comments = (string)AL[i++]; break;
                    case StoreEnumerations.COMMENTSSEARCHTYPE: CommentsSearchType = Find(CommentsSearchTypes, (string)AL[i++]); break;
                    case StoreEnumerations.URL: URL = (string)AL[i++]; break;
                    case StoreEnumerations.URLSEARCHTYPE: URLSearchType = Find(URLSearchTypes, (string)AL[i++]); break;
                    case StoreEnumerations.WHITEBOARD: Whiteboard = (string)AL[i++]; break;
                    case StoreEnumerations.WHITEBOARDSEARCHTYPE: WhiteboardSearchType = Find(WhiteboardSearchTypes, (string)AL[i++]); break;
                    case StoreEnumerations.KEYWORDS: Keywords = (string)AL[i++]; break;
                    case StoreEnumerations.KEYWORDSSEARCHTYPE: KeywordsSearchType = Find(KeywordsSearchTypes, (string)AL[i++]); break;
                    // The stored array is copied into a new list.
                    case StoreEnumerations.PRODUCT: Product = new List<string>((string[])AL[i++]); break;
                    case StoreEnumerations.COMPONENT: Component = new List<string>((string[])AL[i++]); break;
                    case StoreEnumerations.VERSION: Version = new List<string>((string[])AL[i++]); break;
                    case StoreEnumerations.TARGET: Target = new List<string>((string[])AL[i++]); break;
                    case StoreEnumerations.STATUS: Status = new List<string>((string[])AL[i++]); break;
                    case StoreEnumerations.RESOLUTION: Resolution = new List<string>((string[])AL[i++]); break;
                    case StoreEnumerations.SEVERITY: Severity = new List<string>((string[])AL[i++]); break;
                    case StoreEnumerations.PRIORITY: Priority = new List<string>((string[])AL[i++]); break;
                    // For example, stored values ["PC", "X"] give just the PC choice.
                    case StoreEnumerations.HARDWARE: Hardware = FindAll(HardwareTypes, (string[])AL[i++]); break;
                    case StoreEnumerations.OS: OS = FindAll(OSTypes, (string[])AL[i++]); break;
                    case StoreEnumerations.EMAIL1: Email1 = (string)AL[i++]; break;
                    // Role lists are matched against their own block's array, since their values
                    // end in 1 or 2.
                    case StoreEnumerations.EMAIL1TYPE: Email1Type = FindAll(Email1Types, (string[])AL[i++]); break;
                    case StoreEnumerations.EMAIL1SEARCHTYPE: Email1SearchType = Find(EmailSearchTypes, (string)AL[i++]); break;
                    case StoreEnumerations.EMAIL2: Email2 = (string)AL[i++]; break;
                    case StoreEnumerations.EMAIL2TYPE: Email2Type = FindAll(Email2Types, (string[])AL[i++]); break;
                    case StoreEnumerations.EMAIL2SEARCHTYPE: Email2SearchType = Find(EmailSearchTypes, (string)AL[i++]); break;
                    case StoreEnumerations.NUMBERS: Numbers = (string)AL[i++]; break;
                    case StoreEnumerations.NUMBERSSEARCHTYPE: NumbersSearchType = Find(NumbersSearchTypes, (string)AL[i++]); break;
                    case StoreEnumerations.VOTES: Votes = (int)AL[i++]; break;
                    case StoreEnumerations.DATEFROM: DateFrom = (string)AL[i++]; break;
                    case StoreEnumerations.DATETO: DateTo = (string)AL[i++]; break;
                    case StoreEnumerations.CHANGETYPE: ChangeType = FindAll(ChangeTypes, (string[])AL[i++]); break;
                    case StoreEnumerations.CHANGEVALUE: ChangeValue = (string)AL[i++]; break;
                    case StoreEnumerations.ADVANCEDSEARCHURL: AdvancedSearchURL = (string)AL[i++]; break;
                    // The base class reads its own entries and returns the index after them, where
                    // this loop resumes.
                    case StoreEnumerations.BASICLISTMANAGEMENTOBJECT: i = base.Restore(AL, i); break;
                    // Returns the index just past ENDLIST, where the caller continues.
                    case StoreEnumerations.ENDLIST: return i;
                }
            }
        }

        private static string Value(SearchType type)
        {
            // A missing choice is stored as null and, through Find, restored as null.
            return type != null ? type.Value : null;
        }

        private static SearchType Find(SearchType[] types, string value)
        {
            // Array.Find returns null when no entry has the value, including for a null value.
            return Array.Find(types, delegate(SearchType t) { return t.Value == value; });
        }

        private static List<SearchType> FindAll(SearchType[] types, string[] values)
        {
            List<SearchType> found = new List<SearchType>();
            // Keeps the stored order: ["Linux", "PC"] gives the Linux choice, then PC.
            foreach (string value in values)
            {
                SearchType type = Find(types, value);
                if (type != null)
                    found.Add(type);
            }
            return found;
        }
        #endregion
    }
}
