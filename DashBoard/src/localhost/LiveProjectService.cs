namespace DashBoard.localhost {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LiveProjectServiceSoap", Namespace="http://projectserver.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServerTransactionDetail[]))]
    public partial class LiveProjectService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetResourceTransactionNotesSinceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResourceTransactionNotesSince2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResourceTransactionNotesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResourceTransactionNotes2OperationCompleted;
        
        private System.Threading.SendOrPostCallback AddProjectTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddProjectTransaction2OperationCompleted;
        
        private System.Threading.SendOrPostCallback AddProjectTransactionAndNoteOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddProjectTransactionAndNote2OperationCompleted;
        
        private System.Threading.SendOrPostCallback AddTransactionNoteOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddTransactionNote2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTransactionNotesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActionOnTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActionOnTransactions2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSettingsByResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSettingsByResource2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSettingsByResourceAndTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSettingsByResourceAndType2OperationCompleted;
        
        private System.Threading.SendOrPostCallback AddSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSettings2OperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsLoggedInOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllWithTimestampOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllWithTimestamp2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllExplorerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllExplorerSinceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllExplorerSince2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccount2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRootUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRootUsers2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddRootUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddRootUser2OperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveRootUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveRootUser2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDefaultWriteAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLPPVOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLicenseAndTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLicenseAndType2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLicense2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsers2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserInformation2OperationCompleted;
        
        private System.Threading.SendOrPostCallback IsUserPurchaserOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveUser2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUser2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserBasicInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetUserPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetUserPassword2OperationCompleted;
        
        private System.Threading.SendOrPostCallback InviteUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback InviteUsers2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetParticipantsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetParticipants2OperationCompleted;
        
        private System.Threading.SendOrPostCallback AddParticipantOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddParticipant2OperationCompleted;
        
        private System.Threading.SendOrPostCallback AddParticipantsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddParticipants2OperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveParticipantOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveParticipant2OperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveParticipantsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveParticipants2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateParticipantOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateParticipant2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadFileRevisionOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadFileRevision2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResources2OperationCompleted;
        
        private System.Threading.SendOrPostCallback AddResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddResources2OperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveResource2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateResource2OperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFileWithLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFileWithLog2OperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadFile2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileSizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileSize2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileRevisionSizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileHashOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileHash2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransactionsSinceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompletedTransactionsSinceWithTimestampOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompletedTransactionsSinceWithTimestamp2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompletedTransactionsSinceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompletedTransactionsSince2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransactions2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllTransactionsForTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllTransactionsForTask2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransactionNotesSinceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransactionNotesSince2OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransactionNotesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransactionNotes2OperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public LiveProjectService() {
            this.Url = global::DashBoard.Properties.Settings.Default.DashBoard_localhost_LiveProjectService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetResourceTransactionNotesSinceCompletedEventHandler GetResourceTransactionNotesSinceCompleted;
        
        public event GetResourceTransactionNotesSince2CompletedEventHandler GetResourceTransactionNotesSince2Completed;
        
        public event GetResourceTransactionNotesCompletedEventHandler GetResourceTransactionNotesCompleted;
        
        public event GetResourceTransactionNotes2CompletedEventHandler GetResourceTransactionNotes2Completed;
        
        public event AddProjectTransactionCompletedEventHandler AddProjectTransactionCompleted;
        
        public event AddProjectTransaction2CompletedEventHandler AddProjectTransaction2Completed;
        
        public event AddProjectTransactionAndNoteCompletedEventHandler AddProjectTransactionAndNoteCompleted;
        
        public event AddProjectTransactionAndNote2CompletedEventHandler AddProjectTransactionAndNote2Completed;
        
        public event AddTransactionNoteCompletedEventHandler AddTransactionNoteCompleted;
        
        public event AddTransactionNote2CompletedEventHandler AddTransactionNote2Completed;
        
        public event UpdateTransactionNotesCompletedEventHandler UpdateTransactionNotesCompleted;
        
        public event ActionOnTransactionsCompletedEventHandler ActionOnTransactionsCompleted;
        
        public event ActionOnTransactions2CompletedEventHandler ActionOnTransactions2Completed;
        
        public event GetServerTimeCompletedEventHandler GetServerTimeCompleted;
        
        public event GetAllSettingsCompletedEventHandler GetAllSettingsCompleted;
        
        public event GetSettingsByResourceCompletedEventHandler GetSettingsByResourceCompleted;
        
        public event GetSettingsByResource2CompletedEventHandler GetSettingsByResource2Completed;
        
        public event GetSettingsByResourceAndTypeCompletedEventHandler GetSettingsByResourceAndTypeCompleted;
        
        public event GetSettingsByResourceAndType2CompletedEventHandler GetSettingsByResourceAndType2Completed;
        
        public event AddSettingCompletedEventHandler AddSettingCompleted;
        
        public event RemoveSettingsCompletedEventHandler RemoveSettingsCompleted;
        
        public event UpdateSettingsCompletedEventHandler UpdateSettingsCompleted;
        
        public event UpdateSettings2CompletedEventHandler UpdateSettings2Completed;
        
        public event LoginCompletedEventHandler LoginCompleted;
        
        public event LogoutCompletedEventHandler LogoutCompleted;
        
        public event IsLoggedInCompletedEventHandler IsLoggedInCompleted;
        
        public event GetAllCompletedEventHandler GetAllCompleted;
        
        public event GetAllWithTimestampCompletedEventHandler GetAllWithTimestampCompleted;
        
        public event GetAllWithTimestamp2CompletedEventHandler GetAllWithTimestamp2Completed;
        
        public event GetAllExplorerCompletedEventHandler GetAllExplorerCompleted;
        
        public event GetAllExplorerSinceCompletedEventHandler GetAllExplorerSinceCompleted;
        
        public event GetAllExplorerSince2CompletedEventHandler GetAllExplorerSince2Completed;
        
        public event GetAccountCompletedEventHandler GetAccountCompleted;
        
        public event GetAccount2CompletedEventHandler GetAccount2Completed;
        
        public event GetRootUsersCompletedEventHandler GetRootUsersCompleted;
    }
}
