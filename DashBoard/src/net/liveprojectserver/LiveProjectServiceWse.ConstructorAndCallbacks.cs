/*
 * Client proxy for the SOAP service, built on the WSE 3 client protocol so its messages pass
 * through that pipeline. The constructor takes the endpoint from the application settings. Each
 * synchronous operation calls Invoke with its operation name and an argument array in parameter
 * order, then reads the reply array back. Element 0 is always the ReturnStatus, and the following
 * elements fill the out and ref parameters in declaration order. The private SendOrPostCallback
 * fields and the public events belong to the asynchronous, event-based form of the calls.
 * Synchronous calls block the calling thread until the reply arrives or Invoke throws.
 */
#pragma warning disable 1591

namespace DashBoard.net.liveprojectserver {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The constructor, the callback fields of the asynchronous calls and the operations the
    /// program calls that the other parts of this class lack. The service URL is the server
    /// location's (LiveProjectServiceWseProxy sets it); users are told apart by the username token.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="LiveProjectServiceSoap", Namespace="http://liveprojectserver.net/")]
    public partial class LiveProjectServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol {
        /// <summary>
        /// Each field holds a SendOrPostCallback, the delegate form that
        /// SynchronizationContext.Post takes, one per operation name. The constructor assigns none
        /// of them, so each stays null until it is set.
        /// </summary>
        private System.Threading.SendOrPostCallback AddResourcesOperationCompleted;
        private System.Threading.SendOrPostCallback AddResources2OperationCompleted;
        private System.Threading.SendOrPostCallback AddSettingOperationCompleted;
        private System.Threading.SendOrPostCallback DownloadFileOperationCompleted;
        private System.Threading.SendOrPostCallback DownloadFile2OperationCompleted;
        private System.Threading.SendOrPostCallback DownloadFileRevisionOperationCompleted;
        private System.Threading.SendOrPostCallback DownloadFileRevision2OperationCompleted;
        private System.Threading.SendOrPostCallback GetAllOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllExplorerOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllExplorerSinceOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllSettingsOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllTransactionsForTaskOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllTransactionsForTask2OperationCompleted;
        private System.Threading.SendOrPostCallback GetAllWithTimestampOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllWithTimestamp2OperationCompleted;
        private System.Threading.SendOrPostCallback GetCompletedTransactionsSinceOperationCompleted;
        private System.Threading.SendOrPostCallback GetCompletedTransactionsSince2OperationCompleted;
        private System.Threading.SendOrPostCallback GetCompletedTransactionsSinceWithTimestampOperationCompleted;
        private System.Threading.SendOrPostCallback GetCompletedTransactionsSinceWithTimestamp2OperationCompleted;
        private System.Threading.SendOrPostCallback GetFileHashOperationCompleted;
        private System.Threading.SendOrPostCallback GetFileHash2OperationCompleted;
        private System.Threading.SendOrPostCallback GetFileRevisionSizeOperationCompleted;
        private System.Threading.SendOrPostCallback GetFileSizeOperationCompleted;
        private System.Threading.SendOrPostCallback GetFileSize2OperationCompleted;
        private System.Threading.SendOrPostCallback GetLogOperationCompleted;
        private System.Threading.SendOrPostCallback GetResourcesOperationCompleted;
        private System.Threading.SendOrPostCallback GetResources2OperationCompleted;
        private System.Threading.SendOrPostCallback GetSettingsByResourceOperationCompleted;
        private System.Threading.SendOrPostCallback GetSettingsByResource2OperationCompleted;
        private System.Threading.SendOrPostCallback GetSettingsByResourceAndTypeOperationCompleted;
        private System.Threading.SendOrPostCallback GetSettingsByResourceAndType2OperationCompleted;
        private System.Threading.SendOrPostCallback GetTransactionNotesSinceOperationCompleted;
        private System.Threading.SendOrPostCallback GetTransactionsOperationCompleted;
        private System.Threading.SendOrPostCallback GetTransactions2OperationCompleted;
        private System.Threading.SendOrPostCallback GetTransactionsSinceOperationCompleted;
        private System.Threading.SendOrPostCallback IsLoggedInOperationCompleted;
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        private System.Threading.SendOrPostCallback LogoutOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveResourceOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveResource2OperationCompleted;
        private System.Threading.SendOrPostCallback RemoveSettingsOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateParticipant2OperationCompleted;
        private System.Threading.SendOrPostCallback UpdateResourceOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateResource2OperationCompleted;
        private System.Threading.SendOrPostCallback UpdateSettingsOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateSettings2OperationCompleted;
        private System.Threading.SendOrPostCallback UploadFileOperationCompleted;
        private System.Threading.SendOrPostCallback UploadFile2OperationCompleted;
        private System.Threading.SendOrPostCallback UploadFileFinishOperationCompleted;
        private System.Threading.SendOrPostCallback UploadFileStartOperationCompleted;
        private System.Threading.SendOrPostCallback UploadFileWithLogOperationCompleted;
        private System.Threading.SendOrPostCallback UploadFileWithLog2OperationCompleted;

        /// <summary>
        /// Completion events of the event-based calls. Each is null until a handler subscribes, and
        /// a handler added to one proxy instance hears only that instance's calls.
        /// </summary>
        public event AddSettingCompletedEventHandler AddSettingCompleted;
        public event GetAllCompletedEventHandler GetAllCompleted;
        public event GetAllExplorerCompletedEventHandler GetAllExplorerCompleted;
        public event GetAllExplorerSinceCompletedEventHandler GetAllExplorerSinceCompleted;
        public event GetAllSettingsCompletedEventHandler GetAllSettingsCompleted;
        public event GetAllWithTimestamp2CompletedEventHandler GetAllWithTimestamp2Completed;
        public event GetAllWithTimestampCompletedEventHandler GetAllWithTimestampCompleted;
        public event GetSettingsByResource2CompletedEventHandler GetSettingsByResource2Completed;
        public event GetSettingsByResourceAndType2CompletedEventHandler GetSettingsByResourceAndType2Completed;
        public event GetSettingsByResourceAndTypeCompletedEventHandler GetSettingsByResourceAndTypeCompleted;
        public event GetSettingsByResourceCompletedEventHandler GetSettingsByResourceCompleted;
        public event IsLoggedInCompletedEventHandler IsLoggedInCompleted;
        public event LoginCompletedEventHandler LoginCompleted;
        public event LogoutCompletedEventHandler LogoutCompleted;
        public event RemoveSettingsCompletedEventHandler RemoveSettingsCompleted;
        public event UpdateSettings2CompletedEventHandler UpdateSettings2Completed;
        public event UpdateSettingsCompletedEventHandler UpdateSettingsCompleted;
        public event GetAllTransactionsForTaskCompletedEventHandler GetAllTransactionsForTaskCompleted;
        public event GetAllTransactionsForTask2CompletedEventHandler GetAllTransactionsForTask2Completed;
        public event GetTransactionNotesSinceCompletedEventHandler GetTransactionNotesSinceCompleted;

        /// <summary>
        /// The URL is read from Settings.Default at construction, so a proxy keeps the address it
        /// was built with. A changed setting reaches only proxies created later, unless Url is
        /// reassigned.
        /// </summary>
        public LiveProjectServiceWse() {
            this.Url = global::DashBoard.Properties.Settings.Default.LiveProjectServerURL;
            // When the configured URL is judged a local web service, requests carry the Windows
            // credentials of the running process; for any other URL the constructor sets no
            // credentials.
            if (this.IsLocalFileSystemWebService(this.Url)) {
                this.UseDefaultCredentials = true;
            }
        }

        /// <summary>
        /// The SOAPAction is the namespace plus the operation name. Literal use with Wrapped
        /// parameters places one request element, named after the operation and in the service
        /// namespace, around the parameters. The string given to Invoke must match this C# method's
        /// name, because Invoke finds the method's SOAP attributes by that name; renaming one
        /// without the other makes the call fail.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetServerTime", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetServerTime(out System.DateTime serverTime) {
            // GetServerTime sends no arguments, hence the empty array. A SOAP fault or a transport
            // failure surfaces as an exception from Invoke rather than as a ReturnStatus, and
            // serverTime then never reaches the caller.
            object[] results = this.Invoke("GetServerTime", new object[0]);
            // results holds the return value first and then each out value in order, so index 1 is
            // serverTime, and the cast unboxes it to DateTime.
            serverTime = ((System.DateTime)(results[1]));
            // The out value is filled before the status is returned, whatever the status says, so
            // callers test status before relying on serverTime.
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetAccount", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAccount(out ServerAccount account) {
            object[] results = this.Invoke("GetAccount", new object[0]);
            // account is assigned from index 1 whatever the status. If the reply carries no
            // account element, the reference is null.
            account = ((ServerAccount)(results[1]));
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetLicenseAndType", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetLicenseAndType(out ServerLicense license, out ACCOUNT_TYPES type) {
            // With two out parameters the reply has three elements: 0 is the status, 1 the license
            // and 2 the type. Reordering the out parameters in the signature changes which element
            // each one receives, so these indexes follow the declaration order.
            object[] results = this.Invoke("GetLicenseAndType", new object[0]);
            license = ((ServerLicense)(results[1]));
            type = ((ACCOUNT_TYPES)(results[2]));
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetUsers", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetUsers(out ServerUser[] users) {
            // users is the array exactly as the reply holds it; when the reply has no users
            // element it is null rather than empty, so callers test it before iterating.
            object[] results = this.Invoke("GetUsers", new object[0]);
            users = ((ServerUser[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetRootUsers", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetRootUsers(out ServerUser[] rootUsers) {
            // Same reply shape as GetUsers, with index 1 an array of ServerUser, but from a
            // separate operation.
            object[] results = this.Invoke("GetRootUsers", new object[0]);
            rootUsers = ((ServerUser[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetUserInformation", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetUserInformation(out ServerUser user) {
            // No argument names the user, so which record comes back depends only on the server's
            // view of the caller.
            object[] results = this.Invoke("GetUserInformation", new object[0]);
            user = ((ServerUser)(results[1]));
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UpdateUser", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus UpdateUser(ServerUser user) {
            // The whole ServerUser goes out with every public field, so fields left at their
            // defaults travel as those defaults; for example, an unset can_edit_users is sent as
            // false. user is not ref, so changes the server makes are not copied back.
            object[] results = this.Invoke("UpdateUser", new object[] {
                        user});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/RemoveUser", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus RemoveUser(ServerUser user) {
            // RemoveUser takes the whole ServerUser, so every field is serialized, not only
            // user_id.
            object[] results = this.Invoke("RemoveUser", new object[] {
                        user});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/ResetUserPassword", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus ResetUserPassword(ServerUser user) {
            object[] results = this.Invoke("ResetUserPassword", new object[] {
                        user});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/AddRootUser", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddRootUser(ServerAccount account, ServerUser user) {
            // The argument array follows the parameter order of the signature, account then user,
            // because Invoke matches arguments to parameters by position.
            object[] results = this.Invoke("AddRootUser", new object[] {
                        account,
                        user});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/RemoveRootUser", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus RemoveRootUser(ServerAccount account, ServerUser user) {
            // Same argument layout as AddRootUser; nothing is read back into account or user.
            object[] results = this.Invoke("RemoveRootUser", new object[] {
                        account,
                        user});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UpdateDefaultWriteAccess", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus UpdateDefaultWriteAccess(ServerAccount account, bool allowWriteAccess) {
            // The bool is boxed into the object array and written as an xs:boolean element. Only
            // the status returns, so account.allow_write_access_by_default on the caller's object
            // keeps its old value.
            object[] results = this.Invoke("UpdateDefaultWriteAccess", new object[] {
                        account,
                        allowWriteAccess});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/InviteUsers", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus InviteUsers(string[] emails, uint[] licenseTypes, bool[] writeAccess, bool[] administratorRights) {
            // The four arrays are parallel: entry i of each describes one invitee. Inviting two
            // people sends emails {a, b}, licenseTypes {1, 2}, writeAccess {true, false} and
            // administratorRights {false, false}. Nothing here checks that the four lengths agree.
            object[] results = this.Invoke("InviteUsers", new object[] {
                        emails,
                        licenseTypes,
                        writeAccess,
                        administratorRights});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetParticipants", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetParticipants(out ServerParticipant[] participants) {
            // participants comes from index 1 and, like the other array results, is whatever the
            // reply held, possibly null.
            object[] results = this.Invoke("GetParticipants", new object[0]);
            participants = ((ServerParticipant[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/AddParticipant", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddParticipant(ref ServerParticipant participant) {
            // participant is sent, and the reply's element at index 1 replaces the caller's
            // reference with a new object, so values the server fills in become visible through
            // the variable. Any other reference still held to the object passed in keeps the old
            // values.
            object[] results = this.Invoke("AddParticipant", new object[] {
                        participant});
            participant = ((ServerParticipant)(results[1]));
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/AddParticipants", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddParticipants(ServerParticipant[] participants) {
            // Not ref: the array goes out and nothing but the status comes back, so values the
            // server sets on these participants are not seen here.
            object[] results = this.Invoke("AddParticipants", new object[] {
                        participants});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/RemoveParticipants", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus RemoveParticipants(ServerParticipant[] participants) {
            // Like AddParticipants, only the status comes back.
            object[] results = this.Invoke("RemoveParticipants", new object[] {
                        participants});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UpdateParticipant", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus UpdateParticipant(ServerParticipant updatedParticipant) {
            // The participant is sent whole, and nothing but the status is read back.
            object[] results = this.Invoke("UpdateParticipant", new object[] {
                        updatedParticipant});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/AddProjectTransaction", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddProjectTransaction(ref ServerTransaction transaction) {
            // As with AddParticipant, the transaction in the reply replaces the caller's
            // reference. The new object has its own details and notes arrays, not the ones passed
            // in.
            object[] results = this.Invoke("AddProjectTransaction", new object[] {
                        transaction});
            transaction = ((ServerTransaction)(results[1]));
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/AddProjectTransactionAndNote", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddProjectTransactionAndNote(ref ServerTransaction transaction, ref ServerTransactionNote transactionNote) {
            // Both values travel in one request. The reply holds status, transaction and note at
            // indexes 0, 1 and 2, in the order of the ref parameters, and both of the caller's
            // references are replaced.
            object[] results = this.Invoke("AddProjectTransactionAndNote", new object[] {
                        transaction,
                        transactionNote});
            transaction = ((ServerTransaction)(results[1]));
            transactionNote = ((ServerTransactionNote)(results[2]));
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/AddTransactionNote", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddTransactionNote(ref ServerTransactionNote transactionNote) {
            object[] results = this.Invoke("AddTransactionNote", new object[] {
                        transactionNote});
            transactionNote = ((ServerTransactionNote)(results[1]));
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/ActionOnTransactions", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus ActionOnTransactions(ServerTransaction[] transactions) {
            // The whole array goes out in one call and only a status returns, so the objects
            // passed in stay exactly as the caller built them.
            object[] results = this.Invoke("ActionOnTransactions", new object[] {
                        transactions});
            return ((ReturnStatus)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetResourceTransactionNotesSince", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetResourceTransactionNotesSince(uint resource_id, uint unique_resource_id, uint transaction_id, System.DateTime since, out ServerTransactionNote[] transactionNotes) {
            // The four inputs go in signature order. The uint ids are boxed and written as
            // unsigned integers, and since is written as an xs:dateTime.
            object[] results = this.Invoke("GetResourceTransactionNotesSince", new object[] {
                        resource_id,
                        unique_resource_id,
                        transaction_id,
                        since});
            // Index 1 is the only out value; a reply with no notes element gives null rather than
            // a zero-length array.
            transactionNotes = ((ServerTransactionNote[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
    }
}

#pragma warning restore 1591
