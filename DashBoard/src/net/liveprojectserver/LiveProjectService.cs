/*
 * Declares the completion events of a SOAP web-service client class, one public event for each
 * operation name. Each event has its own delegate type, so a handler must match the signature for
 * that operation. These are field-like events, so each backing delegate starts out null. It gains
 * entries only through += and loses them through -=. Code outside the class can subscribe and
 * unsubscribe, but it cannot invoke or reset the events.
 */
namespace DashBoard.net.liveprojectserver {
    public partial class LiveProjectService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Every event here holds a multicast delegate, so several handlers can be attached to it.
        /// When the event is invoked, the handlers run in the order they were added. An exception
        /// thrown by one handler stops the later handlers from running.
        /// </summary>
        public event GetAllExplorerSince2CompletedEventHandler GetAllExplorerSince2Completed;
        
        /// <summary>
        /// An event with a numeric suffix, such as GetAccount2Completed, is a separate member from
        /// the one without it, and it has its own delegate type. Attaching a handler to one of them
        /// does not attach it to the other.
        /// </summary>
        public event GetAccountCompletedEventHandler GetAccountCompleted;
        
        public event GetAccount2CompletedEventHandler GetAccount2Completed;
        
        public event GetRootUsersCompletedEventHandler GetRootUsersCompleted;
        
        public event GetRootUsers2CompletedEventHandler GetRootUsers2Completed;
        
        public event UpdateAccountCompletedEventHandler UpdateAccountCompleted;
        
        public event AddRootUserCompletedEventHandler AddRootUserCompleted;
        
        public event AddRootUser2CompletedEventHandler AddRootUser2Completed;
        
        public event RemoveRootUserCompletedEventHandler RemoveRootUserCompleted;
        
        public event RemoveRootUser2CompletedEventHandler RemoveRootUser2Completed;
        
        public event UpdateDefaultWriteAccessCompletedEventHandler UpdateDefaultWriteAccessCompleted;
        
        /// <summary>
        /// While a handler is attached, the client instance keeps a reference to the handler's
        /// target object. That object stays reachable as long as the client does, so a long-lived
        /// client should have handlers removed with -= once they are no longer needed.
        /// </summary>
        public event GetLPPVCompletedEventHandler GetLPPVCompleted;
        
        public event GetLicenseAndTypeCompletedEventHandler GetLicenseAndTypeCompleted;
        
        public event GetLicenseAndType2CompletedEventHandler GetLicenseAndType2Completed;
        
        public event GetLicenseCompletedEventHandler GetLicenseCompleted;
        
        public event GetLicense2CompletedEventHandler GetLicense2Completed;
        
        public event GetUsersCompletedEventHandler GetUsersCompleted;
        
        public event GetUsers2CompletedEventHandler GetUsers2Completed;
        
        public event GetUserInformationCompletedEventHandler GetUserInformationCompleted;
        
        public event GetUserInformation2CompletedEventHandler GetUserInformation2Completed;
        
        public event IsUserPurchaserCompletedEventHandler IsUserPurchaserCompleted;
        
        public event AddUserCompletedEventHandler AddUserCompleted;
        
        public event RemoveUserCompletedEventHandler RemoveUserCompleted;
        
        public event RemoveUser2CompletedEventHandler RemoveUser2Completed;
        
        public event UpdateUserCompletedEventHandler UpdateUserCompleted;
        
        public event UpdateUser2CompletedEventHandler UpdateUser2Completed;
        
        public event UpdateUserBasicInformationCompletedEventHandler UpdateUserBasicInformationCompleted;
        
        public event ResetUserPasswordCompletedEventHandler ResetUserPasswordCompleted;
        
        public event ResetUserPassword2CompletedEventHandler ResetUserPassword2Completed;
        
        public event InviteUsersCompletedEventHandler InviteUsersCompleted;
        
        public event InviteUsers2CompletedEventHandler InviteUsers2Completed;
        
        /// <summary>
        /// Removing a handler that was never added leaves the event unchanged. If the same handler
        /// was added twice, one removal takes out only its last occurrence, so it will still run
        /// once more.
        /// </summary>
        public event GetParticipantsCompletedEventHandler GetParticipantsCompleted;
        
        public event GetParticipants2CompletedEventHandler GetParticipants2Completed;
        
        public event AddParticipantCompletedEventHandler AddParticipantCompleted;
        
        public event AddParticipant2CompletedEventHandler AddParticipant2Completed;
        
        public event AddParticipantsCompletedEventHandler AddParticipantsCompleted;
        
        public event AddParticipants2CompletedEventHandler AddParticipants2Completed;
        
        public event RemoveParticipantCompletedEventHandler RemoveParticipantCompleted;
        
        public event RemoveParticipant2CompletedEventHandler RemoveParticipant2Completed;
        
        public event RemoveParticipantsCompletedEventHandler RemoveParticipantsCompleted;
        
        public event RemoveParticipants2CompletedEventHandler RemoveParticipants2Completed;
        
        public event UpdateParticipantCompletedEventHandler UpdateParticipantCompleted;
        
        public event UpdateParticipant2CompletedEventHandler UpdateParticipant2Completed;
        
        public event GetLogCompletedEventHandler GetLogCompleted;
        
        /// <summary>
        /// The compiler generates the add and remove accessors for these field-like events, and
        /// those accessors are synchronized. Subscribing from different threads at the same time
        /// therefore does not lose handlers.
        /// </summary>
        public event DownloadFileRevisionCompletedEventHandler DownloadFileRevisionCompleted;
        
        public event DownloadFileRevision2CompletedEventHandler DownloadFileRevision2Completed;
        
        public event GetResourcesCompletedEventHandler GetResourcesCompleted;
        
        public event GetResources2CompletedEventHandler GetResources2Completed;
        
        public event AddResourcesCompletedEventHandler AddResourcesCompleted;
        
        public event AddResources2CompletedEventHandler AddResources2Completed;
        
        public event RemoveResourceCompletedEventHandler RemoveResourceCompleted;
        
        public event RemoveResource2CompletedEventHandler RemoveResource2Completed;
        
        public event UpdateResourceCompletedEventHandler UpdateResourceCompleted;
        
        public event UpdateResource2CompletedEventHandler UpdateResource2Completed;
        
        /// <summary>
        /// To raise one of these events, the current delegate value must be read into a local
        /// variable and checked for null first. Otherwise, a handler removed on another thread
        /// between the check and the call can cause a NullReferenceException.
        /// </summary>
        public event UploadFileCompletedEventHandler UploadFileCompleted;
        
        public event UploadFileWithLogCompletedEventHandler UploadFileWithLogCompleted;
        
        public event UploadFileWithLog2CompletedEventHandler UploadFileWithLog2Completed;
        
        public event UploadFileStartCompletedEventHandler UploadFileStartCompleted;
        
        public event UploadFile2CompletedEventHandler UploadFile2Completed;
        
        public event UploadFileFinishCompletedEventHandler UploadFileFinishCompleted;
        
        public event DownloadFileCompletedEventHandler DownloadFileCompleted;
        
        public event DownloadFile2CompletedEventHandler DownloadFile2Completed;
        
        public event GetFileSizeCompletedEventHandler GetFileSizeCompleted;
        
        public event GetFileSize2CompletedEventHandler GetFileSize2Completed;
        
        public event GetFileRevisionSizeCompletedEventHandler GetFileRevisionSizeCompleted;
        
        public event GetFileHashCompletedEventHandler GetFileHashCompleted;
        
        public event GetFileHash2CompletedEventHandler GetFileHash2Completed;
        
        public event GetTransactionsSinceCompletedEventHandler GetTransactionsSinceCompleted;
        
        public event GetCompletedTransactionsSinceWithTimestampCompletedEventHandler GetCompletedTransactionsSinceWithTimestampCompleted;
        
        public event GetCompletedTransactionsSinceWithTimestamp2CompletedEventHandler GetCompletedTransactionsSinceWithTimestamp2Completed;
        
        public event GetCompletedTransactionsSinceCompletedEventHandler GetCompletedTransactionsSinceCompleted;
        
        public event GetCompletedTransactionsSince2CompletedEventHandler GetCompletedTransactionsSince2Completed;
        
        public event GetTransactionsCompletedEventHandler GetTransactionsCompleted;
        
        /// <summary>
        /// None of these declarations has an initializer, so every event starts with no handlers
        /// when a new client is constructed.
        /// </summary>
        public event GetTransactions2CompletedEventHandler GetTransactions2Completed;
    }
}
