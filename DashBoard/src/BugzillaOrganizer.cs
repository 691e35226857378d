using System.Collections;

using BasicListManagementLibrary;

namespace DashBoard
{
    /// <summary>
    /// Holds the program-wide lists of Bugzilla accounts and filters. Built-in filters are created
    /// while the filter list is empty; there are no built-in accounts. Store and Restore write and
    /// read both lists through a flat ArrayList (Settings.BugzillaOrganizer).
    /// </summary>
    public class BugzillaOrganizer
    {
        private enum StoreEnumerations
        {
            BUGZILLAACCOUNT,
            BUGZILLAFILTER,
            ENDLIST = 1000,
        }

        public static ArrayList Accounts
        {
            get { return accounts; }
        }
        private static ArrayList accounts = new ArrayList();

        public static ArrayList Filters
        {
            get
            {
                AddAllDefaults();
                return filters;
            }
        }
        private static ArrayList filters = new ArrayList();

        /// <summary>
        /// All state is static; an instance is needed only to call Store and Restore.
        /// </summary>
        public BugzillaOrganizer()
        {
        }

        /// <summary>
        /// Builds the built-in filters once; any existing filter stops it.
        /// </summary>
        public static void AddAllDefaults()
        {
            if (filters.Count > 0)
                return;

            BugzillaFilter openBugs = new BugzillaFilter();
            openBugs.FilterName = "Open bugs";
            openBugs.Status.AddRange(new string[] { "UNCONFIRMED", "NEW", "ASSIGNED", "REOPENED" });
            filters.Add(openBugs);

            BugzillaFilter resolvedBugs = new BugzillaFilter();
            resolvedBugs.FilterName = "Resolved bugs";
            resolvedBugs.Status.AddRange(new string[] { "RESOLVED", "VERIFIED", "CLOSED" });
            filters.Add(resolvedBugs);
        }

        /// <summary>
        /// Lets the user manage the accounts (the dialog stores and saves them when it closes) and
        /// returns the account left highlighted.
        /// </summary>
        public static BugzillaAccount SetupAccounts()
        {
            using (BugzillaAccountManagementDialog dlg = new BugzillaAccountManagementDialog(Accounts))
            {
                dlg.ShowDialog();
                return (BugzillaAccount)dlg.GetHighlighted();
            }
        }

        /// <summary>
        /// Lets the user manage the filters, stores and saves them, and returns the filter left
        /// highlighted.
        /// </summary>
        public static BugzillaFilter SetupFilters()
        {
            BugzillaFilter highlighted;
            using (BasicListManagementDialog dlg = new BasicListManagementDialog(Filters, typeof(BugzillaFilter), "Bugzilla filters", "filter"))
            {
                dlg.ShowDialog();
                highlighted = (BugzillaFilter)dlg.GetHighlighted();
            }
            if (DashboardOrganiserForm.Instance != null)
            {
                DashboardController.Instance.StoreBugzillaOrganizer();
                DashboardController.SaveSettings();
            }
            return highlighted;
        }

        /// <summary>
        /// The account with this UniqueID, or null when it was deleted.
        /// </summary>
        public static BugzillaAccount GetAccount(int uniqueID)
        {
            foreach (BugzillaAccount account in accounts)
            {
                if (account.UniqueID == uniqueID)
                    return account;
            }
            return null;
        }

        /// <summary>
        /// The filter with this UniqueID, or null when it was deleted.
        /// </summary>
        public static BugzillaFilter GetFilter(int uniqueID)
        {
            foreach (BugzillaFilter filter in Filters)
            {
                if (filter.UniqueID == uniqueID)
                    return filter;
            }
            return null;
        }

        /// <summary>
        /// Writes the type name, then each account and filter preceded by its tag, then ENDLIST.
        /// </summary>
        public void Store(ArrayList AL)
        {
            AL.Add(GetType().ToString());
            foreach (BugzillaAccount account in Accounts)
            {
                AL.Add(StoreEnumerations.BUGZILLAACCOUNT);
                account.Store(AL);
            }
            foreach (BugzillaFilter filter in Filters)
            {
                AL.Add(StoreEnumerations.BUGZILLAFILTER);
                filter.Store(AL);
            }
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Reads back a list written by Store and appends each entry to its list. A list that is
        /// not an organizer's leaves everything as it was.
        /// </summary>
        public void Restore(ArrayList AL)
        {
            int start = 0;
            if (AL.Count == 0 || AL[start++].ToString() != GetType().ToString())
                return;
            do
            {
                switch ((StoreEnumerations)AL[start++])
                {
                    case StoreEnumerations.ENDLIST:
                        AddAllDefaults();
                        return;
                    case StoreEnumerations.BUGZILLAACCOUNT:
                        BugzillaAccount account = new BugzillaAccount();
                        start = account.Restore(AL, start);
                        accounts.Add(account);
                        break;
                    case StoreEnumerations.BUGZILLAFILTER:
                        BugzillaFilter filter = new BugzillaFilter();
                        start = filter.Restore(AL, start);
                        filters.Add(filter);
                        break;
                }
            } while (true);
        }
    }
}
