namespace DashBoard.localhost {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LiveProjectServiceSoap", Namespace="http://liveprojectserver.net/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServerTransactionDetail[]))]
    public partial class LiveProjectService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetRootUsers2CompletedEventHandler GetRootUsers2Completed;
        
        /// <remarks/>
        public event UpdateAccountCompletedEventHandler UpdateAccountCompleted;
        
        /// <remarks/>
        public event AddRootUserCompletedEventHandler AddRootUserCompleted;
        
        /// <remarks/>
        public event AddRootUser2CompletedEventHandler AddRootUser2Completed;
        
        /// <remarks/>
        public event RemoveRootUserCompletedEventHandler RemoveRootUserCompleted;
        
        /// <remarks/>
        public event RemoveRootUser2CompletedEventHandler RemoveRootUser2Completed;
        
        /// <remarks/>
        public event UpdateDefaultWriteAccessCompletedEventHandler UpdateDefaultWriteAccessCompleted;
        
        /// <remarks/>
        public event GetLPPVCompletedEventHandler GetLPPVCompleted;
        
        /// <remarks/>
        public event GetLicenseAndTypeCompletedEventHandler GetLicenseAndTypeCompleted;
        
        /// <remarks/>
        public event GetLicenseAndType2CompletedEventHandler GetLicenseAndType2Completed;
        
        /// <remarks/>
        public event GetLicenseCompletedEventHandler GetLicenseCompleted;
        
        /// <remarks/>
        public event GetLicense2CompletedEventHandler GetLicense2Completed;
        
        /// <remarks/>
        public event GetUsersCompletedEventHandler GetUsersCompleted;
        
        /// <remarks/>
        public event GetUsers2CompletedEventHandler GetUsers2Completed;
        
        /// <remarks/>
        public event GetUserInformationCompletedEventHandler GetUserInformationCompleted;
        
        /// <remarks/>
        public event GetUserInformation2CompletedEventHandler GetUserInformation2Completed;
        
        /// <remarks/>
        public event IsUserPurchaserCompletedEventHandler IsUserPurchaserCompleted;
        
        /// <remarks/>
        public event AddUserCompletedEventHandler AddUserCompleted;
        
        /// <remarks/>
        public event RemoveUserCompletedEventHandler RemoveUserCompleted;
        
        /// <remarks/>
        public event RemoveUser2CompletedEventHandler RemoveUser2Completed;
        
        /// <remarks/>
        public event UpdateUserCompletedEventHandler UpdateUserCompleted;
        
        /// <remarks/>
        public event UpdateUser2CompletedEventHandler UpdateUser2Completed;
        
        /// <remarks/>
        public event UpdateUserBasicInformationCompletedEventHandler UpdateUserBasicInformationCompleted;
        
        /// <remarks/>
        public event ResetUserPasswordCompletedEventHandler ResetUserPasswordCompleted;
        
        /// <remarks/>
        public event ResetUserPassword2CompletedEventHandler ResetUserPassword2Completed;
        
        /// <remarks/>
        public event InviteUsersCompletedEventHandler InviteUsersCompleted;
        
        /// <remarks/>
        public event InviteUsers2CompletedEventHandler InviteUsers2Completed;
        
        /// <remarks/>
        public event GetParticipantsCompletedEventHandler GetParticipantsCompleted;
        
        /// <remarks/>
        public event GetParticipants2CompletedEventHandler GetParticipants2Completed;
        
        /// <remarks/>
        public event AddParticipantCompletedEventHandler AddParticipantCompleted;
        
        /// <remarks/>
        public event AddParticipant2CompletedEventHandler AddParticipant2Completed;
        
        /// <remarks/>
        public event AddParticipantsCompletedEventHandler AddParticipantsCompleted;
        
        /// <remarks/>
        public event AddParticipants2CompletedEventHandler AddParticipants2Completed;
        
        /// <remarks/>
        public event RemoveParticipantCompletedEventHandler RemoveParticipantCompleted;
        
        /// <remarks/>
        public event RemoveParticipant2CompletedEventHandler RemoveParticipant2Completed;
        
        /// <remarks/>
        public event RemoveParticipantsCompletedEventHandler RemoveParticipantsCompleted;
        
        /// <remarks/>
        public event RemoveParticipants2CompletedEventHandler RemoveParticipants2Completed;
        
        /// <remarks/>
        public event UpdateParticipantCompletedEventHandler UpdateParticipantCompleted;
        
        /// <remarks/>
        public event UpdateParticipant2CompletedEventHandler UpdateParticipant2Completed;
        
        /// <remarks/>
        public event GetLogCompletedEventHandler GetLogCompleted;
        
        /// <remarks/>
        public event DownloadFileRevisionCompletedEventHandler DownloadFileRevisionCompleted;
        
        /// <remarks/>
        public event DownloadFileRevision2CompletedEventHandler DownloadFileRevision2Completed;
        
        /// <remarks/>
        public event GetResourcesCompletedEventHandler GetResourcesCompleted;
        
        /// <remarks/>
        public event GetResources2CompletedEventHandler GetResources2Completed;

        /// <remarks/>
        public event AddResourcesCompletedEventHandler AddResourcesCompleted;
        
        /// <remarks/>
        public event AddResources2CompletedEventHandler AddResources2Completed;
        
        /// <remarks/>
        public event RemoveResourceCompletedEventHandler RemoveResourceCompleted;
        
        /// <remarks/>
        public event RemoveResource2CompletedEventHandler RemoveResource2Completed;
        
        /// <remarks/>
        public event UpdateResourceCompletedEventHandler UpdateResourceCompleted;
        
        /// <remarks/>
        public event UpdateResource2CompletedEventHandler UpdateResource2Completed;
        
        /// <remarks/>
        public event UploadFileCompletedEventHandler UploadFileCompleted;
        
        /// <remarks/>
        public event UploadFileWithLogCompletedEventHandler UploadFileWithLogCompleted;
        
        /// <remarks/>
        public event UploadFileWithLog2CompletedEventHandler UploadFileWithLog2Completed;
        
        /// <remarks/>
        public event DownloadFileCompletedEventHandler DownloadFileCompleted;
        
        /// <remarks/>
        public event DownloadFile2CompletedEventHandler DownloadFile2Completed;
        
        /// <remarks/>
        public event GetFileSizeCompletedEventHandler GetFileSizeCompleted;
        
        /// <remarks/>
        public event GetFileSize2CompletedEventHandler GetFileSize2Completed;
        
        /// <remarks/>
        public event GetFileRevisionSizeCompletedEventHandler GetFileRevisionSizeCompleted;
        
        /// <remarks/>
        public event GetFileHashCompletedEventHandler GetFileHashCompleted;
        
        /// <remarks/>
        public event GetFileHash2CompletedEventHandler GetFileHash2Completed;
        
        /// <remarks/>
        public event GetTransactionsSinceCompletedEventHandler GetTransactionsSinceCompleted;
        
        /// <remarks/>
        public event GetCompletedTransactionsSinceWithTimestampCompletedEventHandler GetCompletedTransactionsSinceWithTimestampCompleted;
        
        /// <remarks/>
        public event GetCompletedTransactionsSinceWithTimestamp2CompletedEventHandler GetCompletedTransactionsSinceWithTimestamp2Completed;
        
        /// <remarks/>
        public event GetCompletedTransactionsSinceCompletedEventHandler GetCompletedTransactionsSinceCompleted;
        
        /// <remarks/>
        public event GetCompletedTransactionsSince2CompletedEventHandler GetCompletedTransactionsSince2Completed;
        
        /// <remarks/>
        public event GetTransactionsCompletedEventHandler GetTransactionsCompleted;
        
        /// <remarks/>
        public event GetTransactions2CompletedEventHandler GetTransactions2Completed;
        
        /// <remarks/>
        public event GetAllTransactionsForTaskCompletedEventHandler GetAllTransactionsForTaskCompleted;
        
        /// <remarks/>
        public event GetAllTransactionsForTask2CompletedEventHandler GetAllTransactionsForTask2Completed;
        
        /// <remarks/>
        public event GetTransactionNotesSinceCompletedEventHandler GetTransactionNotesSinceCompleted;
        
        /// <remarks/>
        public event GetTransactionNotesSince2CompletedEventHandler GetTransactionNotesSince2Completed;
        
        /// <remarks/>
        public event GetTransactionNotesCompletedEventHandler GetTransactionNotesCompleted;
        
        /// <remarks/>
        public event GetTransactionNotes2CompletedEventHandler GetTransactionNotes2Completed;
    }
}
