/*
 * Declares one public event per service operation for a SOAP client proxy built on the WSE 3.0
 * WebServicesClientProtocol base. Each event has its own CompletedEventHandler delegate type. The
 * class is partial, so these events join the rest of the LiveProjectServiceWse declaration, and
 * only members of this class can raise them. Each is a field-like event whose hidden delegate
 * field starts null and changes only as callers subscribe or unsubscribe, so no event shares state
 * with another.
 */
namespace DashBoard.localhost {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class LiveProjectServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol {
        /// <summary>
        /// As a field-like event, code outside this class can only add or remove handlers with +=
        /// and -=. Only this class can read or invoke the backing delegate, and it must check it
        /// for null, because it stays null until someone subscribes.
        /// </summary>
        public event GetRootUsers2CompletedEventHandler GetRootUsers2Completed;
        
        public event UpdateAccountCompletedEventHandler UpdateAccountCompleted;
        
        public event AddRootUserCompletedEventHandler AddRootUserCompleted;
        
        /// <summary>
        /// Each event has a distinct delegate type. A handler written for AddRootUserCompleted will
        /// not compile against AddRootUser2Completed, even when the two signatures look alike.
        /// </summary>
        public event AddRootUser2CompletedEventHandler AddRootUser2Completed;
        
        public event RemoveRootUserCompletedEventHandler RemoveRootUserCompleted;
        
        public event RemoveRootUser2CompletedEventHandler RemoveRootUser2Completed;
        
        public event UpdateDefaultWriteAccessCompletedEventHandler UpdateDefaultWriteAccessCompleted;
        
        public event GetLPPVCompletedEventHandler GetLPPVCompleted;
        
        public event GetLicenseAndTypeCompletedEventHandler GetLicenseAndTypeCompleted;
        
        public event GetLicenseAndType2CompletedEventHandler GetLicenseAndType2Completed;
        
        public event GetLicenseCompletedEventHandler GetLicenseCompleted;
        
        public event GetLicense2CompletedEventHandler GetLicense2Completed;
        
        /// <summary>
        /// Subscribing the same handler twice makes it run twice per raise. Handlers in the
        /// multicast delegate run in the order they were added.
        /// </summary>
        public event GetUsersCompletedEventHandler GetUsersCompleted;

        public event GetUsers2CompletedEventHandler GetUsers2Completed;
        
        public event GetUserInformationCompletedEventHandler GetUserInformationCompleted;
        
        public event GetUserInformation2CompletedEventHandler GetUserInformation2Completed;
        
        public event IsUserPurchaserCompletedEventHandler IsUserPurchaserCompleted;
        
        public event AddUserCompletedEventHandler AddUserCompleted;
        
        public event RemoveUserCompletedEventHandler RemoveUserCompleted;
        
        /// <summary>
        /// Removing a handler that was never added leaves the event unchanged and throws nothing.
        /// Removing one that was added twice takes off only the most recently added copy.
        /// </summary>
        public event RemoveUser2CompletedEventHandler RemoveUser2Completed;
        
        public event UpdateUserCompletedEventHandler UpdateUserCompleted;
        
        public event UpdateUser2CompletedEventHandler UpdateUser2Completed;
        
        public event UpdateUserBasicInformationCompletedEventHandler UpdateUserBasicInformationCompleted;
        
        public event ResetUserPasswordCompletedEventHandler ResetUserPasswordCompleted;
        
        public event ResetUserPassword2CompletedEventHandler ResetUserPassword2Completed;
        
        public event InviteUsersCompletedEventHandler InviteUsersCompleted;
        
        public event InviteUsers2CompletedEventHandler InviteUsers2Completed;
        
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
        
        /// <summary>
        /// If a handler throws while the multicast delegate is invoked, the handlers after it in
        /// the list do not run. The exception goes to whatever code raised the event.
        /// </summary>
        public event GetLogCompletedEventHandler GetLogCompleted;
        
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
        /// While a handler for a non-static method is subscribed, the proxy holds a reference to
        /// that handler's target object. That object then stays reachable as long as the proxy
        /// does, unless it unsubscribes.
        /// </summary>
        public event UploadFileCompletedEventHandler UploadFileCompleted;
        
        public event UploadFileWithLogCompletedEventHandler UploadFileWithLogCompleted;
        
        public event UploadFileWithLog2CompletedEventHandler UploadFileWithLog2Completed;
        
        public event DownloadFileCompletedEventHandler DownloadFileCompleted;
        
        public event DownloadFile2CompletedEventHandler DownloadFile2Completed;
        
        public event GetFileSizeCompletedEventHandler GetFileSizeCompleted;
        
        public event GetFileSize2CompletedEventHandler GetFileSize2Completed;
        
        public event GetFileRevisionSizeCompletedEventHandler GetFileRevisionSizeCompleted;
        
        public event GetFileHashCompletedEventHandler GetFileHashCompleted;
        
        public event GetFileHash2CompletedEventHandler GetFileHash2Completed;
        
        /// <summary>
        /// In C# 4 and later, the compiler-generated add and remove accessors for field-like events
        /// update the backing delegate with a compare-and-exchange loop. Concurrent subscriptions
        /// from several threads therefore do not lose handlers.
        /// </summary>
        public event GetTransactionsSinceCompletedEventHandler GetTransactionsSinceCompleted;
        
        public event GetCompletedTransactionsSinceWithTimestampCompletedEventHandler GetCompletedTransactionsSinceWithTimestampCompleted;
        
        public event GetCompletedTransactionsSinceWithTimestamp2CompletedEventHandler GetCompletedTransactionsSinceWithTimestamp2Completed;
        
        public event GetCompletedTransactionsSinceCompletedEventHandler GetCompletedTransactionsSinceCompleted;
        
        public event GetCompletedTransactionsSince2CompletedEventHandler GetCompletedTransactionsSince2Completed;
        
        public event GetTransactionsCompletedEventHandler GetTransactionsCompleted;
        
        public event GetTransactions2CompletedEventHandler GetTransactions2Completed;
        
        public event GetAllTransactionsForTaskCompletedEventHandler GetAllTransactionsForTaskCompleted;
        
        public event GetAllTransactionsForTask2CompletedEventHandler GetAllTransactionsForTask2Completed;
        
        public event GetTransactionNotesSinceCompletedEventHandler GetTransactionNotesSinceCompleted;
        
        public event GetTransactionNotesSince2CompletedEventHandler GetTransactionNotesSince2Completed;
        
        public event GetTransactionNotesCompletedEventHandler GetTransactionNotesCompleted;
        
        /// <summary>
        /// Like every event above, this one only declares the subscription point. Nothing in this
        /// declaration decides when, on which thread or with what arguments it is raised.
        /// </summary>
        public event GetTransactionNotes2CompletedEventHandler GetTransactionNotes2Completed;
    }
}
