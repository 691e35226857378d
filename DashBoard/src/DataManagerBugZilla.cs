using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using ObraRo;
using System.IO;


namespace DashBoard {
    public class DataManagerBugzilla : DataManagerBase {
        // Data Encapsulator
        protected DataEncapsulatorWebData Encapsulator {
            get {
                return Source as DataEncapsulatorWebData;
            }
        }

        // Bugzilla Cookies
        private BugzillaCookies bugzillaCookies;

        // Bug tables
        public DataTable BugzillaBugz;
        public DataTable BugzillaBugDetails;

        // Column Lists
        class ColumnList {
            public ColumnList(object client, List<string> columns) {
                this.client = client;
                this.columns = columns;
            }

            public List<string> columns;
            public object client;
        };
        private List<ColumnList> columnLists = new List<ColumnList>();

        // Bugzilla Cookies Set
        private void BugzillaCookiesChanged() {
            if (Encapsulator != null) {
                Encapsulator.ClearCookies();
                if (bugzillaCookies != null) {
                    Encapsulator.AddCookie(bugzillaCookies.ColumnListCookie);
                }
            }
        }

        // Column Lists Set
        public void SetColumns(object client, List<string> columns) {
            ColumnList CL = columnLists.Find(
                delegate(ColumnList CL_in) {
                    return CL_in.client == client;
                });
            if (CL != null) {
                CL.columns = columns;
            }
            else {
                CL = new ColumnList(client, columns);
                columnLists.Add(CL);
            }
            List<string> consolidatedColumns = new List<string>();
            foreach (ColumnList CL_in in columnLists) {
                foreach (string column in CL_in.columns) {
                    if (!consolidatedColumns.Contains(column)) {
                        consolidatedColumns.Add(column);
                    }
                }
            }
            if (bugzillaCookies == null) {
                bugzillaCookies = new BugzillaCookies();
            }
            bugzillaCookies.SetColumnList(consolidatedColumns);
            BugzillaCookiesChanged();
        }

        // Bugzilla Account
        protected BugzillaAccount BgzAccount = null;
        public string AccountName {
            get {
                if (BgzAccount != null) {
                    return BgzAccount.ToString();
                }
                return string.Empty;
            }
        }
        // Bugzilla Filter
        protected BugzillaFilter BgzFilter = null;
        public string FilterName {
            get {
                if (BgzFilter != null) {
                    return BgzFilter.FilterName;
                }
                return string.Empty;
            }
        }
        // Monitor Name
        public override string MonitorName {
            get {
                return AccountName + " [" + FilterName + "]";
            }
        }
        // Share?
        public override bool ShareDM {
            get {
                return true;
            }
        }

        // Login URL Tail
        private string LoginURL = "query.cgi?Bugzilla_login=#username#&Bugzilla_password=#password#";
        // Detail URL Tail
        private string BugDetailURL = "show_bug.cgi?ctype=xml&id=#ID#";
        // Query URL Tail
        private string appendRDF = "&ctype=rdf";
        // Cookie header
        private string expectedLoginCookie = "Bugzilla_login";

        protected DataManagerBugzilla() {
        }

        protected DataManagerBugzilla(BugzillaAccount BA, BugzillaFilter BF) {
            BgzAccount = BA;
            BgzFilter = BF;
            BgzAccount.BugzillaAccountChangedEvent += new BugzillaAccount.BugzillaAccountChangedEventHandler(BugzillaAccountOrFilterChangedEvent);
            BgzFilter.BugzillaFilterChangedEvent += new BugzillaFilter.BugzillaFilterChangedEventHandler(BugzillaAccountOrFilterChangedEvent);
        }

        private void BugzillaAccountOrFilterChangedEvent() {
            if (Disposed) {
                return;
            }
            DataEncapsulator de = Source;
            if (de != null) {
                // Notify everyone that the data has been erased
                // Don't launch a new encapsulator - someone else will do that
                RemoveDataEncapsulator(de);
            }
            // Trigger reinitialize
            InitializeDone = false;
            InitializeAsync();
        }

        protected override DataEncapsulator CreateEncapsulator() {
            if (Disposed) {
                return null;
            }
            if (BgzAccount == null || BgzFilter == null) {
                return null;
            }
            string loginURL = null;
            string filterURL = BgzAccount.BugzillaURL + BgzFilter.GetURL() + appendRDF;
            // If we need to login, create the URL
            if (BgzAccount.needLogin) {
                loginURL = BgzAccount.BugzillaURL + LoginURL;
                loginURL = loginURL.Replace("#username#", Uri.EscapeDataString(BgzAccount.Login ?? string.Empty));
                loginURL = loginURL.Replace("#password#", Uri.EscapeDataString(BgzAccount.Password ?? string.Empty));
            }

            DataEncapsulatorWebData DW = DataEncapsulatorWebData.Creator(filterURL, loginURL);
            DW.tag = "Main";
            DW.ExpectedLoginCookie = expectedLoginCookie;
            if (bugzillaCookies != null ) {
                DW.ClearCookies();
                DW.AddCookie(bugzillaCookies.ColumnListCookie);
            }
            return DW;
        }

        // GetActiveDMB (static method)
        // Traverse all the DataManagers, and see if there's a DataManagerBugzilla
        // that shares the same Bugzilla Account and Bugzilla Filter as the sought-after DMB
        // If so, return it
        // If not, return null
        public static DataManagerBugzilla GetActiveDMB(BugzillaAccount BA, BugzillaFilter BF) {
            if (DataManagers == null) {
                return null;
            }
            DataManagerBugzilla dmb = null;
            List<DataManagerBase> tempDMBs;
            lock (DataManagersLock) {
                // Make a temporary copy of the DataManagers list
                tempDMBs = new List<DataManagerBase>(DataManagers);
            }
            foreach (DataManagerBase DMB in tempDMBs) {
                if (DMB is DataManagerBugzilla) {
                    dmb = (DataManagerBugzilla)DMB;
                    if (dmb.BgzAccount == BA && dmb.BgzFilter == BF && dmb.ShareDM) {
                        // Found one!
                        return dmb;
                    }
                }
            }
            // None found
            return null;
        }

        // Creator
        public static DataManagerBugzilla Creator(BugzillaAccount BA, BugzillaFilter BF) {
            DataManagerBugzilla dmb = GetActiveDMB(BA, BF);
            if (dmb != null) {
                // found an existing match
                // Increment reference count and return that one
                dmb.IncrementReference();
                return dmb;
            }
            // No matches - create a new DataManager
            dmb = new DataManagerBugzilla(BA, BF);
            AddDataManager(dmb);
            return dmb;
        }

        // Destructor
        public static void Destructor(DataManagerBugzilla dmb) {
            if (dmb == null || DataManagers == null) {
                return;
            }
            // Traverse all the DataManagers, and see if the passed-in dmb is being shared
            // If so, decrement the reference count
            // If not, pass
            List<DataManagerBase> tempDMBs;
            lock (DataManagersLock) {
                // Make a temporary copy of the DataManagers list
                tempDMBs = new List<DataManagerBase>(DataManagers);
            }
            foreach (DataManagerBase DMB in tempDMBs) {
                if ((DMB is DataManagerBugzilla) && (dmb == (DataManagerBugzilla)DMB) && DMB.ShareDM) {
                    // Found one!
                    DMB.DecrementReference();
                    return;
                }
            }
        }

        protected override void Cleanup() {
            if (BgzAccount != null) {
                BgzAccount.BugzillaAccountChangedEvent -= new BugzillaAccount.BugzillaAccountChangedEventHandler(BugzillaAccountOrFilterChangedEvent);
                BgzAccount = null;
            }
            if (BgzFilter != null) {
                BgzFilter.BugzillaFilterChangedEvent -= new BugzillaFilter.BugzillaFilterChangedEventHandler(BugzillaAccountOrFilterChangedEvent);
                BgzFilter = null;
            }
            base.Cleanup();
        }

        protected override void LoadData(DataEncapsulator source) {
            if (Disposed) {
                return;
            }
            if (Sources == null || Sources.Count == 0) {
                return;
            }
            DataEncapsulatorWebData dataSource = (DataEncapsulatorWebData)Sources[0];
            if (dataSource.tag == null || ((string)dataSource.tag).Equals("Main")) {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                Exception exception = null;

                // Assume the data good until otherwise stated
                CurrentValidity = true;

                lock (dataSource.FilenameLock) {
                    string sFilename = dataSource.GetFileName();
                    exception = XmlServices.LoadXMLDoc(sFilename, true, ref doc);
                }
                if (exception != null) {
                    Logging.Log(exception); 
#if DEBUG
                    Logging.Log(Logging.ExceptionReason.FileOpenFailed, "Loading " + dataSource.GetFileName());
#endif
                    // Set validity
                    CurrentValidity = false;

                    // Force a login
                    dataSource.ForceLogin();

                    // Notify
                    NotifyLoaded();

                    MemoryManagementServices.FlushMemory(true);
                    return;
                }
                
                XmlNodeList userdata = doc.GetElementsByTagName("bz:bug");

                BugzillaBugz = new DataTable();
                BugzillaBugz.Columns.Add("BGZID", typeof(int));
                BugzillaBugz.Columns.Add("BGZPercentComplete", typeof(string));
                BugzillaBugz.Columns.Add("BGZActualTime", typeof(string));
                BugzillaBugz.Columns.Add("BGZAlias", typeof(string));
                BugzillaBugz.Columns.Add("BGZAssignedTo", typeof(string));
                BugzillaBugz.Columns.Add("BGZAssignedToRealName", typeof(string));
                BugzillaBugz.Columns.Add("BGZChanged", typeof(string));
                BugzillaBugz.Columns.Add("BGZComponent", typeof(string));
                BugzillaBugz.Columns.Add("BGZDeadline", typeof(string));
                BugzillaBugz.Columns.Add("BGZFullSummary", typeof(string));
                BugzillaBugz.Columns.Add("BGZRepPlatform", typeof(string));
                BugzillaBugz.Columns.Add("BGZRemainingTime", typeof(string));
                BugzillaBugz.Columns.Add("BGZKeywords", typeof(string));
                BugzillaBugz.Columns.Add("BGZOpened", typeof(string));
                BugzillaBugz.Columns.Add("BGZEstimatatedTime", typeof(string));
                BugzillaBugz.Columns.Add("BGZOS", typeof(string));
                BugzillaBugz.Columns.Add("BGZPriority", typeof(string));
                BugzillaBugz.Columns.Add("BGZProduct", typeof(string));
                BugzillaBugz.Columns.Add("BGZQAContact", typeof(string));
                BugzillaBugz.Columns.Add("BGZQAContactRealName", typeof(string));
                BugzillaBugz.Columns.Add("BGZReportedBy", typeof(string));
                BugzillaBugz.Columns.Add("BGZReportedByRealName", typeof(string));
                BugzillaBugz.Columns.Add("BGZResolution", typeof(string));
                BugzillaBugz.Columns.Add("BGZSeverity", typeof(string));
                BugzillaBugz.Columns.Add("BGZStatus", typeof(string));
                BugzillaBugz.Columns.Add("BGZShortDescription", typeof(string));
                BugzillaBugz.Columns.Add("BGZTarget", typeof(string));
                BugzillaBugz.Columns.Add("BGZVersion", typeof(string));
                BugzillaBugz.Columns.Add("BGZVotes", typeof(string));
                BugzillaBugz.Columns.Add("BGZWhiteBoard", typeof(string));

                if (userdata != null) {
                    foreach (XmlNode XN in userdata) {
                        DataRow BDR = BugzillaBugz.NewRow();
                        foreach (XmlNode bugInside in XN.ChildNodes) {
                            if (bugInside.Name == "bz:id") {
                                int ID = 0;
                                int.TryParse(bugInside.InnerText, out ID);
                                BDR["BGZID"] = ID;
                            }
                            else if (bugInside.Name == "bz:actual_time") {
                                BDR["BGZActualTime"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:alias") {
                                BDR["BGZAlias"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:assigned_to") {
                                BDR["BGZAssignedTo"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:assigned_to_realname") {
                                BDR["BGZAssignedToRealName"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:changeddate") {
                                BDR["BGZChanged"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:component") {
                                BDR["BGZComponent"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:deadline") {
                                BDR["BGZDeadline"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:estimated_time") {
                                BDR["BGZEstimatatedTime"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:short_desc") {
                                BDR["BGZFullSummary"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:rep_platform") {
                                BDR["BGZRepPlatform"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:keywords") {
                                BDR["BGZKeywords"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:opendate") {
                                BDR["BGZOpened"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:op_sys") {
                                BDR["BGZOS"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:percentage_complete") {
                                BDR["BGZPercentComplete"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:priority") {
                                BDR["BGZPriority"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:product") {
                                BDR["BGZProduct"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:qa_contact") {
                                BDR["BGZQAContact"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:qa_contact_realname") {
                                BDR["BGZQAContactRealName"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:remaining_time") {
                                BDR["BGZRemainingTime"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:reporter") {
                                BDR["BGZReportedBy"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:reporter_realname") {
                                BDR["BGZReportedByRealName"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:resolution") {
                                BDR["BGZResolution"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:bug_severity") {
                                BDR["BGZSeverity"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:bug_status") {
                                BDR["BGZStatus"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:short_short_desc") {
                                BDR["BGZShortDescription"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:target_milestone") {
                                BDR["BGZTarget"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:version") {
                                BDR["BGZVersion"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:votes") {
                                BDR["BGZVotes"] = bugInside.InnerText;
                            }
                            else if (bugInside.Name == "bz:status_whiteboard") {
                                BDR["BGZWhiteBoard"] = bugInside.InnerText;
                            }
                        }
                        BugzillaBugz.Rows.Add(BDR);
                    }
                }
                // Recycle memory
                doc = null;

                MemoryManagementServices.FlushMemory(true);
                base.LoadData(dataSource);
            }
        }

        public void GetBugDetails(string ID) {
            if (Disposed) {
                return;
            }
            BugzillaBugDetails = null;
            if (BgzAccount == null) {
                return;
            }
            string login = null;
            if (BgzAccount.needLogin) {
                login = BgzAccount.BugzillaURL + LoginURL;
                login = login.Replace("#username#", Uri.EscapeDataString(BgzAccount.Login ?? string.Empty));
                login = login.Replace("#password#", Uri.EscapeDataString(BgzAccount.Password ?? string.Empty));
            }
            string bugDetailURL = BgzAccount.BugzillaURL + BugDetailURL;
            bugDetailURL = bugDetailURL.Replace("#ID#", ID);

            DataEncapsulatorWebData E = DataEncapsulatorWebData.Creator(bugDetailURL, login);
            E.tag = "Details";
            E.ExpectedLoginCookie = expectedLoginCookie;
            E.Initialize();

            XmlDocument doc = new XmlDocument();
            Exception exception = null;
            lock (E.FilenameLock) {
                doc.XmlResolver = null;
                exception = XmlServices.LoadXMLDoc(E.GetFileName(), true, ref doc);
            }
            if (exception != null) {
                Logging.Log(exception); 
#if DEBUG
                Logging.Log(Logging.ExceptionReason.FileOpenFailed, "Loading " + E.GetFileName());
#endif
                MemoryManagementServices.FlushMemory(true);
                return;
            }

            XmlNodeList userdata = doc.GetElementsByTagName("bug");

            BugzillaBugDetails = new DataTable();
            BugzillaBugDetails.Columns.Add("Name", System.Type.GetType("System.String"));
            BugzillaBugDetails.Columns.Add("Value", System.Type.GetType("System.String"));
            BugzillaBugDetails.Columns.Add("Attachment", System.Type.GetType("System.String"));
            BugzillaBugDetails.Columns.Add("Filename", System.Type.GetType("System.String"));

            if (userdata != null) {
                foreach (XmlNode XN in userdata) {
                    AddChildren(0, XN, false);
                }
            }

            E.Cleanup();
        }

        string attachmentId = null;
        string fileName = null;

        private void AddChildren(int depth, XmlNode XN, bool isAttachment) {
            if (Disposed) {
                return;
            }
            DataRow BDDR;
            string indent = string.Empty;

            // Create Indentation
            for (int i = 0; i < depth; ++i) {
                indent += "   ";
            }

            if (XN.ChildNodes != null) {
                foreach (XmlNode Child in XN.ChildNodes) {
                    try {
                        BDDR = BugzillaBugDetails.NewRow();
                        BDDR["Name"] = indent + Child.Name;
                        // If there is only 1 child, assume it's the value
                        if (Child.ChildNodes.Count == 1) {
                            if (isAttachment && Child.Name == "filename") {
                                fileName = Child.InnerText;
                                BDDR["Value"] = Child.InnerText;
                            }
                            else if (isAttachment && Child.Name == "attachid") {
                                attachmentId = Child.InnerText;
                                BDDR["Value"] = Child.InnerText;
                            }
                            else if (isAttachment && Child.Name == "data" && fileName != null && attachmentId != null) {
                                byte[] attachmentData = Convert.FromBase64String(Child.InnerText);
                                string attachmentFilename = Encapsulator.GetFileName() + "." + System.IO.Path.GetFileName(attachmentId);
                                using (FileStream fs = new FileStream(attachmentFilename, FileMode.Create)) {
                                    fs.Write(attachmentData, 0, attachmentData.Length);
                                    fs.Close();
                                }
                                BDDR["Value"] = "Click here to open attachment.";

                                BDDR["Attachment"] = attachmentFilename;
                                BDDR["Filename"] = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(fileName));
                            }
                            else {
                                BDDR["Value"] = Child.InnerText;
                            }
                        }
                        BugzillaBugDetails.Rows.Add(BDDR);

                        if (Child.ChildNodes.Count > 1) {
                            // Expand nested nodes; children of an attachment node are flagged as attachment data
                            AddChildren(depth + 1, Child, Child.Name == "attachment");
                        }
                    }
                    catch (Exception e0) {
                        Logging.Log(e0);
#if DEBUG
                        Logging.Log(Logging.ExceptionReason.PossibleCorruption, "while parsing Bugzilla XML Node " + Child.Name);
#endif
                    }
                }
            }
        }
    }
}
