#pragma warning disable 1591

namespace DashBoard.net.liveprojectserver {
    using System.ComponentModel;
    // The completion events of the proxy's asynchronous calls. An operation with an
    // asynchronous form hands its results over in its own event arguments; the others report only
    // the error or cancellation.
    public delegate void AddParticipant2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void AddParticipantCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void AddParticipants2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void AddParticipantsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void AddResources2CompletedEventHandler(object sender, AddResources2CompletedEventArgs e);
    public delegate void AddResourcesCompletedEventHandler(object sender, AddResourcesCompletedEventArgs e);
    public delegate void AddRootUser2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void AddRootUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void AddSettingCompletedEventHandler(object sender, AddSettingCompletedEventArgs e);
    public delegate void AddUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void DownloadFile2CompletedEventHandler(object sender, DownloadFile2CompletedEventArgs e);
    public delegate void DownloadFileCompletedEventHandler(object sender, DownloadFileCompletedEventArgs e);
    public delegate void DownloadFileRevision2CompletedEventHandler(object sender, DownloadFileRevision2CompletedEventArgs e);
    public delegate void DownloadFileRevisionCompletedEventHandler(object sender, DownloadFileRevisionCompletedEventArgs e);
    public delegate void GetAccount2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAccountCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAllCompletedEventHandler(object sender, GetAllCompletedEventArgs e);
    public delegate void GetAllExplorerCompletedEventHandler(object sender, GetAllExplorerCompletedEventArgs e);
    public delegate void GetAllExplorerSince2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAllExplorerSinceCompletedEventHandler(object sender, GetAllExplorerSinceCompletedEventArgs e);
    public delegate void GetAllSettingsCompletedEventHandler(object sender, GetAllSettingsCompletedEventArgs e);
    public delegate void GetAllTransactionsForTaskCompletedEventHandler(object sender, GetAllTransactionsForTaskCompletedEventArgs e);
    public delegate void GetAllTransactionsForTask2CompletedEventHandler(object sender, GetAllTransactionsForTask2CompletedEventArgs e);
    public delegate void GetAllWithTimestamp2CompletedEventHandler(object sender, GetAllWithTimestamp2CompletedEventArgs e);
    public delegate void GetAllWithTimestampCompletedEventHandler(object sender, GetAllWithTimestampCompletedEventArgs e);
    public delegate void GetCompletedTransactionsSince2CompletedEventHandler(object sender, GetCompletedTransactionsSince2CompletedEventArgs e);
    public delegate void GetCompletedTransactionsSinceCompletedEventHandler(object sender, GetCompletedTransactionsSinceCompletedEventArgs e);
    public delegate void GetCompletedTransactionsSinceWithTimestamp2CompletedEventHandler(object sender, GetCompletedTransactionsSinceWithTimestamp2CompletedEventArgs e);
    public delegate void GetCompletedTransactionsSinceWithTimestampCompletedEventHandler(object sender, GetCompletedTransactionsSinceWithTimestampCompletedEventArgs e);
    public delegate void GetFileHash2CompletedEventHandler(object sender, GetFileHash2CompletedEventArgs e);
    public delegate void GetFileHashCompletedEventHandler(object sender, GetFileHashCompletedEventArgs e);
    public delegate void GetFileRevisionSizeCompletedEventHandler(object sender, GetFileRevisionSizeCompletedEventArgs e);
    public delegate void GetFileSize2CompletedEventHandler(object sender, GetFileSize2CompletedEventArgs e);
    public delegate void GetFileSizeCompletedEventHandler(object sender, GetFileSizeCompletedEventArgs e);
    public delegate void GetLPPVCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetLicense2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetLicenseAndType2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetLicenseAndTypeCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetLicenseCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetLogCompletedEventHandler(object sender, GetLogCompletedEventArgs e);
    public delegate void GetParticipants2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetParticipantsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetResources2CompletedEventHandler(object sender, GetResources2CompletedEventArgs e);
    public delegate void GetResourcesCompletedEventHandler(object sender, GetResourcesCompletedEventArgs e);
    public delegate void GetRootUsers2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetRootUsersCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSettingsByResource2CompletedEventHandler(object sender, GetSettingsByResource2CompletedEventArgs e);
    public delegate void GetSettingsByResourceAndType2CompletedEventHandler(object sender, GetSettingsByResourceAndType2CompletedEventArgs e);
    public delegate void GetSettingsByResourceAndTypeCompletedEventHandler(object sender, GetSettingsByResourceAndTypeCompletedEventArgs e);
    public delegate void GetSettingsByResourceCompletedEventHandler(object sender, GetSettingsByResourceCompletedEventArgs e);
    public delegate void GetTransactions2CompletedEventHandler(object sender, GetTransactions2CompletedEventArgs e);
    public delegate void GetTransactionNotesSinceCompletedEventHandler(object sender, GetTransactionNotesSinceCompletedEventArgs e);
    public delegate void GetTransactionsCompletedEventHandler(object sender, GetTransactionsCompletedEventArgs e);
    public delegate void GetTransactionsSinceCompletedEventHandler(object sender, GetTransactionsSinceCompletedEventArgs e);
    public delegate void GetUserInformation2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetUserInformationCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetUsers2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetUsersCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void InviteUsers2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void InviteUsersCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void IsLoggedInCompletedEventHandler(object sender, IsLoggedInCompletedEventArgs e);
    public delegate void IsUserPurchaserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);
    public delegate void LogoutCompletedEventHandler(object sender, LogoutCompletedEventArgs e);
    public delegate void RemoveParticipant2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void RemoveParticipantCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void RemoveParticipants2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void RemoveParticipantsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void RemoveResource2CompletedEventHandler(object sender, RemoveResource2CompletedEventArgs e);
    public delegate void RemoveResourceCompletedEventHandler(object sender, RemoveResourceCompletedEventArgs e);
    public delegate void RemoveRootUser2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void RemoveRootUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void RemoveSettingsCompletedEventHandler(object sender, RemoveSettingsCompletedEventArgs e);
    public delegate void RemoveUser2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void RemoveUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ResetUserPassword2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void ResetUserPasswordCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UpdateAccountCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UpdateDefaultWriteAccessCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UpdateParticipant2CompletedEventHandler(object sender, UpdateParticipant2CompletedEventArgs e);
    public delegate void UpdateParticipantCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UpdateResource2CompletedEventHandler(object sender, UpdateResource2CompletedEventArgs e);
    public delegate void UpdateResourceCompletedEventHandler(object sender, UpdateResourceCompletedEventArgs e);
    public delegate void UpdateSettings2CompletedEventHandler(object sender, UpdateSettings2CompletedEventArgs e);
    public delegate void UpdateSettingsCompletedEventHandler(object sender, UpdateSettingsCompletedEventArgs e);
    public delegate void UpdateUser2CompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UpdateUserBasicInformationCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UpdateUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void UploadFile2CompletedEventHandler(object sender, UploadFile2CompletedEventArgs e);
    public delegate void UploadFileCompletedEventHandler(object sender, UploadFileCompletedEventArgs e);
    public delegate void UploadFileFinishCompletedEventHandler(object sender, UploadFileFinishCompletedEventArgs e);
    public delegate void UploadFileStartCompletedEventHandler(object sender, UploadFileStartCompletedEventArgs e);
    public delegate void UploadFileWithLog2CompletedEventHandler(object sender, UploadFileWithLog2CompletedEventArgs e);
    public delegate void UploadFileWithLogCompletedEventHandler(object sender, UploadFileWithLogCompletedEventArgs e);

    /// <summary>
    /// Results of an asynchronous call: the return value first, then the out and ref values in
    /// declaration order, as Invoke returns them.
    /// </summary>
    public class LiveProjectServiceCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal LiveProjectServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public object[] Results {
            get {
                this.RaiseExceptionIfNecessary();
                return this.results;
            }
        }
    }

    public class AddResourcesCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal AddResourcesCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class AddResources2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal AddResources2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class AddSettingCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal AddSettingCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class DownloadFileCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal DownloadFileCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class DownloadFile2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal DownloadFile2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class DownloadFileRevisionCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal DownloadFileRevisionCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class DownloadFileRevision2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal DownloadFileRevision2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetAllCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetAllCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetAllExplorerCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetAllExplorerCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetAllExplorerSinceCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetAllExplorerSinceCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetAllSettingsCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetAllSettingsCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetAllTransactionsForTaskCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetAllTransactionsForTaskCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetAllTransactionsForTask2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetAllTransactionsForTask2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetAllWithTimestampCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetAllWithTimestampCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetAllWithTimestamp2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetAllWithTimestamp2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetCompletedTransactionsSinceCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetCompletedTransactionsSinceCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetCompletedTransactionsSince2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetCompletedTransactionsSince2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetCompletedTransactionsSinceWithTimestampCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetCompletedTransactionsSinceWithTimestampCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetCompletedTransactionsSinceWithTimestamp2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetCompletedTransactionsSinceWithTimestamp2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetFileHashCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetFileHashCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetFileHash2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetFileHash2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetFileRevisionSizeCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetFileRevisionSizeCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetFileSizeCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetFileSizeCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetFileSize2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetFileSize2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetLogCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetLogCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetResourcesCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetResourcesCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetResources2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetResources2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetSettingsByResourceCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetSettingsByResourceCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetSettingsByResource2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetSettingsByResource2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetSettingsByResourceAndTypeCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetSettingsByResourceAndTypeCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetSettingsByResourceAndType2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetSettingsByResourceAndType2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetTransactionNotesSinceCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetTransactionNotesSinceCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetTransactionsCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetTransactionsCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetTransactions2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetTransactions2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class GetTransactionsSinceCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal GetTransactionsSinceCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class IsLoggedInCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal IsLoggedInCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class LoginCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal LoginCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class LogoutCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal LogoutCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class RemoveResourceCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal RemoveResourceCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class RemoveResource2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal RemoveResource2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class RemoveSettingsCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal RemoveSettingsCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UpdateParticipant2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UpdateParticipant2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UpdateResourceCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UpdateResourceCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UpdateResource2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UpdateResource2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UpdateSettingsCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UpdateSettingsCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UpdateSettings2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UpdateSettings2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UploadFileCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UploadFileCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UploadFile2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UploadFile2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UploadFileFinishCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UploadFileFinishCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UploadFileStartCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UploadFileStartCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UploadFileWithLogCompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UploadFileWithLogCompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
    public class UploadFileWithLog2CompletedEventArgs : LiveProjectServiceCompletedEventArgs { internal UploadFileWithLog2CompletedEventArgs(object[] r, System.Exception e, bool c, object s) : base(r, e, c, s) { } }
}

#pragma warning restore 1591
